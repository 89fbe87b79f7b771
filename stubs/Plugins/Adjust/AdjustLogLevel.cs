// Stand-in for the Adjust Unity SDK (com.adjust.sdk.AdjustLogLevel).
namespace com.adjust.sdk
{
	public enum AdjustLogLevel
	{
		Verbose
	}
}
