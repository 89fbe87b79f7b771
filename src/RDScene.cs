/*
 * Provides scene configuration read from config_scene and cached per id in a static dictionary.
 * GetById queries a row on the first request, skips rows whose id is 0, splits the music column
 * into a list, and returns the cached scene, or logs a warning and returns null. Home and JJC are
 * shortcuts for ids 1 and 10, and unitBrightness derives a light factor from the stored
 * brightness. CombineNet is empty, so scene data comes only from the table.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

namespace com.rg.VeldeTor {
    public class RDScene : RD {
        public override void CombineNet (DNet _data) {

        }
        /// <summary>
        /// Maps column names to result positions for the SELECT * query; the order must follow the
        /// config_scene column order.
        /// </summary>
        private static Dictionary<string, int> ModelScene = new Dictionary<string, int>
        {
            { "id", 0 },
            { "name", 1 },
            { "desc", 2 },
            { "sceneName", 3 },
            { "music", 4 },
            { "bg", 5 },
            { "camRelative", 6 },
            { "camRotation", 7 },
            { "point0", 8 },
            { "point1", 9 },
            { "point2", 10 },
            { "point3", 11 },
            { "point4", 12 },
            { "point5", 13 },
            { "brightness", 14 },
        };
        /// <summary>
        /// Static per-id cache; ids with no row are never added, so each lookup of such an id
        /// queries again and logs again.
        /// </summary>
        private static Dictionary<int, RDScene> dbDic = new Dictionary<int, RDScene> ();

        public static RDScene Home {
            get {
                return GetById (1);
            }
        }

        public static RDScene JJC {
            get {
                return GetById (10);
            }
        }

        public int id;
        public string name;
        public string desc;
        public string sceneName;
        /// <summary>
        /// Stays null when the music column is empty or holds only separators, so callers must
        /// check for null before using it.
        /// </summary>
        public List<string> musicList;
        public string bg;
        public string camRelative;
        public string camRotation;
        public string point0;
        public string point1;
        public string point2;
        public string point3;
        public string point4;
        public string point5;

        /// <summary>
        /// Raw brightness taken from the table; 0 means no value and is replaced by 1 in
        /// unitBrightness.
        /// </summary>
        float mUnitBrightness = 1f; //亮度0-1

        //光亮
        public float unitBrightness {
            set {
            }
            get {
                return 0.8f * (mUnitBrightness == 0 ? 1 : mUnitBrightness);
            }
        }

        public static RDScene GetById (int id) {
            if (!dbDic.ContainsKey (id)) {

                string selectSql = "SELECT * FROM config_scene WHERE id =" + id;
                var q = DbAccessCommon.Instance ().ExecuteQuery (selectSql);
                while (q.Read ()) {
                    var d = new RDScene ();
                    d.id = UtilG.ConvertToInt32 (q[ModelScene["id"]]);
                    // A row whose id converts to 0 is dropped, so GetById(0) never caches anything
                    // and ends in the warning path.
                    if(d.id == 0) continue;
                    d.name = UtilG.ConvertToString (q[ModelScene["name"]]);
                    d.desc = UtilG.ConvertToString (q[ModelScene["desc"]]);
                    d.sceneName = UtilG.ConvertToString (q[ModelScene["sceneName"]]);
                    d.bg = UtilG.ConvertToString (q[ModelScene["bg"]]);
                    string m = UtilG.ConvertToString (q[ModelScene["music"]]);
                    if (!string.IsNullOrEmpty (m)) {
                        // Pieces are split on ';' and empty pieces are skipped, so "a;;b" gives
                        // the list ["a", "b"], and the list is created only when the first
                        // non-empty piece arrives.
                        string[] ms = m.Split (';');
                        foreach (string str in ms) {
                            if (string.IsNullOrEmpty (str))
                                continue;
                            if (d.musicList == null)
                                d.musicList = new List<string> ();
                            d.musicList.Add (str);
                        }

                    }
                    d.camRelative = UtilG.ConvertToString (q[ModelScene["camRelative"]]);
                    d.camRotation = UtilG.ConvertToString (q[ModelScene["camRotation"]]);
                    d.point0 = UtilG.ConvertToString (q[ModelScene["point0"]]);
                    d.point1 = UtilG.ConvertToString (q[ModelScene["point1"]]);
                    d.point2 = UtilG.ConvertToString (q[ModelScene["point2"]]);
                    d.point3 = UtilG.ConvertToString (q[ModelScene["point3"]]);
                    d.point4 = UtilG.ConvertToString (q[ModelScene["point4"]]);
                    d.point5 = UtilG.ConvertToString (q[ModelScene["point5"]]);
                    // The value from UtilG.ConvertToFloat is cast to float before it is stored.
                    d.mUnitBrightness = (float) UtilG.ConvertToFloat (q[ModelScene["brightness"]]);
                    dbDic.Add (d.id, d);
                }
                q.Close ();
            }

            // A scene missing from the table gives null after a warning, so the Home and JJC
            // properties can also return null.
            if (dbDic.ContainsKey (id)) {
                return dbDic[id];
            }
            UtilG.LogWarning ("RDScene GetById 场景不存在 id = " + id);
            return null;
        }
    }

}
