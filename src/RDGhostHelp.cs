/*
 * Loads ghost help descriptions from config_ghost_help into a static list, on the first InitAll
 * call only. Rows whose id converts to 0 are skipped. isGet blocks any later reload, so rows added
 * to the table after the first load never appear.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDGhostHelp : RD
	{
		private static Dictionary<string, int> 	GhostHelp
				= new Dictionary<string, int>()
				{
					{"id", 			0},
					{"des",			1}
	    };
		
		public static List<RDGhostHelpItem> helpList = new List<RDGhostHelpItem>();
		/// <summary>
		/// This flag is set only after the reader is closed, once the whole result has been read.
		/// </summary>
		private static bool isGet = false;
		public override void CombineNet(DNet _obj){
			
		}

		public static void InitAll(){
			if (!isGet) {
				string query = "SELECT * FROM config_ghost_help where id > 0";
				SqliteDataReader sqReader = DbAccessCommon.Instance().ExecuteQuery(query);
				while (sqReader.Read()) {
					RDGhostHelpItem tmp = new RDGhostHelpItem();

					tmp.id				= UtilG.ConvertToInt32(sqReader[GhostHelp["id"]]);
					if(tmp.id==0){
						continue;
					}
					tmp.desc		    = UtilG.ConvertToString(sqReader[GhostHelp["des"]]);
					helpList.Add(tmp);
				}
				sqReader.Close();
				isGet = true;
			}
		}
	}
	
	public class RDGhostHelpItem
	{
		public int id;
		public string desc;
	}
}
