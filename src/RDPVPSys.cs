using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 竞技场 NPC 挑战 (pvpsys)
	[Serializable]
	public class RDPVPSys : RD
	{
		[Serializable]
		public class RDPVPSysItem
		{
			public int id;
			public int pid;
			public int bossId;
			public string bossName;
			public int awardGem;
			public int awardHonor;
			public int time;
			public int power;
			public RDMap.Levels curLevel;
			public RDScene scene;
			public List<LSTeam> fightTeamList = new List<LSTeam>();
		}

		public class DNetPVPSys : DNet
		{
			public List<RDPVPSysItem> ts;
		}

		public List<RDPVPSysItem> list = new List<RDPVPSysItem>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPVPSys tData = (DNetPVPSys)_data;
			if (tData.ts != null)
			{
				foreach (RDPVPSysItem tItem in tData.ts)
				{
					// 关卡 pid 决定怪物队伍与场景
					tItem.curLevel = RDMap.GetLevelById(tItem.pid);
					if (tItem.curLevel != null)
					{
						tItem.scene = tItem.curLevel.scene;
						tItem.fightTeamList = tItem.curLevel.monsterList;
					}
					list.Add(tItem);
				}
			}
		}
	}
}
