/*
 * Loads every config_url row with a positive id from the common database into the public static
 * Urllist, only once, guarded by mHasAll.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDUrl : RD
	{
		/// <summary>
		/// Set only after the reader closes, so a query that throws leaves it false and the next
		/// InitAll tries again.
		/// </summary>
		private static bool mHasAll = false;

		private static Dictionary<string, int> ModelUrl = new Dictionary<string, int>
		{
			{
				"id",
				0
			},
			{
				"type",
				1
			},
			{
				"name",
				2
			},
			{
				"icon",
				3
			},
			{
				"url",
				4
			}
		};

		public static List<RDUrlItem> Urllist = new List<RDUrlItem>();

		public override void CombineNet(DNet _obj)
		{
		}

		public static void InitAll()
		{
			if (!mHasAll)
			{
				string query = "SELECT * FROM config_url WHERE id > 0";
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessCommon.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					RDUrlItem rDUrlItem = new RDUrlItem();
					rDUrlItem.id = UtilG.ConvertToInt32(sqliteDataReader[ModelUrl["id"]]);
					string stringValue = ((object)sqliteDataReader[ModelUrl["type"]]).ToString();
					rDUrlItem.type = UtilG.ConvertToInt32(stringValue);
					rDUrlItem.name = UtilG.ConvertToString(sqliteDataReader[ModelUrl["name"]]);
					rDUrlItem.icon = UtilG.ConvertToString(sqliteDataReader[ModelUrl["icon"]]);
					rDUrlItem.url = UtilG.ConvertToString(sqliteDataReader[ModelUrl["url"]]);
					// Rows are appended in reader order; the flag keeps a second call from adding
					// duplicates.
					Urllist.Add(rDUrlItem);
				}
				sqliteDataReader.Close();
				mHasAll = true;
			}
		}
	}
}
