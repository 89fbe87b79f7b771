using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 在线奖励
	public class RDOnline : RD
	{
		public float time;
		public List<DNetOnline.Ts> ts = new List<DNetOnline.Ts>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetOnline tData = (DNetOnline)_data;
			time = tData.time;
			if (tData.ts != null)
			{
				ts = tData.ts;
			}
		}
	}
}
