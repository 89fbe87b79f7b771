/*
 * Loads general help entries from config_help into the static list once, on the first InitAll
 * call. Each row's id, name and des are read by column position through ModelHelp. Rows whose id
 * converts to 0 are skipped, and isGet stops later calls from querying again.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDHelp : RD
	{
		private static Dictionary<string, int> 	ModelHelp
				= new Dictionary<string, int>()
				{
					{"id", 			0},
					{"name",		1},
					{"des",			2}
	    };
		private static Dictionary<int, RDHelpItem>		dbDic
				= new Dictionary<int, RDHelpItem>();

		public static List<RDHelpItem> list = new List<RDHelpItem>();
		private static bool isGet = false;
		public override void CombineNet(DNet _data){

		}

		public static void InitAll(){
			if (!isGet) {
				string query = "SELECT * FROM config_help where id > 0";
				SqliteDataReader sqReader = DbAccessCommon.Instance().ExecuteQuery(query);
				while (sqReader.Read()) {
					RDHelpItem tmp = new RDHelpItem();
					// Positions 0, 1 and 2 assume SELECT * returns id, name and des first.
					tmp.id		    = UtilG.ConvertToInt32(sqReader[ModelHelp["id"]]);
					if(tmp.id==0){
						continue;
					}
					tmp.name	    = UtilG.ConvertToString(sqReader[ModelHelp["name"]]);
					tmp.desc	    = UtilG.ConvertToString(sqReader[ModelHelp["des"]]);
					list.Add(tmp);
				}
				sqReader.Close();
				isGet = true;
			}
		}
	}
	
	public class RDHelpItem
	{
		public int id;
		public string name;
		public string desc;
    }
}
