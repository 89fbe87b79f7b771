/*
 * Loads gift-shop rows from the config_giftshop table into RDShopGift objects and caches them in a
 * static dictionary keyed by id. GetById queries a row only when its id is not yet cached. GetAll
 * runs once, pulling every positive id through GetById. Both methods share dbDic, so later calls
 * read only from memory. Each gift's itemId text becomes a list of RDItem objects the first time
 * itemList is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
    public class RDShopGift
    {
        /// <summary>
        /// Maps column name to ordinal for SELECT * on config_giftshop. The reads in GetById depend
        /// on the table's columns staying in this order.
        /// </summary>
        private static Dictionary<string, int> ModelGiftShop = new Dictionary<string, int>()
        {
            { "id", 0 },
            { "typeName", 1 },
            { "itemId", 2 },
            { "itemName", 3 },
            { "itemDesc", 4 }, 
            { "itemPrice", 5 } 
        };

        public int id;
        public string typeName = string.Empty;
        public string itemId = string.Empty;
        public string itemName = string.Empty;
        public string itemDesc = string.Empty;
        public int itemPrice;
        private List<RDItem> _itemList;  

        public List<RDItem> itemList
        {
            get 
            {
                // The list is built on the first read and then kept, so a later change to itemId
                // does not rebuild it.
                if (_itemList == null)
                {
                    _itemList = new List<RDItem>();
                    // itemId holds entries split by ';', each a comma pair read as item id then a
                    // number. For example, "1001,2;1002,1" adds RDItem.GetById(1001) and
                    // RDItem.GetById(1002).
                    string[] strs = itemId.Split(';');
                    UtilG.Log("itemId:" + itemId);
                    if (strs != null)
                    {
                        for (int i = 0; i < strs.Length; i ++)
                        {
                            string[] ids = strs[i].Split(',');
                            // Entries without exactly two comma parts are skipped, such as the
                            // empty piece after a trailing ';'. An id of 0 adds nothing.
                            if (ids != null && ids.Length == 2) 
                            {
                                int itemid = int.Parse(ids[0]);
                                int itemNum = int.Parse(ids[1]);
                                UtilG.Log("key:" + itemid);
                                if (itemid != 0)
                                {
                                    _itemList.Add(RDItem.GetById(itemid));
                                }
                            }
                        }
                    }
                }
                return _itemList;
            }
        }

        private static Dictionary<int, RDShopGift> dbDic = new Dictionary<int, RDShopGift>();
        public static bool hasLoad = false;
        public static Dictionary<int, RDShopGift> GetAll()
        {
            // hasLoad makes this a one-time load. Afterwards the same shared dbDic instance is
            // returned, including rows that GetById added earlier.
            if (!hasLoad)
            {
                string sqlString = "SELECT id FROM config_giftshop WHERE id > 0 ";
                SqliteDataReader tReader1 = DbAccessCommon.Instance().ExecuteQuery(sqlString);

                while (tReader1.Read())
                {
                    int tempId = UtilG.ConvertToInt32(tReader1["id"]);
                    // GetById adds the row to dbDic as a side effect, so its return value is not
                    // needed here.
                    GetById(tempId);
                }
                tReader1.Close();
                hasLoad = true;
            }

            return dbDic;
        }

        public static RDShopGift GetById(int id)
        {
            // Only uncached ids reach the database. An id with no row stays uncached and is
            // queried again on each call.
            if (!dbDic.ContainsKey(id))
            {
                string sqlString = "SELECT * FROM config_giftshop WHERE id = " + id;
            SqliteDataReader tReader1 = DbAccessCommon.Instance().ExecuteQuery(sqlString);
                
                while (tReader1.Read())
                {
                    RDShopGift tMIB = new RDShopGift();
                    tMIB.id = UtilG.ConvertToInt32(tReader1[ModelGiftShop["id"]]);
                    tMIB.typeName = UtilG.ConvertToString(tReader1[ModelGiftShop["typeName"]]);
                    tMIB.itemId = UtilG.ConvertToString(tReader1[ModelGiftShop["itemId"]]);
                    tMIB.itemName = UtilG.ConvertToString(tReader1[ModelGiftShop["itemName"]]);
                    tMIB.itemDesc = UtilG.ConvertToString(tReader1[ModelGiftShop["itemDesc"]]);
                    tMIB.itemPrice = UtilG.ConvertToInt32(tReader1[ModelGiftShop["itemPrice"]]);

                    dbDic.Add(tMIB.id, tMIB);
                }
                tReader1.Close();
            }

            // Null when the table had no row for the id.
            if (dbDic.ContainsKey(id))
            {
                return dbDic[id];
            }
                        
            return null;
        }
    }
}
