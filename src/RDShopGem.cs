/*
 * Holds gem shop entries read from config_gemshop and adds per-entry purchase state taken from
 * Dt.inst.dShopHounor.gemList. GetAll clears the static cache on every call, reloads each positive
 * id through GetById, and then runs CombineNet to copy locked, limit, btime and buy onto the
 * entries whose id matches. GetById caches one row per id, and the item property resolves an
 * RDItem from typeName on first access.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

namespace com.rg.VeldeTor {

    public class RDShopGem {
        /// <summary>
        /// Column positions for the SELECT * query on config_gemshop; the order must match the
        /// table.
        /// </summary>
        private static Dictionary<string, int> ModelGemShop = new Dictionary<string, int>
        {
            { "id", 0 },
            { "typeName", 1 },
            { "itemId", 2 },
            { "itemName", 3 },
            { "itemPrice", 4 },
            { "typeId", 5 },
            { "powerNum", 6 },
            { "goldNum", 7 },
            { "pointNum", 8 }
        };

        public int id;
        public string typeName = string.Empty;
        public string itemId = string.Empty;
        public string itemName = string.Empty;
        public int itemPrice;
        public int typeId;
        public int powerNum;
        public int goldNum;
        public int pointNum;

        /// <summary>
        /// These four fields come from network state rather than the table and are set only by
        /// CombineNet, so entries with no matching gemList element keep false, null, 0 and null.
        /// </summary>
        public bool locked;
        public string limit;
        public int btime;
        public string buy;

        private static Dictionary<int, RDShopGem> dbDic = new Dictionary<int, RDShopGem> ();

        //0 id
        //1 typeName
        //2 itemId
        //3 itemName
        //4 itemPrice
        //5 typeId
        //6 powerNum
        //7 goldNum
        //8 pointNum
        private RDItem _item;

        /// <summary>
        /// typeName is split on ','. Only when it has exactly two parts is the first part parsed as
        /// an item id, so "3001,5" resolves RDItem.GetById(3001). Otherwise the result stays null
        /// and the parse is tried again on each access, and a non-numeric first part makes
        /// int.Parse throw.
        /// </summary>
        public RDItem item {
            get {
                if (_item == null) {
                    var ls = typeName.Split (',');
                    if (ls != null && ls.Length == 2) {
                        _item = RDItem.GetById (int.Parse (ls[0]));
                    }
                }
                return _item;
            }
        }
        /// <summary>
        /// Set to true after a load, but GetAll resets it before checking, so the load block runs
        /// on every call.
        /// </summary>
        public static bool hasLoad = false;
        public static Dictionary<int, RDShopGem> GetAll () {

            // Clearing first makes every GetAll call query the table again and build new objects,
            // so entries held from an earlier call no longer sit in dbDic or get CombineNet
            // updates.
            dbDic.Clear ();
            hasLoad = false;
            if (!hasLoad) {
                string selectSql = "SELECT id " +
                    " FROM config_gemshop WHERE id > 0";
                var q = DbAccessCommon.Instance ().ExecuteQuery (selectSql);
                while (q.Read ()) {
                    GetById(UtilG.ConvertToInt32 (q["id"]));
                }
                q.Close ();
                // Runs only after all rows are loaded and needs Dt.inst.dShopHounor and its
                // gemList to be set.
                CombineNet();
                hasLoad = true;
            }
            return dbDic;
        }

        public static RDShopGem GetById (int id) {
            // Only ids missing from the cache are queried; ids with no row stay uncached and
            // return null.
            if (!dbDic.ContainsKey (id)) {
                string selectSql = "SELECT *" +
                    " FROM config_gemshop WHERE id = " + id;
                var q = DbAccessCommon.Instance ().ExecuteQuery (selectSql);
                while (q.Read ()) {
                    var d = new RDShopGem ();
                    d.id = UtilG.ConvertToInt32(q[ModelGemShop["id"]]);
                    d.typeName = UtilG.ConvertToString(q[ModelGemShop["typeName"]]);
                    d.itemId = UtilG.ConvertToString(q[ModelGemShop["itemId"]]);
                    d.itemName = UtilG.ConvertToString(q[ModelGemShop["itemName"]]);
                    d.itemPrice = UtilG.ConvertToInt32(q[ModelGemShop["itemPrice"]]);
                    d.typeId = UtilG.ConvertToInt32(q[ModelGemShop["typeId"]]);
                    d.powerNum = UtilG.ConvertToInt32(q[ModelGemShop["powerNum"]]);
                    d.goldNum = UtilG.ConvertToInt32(q[ModelGemShop["goldNum"]]);
                    d.pointNum = UtilG.ConvertToInt32(q[ModelGemShop["pointNum"]]);
                    dbDic.Add (d.id, d);
                }
                q.Close ();
            }

            if (dbDic.ContainsKey (id)) {
                return dbDic[id];
            }
            return null;
        }

        /// <summary>
        /// For each cached entry this scans gemList linearly, and the first element with the same
        /// id supplies the state; locked counts any non-zero value as true.
        /// </summary>
        public static void CombineNet(){
            foreach(KeyValuePair<int,RDShopGem> i in dbDic){
                for(int j=0;j<Dt.inst.dShopHounor.gemList.Count;j++){
                    if(i.Value.id==Dt.inst.dShopHounor.gemList[j].id){
                        i.Value.locked = Dt.inst.dShopHounor.gemList[j].locked == 0 ? false : true;
                        i.Value.limit = Dt.inst.dShopHounor.gemList[j].limit;
                        i.Value.btime = Dt.inst.dShopHounor.gemList[j].btime;
                        i.Value.buy = Dt.inst.dShopHounor.gemList[j].buy;
                        break;
                    }
                }
            }
        }
    }
}
