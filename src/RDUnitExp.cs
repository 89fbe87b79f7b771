/*
 * Serves experience and evolution numbers from four config tables, each behind its own static
 * dictionary that is filled on the first request for a key. Level lookups return whole rows whose
 * star1 to star7 columns hold one value per star, while eat cost, eat experience and evolution
 * data are keyed by star. EatCost reads through DbAccessRes and the other lookups use
 * DbAccessUnit. Keys with no row are never cached, so asking for them queries again each time.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDUnitExp : RD
	{
		/// <summary>
		/// One config_eat_exp row; EatExp combines baseExp and addExp, and lvMax is loaded but not
		/// read in this class.
		/// </summary>
		public class EatExpItem
		{
			public int star;

			public int baseExp;

			public int addExp;

			public int lvMax;
		}

		/// <summary>
		/// One config_unit_evolve row; needItemNum is ';'-separated text that GetMaxEvolvePoint
		/// appends after needPoint.
		/// </summary>
		public class UnitEvolveExpItem
		{
			public int star;

			public int eatAddPoint;

			public int needPoint;

			public string needItemNum;
		}

		/// <summary>
		/// Reader positions for config_unit_exp: the level first, then one column per star from 1
		/// to 7.
		/// </summary>
		private static Dictionary<string, int> ModelUnitExp = new Dictionary<string, int>
		{
			{
				"lv",
				0
			},
			{
				"star1",
				1
			},
			{
				"star2",
				2
			},
			{
				"star3",
				3
			},
			{
				"star4",
				4
			},
			{
				"star5",
				5
			},
			{
				"star6",
				6
			},
			{
				"star7",
				7
			}
		};

		private static Dictionary<string, int> ModelEatExp = new Dictionary<string, int>
		{
			{
				"star",
				0
			},
			{
				"baseExp",
				1
			},
			{
				"addExp",
				2
			},
			{
				"lvMax",
				3
			}
		};

		/// <summary>
		/// Reader positions for config_eat_cost: the eater's star, then one cost column per eaten
		/// star from 1 to 7.
		/// </summary>
		private static Dictionary<string, int> ModelEatCost = new Dictionary<string, int>
		{
			{
				"star",
				0
			},
			{
				"star1",
				1
			},
			{
				"star2",
				2
			},
			{
				"star3",
				3
			},
			{
				"star4",
				4
			},
			{
				"star5",
				5
			},
			{
				"star6",
				6
			},
			{
				"star7",
				7
			}
		};

		private static Dictionary<string, int> ModelEvolve = new Dictionary<string, int>
		{
			{
				"star",
				0
			},
			{
				"eatAddPoint",
				1
			},
			{
				"needPoint",
				2
			},
			{
				"needItemNum",
				3
			}
		};

		/// <summary>
		/// Row cache keyed by level. The three caches below are keyed by star, and evolveDic is
		/// filled by both UnitEvolveInfo and GetMaxEvolvePoint, so either one may serve the other's
		/// later lookups.
		/// </summary>
		private static Dictionary<int, RDUnitExp> unitExpdbDic = new Dictionary<int, RDUnitExp>();

		private static Dictionary<int, List<int>> eatCostdbDic = new Dictionary<int, List<int>>();

		private static Dictionary<int, EatExpItem> eatExpDic = new Dictionary<int, EatExpItem>();

		private static Dictionary<int, UnitEvolveExpItem> evolveDic = new Dictionary<int, UnitEvolveExpItem>();

		/// <summary>
		/// One config_unit_exp row: the level and the value for each star.
		/// </summary>
		public int lv;

		public int star1;

		public int star2;

		public int star3;

		public int star4;

		public int star5;

		public int star6;

		public int star7;

		/// <summary>
		/// Picks the star column from the level's row: for lv 10 and star 3 it returns the star3
		/// value of level 10. A star outside 1 to 7 returns 0, while a level with no row reaches a
		/// null row in any star case, so callers must pass configured levels.
		/// </summary>
		public static int GetUnitExp(int _lv, int _star)
		{
			int result = 0;
			RDUnitExp byLv = GetByLv(_lv);
			switch (_star)
			{
			case 1:
				result = byLv.star1;
				break;
			case 2:
				result = byLv.star2;
				break;
			case 3:
				result = byLv.star3;
				break;
			case 4:
				result = byLv.star4;
				break;
			case 5:
				result = byLv.star5;
				break;
			case 6:
				result = byLv.star6;
				break;
			case 7:
				result = byLv.star7;
				break;
			}
			return result;
		}

		public override void CombineNet(DNet _data)
		{
		}

		/// <summary>
		/// Cached under each row's own lv column; returns null when the level has no row.
		/// </summary>
		public static RDUnitExp GetByLv(int lv)
		{
			if (!unitExpdbDic.ContainsKey(lv))
			{
				string query = "SELECT * FROM config_unit_exp WHERE lv = " + lv;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					RDUnitExp rDUnitExp = new RDUnitExp();
					rDUnitExp.lv = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["lv"]]);
					rDUnitExp.star1 = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["star1"]]);
					rDUnitExp.star2 = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["star2"]]);
					rDUnitExp.star3 = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["star3"]]);
					rDUnitExp.star4 = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["star4"]]);
					rDUnitExp.star5 = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["star5"]]);
					rDUnitExp.star6 = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["star6"]]);
					rDUnitExp.star7 = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitExp["star7"]]);
					unitExpdbDic.Add(rDUnitExp.lv, rDUnitExp);
				}
				sqliteDataReader.Close();
			}
			if (unitExpdbDic.ContainsKey(lv))
			{
				return unitExpdbDic[lv];
			}
			return null;
		}

		/// <summary>
		/// Returns the cost entry for eaten star _beenEatStar from the eater's row; the list index
		/// is _beenEatStar - 1, so an eater of star 4 eating a star-3 unit reads the star3 column
		/// at index 2.
		/// </summary>
		public static int EatCost(int _eatStar, int _beenEatStar)
		{
			if (!eatCostdbDic.ContainsKey(_eatStar))
			{
				string query = "SELECT * FROM config_eat_cost WHERE star =" + _eatStar;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessRes.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					int key = UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star"]]);
					List<int> list = new List<int>();
					list.Add(UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star1"]]));
					list.Add(UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star2"]]));
					list.Add(UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star3"]]));
					list.Add(UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star4"]]));
					list.Add(UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star5"]]));
					list.Add(UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star6"]]));
					list.Add(UtilG.ConvertToInt32(sqliteDataReader[ModelEatCost["star7"]]));
					eatCostdbDic.Add(_eatStar, list);
				}
				sqliteDataReader.Close();
			}
			// A zero on either side costs 0, but the row is still queried first; otherwise
			// _eatStar needs a row and _beenEatStar must be 1 to 7, or the lookup throws.
			if (_beenEatStar == 0 || _eatStar == 0)
			{
				return 0;
			}
			if (eatCostdbDic != null)
			{
				return eatCostdbDic[_eatStar][_beenEatStar - 1];
			}
			return 0;
		}

		/// <summary>
		/// Experience from eating _unit: baseExp plus lv times addExp for its star. With baseExp
		/// 100, addExp 20 and lv 5 the result is 200; a star with no row gives 0.
		/// </summary>
		public static int EatExp(RDUnit _unit)
		{
			int result = 0;
			if (!eatExpDic.ContainsKey(_unit.star))
			{
				string query = "SELECT * FROM config_eat_exp WHERE star =" + _unit.star;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					EatExpItem eatExpItem = new EatExpItem();
					eatExpItem.star = UtilG.ConvertToInt32(sqliteDataReader[ModelEatExp["star"]]);
					eatExpItem.baseExp = UtilG.ConvertToInt32(sqliteDataReader[ModelEatExp["baseExp"]]);
					eatExpItem.addExp = UtilG.ConvertToInt32(sqliteDataReader[ModelEatExp["addExp"]]);
					eatExpItem.lvMax = UtilG.ConvertToInt32(sqliteDataReader[ModelEatExp["lvMax"]]);
					eatExpDic.Add(_unit.star, eatExpItem);
				}
				sqliteDataReader.Close();
			}
			if (eatExpDic.ContainsKey(_unit.star))
			{
				result = eatExpDic[_unit.star].baseExp + _unit.lv * eatExpDic[_unit.star].addExp;
			}
			return result;
		}

		/// <summary>
		/// Returns the evolution row for _unit.star, or null when none exists.
		/// </summary>
		public static UnitEvolveExpItem UnitEvolveInfo(RDUnit _unit)
		{
			if (!evolveDic.ContainsKey(_unit.star))
			{
				string query = "SELECT * FROM config_unit_evolve WHERE star =" + _unit.star;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					UnitEvolveExpItem unitEvolveExpItem = new UnitEvolveExpItem();
					unitEvolveExpItem.star = UtilG.ConvertToInt32(sqliteDataReader[ModelEvolve["star"]]);
					unitEvolveExpItem.eatAddPoint = UtilG.ConvertToInt32(sqliteDataReader[ModelEvolve["eatAddPoint"]]);
					unitEvolveExpItem.needPoint = UtilG.ConvertToInt32(sqliteDataReader[ModelEvolve["needPoint"]]);
					unitEvolveExpItem.needItemNum = UtilG.ConvertToString(sqliteDataReader[ModelEvolve["needItemNum"]]);
					evolveDic.Add(_unit.star, unitEvolveExpItem);
				}
				sqliteDataReader.Close();
			}
			if (evolveDic.ContainsKey(_unit.star))
			{
				return evolveDic[_unit.star];
			}
			return null;
		}

		/// <summary>
		/// Builds needPoint followed by the item text, joined by ';': needPoint 50 with needItemNum
		/// "3;5" gives "50;3;5", and with "4" gives "50;4".
		/// </summary>
		public static string GetMaxEvolvePoint(int _star)
		{
			if (!evolveDic.ContainsKey(_star))
			{
				string query = "SELECT * FROM config_unit_evolve WHERE star =" + _star;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					UnitEvolveExpItem unitEvolveExpItem = new UnitEvolveExpItem();
					unitEvolveExpItem.star = UtilG.ConvertToInt32(sqliteDataReader[ModelEvolve["star"]]);
					unitEvolveExpItem.eatAddPoint = UtilG.ConvertToInt32(sqliteDataReader[ModelEvolve["eatAddPoint"]]);
					unitEvolveExpItem.needPoint = UtilG.ConvertToInt32(sqliteDataReader[ModelEvolve["needPoint"]]);
					unitEvolveExpItem.needItemNum = UtilG.ConvertToString(sqliteDataReader[ModelEvolve["needItemNum"]]);
					evolveDic.Add(_star, unitEvolveExpItem);
				}
				sqliteDataReader.Close();
			}
			// Star 7 and above returns null, although the query above still runs; below 7 the star
			// must have a row or the dictionary lookup throws.
			if (_star >= 7)
			{
				return null;
			}
			string text = string.Empty + evolveDic[_star].needPoint;
			string[] array = evolveDic[_star].needItemNum.Split(';');
			// Re-joining the split parts yields the same text as appending needItemNum whole, so
			// both branches produce the same string.
			if (array.Length > 1)
			{
				for (int i = 0; i < array.Length; i++)
				{
					text = text + ";" + array[i];
				}
			}
			else
			{
				text = text + ";" + evolveDic[_star].needItemNum;
			}
			return text;
		}
	}
}
