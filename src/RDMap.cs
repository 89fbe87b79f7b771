using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 地图配置 (config_block / config_city / config_levels / config_shilianta), 服务端进度由 RDNMap 合并
	[Serializable]
	public class RDMap
	{
		public enum LevelsDegress
		{
			Normal = 1,
			Hard = 2,
			Hell = 3,
		}

		[Serializable]
		public class Block
		{
			public int id;
			public string name;
			public string f;
			public int progress;
			public List<int> levelsNorDic = new List<int>();
			public List<int> levelsHardDic = new List<int>();
			public List<int> levelsHellDic = new List<int>();
		}

		[Serializable]
		public class City
		{
			public int id;
			public string name;
			public string desc;
			public int needLv;
			public string dropList;
			public List<int> levelsIDList = new List<int>();
			public List<int> pkLevelsIDList = new List<int>();
			public string f;
			public string d;
			public int o;
			public int t;
			public int progress;
		}

		[Serializable]
		public class Levels
		{
			public int id;
			public string name;
			public int lv;
			public int power;
			public int consumpPVP;
			public int fightNum;
			public int teamMax;
			public int doubleNum;
			public int sceneID;
			public RDScene scene;
			public string item;
			public LevelsDegress dregree = LevelsDegress.Normal;
			public List<int> monsterIDList = new List<int>();
			public List<LSTeam> monsterList = new List<LSTeam>();
			public LSTeam supportPetTeam = new LSTeam();
		}

		[Serializable]
		public class Shilianta
		{
			public int id;
			public string name;
		}

		[Serializable]
		public class MoShen
		{
			public int id;
			public string name;
		}

		[Serializable]
		public class MoShenWake
		{
			public int id;
			public string name;
		}

		public Dictionary<int, Block> blockDic = new Dictionary<int, Block>();
		public Dictionary<int, City> cityDic = new Dictionary<int, City>();

		private static Dictionary<int, Block> mBlockDic = null;
		private static Dictionary<int, City> mCityDic = null;
		private static Dictionary<int, Levels> mLevelDic = new Dictionary<int, Levels>();
		private static Dictionary<int, Shilianta> mShiliantaDic = null;

		// "1;2;3" -> [1,2,3]
		public static List<int> ToIntList(string _str)
		{
			List<int> tList = new List<int>();
			if (string.IsNullOrEmpty(_str))
			{
				return tList;
			}
			foreach (string tItem in _str.Split(';'))
			{
				if (!string.IsNullOrEmpty(tItem))
				{
					tList.Add(UtilG.ConvertToInt32(tItem));
				}
			}
			return tList;
		}

		public static Dictionary<int, Block> GetAllMaps()
		{
			if (mBlockDic == null)
			{
				mBlockDic = new Dictionary<int, Block>();
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, name, levelsNor, levelsHard, levelsHell FROM config_block WHERE id > 0");
				while (tReader.Read())
				{
					Block tBlock = new Block();
					tBlock.id = UtilG.ConvertToInt32(tReader["id"]);
					tBlock.name = UtilG.ConvertToString(tReader["name"]);
					tBlock.levelsNorDic = ToIntList(UtilG.ConvertToString(tReader["levelsNor"]));
					tBlock.levelsHardDic = ToIntList(UtilG.ConvertToString(tReader["levelsHard"]));
					tBlock.levelsHellDic = ToIntList(UtilG.ConvertToString(tReader["levelsHell"]));
					mBlockDic[tBlock.id] = tBlock;
				}
				tReader.Close();
			}
			return mBlockDic;
		}

		public static Dictionary<int, City> GetAllCitys()
		{
			if (mCityDic == null)
			{
				mCityDic = new Dictionary<int, City>();
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, name, desc, needLv, levels, pkLevels, dropList FROM config_city WHERE id > 0");
				while (tReader.Read())
				{
					City tCity = new City();
					tCity.id = UtilG.ConvertToInt32(tReader["id"]);
					tCity.name = UtilG.ConvertToString(tReader["name"]);
					tCity.desc = UtilG.ConvertToString(tReader["desc"]);
					tCity.needLv = UtilG.ConvertToInt32(tReader["needLv"]);
					tCity.levelsIDList = ToIntList(UtilG.ConvertToString(tReader["levels"]));
					tCity.pkLevelsIDList = ToIntList(UtilG.ConvertToString(tReader["pkLevels"]));
					tCity.dropList = UtilG.ConvertToString(tReader["dropList"]);
					mCityDic[tCity.id] = tCity;
				}
				tReader.Close();
			}
			return mCityDic;
		}

		public static Block GetBlockById(int _id)
		{
			Block tBlock;
			GetAllMaps().TryGetValue(_id, out tBlock);
			return tBlock;
		}

		public static City GetCityById(int _id)
		{
			City tCity;
			GetAllCitys().TryGetValue(_id, out tCity);
			return tCity;
		}

		public static Levels GetLevelById(int _id)
		{
			if (mLevelDic.Count == 0)
			{
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT * FROM config_levels WHERE id > 0");
				while (tReader.Read())
				{
					Levels tLevel = new Levels();
					tLevel.id = UtilG.ConvertToInt32(tReader["id"]);
					tLevel.name = UtilG.ConvertToString(tReader["name"]);
					tLevel.lv = UtilG.ConvertToInt32(tReader["lv"]);
					tLevel.power = UtilG.ConvertToInt32(tReader["power"]);
					tLevel.consumpPVP = UtilG.ConvertToInt32(tReader["consumpPVP"]);
					tLevel.fightNum = UtilG.ConvertToInt32(tReader["fightNum"]);
					tLevel.teamMax = UtilG.ConvertToInt32(tReader["teamMax"]);
					tLevel.doubleNum = UtilG.ConvertToInt32(tReader["doubleNum"]);
					tLevel.sceneID = UtilG.ConvertToInt32(tReader["sceneID"]);
					tLevel.item = UtilG.ConvertToString(tReader["item"]);
					tLevel.dregree = (LevelsDegress)UtilG.ConvertToInt32(tReader["dregree"]);
					tLevel.monsterIDList = ToIntList(UtilG.ConvertToString(tReader["monsters"]));
					tLevel.supportPetTeam.id = UtilG.ConvertToInt32(tReader["supportTeam"]);
					mLevelDic[tLevel.id] = tLevel;
				}
				tReader.Close();
			}
			Levels tResult;
			if (!mLevelDic.TryGetValue(_id, out tResult))
			{
				return null;
			}
			// 怪物队伍和场景第一次用到时再取
			if (tResult.scene == null)
			{
				tResult.scene = RDScene.GetById(tResult.sceneID);
				tResult.monsterList.Clear();
				foreach (int tTeamId in tResult.monsterIDList)
				{
					tResult.monsterList.Add(RDUnit.GetTeamUnitByTeamId(tTeamId));
				}
				if (tResult.supportPetTeam.id > 0)
				{
					tResult.supportPetTeam = RDUnit.GetTeamUnitByTeamId(tResult.supportPetTeam.id);
				}
			}
			// 剩余次数以服务端为准
			if (RDNMap.mLevelsFightNum.ContainsKey(_id))
			{
				tResult.fightNum = RDNMap.mLevelsFightNum[_id];
			}
			return tResult;
		}

		public static Shilianta GetShiliantaById(int _id)
		{
			if (mShiliantaDic == null)
			{
				mShiliantaDic = new Dictionary<int, Shilianta>();
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, name FROM config_shilianta WHERE id > 0");
				while (tReader.Read())
				{
					Shilianta tItem = new Shilianta();
					tItem.id = UtilG.ConvertToInt32(tReader["id"]);
					tItem.name = UtilG.ConvertToString(tReader["name"]);
					mShiliantaDic[tItem.id] = tItem;
				}
				tReader.Close();
			}
			Shilianta tResult;
			mShiliantaDic.TryGetValue(_id, out tResult);
			return tResult;
		}
	}
}
