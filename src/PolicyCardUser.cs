/*
 * Runs one camp's card hand and energy during a fight. Energy grows each frame up to allPower.
 * Cards are dealt from a library list into a fixed set of slots, and every frame each slotted
 * card's cost and enabled state are checked against current energy. UpdatePower deducts a played
 * card's cost, and OnCardAfterUse puts a fresh copy at the back of the library. When usable is
 * false, an AI loop re-weights the slotted cards and plays a top-weighted one at a fixed interval.
 * Init must run first because it sets policyCenter and the menu, then InitCard sizes the parallel
 * slot arrays before any dealing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace com.rg.VeldeTor
{
    public class PolicyCardUser : MonoBehaviour
    {
        public DCamp.CampEnum campEnum = DCamp.CampEnum.We;
        public List<UCard> cardList = new List<UCard>();
        public List<UCard> cardInLibList = new List<UCard>();
        /// <summary>  
        /// 全部用能源值
        /// </summary>
        public float allPower = 10;
        /// <summary>  
        /// 能源生产速度
        /// </summary>
        private float mAddSpeed = 0.6f;
        /// <summary>
        /// Multiplier on mAddSpeed; UpdatePowerSpeed adds to it.
        /// </summary>
        private float mAddSpeedRate = 1;

        /// <summary>  
        /// 使用中的卡牌数组
        /// </summary>
        public UCard[] cardInUseArr;
        /// <summary>
        /// State per slot: 0 means the slot can be dealt into. A positive value is the ownerId of a
        /// dead unit whose card held the slot. -1 marks a slot closed because there were more
        /// dealable slots than living units.
        /// </summary>
        public int[] cardInUseStatArr;
        public UCard[] WeCardInUseArr;
        private UMenu mMenu;
        private float mTimeDeltaForOneSec;
        // 当前卡牌
        public UCard selectedCard;

        public float curPower;
        /// <summary>
        /// curPower as of the previous growth step, used to notice when its whole-number part
        /// changes.
        /// </summary>
        private float mCachedCurPower;
        private bool mEnabledPowerGrow;
        public PolicyCenter policyCenter;
        /// <summary>
        /// When false, the AI in Update chooses and plays this camp's cards; when true it does not.
        /// </summary>
        public bool usable;

        /// <summary>
        /// Set by UpdatePowerOffset(-1). It makes the next card cost nothing and is cleared by
        /// UpdatePower.
        /// </summary>
        private bool mNextCardFreePower;

        /// <summary>  
        /// 新手引导期间是否允许能源增长
        /// </summary>
        private bool mIsPowerGrowGuide = true;
/// <summary>
/// Effective growth per second: with mAddSpeed 0.6 and a rate of 1.2, energy grows by 0.72 each
/// second.
/// </summary>
private float addSpeed
{
    get { return mAddSpeed * mAddSpeedRate; }
}

        public bool enabledPowerGrow
        {
            get { return mEnabledPowerGrow; }
            set
            {
                mEnabledPowerGrow = value;
            }
        }

        /// <summary>
        /// Time gathered since the AI last acted; mDeltaForAI is the interval in seconds, set by
        /// Init to 1 for We and 2 otherwise.
        /// </summary>
        float mTimeDeltaForAI = 0;
        float mDeltaForAI = 2;

        void Update()
        {
            // Card display and enabled state are refreshed every frame, even while growth is off.
            UpdateCardStateByPower();

            if (mEnabledPowerGrow)
            {
                // During guide step one_one, growth stays paused while the guide index is 6 or
                // lower. Outside guide mode, mIsPowerGrowGuide keeps whatever value it last had.
                if(Cf.IS_GUIDE){
                    if(Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one){
                        if(Cf.GUIDE_STEP_IDX<=6){
                            mIsPowerGrowGuide = false;
                        }else{
                            mIsPowerGrowGuide = true;
                        }
                    }else{
                        mIsPowerGrowGuide = true;
                    }
                }
                if(mIsPowerGrowGuide){
                    curPower = Mathf.Min(allPower, curPower + addSpeed * Time.deltaTime);
                    // The menu is redrawn only when the whole-number part changes, e.g. 3.9 to
                    // 4.05, and only for the We camp.
                    if (Mathf.FloorToInt(curPower) != Mathf.FloorToInt(mCachedCurPower) && campEnum == DCamp.CampEnum.We)
                    {
                        mMenu.UpdatePower(curPower, allPower);
                    }
                    mCachedCurPower = curPower;
                }
            }

            if (!usable)
            {
                // Weights are refreshed on every fifth frame rather than every frame.
                if (Time.frameCount % 5 == 0)
                {
                    UpdateCardWeight();
                }

                mTimeDeltaForAI += Time.deltaTime;
                if (mTimeDeltaForAI >= mDeltaForAI)
                {
                    // Subtracting the interval instead of zeroing keeps the leftover time, so
                    // uneven frames still average one AI attempt per interval.
                    mTimeDeltaForAI -= mDeltaForAI;

                    if (!usable)
                    {
                        UseCardByAI();
                    }
                }
            }
        }

        public void Init(PolicyCenter _policyCenter)
        {
            policyCenter = _policyCenter;
            campEnum = policyCenter.campEnum;

            if (campEnum == DCamp.CampEnum.We)
            {
                // Any stored value other than "0" sets usable, which keeps the AI from playing
                // this camp's cards.
                string atuo_fight = PlayerPrefs.GetString(Dt.inst.dCub.i + "atuo_fight");
                if(atuo_fight != "0"){
                    usable = true;
                }else{
                    usable = false;
                }
                UI.instance.uMain.uMenu.SetGameAuto();
                mDeltaForAI = 1;
            }
            else
            {
                usable = false;
                mDeltaForAI = 2;
            }

            // mMenu is first assigned here, so nothing in this component may use it before Init.
            mMenu = UI.instance.uMain.uMenu;

            for (int i = 0, m = mMenu.mPointList.Count; i < m; i++)
            {
                float towerHeight = 0;
                // Points are spread across 496 units starting at -222. With allPower 10 the step
                // is 496/9, about 55.1, so point 0 sits at -222 and point 9 at 274. Only the first
                // allPower points are shown.
                mMenu.mPointList[i].ChangePos((-222f + i * (496f / (allPower - 1))) + towerHeight);

                if (i < allPower)
                {
                    mMenu.mPointList[i].cont.active = true;
                }
                else
                {
                    mMenu.mPointList[i].cont.active = false;
                }
            }
            // The We camp's powmax bonus is added after the layout, so the points above use the
            // cap without the bonus.
            if (campEnum == DCamp.CampEnum.We)
            {
                allPower = allPower + Dt.inst.dCub.powmax;
            }
        }

        /// <summary>  
        /// 卡牌
        /// </summary>
        public void InitCard()
        {
            // 卡牌池
            InitCardLib();
            // 卡牌在使用列表
            int len = Mathf.Max(1, policyCenter.unitList.Count);
            // Library cards are created before the slots. The slot arrays get one entry per unit,
            // with at least one slot so a camp without units still has arrays to index.
            cardInUseArr = new UCard[len];
            cardInUseStatArr = new int[len];

            if (campEnum == DCamp.CampEnum.We)
            {
                // 显示卡牌
                mMenu.InitCard();
            }
        }

        public void SendCardFromLib()
        {
            // With an empty library nothing is dealt and slot states are left untouched.
            if (cardInLibList.Count == 0)
                return;

            Dictionary<UCard, int> dicTemp = new Dictionary<UCard, int>();

            if (campEnum == DCamp.CampEnum.We)
            {
                UtilG.Log("cardInUseArr.Length=============11111111=================" + cardInUseArr.Length);
                UtilG.Log("cardInLibList.Length=============11111111=================" + cardInLibList.Count);
                UtilG.Log("mMenu.mCardInUseContArr=============11111111=================" + mMenu.mCardInUseContArr.Count);
            }

            // 找出连续状态初始化
            int finalCnt = 0;
            // Keeps only the first slot reserved for each dead owner id, freeing later duplicates,
            // and counts slots in state 0 as dealable. Example: states [5, 5, 0] become [5, 0, 0]
            // and finalCnt is 2.
            for (int i = 0; i < cardInUseStatArr.Length; i++)
            {
                if (cardInUseStatArr[i] > 0)
                {
                    for (int j = i + 1; j < cardInUseStatArr.Length; j++)
                    {
                        if (cardInUseStatArr[i] == cardInUseStatArr[j])
                        {
                            cardInUseStatArr[j] = 0;
                        }
                    }
                }
                else if (cardInUseStatArr[i] != -1)
                {
                    finalCnt++;
                }
            }

            // 能上场的数量
            int validCardCnt = 0;
            // Counts non-null units that are still alive.
            for (int i = 0; i < policyCenter.unitList.Count; i++)
            {
                Unit unit = policyCenter.unitList[i];
                if (unit != null && unit.aUnit.ChkAlive())
                {
                    validCardCnt++;
                }
            }

            // With more dealable slots than living units, every empty slot is closed with -1. If
            // no slot is empty, the first slotted card is recycled through OnCardAfterUse instead
            // and this call ends. Example: three empty slots in state 0 and two living units close
            // all three.
            if (finalCnt > validCardCnt)
            {
                bool isHaveNull = false;
                for (int i = 0; i < cardInUseArr.Length; i++)
                {
                    if (cardInUseArr[i] == null)
                    {
                        cardInUseStatArr[i] = -1;
                        isHaveNull = true;
                    }
                }
                if (!isHaveNull)
                {
                    for (int i = 0; i < cardInUseArr.Length; i++)
                    {
                        if (cardInUseArr[i] != null)
                        {
                            OnCardAfterUse(cardInUseArr[i]);
                            mMenu.ResetMenuSkill();
                            return;
                        }
                    }
                }
            }

            // Empty slots are filled in order from the front of the library, skipping reserved and
            // closed slots, and dealing stops when the library runs dry. Each dealt card is
            // recorded with its slot index and removed from the library.
            for (int i = 0; i < cardInUseArr.Length; i++)
            {
                UCard card = cardInUseArr[i];
                if (card == null)
                {
                    if (cardInLibList.Count == 0)
                        break;
                    if (cardInUseStatArr[i] > 0 || (cardInUseStatArr[i] == -1))
                        continue;

                    card = cardInLibList[0];		// 默认取最前面的，根据规则则不确定
                    if (card == null)
                        continue;

                    cardInUseArr[i] = card;

                    cardInUseStatArr[i] = 0;

                    dicTemp.Add(card, i);

                    RemoveCardFromLib(card);
                }
            }

            // 放卡动效
            int idx = 0;
            // Card and slot index are handed to the delay as parameters rather than captured, so
            // each delayed call gets its own pair. Starts are staggered by 0.1 seconds per card.
            // Weights are set up for both camps, but only We cards get a view in the matching menu
            // slot.
            foreach (KeyValuePair<UCard, int> item in dicTemp)
            {
                mMenu.RegisterDelay
                (
                    (object[] _params) =>
                    {
                        var ucard = (UCard)_params[0];
                        var index = (int)_params[1];

                        CardWeight.InitWeight(ucard);

                        if (campEnum == DCamp.CampEnum.We)
                        {
                            ucard.ShowCardView(mMenu.mCardInUseContArr[index], index);
                        }
                    }
                , idx * 0.1f
                , item.Key, item.Value
                );
                ++idx;
            }

            // When nothing was dealt, the menu skill state is reset at once.
            if (dicTemp.Count <= 0)
            {
                mMenu.ResetMenuSkill();
            }
        }

        /// <summary>
        /// Picks a random library card whose owner shares the kindId of the unit at _idx. Returns
        /// null if _idx is past the unit list or nothing matches. Integer Random.Range excludes its
        /// upper bound, so every match can be chosen.
        /// </summary>
        private UCard GetUnitCard(int _idx)
        {
            UCard ret = null;

            if (_idx + 1 > policyCenter.unitList.Count)
            {
                return null;
            }

            RDUnit rdUnit = policyCenter.unitList[_idx].dUnit.rdunit;
            int cnt = cardInLibList.Count;

            List<UCard> list = new List<UCard>();
            for (int i = 0; i < cnt; i++)
            {
                RDUnit rdTemp = cardInLibList[i].owner.dUnit.rdunit;
                if (rdTemp.kindId == rdUnit.kindId)
                {
                    list.Add(cardInLibList[i]);
                }
            }

            if (list.Count == 0)
            {
                return null;
            }

            ret = list[UnityEngine.Random.Range(0, list.Count)];
            return ret;
        }

        /// <summary>
        /// Returns the first library card whose skill consumption equals _consumption, or null when
        /// none does.
        /// </summary>
        private UCard GetCardInLibList(int _consumption)
        {
            UCard ret = null;
            int length = cardInLibList.Count;
            for (int i = 0; i < length; i++)
            {
                int consumption = GetPowerBySkill(cardInLibList[i].dSkill.rdSkill);
                if (consumption == _consumption)
                {
                    ret = cardInLibList[i];
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Every slot holding the used card goes back to null and state 0, and selection highlights
        /// are cleared, including that of a different selected card. AddCardToLib then appends a
        /// new card built from the used card's owner and skill data. Because dealing takes from the
        /// front, used cards cycle round to the back. The old card's view is destroyed last.
        /// </summary>
        public void OnCardAfterUse(UCard _ucard)
        {
            for (int i = 0; i < cardInUseArr.Length; i++)
            {
                if (cardInUseArr[i] == _ucard)
                {
                    cardInUseArr[i] = null;
                    cardInUseStatArr[i] = 0;// 卡牌清空，状态恢复, 决定是否变为常态

                    if (_ucard == selectedCard)
                    {
                        _ucard.SetSelectedState(false, false);
                    }
                }
            }
            if (_ucard != selectedCard && selectedCard != null)
            {
                selectedCard.SetSelectedState(false, false);
            }

            UCard uCardNew = UCard.Create(this, _ucard.owner, _ucard.dSkill);
            uCardNew.dSkill.mStateEnum = Skill.StateEnum.Reset;

            AddCardToLib(uCardNew);

            if (campEnum == DCamp.CampEnum.We)
            {
                mMenu.SetCover(_ucard, false);
            }
            _ucard.DistroyCardView(0, false);
        }

        /// <summary>
        /// The card leaves the library and its slot is emptied, but the slot state records the
        /// ownerId. While that reservation lasts, SendCardFromLib will not deal into the slot. A
        /// selected card is also dropped from selection.
        /// </summary>
        public void OnCardUnitDeath(UCard _ucard)
        {
            if (cardInLibList.Contains(_ucard))
            {
                RemoveCardFromLib(_ucard);	// 非正常放卡后的这个状态操作值得研究一下是否统一
            }
            for (int i = 0; i < cardInUseArr.Length; i++)
            {
                if (cardInUseArr[i] == _ucard)
                {
                    cardInUseArr[i] = null;
                    cardInUseStatArr[i] = _ucard.ownerId;		// 记录状态保持这张卡位，在死亡单位生效后再清空
                }
            }

            _ucard.SetDestoryCardByDeath();

            if (_ucard == selectedCard)
            {
                selectedCard = null;
            }
        }

        /// <summary>
        /// Deducts the played card's consumption unless the free-card flag is set; in that case
        /// power is unchanged and the flag is used up. A paid card also fires the ConsumeCampPower
        /// and ConsumeCampPowerMoreThanXXX passives on each non-null unit, each given a result
        /// carrying the amount spent. curPower is not clamped here.
        /// </summary>
        public void UpdatePower(UCard _ucard)
        {
            if (mNextCardFreePower)
            {
                curPower = curPower;
                mNextCardFreePower = false;
            }
            else
            {
                curPower -= GetPowerBySkill(_ucard.dSkill.rdSkill);
                List<Unit> arr = policyCenter.unitList;
                for (int i = 0; i < arr.Count; i++)
                {
                    Unit unit = arr[i];
                    if (unit != null)
                    {
                        Atk.Round.Result result = Atk.Round.Result.Create(null, null);
                        result.consumpPowerCnt = GetPowerBySkill(_ucard.dSkill.rdSkill);
                        unit.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.ConsumeCampPower, result);
                        unit.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.ConsumeCampPowerMoreThanXXX, result);
                    }
                }
            }

            if (campEnum == DCamp.CampEnum.We)
            {
                mMenu.UpdatePower(curPower, allPower);
            }
        }

        /// <summary>
        /// cardInUseArr stays null until InitCard, so nothing happens before then. Outside InBattle
        /// every card is disabled. In battle, a card is enabled once curPower reaches its cost as
        /// converted by UtilG.Float, and the cost counts as 0 while the free flag is set. We cards
        /// pass their slot index, enemy cards -1.
        /// </summary>
        private void UpdateCardStateByPower()
        {
            if (cardInUseArr != null)
            {
                for (int i = 0; i < cardInUseArr.Length; i++)
                {
                    UCard card = cardInUseArr[i];
                    if (card != null)
                    {
                        if (mNextCardFreePower)
                        {
                            card.SetShowByPower(0);
                        }
                        else
                        {
                            int consumpValue = GetPowerBySkill(card.dSkill.rdSkill);
                            card.SetShowByPower(consumpValue);
                        }

                        if (policyCenter.teamState == PolicyCenter.TeamState.InBattle)
                        {
                            int valueR = GetPowerBySkill(card.dSkill.rdSkill);
                            if (mNextCardFreePower)
                                valueR = 0;
                            if (curPower >= UtilG.Float(valueR, 2))
                            {
                                if (campEnum == DCamp.CampEnum.We)
                                {
                                    card.SetEnabledByPower(true, i);
                                }
                                else
                                {
                                    card.SetEnabledByPower(true, -1);
                                }
                            }
                            else
                            {
                                card.SetEnabledByPower(false, -1);
                            }
                        }
                        else
                        {
                            card.SetEnabledByPower(false, -1);
                        }
                    }
                }
            }
        }

        /// <summary>  
        /// 设置点表可以跑动
        /// </summary>
        public void SetPowerGrowUp(bool _enabled)
        {
            mEnabledPowerGrow = _enabled;
        }

        private int GetPowerBySkill(RDSkill _rdSkill)
        {
            int ret = _rdSkill.consumption;
            return ret;
        }

        /// <summary>
        /// -1 is a flag, not an amount: it makes the next card free and leaves power alone. Other
        /// offsets apply only while growth is enabled and are clamped to 0..allPower; e.g. 8.5 + 3
        /// with a cap of 10 gives 10.
        /// </summary>
        public void UpdatePowerOffset(int _offset)
        {
            if (_offset == -1)
            {
                mNextCardFreePower = true;
            }
            else
            {
                if (mEnabledPowerGrow)
                {
                    curPower = Mathf.Max(0f, Mathf.Min(allPower, curPower + _offset));
                    if (campEnum == DCamp.CampEnum.We)
                    {
                        mMenu.UpdatePower(curPower, allPower);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the cap and current power by the same offset, then clamps power to 0..allPower,
        /// even while growth is off. Example: cap 10 and power 4 with +2 give 12 and 6; cap 10 and
        /// power 9.5 with -2 give 8 and 7.5.
        /// </summary>
        public void UpdatePowerLimited(int _offset)
        {
            allPower += _offset;
            curPower = Mathf.Max(0f, Mathf.Min(allPower, curPower + _offset));
            if (campEnum == DCamp.CampEnum.We)
            {
                mMenu.UpdatePower(curPower, allPower);
            }
        }

        public void UpdatePowerSpeed(float _rateOffset)
        {
            // Offsets accumulate: +0.2 twice turns a rate of 1 into 1.4.
            mAddSpeedRate += _rateOffset;
        }

        public void UpdateLockedBySameUnit(Unit _unit, Atk _attack)
        {
            // Locks each slotted card owned by _unit for the attack's estimateTime.
            UCard[] arr = cardInUseArr;
            for (int i = 0; i < arr.Length; i++)
            {
                UCard card = arr[i];
                if (card != null && card.owner == _unit)
                {
                    card.SetLockedWhenSameUnit(_attack.estimateTime);
                }
            }
        }

        #region AI
        /// <summary>
        /// Keeps the slotted cards the AI may play that share the highest weight, then plays one of
        /// them at random. The running best starts at 0, so only cards weighing 0 or more qualify.
        /// Example: weights 3, 5 and 5 leave the two 5s, and one is picked.
        /// </summary>
        private void UseCardByAI()
        {
            List<UCard> listCard = new List<UCard>();
            int totalWeightValue = 0;
            if (cardInUseArr != null)
            {
                for (int i = 0; i < cardInUseArr.Length; i++)
                {
                    UCard card = cardInUseArr[i];
                    if (card != null && card.ChkEnabledByAI())
                    {
                        int weightValue = CardWeight.GetTotalWeightValue(card);
                        if (weightValue > totalWeightValue)
                        {
                            listCard.Clear();
                            listCard.Add(card);
                            totalWeightValue = weightValue;
                        }
                        else if (weightValue == totalWeightValue)
                        {
                            listCard.Add(card);
                        }
                    }
                }
            }

            int length = listCard.Count;
            if (length > 0)
            {
                UCard card = listCard[UnityEngine.Random.Range(0, length)];
                if (card != null)
                {
                    card.UseCardByAI();
                }
            }
        }

        /// <summary>
        /// Called from Update on every fifth frame while the AI is active.
        /// </summary>
        private void UpdateCardWeight()
        {
            if (cardInUseArr != null)
            {
                for (int i = 0; i < cardInUseArr.Length; i++)
                {
                    UCard card = cardInUseArr[i];
                    if (card != null)
                    {
                        CardWeight.UpdateWeight(card);
                    }
                }
            }
        }
        #endregion AI
        public void ChangePowerExt(float _offset)
        {
        }

        private void RemoveCardFromLib(UCard _ucard)
        {
            // List.Remove drops only the first matching entry.
            cardInLibList.Remove(_ucard);
        }

        public void AddCardToLib(UCard _ucard)
        {
            // The library entry is not _ucard itself but a fresh card with a new Skill built from
            // the same skill data and the owner's dUnit. It is appended to both cardList and the
            // library.
            UCard uCardNew = null;

            Skill dS = Skill.Create(_ucard.dSkill.rdSkill, _ucard.owner.dUnit);

            uCardNew = UCard.Create(this, _ucard.owner, dS);

            cardList.Add(uCardNew);
            cardInLibList.Add(uCardNew);
        }

        private void InitCardLib()
        {
            // One card per library skill of each unit, in unit order and then skill order;
            // SendCardFromLib first deals them in this order.
            List<Unit> arr = policyCenter.unitList;
            for (int i = 0, m = arr.Count; i < m; i++)
            {
                Unit uD2 = arr[i];
                List<Skill> listS = uD2.dUnit.libSkillList;
                for (int j = 0, n = listS.Count; j < n; j++)
                {
                    Skill dS = listS[j];
                    UCard card = UCard.Create(this, uD2, dS);

                    cardList.Add(card);
                    cardInLibList.Add(card);
                }
            }
        }
    }
}
