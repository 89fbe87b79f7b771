using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// VIP 等级特权与礼包 (config_vip, DB)
	public class RDVIP
	{
		public class VIPInfo
		{
			public int lv;
			public int openGold;
			public int powerNum;
			public int pubNum;
			public int waterBuyNum;
			public int yushentanUpdateNum;
			public int yushoubaoxiangBuyNum;
			public int zhaocaimaoNum;
			public int activityCityNum;
			public int blockNum;
			public float gemAddSpeed;
			public int gemMax;
			public float goldAddSpeed;
			public int goldMax;
		}

		public class VIPBox
		{
			public string content;
			public int price;
		}

		private static Dictionary<int, VIPInfo> mInfoDic = null;
		private static Dictionary<int, VIPBox> mBoxDic = null;

		private static void Load()
		{
			mInfoDic = new Dictionary<int, VIPInfo>();
			mBoxDic = new Dictionary<int, VIPBox>();
			SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT * FROM config_vip");
			while (tReader.Read())
			{
				VIPInfo tInfo = new VIPInfo();
				tInfo.lv = UtilG.ConvertToInt32(tReader["lv"]);
				tInfo.openGold = UtilG.ConvertToInt32(tReader["openGold"]);
				tInfo.powerNum = UtilG.ConvertToInt32(tReader["powerNum"]);
				tInfo.pubNum = UtilG.ConvertToInt32(tReader["pubNum"]);
				tInfo.waterBuyNum = UtilG.ConvertToInt32(tReader["waterBuyNum"]);
				tInfo.yushentanUpdateNum = UtilG.ConvertToInt32(tReader["yushentanUpdateNum"]);
				tInfo.yushoubaoxiangBuyNum = UtilG.ConvertToInt32(tReader["yushoubaoxiangBuyNum"]);
				tInfo.zhaocaimaoNum = UtilG.ConvertToInt32(tReader["zhaocaimaoNum"]);
				tInfo.activityCityNum = UtilG.ConvertToInt32(tReader["activityCityNum"]);
				tInfo.blockNum = UtilG.ConvertToInt32(tReader["blockNum"]);
				tInfo.gemAddSpeed = UtilG.ConvertToFloat(tReader["gemAddSpeed"]);
				tInfo.gemMax = UtilG.ConvertToInt32(tReader["gemMax"]);
				tInfo.goldAddSpeed = UtilG.ConvertToFloat(tReader["goldAddSpeed"]);
				tInfo.goldMax = UtilG.ConvertToInt32(tReader["goldMax"]);
				mInfoDic[tInfo.lv] = tInfo;
				VIPBox tBox = new VIPBox();
				tBox.content = UtilG.ConvertToString(tReader["boxContent"]);
				tBox.price = UtilG.ConvertToInt32(tReader["boxPrice"]);
				mBoxDic[tInfo.lv] = tBox;
			}
			tReader.Close();
		}

		public static VIPInfo GetVIPInfo(int _lv)
		{
			if (mInfoDic == null)
			{
				Load();
			}
			VIPInfo tInfo;
			if (!mInfoDic.TryGetValue(_lv, out tInfo))
			{
				tInfo = new VIPInfo() { lv = _lv };
			}
			return tInfo;
		}

		public static VIPBox GetVIPBox(int _lv)
		{
			if (mBoxDic == null)
			{
				Load();
			}
			VIPBox tBox;
			if (!mBoxDic.TryGetValue(_lv, out tBox))
			{
				tBox = new VIPBox() { content = string.Empty };
			}
			return tBox;
		}
	}
}
