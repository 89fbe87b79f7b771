/*
 * Builds weekly PVP award records from the config_pvp_weekly_award table and keeps them in a
 * static cache that every instance shares. GetById reads one row by id, splits its award strings
 * into unit and item lists, and stores the record in dbDic. GetAll sends every positive id through
 * GetById once and then sets hasLoad. CombineNet takes the ids in a DNetPVPWeeklyAward payload
 * and, for each id that has a config row, appends to list a new entry filled from the cached
 * record, so it reads no payload field except id.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor {
    public class RDPVPWeeklyAward : RD {
        /// <summary>
        /// Maps each column name to its position in the SELECT * result, and rows are read by that
        /// index, so the order here must match the table's column order.
        /// </summary>
        private static Dictionary<string, int> ModelPVPSys = new Dictionary<string, int>
        {
            { "id", 0 },
            { "titleId", 1 },
            { "lv", 2 },
            { "name", 3 },
            { "star", 4 },
            { "desc", 5 },
            { "ranking", 6 },
            { "point", 7 },
            { "isTop", 8 },
            { "awardPoint", 9 },
            { "awardUnit", 10 },
            { "awardMnyValue", 11 },
            { "awardItem", 12 },
        };
        /// <summary>
        /// Static cache keyed by award id. GetById fills it, every instance shares it, and nothing
        /// in this class removes entries.
        /// </summary>
        public static Dictionary<int, RDPVPWeeklyAwardItem> dbDic = new Dictionary<int, RDPVPWeeklyAwardItem> ();
        /// <summary>
        /// Only GetAll sets this, after its full table scan, so later GetAll calls skip the
        /// queries; GetById on its own does not change it.
        /// </summary>
        public static bool hasLoad = false;
        /// <summary>
        /// One award row; awardUnitCountList maps a unit kind id to its count and is filled in step
        /// with awardUnitList.
        /// </summary>
        public class RDPVPWeeklyAwardItem {
            public int id;
            public int titleId;
            public int lv;
            public int awardPoint;
            public bool isTop;
            public int awardMnyValue;
            public int star;
            public string name = string.Empty;
            public string desc = string.Empty;
            public string ranking = string.Empty;
            public string point = string.Empty;
            public List<RDUnit> awardUnitList = new List<RDUnit> ();
            public Dictionary<int, int> awardUnitCountList = new Dictionary<int, int> ();
            public List<RDItem> awardItemList = new List<RDItem> ();
        }
        /// <summary>
        /// Per-instance result of CombineNet; its entries hold the same collection objects as the
        /// cached records, so changing those collections also changes the cache.
        /// </summary>
        public List<RDPVPWeeklyAwardItem> list = new List<RDPVPWeeklyAwardItem> ();

        //0 id
        //1 titleId
        //2 lv
        //3 name
        //4 star
        //5 desc
        //6 ranking
        //7 point
        //8 isTop
        //9 awardPoint
        //10 awardUnit
        //11 awardMnyValue
        //12 awardItem
        public override void CombineNet (DNet _data) {
            if (_data == null) return;
            var d = (DNetPVPWeeklyAward) _data;
            // Only the id of each payload entry is read; all other values come from the config
            // row.
            foreach (var t in d.ts) {
            var l = new RDPVPWeeklyAwardItem ();
            l.id = t.id;
            // GetById loads the row into dbDic on first use, and payload ids with no config row
            // are skipped and never reach list.
            if (GetById (l.id) != null) {
                // Reading dbDic directly is safe here because a non-null GetById result means the
                // id is now cached.
                var i = dbDic[l.id];
                l.name = i.name;
                l.id = i.id;
                l.isTop = i.isTop;
                l.star = i.star;
                l.desc = i.desc;
                l.awardPoint = i.awardPoint;
                l.ranking = i.ranking;
                l.point = i.point;
                // These lines assign references rather than copies, so the entry and the cached
                // record share the three award collections.
                l.awardUnitList = i.awardUnitList;
                l.awardUnitCountList = i.awardUnitCountList;
                l.awardItemList = i.awardItemList;
                l.awardMnyValue = i.awardMnyValue;
                list.Add (l);
            }
            }
        }

        public static Dictionary<int, RDPVPWeeklyAwardItem> GetAll () {
            if (!hasLoad) {
                // Only ids are selected here, and each id is then loaded by its own SELECT *
                // inside GetById.
                string selectSql = "SELECT id FROM config_pvp_weekly_award WHERE id > 0";
                var q = DbAccessCommon.Instance ().ExecuteQuery (selectSql);
                while (q.Read ()) {
                    int id = UtilG.ConvertToInt32 (q["id"]);
                    // The return value is ignored because the call is made only to fill dbDic; ids
                    // already cached issue no query.
                    GetById (id);
                }
                // The reader is closed before hasLoad is set, so a failure while reading leaves
                // hasLoad false and the next GetAll scans again.
                q.Close ();
                hasLoad = true;
            }
            return dbDic;
        }
        public static RDPVPWeeklyAwardItem GetById (int id) {
            if (!dbDic.ContainsKey (id)) {
                // On a cache miss this runs a query, and ids with no row are never cached, so
                // looking up a missing id queries again on every call.
                string selectSql = "SELECT * FROM config_pvp_weekly_award WHERE id =" + id;
                var q = DbAccessCommon.Instance ().ExecuteQuery (selectSql);
                // Each row read is added under its own id; the loop lets the method finish cleanly
                // when the query returns no row.
                while (q.Read ()) {
                    var d = new RDPVPWeeklyAwardItem ();
                    d.id = UtilG.ConvertToInt32 (q[ModelPVPSys["id"]]);
                    d.titleId = UtilG.ConvertToInt32 (q[ModelPVPSys["titleId"]]);
                    d.lv = UtilG.ConvertToInt32 (q[ModelPVPSys["lv"]]);
                    d.name = UtilG.ConvertToString (q[ModelPVPSys["name"]]);
                    d.desc = UtilG.ConvertToString (q[ModelPVPSys["desc"]]);
                    d.awardPoint = UtilG.ConvertToInt32 (q[ModelPVPSys["awardPoint"]]);
                    d.ranking = UtilG.ConvertToString (q[ModelPVPSys["ranking"]]);
                    d.point = UtilG.ConvertToString (q[ModelPVPSys["point"]]);
                    d.isTop = UtilG.ConvertToBool (q[ModelPVPSys["isTop"]]);
                    // awardUnit holds ';'-separated "kindId,count" pairs, for example
                    // "101,2;205,1" adds the units for kinds 101 and 205 with counts 2 and 1, and
                    // each pair must contain a comma and two integers or parsing throws.
                    string su = UtilG.ConvertToString (q[ModelPVPSys["awardUnit"]]);
                    if (!string.IsNullOrEmpty (su)) {
                        string[] sus = su.Split (';');
                        foreach (string itm in sus) {
                            string[] s = itm.Split (',');
                            int id1 = System.Convert.ToInt32 (s[0]);
                            int count = System.Convert.ToInt32 (s[1]);
                            d.awardUnitList.Add (RDUnit.GetBaseByKindId (id1));
                            d.awardUnitCountList.Add (id1, count);
                        }
                    }
                    // awardItem uses the same "itemId,count" format, for example "7,3" adds the
                    // item with id 7 with its count set to 3.
                    string sr = UtilG.ConvertToString (q[ModelPVPSys["awardItem"]]);
                    if (!string.IsNullOrEmpty (sr)) {
                        string[] srs = sr.Split (';');
                        foreach (string itm in srs) {
                            string[] s = itm.Split (',');
                            int id1 = System.Convert.ToInt32 (s[0]);
                            int count = System.Convert.ToInt32 (s[1]);
                            RDItem i = new RDItem ();
                            i = RDItem.GetById (id1);
                            i.count = count;
                            d.awardItemList.Add (i);
                        }
                    }
                    d.awardMnyValue = UtilG.ConvertToInt32 (q[ModelPVPSys["awardMnyValue"]]);
                    // star is read by column name rather than through the position map.
                    d.star = UtilG.ConvertToInt32 (q["star"]);
                    dbDic.Add (d.id, d);
                }
                q.Close ();
            }

            // Returns null when the table has no row for the id.
            if (dbDic.ContainsKey (id)) {
                return dbDic[id];
            }
            return null;
        }
    }

    /// <summary>
    /// Payload type for weekly awards; CombineNet reads only id from each entry in ts.
    /// </summary>
    public class DNetPVPWeeklyAward : DNet {
        public List<DNetPVPWeeklyAwardItem> ts;
        public class DNetPVPWeeklyAwardItem {
            public int id;
            public int titleId;
            public int lv;
            public int awardPoint;
            public bool isTop;
            public int awardMnyValue;
            public int star;
            public string name = string.Empty;
            public string desc = string.Empty;
            public string ranking = string.Empty;
            public string point = string.Empty;
            public List<RDUnit> awardUnitList = new List<RDUnit> ();
            public Dictionary<int, int> awardUnitCountList = new Dictionary<int, int> ();
            public List<RDItem> awardItemList = new List<RDItem> ();
        }
    }
}
