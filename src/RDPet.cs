using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 玩家拥有的宠物
	[Serializable]
	public class RDPet : RD
	{
		public int slot;
		public List<RDUnit> unitList = new List<RDUnit>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPet tData = (DNetPet)_data;
			slot = tData.slot;
			if (tData.ts != null)
			{
				foreach (DNetUnit tNet in tData.ts)
				{
					unitList.Add(RD.Create<RDUnit>(tNet));
					RgAsset.dbCurrent++;
				}
			}
		}

		// 新得到或更新的宠物: 同ID替换, 否则加入
		public void CombineNewPet(List<RDUnit> _list)
		{
			if (_list == null)
			{
				return;
			}
			foreach (RDUnit tUnit in _list)
			{
				int tIdx = unitList.FindIndex(u => u.id == tUnit.id);
				if (tIdx >= 0)
				{
					unitList[tIdx] = tUnit;
				}
				else
				{
					unitList.Add(tUnit);
				}
			}
		}

		public RDUnit GetUnitInfo(int _id)
		{
			return unitList.Find(u => u.id == _id);
		}
	}
}
