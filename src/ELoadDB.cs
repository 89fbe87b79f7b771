/*
 * Attaches a loader that passes the given RgModel to RgDataGet.InitHomeData, yields
 * RgAsset.dbLoadComplete, and logs Time.frameCount before and after.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


namespace com.rg.VeldeTor
{
    public class ELoadDB : MonoBehaviour
    {
        private UnityEngine.GameObject mGo;
        private Transform mTf;

        RgModel mData;

        public ELoadDB()
        {
          
        }

        public static ELoadDB Create(GameObject _go, RgModel _data)
        {
            // mData must be set before Init, because StartCoroutine runs BeginLoad up to its first
            // yield at once, so InitHomeData is called during Create.
            ELoadDB tTm = _go.AddComponent<ELoadDB>();
            tTm.mData = _data;
            tTm.Init();
            return tTm;
        }

        void Init()
        {
            StartCoroutine(BeginLoad());
        }

        System.Collections.IEnumerator BeginLoad()
        {
            Debug.Log("Time.frameCount = " + Time.frameCount);
            RgDataGet.InitHomeData(mData, false, null);
            yield return RgAsset.dbLoadComplete ;
            Debug.Log("Time.frameCount22222 = " + Time.frameCount);
        }
   
   
    }
}
