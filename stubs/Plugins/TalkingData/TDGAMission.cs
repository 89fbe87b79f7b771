// Stand-in for the TalkingData Game Analytics SDK (TDGAMission): nothing is sent; each call is written to the log.
using UnityEngine;

public static class TDGAMission
{
	public static void OnBegin(string _missionId)
	{
		Debug.Log("[TalkingData stand-in] Mission.OnBegin " + _missionId);
	}

	public static void OnCompleted(string _missionId)
	{
		Debug.Log("[TalkingData stand-in] Mission.OnCompleted " + _missionId);
	}

	public static void OnFailed(string _missionId, string _cause)
	{
		Debug.Log("[TalkingData stand-in] Mission.OnFailed " + _missionId + " cause=" + _cause);
	}
}
