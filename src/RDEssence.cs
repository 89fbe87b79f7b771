using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 精华: 配置来自 config_essence (DB), 数量来自服务端 DNetEssence.
	// RDItem 的 kind 是 Cf.ItemKindEnum、数量叫 count, 这里 kind 是 Cf.EssenceEnum、数量叫 num, 所以不从 RDItem 派生.
	[Serializable]
	public class RDEssence : RD
	{
		private static Dictionary<int, RDEssence> dbDic = null;

		public int id;
		public string name;
		public string desc;
		public Cf.EssenceEnum kind;
		public int lv;
		public int num;
		public int compCnt;
		public int compMny;
		public int toId;

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetEssence tData = (DNetEssence)_data;
			RDEssence tBase = GetById(tData.id);
			if (tBase != null)
			{
				CopyFrom(tBase);
			}
			id = tData.id;
			num = tData.num;
		}

		private void CopyFrom(RDEssence _base)
		{
			name = _base.name;
			desc = _base.desc;
			kind = _base.kind;
			lv = _base.lv;
			compCnt = _base.compCnt;
			compMny = _base.compMny;
			toId = _base.toId;
		}

		public static Dictionary<int, RDEssence> GetAll()
		{
			if (dbDic == null)
			{
				dbDic = new Dictionary<int, RDEssence>();
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, name, desc, kind, lv, compCnt, compMny, toId FROM config_essence WHERE id > 0");
				while (tReader.Read())
				{
					RDEssence tItem = new RDEssence();
					tItem.id = UtilG.ConvertToInt32(tReader["id"]);
					tItem.name = UtilG.ConvertToString(tReader["name"]);
					tItem.desc = UtilG.ConvertToString(tReader["desc"]);
					tItem.kind = (Cf.EssenceEnum)UtilG.ConvertToInt32(tReader["kind"]);
					tItem.lv = UtilG.ConvertToInt32(tReader["lv"]);
					tItem.compCnt = UtilG.ConvertToInt32(tReader["compCnt"]);
					tItem.compMny = UtilG.ConvertToInt32(tReader["compMny"]);
					tItem.toId = UtilG.ConvertToInt32(tReader["toId"]);
					dbDic[tItem.id] = tItem;
				}
				tReader.Close();
			}
			return dbDic;
		}

		public static RDEssence GetById(int _id)
		{
			RDEssence tItem;
			GetAll().TryGetValue(_id, out tItem);
			return tItem;
		}
	}
}
