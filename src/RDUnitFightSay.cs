/*
 * Loads one kind's battle lines from config_fight_say by id and caches them in a private static
 * dictionary keyed by the requested kindId. Kinds with no row are not cached and are queried again
 * on each call.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDUnitFightSay : RD
	{
		/// <summary>
		/// Reader positions for config_fight_say; the name column is mapped but never read, so
		/// FightSayItem.name stays null.
		/// </summary>
		private static Dictionary<string, int> ModelPVPSys = new Dictionary<string, int>
		{
			{
				"id",
				0
			},
			{
				"name",
				1
			},
			{
				"skillSay1",
				2
			},
			{
				"skillSay2",
				3
			},
			{
				"skillSay3",
				4
			},
			{
				"deathSay1",
				5
			},
			{
				"deathSay2",
				6
			},
			{
				"deathSay3",
				7
			}
		};

		private static Dictionary<int, FightSayItem> mUnitFightSayData = new Dictionary<int, FightSayItem>();

		/// <summary>
		/// Empty override; lines come only from the local table.
		/// </summary>
		public override void CombineNet(DNet _obj)
		{
		}

		public static FightSayItem GetUnitFightSayData(int kindId)
		{
			if (!mUnitFightSayData.ContainsKey(kindId))
			{
				string query = "SELECT * FROM config_fight_say WHERE id =" + kindId;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					FightSayItem fightSayItem = new FightSayItem();
					fightSayItem.kindId = UtilG.ConvertToInt32(sqliteDataReader[ModelPVPSys["id"]]);
					fightSayItem.skillSay1 = UtilG.ConvertToString(sqliteDataReader[ModelPVPSys["skillSay1"]]);
					fightSayItem.skillSay2 = UtilG.ConvertToString(sqliteDataReader[ModelPVPSys["skillSay2"]]);
					fightSayItem.skillSay3 = UtilG.ConvertToString(sqliteDataReader[ModelPVPSys["skillSay3"]]);
					fightSayItem.deathSay1 = UtilG.ConvertToString(sqliteDataReader[ModelPVPSys["deathSay1"]]);
					fightSayItem.deathSay2 = UtilG.ConvertToString(sqliteDataReader[ModelPVPSys["deathSay2"]]);
					fightSayItem.deathSay3 = UtilG.ConvertToString(sqliteDataReader[ModelPVPSys["deathSay3"]]);
					// Keyed by the argument rather than the row's id column; the query must yield
					// at most one row, since Add throws on a repeated key.
					mUnitFightSayData.Add(kindId, fightSayItem);
				}
				sqliteDataReader.Close();
			}
			if (mUnitFightSayData.ContainsKey(kindId))
			{
				return mUnitFightSayData[kindId];
			}
			return null;
		}
	}
}
