using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 公会战说明 (config_gf_help, DB)
	public class RDGFHelp
	{
		public static List<RDGFHelpItem> list = null;

		public static void InitAll()
		{
			if (list != null)
			{
				return;
			}
			list = new List<RDGFHelpItem>();
			SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, name, desc FROM config_gf_help WHERE id > 0 ORDER BY id");
			while (tReader.Read())
			{
				RDGFHelpItem tItem = new RDGFHelpItem();
				tItem.id = UtilG.ConvertToInt32(tReader["id"]);
				tItem.name = UtilG.ConvertToString(tReader["name"]);
				tItem.desc = UtilG.ConvertToString(tReader["desc"]);
				list.Add(tItem);
			}
			tReader.Close();
		}
	}
}
