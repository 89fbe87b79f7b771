/*
 * Looks up animation config rows by id and memoizes them in a static dictionary shared by all
 * callers. On a cache miss it queries config_anim, builds and stores one object per returned row,
 * and splits each row's length into a before-shake and an after-shake time, using the first ';'
 * field of rate as the fraction.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	[Serializable]
	public class RDUnitAnim
	{
		public static Dictionary<int, RDUnitAnim> unitAnimDic = new Dictionary<int, RDUnitAnim>();

		/// <summary>
		/// Maps column names to reader positions, so the query's column order must match these
		/// indexes.
		/// </summary>
		private static Dictionary<string, int> ModelUnitAnim = new Dictionary<string, int>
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
				"length",
				2
			},
			{
				"rate",
				3
			}
		};

		public int id;

		public string name;

		public float length;

		public string rate;

		public RDParticle effect;

		public float timeShakeBefore;

		public float timeShakeAfter;

		public static RDUnitAnim GetInfoAnim(int _id)
		{
			RDUnitAnim rDUnitAnim = null;
			if (unitAnimDic.ContainsKey(_id))
			{
				rDUnitAnim = unitAnimDic[_id];
			}
			else
			{
				string query = "SELECT * FROM config_anim where id = " + _id;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					RDUnitAnim rDUnitAnim2 = new RDUnitAnim();
					rDUnitAnim2.id = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitAnim["id"]]);
					rDUnitAnim2.name = UtilG.ConvertToString(sqliteDataReader[ModelUnitAnim["name"]]);
					rDUnitAnim2.length = UtilG.ConvertToFloat(sqliteDataReader[ModelUnitAnim["length"]]);
					rDUnitAnim2.rate = UtilG.ConvertToString(sqliteDataReader[ModelUnitAnim["rate"]]);
					float num = 0f;
					// Example: length 2 with a rate starting "0.4" gives timeShakeBefore 0.8 and
					// timeShakeAfter 1.2; an empty first field leaves the fraction at 0, so all of
					// the length falls after.
					string[] array = rDUnitAnim2.rate.Split(';');
					if (!string.IsNullOrEmpty(array[0]))
					{
						num = float.Parse(array[0], System.Globalization.CultureInfo.InvariantCulture);
					}
					rDUnitAnim2.timeShakeBefore = rDUnitAnim2.length * num;
					rDUnitAnim2.timeShakeAfter = rDUnitAnim2.length - rDUnitAnim2.timeShakeBefore;
					unitAnimDic.Add(rDUnitAnim2.id, rDUnitAnim2);
				}
				sqliteDataReader.Close();
				if (unitAnimDic.ContainsKey(_id))
				{
					rDUnitAnim = unitAnimDic[_id];
				}
				else
				{
					rDUnitAnim = null;
				}
			}
			// An id with no row is not cached, so each later call queries again; a null or
			// nameless result is logged but still returned.
			if (rDUnitAnim == null || string.IsNullOrEmpty(rDUnitAnim.name))
			{
				UtilG.LogWarning("动画文件目前不存在, _id = " + _id);
			}
			return rDUnitAnim;
		}
	}
}
