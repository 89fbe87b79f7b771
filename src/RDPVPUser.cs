using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 竞技场对手列表与连胜加成 (加成配置 config_pvp_buff, DB)
	[Serializable]
	public class RDPVPUser : RD
	{
		[Serializable]
		public class RDPVPUserItem
		{
			public string id;
			public string name;
			public int lv;
			public int headid;
			public int honor;
			public int point;
			public int power;
			public int atk;
			public RDScene scene;
		}

		public class DNetPVPUser : DNet
		{
			public int cnt;
			public int bufftime;
			public int rfgold;
			public int rftime;
			public List<RDPVPUserItem> ts;
		}

		// 连胜加成 config_pvp_buff 一行
		public class Buff
		{
			public int id;
			public string desc;
			public int point;
			public float hpRate;
			public float atkRate;
			public float defRate;
			public float spdRate;
			public float critRate;
			public float critHurtRate;
			public float hitRate;
			public float hitOffsetRate;
		}

		private static Dictionary<int, Buff> mBuffDic = null;

		public int cnt;
		public int bufftime;
		public int rfgold;
		public int rftime;
		public List<RDPVPUserItem> list = new List<RDPVPUserItem>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPVPUser tData = (DNetPVPUser)_data;
			cnt = tData.cnt;
			bufftime = tData.bufftime;
			rfgold = tData.rfgold;
			rftime = tData.rftime;
			if (tData.ts != null)
			{
				foreach (RDPVPUserItem tItem in tData.ts)
				{
					tItem.scene = RDScene.JJC;
					list.Add(tItem);
				}
			}
		}

		public static Buff GetById(int _id)
		{
			if (mBuffDic == null)
			{
				mBuffDic = new Dictionary<int, Buff>();
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT * FROM config_pvp_buff");
				while (tReader.Read())
				{
					Buff tBuff = new Buff();
					tBuff.id = UtilG.ConvertToInt32(tReader["id"]);
					tBuff.desc = UtilG.ConvertToString(tReader["desc"]);
					tBuff.point = UtilG.ConvertToInt32(tReader["point"]);
					tBuff.hpRate = UtilG.ConvertToFloat(tReader["hpRate"]);
					tBuff.atkRate = UtilG.ConvertToFloat(tReader["atkRate"]);
					tBuff.defRate = UtilG.ConvertToFloat(tReader["defRate"]);
					tBuff.spdRate = UtilG.ConvertToFloat(tReader["spdRate"]);
					tBuff.critRate = UtilG.ConvertToFloat(tReader["critRate"]);
					tBuff.critHurtRate = UtilG.ConvertToFloat(tReader["critHurtRate"]);
					tBuff.hitRate = UtilG.ConvertToFloat(tReader["hitRate"]);
					tBuff.hitOffsetRate = UtilG.ConvertToFloat(tReader["hitOffsetRate"]);
					mBuffDic[tBuff.id] = tBuff;
				}
				tReader.Close();
			}
			Buff tResult;
			if (!mBuffDic.TryGetValue(_id, out tResult))
			{
				tResult = new Buff() { id = _id, desc = string.Empty };
			}
			return tResult;
		}
	}
}
