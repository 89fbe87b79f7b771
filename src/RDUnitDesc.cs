/*
 * Serves per-kind descriptive text from config_base_desc and caches each loaded kind in a private
 * static dictionary, so the database is hit once per found kindId. GetUnitDesc is the only entry
 * point: it fills an RDUnitDescItem field by field from positional columns and returns null for a
 * kind with no row. CombineNet is empty, so incoming DNet data never changes this cache.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDUnitDesc : RD
	{
		private static Dictionary<int, RDUnitDescItem> mUnitDescDic = new Dictionary<int, RDUnitDescItem>();

		/// <summary>
		/// Positions of each column in a config_base_desc row; the reader is indexed by these
		/// integers, so the table's column order must stay in step with this map.
		/// </summary>
		private static Dictionary<string, int> ModelUnitDescItem = new Dictionary<string, int>
		{
			{
				"kindId",
				0
			},
			{
				"name",
				1
			},
			{
				"desc",
				2
			},
			{
				"eName",
				3
			},
			{
				"jName",
				4
			},
			{
				"birth",
				5
			},
			{
				"constellation",
				6
			},
			{
				"blood",
				7
			},
			{
				"eye",
				8
			},
			{
				"hair",
				9
			},
			{
				"height",
				10
			},
			{
				"idol",
				11
			},
			{
				"fear",
				12
			},
			{
				"introduction",
				13
			},
			{
				"resume1",
				14
			},
			{
				"resume2",
				15
			},
			{
				"resume3",
				16
			},
			{
				"evaluate1",
				17
			},
			{
				"evaluate2",
				18
			},
			{
				"evaluate3",
				19
			},
			{
				"evaluate4",
				20
			},
			{
				"evaluate5",
				21
			}
		};

		/// <summary>
		/// Empty override; descriptions come only from the local config table.
		/// </summary>
		public override void CombineNet(DNet _obj)
		{
		}

		public static RDUnitDescItem GetUnitDesc(int kindId)
		{
			// A kindId with no matching row adds nothing, so this check fails again and every
			// later call repeats the query.
			if (!mUnitDescDic.ContainsKey(kindId))
			{
				string query = "SELECT * FROM config_base_desc WHERE kindId =" + kindId;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					RDUnitDescItem rDUnitDescItem = new RDUnitDescItem();
					rDUnitDescItem.kindId = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitDescItem["kindId"]]);
					rDUnitDescItem.name = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["name"]]);
					rDUnitDescItem.birth = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["birth"]]);
					rDUnitDescItem.blood = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["blood"]]);
					rDUnitDescItem.constellation = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["constellation"]]);
					rDUnitDescItem.desc = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["desc"]]);
					rDUnitDescItem.eName = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["eName"]]);
					rDUnitDescItem.eye = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["eye"]]);
					rDUnitDescItem.fear = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["fear"]]);
					rDUnitDescItem.hair = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["hair"]]);
					rDUnitDescItem.height = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["height"]]);
					rDUnitDescItem.idol = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["idol"]]);
					rDUnitDescItem.introduction = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["introduction"]]);
					rDUnitDescItem.jName = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["jName"]]);
					rDUnitDescItem.resume1 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["resume1"]]);
					rDUnitDescItem.resume2 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["resume2"]]);
					rDUnitDescItem.resume3 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["resume3"]]);
					rDUnitDescItem.evaluate1 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["evaluate1"]]);
					rDUnitDescItem.evaluate2 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["evaluate2"]]);
					rDUnitDescItem.evaluate3 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["evaluate3"]]);
					rDUnitDescItem.evaluate4 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["evaluate4"]]);
					rDUnitDescItem.evaluate5 = UtilG.ConvertToString(sqliteDataReader[ModelUnitDescItem["evaluate5"]]);
					// The cache key is the requested kindId, not the row's own kindId column; the
					// query must return at most one row per kindId, since Add throws on a repeated
					// key.
					mUnitDescDic.Add(kindId, rDUnitDescItem);
				}
				sqliteDataReader.Close();
			}
			// Returns null when the table has no row for kindId.
			if (mUnitDescDic.ContainsKey(kindId))
			{
				return mUnitDescDic[kindId];
			}
			return null;
		}
	}
}
