using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 分享奖励 (share): plat = "平台,平台"
	public class DNetShare
	{
		public string plat;
		public List<ShareItem> ts;

		public class ShareItem
		{
			public int i;
			public string t;
			public string c;
			public string g;
			public int f;
		}
	}
}
