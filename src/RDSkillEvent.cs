/*
 * Loads skill event configuration rows from the config_event table through DbAccessSkill and keeps
 * them in a static cache keyed by id. The static constructor fixes a map from column name to
 * column position. DataReader uses that map to read each column by position, casting integers into
 * the nested enums and converting flags into bools. GetByIdFromDb queries only on a cache miss, so
 * an id whose row exists is read from the database once and then served from the cache. CombineNet
 * does nothing, so instances are filled only from the database.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;


namespace com.rg.VeldeTor
{
    [Serializable]
    public class RDSkillEvent : RD
    {
        /// <summary>
        /// Maps column names to zero-based ordinals in the SELECT * result. The numbers must follow
        /// the config_event column order, or DataReader reads the wrong column into a field.
        /// </summary>
        private static Dictionary<string, int> ModelSkillEvent = new Dictionary<string, int>();
        /// <summary>
        /// Cache of loaded events keyed by row id. It is static, so every caller shares the same
        /// instances.
        /// </summary>
        private static Dictionary<int, RDSkillEvent> dbDic = new Dictionary<int, RDSkillEvent>();

        /// <summary>
        /// Runs once before the type is first used, so the column map is ready before GetByIdFromDb
        /// reads any row.
        /// </summary>
        static RDSkillEvent()
        {
            ModelSkillEvent.Add("id", 0);
            ModelSkillEvent.Add("element", 1);
            ModelSkillEvent.Add("unitname", 2);
            ModelSkillEvent.Add("name", 3);
            ModelSkillEvent.Add("desc", 4);
            ModelSkillEvent.Add("desc2", 5);
            ModelSkillEvent.Add("conditionValid", 6);
            ModelSkillEvent.Add("conditionDispose", 7);
            ModelSkillEvent.Add("targetIsSameCamp", 8);
            ModelSkillEvent.Add("targetSelectCondition", 9);
            ModelSkillEvent.Add("targetCnt", 10);
            ModelSkillEvent.Add("property", 11);
            ModelSkillEvent.Add("isRate", 12);
            ModelSkillEvent.Add("rateBaseKind", 13);
            ModelSkillEvent.Add("rateIsMe", 14);
            ModelSkillEvent.Add("addValue", 15);
            ModelSkillEvent.Add("isMainEvent", 16);
            ModelSkillEvent.Add("exePriority", 17);
            ModelSkillEvent.Add("timeUpdate", 18);
            ModelSkillEvent.Add("rollBack", 19);
            ModelSkillEvent.Add("kindBuff", 20);
            ModelSkillEvent.Add("factorEnterProbability", 21);
            ModelSkillEvent.Add("factorEnterValue", 22);
            ModelSkillEvent.Add("factorLeaveValue", 23);
            ModelSkillEvent.Add("factorProperty", 24);
            ModelSkillEvent.Add("factorTime", 25);
            ModelSkillEvent.Add("linkParentSkillEventID", 26);
            ModelSkillEvent.Add("updateType", 27);
        }

        public int id;
        /// <summary>
        /// Filled from the targetIsSameCamp column.
        /// </summary>
        public bool targetIsSameElement;
        public int targetCnt;
        public bool isRate;
        public SkillProperty.Kind rateBaseKind;
        public bool addValue;
        public bool isMainEvent;
        public bool rollBack;
        public KindBuff kindBuff;
        public int linkParentSkillEventID;
        public UpdateType updateType;
        /// <summary>
        /// These initial values hold only for an instance made with the bare constructor.
        /// DataReader assigns each of them from the row.
        /// </summary>
        public ConditionValid conditionValid = ConditionValid.Common;
        public ConditionDispose conditionDispose = ConditionDispose.Common;
        public TargetSelectCondition targetSelectCondition = TargetSelectCondition.Commmon;
        public SkillProperty.Kind property = SkillProperty.Kind.Hp;
        public string factorEnterProbability = string.Empty;
        public string factorEnterValue = string.Empty;
        public string factorLeaveValue = string.Empty;
        public string factorProperty = string.Empty;
        public string factorTime = string.Empty;
        public bool rateIsMe = true;
        public int exePriority = 1;
        /// <summary>
        /// Filled from the timeUpdate column.
        /// </summary>
        public string mTimeUpdate = string.Empty;

        public RDSkillEvent()
        {
        }

        public override void CombineNet(DNet _data)
        {
        }

        /// <summary>
        /// Example: the first call with 7 runs the query, stores the row under its own id and
        /// returns it; a second call with 7 skips the query. If no row has id 7, a warning is
        /// logged, null is returned, and the next call with 7 queries again.
        /// </summary>
        public static RDSkillEvent GetByIdFromDb(int _id)
        {
            if (!dbDic.ContainsKey(_id))
            {
                string sql = "SELECT * FROM config_event WHERE id =" + _id;
                SqliteDataReader reader = DbAccessSkill.Instance().ExecuteQuery(sql);
                while (reader.Read())
                {
                    // The entry is keyed by the id read from the row, which equals _id because of
                    // the WHERE clause.
                    RDSkillEvent temp = DataReader(reader);
                    dbDic.Add(temp.id, temp);
                }
                reader.Close();
            }

            if (dbDic.ContainsKey(_id))
            {
                if (dbDic[_id] == null)
                {
                    UtilG.LogWarning("数据为空啊 _id = " + _id);
                }
                return dbDic[_id];
            }

            UtilG.LogWarning("未能找到技能事件 _id = " + _id);
            return null;
        }

        /// <summary>
        /// Builds one event from the reader's current row, looking up each column by its ordinal in
        /// ModelSkillEvent. Integers are cast straight to the enums, and a C# enum cast does not
        /// check its input, so a number with no matching member still becomes a value of that enum.
        /// </summary>
        private static RDSkillEvent DataReader(SqliteDataReader tSkillReader)
        {
            return (new RDSkillEvent()
            {
                id = UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["id"]]),
                conditionValid = (ConditionValid)UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["conditionValid"]]),
                conditionDispose = (ConditionDispose)UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["conditionDispose"]]),
                targetIsSameElement = UtilG.ConvertToBool(tSkillReader[ModelSkillEvent["targetIsSameCamp"]]),
                targetSelectCondition = (TargetSelectCondition)UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["targetSelectCondition"]]),
                targetCnt = UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["targetCnt"]]),
                property = (SkillProperty.Kind)UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["property"]]),
                isRate = UtilG.ConvertToBool(tSkillReader[ModelSkillEvent["isRate"]]),
                rateBaseKind = (SkillProperty.Kind)UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["rateBaseKind"]]),
                rateIsMe = UtilG.ConvertToBool(tSkillReader[ModelSkillEvent["rateIsMe"]]),
                addValue = UtilG.ConvertToBool(tSkillReader[ModelSkillEvent["addValue"]]),
                isMainEvent = UtilG.ConvertToBool(tSkillReader[ModelSkillEvent["isMainEvent"]]),
                exePriority = UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["exePriority"]]),
                mTimeUpdate = UtilG.ConvertToString(tSkillReader[ModelSkillEvent["timeUpdate"]]),
                rollBack = UtilG.ConvertToBool(tSkillReader[ModelSkillEvent["rollBack"]]),
                kindBuff = (KindBuff)UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["kindBuff"]]),
                factorEnterProbability = UtilG.ConvertToString(tSkillReader[ModelSkillEvent["factorEnterProbability"]]),
                factorEnterValue = UtilG.ConvertToString(tSkillReader[ModelSkillEvent["factorEnterValue"]]),
                factorLeaveValue = UtilG.ConvertToString(tSkillReader[ModelSkillEvent["factorLeaveValue"]]),
                factorProperty = UtilG.ConvertToString(tSkillReader[ModelSkillEvent["factorProperty"]]),
                factorTime = UtilG.ConvertToString(tSkillReader[ModelSkillEvent["factorTime"]]),
                linkParentSkillEventID = UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["linkParentSkillEventID"]]),
                updateType = (UpdateType)UtilG.ConvertToInt32(tSkillReader[ModelSkillEvent["updateType"]]),
            });
        }

        /// <summary>
        /// Numbers are read from the conditionDispose column and cast directly, so they must match
        /// the table; 4 has no member here.
        /// </summary>
        public enum ConditionDispose
        {
            Common = 1,
            Time = 2,
            Counter = 3,
            EnchatmentUtilCastSkill = 5,
            HpNotLessThanXXX = 6,
            NotEffectedByException = 7,
            NotShieldExist = 8,
            NotUnitCountLessThanXXX = 9,
        }

        /// <summary>
        /// Numbers come from the conditionValid column by direct cast; 2 and 6 to 8 have no member.
        /// </summary>
        public enum ConditionValid
        {
            Common = 1,
            ThisProbability = 3,
            ExceptionSelf = 4,
            Crit = 5,
            Dead = 9,
            HpLowerThanOrig = 10,
            HpLowerThanXXX = 11,
            AfterSkill = 12,
            ExceptionTarget = 13,
            CastAttackSkill = 14,
            CastSkill = 15,
            BeenAttacked = 16,
            BeenAttackedByDeadly = 17,
            EffectedByException = 18,
            DodgeByBeenAttacked = 19,
            ConsumeCampPower = 20,
            CritByAttack = 21,
            CritByBeenAttacked = 22,
            DeathByWeTeam = 23,
            DeathByEnemyTeam = 24,
            DeathByAnyOne = 25,
            HpByAdded = 26,
            ShieldExist = 27,
            HpChanged = 28,
            CastAttack = 29,
            UnitCountLessThanXXX = 30,
            ConsumeCampPowerMoreThanXXX = 31,
            GloballyForEnemy = 32,
        }

        /// <summary>
        /// Cast from the kindBuff column; 0 is the Undefined value.
        /// </summary>
        public enum KindBuff
        {
            Undefined = 0,
            Buff = 1,
            Debuff = 2,
        }

        /// <summary>
        /// Cast from the targetSelectCondition column; members run without gaps from 1 to 16.
        /// </summary>
        public enum TargetSelectCondition
        {
            Commmon = 1,
            DistMax = 2,
            DistMin = 3,
            HpMax = 4,
            HpMin = 5,
            AttackMe = 6,
            MeAttack = 7,
            Random = 8,
            Target = 9,
            All = 10,
            ParterOfTarget = 11,
            InheritPrevSingleTarget = 12,
            CompletelyRandom = 13,
            AllButHpMax = 14,
            SameElement = 15,
            SameWithMainEvent = 16,
        }

        /// <summary>
        /// Cast from the updateType column; 0 is the Undefined value.
        /// </summary>
        public enum UpdateType
        {
            Undefined = 0,
            Unique = 1,
            Cover = 2,
            cumluative = 3,
        }
    }
}
