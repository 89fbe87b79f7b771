using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 升级奖励 (levelup) 与开服奖励 (dayline)
	public class DNetLevelup
	{
		public string g;
		public List<Ts> ts;

		// id 奖励编号, l 需要等级/天数, i 奖励 "id,num;...", f 0 未达成 1 可领 2 已领
		public class Ts
		{
			public string id;
			public int l;
			public string i;
			public int f;
		}
	}
}
