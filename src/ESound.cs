/*
 * Plays one sound on a child GameObject. Create builds the child, and Init calls Play, which adds
 * an AudioSource, loads the clip through RgAsset and starts playback when loading ends. Update
 * treats a non-looping clip that stopped while not paused as finished and calls Dispose, which
 * runs the finish callback that was supplied and destroys the child. Pause and ContinuePlay keep a
 * flag so that Update does not mistake a paused source for a finished one. The public Play
 * overloads reuse the object for a new path.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// ESound.cs
    /// Class:播放声音
    /// </summary>
    public class ESound : MonoBehaviour
    {
        //类成员
        //------------------------------------------------
        GameObject mGo = null;
        Transform mTf = null;

        public AudioSource audioSource = null;
        /// <summary>
        /// Path loaded by Play; it also names the child object and appears in warnings.
        /// </summary>
        string mSoundPath = string.Empty;
        MDele.MCallback mCallbackWhenBegin = null;
        MDele.MCallback mCallbackWhenFinished = null;
        /// <summary>
        /// Finish callback from the second overload; when set, Dispose always calls it with true
        /// and destroys the object.
        /// </summary>
        MDele.MCallbackBoolean mCallbackWhenFinishedBoolean = null;
        /// <summary>
        /// Set when Update calls Dispose, so end-of-playback handling runs once per clip; the Play
        /// overloads clear it.
        /// </summary>
        bool mMarkedAsFinished = false;
        bool mMarkedAsPaused = false;

        bool mLoop = false;

        #region public function


        //创建行为对象
        public static ESound Create(GameObject _go, string _soundPath, MDele.MCallback _callbackWhenFinished = null, bool _loop = false)
        {
            // The child sits at the parent's origin with identity rotation and unit scale, so the
            // source plays from the parent's position.
            GameObject tParGo = new GameObject();
            tParGo.transform.parent = _go.transform;
            tParGo.transform.localPosition = Vector3.zero;
            tParGo.transform.localRotation = Quaternion.identity;
            tParGo.transform.localScale = Vector3.one;
            tParGo.name = "Sound:" + _soundPath;

            ESound tOpUnit = tParGo.AddComponent<ESound>();
            // These are set here rather than in Awake; Play needs mGo to add the AudioSource.
            tOpUnit.mGo = tParGo;
            tOpUnit.mTf = tParGo.transform;

            tOpUnit.mSoundPath = _soundPath;
            tOpUnit.mCallbackWhenFinished = _callbackWhenFinished;
            tOpUnit.mLoop = _loop;

            tOpUnit.Init();

            return tOpUnit;
        }


        public static ESound Create(GameObject _go, string _soundPath, MDele.MCallback _callbackWhenBegin, MDele.MCallbackBoolean _callbackWhenFinished, bool _loop = false)
        {
            GameObject tParGo = new GameObject();
            tParGo.transform.parent = _go.transform;
            tParGo.transform.localPosition = Vector3.zero;
            tParGo.transform.localRotation = Quaternion.identity;
            tParGo.transform.localScale = Vector3.one;
            tParGo.name = "Sound:" + _soundPath;

            ESound tOpUnit = tParGo.AddComponent<ESound>();
            tOpUnit.mGo = tParGo;
            tOpUnit.mTf = tParGo.transform;

            tOpUnit.mSoundPath = _soundPath;
            // This overload keeps a begin callback and the boolean finish callback instead of the
            // plain one.
            tOpUnit.mCallbackWhenBegin = _callbackWhenBegin;
            tOpUnit.mCallbackWhenFinishedBoolean = _callbackWhenFinished;
            tOpUnit.mLoop = _loop;

            tOpUnit.Init();

            return tOpUnit;
        }

        /// <summary>
        /// 开始
        /// </summary>
        void Init()
        {
            Play();
        }

        bool ChkCanPlayEffect()
        {
            // The effect-sound setting is stored as an int that defaults to 1, meaning on; any
            // other value mutes.
            return PlayerPrefs.GetInt("EffectSound", 1) == 1;
        }

        /// <summary>
        /// 播放一个特效.
        /// </summary>
        /// <param name="_soundPath"></param>
        /// <param name="_volume"></param>
        public void Play(string _soundPath, MDele.MCallback _callbackWhenFinished = null, float _volume = 1f)
        {
            if (audioSource != null)
            {
                // Drops the current source; with the field null, Play(float) adds a fresh
                // AudioSource.
                UnityEngine.Object.Destroy(audioSource);
                audioSource = null;
            }

            mSoundPath = _soundPath;
            // Clearing both flags lets Update detect the end of the new clip.
            mMarkedAsFinished = false;
            mMarkedAsPaused = false;
            mCallbackWhenFinished = _callbackWhenFinished;
            Play(_volume);
        }

        public void Play(string _soundPath, MDele.MCallback _callbackWhenBegin, MDele.MCallbackBoolean _callbackWhenFinished, float _volume = 1f)
        {
            if (audioSource != null)
            {
                UnityEngine.Object.Destroy(audioSource);
                audioSource = null;
            }

            mSoundPath = _soundPath;
            mMarkedAsFinished = false;
            mMarkedAsPaused = false;
            mCallbackWhenBegin = _callbackWhenBegin;
            mCallbackWhenFinishedBoolean = _callbackWhenFinished;
            Play(_volume);
        }

        void Play(float _volume = 1f)
        {
            bool tChkVolume = ChkCanPlayEffect();
            if (tChkVolume == false)
            {
                // A muted setting still plays the clip, at volume 0, so end detection and
                // callbacks work as usual.
                _volume = 0f;
            }

            if (audioSource == null && mGo != null)
            {
                audioSource = mGo.AddComponent<AudioSource>();
            }

            // Loading is asynchronous; everything that uses the clip happens in the End listener,
            // after BeginLoad.
            RgAsset.Ref tRef = RgAsset.instance.GetRef(mSoundPath, typeof(AudioClip), AssetType.Sound);
            tRef.autoRgDispose = false;
            tRef.autoSysDispose = true;
            tRef.RegisterListener(RgAsset.ListenerType.End, (RgAsset.Ref _ref) =>
            {
                // If the source is gone by the time loading ends, the reference is released and no
                // callbacks run.
                if (audioSource == null)
                {
                    UtilG.LogWarning("audioSource 不存在. path = " + mSoundPath);
                    _ref.Release();
                    return;
                }

                object tObj = _ref.GetAsset(true);

                if (tObj != null && tObj is AudioClip)
                {
                }
                else
                {
                    UtilG.LogWarning("声音文件不存在. path = " + mSoundPath + " tObj = " + tObj);
                    _ref.Release();
                    return;
                }

                // The begin callback runs before playback starts.
                if (mCallbackWhenBegin != null)
                    mCallbackWhenBegin();

                audioSource.clip = (AudioClip)tObj;
                audioSource.loop = mLoop;
                audioSource.Play();
                // Applies the volume captured when Play was called, after muting was taken into
                // account.
                audioSource.volume = _volume;

                _ref.autoRgDispose = false;
                _ref.autoSysDispose = true;
                _ref.Release();


            });
            tRef.BeginLoad();
        }

        public void Dispose(float _translation = 0, bool _forceDestroy = false)
        {
            // The boolean callback is always called with true, and the object destroyed, before
            // the plain-callback handling below.
            if (mCallbackWhenFinishedBoolean != null)
            {
                mCallbackWhenFinishedBoolean(true);
                Destroy(mGo);
            }

            // Without a fade, a plain finish callback runs and the object is destroyed only if
            // _forceDestroy is set. With no callback, any TweenVolume is removed and the object
            // destroyed. Update passes the defaults, so when a plain callback is present the
            // object is kept.
            if (_translation <= 0f)
            {
                if (mCallbackWhenFinished != null)
                {
                    mCallbackWhenFinished();

                    if (_forceDestroy)
                    {
                        UnityEngine.Object.Destroy(mGo);
                    }
                }
                else
                {
                    if (audioSource != null)
                    {
                        TweenVolume ttweenVolume = audioSource.GetComponent<TweenVolume>();
                        if (ttweenVolume != null)
                        {
                            UnityEngine.Object.Destroy(ttweenVolume);
                        }
                    }
                    UnityEngine.Object.Destroy(mGo);
                }
            }
            else
            {
                // Fades the volume to 0 over _translation seconds, then applies the same callback
                // and destroy rules.
                TweenVolume tweenVolume = TweenVolume.Begin(audioSource.gameObject, _translation, 0f);

                EventDelegate.Add(tweenVolume.onFinished, () =>
                {
                    if (mCallbackWhenFinished != null)
                    {
                        mCallbackWhenFinished();
                        if (_forceDestroy)
                        {
                            UnityEngine.Object.Destroy(mGo);
                        }
                    }
                    else
                    {
                        UnityEngine.Object.Destroy(mGo);
                    }
                }, true);
            }
        }

        /// <summary>
        /// 暂停音乐
        /// </summary>
        /// <param name="_translation"></param>
        public void Pause(float _translation = 0)
        {
            // Marks paused first so that Update ignores the source stopping.
            mMarkedAsPaused = true;
            if (_translation <= 0f)
            {
                audioSource.Pause();
            }
            else
            {
                // Fades to 0.1 rather than 0 and then pauses; the source is checked again because
                // it may be gone by then.
                TweenVolume tweenVolume = TweenVolume.Begin(audioSource.gameObject, _translation, 0.1f);
                EventDelegate.Add(tweenVolume.onFinished, () =>
                {
                    if (audioSource != null)
                    {
                        audioSource.Pause();
                    }
                }, true);
            }
        }

        /// <summary>
        /// 继续播放
        /// </summary>
        /// <param name="_translation"></param>
        public void ContinuePlay(float _translation = 0)
        {
            mMarkedAsPaused = false;
            if (_translation <= 0f)
            {
                // An immediate resume restores volume 1, or 0 if effect sounds are off.
                audioSource.volume = ChkCanPlayEffect() ? 1f : 0f;
                audioSource.Play();
            }
            else
            {
                // Playback starts before the fade to 1; after the fade, the source is started
                // again if it stopped in the meantime.
                audioSource.Play();
                TweenVolume tweenVolume = TweenVolume.Begin(audioSource.gameObject, _translation, 1f);
                EventDelegate.Add(tweenVolume.onFinished, () =>
                {
                    if (audioSource != null && audioSource.isPlaying == false)
                    {
                        audioSource.Play();
                    }
                }, true);
            }
        }


        //每帧逻辑函数 及 私有函数
        //------------------------------------------------




        void Update()
        {
            if (audioSource != null)
            {
                // The clip stays null until loading ends, so a sound still loading is never
                // treated as finished.
                if (audioSource.clip != null)
                {
                    if (audioSource.isPlaying == false)
                    {
                        if (mMarkedAsFinished == false && mMarkedAsPaused == false)
                        {
                            if (mLoop == false)
                            {
                                // Marked before Dispose so the end is handled only once.
                                mMarkedAsFinished = true;
                                Dispose();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region private function

        //local function
        //------------------------------------------------
        #endregion

    }
}
