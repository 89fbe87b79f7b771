using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 成长基金 (growth)
	public class DNetActivityGrowth
	{
		public int flag;
		public int vip;
		public int goldcost;
		public int goldsum;
		public List<GrowthItem> ts;

		public class GrowthItem
		{
			public string id;
			public int l;
			public string i;
			public int f;
		}
	}
}
