/*
 * Loads gacha help entries from the local SQLite table config_gacha_help into a static list, once.
 * InitAll reads each row with id > 0 and maps its columns by fixed position through GachaHelp. It
 * skips rows whose id converts to 0, then sets isGet so that later calls return without querying.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDGachaHelp : RD
	{
		/// <summary>
		/// These column positions assume SELECT * returns id, name and des in that order.
		/// </summary>
		private static Dictionary<string, int> 	GachaHelp
				= new Dictionary<string, int>()
				{
					{"id", 			0},
					{"name",		1},
					{"des",			2}
	    };
		
		public static List<RDGachaHelpItem> helpList = new List<RDGachaHelpItem>();
		private static bool isGet = false;
		public override void CombineNet(DNet _obj){
			
		}

		public static void InitAll(){
			if (!isGet) {
				string query = "SELECT * FROM config_gacha_help where id > 0";
				SqliteDataReader sqReader = DbAccessCommon.Instance().ExecuteQuery(query);
				while (sqReader.Read()) {
					RDGachaHelpItem tmp = new RDGachaHelpItem();

					tmp.id				= UtilG.ConvertToInt32(sqReader[GachaHelp["id"]]);
					if(tmp.id==0){
						continue;
					}
					tmp.name			= UtilG.ConvertToString(sqReader[GachaHelp["name"]]);
					tmp.desc		    = UtilG.ConvertToString(sqReader[GachaHelp["des"]]);
					helpList.Add(tmp);
				}
				sqReader.Close();
				isGet = true;
			}
		}
	}
	
	public class RDGachaHelpItem
	{
		public int id;
		public string name;
		public string desc;
	}
}
