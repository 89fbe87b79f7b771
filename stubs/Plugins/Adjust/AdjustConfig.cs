// Stand-in for the Adjust Unity SDK (com.adjust.sdk.AdjustConfig): holds the settings. No attribution ever
// arrives (nothing is sent), so the attribution delegate is kept but never called.
using System;

namespace com.adjust.sdk
{
	public class AdjustConfig
	{
		internal string mAppToken;
		internal AdjustEnvironment mEnvironment;
		internal AdjustLogLevel mLogLevel;
		internal Action<AdjustAttribution> mAttributionChanged;

		public AdjustConfig(string _appToken, AdjustEnvironment _environment)
		{
			mAppToken = _appToken;
			mEnvironment = _environment;
		}

		public void setLogLevel(AdjustLogLevel _logLevel)
		{
			mLogLevel = _logLevel;
		}

		public void setAttributionChangedDelegate(Action<AdjustAttribution> _attributionChanged, string _sceneName = "Adjust")
		{
			mAttributionChanged = _attributionChanged;
		}
	}
}
