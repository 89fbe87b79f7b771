// Stand-in for ShareSDK (cn.sharesdk.unity3d.ShareSDK), the component on the "App/ShareSDK" prefab: nothing is
// shared. The game only subscribes to shareHandler and requests no share through this component, so the handler is
// never called; the phone build's share goes through the Android side (its stand-in answers posted).
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public class ShareSDK : MonoBehaviour
	{
		public delegate void EventHandler(int _reqID, ResponseState _state, PlatformType _type, Hashtable _data);

		public EventHandler shareHandler;
	}
}
