/*
 * Holds map and PVP data in public static fields so that any code can fill them before a fight and
 * battle code can read them back. The Get…Value methods pair one map section with the shared
 * tLevel in a small holder object. GetPrevByLevels and GetNexByLevels locate tLevel.id in an
 * ordered level-ID list and return its neighbour, with 0 meaning no neighbour. Nothing here resets
 * the fields: each getter returns whatever was last stored, so callers must assign the relevant
 * fields before reading them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// 使用 值类型缓存方法
    /// 通过这个类 将游戏内 地图数据前传入战斗内
    /// </summary>
    public static class UtilValueClass
    {
        /// <summary>
        /// Numbered from 1, so no member has the default value 0. GetPrevByLevels and
        /// GetNexByLevels take a plain int fight type rather than this enum.
        /// </summary>
        public enum ValueEnum
        {
            Block = 1,
            City = 2,
            PVPUser = 3,
            PVPSys = 4,
            PVPRevenge = 5,
            ShiLianTa = 6,
            MoShenZhan = 7,
            MoShenZhanWake = 8,
        }
        // Block 章节信息 一共需要的值 

        #region Block值类型

        public static RDMap.Block tBlock = new RDMap.Block();
        /// <summary>
        /// Every field starts as a new non-null instance, so the getters and the level lookups
        /// below never find a null unless a caller assigns null.
        /// </summary>
        public static RDMap.City tCity = new RDMap.City();
        public static RDMap.Shilianta tShilianta = new RDMap.Shilianta();
        public static RDMap.MoShen tMoShen = new RDMap.MoShen();
        public static RDMap.MoShenWake tMoShenWake = new RDMap.MoShenWake();
        /// <summary>
        /// Every getter shares this one tLevel, and the neighbour lookups read its id and dregree,
        /// so assigning it changes the result of all of them.
        /// </summary>
        public static RDMap.Levels tLevel = new RDMap.Levels();


        /// <summary>
        /// The PVP fields are read back unchanged by GetPVPUser, GetPVPSys and GetPVPRevenge.
        /// </summary>
        public static RDPVPUser.RDPVPUserItem tPVPUser = new RDPVPUser.RDPVPUserItem();
        public static RDPVPSys.RDPVPSysItem tPVPSys = new RDPVPSys.RDPVPSysItem();
        public static RDPVPRecord.RDPVPRecordItem tPVPRevenge = new RDPVPRecord.RDPVPRecordItem();

        /// <summary>
        /// 得到章节的值方法
        /// </summary>
        /// <returns>The block value.</returns>
        public static BlcokValue GetBlockValue()
        {
            // Each call returns a new holder with whatever tBlock and tLevel hold at the time of
            // the call.
            BlcokValue blockValue = new BlcokValue
            {
                vBlock = tBlock,
                vLevel = tLevel,
            };
            return blockValue;
        }
        /// <summary>
        /// 由ID 得到 关卡前的一段 ID
        /// </summary>
        /// <returns>The prev by levels.</returns>
        /// <param name="_fightType">Fight type.</param>
        public static int GetPrevByLevels(int _fightType)
        {
            // Starts at 0 and is returned unchanged whenever no previous level can be found, so 0
            // means both no previous level and an unsupported fight type.
            int _ID = 0;
            // Only fight types 1 and 2 are looked up; any other value logs a warning and returns
            // 0.
            if (_fightType == 1 || _fightType == 2)
            {
                // An id of 0 is treated as no current level, and the result stays 0.
                if (tLevel != null && tLevel.id != 0)
                {
                    List<int> tlevelDic = null;
                    // Type 1 reads the tCity ID list. Type 2 reads one of three tBlock lists,
                    // chosen by the level's difficulty.
                    if (_fightType == 1)
                    {
                        tlevelDic = tCity.levelsIDList;
                    }
                    else
                    {
                        // A difficulty other than Normal, Hard or Hell leaves tlevelDic null, so
                        // the result is 0.
                        switch (tLevel.dregree)
                        {
                            case RDMap.LevelsDegress.Normal:
                                tlevelDic = tBlock.levelsNorDic;
                                break;
                            case RDMap.LevelsDegress.Hard:
                                tlevelDic = tBlock.levelsHardDic;
                                break;
                            case RDMap.LevelsDegress.Hell:
                                tlevelDic = tBlock.levelsHellDic;
                                break;
                            default:
                                break;
                        }
                    }


                    // If the id is not in the chosen list, the result is 0. If the id appears more
                    // than once, IndexOf uses its first position.
                    if (tlevelDic != null && tlevelDic.Contains(tLevel.id))
                    {
                        int _valueIndex = tlevelDic.IndexOf(tLevel.id);
                        // Index 0 is the first level, which has no predecessor. For example, with
                        // list [101, 102, 103], an id of 102 is at index 1 and returns 101, while
                        // an id of 101 returns 0.
                        if (_valueIndex != -1 && _valueIndex != 0)
                        {
                            int _id = tlevelDic[_valueIndex - 1];
                            _ID = _id;
                        }
                    }
                }
            }
            else
            {
                UtilG.LogWarning("目前尚未处理除幻之淵和副本的情况 _fightType = " + _fightType);
            }
            return _ID;
        }

        /// <summary>
        /// 由ID 得到 关卡后的一段 ID
        /// </summary>
        /// <returns>The nex by levels.</returns>
        /// <param name="_fightType">Fight type.</param>
        public static int GetNexByLevels(int _fightType)
        {
            // Mirrors GetPrevByLevels: 0 is returned when there is no next level, the id is 0 or
            // unknown, or the fight type is unsupported.
            int _ID = 0;
            if (_fightType == 1 || _fightType == 2)
            {
                if (tLevel != null && tLevel.id != 0)
                {
                    List<int> tlevelDic = null;
                    if (_fightType == 1)
                    {
                        tlevelDic = tCity.levelsIDList;
                    }
                    else
                    {
                        // Picks the list the same way GetPrevByLevels does; an unlisted difficulty
                        // leaves it null.
                        switch (tLevel.dregree)
                        {
                            case RDMap.LevelsDegress.Normal:
                                tlevelDic = tBlock.levelsNorDic;
                                break;
                            case RDMap.LevelsDegress.Hard:
                                tlevelDic = tBlock.levelsHardDic;
                                break;
                            case RDMap.LevelsDegress.Hell:
                                tlevelDic = tBlock.levelsHellDic;
                                break;
                            default:
                                break;
                        }
                    }

                    if (tlevelDic != null && tlevelDic.Contains(tLevel.id))
                    {
                        int _valueIndex = tlevelDic.IndexOf(tLevel.id);

                        if (_valueIndex != -1)
                        {
                            // With list [101, 102, 103], an id of 102 at index 1 returns 103, and
                            // an id of 103 at the last index returns 0.
                            if (_valueIndex < tlevelDic.Count - 1)
                            {
                                int _id = tlevelDic[_valueIndex + 1];
                                _ID = _id;
                            }
                            else if (_valueIndex == tlevelDic.Count - 1)
                            {
                                _ID = 0;
                            }
                            else
                            {
                                _ID = 0;
                            }
                        }
                    }
                }
            }
            else
            {
                UtilG.LogWarning("目前尚未处理除幻之淵和副本的情况 _fightType = " + _fightType);
            }
            return _ID;
        }
        #endregion

        #region City值类型

        /// <summary>
        /// 得到工会的值方法
        /// </summary>
        /// <returns>The block value.</returns>
        public static CityValue GetCityValue()
        {
            // Pairs the current tCity with the shared tLevel, both read at call time.
            CityValue blockValue = new CityValue
            {
                vCity = tCity,
                vLevel = tLevel,
            };
            return blockValue;
        }

        #endregion


        #region Shilianta值类型   
        /// <summary>
        /// 得到试炼塔的值方法
        /// </summary>
        /// <returns>The block value.</returns>
        public static ShiliantaValue GetShiliantaValue()
        {
            // Pairs the current tShilianta with the shared tLevel.
            ShiliantaValue blockValue = new ShiliantaValue
            {
                vShilianta = tShilianta,
                vLevel = tLevel,
            };
            return blockValue;
        }
        #endregion
        #region MoShenValue值类型   
        /// <summary>
        /// 得到魔神峡谷的值方法
        /// </summary>
        /// <returns>The block value.</returns>
        public static MoShenValue GetMoShenValue()
        {
            // Pairs the current tMoShen with the shared tLevel.
            MoShenValue blockValue = new MoShenValue
            {
                vMoShen = tMoShen,
                vLevel = tLevel,
            };
            return blockValue;
        }

        /// <summary>
        /// 得到魔神峡谷(觉醒)的值方法
        /// </summary>
        /// <returns>The block value.</returns>
        public static MoShenWakeValue GetMoShenWakeValue()
        {
            // Pairs the current tMoShenWake with the shared tLevel.
            MoShenWakeValue blockValue = new MoShenWakeValue
            {
                vMoShenWake = tMoShenWake,
                vLevel = tLevel,
            };
            return blockValue;
        }
        #endregion



        #region PVPValue值类型  
        /// <summary>
        /// 得到PVP玩家对手的值方法
        /// </summary>
        /// <returns>The PVP user.</returns>
        public static RDPVPUser.RDPVPUserItem GetPVPUser()
        {
            // The new instance is replaced on the next line, so the method returns what tPVPUser
            // currently holds.
            RDPVPUser.RDPVPUserItem pvpvalue = new RDPVPUser.RDPVPUserItem();
            pvpvalue = tPVPUser;
            return pvpvalue;
        }
        /// <summary>
        /// 得到PVP系统对手的值方法
        /// </summary>
        /// <returns>The PVP sys.</returns>
        public static RDPVPSys.RDPVPSysItem GetPVPSys()
        {
            // As in GetPVPUser, the result is what tPVPSys currently holds.
            RDPVPSys.RDPVPSysItem pvpvalue = new RDPVPSys.RDPVPSysItem();
            pvpvalue = tPVPSys;
            
            return pvpvalue;
        }
        /// <summary>
        /// 得到PVP复仇的值方法
        /// </summary>
        /// <returns>The PVP revenge.</returns>
        public static RDPVPRecord.RDPVPRecordItem GetPVPRevenge()
        {
            // The result is what tPVPRevenge currently holds.
            RDPVPRecord.RDPVPRecordItem pvpvalue = new RDPVPRecord.RDPVPRecordItem();
            pvpvalue = tPVPRevenge;
          
            return pvpvalue;
        }
        #endregion
    }
    /// <summary>
    /// Holder returned by GetBlockValue that pairs a Block with the Levels record shared by all the
    /// holders.
    /// </summary>
    public class BlcokValue
    {
        /// <summary>
        /// 模型副本
        /// </summary>
        public RDMap.Block vBlock;

        /// <summary>
        /// 兼容整个关卡结构 
        /// </summary>
        public RDMap.Levels vLevel;
    }
    /// <summary>
    /// Holder returned by GetCityValue that pairs a City with the shared Levels record.
    /// </summary>
    public class CityValue
    {
        /// <summary>
        /// 模型副本
        /// </summary>
        public RDMap.City vCity;

        /// <summary>
        /// 兼容整个关卡结构 
        /// </summary>
        public RDMap.Levels vLevel;
    }
    /// <summary>
    /// Holder returned by GetShiliantaValue that pairs a Shilianta with the shared Levels record.
    /// </summary>
    public class ShiliantaValue
    {
        /// <summary>
        /// 模型副本
        /// </summary>
        public RDMap.Shilianta vShilianta;
        /// <summary>
        /// 兼容整个关卡结构 
        /// </summary>
        public RDMap.Levels vLevel;
    }
    /// <summary>
    /// Holder returned by GetMoShenValue that pairs a MoShen with the shared Levels record.
    /// </summary>
    public class MoShenValue
    {
        /// <summary>
        /// 模型副本
        /// </summary>
        public RDMap.MoShen vMoShen;

        /// <summary>
        /// 兼容整个关卡结构 
        /// </summary>
        public RDMap.Levels vLevel;
    }

    /// <summary>
    /// Holder returned by GetMoShenWakeValue that pairs a MoShenWake with the shared Levels record.
    /// </summary>
    public class MoShenWakeValue
    {
        /// <summary>
        /// 模型副本
        /// </summary>
        public RDMap.MoShenWake vMoShenWake;

        /// <summary>
        /// 兼容整个关卡结构 
        /// </summary>
        public RDMap.Levels vLevel;
    }
}
