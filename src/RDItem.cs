/*
 * Caches item configuration rows from config_item in the static dbDic, keyed by id, and merges
 * them into items received from the network. GetById loads and caches one row on a cache miss.
 * GetAll passes every id through GetById once, and GetNameById reads just the name without caching
 * it. CombineNet copies id and count from a DNetItem, then copies the config fields from GetById.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDItem : RD
	{
		/// <summary>
		/// Column positions for SELECT *, which rely on config_item keeping this column order.
		/// </summary>
		private static Dictionary<string, int> 	ModelItem
				= new Dictionary<string, int>()
				{
					{"id", 			0},
					{"kind",		1},
					{"kindName",	2},
					{"name",		3},
					{"desc",		4},
					{"canSell",		5},
					{"sellPrice",	6},
					{"canUpdate",	7},
					{"buyPrice",	8}
	    };
		private static Dictionary<int, RDItem>		dbDic
				= new Dictionary<int, RDItem>();
		public	int								id;
		public	Cf.ItemKindEnum						kind;
		public	string							kindName;
		public	string							name;
		public	string							desc;
		public	int								canSell;
		public	int								sellPrice;
		public	int								canUpdate;	
		public	int								buyPrice;
		public	int								count;
		
		public static bool hasLoad = false;
		public override void CombineNet(DNet _data){
			if (_data == null) {
				return;
			}
			DNetItem data = (DNetItem)_data;
			id = data.id;
			count = data.count;
			UtilG.Log("this.id========实现-组合网络数据========"+this.id);
			RDItem dao_Config = RDItem.GetById(id);
			// Without a config row, the item keeps its id and count but leaves the config fields
			// at their defaults.
			if (dao_Config == null) {
				return;
			}
			this.kind 		= dao_Config.kind;
			this.kindName   = dao_Config.kindName;
			this.name	 	= dao_Config.name;
			this.desc		= dao_Config.desc;
			this.canSell 	= dao_Config.canSell;
			this.sellPrice  = dao_Config.sellPrice;
			this.canUpdate  = dao_Config.canUpdate;
			this.buyPrice   = dao_Config.buyPrice;
		}

		public static Dictionary<int, RDItem> GetAll(){
			// hasLoad is public and static; once it is set, GetAll returns dbDic without reading
			// the table again.
			if (!hasLoad) {
				string query = "SELECT id  FROM config_item WHERE id > 0";
				SqliteDataReader sqReader = DbAccessCommon.Instance().ExecuteQuery(query);
				while (sqReader.Read()) {
					RDItem.GetById(UtilG.ConvertToInt32(sqReader["id"]));
				}
				sqReader.Close();
				hasLoad = true;
			}
			return dbDic;
		}

		public static string GetNameById(int _id){
			string name = string.Empty;
			// On a cache miss this queries the table but does not store the result; a missing row
			// returns the empty string.
			if (!dbDic.ContainsKey (_id)) {
				string query = "SELECT name FROM config_item WHERE id  = " + _id;
				SqliteDataReader sqReader          = DbAccessCommon.Instance().ExecuteQuery(query);
				
				while(sqReader.Read()){
					name = UtilG.ConvertToString(sqReader[0]);
					break;
				}
				sqReader.Close();
			}else{
				name = dbDic[_id].name;
			}
			return name;
		}
		
		public static RDItem  GetById(int id){
			if (!dbDic.ContainsKey (id)) {
				string query = "SELECT * FROM config_item WHERE id  = " + id;
				SqliteDataReader sqReader          = DbAccessCommon.Instance().ExecuteQuery(query);
				
				while(sqReader.Read()){
					RDItem tmp = new RDItem();
					
					tmp.id						   = UtilG.ConvertToInt32(sqReader[ModelItem["id"]]);					
					// A row whose id converts to 0 is not cached, so GetById then returns null.
					if(tmp.id==0){
						continue;
					}
					tmp.kind					   = (Cf.ItemKindEnum)UtilG.ConvertToInt32(sqReader[ModelItem["kind"]]);
					tmp.kindName				   = UtilG.ConvertToString(sqReader[ModelItem["kindName"]]);
					tmp.name					   = UtilG.ConvertToString(sqReader[ModelItem["name"]]);
					tmp.desc					   = UtilG.ConvertToString(sqReader[ModelItem["desc"]]);
					tmp.canSell					   = UtilG.ConvertToInt32(sqReader[ModelItem["canSell"]]);
					tmp.sellPrice				   = UtilG.ConvertToInt32(sqReader[ModelItem["sellPrice"]]);
					tmp.canUpdate				   = UtilG.ConvertToInt32(sqReader[ModelItem["canUpdate"]]);
					tmp.buyPrice				   = UtilG.ConvertToInt32(sqReader[ModelItem["buyPrice"]]);
					dbDic.Add(tmp.id, tmp);
				}				
				sqReader.Close();
			}
			// An id with no row returns null and is queried again on the next call.
			if (dbDic.ContainsKey (id)) {
				return dbDic[id];
			}
			return null;
		}
	}
}
