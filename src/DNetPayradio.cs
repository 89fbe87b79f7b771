using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 充值信息 (payratio)
	public class DNetPayradio
	{
		public int vip;
		public int vipmax;
		public int gold;
		public string vflag;
		public List<Fs> fs;

		// 充值档位: g 宝石, r 价格, s 商品ID, t 种类, f 每日可买, b 首充加倍
		public class Fs
		{
			public int g;
			public string r;
			public string s;
			public int t;
			public string title;
			public string des;
			public int f;
			public int b;
		}
	}
}
