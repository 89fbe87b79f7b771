// Stand-in for the TalkingData Game Analytics SDK (TalkingDataGA): nothing is sent; each call is written to the log.
using UnityEngine;

public static class TalkingDataGA
{
	public static void OnStart(string _appId, string _channelId)
	{
		Debug.Log("[TalkingData stand-in] OnStart appId=" + _appId + " channel=" + _channelId);
	}

	public static void OnEnd()
	{
		Debug.Log("[TalkingData stand-in] OnEnd");
	}
}
