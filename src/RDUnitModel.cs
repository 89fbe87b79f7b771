/*
 * Loads model config rows from config_model into a public static dictionary keyed by model id and
 * serves them through GetUnitModel. Each row keeps its animation id lists as ';'-separated text,
 * and the matching property parses that text on first access through SpitAction into RDUnitAnim
 * objects, which RDUnitAnim.GetInfoAnim caches on its own side. Building a model therefore costs
 * one query, and each animation list costs its lookups only when first read.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDUnitModel
	{
		/// <summary>
		/// Cache of every loaded model, keyed by modelId; being public, its entries can also be
		/// read or changed outside GetUnitModel.
		/// </summary>
		public static Dictionary<int, RDUnitModel> dic = new Dictionary<int, RDUnitModel>();

		public int modelId;

		public string modelName = string.Empty;

		public string boneID;

		public int showTimeEffectID;

		/// <summary>
		/// Reader positions for config_model; desc, actionGroupID and houtuiID are mapped but not
		/// read, so there is no houtui animation list.
		/// </summary>
		private static Dictionary<string, int> ModelUnitModel = new Dictionary<string, int>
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
				"desc",
				2
			},
			{
				"boneID",
				3
			},
			{
				"actionGroupID",
				4
			},
			{
				"idleID",
				5
			},
			{
				"attackIdleID",
				6
			},
			{
				"walkID",
				7
			},
			{
				"runID",
				8
			},
			{
				"winID",
				9
			},
			{
				"attackID",
				10
			},
			{
				"deathID",
				11
			},
			{
				"houtuiID",
				12
			},
			{
				"beenAttackedID",
				13
			},
			{
				"dizzID",
				14
			},
			{
				"showTimeID",
				15
			},
			{
				"showTimeEffectID",
				16
			}
		};

		/// <summary>
		/// Each *Str field holds the raw id text from the row, and the list next to it stays null
		/// until its property first parses that text.
		/// </summary>
		private string mIdleAnimStr;

		private List<RDUnitAnim> mIdleAnim;

		private string mAttackIdleAnimStr;

		private List<RDUnitAnim> mAttackIdleAnim;

		private string mWalkAnimStr;

		private List<RDUnitAnim> mWalkeAnim;

		private string mRunAnimStr;

		private List<RDUnitAnim> mRunAnim;

		private string mWinAnimStr;

		private List<RDUnitAnim> mWinAnim;

		private string mAttackAnimStr;

		private List<RDUnitAnim> mAttackAnim;

		private string mDeathAnimStr;

		private List<RDUnitAnim> mDeathAnim;

		private string mBeenAttackedAnimStr;

		private List<RDUnitAnim> mBeenAttackedAnim;

		private string mDizzAnimStr;

		private List<RDUnitAnim> mDizzAnim;

		private string mShowTimeAnimStr;

		private List<RDUnitAnim> mShowTimeAnim;

		/// <summary>
		/// Parses on first read and keeps the list, so later reads return the same instance; an
		/// empty id string gives an empty list.
		/// </summary>
		public List<RDUnitAnim> idleAnim
		{
			get
			{
				if (mIdleAnim == null)
				{
					mIdleAnim = SpitAction(mIdleAnimStr);
				}
				return mIdleAnim;
			}
		}

		public List<RDUnitAnim> attackIdleAnim
		{
			get
			{
				if (mAttackIdleAnim == null)
				{
					mAttackIdleAnim = SpitAction(mAttackIdleAnimStr);
				}
				return mAttackIdleAnim;
			}
		}

		public List<RDUnitAnim> walkAnim
		{
			get
			{
				if (mWalkeAnim == null)
				{
					mWalkeAnim = SpitAction(mWalkAnimStr);
				}
				return mWalkeAnim;
			}
		}

		public List<RDUnitAnim> runAnim
		{
			get
			{
				if (mRunAnim == null)
				{
					mRunAnim = SpitAction(mRunAnimStr);
				}
				return mRunAnim;
			}
		}

		public List<RDUnitAnim> winAnim
		{
			get
			{
				if (mWinAnim == null)
				{
					mWinAnim = SpitAction(mWinAnimStr);
				}
				return mWinAnim;
			}
		}

		public List<RDUnitAnim> attackAnim
		{
			get
			{
				if (mAttackAnim == null)
				{
					mAttackAnim = SpitAction(mAttackAnimStr);
				}
				return mAttackAnim;
			}
		}

		public List<RDUnitAnim> deathAnim
		{
			get
			{
				if (mDeathAnim == null)
				{
					mDeathAnim = SpitAction(mDeathAnimStr);
				}
				return mDeathAnim;
			}
		}

		public List<RDUnitAnim> beenAttackedAnim
		{
			get
			{
				if (mBeenAttackedAnim == null)
				{
					mBeenAttackedAnim = SpitAction(mBeenAttackedAnimStr);
				}
				return mBeenAttackedAnim;
			}
		}

		public List<RDUnitAnim> dizzAnim
		{
			get
			{
				if (mDizzAnim == null)
				{
					mDizzAnim = SpitAction(mDizzAnimStr);
				}
				return mDizzAnim;
			}
		}

		public List<RDUnitAnim> showTimeAnim
		{
			get
			{
				if (mShowTimeAnim == null)
				{
					mShowTimeAnim = SpitAction(mShowTimeAnimStr);
				}
				return mShowTimeAnim;
			}
		}

		/// <summary>
		/// Turns ';'-separated ids into animations in order: "101;102;" looks up 101, then 102, and
		/// skips the trailing empty part. Ids that GetInfoAnim cannot find add null entries, and a
		/// non-numeric part makes Convert.ToInt32 throw.
		/// </summary>
		private static List<RDUnitAnim> SpitAction(string _data)
		{
			List<RDUnitAnim> list = new List<RDUnitAnim>();
			string[] array = _data.Split(';');
			string[] array2 = array;
			foreach (string text in array2)
			{
				if (!string.IsNullOrEmpty(text))
				{
					RDUnitAnim infoAnim = RDUnitAnim.GetInfoAnim(Convert.ToInt32(text));
					list.Add(infoAnim);
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the cached model and queries config_model on a miss; a missing id is logged and
		/// returns null, and because misses are not cached the query repeats on each call.
		/// </summary>
		public static RDUnitModel GetUnitModel(int _modelId)
		{
			if (!dic.ContainsKey(_modelId))
			{
				string query = "SELECT * FROM config_model WHERE id = " + _modelId;
				Mono.Data.Sqlite.SqliteDataReader sqliteDataReader = DbAccessUnit.Instance().ExecuteQuery(query);
				while (sqliteDataReader.Read())
				{
					int num = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitModel["id"]]);
					// Rows with id 0 are skipped, and an id already cached keeps its existing
					// entry instead of making Add throw.
					if (num != 0 && !dic.ContainsKey(num))
					{
						RDUnitModel rDUnitModel = new RDUnitModel();
						rDUnitModel.modelId = num;
						rDUnitModel.modelName = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["name"]]);
						rDUnitModel.boneID = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["boneID"]]);
						rDUnitModel.mIdleAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["idleID"]]);
						rDUnitModel.mAttackIdleAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["attackIdleID"]]);
						rDUnitModel.mWalkAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["walkID"]]);
						rDUnitModel.mRunAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["runID"]]);
						rDUnitModel.mWinAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["winID"]]);
						rDUnitModel.mDeathAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["deathID"]]);
						rDUnitModel.mBeenAttackedAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["beenAttackedID"]]);
						rDUnitModel.mAttackAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["attackID"]]);
						rDUnitModel.mDizzAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["dizzID"]]);
						rDUnitModel.mShowTimeAnimStr = UtilG.ConvertToString(sqliteDataReader[ModelUnitModel["showTimeID"]]);
						rDUnitModel.showTimeEffectID = UtilG.ConvertToInt32(sqliteDataReader[ModelUnitModel["showTimeEffectID"]]);
						dic.Add(rDUnitModel.modelId, rDUnitModel);
					}
				}
				sqliteDataReader.Close();
			}
			RDUnitModel result = null;
			if (dic.ContainsKey(_modelId))
			{
				result = dic[_modelId];
			}
			else
			{
				UtilG.LogWarning("模型信息未找到 _modelid = " + _modelId);
			}
			return result;
		}
	}
}
