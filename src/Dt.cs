/*
 * Holds game-wide session state in one lazily created Dt reached through inst: fight setup lists,
 * server and account strings, and many network data objects filled elsewhere. InitFightData turns
 * chooseFightTeamer into player DUnits and each team of currentLevel.monsterList into an enemy
 * DUnit list. It adds dWitchwish flat bonuses to player units, and in guild war it adds dCbb
 * percentage bonuses to both sides. Callers set chooseFightTeamer, currentLevel and mapOrCity
 * before InitFightData, and DisposeFightData(true) clears them after the fight. The dAt and dt
 * setters push new values into RgUsk.inst, and cachedFightAutoState keeps a separate flag per
 * mode.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class Dt
    {
        /// <summary>
        /// Private, so an instance can only be obtained through inst or Init, which create it on
        /// first use.
        /// </summary>
        private Dt() { }

        static Dt mInstance = null;
        /// <summary>
        /// Creates the instance on first read. The setter replaces it outright; assigning null
        /// makes the next read build a fresh Dt with every instance field back at its initializer,
        /// while the static fields keep their values.
        /// </summary>
        public static Dt inst
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new Dt();
                }

                return mInstance;
            }
            set { mInstance = value; }
        }

        /// <summary>
        /// Static, so it is shared by every Dt and is not reset when inst is replaced.
        /// </summary>
        public static Vector3 forwordVector = new Vector3(1, 0, 0);
        /// <summary>
        /// Returns inst, creating the instance if no read has happened yet.
        /// </summary>
        public static Dt Init()
        {
            var _dt = Dt.inst;
            return _dt;
        }

        public static bool isClickMakeCard = false;

        /// <summary>
        /// Filled by InitFightData with one DUnit per teamer whose hp is above zero, in sorted
        /// order; cleared at the start of each InitFightData and by DisposeFightData.
        /// </summary>
        public List<DUnit> weDUnitList = new List<DUnit>();
        public int enemyGroupNum = 0;

        /// <summary>
        /// One inner list per team in currentLevel.monsterList, in the same order, so the outer
        /// index is the team index; a team with no living monster still has an empty list.
        /// </summary>
        public List<List<DUnit>> enemyDUnitDic = new List<List<DUnit>>();

        public bool timedSkillIsRunning = true;

        /// <summary>
        /// Input to InitFightData, which replaces it with the list returned by UnitBox.Sort; only
        /// DisposeFightData(true) clears it.
        /// </summary>
        public List<RDUnit> chooseFightTeamer = new List<RDUnit>();

        public Dictionary<int, List<RDUnit>> chooseFightGuildTeamer = new Dictionary<int, List<RDUnit>>();
        public Dictionary<int, List<RDUnit>> enemyFightGuildTeamer = new Dictionary<int, List<RDUnit>>();

        public List<RDUnit> chooseFightResultTeamer = new List<RDUnit>();

        /// <summary>
        /// Rebuilds both sides of a fight from chooseFightTeamer and currentLevel. currentLevel
        /// must be non-null, or the enemy loop throws NullReferenceException. Earlier units are
        /// cleared first, so a second call does not duplicate units.
        /// </summary>
        public void InitFightData()
        {
            // Passing false clears the unit lists and drops but keeps chooseFightTeamer and
            // currentLevel, which the rest of this method reads; passing true here would empty the
            // player side and null the level.
            DisposeFightData(false);
            UnitBox.scaleFactor = UnitBox.SCALE_1;
            chooseFightTeamer = UnitBox.Sort(chooseFightTeamer, DCamp.CampEnum.We);
            UtilG.Log("chooseFightTeamer.count = " + chooseFightTeamer.Count);
            foreach (RDUnit _item in chooseFightTeamer)
            {
                // Units at zero or negative hp get no DUnit, so weDUnitList can be shorter than
                // chooseFightTeamer and their indices need not line up.
                if (_item.hp > 0)
                {
                    DUnit _weDUnit = DUnit.Create<DUnit>();
                    weDUnitList.Add(_weDUnit);
                    _weDUnit.rdunit = (RDUnit)UtilG.Clone(_item);
                    // Flat wish bonuses go on before the guild-war percentage, so the percentage
                    // also scales them: atk 100 with a +20 wish becomes 120, and a 10 percent dCbb
                    // bonus then makes 132.
                    _weDUnit.rdunit = AddUnitAttributes(_weDUnit.rdunit);
                    // Reads the mode through Dt.inst rather than this, so on a Dt other than the
                    // current singleton it follows the singleton's mapOrCity.
                    if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.GuildWar)
                    {
                        _weDUnit.rdunit = AddUnitCbb(_weDUnit.rdunit);
                    }
                    _weDUnit.campEnum = DCamp.CampEnum.We;
                    // Runs only after stats, the guild-war bonus and the camp are set on the unit.
                    _weDUnit.InitSkill();
                }
            }

            foreach (LSTeam _lsTeam in currentLevel.monsterList)
            {
                List<DUnit> _enemyDUnitList = new List<DUnit>();
                // Added before the team is walked, so every team gets a list even when all its
                // monsters are dead, keeping list order equal to team order.
                enemyDUnitDic.Add(_enemyDUnitList);
                // Writes the sorted list back into the level's team, so currentLevel itself is
                // reordered.
                _lsTeam.monsterList = UnitBox.Sort(_lsTeam.monsterList, DCamp.CampEnum.Enemy);

                // 护主卡牌
                int i = 0;
                bool isHaveHuZhu = false;
                List<int> enemyIDList = new List<int>();
                enemyIDList.Add(500049);
                enemyIDList.Add(100049);
                enemyIDList.Add(200049);
                List<RDUnit> huZhuEnemy = RDUnit.GetBaseByKindIds(enemyIDList);
                foreach (RDUnit _item in _lsTeam.monsterList)
                {
                    if (i >= enemyIDList.Count && isHaveHuZhu) { continue; }
                    if (_item.hp > 0)
                    {
                        DUnit _enemyDUnit = DUnit.Create<DUnit>();
                        _enemyDUnitList.Add(_enemyDUnit);
                        _enemyDUnit.campEnum = DCamp.CampEnum.Enemy;
                        if (isHaveHuZhu)
                        {
                            _enemyDUnit.rdunit = huZhuEnemy[i];
                            _enemyDUnit.rdunit.teamIndexNewX = ((RDUnit)UtilG.Clone(_item)).teamIndexNewX;
                            _enemyDUnit.rdunit.teamIndexNewY = ((RDUnit)UtilG.Clone(_item)).teamIndexNewY;
                        }
                        else
                        {
                            _enemyDUnit.rdunit = (RDUnit)UtilG.Clone(_item);
                        }
                        // Enemies get the fs half of dCbb (second argument false) and no wish
                        // bonuses, unlike the player side.
                        if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.GuildWar)
                        {
                            _enemyDUnit.rdunit = AddUnitCbb(_enemyDUnit.rdunit, false);
                        }

                        _enemyDUnit.InitSkill();
                    }
                    // Counts every monster, living or not, so i is the position in the sorted
                    // monsterList, not in _enemyDUnitList.
                    i++;
                }
            }
            // Equals the number of teams, including teams that produced an empty list.
            enemyGroupNum = enemyDUnitDic.Count;
        }

        /// <summary>
        /// Adds flat bonuses from dWitchwish.ts. For each entry with a nonzero lv, the lv-th
        /// comma-separated value of addvals is added to the stat chosen by id 1 to 7, and other ids
        /// are ignored. With no wish data or an empty ts the unit is returned unchanged; otherwise
        /// the object passed in is modified and returned.
        /// </summary>
        RDUnit AddUnitAttributes(RDUnit _unit)
        {
            if (Dt.inst.dWitchwish != null && Dt.inst.dWitchwish.ts != null && Dt.inst.dWitchwish.ts.Count != 0)
            {
                int _count = Dt.inst.dWitchwish.ts.Count;
                for (int i = 0; i < _count; i++)
                {
                    // lv counts from 1 into addvals, so it must not exceed the number of
                    // comma-separated values, or the index throws.
                    int _painLv = Dt.inst.dWitchwish.ts[i].lv;
                    if (_painLv != 0)
                    {
                        // For example addvals "5,10,15" with lv 2 selects "10", which is added to
                        // the stat chosen by id.
                        string[] _painAdds = Dt.inst.dWitchwish.ts[i].addvals.Split(',');
                        if (Dt.inst.dWitchwish.ts[i].id == 1)//攻击力
                        {
                            _unit.atk += UtilG.Float(_painAdds[_painLv - 1]);
                        }
                        else if (Dt.inst.dWitchwish.ts[i].id == 2)//防御力
                        {
                            _unit.def += UtilG.Float(_painAdds[_painLv - 1]);
                        }
                        else if (Dt.inst.dWitchwish.ts[i].id == 3)//生命值
                        {
                            _unit.hp += UtilG.Float(_painAdds[_painLv - 1]);
                        }
                        else if (Dt.inst.dWitchwish.ts[i].id == 4)//冲撞
                        {
                            _unit.dodge += UtilG.Float(_painAdds[_painLv - 1]);
                        }
                        else if (Dt.inst.dWitchwish.ts[i].id == 5)//必杀
                        {
                            _unit.hit += UtilG.Float(_painAdds[_painLv - 1]);
                        }
                        else if (Dt.inst.dWitchwish.ts[i].id == 6)//暴击
                        {
                            _unit.crit += UtilG.Float(_painAdds[_painLv - 1]);
                        }
                        else if (Dt.inst.dWitchwish.ts[i].id == 7)//暴伤
                        {
                            _unit.critHert += UtilG.Float(_painAdds[_painLv - 1]);
                        }
                    }
                }
            }

            return _unit;
        }

        /// <summary>
        /// Scales atk, def and hp by percentages from dCbb: _bool true (player side) uses dCbb.ms,
        /// and false (enemy side) uses dCbb.fs. A null dCbb or a null selected half returns the
        /// unit unchanged, and a zero percentage skips that stat.
        /// </summary>
        RDUnit AddUnitCbb(RDUnit _unit, bool _bool = true)
        {
            if (Dt.inst.dCbb != null)
            {
                if (_bool)
                {
                    if (Dt.inst.dCbb.ms == null) return _unit;
                    if (Dt.inst.dCbb.ms.atk != 0)
                    {
                        // Each value is a percentage of the current stat: atk 200 with ms.atk 10
                        // gives 200 + 200 × 0.1 = 220.
                        _unit.atk += _unit.atk * (UtilG.Float(Dt.inst.dCbb.ms.atk) / 100);
                    }
                    if (Dt.inst.dCbb.ms.def != 0)
                    {
                        _unit.def += _unit.def * (UtilG.Float(Dt.inst.dCbb.ms.def) / 100);
                    }
                    if (Dt.inst.dCbb.ms.hp != 0)
                    {
                        _unit.hp += _unit.hp * (UtilG.Float(Dt.inst.dCbb.ms.hp) / 100);
                    }
                }
                else
                {
                    if (Dt.inst.dCbb.fs == null) return _unit;
                    if (Dt.inst.dCbb.fs.atk != 0)
                    {
                        _unit.atk += _unit.atk * (UtilG.Float(Dt.inst.dCbb.fs.atk) / 100);
                    }
                    if (Dt.inst.dCbb.fs.def != 0)
                    {
                        _unit.def += _unit.def * (UtilG.Float(Dt.inst.dCbb.fs.def) / 100);
                    }
                    if (Dt.inst.dCbb.fs.hp != 0)
                    {
                        _unit.hp += _unit.hp * (UtilG.Float(Dt.inst.dCbb.fs.hp) / 100);
                    }
                }
            }

            return _unit;
        }

        /// <summary>
        /// Clears the fight unit lists and dropInfoMap on every call. With _after true it also
        /// empties chooseFightTeamer and drops currentLevel; InitFightData calls it with false so
        /// that its inputs survive.
        /// </summary>
        public void DisposeFightData(bool _after)
        {
            if (weDUnitList != null)
            {
                weDUnitList.Clear();
            }
            if (enemyDUnitDic != null)
            {
                enemyDUnitDic.Clear();
            }
            if (dropInfoMap != null)
            {
                dropInfoMap.Clear();
            }

            if (_after)
            {
                if (chooseFightTeamer != null)
                {
                    chooseFightTeamer.Clear();
                }

                if (currentLevel != null)
                {
                    currentLevel = null;
                }
            }
        }

        private World.Result mIsWinOrLoser = World.Result.Undefined;
        /// <summary>
        /// Result of the last fight, Undefined until something sets it; DisposeFightData does not
        /// reset it.
        /// </summary>
        public World.Result isWinOrLoser
        {
            get { return mIsWinOrLoser; }
            set { mIsWinOrLoser = value; }
        }

        /// <summary>
        /// Must be set before InitFightData, whose enemy loop reads its monsterList;
        /// DisposeFightData(true) sets it back to null.
        /// </summary>
        public RDMap.Levels currentLevel = null;
        public RDMap.LevelsDegress currentDifficulty = RDMap.LevelsDegress.Normal;
        public string currentMapName;

        /// <summary>
        /// Mode switch read by InitFightData, where GuildWar adds dCbb bonuses, and by
        /// cachedFightAutoState to pick its slot.
        /// </summary>
        public Cf.MapOrCityEnum mapOrCity = Cf.MapOrCityEnum.Map;

        public Dictionary<int, int> dropInfoMap = new Dictionary<int, int>();

        public Dictionary<int, int> dHurtValue = new Dictionary<int, int>();

        //==Server=============================
        public int dSdkData = 0;
        public string dSdkUserId = string.Empty;
        public string dSdkCk = string.Empty;
        public string dUid = string.Empty;
        public string dUsk = string.Empty;
        public string dSgUid = string.Empty;
        public string dSgUsk = string.Empty;
        public string dServerURL = string.Empty;

        string mDAt = string.Empty;
        /// <summary>
        /// Setting a different value stores it and, when RgUsk.inst exists, copies it to tmpUskDll
        /// and calls GetTmpUsk. Setting the same value again does nothing. A value set while
        /// RgUsk.inst is null is not pushed later unless the value changes again.
        /// </summary>
        public string dAt
        {
            get { return mDAt; }
            set
            {
                if (mDAt != value)
                {
                    mDAt = value;

                    if (RgUsk.inst != null)
                    {
                        RgUsk.inst.tmpUskDll = mDAt;
                        RgUsk.inst.GetTmpUsk();
                    }
                }
            }
        }

        string mDt = string.Empty;
        /// <summary>
        /// Like dAt, acts only when the value changes, then hands RgUsk.inst a substring of it.
        /// </summary>
        public string dt
        {
            get { return mDt; }
            set
            {
                if (mDt != value)
                {
                    mDt = value;

                    if (RgUsk.inst != null)
                    {
                        // Takes five characters starting at index 2. While RgUsk.inst is present
                        // the value must therefore be at least seven characters long; a shorter
                        // one throws ArgumentOutOfRangeException after mDt has already been
                        // updated.
                        RgUsk.inst.tmpUskT = mDt.Substring(2, 5);
                    }
                }

            }
        }

        public int dRgType = 0;
        public int dSgType = 0;
        public string dServerID = string.Empty;
        public string dServerName = string.Empty;
        public string dPlayerName = string.Empty;
        public bool dNeedSignUserAgreement = false;
        public int dGetpt = 0;
        public int dYn = 0;

        public string dTg = string.Empty;
        public string dMcid = string.Empty;

        public string fightTeamSid = string.Empty;
        public double dRate = 1;

        public MCub dCub;
        public MCtb dCtb;
        public  MCsb dCsb;
        public MCmb dCmb;
        /// <summary>
        /// Read by AddUnitCbb in guild war: ms for player units, fs for enemies.
        /// </summary>
        public MCbb dCbb;
        public RDGateway dRDGateway;

        public MVersion dVersion = null;

        public RDSummon dSummon = null;

        public DNetPayradio dPayradio = null;

        public RDReceive dReceive = null;
        public RDTaskBox dTaskBox = null;

        public RDNRune dRune = null;
        public RDPet dPetTest = null;
        public RDNEssence dEssenceTest = null;
        public RDNMap dMapTest = null;

        public RDTech dTech = null;
        public DNetCleanOut dCleanOut = null;
        public RDPub dPub = null;
        public RDHelp dHelp = null;
        public RDMail dMailFrd = null;
        public RDMail dMailAward = null;
        public DNetTextMailList dTextMailList = null;
        public DNetTextMailContent dTextMailContent = null;

        public RDAllTask dAllTask = null;
        public RDTask dDayTask = null;
        public RDTask dChallengeTask = null;
        public RDTask dHonorTask = null;

        public RDSignin dSignin = null;

        public RDOnline dOnline = null;
        public DNetTiming dTiming = null;
        public DNetLevelup dLevelup = null;
        public DNetActivityGrowth dActivityGrowth = null;

        public DNetFirstPayBag dFirstPayBag = null;
        public DNetLevelup dDayline = null;
        public DNetMonthCard dMonthCard = null;
        public DNetRunning dRunning = null;
        public DNetShare dShare = null;
        public DNetZhaocaimao dZhaocaimao = null;

        // 兑换
        public DNetConvert dConvert = null;

        //宠物
        public DNetFuse dPetFuse = null;

        //苦痛牢笼
        public DNetTower dTower = null;
        public string dTowertips = null;
        /// <summary>
        /// 每层苦痛牢笼奖励
        /// </summary>
        public DNetStageAward dStageAward = null;
        /// <summary>
        /// 排行榜
        /// </summary>
        public DNetTowerank dTowerRank = null;

        public DNetMatchaward dMatchaward = null;

        //商店
        public RDBag dBag = null;
        public RDBuild dBuild = null;

        public RDShopHonor dShopHounor = null;
        public RDMagicShop dMagicShop = null;

        public RDUnitExp dUnitExp = null;

        public RDPVP dPVP = null;

        public RDPVPSys dPVPSys = null;
        public RDPVPSys.RDPVPSysItem pvpsysitem;

        public RDPVPRank dPVPRank = null;

        public RDScroll dScroll = null;

        public RDFriendDef dFriendDef = null;
        public RDFriendHome dFriendHome = null;
        public RDFriend.RDFriendlist dFriendList = null;
        public List<RDFriend.RDFriendpet> dFriendPet = new List<RDFriend.RDFriendpet>();

        public RDSkillTree dSkillTree = null;

        public RDGuide dGuide = null;

        public RDImage dImage = null;

        public RDSaleact dSaleact = null;

        public DNetDailypay dDailypay = null;
        public RDPaygoldrank dPaygoldrank = null;
        public RDDiscountshop dDiscountshop = null;
        /// <summary>
        /// Read by AddUnitAttributes for flat stat bonuses on player units; null means no bonus.
        /// </summary>
        public RDWitchwish dWitchwish = null;

        public RDActivityNews dActivityNews = null;

        public DNetGhostMap dGhostMap = null;

        public DNetGuildSearch dGuildSearch = null;
        public DNetGuildShop dGuildShop = null;
        public DNetGuild dGuild;

        public DNetGuild dGuserslist = null;
        public DNetGuildApply dGuildApply = null;

        public RDGuildDefense dGuildDefense = null;

        public DNetGwaruserdek dGwaruserdek = null;
        public DNetGwaruserdef dGwaruserdef = null;
        public DNetGuild dGlist = null;
        //联盟战
        public RDGuildWar.DNetGuildWar dGuildWar = null;
        public RDGuildWarMember.DNetGuildWarMember dGuildWarMember = null;

        public DNetGwardek dGwardek = null;
        public DNetGwardek dGwardef = null;
        public DNetGwarrecord dGwarrecord = null;
        public DNetGwarcont dGwarcont = null;
        public DNetGuildranking dGuildranking = null;
        
        public DNetGwarweekawd dGwarweekawd = null;
        public RDGuildpkres dGuildpkres = null;

        //幽灵塔
        public DNetGhost dGhost = null;

        //Ghost Rank
        public DNetptRanking dPtRanking = null;

        public DNetRankReward dGhostRankReward = null;

        public DNetPackage dPackage = null;

        public DNetGhostDrop dGhostDrop = null;

        public DNetGhostOpen dGhostOpen = null;

        //旋转木马
        public DNetRankGacha dRankGacha = null;
        public DNetFevergacha dFevergacha = null;
        public DNetStageGacha dStageGacha = null;
        public DNetPlusGacha dPlusGacha = null;

        public DNetgrlist dGrList = null;

        //测试pks权限KEY
        public string dPksKey = string.Empty;

        public bool isUsedChronoShpere = false;

        private bool mCachedMapFightAutoState = false;
        private bool mCachedCityFightAutoState = false;
        private bool mCacheTowerFightAutoState = false;
        /// <summary>
        /// Keeps one auto-fight flag for each of Map, City and SLT, chosen by the current
        /// mapOrCity. In any other mode the getter returns false and the setter discards the value.
        /// For example, setting true while in City and then switching to Map reads Map's own flag,
        /// not the City one.
        /// </summary>
        public bool cachedFightAutoState
        {
            get
            {
                bool _bool = false;
                switch (Dt.inst.mapOrCity)
                {
                    case Cf.MapOrCityEnum.Map:
                        _bool = mCachedMapFightAutoState;
                        break;
                    case Cf.MapOrCityEnum.City:
                        _bool = mCachedCityFightAutoState;
                        break;
                    case Cf.MapOrCityEnum.SLT:
                        _bool = mCacheTowerFightAutoState;
                        break;
                    default:
                        _bool = false;
                        break;
                }
                return _bool;
            }
            set
            {
                switch (Dt.inst.mapOrCity)
                {
                    case Cf.MapOrCityEnum.Map:
                        mCachedMapFightAutoState = value;
                        break;
                    case Cf.MapOrCityEnum.City:
                        mCachedCityFightAutoState = value;
                        break;
                    case Cf.MapOrCityEnum.SLT:
                        mCacheTowerFightAutoState = value;
                        break;
                    default:
                        break;
                }
            }
        }

        public RDUnit leaderUnit = null;

        public Dictionary<string, string> fightResultDict;
    }
}
