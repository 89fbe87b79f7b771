using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 主城建筑: 服务端 build.ts 的等级 + config_build / config_build_lv / config_task_guide (DB)
	[Serializable]
	public class RDBuild : RD
	{
		// 主城菜单序号 (与 Cf.BuildEnum 相同)
		public enum NativeStateEnum
		{
			Ground = 0,
			Delivery = 2,
			Summon = 3,
			Synthesis = 6,
		}

		// 功能解锁编号 (config_build.id)
		public static class OpenFuctionState
		{
			public const int MagicShop = (int)Cf.BuildEnum.MagicShop;
			public const int Pubs = (int)Cf.BuildEnum.Pubs;
			public const int YuShenTan = (int)Cf.BuildEnum.YuShenTan;
			public const int ShiLianTa = (int)Cf.BuildEnum.ShiLianTa;
			public const int JingJiChang = (int)Cf.BuildEnum.JingJiChang;
		}

		[Serializable]
		public class RDBuildItem
		{
			public int id;
			public int lv;
			public Cf.BuildEnum idEnum
			{
				get { return (Cf.BuildEnum)id; }
			}
		}

		public class DNetBuild : DNet
		{
			public List<RDBuildItem> ts;
		}

		// config_build 一行
		public class Info
		{
			public int id;
			public string name;
			public string desc;
			public int unlockLv;
		}

		private static Dictionary<int, Info> mInfoDic = null;
		private static Dictionary<string, int[]> mValueDic = null;
		private static Dictionary<int, Info> mTaskDic = null;

		public List<RDBuildItem> buildList = new List<RDBuildItem>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetBuild tData = (DNetBuild)_data;
			if (tData.ts != null)
			{
				buildList.AddRange(tData.ts);
			}
		}

		private static Dictionary<int, Info> LoadInfo(string _sql)
		{
			Dictionary<int, Info> tDic = new Dictionary<int, Info>();
			SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery(_sql);
			while (tReader.Read())
			{
				Info tInfo = new Info();
				tInfo.id = UtilG.ConvertToInt32(tReader["id"]);
				tInfo.name = UtilG.ConvertToString(tReader["name"]);
				tInfo.desc = UtilG.ConvertToString(tReader["desc"]);
				tInfo.unlockLv = UtilG.ConvertToInt32(tReader["unlockLv"]);
				tDic[tInfo.id] = tInfo;
			}
			tReader.Close();
			return tDic;
		}

		public static Info GetById(Cf.BuildEnum _id)
		{
			if (mInfoDic == null)
			{
				mInfoDic = LoadInfo("SELECT id, name, desc, unlockLv FROM config_build WHERE id > 0");
			}
			Info tInfo;
			mInfoDic.TryGetValue((int)_id, out tInfo);
			return tInfo;
		}

		// 功能开放的玩家等级
		public static int GetFunctionUnlockLv(int _id)
		{
			Info tInfo = GetById((Cf.BuildEnum)_id);
			return tInfo != null ? tInfo.unlockLv : 0;
		}

		// 符文/召唤任务引导说明
		public static Info GetRuneTaskInfo(int _id)
		{
			if (mTaskDic == null)
			{
				mTaskDic = LoadInfo("SELECT id, name, desc, 0 AS unlockLv FROM config_task_guide WHERE id > 0");
			}
			Info tInfo;
			if (!mTaskDic.TryGetValue(_id, out tInfo))
			{
				tInfo = new Info() { id = _id, name = string.Empty, desc = string.Empty };
			}
			return tInfo;
		}

		// 建筑当前等级的数值 config_build_lv.value = "a,b,..."
		public static int[] GetBuildValue(RDBuildItem _item)
		{
			if (mValueDic == null)
			{
				mValueDic = new Dictionary<string, int[]>();
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, lv, value FROM config_build_lv WHERE id > 0");
				while (tReader.Read())
				{
					string[] tArr = UtilG.ConvertToString(tReader["value"]).Split(',');
					int[] tValues = new int[tArr.Length];
					for (int i = 0; i < tArr.Length; i++)
					{
						tValues[i] = UtilG.ConvertToInt32(tArr[i]);
					}
					mValueDic[UtilG.ConvertToInt32(tReader["id"]) + "_" + UtilG.ConvertToInt32(tReader["lv"])] = tValues;
				}
				tReader.Close();
			}
			int[] tResult;
			if (_item == null || !mValueDic.TryGetValue(_item.id + "_" + _item.lv, out tResult))
			{
				tResult = new int[] { 0, 0 };
			}
			return tResult;
		}
	}
}
