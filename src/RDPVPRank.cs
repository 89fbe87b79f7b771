using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 竞技场排行
	[Serializable]
	public class RDPVPRank : RD
	{
		[Serializable]
		public class RDPVPRankItem
		{
			public int rank;
			public string name;
			public int lv;
			public int headid;
			public int point;
		}

		public class DNetPVPRank : DNet
		{
			public List<RDPVPRankItem> ts;
		}

		public List<RDPVPRankItem> list = new List<RDPVPRankItem>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPVPRank tData = (DNetPVPRank)_data;
			if (tData.ts != null)
			{
				list.AddRange(tData.ts);
			}
		}
	}
}
