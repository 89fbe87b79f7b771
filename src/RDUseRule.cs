using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 用户协议 (config_use_rule, DB)
	public class RDUseRule
	{
		public static List<RDUseRoleItem> roleList = new List<RDUseRoleItem>();

		public static void InitAll()
		{
			roleList.Clear();
			SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, name, des FROM config_use_rule WHERE id > 0 ORDER BY id");
			while (tReader.Read())
			{
				RDUseRoleItem tItem = new RDUseRoleItem();
				tItem.id = UtilG.ConvertToInt32(tReader["id"]);
				tItem.name = UtilG.ConvertToString(tReader["name"]);
				tItem.des = UtilG.ConvertToString(tReader["des"]);
				roleList.Add(tItem);
			}
			tReader.Close();
		}
	}
}
