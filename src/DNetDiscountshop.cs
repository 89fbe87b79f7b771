using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 折扣商城 (discountshop)
	public class DNetDiscountshop : DNet
	{
		public string btime;
		public string etime;
		public string des;
		public List<Ts> ts;

		// 商品
		public class Ts
		{
			public int id;
			public int iid;
			public int num;
			public string name;
			public int lprice;
			public int nprice;
			public int maxbuy;
			public int leftcnt;
		}
	}
}
