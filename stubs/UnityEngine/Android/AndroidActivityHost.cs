// Stand-in for the Android side (the phone's Java activity): the part that delivers its answers. A hidden
// GameObject kept across scene loads whose Update sends each queued answer to the GameObject "VeldeTor"
// (as UnitySendMessage does) in the frame after the call; it also keeps who is signed in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal class AndroidActivityHost : MonoBehaviour
	{
		const string RECEIVER = "VeldeTor";
		static AndroidActivityHost mInst;

		internal string mSdkUid = string.Empty;
		internal string mCk = string.Empty;
		readonly List<KeyValuePair<int, string[]>> mQueue = new List<KeyValuePair<int, string[]>>();

		internal static AndroidActivityHost Get(bool _create = true)
		{
			if (mInst == null && _create)
			{
				GameObject tGo = new GameObject("AndroidActivity (stand-in)");
				DontDestroyOnLoad(tGo);
				mInst = tGo.AddComponent<AndroidActivityHost>();
			}
			return mInst;
		}

		internal static void Send(string _methodName, string _arg)
		{
			Get().mQueue.Add(new KeyValuePair<int, string[]>(Time.frameCount, new string[] { _methodName, _arg }));
		}

		internal void SignOut()
		{
			mSdkUid = string.Empty;
			mCk = string.Empty;
		}

		void Update()
		{
			List<KeyValuePair<int, string[]>> tDue = mQueue.FindAll(_e => _e.Key < Time.frameCount);
			mQueue.RemoveAll(_e => _e.Key < Time.frameCount);
			foreach (KeyValuePair<int, string[]> tEntry in tDue)
			{
				GameObject tGo = GameObject.Find(RECEIVER);
				if (tGo == null)
				{
					Debug.LogError("[Android stand-in] " + tEntry.Value[0] + ": no GameObject " + RECEIVER);
					continue;
				}
				try
				{
					tGo.SendMessage(tEntry.Value[0], tEntry.Value[1]);
				}
				catch (Exception e)
				{
					Debug.LogError("[Android stand-in] " + tEntry.Value[0] + " threw " + e);
				}
			}
		}
	}
}
