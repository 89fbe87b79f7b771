// Stand-in for the Adjust Unity SDK (com.adjust.sdk.AdjustAttribution): the attribution's fields.
namespace com.adjust.sdk
{
	public class AdjustAttribution
	{
		public string trackerToken;
		public string trackerName;
		public string network;
		public string campaign;
		public string adgroup;
		public string creative;
	}
}
