/*
 * Fetches one URL per component with Unity's WWW and reports the result through a delegate. Create
 * adds a new EWWW to the GameObject, stores the URL, the refresh flag and one of two callback
 * kinds, then starts the BeginWWW coroutine. When the request ends, the text callback gets the
 * response text or the error, and the object callback gets the downloaded texture or the error
 * string. The WWW is then disposed and the component removes itself.
 */
using UnityEngine;
using System.Collections;
using System;
namespace com.rg.VeldeTor
{
    public class EWWW : MonoBehaviour
    {
        public WWW www;
        public MCallback callback;
        public MObjCallback objCallback;

        public string url = string.Empty;
        bool mForceRefrush;

        void Start() { }
        void Update() { }


        public static EWWW Create(GameObject _go, string _url,bool _forceRefrush, MCallback _callback)
        {
            var tTm = _go.AddComponent<EWWW>();

            tTm.url = _url;
            tTm.callback = _callback;
            tTm.mForceRefrush = _forceRefrush;

            tTm.Init();

            return tTm;
        }

        public static EWWW Create(GameObject _go, string _url,bool _forceRefrush, MObjCallback _objCallback)
        {
            var tTm = _go.AddComponent<EWWW>();

            tTm.url = _url;
            tTm.objCallback = _objCallback;
            tTm.mForceRefrush = _forceRefrush;

            tTm.Init();

            return tTm;
        }

        void Init()
        {
            StartCoroutine(BeginWWW());
        }

        System.Collections.IEnumerator BeginWWW()
        {
            if (this.www != null)
            {
                this.www.Dispose();
                this.www = null;
            }

            string tTimeStr = string.Empty;
            // For URLs that start with "http" and have forced refresh, the last five digits of the
            // current tick count are added as a query, so ticks ending in 71234 give "?v=71234"
            // and the URL changes between calls.
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase) && mForceRefrush)
            {
                tTimeStr = DateTime.Now.Ticks.ToString();
                tTimeStr = "?v=" + tTimeStr.Substring(tTimeStr.Length - 5);
            }

            UtilG.Log("url + tTimeStr = " + (url + tTimeStr));

            www = new WWW(url + tTimeStr);
            yield return this.www;
  
            if (!string.IsNullOrEmpty(this.www.error))
            {
                UtilG.LogWarning("www.error = " + this.www.error);
                if (callback != null)
                {
                    callback(false, www.error);
                }
                if (objCallback != null)
                {
                    objCallback(false, www.error);
                }
            }
            else
            {
                if (callback != null)
                {
                    callback(true, www.text);
                }
                if (objCallback != null)
                {
                    objCallback(true, www.texture);
                }
            }

            this.www.Dispose();
            // Destroys only this component, not the GameObject, so each EWWW serves a single
            // request.
            UnityEngine.Object.Destroy(this);
        }


        public delegate void MCallback(bool _bool, string _str);
        public delegate void MObjCallback(bool _bool, object _obj);
    }
}
