using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System;

using UnityEngine;

namespace com.rg.VeldeTor {
	public class RgUsk : MonoBehaviour {
		// temp usk
		public string tmpUsk = string.Empty;
		public string tmpUskDll = string.Empty;
		public string tmpUskT = string.Empty;
		public string tmpUskD = string.Empty;
		public string tmpUskSOB = string.Empty;
		public string tmpUskSOC = "c";
		
		public static RgUsk inst = null;
		
		private List<MDele.MCallback> mCallbackList = new List<MDele.MCallback>();
		private string mLastDLLName = string.Empty;

		private WWW mWWW = null;
		private string mResultTxt = string.Empty;
		
		private Assembly mAssembly = null;
		
		[DllImport("melvotor", EntryPoint = "getNewUsk")]
		private static extern string getNewUsk(string _in,string a,string b,string c);

		void Awake() {
			if(inst == null) {
				inst = this;
				mCallbackList.Clear();
			} else {
				Destroy(this);
			}
		}
		
		public void GetTmpUsk(MDele.MCallback _callback = null) {
			if(string.IsNullOrEmpty(tmpUskDll)) {
				if(_callback != null) {
					_callback();
				}

				return;
			}

			string tThat = tmpUskDll;
			
			if(mWWW != null && mWWW.isDone == false) {
				if(mLastDLLName == tThat) {
					mCallbackList.Add(_callback);
				} else {
					UtilG.LogWarning("GetTmpUsk 存在连续通讯多次!!!!!!!!");
				}
			} else if(mAssembly != null && mLastDLLName == tThat) {
				tmpUsk = Dt.inst.dSgUsk;
				mCallbackList.Add(_callback);
				
				AfterGetDll();
				//解析值
			} else {
				tmpUsk = Dt.inst.dSgUsk;
				mCallbackList.Add(_callback);

				StartCoroutine(GetDll(tThat));
				mLastDLLName = tThat;
			}
		}
		
		IEnumerator GetDll(string _name) {
			string tPath = TheSDK.instance.getUskPwdUrl() + _name + ".unity3d";
			
			if(mWWW != null) {
				mWWW.Dispose();
			}
			mWWW = new WWW(tPath);
			yield return mWWW;
			
			if(!string.IsNullOrEmpty(mWWW.error)) {

			} else {
				AssetBundle tBundle = mWWW.assetBundle;
				TextAsset tAsset = (TextAsset)tBundle.LoadAll()[0];
				
				byte[] tBytes = tAsset.bytes;
				byte tByte = tBytes[0];
				tBytes[0] = tBytes[tBytes.Length - 1];
				tBytes[tBytes.Length - 1] = tByte;
				
				mAssembly = Assembly.Load(tBytes);

				AfterGetDll();

				Resources.UnloadAsset(tAsset);
				tBundle.Unload(false);
			}
			
			mWWW.Dispose();
			mWWW = null;
		}
		private void AfterGetDll()
		{
			Type tType = mAssembly.GetType("MyTest");
			MethodInfo tMethodInfo = tType.GetMethod("GetUsk");
			
			object[] tObjs = new object[] {
				tmpUsk,
				tmpUskD
			};
			
			object tObj = tMethodInfo.Invoke(mAssembly.CreateInstance(tType.ToString()), tObjs);
			tmpUsk = getNewUsk(tObj.ToString(), tmpUskT, string.Empty, tmpUskSOC);
			for(int i = 0; i < mCallbackList.Count; i++) {
				MDele.MCallback tCallback = mCallbackList[i];
				mCallbackList.Remove(tCallback);
				i--;
				if(tCallback != null) {
					tCallback();
				}
			}

			mCallbackList.Clear();

		}
	}
}
