// Stand-in for the Unity engine: asset classes (textures, materials, shaders, meshes, clips, text) that hold what is set.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14,
		PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ATC_RGB4 = 35, ATC_RGBA8 = 36,
		ATF_RGB_DXT1 = 38, ATF_RGBA_JPG = 39, ATF_RGB_JPG = 40
	}
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class Texture : Object
	{
		internal int mWidth = 2, mHeight = 2;
		public virtual int width { get { return mWidth; } set { mWidth = value; } }
		public virtual int height { get { return mHeight; } set { mHeight = value; } }
	}

	public sealed class Texture2D : Texture
	{
		public TextureFormat format { get; private set; }
		public int mipmapCount { get; private set; }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = width; mHeight = height; this.format = format; mipmapCount = 1;
		}
		Texture2D() : this(2, 2) { }
	}

	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { mWidth = width; mHeight = height; }
		RenderTexture() { }
	}

	public sealed class Cubemap : Texture
	{
		public TextureFormat format { get; private set; }
		Cubemap() { format = TextureFormat.RGBA32; }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();
		Shader() { }
		public static Shader Find(string name)
		{
			Shader s;
			if (!sShaders.TryGetValue(name, out s) || !s) sShaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		Dictionary<string, object> mProps = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; name = source.name; mProps = new Dictionary<string, object>(source.mProps); }
		Material() { }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		T Get<T>(string key, T def) { object v; return mProps.TryGetValue(key, out v) && v is T ? (T)v : def; }
		public void SetColor(string propertyName, Color color) { mProps[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetFloat(string propertyName, float value) { mProps[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetTexture(string propertyName, Texture texture) { mProps[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mProps[propertyName + "_ST"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST", Vector2.zero); }
		internal override Object CloneObject(Dictionary<Object, Object> map)
		{
			Material m = (Material)base.CloneObject(map);
			m.mProps = new Dictionary<string, object>(mProps);
			return m;
		}
	}

	public sealed class Mesh : Object
	{
		int mSubMeshes = 1;
		public Mesh() { }
		public int subMeshCount { get { return mSubMeshes; } set { mSubMeshes = value; } }
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			mSubMeshes = mergeSubMeshes ? 1 : Math.Max(1, combine.Length);
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
	}

	public sealed class AudioClip : Object
	{
		AudioClip() { }
		public float length { get { return 0f; } }
	}

	public class TextAsset : Object
	{
		readonly byte[] mBytes;
		public TextAsset() : this(new byte[0]) { }
		internal TextAsset(byte[] bytes) { mBytes = bytes; }
		public byte[] bytes { get { return mBytes; } }
		public string text { get { return Encoding.UTF8.GetString(mBytes); } }
		public override string ToString() { return text; }
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	public class Motion : Object { }

	public sealed class AnimationClip : Motion
	{
		public AnimationClip() { }
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public sealed class AnimationClipPair
	{
		public AnimationClip originalClip;
		public AnimationClip overrideClip;
	}

	public sealed class AnimationCurve
	{
		public AnimationCurve() { }
	}

	public class RuntimeAnimatorController : Object { }

	public sealed class AnimatorOverrideController : RuntimeAnimatorController
	{
		List<AnimationClipPair> mPairs = new List<AnimationClipPair>();
		public AnimatorOverrideController() { }
		public AnimationClipPair[] clips { get { return mPairs.ToArray(); } set { mPairs = new List<AnimationClipPair>(value ?? new AnimationClipPair[0]); } }
		AnimationClipPair Pair(string name) { return mPairs.Find(p => p.originalClip != null && p.originalClip.name == name); }
		public AnimationClip this[string name]
		{
			get { AnimationClipPair p = Pair(name); return p == null ? null : (p.overrideClip ?? p.originalClip); }
			set
			{
				AnimationClipPair p = Pair(name);
				if (p == null) mPairs.Add(p = new AnimationClipPair { originalClip = new AnimationClip { name = name } });
				p.overrideClip = value;
			}
		}
		public AnimationClip this[AnimationClip clip] { get { return this[clip.name]; } set { this[clip.name] = value; } }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true);
			o.name = "";
			if (!ReferenceEquals(o, null)) Engine.Message(o, "Awake");
			return o;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}

	public sealed class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
	}
}
