using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class DNetRankReward : DNet {
		public int k; // 休眠
		public int h; // 副本
		public List<AwardRanking> pts; // 奖励
		public List<AwardRanking> hts; // 副本获得奖励
		public class AwardRanking {
			public String r; // 8-11 9-12 排名
			public List<Awards> rs; // 奖励
		}
		public class Awards {
			public int type; // 物品类型
			public int iid;  // 物品标识
			public int value;// 物品数量
			public int star; // 物品星级
			public String name; // 物品名称
		}
	}
}
