using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 巫女祝福 (witchwish): 每项属性的等级与逐级数值
	public class RDWitchwish : RD
	{
		public class Ts
		{
			public int id;
			public int lv;
			public int maxlv;
			public int open;
			public string addvals;
			public string items;
			public string silvers;
		}

		public class DNetWitchwish : DNet
		{
			public List<Ts> ts;
		}

		public List<Ts> ts = new List<Ts>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetWitchwish tData = (DNetWitchwish)_data;
			if (tData.ts != null)
			{
				ts = tData.ts;
			}
		}
	}
}
