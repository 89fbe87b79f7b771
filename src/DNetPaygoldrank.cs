using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 充值排行 (paygoldrank)
	public class DNetPaygoldrank : DNet
	{
		public string btime;
		public string etime;
		public string des;
		public int mypay;
		public int myrank;
		public List<Ts> ts;
		public List<Gs> gs;

		// 排行一行
		public class Ts
		{
			public int i;
			public string n;
			public string cnt;
		}

		// 名次奖励: i = "id,num;..."
		public class Gs
		{
			public string i;
			public string info;
		}
	}
}
