// Stand-in for the Unity engine's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable):
// there is no Java VM. The phone's activity (UnityPlayer.currentActivity) is the Android side's stand-in
// in Android/AndroidActivity.cs; any other Java object answers nothing (null / default).
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		internal readonly string mClassName;

		public AndroidJavaObject(string _className, params object[] _args)
		{
			mClassName = _className;
		}

		public void Call(string _methodName, params object[] _args)
		{
			Answer(_methodName, _args);
		}

		public ReturnType Call<ReturnType>(string _methodName, params object[] _args)
		{
			object tRes = Answer(_methodName, _args);
			return tRes is ReturnType ? (ReturnType)tRes : default(ReturnType);
		}

		// What the Java side returns for a call; a plain Java object has no behaviour here.
		internal virtual object Answer(string _methodName, object[] _args)
		{
			Debug.Log("[Java stand-in] " + mClassName + "." + _methodName + ": no Java here, returns null");
			return null;
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string _className) : base(_className)
		{
		}

		public ReturnType CallStatic<ReturnType>(string _methodName, params object[] _args)
		{
			return Call<ReturnType>(_methodName, _args);
		}

		public FieldType GetStatic<FieldType>(string _fieldName)
		{
			object tRes = null;
			if (mClassName == "com.unity3d.player.UnityPlayer" && _fieldName == "currentActivity")
				tRes = AndroidActivity.inst;
			else
				Debug.Log("[Java stand-in] " + mClassName + "." + _fieldName + ": no Java here, reads null");
			return tRes is FieldType ? (FieldType)tRes : default(FieldType);
		}
	}
}
