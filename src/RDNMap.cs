using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 服务端地图进度 (home / map / f1 等回复的 map)
	[Serializable]
	public class RDNMap : RD
	{
		// 关卡ID -> 今日剩余次数 (bnum/cnum 或 overnum)
		public static Dictionary<int, int> mLevelsFightNum = new Dictionary<int, int>();

		public List<RDMap> mapList = new List<RDMap>();
		public List<RDMap> cityList = new List<RDMap>();

		public class DNetMap : DNet
		{
			public List<RDMap.Block> blocks;
			public List<RDMap.City> city;
			public string bnum;
			public string cnum;
		}

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetMap tData = (DNetMap)_data;
			RDMap tMap = new RDMap();
			RDMap tCitys = new RDMap();
			mapList.Add(tMap);
			cityList.Add(tCitys);
			if (tData.blocks != null)
			{
				foreach (RDMap.Block tNet in tData.blocks)
				{
					RDMap.Block tBase = RDMap.GetBlockById(tNet.id);
					if (tBase != null)
					{
						tNet.name = tBase.name;
						tNet.levelsNorDic = tBase.levelsNorDic;
						tNet.levelsHardDic = tBase.levelsHardDic;
						tNet.levelsHellDic = tBase.levelsHellDic;
					}
					tMap.blockDic[tNet.id] = tNet;
					RgAsset.dbCurrent++;
				}
			}
			if (tData.city != null)
			{
				foreach (RDMap.City tNet in tData.city)
				{
					RDMap.City tBase = RDMap.GetCityById(tNet.id);
					if (tBase != null)
					{
						tNet.name = tBase.name;
						tNet.desc = tBase.desc;
						tNet.needLv = tBase.needLv;
						tNet.dropList = tBase.dropList;
						tNet.levelsIDList = tBase.levelsIDList;
						tNet.pkLevelsIDList = tBase.pkLevelsIDList;
						// UWinUnderCity 用 RDMap.GetCityById 的对象读状态
						tBase.f = tNet.f;
						tBase.d = tNet.d;
						tBase.o = tNet.o;
						tBase.t = tNet.t;
						tBase.progress = tNet.progress;
					}
					tCitys.cityDic[tNet.id] = tNet;
					RgAsset.dbCurrent++;
				}
			}
			AddFightNum(tData.bnum);
			AddFightNum(tData.cnum);
		}

		// "levelId,num;levelId,num"
		private static void AddFightNum(string _str)
		{
			if (string.IsNullOrEmpty(_str))
			{
				return;
			}
			foreach (string tItem in _str.Split(';'))
			{
				string[] tPair = tItem.Split(',');
				if (tPair.Length >= 2)
				{
					mLevelsFightNum[UtilG.ConvertToInt32(tPair[0])] = UtilG.ConvertToInt32(tPair[1]);
				}
			}
		}
	}
}
