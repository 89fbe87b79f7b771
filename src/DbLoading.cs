/*
 * Reads config_loading rows from the common database once and hands out random descriptions and
 * random units. GetData caches all rows in mData on its first call. GetRandomRDUnit caches its
 * candidate kindIds separately in tKindIDList.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class DbLoading
    {
        /// <summary>
        /// Column ordinals that match the order of the SELECT in GetData, so both must change
        /// together.
        /// </summary>
        private static Dictionary<string, int> ModelLoading = new Dictionary<string, int>{
			{ "id", 0 },
			{ "name", 1 },
			{ "desc", 2 },
			{ "imgId", 3 },
		};
        public class LS
        {
            public int id;
            public string name;
            public string desc;
            public int imgId;
        }

        private static List<LS> mData = null;
        private static List<int> tKindIDList = new List<int>();
        public static string GetRandomDesc()
        {
            List<DbLoading.LS> loadingList = GetData();
            // With int bounds Random.Range excludes the maximum, so the index runs from 0 to
            // Count-1. With an empty list it returns 0 and the indexer throws.
            DbLoading.LS LS = loadingList[Random.Range(0, loadingList.Count)];
            return LS.desc;
        }

        public static RDUnit GetRandomRDUnit()
        {
            RDUnit unit = null;
            // Once Cf.IsHaveGuide reports Step_nine, the unit with kindId 500049 is always
            // returned.
            if (Cf.IsHaveGuide(Cf.GuideStep.Step_nine))
            {
                unit = RDUnit.GetBaseByKindId(500049);
            }
            else
            {
                // An empty query result leaves the list empty, so the query reruns on each call
                // and the index below throws.
                if (tKindIDList.Count == 0)
                {
                    tKindIDList = RDUnit.GetFromBaseDb("SELECT kindId FROM config_base where star > 3 AND kindId>0 AND sell > 0");
                }
                int kindId = tKindIDList[Random.Range(0, tKindIDList.Count)];
                unit = RDUnit.GetBaseByKindId(kindId);
            }

            return unit;

        }

        public static List<LS> GetData()
        {
            // The cache is kept even when empty, so a table with no matching rows yields an empty
            // list on every later call.
            if (mData != null)
            {
                return mData;
            }

            mData = new List<LS>();
            string sql = "SELECT id, name, desc, imgId FROM config_loading WHERE id > 0";
            SqliteDataReader reader;
            reader = DbAccessCommon.Instance().ExecuteQuery(sql);
            while (reader.Read())
            {
                LS LS = new LS();
                LS.id = UtilG.ConvertToInt32(reader[ModelLoading["id"]]);
                // Rows whose id converts to 0 are skipped and never added to mData.
                if (LS.id == 0)
                {
                    continue;
                }
                LS.name = UtilG.ConvertToString(reader[ModelLoading["name"]]);
                LS.desc = UtilG.ConvertToString(reader[ModelLoading["desc"]]);
                LS.imgId = UtilG.ConvertToInt32(reader[ModelLoading["imgId"]]);
                mData.Add(LS);
            }
            reader.Close();
            return mData;
        }
    }
}
