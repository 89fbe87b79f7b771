using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 宠物养成花费 (config_pet_money, DB): money = 按星级 "1星,2星,..."
	public class RDPetMoney
	{
		private static Dictionary<int, string[]> mDic = null;

		public static void InitAll()
		{
			if (mDic != null)
			{
				return;
			}
			mDic = new Dictionary<int, string[]>();
			SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, money FROM config_pet_money WHERE id > 0");
			while (tReader.Read())
			{
				mDic[UtilG.ConvertToInt32(tReader["id"])] = UtilG.ConvertToString(tReader["money"]).Split(',');
			}
			tReader.Close();
		}

		public static string[] GetPetMoney(int _id)
		{
			InitAll();
			string[] tResult;
			if (!mDic.TryGetValue(_id, out tResult))
			{
				tResult = new string[0];
			}
			return tResult;
		}
	}
}
