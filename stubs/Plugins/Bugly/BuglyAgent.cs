// Stand-in for the Tencent Bugly Unity plugin (BuglyAgent): no crash reporting; each call is written to the log.
using UnityEngine;

public static class BuglyAgent
{
	public static void ConfigDebugMode(bool _enable)
	{
		Debug.Log("[Bugly stand-in] ConfigDebugMode " + _enable);
	}

	public static void ConfigDefault(string _channel, string _version, string _user, long _delay)
	{
		Debug.Log("[Bugly stand-in] ConfigDefault channel=" + _channel + " version=" + _version + " user=" + _user + " delay=" + _delay);
	}

	public static void InitWithAppId(string _appId)
	{
		Debug.Log("[Bugly stand-in] InitWithAppId " + _appId);
	}

	public static void ConfigAutoReportLogLevel(LogSeverity _level)
	{
		Debug.Log("[Bugly stand-in] ConfigAutoReportLogLevel " + _level);
	}

	public static void EnableExceptionHandler()
	{
		Debug.Log("[Bugly stand-in] EnableExceptionHandler");
	}

	public static void SetUserId(string _userId)
	{
		Debug.Log("[Bugly stand-in] SetUserId " + _userId);
	}
}
