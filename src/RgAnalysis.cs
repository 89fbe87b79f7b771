/*
 * Shows a debug panel built from the asset registry that RgAsset.instance exposes, and smooths a
 * frame-rate reading in Update. OnGUI draws a show/hide toggle and the frame-rate label, and adds
 * frame time to a timer. Each time the timer passes three seconds it rebuilds mDic from the
 * registry and sums the estimated megabytes into mTotalUsage. The per-entry text goes into mStr,
 * which the refresh button also rewrites, so the text area shows whichever of the two wrote last.
 * Byte counts come from CalculateTextureSizeBytes, which uses GetBitsPerPixel for each mip level.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RgAnalysis : MonoBehaviour
    {
        /// <summary>
        /// Text for the text area; it is built by string concatenation and replaced on every
        /// refresh or timer pass.
        /// </summary>
        string mStr = string.Empty;
        /// <summary>
        /// Registry key to texture estimate, cleared and refilled on each timer pass; only texture
        /// entries and atlas prefabs get an entry.
        /// </summary>
        Dictionary<string, TextureDetails> mDic = new Dictionary<string, TextureDetails>();
        /// <summary>
        /// Time added up inside OnGUI toward the next estimate pass.
        /// </summary>
        float mDeltaTime = 0.0f;
        bool mShow = false;
        /// <summary>
        /// Sum of usage over mDic in megabytes, shown in the label above the text area.
        /// </summary>
        float mTotalUsage = 0f;
        /// <summary>
        /// Smoothed frame time in seconds; each sample moves it a tenth of the way toward
        /// Time.deltaTime.
        /// </summary>
        public float deltaTime = 0.0f;
        float f_Fps = 0.0f;

        void Start()
        {
        }

        public void Init()
        {
        }

        void Update()
        {
            if (Time.frameCount % 10 == 0)
            {
                // Samples are taken only on every tenth frame. Starting from 0 with 0.02 s frames,
                // the first sample gives 0.002, which reads as 500 fps; later samples bring it
                // toward 0.02, which reads as 50.
                deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
                f_Fps = 1 / deltaTime;
            }
        }

        void OnGUI()
        {
            GUILayout.BeginHorizontal();

            if (GUILayout.Button(mShow ? "隐藏" : "显示"))
            {
                mShow = !mShow;
            }
            // The refresh button only exists while the panel is shown, and the && keeps it from
            // being drawn when hidden.
            if (mShow && GUILayout.Button("刷新"))
            {
                RgAsset assetManager = RgAsset.instance;
                mStr = string.Empty;

                int index = 0;
                foreach (KeyValuePair<string, RgAsset.Ref> pair in assetManager.dic)
                {
                    index++;

                    // An entry counts as auto-disposed if either release flag is set; the others
                    // get the cached prefix.
                    bool autoDispose = pair.Value.autoRgDispose || pair.Value.autoSysDispose;

                    string label = index + string.Empty;
                    if (autoDispose)
                    {
                        ;
                    }
                    else
                    {
                        label = "[Cached]" + label;
                    }

                    mStr = mStr + label + " 路径:" + pair.Key + ", 引用计数:" + pair.Value.counter + ",rg:" + pair.Value.autoRgDispose + ",sys:" + pair.Value.autoSysDispose + "\n";
                }
            }

            GUILayout.Label("FTP:" + f_Fps.ToString("f0"));

            GUILayout.EndHorizontal();

            if (Event.current.type == EventType.Repaint)
            {
                mDeltaTime += Time.deltaTime;
            }

            // Subtracting 3 instead of zeroing keeps the overshoot, so 3.2 leaves 0.2 toward the
            // next pass.
            if (mDeltaTime >= 3f)
            {
                mDeltaTime -= 3;

                RgAsset assetManager = RgAsset.instance;
                mStr = string.Empty;

                int index = 0;
                // Clearing first means assets that have left the registry drop out of the listing
                // and the total.
                mDic.Clear();
                mTotalUsage = 0;
                foreach (KeyValuePair<string, RgAsset.Ref> pair in assetManager.dic)
                {
                    index++;

                    if (!mDic.ContainsKey(pair.Key))
                    {
                        object asset = pair.Value.asset;
                        if (asset != null)
                        {
                            // Only the registered type is compared, and the as-cast gives null for
                            // any texture that is not a Texture2D. Create then leaves usage at 0
                            // for that entry.
                            if (pair.Value.type == typeof(Texture))
                            {
                                mDic.Add(pair.Key, TextureDetails.Create(asset as Texture2D, pair.Value));
                            }
                            else if (pair.Value.type == typeof(GameObject))
                            {
                                GameObject go = (GameObject)asset;
                                // GameObject entries are counted only when they carry a UIAtlas;
                                // the estimate is for the atlas texture, and the prefab itself is
                                // not counted.
                                UIAtlas atlas = go.GetComponent<UIAtlas>();

                                if(atlas != null)
                                {
                                    Texture atlasTexture = atlas.texture;

                                    mDic.Add(pair.Key, TextureDetails.Create(atlasTexture as Texture2D, pair.Value));
                                }
                            }
                        }
                    }
                }

                // The total is summed in a separate loop before the listing is built, so the label
                // and the rows come from the same mDic.
                foreach (KeyValuePair<string, TextureDetails> pair in mDic)
                {
                    mTotalUsage += pair.Value.usage;
                }

                index = 0;
                foreach (KeyValuePair<string, TextureDetails> pair in mDic)
                {
                    index++;
                    
                    // Rows are numbered by their place in mDic, so the numbers differ from the
                    // registry order used by the refresh listing.
                    mStr = mStr + index + " 路径:" + pair.Key + ", 引用:" + pair.Value.texRef.counter + ",释放1:" + pair.Value.texRef.autoRgDispose + ",释放2:" + pair.Value.texRef.autoSysDispose + ", 内存:" + pair.Value.usage.ToString("F1") + "M" + "\n";
                }
            }

            if (mShow)
            {
                GUI.Label(new Rect(0, 20, 200, 20), "贴图:" + mTotalUsage.ToString("f1"));
                GUI.TextArea(new Rect(0, 40, 800, 300), mStr);
            }
        }

        /// <summary>
        /// One estimate record that pairs a texture with its registry entry, so the listing can
        /// show reference counts next to memory use.
        /// </summary>
        public class TextureDetails
        {
            public string path;
            public Vector2 size;
            /// <summary>
            /// 单个纹理内存占用,MB
            /// </summary>
            public float usage;

            public Texture tex;
            /// <summary>
            /// 资源引用
            /// </summary>
            public RgAsset.Ref texRef;

            private TextureDetails()
            {

            }

            /// <summary>
            /// The private constructor makes this the only way to build a record, and usage is
            /// always computed here on creation.
            /// </summary>
            public static TextureDetails Create(Texture _tex, RgAsset.Ref _ref)
            {
                TextureDetails details = new TextureDetails();
                details.tex = _tex;
                details.texRef = _ref;

                details.Init();

                return details;
            }

            void Init()
            {
                // A null texture, from a failed cast or an atlas with no texture, leaves usage at
                // 0 so it adds nothing to the total.
                if(tex != null)
                {
                    usage = CalculateTextureSizeBytes(tex);

                    // Converts bytes to megabytes, dividing by 1024 × 1024.
                    usage = usage / 1048576f;
                }
            }
        }

        //Texture内存占用
        static int GetBitsPerPixel(TextureFormat format)
        {
            // Maps a format to bits per pixel; formats not listed here return 0, so their textures
            // are estimated at 0 bytes.
            switch (format)
            {
                case TextureFormat.Alpha8: // Alpha-only texture format, 8 bit integer
                    return 8;
                case TextureFormat.ARGB4444: // A 16 bits/pixel texture format. Texture stores color with an alpha channel.
                    return 16;
                case TextureFormat.RGBA4444: // A 16 bits/pixel texture format with alpha, 4 bits per channel.
                    return 16;
                case TextureFormat.RGB24:   // Color texture format, 8-bits per channel.
                    return 24;
                case TextureFormat.RGBA32:  // Color with alpha texture format, 8-bits per channel.
                    return 32;
#pragma warning disable 618
                case TextureFormat.ARGB32:  // Color with alpha texture format, 8-bits per channel.
#pragma warning restore 618
                    return 32;
                case TextureFormat.RGB565:  // A 16 bit color texture format.
                    return 16;
                // Block-compressed formats give a fractional byte count per pixel, so integer
                // division in the size loop can round small mip levels down to 0.
                case TextureFormat.DXT1:    // Compressed color texture format.
                    return 4;
                case TextureFormat.DXT5:    // Compressed color with alpha channel texture format.
                    return 8;
                case TextureFormat.PVRTC_RGB2:// PowerVR (iOS) 2 bits/pixel compressed color texture format.
                    return 2;
                case TextureFormat.PVRTC_RGBA2:// PowerVR (iOS) 2 bits/pixel compressed with alpha channel texture format.
                    return 2;
                case TextureFormat.PVRTC_RGB4:  // PowerVR (iOS) 4 bits/pixel compressed color texture format.
                    return 4;
                case TextureFormat.PVRTC_RGBA4: // PowerVR (iOS) 4 bits/pixel compressed with alpha channel texture format.
                    return 4;
                case TextureFormat.ETC_RGB4:    // ETC (GLES2.0) 4 bits/pixel compressed RGB texture format.
                    return 4;
                case TextureFormat.ATC_RGB4:    // ATC (ATITC) 4 bits/pixel compressed RGB texture format.
                    return 4;
                case TextureFormat.ATC_RGBA8:   // ATC (ATITC) 8 bits/pixel compressed RGB texture format.
                    return 8;
                case TextureFormat.BGRA32:      // Format returned by iPhone camera
                    return 32;
                case TextureFormat.ATF_RGB_DXT1:    // Flash-specific RGB DXT1 compressed color texture format.
                case TextureFormat.ATF_RGBA_JPG:    // Flash-specific RGBA JPG-compressed color texture format.
                case TextureFormat.ATF_RGB_JPG:     // Flash-specific RGB JPG-compressed color texture format.
                    return 0;
                default:
                    return 0;
            }
        }

        // Returns amount of memory (in bytes) used by this texture.
        static int CalculateTextureSizeBytes(Texture tTexture)
        {
            int tWidth = tTexture.width;
            int tHeight = tTexture.height;
            if (tTexture is Texture2D)
            {
                Texture2D tTex2D = tTexture as Texture2D;
                int bitsPerPixel = GetBitsPerPixel(tTex2D.format);
                int mipMapCount = tTex2D.mipmapCount;
                int mipLevel = 1;
                int tSize = 0;
                // Adds every mip level, halving each side with integer division. For a 256×256
                // RGBA32 texture with 9 mips the sum is 262144 + 65536 + … + 4 = 349524 bytes,
                // about 0.33 MB.
                while (mipLevel <= mipMapCount)
                {
                    tSize += tWidth * tHeight * bitsPerPixel / 8;
                    tWidth = tWidth / 2;
                    tHeight = tHeight / 2;
                    mipLevel++;
                }
                return tSize;
            }
            if (tTexture is Cubemap)
            {
                Cubemap tCubemap = tTexture as Cubemap;
                int bitsPerPixel = GetBitsPerPixel(tCubemap.format);
                // Six faces at the base size; mip levels are not counted for cubemaps, so 128×128
                // RGB24 gives 128 × 128 × 6 × 24 / 8 = 294912 bytes.
                return tWidth * tHeight * 6 * bitsPerPixel / 8;
            }
            // Any other texture kind is estimated at 0 bytes.
            return 0;
        }
    }
}
