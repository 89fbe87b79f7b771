using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 竞技场战斗记录 (可复仇)
	[Serializable]
	public class RDPVPRecord : RD
	{
		[Serializable]
		public class RDPVPRecordItem
		{
			public string id;
			public int rid;
			public string name;
			public int lv;
			public int headid;
			public int honor;
			public int power;
			public string time;
			public int def;
			public int rev;
			public RDScene scene;
		}

		public class DNetPVPRecord : DNet
		{
			public List<RDPVPRecordItem> ts;
		}

		public List<RDPVPRecordItem> otherList = new List<RDPVPRecordItem>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPVPRecord tData = (DNetPVPRecord)_data;
			if (tData.ts != null)
			{
				foreach (RDPVPRecordItem tItem in tData.ts)
				{
					tItem.scene = RDScene.JJC;
					otherList.Add(tItem);
				}
			}
		}
	}
}
