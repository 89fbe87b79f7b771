/*
 * Loads buff definitions from the config_buff table of the skill database and caches them by id
 * for the life of the process. GetById queries only on a cache miss. It maps each returned row
 * column by column into an LS record and closes the reader before checking the cache again. Ids
 * with no row are never cached, so each later request repeats the query and logs a warning.
 */
using UnityEngine;
using System.Collections.Generic;
using com.rg.VeldeTor;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
    public class DbBuf
    {
        /// <summary>
        /// Static and never cleared, so table changes made after an id's first lookup are not seen.
        /// </summary>
        static Dictionary<int, LS> dbDic = new Dictionary<int, LS>();

        public static LS GetById(int id)
        {
            if (!dbDic.ContainsKey(id))
            {
                // The id is an int, so concatenating it gives a plain numeric literal: id 1203
                // gives WHERE id =1203.
                string sql = "SELECT * FROM config_buff WHERE id =" + id;
                SqliteDataReader sqliteDataReader;
                sqliteDataReader = DbAccessSkill.Instance().ExecuteQuery(sql);
                while (sqliteDataReader.Read())
                {
                    // A second row with an id already in dbDic would make Add throw, so the table
                    // must hold at most one row per id.
                    LS model = new LS();
                    model.id = UtilG.ConvertToInt32(sqliteDataReader["id"]);
                    model.name = UtilG.ConvertToString(sqliteDataReader["name"]);
                    model.desc = UtilG.ConvertToString(sqliteDataReader["desc"]);
                    model.iconName = UtilG.ConvertToString(sqliteDataReader["iconName"]);
                    model.buffTime = UtilG.ConvertToInt32(sqliteDataReader["buffTime"]);
                    // The stored integer is cast straight to BuffTypeEnum, and a number with no
                    // matching member still casts without error.
                    model.buffType = (Cf.BuffTypeEnum)UtilG.ConvertToInt32(sqliteDataReader["buffType"]);
                    // effectID is filled from the effectName column.
                    model.effectID = UtilG.ConvertToString(sqliteDataReader["effectName"]);

                    // Flag columns go through ConvertToBoolFromEmun and numeric ones through
                    // ConvertToFloat. Every column named here must exist in the table, or the
                    // reader's indexer throws.
                    model.ingImmuneDebuff = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingImmuneDebuff"]);
                    model.ingHpChange = UtilG.ConvertToFloat(sqliteDataReader["ingHpChange"]);
                    model.ingHpChangeByAttackerMaxHpRate = UtilG.ConvertToFloat(sqliteDataReader["ingHpChangeByAttackerMaxHpRate"]);
                    model.ingHpChangeByTargetMaxHpRate = UtilG.ConvertToFloat(sqliteDataReader["ingHpChangeByTargetMaxHpRate"]);
                    model.ingSilence = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingSilence"]);
                    model.ingAtkChange = UtilG.ConvertToFloat(sqliteDataReader["ingAtkChange"]);
                    model.ingAtkChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingAtkChangeRate"]);
                    model.ingDefenseChange = UtilG.ConvertToFloat(sqliteDataReader["ingDefenseChange"]);
                    model.ingDefenseChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingDefenseChangeRate"]);
                    model.ingAtkSpeedChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingAtkSpeedChangeRate"]);
                    model.ingMoveSpeedChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingMoveSpeedChangeRate"]);
                    model.ingDodgeChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingDodgeChangeRate"]);
                    model.ingHitChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingHitChangeRate"]);
                    model.ingCureChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingCureChangeRate"]);
                    model.ingCritChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingCritChangeRate"]);
                    model.ingCritDamageChangeRate = UtilG.ConvertToFloat(sqliteDataReader["ingCritDamageChangeRate"]);
                    model.ingHypnosis = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingHypnosis"]);
                    model.ingVertigo = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingVertigo"]);
                    model.ingPetrifaction = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingPetrifaction"]);
                    model.ingFear = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingFear"]);
                    model.ingReflectRate = UtilG.ConvertToFloat(sqliteDataReader["ingReflectRate"]);
                    model.ingDamageRate = UtilG.ConvertToFloat(sqliteDataReader["ingDamageRate"]);
                    model.ingFreeze = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingFreeze"]);
                    model.ingCounterattackByHit = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingCounterattackByHit"]);
                    model.ingCounterattackByCrit = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingCounterattackByCrit"]);
                    model.ingImmuneDamage = UtilG.ConvertToBoolFromEmun(sqliteDataReader["ingImmuneDamage"]);
                    // Read as an integer, unlike the other rate columns.
                    model.ingAddMaxHpRate = UtilG.ConvertToInt32(sqliteDataReader["ingAddMaxHpRate"]);

                    dbDic.Add(model.id, model);
                }
                // Closing here releases the reader before the cache check below.
                sqliteDataReader.Close();
            }
            // Checked again because the query may have returned no row for this id.
            if (dbDic.ContainsKey(id))
            {
                return dbDic[id];
            }
            else
            {
                UtilG.LogWarning("警告: BUFF不存在.DbBuf.LS GetById id = " + id);
                return null;
            }
        }

        /// <summary>
        /// One config_buff row, whose fields match the columns read in GetById.
        /// </summary>
        public class LS
        {
            public int id;
            public string name = string.Empty;
            public string desc = string.Empty;
            public string iconName;
            public string effectID;
            public bool ingImmuneDebuff;
            public float ingHpChange;
            public float ingHpChangeByAttackerMaxHpRate;
            public float ingHpChangeByTargetMaxHpRate;
            public bool ingSilence;
            public float ingAtkChange;
            public float ingAtkChangeRate;
            public float ingDefenseChange;
            public float ingDefenseChangeRate;
            public float ingMoveSpeedChangeRate;
            public float ingAtkSpeedChangeRate;
            public float ingDodgeChangeRate;
            public float ingHitChangeRate;
            public float ingCureChangeRate;
            public float ingCritChangeRate;
            public float ingCritDamageChangeRate;
            public bool ingHypnosis;
            public bool ingVertigo;
            public bool ingPetrifaction;
            public bool ingFreeze;
            public bool ingFear;
            public float ingReflectRate;
            public float ingDamageRate;
            public bool ingCounterattackByHit;
            public bool ingCounterattackByCrit;
            public bool ingImmuneDamage;
            /// <summary>
            /// Declared float but filled through ConvertToInt32, so it only ever holds whole
            /// numbers.
            /// </summary>
            public float buffTime;
            public Cf.BuffTypeEnum buffType;
            public int ingAddMaxHpRate;
        }
    }
}
