// Stand-in for the Adjust Unity SDK (com.adjust.sdk.AdjustEnvironment).
namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Production
	}
}
