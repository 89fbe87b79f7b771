// Stand-in for the Adjust Unity SDK (com.adjust.sdk.Adjust): nothing is sent; the start and each tracked event are written to the log.
using UnityEngine;

namespace com.adjust.sdk
{
	public static class Adjust
	{
		public static void start(AdjustConfig _config)
		{
			Debug.Log("[Adjust stand-in] start appToken=" + _config.mAppToken + " environment=" + _config.mEnvironment + " logLevel=" + _config.mLogLevel);
		}

		public static void trackEvent(AdjustEvent _event)
		{
			Debug.Log("[Adjust stand-in] trackEvent " + _event);
		}
	}
}
