using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 月卡/至尊卡 (paycard)
	public class DNetMonthCard
	{
		public List<CardItem> fs;

		// t 种类, d 剩余天数, g 每日宝石, a 购买即得
		public class CardItem
		{
			public int t;
			public int d;
			public int g;
			public int a;
		}
	}
}
