using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 在线奖励 (online): time = 距下次领取秒数, ts = 各档奖励
	public class DNetOnline : DNet
	{
		public float time;
		public List<Ts> ts;

		// t: 1 道具 2 金币 3 宝石 4 体力 5 符文; id / num
		public class Ts
		{
			public int t;
			public int id;
			public int num;
			public int f;
			public int i;
		}
	}
}
