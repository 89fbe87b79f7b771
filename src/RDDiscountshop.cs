using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 折扣商城
	public class RDDiscountshop : RD
	{
		public string btime;
		public string etime;
		public string des;
		public List<DNetDiscountshop.Ts> ts = new List<DNetDiscountshop.Ts>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetDiscountshop tData = (DNetDiscountshop)_data;
			btime = tData.btime;
			etime = tData.etime;
			des = tData.des;
			if (tData.ts != null)
			{
				ts = tData.ts;
			}
		}
	}
}
