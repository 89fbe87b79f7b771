/*
 * Builds skill definitions from the config_skill table and keeps one template per id in a static
 * cache. GetByIdFromDb reads rows through DataReader, which resolves particles, sounds and
 * animations and records event ids; rdSkillEventList loads the events themselves lazily. Network
 * skills carry only id and level. CombineNet copies the cached template's fields into an existing
 * object, while GetCombineNet returns a separate object with the level set. descKeys turns the
 * stored key list into Lang text, which AttackStyle, SkillBuffStyle and BuffStyleStr then compare
 * against.
 */
namespace com.rg.VeldeTor
{
	using System;
	using System.Collections.Generic;
    using UnityEngine;
    using Mono.Data.Sqlite;

    [System.Serializable]
    public class RDSkill : RD
	{
        /// <summary>
        /// 技能种类
        /// </summary>
		public enum Kind	
		{
			Common    = 0,	//普通攻击
			Initiative = 1, //主动技能
			Passivity  = 2, //被动技能
            Leader = 3,     //领袖技能
            /// <summary>
            /// UnitCommon and Normal are aliases with value 0, so they compare equal to Common.
            /// </summary>
            UnitCommon = Common,
            Normal = Common,
        }

        /// <summary>
        /// 功能种类
        /// </summary>
        public enum KindEffect
        {
            Cure = 1,
            Damage = 2,
            Good = 3,
            Bad = 4,
        }

        /// <summary>
        /// Numeric keys stored in the descKey column. descKeys maps each one to a Lang text;
        /// Undefinded and any unknown value map to nothing.
        /// </summary>
        public enum DescKey
        {
            Undefinded = 0, 
            Damage = 1,
            Cure = 2,
            Buff = 3,
            Debuff = 4,
            Freeze = 5,
            Burning = 6,
            Sunder = 7,
            Blinding = 8,
            Dizz = 9,
            Poisoning = 10,
            IgnoreDamage = 11,
            Disperse = 12,
            CampPower = 13,
            AgainstInjury = 14,
            Shield = 15,

        }

        /// <summary>
        /// Maps column name to ordinal for SELECT * on config_skill. DataReader reads by these
        /// positions, so they must match the table's column order.
        /// </summary>
        private static Dictionary<string, int> ModelSkill =
            new Dictionary<string, int> 
            {{"id",         0},
             {"name",       1},
             {"desc",       2},
             {"desc2",      3},
             {"desc3",      4},
             {"descKey",    5},
             {"unitName",   6},
             {"element",    7},
             {"kind",       8},
             {"kindEffect", 9},
             {"openCondition", 10},
             {"event1",     11},
             {"event2",     12},
             {"event3",     13},
             {"event4",     14},
             {"effectCaster", 15},
             {"effectBarrage",16},
             {"effectBarrageMoveSpd",17},
             {"effectTaker", 18},
             {"effectEnv", 19},
             {"soundCaster", 20},
             {"soundTaker", 21},
             {"consumption",22},
             {"anim",       23},
             {"atkCount",   24},
             {"beamCount",  25}
            };

        public int id;
        public string name = string.Empty;
        public string desc = string.Empty;
        public string desc2;
        public string desc3;
        /// <summary>
        /// Raw descKey column text, which the descKeys getter parses lazily into mDescKeys.
        /// </summary>
        private string mDescKeyStr = string.Empty;
        private string[] mDescKeys;
        public Cf.ElementEnum element = Cf.ElementEnum.Wind;
        public Kind kind;
        public KindEffect kindEffect = KindEffect.Damage;
        public int openCondition;
        /// <summary>
        /// Event ids from columns event1 to event4, filled by DataReader. rdSkillEventList loads
        /// the events from these ids.
        /// </summary>
        private List<int> mRdSkillEventIDList = new List<int>();
        private List<RDSkillEvent> mRdSkillEventList;
        /// <summary>
        /// Becomes true once existRDSkillEventList has found events. While it is false, that
        /// property queries the database again.
        /// </summary>
        private bool mExistRDSkillEventList = false;

        public RDParticle effectCaster;
        public RDParticle effectBarrage;
        public float effectBarrageMoveSpd;
        public Cf.BlindingPosition effectBarrageBlindPoint;

        public RDParticle effectTaker;
        public RDParticle effectEnv;

        public int consumption;
        /// <summary>
        /// The level comes only from network data; DataReader leaves it at 0.
        /// </summary>
        public int lv;
        public RDSound soundTaker;
        public RDSound soundCaster;

        public Cf.ElementEnum targetElement;

        public Cf.MapOrCityEnum whereToUse;         //使用场所

        public List<RDUnitAnim> animList = new List<RDUnitAnim>();

        /// <summary>
        /// Both counts default to 1, but DataReader overwrites them with the column values.
        /// </summary>
        public int atkCount = 1;
        public int beamCount = 1;
        public Cf.SkillTargetCast targetCast = Cf.SkillTargetCast.EnemySingle;
        public int kindId;
        
        public float vampireRate = 0.0f;
        public string buff = string.Empty;

        public string removeBuff = string.Empty;
        public string removeDebuff = string.Empty;

        public string skillGrounp;

        public string[] descKeys
        {
            get
            {
                // Parsed only once, and the result stays null only while mDescKeyStr is empty. The
                // setter can replace the cached array at any time.
                if (mDescKeys == null && !string.IsNullOrEmpty(mDescKeyStr))
                {
                    List<string> tDescKeys = new List<string>();

                    // For example, "1;3;99;" gives the Damage and Buff texts. 99 falls to the
                    // default case and the empty last piece is skipped, so unknown keys drop out
                    // instead of leaving blanks.
                    string[] strKeys = mDescKeyStr.Split(';');
                    foreach (string tDescKey in strKeys)
                    {
                        if (!string.IsNullOrEmpty(tDescKey))
                        {
                            // A piece that is not an integer makes int.Parse throw, and mDescKeys
                            // then stays unset.
                            DescKey tKey = (DescKey)(int.Parse(tDescKey));
                            string tDescKeyStr = string.Empty;
                            switch (tKey)
                            {
                                case DescKey.Damage: tDescKeyStr = Lang.inst().Get(2, 860, new object[0]); break;
                                case DescKey.Cure: tDescKeyStr = Lang.inst().Get(2, 861, new object[0]); break;
                                case DescKey.Buff: tDescKeyStr = Lang.inst().Get(2, 862, new object[0]); break;
                                case DescKey.Debuff: tDescKeyStr = Lang.inst().Get(2, 863, new object[0]); break;
                                case DescKey.Freeze: tDescKeyStr = Lang.inst().Get(2, 864, new object[0]); break;
                                case DescKey.Burning: tDescKeyStr = Lang.inst().Get(2, 865, new object[0]); break;
                                case DescKey.Sunder: tDescKeyStr = Lang.inst().Get(2, 866, new object[0]); break;
                                case DescKey.Blinding: tDescKeyStr = Lang.inst().Get(2, 867, new object[0]); break;
                                case DescKey.Dizz: tDescKeyStr = Lang.inst().Get(2, 868, new object[0]); break;
                                case DescKey.Poisoning: tDescKeyStr = Lang.inst().Get(2, 869, new object[0]); break;
                                case DescKey.IgnoreDamage: tDescKeyStr = Lang.inst().Get(2, 870, new object[0]); break;
                                case DescKey.Disperse: tDescKeyStr = Lang.inst().Get(2, 871, new object[0]); break;
                                case DescKey.CampPower: tDescKeyStr = Lang.inst().Get(2, 872, new object[0]); break;
                                case DescKey.AgainstInjury: tDescKeyStr = Lang.inst().Get(2, 873, new object[0]); break;
                                case DescKey.Shield: tDescKeyStr = Lang.inst().Get(2, 874, new object[0]); break;
                                default: tDescKeyStr = string.Empty; break;
                            }
                            if (!string.IsNullOrEmpty(tDescKeyStr))
                            {
                                tDescKeys.Add(tDescKeyStr);
                            }
                        }
                    }

                    mDescKeys = tDescKeys.ToArray(); ;
                }

                return mDescKeys;
            }
            set
            {
                mDescKeys = value;
            }
        }

        public List<RDSkillEvent> rdSkillEventList
        {
            get
            {
                // Events load on the first read. Ids whose event is not found are left out, so the
                // list can be shorter than mRdSkillEventIDList.
                if (mRdSkillEventList == null)
                {
                    mRdSkillEventList = new List<RDSkillEvent>();
                    foreach (int eventId in this.mRdSkillEventIDList)
                    {
                        RDSkillEvent tEvent = RDSkillEvent.GetByIdFromDb(eventId);
                        if (tEvent != null)
                        {
                            mRdSkillEventList.Add(tEvent);
                        }
                    }
                }
                return mRdSkillEventList;
            }
            set 
            { 
                mRdSkillEventList = value;
            }
        }

        public bool existRDSkillEventList
        {
            get
            {
                // A positive answer is remembered. A false one is not, so the next call checks the
                // database again.
                if (mExistRDSkillEventList) return true;
                // A list that is already built counts as existing, even if it is empty.
                if (mRdSkillEventList != null)
                {
                    mExistRDSkillEventList = true;
                    return mExistRDSkillEventList;
                }

                string sql_strArr = string.Empty; 

                // Joins the ids with commas for the IN clause; for example, ids 5 and 9 give
                // "5,9".
                foreach (int eventId in this.mRdSkillEventIDList) 
                {
                    if (string.IsNullOrEmpty(sql_strArr)) 
                    {
                        sql_strArr = eventId.ToString();
                    }
                    else 
                    {
                       sql_strArr = sql_strArr + "," + eventId;
                    }
                }


                string strSql = "select id from config_event where id in ( " + sql_strArr + " )";

            SqliteDataReader tSkillReader = DbAccessSkill.Instance().ExecuteQuery(strSql);

                // True when at least one of the listed ids exists in config_event.
                mExistRDSkillEventList = tSkillReader.HasRows;

                tSkillReader.Close();
                Debug.Log("mExistRDSkillEventList = " + mExistRDSkillEventList);
                return mExistRDSkillEventList;
            }
        }

        public System.Object Clone()
        {
            // MemberwiseClone shares every reference field. The lists and the descKeys array are
            // copied here so the clone can change them without touching the source. Particles,
            // sounds and the RDSkillEvent objects themselves stay shared.
            RDSkill tClone = (RDSkill)this.MemberwiseClone();
            tClone.mRdSkillEventIDList = new List<int>(this.mRdSkillEventIDList);
            if (this.animList != null)
            {
                tClone.animList = new List<RDUnitAnim>(this.animList);
            }
            if (this.mRdSkillEventList != null)
            {
                tClone.mRdSkillEventList = new List<RDSkillEvent>(this.mRdSkillEventList);
            }
            if (this.mDescKeys != null)
            {
                tClone.mDescKeys = (string[])this.mDescKeys.Clone();
            }
            return tClone;
        }

        /// <summary>
        /// Null input, or an id for which GetByIdFromDb returns null, gives null. Otherwise the
        /// result of UtilG.Clone on the cached template gets lv from the network and is returned in
        /// place of this object.
        /// </summary>
        public static RDSkill GetCombineNet(DNet _data)
        {
            if (_data == null) return null;

            // A DNet of any other type makes this cast throw.
            DNetSkill tData = (DNetSkill)_data;
            RDSkill tOrig = GetByIdFromDb(tData.id);
            if (tOrig == null) 
            {
                UtilG.LogWarning("tOrig 为空 未能找到返回的技能ID tData.id = " + tData.id);
                return null;
            }

            RDSkill tNet = (RDSkill)UtilG.Clone(tOrig);

            if (tNet != null) 
            {
                tNet.lv = tData.lv;
            }
            return tNet;
        }

        public override void CombineNet(DNet _data)
		{
            if (_data == null) return;
            
            DNetSkill tData = (DNetSkill)_data;

            this.id                       = tData.id; 
            this.lv                       = tData.lv;
            // Static data comes from the cached template; only id and lv come from the network.
            // Fields not assigned below, such as kindEffect and openCondition, keep their current
            // values.
            RDSkill tOrig = GetByIdFromDb(this.id);
            if (tOrig != null)
            {
                this.kindId                   = tOrig.kindId;
                this.name                     = tOrig.name;
                this.desc                     = tOrig.desc;
                this.desc2                    = tOrig.desc2;
                this.desc3                    = tOrig.desc3;
                this.mDescKeyStr              = tOrig.mDescKeyStr;
                this.element                  = tOrig.element;
                this.kind                     = tOrig.kind;
                this.targetCast               = tOrig.targetCast;
                this.targetElement            = tOrig.targetElement;

                this.removeBuff = tOrig.removeBuff; 
                this.removeDebuff = tOrig.removeDebuff;
                this.vampireRate = tOrig.vampireRate;
                
                this.effectTaker = tOrig.effectTaker;
                this.effectCaster = tOrig.effectCaster;
                this.effectBarrage = tOrig.effectBarrage;
                this.effectBarrageBlindPoint = tOrig.effectBarrageBlindPoint;
                this.effectEnv = tOrig.effectEnv;
                this.consumption            = tOrig.consumption;
                this.buff = tOrig.buff;
                this.whereToUse  = tOrig.whereToUse;
                this.skillGrounp = tOrig.skillGrounp;
                // animList is the template's own list instance, while the event id list below is
                // copied.
                this.animList = tOrig.animList;
                this.mRdSkillEventIDList = new List<int>(tOrig.mRdSkillEventIDList);
                // Cleared so that rdSkillEventList reloads from the copied ids on the next read,
                // instead of keeping events from a previous skill.
                this.mRdSkillEventList = null;
                this.atkCount = tOrig.atkCount;
                this.beamCount = tOrig.beamCount;
                this.soundCaster = tOrig.soundCaster;
                this.soundTaker = tOrig.soundTaker;
                this.effectBarrageMoveSpd = tOrig.effectBarrageMoveSpd;
            }
            else
            {
                // Without a template, id and lv are still set and every other field keeps its old
                // value.
                UtilG.LogWarning("服务器反的技能数据，在本地库找不到。 ID = " + tData.id + ", LV = " + tData.lv);
            }
        }

        /// <summary>
        /// Compares each descKeys text with the Cure text (result 2) and the Damage text (result
        /// 1), and the last matching key wins. So [Damage, Cure] gives 2, [Cure, Damage] gives 1,
        /// and no match gives 0.
        /// </summary>
        public int AttackStyle()
        {
			int _AttackStyle = 0;
			
            if (this.descKeys != null && this.descKeys.Length > 0)
            {
                for (int i = 0; i < this.descKeys.Length; i++)
                {
                    if (this.descKeys[i].Equals(Lang.inst().Get(2, 861, new object[0])))
                    {
						_AttackStyle = 2;
                    }
                    else if (this.descKeys[i].Equals(Lang.inst().Get(2, 860, new object[0])))
                    {
						_AttackStyle = 1;
                    }
                }
            }
			
			return _AttackStyle;
        }
		
		/// <summary>
		/// Uses the last event marked isMainEvent, or else the first event in rdSkillEventList.
		/// Returns true only for TargetSelectCondition.All; every other branch, including targetCnt
		/// 1, yields false.
		/// </summary>
		public bool AttackRange()
		{
			bool _bAttackAll = false;

			RDSkillEvent tEvent = null;
			foreach (RDSkillEvent skillEvent in this.rdSkillEventList)
			{
				if (skillEvent.isMainEvent) 
				{
					tEvent = skillEvent;
				}
			}
					
			if (tEvent == null) 
			{
				tEvent = this.rdSkillEventList[0];
			}

            if (tEvent.targetSelectCondition == RDSkillEvent.TargetSelectCondition.All) 
			{
				_bAttackAll = true;
			}
			else if (tEvent.targetSelectCondition == RDSkillEvent.TargetSelectCondition.Commmon) 
			{
				_bAttackAll = false;	
			}
			else if (tEvent.targetSelectCondition == RDSkillEvent.TargetSelectCondition.Target) 
			{
				_bAttackAll = false;	
			}
			else if (tEvent.targetCnt == 1) 
			{
				_bAttackAll = false;	
			}

			return _bAttackAll;
		}
		
		/// <summary>
		/// Null when descKeys is null. Otherwise returns one BuffStyleStr code per key in the same
		/// order, or an empty list when there are no keys.
		/// </summary>
		public List<int> SkillBuffStyle()
		{
            List<int> _BuffStyle = new List<int>();

            if (this.descKeys != null) 
			{
	            if (this.descKeys.Length > 0)
	            {
	                for (int i = 0; i < this.descKeys.Length; i++)
	                {
	                    _BuffStyle.Add(BuffStyleStr(this.descKeys[i]));
	                }
	            }

	            if (_BuffStyle != null)
	            {
	                return _BuffStyle;
	            }
	            else
	            {
	                return null;
	            }
			}
			else
			{
				return null;	
			}
        }

        /// <summary>
        /// Classifies one descKeys text against the Lang texts used in the descKeys switch.
        /// IgnoreDamage, CampPower, AgainstInjury, Shield and Buff give 1; Poisoning and Burning
        /// give 2; Freeze and Dizz give 3; Sunder, Blinding and Debuff give 4. Any other text,
        /// including Damage, Cure and Disperse, gives 0.
        /// </summary>
        public int BuffStyleStr(string _str)
        {
            // The lists are rebuilt from Lang on every call.
            List<string> ListA = new List<string>() 
			{
				Lang.inst().Get(2, 870, new object[0]),Lang.inst().Get(2, 872, new object[0]),Lang.inst().Get(2, 873, new object[0]),Lang.inst().Get(2, 874, new object[0]),Lang.inst().Get(2, 862, new object[0])
			};

			List<string> ListB = new List<string>() 
			{
				Lang.inst().Get(2, 869, new object[0]),Lang.inst().Get(2, 865, new object[0])
            };

			List<string> ListC = new List<string>() 
			{
				Lang.inst().Get(2, 864, new object[0]),Lang.inst().Get(2, 868, new object[0])
			};

			List<string> ListD = new List<string>() 
			{
				Lang.inst().Get(2, 866, new object[0]),Lang.inst().Get(2, 867, new object[0]),Lang.inst().Get(2, 863, new object[0])
			};

			List<string> ListE = new List<string>() 
			{
				Lang.inst().Get(2, 871, new object[0])
			};

			int _Buff = 0;
			
            if (ListA.Contains(_str))
            {
                _Buff = 1;
            }
            else if (ListB.Contains(_str))
            {
                _Buff = 2;
            }
            else if (ListC.Contains(_str))
            {
                _Buff = 3;
            }
            else if (ListD.Contains(_str))
            {
                _Buff = 4;
            }
            else
            {
                _Buff = 0;
            }
			
            return _Buff;
        }

        /// <summary>
        /// Template cache shared by GetByIdFromDb, CombineNet and GetCombineNet. Entries are never
        /// removed.
        /// </summary>
        private static Dictionary<int, RDSkill> dbDic = new Dictionary<int, RDSkill>();

        public static RDSkill GetByIdFromDb(int _id)
        {
            // The query runs only for uncached ids, so an id missing from the table is queried
            // again on each call.
            if (!dbDic.ContainsKey(_id))
            {
                string sqlString = "SELECT * FROM config_skill WHERE id =" + _id;
            SqliteDataReader tSkillReader = DbAccessSkill.Instance().ExecuteQuery(sqlString);
                
                while (tSkillReader.Read())
                {
                    int tempId = UtilG.ConvertToInt32(tSkillReader["id"]);
                    // Keeps a duplicate id from being added twice.
                    if (!dbDic.ContainsKey(tempId))
                    {
                        RDSkill tRD_Skill = DataReader(tSkillReader);
                        dbDic.Add(tRD_Skill.id, tRD_Skill);
                    }
                }
                tSkillReader.Close();
            }
           
            if (dbDic.ContainsKey(_id))
            {
                RDSkill tRD_Skill = dbDic[_id];
                // Reading rdSkillEventList here loads the events. A skill with no loadable events
                // gives null even though it stays cached, so callers only receive skills with at
                // least one event.
                if (tRD_Skill != null && tRD_Skill.rdSkillEventList != null && tRD_Skill.rdSkillEventList.Count > 0)
                {
                    return tRD_Skill;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                UtilG.LogWarning("未能找到技能 _id = " + _id);
                return null;
            }
        }

        /// <summary>
        /// Maps one reader row onto a new RDSkill. A reference id of 0 leaves that field null; for
        /// events and sounds, any id that is not positive does the same.
        /// </summary>
        private static RDSkill DataReader(SqliteDataReader tSkillReader) 
		{
            RDSkill tRD_Skill = new RDSkill();
			
            tRD_Skill.id = UtilG.ConvertToInt32(tSkillReader[ModelSkill["id"]]);
            tRD_Skill.name = UtilG.ConvertToString(tSkillReader[ModelSkill["name"]]);
            tRD_Skill.desc = UtilG.ConvertToString(tSkillReader[ModelSkill["desc"]]);
            tRD_Skill.desc2 = UtilG.ConvertToString(tSkillReader[ModelSkill["desc2"]]);
            tRD_Skill.desc3 = UtilG.ConvertToString(tSkillReader[ModelSkill["desc3"]]);
            tRD_Skill.mDescKeyStr = UtilG.ConvertToString(tSkillReader[ModelSkill["descKey"]]);
            tRD_Skill.element = (Cf.ElementEnum)UtilG.ConvertToInt32(tSkillReader[ModelSkill["element"]]);
            tRD_Skill.kind = (Kind)UtilG.ConvertToInt32(tSkillReader[ModelSkill["kind"]]);
            tRD_Skill.kindEffect = (KindEffect)UtilG.ConvertToInt32(tSkillReader[ModelSkill["kindEffect"]]);
            tRD_Skill.openCondition = UtilG.ConvertToInt32(tSkillReader[ModelSkill["openCondition"]]);
            tRD_Skill.consumption = UtilG.ConvertToInt32(tSkillReader[ModelSkill["consumption"]]);

            int effectCaster = UtilG.ConvertToInt32(tSkillReader[ModelSkill["effectCaster"]]);
			if (effectCaster != 0) tRD_Skill.effectCaster = RDParticle.Get(effectCaster);

            int _effectBarrage_Blind_Point = 0;
            // This column holds a particle id, then a blinding position, split by ';'. For
            // example, "12;3" gives effectBarrage = RDParticle.Get(12) and effectBarrageBlindPoint
            // = (Cf.BlindingPosition)3. A lone "12" leaves the position at its default.
            string tStrBarragePoint = UtilG.ConvertToString(tSkillReader[ModelSkill["effectBarrage"]]);
            if (!string.IsNullOrEmpty(tStrBarragePoint))
            {
                string[] blingPoints = tStrBarragePoint.Split(';');
                if (blingPoints.Length > 0 && !string.IsNullOrEmpty(blingPoints[0])) 
                { 
                    _effectBarrage_Blind_Point = Convert.ToInt32(blingPoints[0]);
                }

                if (blingPoints.Length > 1 && !string.IsNullOrEmpty(blingPoints[1]))
                {
                    tRD_Skill.effectBarrageBlindPoint = (Cf.BlindingPosition)Convert.ToInt32(blingPoints[1]);
                }
            }

            if (_effectBarrage_Blind_Point != 0) 
				tRD_Skill.effectBarrage = RDParticle.Get(_effectBarrage_Blind_Point);

            tRD_Skill.effectBarrageMoveSpd = UtilG.ConvertToFloat(tSkillReader[ModelSkill["effectBarrageMoveSpd"]]);

            int effectTaker = UtilG.ConvertToInt32(tSkillReader[ModelSkill["effectTaker"]]);
            if (effectTaker != 0) tRD_Skill.effectTaker = RDParticle.Get(effectTaker);

            int effectEnv = UtilG.ConvertToInt32(tSkillReader[ModelSkill["effectEnv"]]);
            if (effectEnv != 0) tRD_Skill.effectEnv = RDParticle.Get(effectEnv);

            // Animation ids are split by ';'. Ids that GetInfoAnim does not return, and repeated
            // animations, are skipped, so the list keeps the order of first appearance.
            string animGroup = UtilG.ConvertToString(tSkillReader[ModelSkill["anim"]]);
            if (!string.IsNullOrEmpty(animGroup))
            {
                string[] animGroups = animGroup.Split(';');
                foreach (string anim in animGroups)
                {
                    if (!string.IsNullOrEmpty(anim))
                    {
                        int tAnimID = Convert.ToInt32(anim);
                        RDUnitAnim tRD_Anim = RDUnitAnim.GetInfoAnim(tAnimID);
                        if (tRD_Anim != null)
                        {
                            if (!tRD_Skill.animList.Contains(tRD_Anim))
                            {
                                tRD_Skill.animList.Add(tRD_Anim);
                            }
                        }
                    }
                }
            }

            // Event ids are added in column order from event1 to event4, and only positive ones
            // count. rdSkillEventList keeps this order, which decides the first event AttackRange
            // falls back to.
            int event1 = UtilG.ConvertToInt32(tSkillReader[ModelSkill["event1"]]);
            if (event1 > 0) 
			{
                tRD_Skill.mRdSkillEventIDList.Add(event1);
            }

            int event2 = UtilG.ConvertToInt32(tSkillReader[ModelSkill["event2"]]);
            if (event2 > 0) 
			{
                tRD_Skill.mRdSkillEventIDList.Add(event2);
            }
            int event3 = UtilG.ConvertToInt32(tSkillReader[ModelSkill["event3"]]);
            if (event3 > 0) 
			{
                tRD_Skill.mRdSkillEventIDList.Add(event3);
            }
            int event4 = UtilG.ConvertToInt32(tSkillReader[ModelSkill["event4"]]);
            if (event4 > 0) 
			{
                tRD_Skill.mRdSkillEventIDList.Add(event4);
            }

            int soundCaster = UtilG.ConvertToInt32(tSkillReader[ModelSkill["soundCaster"]]);
            if (soundCaster > 0)
            {
                tRD_Skill.soundCaster = RDSound.GetByID(soundCaster);
            }

            int soundTaker = UtilG.ConvertToInt32(tSkillReader[ModelSkill["soundTaker"]]);
            if (soundTaker > 0)
            {
                tRD_Skill.soundTaker = RDSound.GetByID(soundTaker);
            }
                
            tRD_Skill.atkCount              = UtilG.ConvertToInt32(tSkillReader[ModelSkill["atkCount"]]);
            tRD_Skill.beamCount             = UtilG.ConvertToInt32(tSkillReader[ModelSkill["beamCount"]]);

            return tRD_Skill;
        }

        public List<RDSkill> GetSameKind()
        {
            return null;
        }
	}

    /// <summary>
    /// Network form of a skill, carrying only id and level. The rest comes from config_skill
    /// through CombineNet or GetCombineNet.
    /// </summary>
    public class DNetSkill : DNet
	{
        public int id;
        public int lv;
    }
}
