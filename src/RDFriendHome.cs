using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 拜访好友主城 (fhome): 好友的宠物
	public class RDFriendHome : RD
	{
		public List<RDUnit> ts = new List<RDUnit>();

		public class DNetFriendHome : DNet
		{
			public List<DNetUnit> ts;
		}

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetFriendHome tData = (DNetFriendHome)_data;
			if (tData.ts != null)
			{
				foreach (DNetUnit tNet in tData.ts)
				{
					ts.Add(RD.Create<RDUnit>(tNet));
				}
			}
		}
	}
}
