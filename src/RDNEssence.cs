using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 玩家拥有的精华 (home / essence 回复的 essence)
	[Serializable]
	public class RDNEssence : RD
	{
		public List<RDEssence> essenceList = new List<RDEssence>();

		public class DNetNEssence : DNet
		{
			public List<DNetEssence> ts;
		}

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetNEssence tData = (DNetNEssence)_data;
			if (tData.ts != null)
			{
				foreach (DNetEssence tNet in tData.ts)
				{
					essenceList.Add(RD.Create<RDEssence>(tNet));
				}
			}
		}

		// 收到的精华: 同ID累加数量, 否则加入
		public void CombineNewEssence(List<RDEssence> _list)
		{
			if (_list == null)
			{
				return;
			}
			foreach (RDEssence tEss in _list)
			{
				int tIdx = essenceList.FindIndex(e => e.id == tEss.id);
				if (tIdx >= 0)
				{
					essenceList[tIdx].num += tEss.num;
				}
				else
				{
					essenceList.Add(tEss);
				}
			}
		}
	}
}
