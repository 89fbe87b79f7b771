using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 宠物/怪物: 基础数据来自 config_base (DB_Unit), 服务端数据来自 DNetUnit
	[Serializable]
	public class RDUnit : RD
	{
		private static Dictionary<int, RDUnit> dbDic = null;
		private static Dictionary<int, LSTeam> teamDic = null;

		public int id;
		public int kindId;
		public string name;
		public string desc;
		public string birthDay;
		public int star;
		public int lv = 1;
		public int lvMax;
		public string exp;
		public string spoint;
		public int sell;
		public Cf.ElementEnum element;
		public Cf.AtkOrDef kindFunc = Cf.AtkOrDef.Attack;
		public Cf.PetKindEnum kindPet = Cf.PetKindEnum.Common;
		public bool boss;

		public int modelId;
		public string modelTexId;
		public float modelScale = 1f;
		public RDUnitModel model;

		public float castRange = 1f;
		public float moveSpeed;

		public float hp;
		public float hpBase;
		public float hpExt;
		public float hpGrow;
		public float atk;
		public float atkBase;
		public float atkExt;
		public float atkGrow;
		public float def;
		public float defBase;
		public float defExt;
		public float defGrow;
		public float atkSpeed;
		public float atkSpeedBase;
		public float atkSpeedExt;
		public float crit;
		public float critBase;
		public float critExt;
		public float critHert;
		public float critHertBase;
		public float critHertExt;
		public float critDamageRate;
		public float hit;
		public float hitBase;
		public float hitExt;
		public float hitOffsetBase;
		public float hitOffsetExt;
		public float dodge;
		public float resistance;
		public float resistanceBase;
		public float resistanceExt;
		public float eatBlood;

		public RDSkill commonSkill;
		public RDSkill leaderSkill;
		public List<RDSkill> skillList = new List<RDSkill>();
		public List<RDRune> runeList = new List<RDRune>();

		public bool leader;
		public bool isUnitLeader;
		public bool locked;
		public bool defence;
		public bool guildef;
		public bool passive;
		public bool isFrd;
		public int defenceSort;

		public bool wakeable;
		public int wakeFromID;
		public int wakeResultID;
		public Dictionary<int, int> wakeNeed = new Dictionary<int, int>();

		public int teamIndexNewX;
		public int teamIndexNewY;

		// 觉醒前/后的基础数据
		public RDUnit wakeFromData
		{
			get { return wakeFromID > 0 ? GetBaseByKindId(wakeFromID) : null; }
		}

		public RDUnit wakeResultData
		{
			get { return wakeResultID > 0 ? GetBaseByKindId(wakeResultID) : null; }
		}

		public RDUnit Clone()
		{
			return Clone<RDUnit>();
		}

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetUnit tData = (DNetUnit)_data;
			RDUnit tBase = GetBaseByKindId(tData.ki);
			if (tBase != null)
			{
				CopyBase(tBase);
			}
			else
			{
				UtilG.LogWarning("config_base 没有 kindId = " + tData.ki);
			}
			id = tData.i;
			kindId = tData.ki;
			if (tData.star > 0)
			{
				star = tData.star;
			}
			lv = Math.Max(1, UtilG.ConvertToInt32(tData.lv));
			exp = tData.exp;
			spoint = tData.spoint;
			SetStat(tData.hp, out hp, out hpBase, out hpExt);
			SetStat(tData.atk, out atk, out atkBase, out atkExt);
			SetStat(tData.def, out def, out defBase, out defExt);
			float tSpd;
			SetStat(tData.spd, out tSpd, out atkSpeedBase, out atkSpeedExt);
			atkSpeed = atkSpeedBase;
			SetStat(tData.crt, out crit, out critBase, out critExt);
			SetStat(tData.dmg, out critHert, out critHertBase, out critHertExt);
			critDamageRate = critHert;
			SetStat(tData.hit, out hit, out hitBase, out hitExt);
			float tEvd;
			SetStat(tData.evd, out tEvd, out hitOffsetBase, out hitOffsetExt);
			dodge = tEvd;
			SetStat(tData.res, out resistance, out resistanceBase, out resistanceExt);
			float tBlood, tBloodBase, tBloodExt;
			SetStat(tData.blood, out tBlood, out tBloodBase, out tBloodExt);
			eatBlood = tBlood;
			leader = tData.leader == 1;
			isUnitLeader = leader;
			locked = tData.locked == 1;
			defence = tData.defence == 1;
			guildef = tData.guildef == 1;
			passive = tData.passive == 1;
			defenceSort = tData.defenceSort;
			if (tData.skills != null)
			{
				List<RDSkill> tSkills = new List<RDSkill>();
				foreach (DNetSkill tSkill in tData.skills)
				{
					tSkills.Add(RDSkill.GetCombineNet(tSkill));
				}
				SetSkills(tSkills);
			}
			runeList = new List<RDRune>();
			if (tData.rune != null && tData.rune.ts != null)
			{
				foreach (DNetRune tRune in tData.rune.ts)
				{
					runeList.Add(RD.Create<RDRune>(tRune));
				}
			}
			if (tData.wakemat != null)
			{
				wakeNeed = new Dictionary<int, int>();
				foreach (DNetEssence tEss in tData.wakemat)
				{
					wakeNeed[tEss.id] = tEss.num;
				}
			}
		}

		// 服务端属性 "总值" 或 "基础,附加"
		private static void SetStat(string _str, out float _value, out float _base, out float _ext)
		{
			_base = 0f;
			_ext = 0f;
			if (!string.IsNullOrEmpty(_str))
			{
				string[] tArr = _str.Split(',');
				_base = UtilG.ConvertToFloat(tArr[0]);
				if (tArr.Length > 1)
				{
					_ext = UtilG.ConvertToFloat(tArr[1]);
				}
			}
			_value = _base + _ext;
		}

		// 按技能种类分到普通/领袖/技能列表
		private void SetSkills(List<RDSkill> _skills)
		{
			commonSkill = null;
			leaderSkill = null;
			skillList = new List<RDSkill>();
			foreach (RDSkill tSkill in _skills)
			{
				if (tSkill == null)
				{
					continue;
				}
				if (tSkill.kind == RDSkill.Kind.Common)
				{
					commonSkill = tSkill;
				}
				else if (tSkill.kind == RDSkill.Kind.Leader)
				{
					leaderSkill = tSkill;
				}
				else
				{
					skillList.Add(tSkill);
				}
			}
		}

		private void CopyBase(RDUnit _base)
		{
			name = _base.name;
			desc = _base.desc;
			birthDay = _base.birthDay;
			star = _base.star;
			lvMax = _base.lvMax;
			sell = _base.sell;
			element = _base.element;
			kindFunc = _base.kindFunc;
			kindPet = _base.kindPet;
			boss = _base.boss;
			modelId = _base.modelId;
			modelTexId = _base.modelTexId;
			modelScale = _base.modelScale;
			model = _base.model;
			castRange = _base.castRange;
			moveSpeed = _base.moveSpeed;
			hp = hpBase = _base.hp;
			hpGrow = _base.hpGrow;
			atk = atkBase = _base.atk;
			atkGrow = _base.atkGrow;
			def = defBase = _base.def;
			defGrow = _base.defGrow;
			atkSpeed = atkSpeedBase = _base.atkSpeed;
			crit = critBase = _base.crit;
			critHert = critHertBase = critDamageRate = _base.critHert;
			hit = hitBase = _base.hit;
			dodge = hitOffsetBase = _base.dodge;
			resistance = resistanceBase = _base.resistance;
			eatBlood = _base.eatBlood;
			commonSkill = _base.commonSkill;
			leaderSkill = _base.leaderSkill;
			skillList = new List<RDSkill>(_base.skillList);
			wakeable = _base.wakeable;
			wakeFromID = _base.wakeFromID;
			wakeResultID = _base.wakeResultID;
			wakeNeed = new Dictionary<int, int>(_base.wakeNeed);
		}

		private static void LoadBase()
		{
			dbDic = new Dictionary<int, RDUnit>();
			SqliteDataReader tReader = DbAccessUnit.Instance().ExecuteQuery("SELECT * FROM config_base WHERE kindId > 0");
			while (tReader.Read())
			{
				RDUnit tUnit = new RDUnit();
				tUnit.kindId = UtilG.ConvertToInt32(tReader["kindId"]);
				tUnit.name = UtilG.ConvertToString(tReader["name"]);
				tUnit.desc = UtilG.ConvertToString(tReader["desc"]);
				tUnit.birthDay = UtilG.ConvertToString(tReader["birthDay"]);
				tUnit.star = UtilG.ConvertToInt32(tReader["star"]);
				tUnit.lvMax = UtilG.ConvertToInt32(tReader["lvMax"]);
				tUnit.sell = UtilG.ConvertToInt32(tReader["sell"]);
				tUnit.element = (Cf.ElementEnum)UtilG.ConvertToInt32(tReader["element"]);
				tUnit.kindFunc = (Cf.AtkOrDef)UtilG.ConvertToInt32(tReader["kindFunc"]);
				tUnit.kindPet = (Cf.PetKindEnum)UtilG.ConvertToInt32(tReader["kindPet"]);
				tUnit.boss = UtilG.ConvertToInt32(tReader["boss"]) == 1;
				tUnit.modelId = UtilG.ConvertToInt32(tReader["modelId"]);
				tUnit.modelTexId = UtilG.ConvertToString(tReader["modelTexId"]);
				tUnit.modelScale = UtilG.ConvertToFloat(tReader["modelScale"]);
				tUnit.castRange = UtilG.ConvertToFloat(tReader["castRange"]);
				tUnit.moveSpeed = UtilG.ConvertToFloat(tReader["moveSpeed"]);
				tUnit.hp = tUnit.hpBase = UtilG.ConvertToFloat(tReader["hp"]);
				tUnit.hpGrow = UtilG.ConvertToFloat(tReader["hpGrow"]);
				tUnit.atk = tUnit.atkBase = UtilG.ConvertToFloat(tReader["atk"]);
				tUnit.atkGrow = UtilG.ConvertToFloat(tReader["atkGrow"]);
				tUnit.def = tUnit.defBase = UtilG.ConvertToFloat(tReader["def"]);
				tUnit.defGrow = UtilG.ConvertToFloat(tReader["defGrow"]);
				tUnit.atkSpeed = tUnit.atkSpeedBase = UtilG.ConvertToFloat(tReader["atkSpeed"]);
				tUnit.crit = tUnit.critBase = UtilG.ConvertToFloat(tReader["crit"]);
				tUnit.critHert = tUnit.critHertBase = tUnit.critDamageRate = UtilG.ConvertToFloat(tReader["critHert"]);
				tUnit.hit = tUnit.hitBase = UtilG.ConvertToFloat(tReader["hit"]);
				tUnit.dodge = tUnit.hitOffsetBase = UtilG.ConvertToFloat(tReader["dodge"]);
				tUnit.resistance = tUnit.resistanceBase = UtilG.ConvertToFloat(tReader["resistance"]);
				tUnit.eatBlood = UtilG.ConvertToFloat(tReader["eatBlood"]);
				tUnit.wakeFromID = UtilG.ConvertToInt32(tReader["wakeFromId"]);
				tUnit.wakeResultID = UtilG.ConvertToInt32(tReader["wakekindId"]);
				tUnit.wakeable = tUnit.wakeResultID > 0;
				foreach (string tPair in UtilG.ConvertToString(tReader["wakeNeed"]).Split(';'))
				{
					string[] tArr = tPair.Split(',');
					if (tArr.Length >= 2)
					{
						tUnit.wakeNeed[UtilG.ConvertToInt32(tArr[0])] = UtilG.ConvertToInt32(tArr[1]);
					}
				}
				List<RDSkill> tSkills = new List<RDSkill>();
				foreach (int tSkillId in RDMap.ToIntList(UtilG.ConvertToString(tReader["skills"])))
				{
					tSkills.Add(RDSkill.GetCombineNet(new DNetSkill() { id = tSkillId, lv = 1 }));
				}
				tUnit.SetSkills(tSkills);
				dbDic[tUnit.kindId] = tUnit;
			}
			tReader.Close();
		}

		// 基础数据 (1级), 每次返回新对象
		public static RDUnit GetBaseByKindId(int _kindId)
		{
			if (dbDic == null)
			{
				LoadBase();
			}
			RDUnit tBase;
			if (!dbDic.TryGetValue(_kindId, out tBase))
			{
				return null;
			}
			RDUnit tUnit = new RDUnit();
			tUnit.CopyBase(tBase);
			tUnit.kindId = _kindId;
			tUnit.id = _kindId;
			if (tUnit.model == null && tUnit.modelId > 0)
			{
				tBase.model = tUnit.model = RDUnitModel.GetUnitModel(tUnit.modelId);
			}
			return tUnit;
		}

		public static List<RDUnit> GetBaseByKindIds(List<int> _kindIds)
		{
			List<RDUnit> tList = new List<RDUnit>();
			foreach (int tKindId in _kindIds)
			{
				tList.Add(GetBaseByKindId(tKindId));
			}
			return tList;
		}

		// 执行给定的 config_base 查询, 返回第一列
		public static List<int> GetFromBaseDb(string _sql)
		{
			List<int> tList = new List<int>();
			SqliteDataReader tReader = DbAccessUnit.Instance().ExecuteQuery(_sql);
			while (tReader.Read())
			{
				tList.Add(UtilG.ConvertToInt32(tReader[0]));
			}
			tReader.Close();
			return tList;
		}

		// 怪物队伍 config_team.monsters = "kindId,lv,x,y;..."
		public static LSTeam GetTeamUnitByTeamId(int _teamId)
		{
			if (teamDic == null)
			{
				teamDic = new Dictionary<int, LSTeam>();
				SqliteDataReader tReader = DbAccessUnit.Instance().ExecuteQuery("SELECT id, monsters FROM config_team WHERE id > 0");
				while (tReader.Read())
				{
					LSTeam tTeam = new LSTeam();
					tTeam.id = UtilG.ConvertToInt32(tReader["id"]);
					foreach (string tItem in UtilG.ConvertToString(tReader["monsters"]).Split(';'))
					{
						string[] tArr = tItem.Split(',');
						RDUnit tUnit = tArr.Length >= 2 ? GetBaseByKindId(UtilG.ConvertToInt32(tArr[0])) : null;
						if (tUnit == null)
						{
							continue;
						}
						tUnit.id = tUnit.kindId * 10 + tTeam.monsterList.Count;	// 同种怪物各有自己的 id
						tUnit.SetLv(UtilG.ConvertToInt32(tArr[1]));
						if (tArr.Length >= 4)
						{
							tUnit.teamIndexNewX = UtilG.ConvertToInt32(tArr[2]);
							tUnit.teamIndexNewY = UtilG.ConvertToInt32(tArr[3]);
						}
						tTeam.monsterList.Add(tUnit);
					}
					teamDic[tTeam.id] = tTeam;
				}
				tReader.Close();
			}
			LSTeam tResult;
			if (!teamDic.TryGetValue(_teamId, out tResult))
			{
				tResult = new LSTeam();
				tResult.id = _teamId;
			}
			return tResult;
		}

		// 按成长值算到指定等级
		private void SetLv(int _lv)
		{
			lv = Math.Max(1, _lv);
			hp = hpBase = hpBase + (lv - 1) * hpGrow;
			atk = atkBase = atkBase + (lv - 1) * atkGrow;
			def = defBase = defBase + (lv - 1) * defGrow;
		}
	}
}
