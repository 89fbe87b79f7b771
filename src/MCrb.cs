/*
 * Item record with id, set, index, level, star, quality, two prices, and main, preference and
 * extra id-value properties.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class MCrb
	{
		public class Prop
		{
			public int id;
			public float value;
		}

		public int id;
		public int setid;
		public int idx;
		public int strenlv;
		public int star;
		public int quality;

		public int removePrice;
		public int salePrice;

		public Prop mainProp;
		public Prop prefProp;				// 自身类型属性,宠物 是天赋, 符文 是喜好属性 , || 装备 为喜好属性  
		public List<Prop> extProp;
	}
}
