/*
 * Builds and runs the battle-screen overlay: anchored containers, a row of card slots, a 15-pip
 * power bar, a boss health bar, speed, pause and auto buttons, and short-lived skill and speech
 * pop-ups. Init calls AddCont, which builds the containers, buttons and power pips. InitCard then
 * binds the card collections of World's policyCardUser and lays out one slot per unit.
 * Time.timeScale and Cf.FIGHT_SPEETUP_NUM are shared by the speed, pause and MoShenWake countdown
 * code, and speed and auto choices are saved in PlayerPrefs under keys prefixed with
 * Dt.inst.dCub.i. The running counter mIndex keys every pop-up in the side dictionaries and in
 * their delayed removals.
 */
namespace com.rg.VeldeTor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Battle HUD root. It is itself an RgContainer, so children and the RegisterDelay timers
    /// created on `this` hang off the menu.
    /// </summary>
    public class UMenu : RgContainer
    {
        /// <summary>
        /// Running id for pop-ups, incremented after each skill effect or speech bubble is stored.
        /// The left and right dictionaries draw from this one counter, so keys never repeat across
        /// sides within one menu.
        /// </summary>
        private int mIndex = 1;
        /// <summary>
        /// Left-side position index. UpdateFightSkill sets it to the chosen slot 0..2;
        /// UpdateFightSay uses it as a row counter and wraps it to 0 once it passes 2.
        /// </summary>
        private int mLeftId = 1;
        /// <summary>
        /// Right-side counterpart of mLeftId, with the same two uses.
        /// </summary>
        private int mRightId = 1;
        /// <summary>
        /// Owning screen, used to remove this menu and to open or close the fight settings window
        /// on pause.
        /// </summary>
        public UMain mRt;
        public RgContainer cont;
        public RgContainer cardCont;
        public RgContainer mapCont;
        public RgContainer bossBloodCont;
        public RgContainer bossBloodSubCont;
        public RgContainer bossBloodBuffCont;
        public RgContainer bossBloodFloatCont;
        public RgContainer descCont;
        public RgContainer infoCont;
        public RgContainer tipCont;
        public RgContainer subDescCont;
        public RgContainer rightTopCont;
        public RgContainer leftTopCont;
        private RgLabel mSubDescTxt;
        private RgSprite mSubDescBg;
        /// <summary>
        /// Card collections below are taken from policyCardUser in InitCard and stay unset until
        /// then.
        /// </summary>
        private List<UCard> mCardList;
        public List<UCard> mCardInLibList;
        public UCard[] mCardInUseArr;
        /// <summary>
        /// One slot container per unit, rebuilt by InitCard and repacked by ResetMenuSkill; slot 0
        /// is the rightmost.
        /// </summary>
        public List<RgContainer> mCardInUseContArr = new List<RgContainer>();
        public UCard selectedCard;
        public RgContainer mSpeedUpCont;
        /// <summary>
        /// timeScale captured when the speed button is built; each speed choice multiplies this
        /// base value.
        /// </summary>
        public float mCachedTimeScaleWhenSpeedUp = 1f;
        private RgLabel mSpeedUpBtnText;
        private RgSprite mButtonPauseBg;
        private RgSprite mButtonPause;
        private RgLabel mSpeedUpText;
        private RgSprite mButtonAutoBg;
        private RgSprite mButtonAuto;
        private RgSprite mButtonHelpBg;
        private RgSprite mButtonHelp;
        private bool mIsPaused;
        /// <summary>
        /// timeScale in force just before pausing, speed multiplier included, restored on resume.
        /// </summary>
        private float mCachedTimeScaleWhenPause = 1f;
        private RgSprite mCoverByThrow;
        /// <summary>
        /// Cards that currently want the full-screen cover. The cover stays visible while this
        /// holds at least one card.
        /// </summary>
        private List<UCard> mCachedListForCover = new List<UCard>();
        private RgContainer mPowerCont;
        private RgLabel mProgress;
        /// <summary>
        /// The 15 pips created in AddCont, ordered left to right by index.
        /// </summary>
        public List<PowerPoint> mPointList = new List<PowerPoint>();
        /// <summary>
        /// Power value recorded the last time its whole-number part changed, used to find newly
        /// filled pips.
        /// </summary>
        private float lastLeftPointNum;
        public PolicyCardUser policyCardUser;
        private RgSprite mBossBloodBar;
        private RgSprite mBossBloodTweenBar;
        private RgSprite mHotRectBg;
        private RgLabel mTimeOutTip;
        private RgContainer mFightSayLeftCont;
        /// <summary>
        /// Left pop-ups by mIndex id. Skill effects store {container, texture, particle object,
        /// id}; speech bubbles store {container, head texture, background, label}.
        /// </summary>
        private Dictionary<int, object[]> mFightSayLeftContList = new Dictionary<int, object[]>();
        private RgContainer mFightSayRightCont;
        private Dictionary<int, object[]> mFightSayRightContList = new Dictionary<int, object[]>();
        /// <summary>
        /// Left skill-effect slots 0..2 mapped to the same array stored in mFightSayLeftContList,
        /// so element 3 holds the id.
        /// </summary>
        private Dictionary<int, object[]> mFightSayLeftLocationContList = new Dictionary<int, object[]>();
        private Dictionary<int, object[]> mFightSayRightLocationContList = new Dictionary<int, object[]>();
        private RgContainer mFightSkillEffectCont;
        /// <summary>
        /// True while the top-left and top-right panels are slid on screen.
        /// </summary>
        private bool mIsHelp = true;
        public RgContainer mPauseCont;
        public RgContainer mAutoCont;
        private RgLabel mStatisticalAllhurtText;
        private RgLabel mMoShenWakeTime;
        private RgContainer mMoShenWakeTimeCont;

        public UMenu()
        {
        }

        /// <summary>
        /// Field initializers are overridden here: the pop-up counter restarts at 1 and both side
        /// indexes at 0 before any container is built.
        /// </summary>
        public void Init(UMain _uMain)
        {
            this.mRt = _uMain;
            this.mIndex = 1;
            this.mLeftId = 0;
            this.mRightId = 0;
            this.AddCont();
            this.RunGuide();
            // During this guide step the whole bottom-left info container, which holds the speed,
            // pause and auto buttons, is hidden.
            if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_four_one))
            {
                this.infoCont.active = false;
            }
        }

        /// <summary>
        /// Only acts in MoShenWake mode. The label is created on the first call and reused
        /// afterwards; both branches show the same localized prefix followed by the damage total.
        /// </summary>
        public void ShowStatisticalAllhurtText(int _hurt)
        {
            if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShenWake)
            {
                if (this.mStatisticalAllhurtText == null)
                {
                    this.mStatisticalAllhurtText = RgCreator.CreateText(this.cont, string.Empty, -460f, 190f, 1, 0x16, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                    this.mStatisticalAllhurtText.SetColor(Color.red);
                    this.mStatisticalAllhurtText.Text = Lang.inst().Get(2, 0x598, new object[0]) + _hurt;
                }
                else
                {
                    this.mStatisticalAllhurtText.Text = Lang.inst().Get(2, 0x598, new object[0]) + _hurt;
                }
            }
        }

        /// <summary>
        /// Only acts in MoShenWake mode. When the countdown from 60 ends, the fight is stopped and
        /// the scene camera is desaturated. After a further delay of 3 the menu is removed and
        /// speed is reset; a loss is recorded only if no result exists yet.
        /// </summary>
        public void ShowMoShenWakeTime()
        {
            if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShenWake)
            {
                // A countdown from an earlier call is removed first, so repeated calls never stack
                // two timers or labels.
                this.mMoShenWakeTimeCont = UtilG.Destory<RgContainer>(this.mMoShenWakeTimeCont);
                this.mMoShenWakeTimeCont = RgCreator.CreateContainer(this.cont, "mMoShenWakeTimeCont", 0f, 0f, 0, 0f);
                RgLabel label = RgCreator.CreateText(this.mMoShenWakeTimeCont, Lang.inst().Get(2, 0x6a8, new object[0]), -460f, 160f, 1, 0x16, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                label.SetColor(Color.green);
                // Value label that UtilUI.CountDown updates, placed to the right of the static
                // caption at x -460.
                this.mMoShenWakeTime = RgCreator.CreateText(this.mMoShenWakeTimeCont, string.Empty, -320f, 160f, 1, 0x16, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                this.mMoShenWakeTime.SetColor(Color.green);
                UtilUI.CountDown(this.mMoShenWakeTimeCont, 60, this.mMoShenWakeTime, () => {
                    UtilG.Log("倒计时结束，觉醒魔神要放大招了   ！");
                    World.instance.StopFightImmediately();
                    Cam.instance.SetScreenDesation(true);
                    DesaturateEffect component = Cam.instance.cameraSceneGo.GetComponent<DesaturateEffect>();
                    // The desaturation tween only runs if the camera object has a DesaturateEffect
                    // component; the tween removes itself once finished.
                    if (component != null)
                    {
                        RgTweenDesaturateEffect tEffectTween = RgTweenDesaturateEffect.Begin(Cam.instance.cameraSceneGo, 2.5f, 1f, 0.13f, 0.13f, 0.13f);
                        EventDelegate.Add(tEffectTween.onFinished, delegate {
                            UnityEngine.Object.Destroy(tEffectTween);
                        }, true);
                    }
                    // Registered on the menu, not on the countdown container, because the
                    // countdown container is destroyed inside this callback.
                    this.RegisterDelay(delegate {
                        this.mRt.RemoveUMenu();
                        // Speed multiplier and timeScale go back to 1 so whatever follows the
                        // battle does not run sped up.
                        Cf.FIGHT_SPEETUP_NUM = 1f;
                        Time.timeScale = 1f;
                        // A win or loss already reached before the timer ran out is kept; only an
                        // open battle is turned into a loss with FightQuit.
                        if (Dt.inst.isWinOrLoser == World.Result.None)
                        {
                            Dt.inst.isWinOrLoser = World.Result.Lose;
                            World.instance.SetBattleResult(Cf.FightResultEnum.FightQuit);
                        }
                        this.mMoShenWakeTimeCont = UtilG.Destory<RgContainer>(this.mMoShenWakeTimeCont);
                    }, 3f);
                }, true);
            }
        }

        /// <summary>
        /// Puts a full-screen flat sprite, 10 units larger than the screen, over the menu. After a
        /// delay of 2 it fades toward alpha 0.1 over 1 and is destroyed when that fade finishes.
        /// </summary>
        private void AddBgTween()
        {
            float tflt = 1f;
            RgSprite mVsBg = RgCreator.CreateSprite(this, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 0x12, UIWidget.Pivot.Center, 0f);
            mVsBg.SetStyle(UIBasicSprite.Type.Sliced);
            mVsBg.SetColor(0xffu);
            mVsBg.SetWH(Cf.screenToAppWidth + 10f, Cf.screenToAppHeight + 10f);
            this.RegisterDelay(delegate {
                TweenColor fadeTween = mVsBg.SetTweenTowardAlpha(0.1f, tflt, UITweener.Style.Once);
                EventDelegate.Add(fadeTween.onFinished, delegate {
                    UtilG.Destory<RgSprite>(mVsBg);
                }, true);
            }, 2f);
        }

        /// <summary>
        /// Empty body, so the call from Init does nothing.
        /// </summary>
        private void RunGuide()
        {
        }

        /// <summary>
        /// Containers are anchored to different screen edges through RegulateAdapter, so their
        /// children keep fixed offsets from those edges at any aspect ratio. The controls created
        /// below depend on these containers existing first.
        /// </summary>
        private void AddCont()
        {
            // Any previous root container is removed before a new one is made, so the method can
            // run again without duplicating the bottom layer.
            this.cont = UtilG.Destory<RgContainer>(this.cont);
            this.cont = RgCreator.CreateContainer(this, "mCont", 0f, -6.7f, 0, 0f);
            this.cont.RegulateAdapter(UIWidget.Pivot.Bottom);
            // Map container sits at depth -10, below the other containers, and carries the
            // progress label and timeout tip.
            this.mapCont = RgCreator.CreateContainer(this, "mMap", 0f, 0f, -10, 0f);
            this.mapCont.RegulateAdapter(UIWidget.Pivot.Top);
            this.infoCont = RgCreator.CreateContainer(this, "infoCont", 0f, 0f, 0, 0f);
            this.infoCont.RegulateAdapter(UIWidget.Pivot.BottomLeft);
            this.descCont = RgCreator.CreateContainer(this, "descCont", 0f, 0f, 0, 0f);
            this.descCont.RegulateAdapter(UIWidget.Pivot.BottomLeft);
            this.tipCont = RgCreator.CreateContainer(this, "tipCont", 0f, 0f, 0, 0f);
            this.tipCont.RegulateAdapter(UIWidget.Pivot.Center);
            this.leftTopCont = RgCreator.CreateContainer(this, "leftTopCont", 0f, 0f, 0, 0f);
            this.leftTopCont.RegulateAdapter(UIWidget.Pivot.TopLeft);
            this.mFightSayLeftCont = RgCreator.CreateContainer(this, "mFightSayLeftCont", 0f, 0f, 0, 0f);
            this.mFightSayLeftCont.RegulateAdapter(UIWidget.Pivot.Left);
            this.mFightSayRightCont = RgCreator.CreateContainer(this, "mFightSayRightCont", 0f, 0f, 0, 0f);
            this.mFightSayRightCont.RegulateAdapter(UIWidget.Pivot.Right);
            this.AddrightTopCont();
            // Background strip behind the card row, widened to 516.
            RgSprite bg = RgCreator.CreateSprite(this.cont, "externalNGUI/Atlas/Fight/Fight", "card_all_bg", 23f, -294f, 0, UIWidget.Pivot.Center, 0f);
            bg.Width = 0x204;
            // Buttons are created in this order: speed, pause, auto. Speed and auto may return
            // early without building anything, which is why SetBtnShow checks each control for
            // null.
            this.SetSpeedUpBtn();
            this.SetPauseBtn();
            this.SetGameAuto();
            // The countdown is built here only in MoShenWake mode. SetBtnShow(false) on the next
            // line hides it along with the buttons until a caller shows them.
            if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShenWake)
            {
                this.ShowMoShenWakeTime();
            }
            this.SetBtnShow(false);
            RgSprite appBgFg = RgCreator.CreateSprite(this.mapCont, "externalNGUI/Atlas/Fight/Fight", "card_info_bg", 0f, 292f, 1, UIWidget.Pivot.Center, 0f);
            this.mProgress = RgCreator.CreateText(this.mapCont, Lang.inst().Get(2, 0x2db, new object[0]), 0f, 290f, 10, 30, UIWidget.Pivot.Center, 0f, 0xfaecbbffu);
            this.mTimeOutTip = RgCreator.CreateText(this.mapCont, Lang.inst().Get(2, 0x2dc, new object[0]), 0f, 256f, 10, 20, UIWidget.Pivot.Center, 0f, 0xfaecbbffu);
            this.mTimeOutTip.SetColor(0xff9933ffu);
            // Pulsing scale makes the timeout tip throb while UpdateTimeOutTip keeps it visible.
            this.mTimeOutTip.SetTweenTowardScale(1.05f, 0.3f, UITweener.Style.PingPong);
            this.mTimeOutTip.active = false;
            this.mTimeOutTip.SetShadow(0xffu, 1f, 1f);
            // Fifteen pips at x = -232 + 30*i inside a container lifted by 9: pip 0 sits at -232
            // and pip 14 at 188, all at y -302.
            this.mPowerCont = RgCreator.CreateContainer(this.cont, "mPowerCont", 0f, 9f, 0, 0f);
            for (int i = 0; i < 15; i++)
            {
                PowerPoint p = new PowerPoint(this.mPowerCont, new Vector2((float) (-232 + (i * 30)), -302f), i);
                this.mPointList.Add(p);
            }
            // Nearly transparent sprite twice the screen size that catches taps on empty space.
            this.mHotRectBg = RgCreator.CreateSprite(this.cont, "externalNGUI/Atlas/Fight/Fight", "bg_white", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
            this.mHotRectBg.SetColor(1u);
            this.mHotRectBg.SetWH(Cf.screenToAppWidth * 2f, Cf.screenToAppHeight * 2f);
            // Tapping empty space clears the current card selection, but only while
            // policyCardUser.usable is true and a card is selected.
            this.mHotRectBg.GetEventLis(false, false, null).onClick += go => {
                if (this.policyCardUser.usable && (this.selectedCard != null))
                {
                    this.selectedCard.SetSelectedState(false, false);
                }
            };
        }

        /// <summary>
        /// Top-right panel: a 95 by 117 sliced background with an icon drawn at the same point.
        /// SetBtnHelp slides it off screen, and UpdateBossBlood hides it.
        /// </summary>
        private void AddrightTopCont()
        {
            this.rightTopCont = RgCreator.CreateContainer(this, "rightTopCont", 0f, 0f, 0, 0f);
            this.rightTopCont.RegulateAdapter(UIWidget.Pivot.TopRight);
            RgSprite bg = RgCreator.CreateSprite(this.rightTopCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_bg", 427.5f, 258.7f, 0, UIWidget.Pivot.Center, 0f);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(95f, 117f);
            RgCreator.CreateSprite(this.rightTopCont, "externalNGUI/Atlas/Fight/Fight", "element_help", 427.5f, 258.7f, 0, UIWidget.Pivot.Center, 0f);
        }

        /// <summary>
        /// Adds a leader skill icon in the top-left panel. Holding it shows the skill tooltip, and
        /// releasing it removes the tooltip.
        /// </summary>
        public void AddLeaderSkillIcon(RDSkill _rdSkill)
        {
            RgSprite bg = RgCreator.CreateSprite(this.leftTopCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_bg", -433f, 276f, 1, UIWidget.Pivot.Center, 0f);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(80f, 80f);
            // Shared by every press through the closure, so each new press destroys the tooltip
            // left by the previous one before building its own.
            RgContainer tTipCont = null;
            bg.GetEventLis(true, true, null).onPress += (_go, _pressed) => {
                if (_pressed)
                {
                    float tX = -295f;
                    float tY = 229f;
                    tTipCont = UtilG.Destory<RgContainer>(tTipCont);
                    tTipCont = RgCreator.CreateContainer(this.leftTopCont, "tTipCont", tX, tY, 2, 0f);
                    this.ShowSkillDesc(_rdSkill, tTipCont);
                }
                else
                {
                    tTipCont = UtilG.Destory<RgContainer>(tTipCont);
                }
            };
            // Icon texture path and name are both built from the skill id; it is drawn above the
            // background at depth 2.
            RgTexture rgt = RgCreator.CreateTexture(this.leftTopCont, "externalNGUI/Textures/Skill/icon_" + _rdSkill.id, "icon_" + _rdSkill.id, -433f, 276f, 2, UIWidget.Pivot.Center);
            rgt.SetWH(65f, 65f);
        }

        /// <summary>
        /// Rebuilds the slot row from scratch. tCardNum is the unit count, at least 1, so a side
        /// with no units still gets one slot.
        /// </summary>
        public void InitCard()
        {
            this.cardCont = UtilG.Destory<RgContainer>(this.cardCont);
            this.cardCont = RgCreator.CreateContainer(this.cont, "CardCont", 0f, 0f, 0, 0f);
            this.policyCardUser = World.instance.policyCenterWe.policyCard.policyCardUser;
            this.mCardList = this.policyCardUser.cardList;
            this.mCardInLibList = this.policyCardUser.cardInLibList;
            this.mCardInUseArr = this.policyCardUser.cardInUseArr;
            int tCardNum = Mathf.Max(1, World.instance.policyCenterWe.unitList.Count);
            this.mCardInUseContArr.Clear();
            float fCardGapX = 121f;
            // Slots run right to left, 121 apart, centred on a five-slot layout. With 5 units the
            // slots sit at 266, 145, 24, -97 and -218; with 3 units fLastCardX is 266 - 2*121*0.5
            // = 145, giving 145, 24 and -97; with 1 unit the single slot sits at 24.
            float fLastCardX = 266f - (((5 - tCardNum) * fCardGapX) * 0.5f);
            for (int idx = 0; idx < tCardNum; idx++)
            {
                RgContainer cardCont = RgCreator.CreateContainer(this.cardCont, "tCardCont", fLastCardX - (fCardGapX * idx), -210f, 0, 0f);
                this.mCardInUseContArr.Add(cardCont);
            }
        }

        /// <summary>
        /// After a delay of 1, repacks only the slots that still hold a child, using the same
        /// centring formula as InitCard. Empty slots keep their old position.
        /// </summary>
        public void ResetMenuSkill()
        {
            UtilG.Log("ResetMenuSkill--------------------------------");
            this.RegisterDelay(delegate {
                int tCardNum = Mathf.Max(1, World.instance.policyCenterWe.unitList.Count);
                int excardNum = 0;
                for (int idx = 0; idx < this.mCardInUseContArr.Count; idx++)
                {
                    if (((this.mCardInUseContArr[idx] != null) && (this.mCardInUseContArr[idx].tf != null)) && (this.mCardInUseContArr[idx].tf.childCount > 0))
                    {
                        excardNum++;
                    }
                }
                float fCardGapX = 121f;
                // With 2 occupied slots: 266 - 3*121*0.5 = 84.5, so they land at 84.5 and -36.5 in
                // their original order.
                float fLastCardX = 266f - (((5 - excardNum) * fCardGapX) * 0.5f);
                int tIdx = -1;
                for (int idx = 0; idx < this.mCardInUseContArr.Count; idx++)
                {
                    if (((this.mCardInUseContArr[idx] != null) && (this.mCardInUseContArr[idx].tf != null)) && (this.mCardInUseContArr[idx].tf.childCount > 0))
                    {
                        // tIdx counts only occupied slots, so gaps left by empty slots close up.
                        tIdx++;
                        this.mCardInUseContArr[idx].X = fLastCardX - (fCardGapX * tIdx);
                    }
                }
            }, 1f);
        }

        /// <summary>
        /// Only one card description exists at a time: showing a new one destroys the old one, and
        /// hiding just destroys it.
        /// </summary>
        public void UpdateCardDesc(UCard _uCard, bool _show)
        {
            if (_show)
            {
                this.subDescCont = UtilG.Destory<RgContainer>(this.subDescCont);
                float subDescX = _uCard.parentView.X + 129f;
                float subDescY = _uCard.parentView.Y + 168f;
                // Descriptions that would start right of x 160 are pulled back to 160 + (2 -
                // idxInMenu)*30. A card with idxInMenu 0 gets x 220; one with idxInMenu 4 gets x
                // 100.
                if (subDescX > 160f)
                {
                    subDescX = 160 + ((2 - _uCard.idxInMenu) * 30);
                }
                this.subDescCont = RgCreator.CreateContainer(this.cont, "SubDescCont", subDescX, subDescY, 2, 0f);
                this.ShowSkillDesc(_uCard.dSkill.rdSkill, this.subDescCont);
            }
            else
            {
                this.subDescCont = UtilG.Destory<RgContainer>(this.subDescCont);
            }
        }

        /// <summary>
        /// Draws a skill tooltip into the given container: a title, a wrapped description, and a
        /// row of keyword chips for the description keys that have a style.
        /// </summary>
        private void ShowSkillDesc(RDSkill _rdSkill, RgContainer _cont)
        {
            RgSprite bg = RgCreator.CreateSprite(_cont, "externalNGUI/Atlas/Fight/Fight", "skill_desc_bg", -83f, 42f, 0x33, UIWidget.Pivot.TopLeft, 0f);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            RgLabel title = RgCreator.CreateText(_cont, _rdSkill.name, -23.3f, 19f, 0x35, 20, UIWidget.Pivot.Center, 0f, 0xfaecbbffu);
            title.SetMaxWidthAndHeight(110, 0x18);
            title.SetColor(0xf39700ffu);
            title.SetShadow(0xffu, 1f, 1f);
            title.FontStyle = FontStyle.Bold;
            RgLabel description = RgCreator.CreateText(_cont, string.Empty, -57f, -13f, 0x35, 20, UIWidget.Pivot.TopLeft, 0f, 0xfaecbbffu);
            description.FontSize = 20;
            description.SetMaxWidth(230);
            description.SetSpacling(1, 1);
            description.Text = _rdSkill.desc.Trim();
            description.SetShadow(0xffu, 1f, 1f);
            // Background height follows the wrapped text: 65 plus the description label height, so
            // it must be set after Text.
            bg.SetWH(270f, 65f + description.Height);
            List<int> arr = new List<int>();
            arr = _rdSkill.SkillBuffStyle();
            Dictionary<int, uint> dictionary = new Dictionary<int, uint> {
                { 
                    1,
                    2127492351u
                },
                { 
                    2,
                    2499060991u
                },
                { 
                    3,
                    3638089983u
                },
                { 
                    4,
                    4284743679u
                }
            };
            Dictionary<int, uint> tColors = dictionary;
            // Chips are drawn only if the skill reports any buff styles. Each description key is
            // then styled on its own, and keys with style 0 or outside 1..4 are skipped.
            if ((arr != null) && (arr.Count > 0))
            {
                int pos = 0;
                for (int i = 0; i < _rdSkill.descKeys.Length; i++)
                {
                    int stype = _rdSkill.BuffStyleStr(_rdSkill.descKeys[i]);
                    if (stype != 0)
                    {
                        if ((stype >= 1) && (stype <= 4))
                        {
                            // pos counts only drawn chips, so skipped keys leave no gap. Chip 0 is
                            // centred around x 96 and chip 1 around 190: the background starts 30
                            // left of that point, the icon 41 left and the text 16 left.
                            float tX = 0x60 + (pos * 0x5e);
                            float tY = 51f;
                            RgSprite styleBg = RgCreator.CreateSprite(_cont, "externalNGUI/Atlas/Fight/Fight", "skill_desc_key", tX - 30f, tY, 0x33, UIWidget.Pivot.Left, 0f);
                            RgSprite styleIcon = RgCreator.CreateSprite(_cont, "externalNGUI/Atlas/Fight/Fight", "skill _style_" + stype, tX - 41f, tY, 0x34, UIWidget.Pivot.Center, 0f);
                            RgLabel stypeLabel = RgCreator.CreateText(_cont, _rdSkill.descKeys[i] + string.Empty, tX - 16f, tY, 0x35, 0x18, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                            stypeLabel.FontSize = 0x15;
                            // Text colour is looked up by style number in the four-entry table
                            // above; stype is already limited to 1..4, so the lookup always finds
                            // a key.
                            stypeLabel.SetColor(tColors[stype]);
                            stypeLabel.SetShadow(0xffu, 1f, 1f);
                            styleBg.SetStyle(UIBasicSprite.Type.Sliced);
                            // Chip background fits the label plus 20, so it is sized after the
                            // label text is set.
                            styleBg.SetWH(stypeLabel.Width + 20f, 37f);
                            pos++;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Shows progress as "current/total", for example 2 and 5 give "2/5". It does nothing if
        /// the label is missing or its Text is null.
        /// </summary>
        public void UpdateMapProgressFlag(int _current, int _total)
        {
            if ((this.mProgress != null) && (this.mProgress.Text != null))
            {
                this.mProgress.Text = string.Empty + _current + "/" + _total;
            }
        }

        /// <summary>
        /// A non-empty string shows the tip with that text, while null or empty hides it. Nothing
        /// happens if the label's transform is gone.
        /// </summary>
        public void UpdateTimeOutTip(string _str)
        {
            if ((this.mTimeOutTip != null) && (this.mTimeOutTip.tf != null))
            {
                if (!string.IsNullOrEmpty(_str))
                {
                    this.mTimeOutTip.active = true;
                    this.mTimeOutTip.Text = _str;
                }
                else
                {
                    this.mTimeOutTip.Text = _str;
                    this.mTimeOutTip.active = false;
                }
            }
        }

        /// <summary>
        /// The first call hides the map progress and the top corner panels and builds the boss bar;
        /// later calls only resize it. _rate scales the full width, so 0..1 maps to empty..full.
        /// </summary>
        public void UpdateBossBlood(Unit _unit, float _rate)
        {
            if ((this.mapCont != null) && (this.mapCont.tf != null))
            {
                this.mapCont.active = false;
            }
            // Full bar width is the screen width minus 50. For an app width of 1136 that is 1086,
            // and a _rate of 0.5 gives 543.
            float tAppBarMaxWidth = Cf.screenToAppWidth - 50f;
            if (this.bossBloodCont == null)
            {
                this.bossBloodCont = RgCreator.CreateContainer(this, "BossBloodCont", 0f, 0f, -10, 0f);
                this.bossBloodSubCont = RgCreator.CreateContainer(this.bossBloodCont, "bossBloodSubCont", 0f, 0f, 0, 0f);
                this.bossBloodBuffCont = RgCreator.CreateContainer(this.bossBloodCont, "bossBloodBuffCont", -420f, 240f, 0, 0f);
                this.bossBloodFloatCont = RgCreator.CreateContainer(this.bossBloodCont, "bossBloodFloatCont", 0f, 200f, 0, 0f);
                RgSprite boss_flag = RgCreator.CreateSprite(this.bossBloodSubCont, "externalNGUI/Atlas/Fight/Fight", "boss_flag", -473.7f, 311f, 4, UIWidget.Pivot.TopLeft, 0f);
                boss_flag.RegulateAdapter(UIWidget.Pivot.TopLeft);
                RgSprite boss_bar_mask = RgCreator.CreateSprite(this.bossBloodSubCont, "externalNGUI/Atlas/Fight/Fight", "boss_bar_mask", -470f, 311f, 1, UIWidget.Pivot.TopLeft, 0f);
                boss_bar_mask.SetStyle(UIBasicSprite.Type.Sliced);
                boss_bar_mask.SetWH(Cf.screenToAppWidth - 10f, 37f);
                boss_bar_mask.RegulateAdapter(UIWidget.Pivot.TopLeft);
                KeyValuePair<string, string> tBossIcon = UtilItem.GetElementIconSmallNew(_unit.dUnit.rdunit.element, true);
                RgSprite elela = RgCreator.CreateSprite(this.bossBloodSubCont, tBossIcon.Value, tBossIcon.Key, 438.5f, 312f, 4, UIWidget.Pivot.TopLeft, 0f);
                elela.SetWH(40f, 36f);
                elela.RegulateAdapter(UIWidget.Pivot.TopRight);
                // Trailing bar at alpha 0.4, one depth below the main bar; it lags behind to show
                // recently lost health.
                this.mBossBloodTweenBar = RgCreator.CreateSprite(this.bossBloodSubCont, "externalNGUI/Atlas/Fight/Fight", "boss_bar_red", -450f, 301f, 2, UIWidget.Pivot.TopLeft, 0f);
                this.mBossBloodTweenBar.SetStyle(UIBasicSprite.Type.Sliced);
                this.mBossBloodTweenBar.SetWH(tAppBarMaxWidth, 15f);
                this.mBossBloodTweenBar.SetAlpha(0.4f);
                this.mBossBloodTweenBar.RegulateAdapter(UIWidget.Pivot.TopLeft);
                this.mBossBloodBar = RgCreator.CreateSprite(this.bossBloodSubCont, "externalNGUI/Atlas/Fight/Fight", "boss_bar_red", -450f, 301f, 3, UIWidget.Pivot.TopLeft, 0f);
                this.mBossBloodBar.SetStyle(UIBasicSprite.Type.Sliced);
                // Starting width is replaced by the rate-based width on the first update below.
                this.mBossBloodBar.SetWH(tAppBarMaxWidth - 50f, 15f);
                this.mBossBloodBar.RegulateAdapter(UIWidget.Pivot.TopLeft);
                this.leftTopCont.active = false;
                this.rightTopCont.active = false;
            }
            float tAppCurrentBarWidth = tAppBarMaxWidth * _rate;
            // Main bar jumps straight to the new width, while the trailing bar eases to the same
            // width over 0.5, leaving a fading strip for the damage just taken.
            this.mBossBloodBar.Width = tAppCurrentBarWidth;
            // Width is truncated to an int for the tween target.
            TweenWidth fWidthTween = this.mBossBloodTweenBar.SetTweenTowardWidth((int) tAppCurrentBarWidth, 0.5f, UITweener.Style.Once);
            fWidthTween.method = UITweener.Method.EaseOut;
            // Each update also shakes the whole boss bar group.
            UtilUI.SetShakeEffectWithAtten2(this.bossBloodSubCont, 10f, 16f, 5.2f, 8f);
        }

        /// <summary>
        /// Toggles every HUD button control that exists. Each one is null-checked because speed,
        /// auto, help and the MoShenWake countdown are built only on some paths. The pause and auto
        /// containers themselves are not toggled, only their sprites.
        /// </summary>
        public void SetBtnShow(bool _show)
        {
            if (this.mButtonPauseBg != null)
            {
                this.mButtonPauseBg.active = _show;
            }
            if (this.mButtonPause != null)
            {
                this.mButtonPause.active = _show;
            }
            if (this.mButtonAutoBg != null)
            {
                this.mButtonAutoBg.active = _show;
            }
            if (this.mButtonAuto != null)
            {
                this.mButtonAuto.active = _show;
            }
            if (this.mButtonHelpBg != null)
            {
                this.mButtonHelpBg.active = _show;
            }
            if (this.mButtonHelp != null)
            {
                this.mButtonHelp.active = _show;
            }
            if (this.mSpeedUpCont != null)
            {
                this.mSpeedUpCont.active = _show;
            }
            if (this.mMoShenWakeTimeCont != null)
            {
                this.mMoShenWakeTimeCont.active = _show;
            }
        }

        /// <summary>
        /// Not built in MoShenWake mode. In guide step twenty-four it is built only on level
        /// 100201. The current timeScale becomes the base that speed choices multiply.
        /// </summary>
        private void SetSpeedUpBtn()
        {
            if (Dt.inst.mapOrCity != Cf.MapOrCityEnum.MoShenWake)
            {
                if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_four))
                {
                    if (UtilValueClass.tLevel.id != 100201)
                    {
                        return;
                    }
                }
                Debug.Log("Time.timeScale===========================" + Time.timeScale + "--------------Time.fixedDeltaTime--------------" + Time.fixedDeltaTime);
                this.mCachedTimeScaleWhenSpeedUp = Time.timeScale;
                this.mSpeedUpCont = RgCreator.CreateContainer(this.infoCont, "mSpeedUpCont", -440f, -100f, 0, 0f);
                // Saved speed is kept per player under "<id>fight_speed". An empty or "1" value
                // leaves Cf.FIGHT_SPEETUP_NUM and timeScale as they are.
                string tFightSpeedGet = PlayerPrefs.GetString(Dt.inst.dCub.i + "fight_speed");
                Debug.Log("tFightSpeedGet===========================" + tFightSpeedGet);
                if ((tFightSpeedGet != "1") && !string.IsNullOrEmpty(tFightSpeedGet))
                {
                    // The saved text goes through float.Parse, so it has to be a number string
                    // such as "2" or "3".
                    Cf.FIGHT_SPEETUP_NUM = float.Parse(tFightSpeedGet);
                    Time.timeScale = this.mCachedTimeScaleWhenSpeedUp * Cf.FIGHT_SPEETUP_NUM;
                    // fixedDeltaTime scales with timeScale at 0.02 per unit, so physics steps stay
                    // in step with the sped-up game: speed 2 on a base of 1 gives timeScale 2 and
                    // fixedDeltaTime 0.04.
                    Time.fixedDeltaTime = Time.timeScale * 0.02f;
                }
                RgSprite mButtonSpeedUpBg = RgCreator.CreateSprite(this.mSpeedUpCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_bg_white", 0f, -20f, 1, UIWidget.Pivot.Center, 0f);
                mButtonSpeedUpBg.SetWHScale(1.2f);
                this.mSpeedUpBtnText = RgCreator.CreateText(this.mSpeedUpCont, "x" + Cf.FIGHT_SPEETUP_NUM, 0f, -20f, 0x15, 0x12, UIWidget.Pivot.Center, 0f, 0xfaecbbffu);
                mButtonSpeedUpBg.GetEventLis(true, false, null).onClick += go => {
                    // Cycles 1 to 2 to 3 and back to 1. Any other value, such as one loaded from
                    // storage, resets to 1.
                    if (Cf.FIGHT_SPEETUP_NUM == 1f)
                    {
                        Cf.FIGHT_SPEETUP_NUM = 2f;
                    }
                    else if (Cf.FIGHT_SPEETUP_NUM == 2f)
                    {
                        Cf.FIGHT_SPEETUP_NUM = 3f;
                    }
                    else
                    {
                        Cf.FIGHT_SPEETUP_NUM = 1f;
                    }
                    PlayerPrefs.SetString(Dt.inst.dCub.i + "fight_speed", Cf.FIGHT_SPEETUP_NUM + string.Empty);
                    Time.timeScale = this.mCachedTimeScaleWhenSpeedUp * Cf.FIGHT_SPEETUP_NUM;
                    Time.fixedDeltaTime = Time.timeScale * 0.02f;
                    this.mSpeedUpBtnText.Text = "x" + Cf.FIGHT_SPEETUP_NUM;
                    Debug.Log("Time.timeScale===========================" + Time.timeScale);
                };
            }
        }

        /// <summary>
        /// Builds the pause button once, then on every call sets its opacity: fully opaque while
        /// paused, half transparent otherwise. SetPauseNextState calls it again to refresh.
        /// </summary>
        private void SetPauseBtn()
        {
            if (this.mPauseCont == null)
            {
                this.mPauseCont = RgCreator.CreateContainer(this.infoCont, "mPauseCont", -440f, -275f, 0, 0f);
                this.mButtonPauseBg = RgCreator.CreateSprite(this.mPauseCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_bg_white", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
                this.mButtonPauseBg.SetWHScale(1.2f);
                this.mButtonPause = RgCreator.CreateSprite(this.mPauseCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_pause", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
                this.mButtonPause.SetWHScale(1.2f);
                this.mButtonPauseBg.GetEventLis(true, false, null).onClick += go => {
                    // If time is already stopped by something other than this button, a prompt is
                    // shown instead of toggling the pause state.
                    if (Time.timeScale == 0f)
                    {
                        UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 0x4b0, new object[0]), 10, 0f);
                    }
                    else
                    {
                        this.SetPauseNextState();
                    }
                };
            }
            if (this.mIsPaused)
            {
                this.mButtonPause.SetAlpha(1f);
                this.mButtonPauseBg.SetAlpha(1f);
            }
            else
            {
                this.mButtonPause.SetAlpha(0.5f);
                this.mButtonPauseBg.SetAlpha(0.5f);
            }
        }

        /// <summary>
        /// Order matters when pausing: the current timeScale, speed multiplier included, is cached
        /// before being zeroed, and resuming restores that cached value. Pausing also opens the
        /// fight settings window through mRt, and resuming closes it.
        /// </summary>
        public void SetPauseNextState()
        {
            this.mIsPaused = !this.mIsPaused;
            if (this.mIsPaused)
            {
                this.mRt.UpdateWinFightSet();
                this.mCachedTimeScaleWhenPause = Time.timeScale;
                Time.timeScale = 0f;
            }
            else
            {
                this.mRt.RemoveWinFightSet();
                Time.timeScale = this.mCachedTimeScaleWhenPause;
            }
            this.SetPauseBtn();
        }

        /// <summary>
        /// Stops time or sets it to exactly 1. It does not touch mIsPaused, the pause button or any
        /// cached speed, so resuming here drops a speed multiplier back to 1.
        /// </summary>
        public void SetGuideFightGamePause(bool _isbool)
        {
            if (_isbool)
            {
                Time.timeScale = 0f;
            }
            else
            {
                UtilG.Log("mIsPaused=========设置新手引导战斗暂停和继续游戏=========" + this.mIsPaused);
                Time.timeScale = 1f;
            }
        }

        /// <summary>
        /// Builds the help button once and sets its opacity from mIsHelp. Each click flips mIsHelp,
        /// slides both top panels over 0.2 (to x 0 when shown, or 200 right and 200 left when
        /// hidden), then calls this method again to refresh the opacity.
        /// </summary>
        private void SetBtnHelp()
        {
            if (this.mButtonHelp == null)
            {
                this.mButtonHelpBg = RgCreator.CreateSprite(this.infoCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_bg_white", -445f, -214f, 1, UIWidget.Pivot.Center, 0f);
                this.mButtonHelp = RgCreator.CreateSprite(this.infoCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_help", -445f, -214f, 2, UIWidget.Pivot.Center, 0f);
                this.mButtonHelpBg.GetEventLis(true, false, null).onClick += go => {
                    this.mIsHelp = !this.mIsHelp;
                    if (this.mIsHelp)
                    {
                        this.rightTopCont.SetTweenTowardPos(0f, this.rightTopCont.Y, 0.2f, UITweener.Style.Once);
                        this.leftTopCont.SetTweenTowardPos(0f, this.leftTopCont.Y, 0.2f, UITweener.Style.Once);
                    }
                    else
                    {
                        this.rightTopCont.SetTweenTowardPos(200f, this.rightTopCont.Y, 0.2f, UITweener.Style.Once);
                        this.leftTopCont.SetTweenTowardPos(-200f, this.leftTopCont.Y, 0.2f, UITweener.Style.Once);
                    }
                    this.SetBtnHelp();
                };
            }
            if (this.mIsHelp)
            {
                this.mButtonHelp.SetAlpha(1f);
                this.mButtonHelpBg.SetAlpha(1f);
            }
            else
            {
                this.mButtonHelp.SetAlpha(0.5f);
                this.mButtonHelpBg.SetAlpha(0.5f);
            }
        }

        /// <summary>
        /// Same guide gate as the speed button. AddCont calls this before InitCard, so the first
        /// call sees no policyCardUser and uses the saved value instead.
        /// </summary>
        public void SetGameAuto()
        {
            if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_four))
            {
                if (UtilValueClass.tLevel.id != 100201)
                {
                    return;
                }
            }
            if (this.mAutoCont == null)
            {
                this.mAutoCont = RgCreator.CreateContainer(this.infoCont, "mAtuoCont", -440f, -200f, 0, 0f);
                this.mButtonAutoBg = RgCreator.CreateSprite(this.mAutoCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_bg_white", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
                this.mButtonAutoBg.SetWHScale(1.2f);
                this.mButtonAuto = RgCreator.CreateSprite(this.mAutoCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_zidong", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
                this.mButtonAuto.SetWHScale(1.2f);
                this.mButtonAutoBg.GetEventLis(true, false, null).onClick += go => {
                    // Each click flips policyCardUser.usable, shows a tip over the button, and
                    // saves "1" for usable or "0" for not usable under "<id>atuo_fight".
                    // Dt.inst.cachedFightAutoState receives the inverse of usable.
                    this.policyCardUser.usable = !this.policyCardUser.usable;
                    UWinTool.ShowTextTip(this.mAutoCont, this.policyCardUser.usable ? Lang.inst().Get(2, 0x2dd, new object[0]) : Lang.inst().Get(2, 0x2de, new object[0]), 0f, 119f, 10);
                    if (this.policyCardUser.usable)
                    {
                        PlayerPrefs.SetString(Dt.inst.dCub.i + "atuo_fight", "1");
                    }
                    else
                    {
                        PlayerPrefs.SetString(Dt.inst.dCub.i + "atuo_fight", "0");
                    }
                    Dt.inst.cachedFightAutoState = !this.policyCardUser.usable;
                    this.SetGameAuto();
                };
            }
            // Button is fully opaque when usable is false. Before policyCardUser is bound, it is
            // fully opaque when the saved value is "0", which is what the click handler writes for
            // usable false; every other case is half transparent.
            if ((this.policyCardUser != null) && !this.policyCardUser.usable)
            {
                this.mButtonAuto.SetAlpha(1f);
                this.mButtonAutoBg.SetAlpha(1f);
            }
            else if (this.policyCardUser == null)
            {
                bool tIsStartAuto = false;
                string tAutoFightState = PlayerPrefs.GetString(Dt.inst.dCub.i + "atuo_fight");
                if (tAutoFightState != "0")
                {
                    tIsStartAuto = false;
                }
                else
                {
                    tIsStartAuto = true;
                }
                if (tIsStartAuto)
                {
                    this.mButtonAuto.SetAlpha(1f);
                    this.mButtonAutoBg.SetAlpha(1f);
                }
                else
                {
                    this.mButtonAuto.SetAlpha(0.5f);
                    this.mButtonAutoBg.SetAlpha(0.5f);
                }
            }
            else
            {
                this.mButtonAuto.SetAlpha(0.5f);
                this.mButtonAutoBg.SetAlpha(0.5f);
            }
        }

        /// <summary>
        /// Keeps a set of cards asking for the cover; adding a card twice or removing an absent one
        /// changes nothing. The dimming sprite, 20 larger than the screen, is created on first need
        /// and then only shown or hidden, staying visible while any card remains in the set.
        /// </summary>
        public void SetCover(UCard _ucard, bool _show)
        {
            if (_show)
            {
                if (!this.mCachedListForCover.Contains(_ucard))
                {
                    this.mCachedListForCover.Add(_ucard);
                }
            }
            else if (this.mCachedListForCover.Contains(_ucard))
            {
                this.mCachedListForCover.Remove(_ucard);
            }
            if (this.mCachedListForCover.Count > 0)
            {
                if (this.mCoverByThrow == null)
                {
                    this.mCoverByThrow = RgCreator.CreateSprite(this, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
                    this.mCoverByThrow.SetStyle(UIBasicSprite.Type.Sliced);
                    this.mCoverByThrow.SetWH(Cf.screenToAppWidth + 20f, Cf.screenToAppHeight + 20f);
                    this.mCoverByThrow.SetColor(0x33u);
                    this.mCoverByThrow.GetCollider();
                }
                else
                {
                    this.mCoverByThrow.active = true;
                }
            }
            else if (this.mCoverByThrow != null)
            {
                this.mCoverByThrow.active = false;
            }
        }

        /// <summary>
        /// Each pip below floor(_current) is lit, each remaining pip below _total shows an empty
        /// frame, and the rest are hidden. With _current 3.7 and _total 6, pips 0-2 are lit, 3-5
        /// are empty frames, and 6-14 are hidden.
        /// </summary>
        public void UpdatePower(float _current, float _total)
        {
            int tCount = 0;
            int tMaxBar = 0;
            for (int i = 0; i < this.mPointList.Count; i++)
            {
                if (i < Mathf.FloorToInt(_current))
                {
                    if (this.mPointList != null)
                    {
                        this.mPointList[i].cont.active = true;
                        this.mPointList[i].ShowPoint(true);
                        tCount++;
                    }
                }
                else if (i < _total)
                {
                    if (this.mPointList != null)
                    {
                        this.mPointList[i].cont.active = true;
                        this.mPointList[i].ShowPoint(false);
                        tMaxBar++;
                    }
                }
                else if (this.mPointList != null)
                {
                    this.mPointList[i].ShowPoint(false);
                    this.mPointList[i].cont.active = false;
                }
            }
            // Effects play only when the whole-number part rises, and only on the newly filled
            // pips. Going from 2.4 to 4.1 plays pips 2 and 3. When lastLeftPointNum is 0 no effect
            // plays, so the first fill is silent.
            if (Mathf.FloorToInt(this.lastLeftPointNum) != Mathf.FloorToInt(_current))
            {
                if (Mathf.FloorToInt(this.lastLeftPointNum) < Mathf.FloorToInt(_current))
                {
                    for (int j = Mathf.FloorToInt(this.lastLeftPointNum); j < Mathf.FloorToInt(_current); j++)
                    {
                        if (((this.lastLeftPointNum > 0f) && (this.mPointList != null)) && ((this.mPointList.Count - 1) >= j))
                        {
                            this.mPointList[j].PlayEffect();
                        }
                    }
                }
                // Updated only when the whole part changes, so a rise from 2.1 to 2.9 leaves 2.1
                // stored.
                this.lastLeftPointNum = _current;
            }
        }

        /// <summary>
        /// Shows a unit portrait with a particle effect in one of three fixed slots per side; _bool
        /// true means the left side. The effect removes itself after tTimesTwo + 1 plus tTimesTwo.
        /// At speed 2, tTimesTwo is 0.25, for a total life of 1.5.
        /// </summary>
        public void UpdateFightSkill(RDUnit _unit, bool _bool)
        {
            RgContainer tCont = null;
            KeyValuePair<string, string> tImgInfo = UtilItem.GetUnitTeamImgInfo(_unit);
            float tTimesTwo = 0.5f / Cf.FIGHT_SPEETUP_NUM;
            RgTexture tItemFg = null;
            GameObject tPt = null;
            int fixedBarNum = 3;
            int fixedId = -1;
            if (_bool)
            {
                // First free slot among 0..2 wins.
                for (int i = 0; i < fixedBarNum; i++)
                {
                    if (!this.mFightSayLeftLocationContList.ContainsKey(i))
                    {
                        fixedId = i;
                        break;
                    }
                }
                // All three slots are busy. The ids are collected in slot order, and the position
                // of the smallest id is the slot holding the oldest effect. That effect is
                // removed, which also frees its slot entry.
                if (fixedId == -1)
                {
                    List<int> tIndexList = new List<int>();
                    List<int> tIndexListTwo = new List<int>();
                    for (int i = 0; i < fixedBarNum; i++)
                    {
                        if (this.mFightSayLeftLocationContList.ContainsKey(i))
                        {
                            object[] tParams = this.mFightSayLeftLocationContList[i];
                            int tid = (int) tParams[3];
                            tIndexList.Add(tid);
                            tIndexListTwo.Add(tid);
                        }
                    }
                    tIndexList.Sort();
                    for (int j = 0; j < tIndexListTwo.Count; j++)
                    {
                        if (tIndexList[0] == tIndexListTwo[j])
                        {
                            fixedId = j;
                            break;
                        }
                    }
                    if (this.mFightSayLeftLocationContList.ContainsKey(fixedId))
                    {
                        object[] tParams = this.mFightSayLeftLocationContList[fixedId];
                        int tidd = (int) tParams[3];
                        this.RemoveFightSkillEffect(true, tidd);
                    }
                }
                this.mLeftId = fixedId;
                // Left slots sit at x -375 + 94*slot, so slot 2 is at -187. The portrait starts
                // one screen height below the container.
                tCont = RgCreator.CreateContainer(this.mFightSayLeftCont, "tCont", -375 + (0x5e * this.mLeftId), 0f, 0, 0f);
                tItemFg = RgCreator.CreateTexture(tCont, tImgInfo.Value, tImgInfo.Key, 0f, -Cf.screenToAppHeight, 2, UIWidget.Pivot.Center);
                tItemFg.tf.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                tPt = Util3D.PlayParticleEffectAsync(tCont.tf, "Effect/Rg/Prefab/changjingtexiao/zhandoubeijingguangxiao_water", new Vector3(0f, 0f, 0f), -1f, -1f, false);
                UtilG.SetTreeLayer(tPt.transform, "Layer_UI");
                tItemFg.SetTweenPos(0f, Cf.screenToAppHeight, tTimesTwo, UITweener.Style.Once);
                // The id is passed in an object array rather than read from mIndex, which will
                // have moved on by the time the delay fires.
                tCont.RegisterDelay(delegate (object[] _objOne) {
                    tItemFg.SetTweenPos(0f, Cf.screenToAppHeight, tTimesTwo, UITweener.Style.Once);
                    tCont.RegisterDelay(delegate (object[] _objTwo) {
                        int oneIdx = (int) _objTwo[0];
                        this.RemoveFightSkillEffect(true, oneIdx);
                    }, tTimesTwo, _objOne);
                }, tTimesTwo + 1f, new object[] { this.mIndex });
                object[] objParmas = new object[] { tCont, tItemFg, tPt, this.mIndex };
                // The same array is stored under its id and under its slot, so removal by id can
                // also free the slot.
                this.mFightSayLeftContList.Add(this.mIndex, objParmas);
                if (!this.mFightSayLeftLocationContList.ContainsKey(this.mLeftId))
                {
                    this.mFightSayLeftLocationContList.Add(this.mLeftId, objParmas);
                }
                this.mIndex++;
            }
            else
            {
                // Right-side mirror of the slot choice and eviction above.
                for (int i = 0; i < fixedBarNum; i++)
                {
                    if (!this.mFightSayRightLocationContList.ContainsKey(i))
                    {
                        fixedId = i;
                        break;
                    }
                }
                if (fixedId == -1)
                {
                    List<int> tIndexList = new List<int>();
                    List<int> tIndexListTwo = new List<int>();
                    for (int i = 0; i < fixedBarNum; i++)
                    {
                        if (this.mFightSayRightLocationContList.ContainsKey(i))
                        {
                            object[] tParams = this.mFightSayRightLocationContList[i];
                            int tid = (int) tParams[3];
                            tIndexList.Add(tid);
                            tIndexListTwo.Add(tid);
                        }
                    }
                    tIndexList.Sort();
                    for (int j = 0; j < tIndexListTwo.Count; j++)
                    {
                        if (tIndexList[0] == tIndexListTwo[j])
                        {
                            fixedId = j;
                            break;
                        }
                    }
                    if (this.mFightSayRightLocationContList.ContainsKey(fixedId))
                    {
                        object[] tParams = this.mFightSayRightLocationContList[fixedId];
                        int tidd = (int) tParams[3];
                        this.RemoveFightSkillEffect(false, tidd);
                    }
                }
                this.mRightId = fixedId;
                // Right slots sit at x 375 - 94*slot.
                tCont = RgCreator.CreateContainer(this.mFightSayRightCont, "tCont", 0x177 - (0x5e * this.mRightId), 0f, 0, 0f);
                tItemFg = RgCreator.CreateTexture(tCont, tImgInfo.Value, tImgInfo.Key, 0f, -Cf.screenToAppHeight, 2, UIWidget.Pivot.Center);
                tItemFg.tf.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                tPt = Util3D.PlayParticleEffect(tCont.tf, "Effect/Rg/Prefab/changjingtexiao/zhandoubeijingguangxiao_water", new Vector3(0f, 0f, 0f), -1f, -1f, false);
                UtilG.SetTreeLayer(tPt.transform, "Layer_UI");
                tItemFg.SetTweenPos(0f, Cf.screenToAppHeight, tTimesTwo, UITweener.Style.Once);
                tCont.RegisterDelay(delegate (object[] _objOne) {
                    tItemFg.SetTweenPos(0f, Cf.screenToAppHeight, tTimesTwo, UITweener.Style.Once);
                    tCont.RegisterDelay(delegate (object[] _objTwo) {
                        int oneIdx = (int) _objTwo[0];
                        this.RemoveFightSkillEffect(false, oneIdx);
                    }, tTimesTwo, _objOne);
                }, tTimesTwo + 1f, new object[] { this.mIndex });
                object[] objParmas = new object[] { tCont, tItemFg, tPt, this.mIndex };
                this.mFightSayRightContList.Add(this.mIndex, objParmas);
                if (!this.mFightSayRightLocationContList.ContainsKey(this.mRightId))
                {
                    this.mFightSayRightLocationContList.Add(this.mRightId, objParmas);
                }
                this.mIndex++;
            }
        }

        /// <summary>
        /// Destroys the pop-up with this id on the given side if it is still stored. Its slot entry
        /// is cleared afterwards either way, so slot bookkeeping is done even when the container is
        /// already gone.
        /// </summary>
        public void RemoveFightSkillEffect(bool _bool, int _id)
        {
            RgContainer fRemoveCont = null;
            object[] tParams = null;
            if (_bool)
            {
                if (((this.mFightSayLeftContList != null) && (this.mFightSayLeftContList.Count != 0)) && this.mFightSayLeftContList.ContainsKey(_id))
                {
                    tParams = this.mFightSayLeftContList[_id];
                    fRemoveCont = (RgContainer) tParams[0];
                    fRemoveCont = UtilG.Destory<RgContainer>(fRemoveCont);
                    this.mFightSayLeftContList.Remove(_id);
                }
            }
            else if (((this.mFightSayRightContList != null) && (this.mFightSayRightContList.Count != 0)) && this.mFightSayRightContList.ContainsKey(_id))
            {
                tParams = this.mFightSayRightContList[_id];
                fRemoveCont = (RgContainer) tParams[0];
                fRemoveCont = UtilG.Destory<RgContainer>(fRemoveCont);
                this.mFightSayRightContList.Remove(_id);
            }
            this.RemoveFightSkillEffectData(_bool, _id);
        }

        /// <summary>
        /// Finds the slot whose stored array carries this id in element 3 and removes that slot.
        /// Only skill-effect arrays go into the slot dictionaries, so element 3 is the int id
        /// there.
        /// </summary>
        private void RemoveFightSkillEffectData(bool _bool, int _id)
        {
            object[] tParams = null;
            int fKey = 0;
            if (_bool)
            {
                if ((this.mFightSayLeftLocationContList != null) && (this.mFightSayLeftLocationContList.Count != 0))
                {
                    int i = 0;
                    foreach (KeyValuePair<int, object[]> item in this.mFightSayLeftLocationContList)
                    {
                        tParams = item.Value;
                        int id = (int) tParams[3];
                        if (id == _id)
                        {
                            fKey = item.Key;
                            break;
                        }
                        i++;
                    }
                    if (this.mFightSayLeftLocationContList.ContainsKey(fKey))
                    {
                        this.mFightSayLeftLocationContList.Remove(fKey);
                    }
                }
            }
            else if ((this.mFightSayRightLocationContList != null) && (this.mFightSayRightLocationContList.Count != 0))
            {
                int i = 0;
                foreach (KeyValuePair<int, object[]> item in this.mFightSayRightLocationContList)
                {
                    tParams = item.Value;
                    int id = (int) tParams[3];
                    if (id == _id)
                    {
                        fKey = item.Key;
                        break;
                    }
                    i++;
                }
                if (this.mFightSayRightLocationContList.ContainsKey(fKey))
                {
                    this.mFightSayRightLocationContList.Remove(fKey);
                }
            }
        }

        /// <summary>
        /// Shows a speech bubble with a random line: Random.Range(1, 4) yields 1, 2 or 3. Type 1
        /// uses skill lines, type 2 death lines, and any other type shows nothing. Bubbles share
        /// the side dictionaries and mIndex with skill effects.
        /// </summary>
        public void UpdateFightSay(RDUnit _unit, int _type, bool _bool)
        {
            RgContainer fSayCont = null;
            RgSprite fBgFg = null;
            RgTexture fHeadFg = null;
            KeyValuePair<string, string> tHeadIcon = UtilItem.GetUIHeadInfo(_unit);
            string tLabelSkillStr = string.Empty;
            int tRandNum = UnityEngine.Random.Range(1, 4);
            FightSayItem tTextData = RDUnitFightSay.GetUnitFightSayData(_unit.kindId);
            float tTime = 1.7f;
            float tX = 0.2f;
            if (_type == 1)
            {
                if (tRandNum == 1)
                {
                    tLabelSkillStr = tTextData.skillSay1;
                }
                else if (tRandNum == 2)
                {
                    tLabelSkillStr = tTextData.skillSay2;
                }
                else if (tRandNum == 3)
                {
                    tLabelSkillStr = tTextData.skillSay3;
                }
                if (_bool)
                {
                    // Rows cycle 0, 1, 2, 0. Left rows sit at y 180, 90 and 0. UpdateFightSkill
                    // also writes mLeftId, so a skill effect changes which row the next bubble
                    // uses.
                    if (this.mLeftId > 2)
                    {
                        this.mLeftId = 0;
                    }
                    // Bubble starts at x -725 and slides 300 toward the centre over 0.2.
                    fSayCont = RgCreator.CreateContainer(this.mFightSayLeftCont, "tCont", -725f, (float) (180 - (90 * this.mLeftId)), 0, 0f);
                    fHeadFg = RgCreator.CreateTexture(fSayCont, tHeadIcon.Value, tHeadIcon.Key, 0f, -42f, 4, UIWidget.Pivot.Bottom);
                    fHeadFg.SetScale(0.8f);
                    fBgFg = RgCreator.CreateSprite(fSayCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -9f, 0f, 1, UIWidget.Pivot.Left, 0f);
                    fBgFg.SetStyle(UIBasicSprite.Type.Sliced);
                    fBgFg.SetWH(200f, 76f);
                    RgLabel label = RgCreator.CreateText(fSayCont, tLabelSkillStr, 39f, 0f, 7, 20, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                    label.SetMaxWidth(0x91);
                    object[] messageObj = new object[] { fSayCont, fHeadFg, fBgFg, label };
                    this.mFightSayLeftContList.Add(this.mIndex, messageObj);
                    // Fading starts after 1.7; the id is passed through the array so the callback
                    // removes this bubble and not a later one.
                    this.mFightSayLeftCont.RegisterDelay(delegate (object[] _obj) {
                        int tidd = (int) _obj[0];
                        this.RemoveFightSayCont(true, tidd);
                    }, tTime, new object[] { this.mIndex });
                    this.mIndex++;
                    fSayCont.SetTweenPos(300f, 0f, tX, UITweener.Style.Once);
                    this.mLeftId++;
                }
                else
                {
                    if (this.mRightId > 2)
                    {
                        this.mRightId = 0;
                    }
                    // Right rows sit at y 155, 65 and -25; the bubble starts at x 585 and slides
                    // 300 left.
                    fSayCont = RgCreator.CreateContainer(this.mFightSayRightCont, "tCont", 585f, (float) (155 - (90 * this.mRightId)), 0, 0f);
                    fHeadFg = RgCreator.CreateTexture(fSayCont, tHeadIcon.Value, tHeadIcon.Key, 0f, -42f, 4, UIWidget.Pivot.Bottom);
                    fHeadFg.SetScale(0.8f);
                    fBgFg = RgCreator.CreateSprite(fSayCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -9f, 0f, 1, UIWidget.Pivot.Left, 0f);
                    fBgFg.SetStyle(UIBasicSprite.Type.Sliced);
                    fBgFg.SetWH(200f, 76f);
                    RgLabel label = RgCreator.CreateText(fSayCont, tLabelSkillStr, 39f, 0f, 7, 20, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                    label.SetMaxWidth(0x91);
                    object[] messageObj = new object[] { fSayCont, fHeadFg, fBgFg, label };
                    this.mFightSayRightContList.Add(this.mIndex, messageObj);
                    this.mFightSayLeftCont.RegisterDelay(delegate (object[] _obj) {
                        int tidd = (int) _obj[0];
                        this.RemoveFightSayCont(false, tidd);
                    }, tTime, new object[] { this.mIndex });
                    this.mIndex++;
                    fSayCont.SetTweenPos(-300f, 0f, tX, UITweener.Style.Once);
                    this.mRightId++;
                }
            }
            else if (_type == 2)
            {
                // Death lines follow the same layout and timing as the skill lines above.
                if (tRandNum == 1)
                {
                    tLabelSkillStr = tTextData.deathSay1;
                }
                else if (tRandNum == 2)
                {
                    tLabelSkillStr = tTextData.deathSay2;
                }
                else if (tRandNum == 3)
                {
                    tLabelSkillStr = tTextData.deathSay3;
                }
                if (_bool)
                {
                    if (this.mLeftId > 2)
                    {
                        this.mLeftId = 0;
                    }
                    fSayCont = RgCreator.CreateContainer(this.mFightSayLeftCont, "tCont", -725f, (float) (180 - (90 * this.mLeftId)), 0, 0f);
                    fHeadFg = RgCreator.CreateTexture(fSayCont, tHeadIcon.Value, tHeadIcon.Key, 0f, -42f, 4, UIWidget.Pivot.Bottom);
                    fHeadFg.SetScale(0.8f);
                    fBgFg = RgCreator.CreateSprite(fSayCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -9f, 0f, 1, UIWidget.Pivot.Left, 0f);
                    fBgFg.SetStyle(UIBasicSprite.Type.Sliced);
                    fBgFg.SetWH(200f, 76f);
                    RgLabel label = RgCreator.CreateText(fSayCont, tLabelSkillStr, 39f, 0f, 7, 20, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                    label.SetMaxWidth(0x91);
                    object[] messageObj = new object[] { fSayCont, fHeadFg, fBgFg, label };
                    this.mFightSayLeftContList.Add(this.mIndex, messageObj);
                    this.mFightSayLeftCont.RegisterDelay(delegate (object[] _obj) {
                        int tidd = (int) _obj[0];
                        this.RemoveFightSayCont(true, tidd);
                    }, tTime, new object[] { this.mIndex });
                    this.mIndex++;
                    fSayCont.SetTweenPos(300f, 0f, tX, UITweener.Style.Once);
                    this.mLeftId++;
                }
                else
                {
                    if (this.mRightId > 2)
                    {
                        this.mRightId = 0;
                    }
                    fSayCont = RgCreator.CreateContainer(this.mFightSayRightCont, "tCont", 585f, (float) (155 - (90 * this.mRightId)), 0, 0f);
                    fHeadFg = RgCreator.CreateTexture(fSayCont, tHeadIcon.Value, tHeadIcon.Key, 0f, -42f, 4, UIWidget.Pivot.Bottom);
                    fHeadFg.SetScale(0.8f);
                    fBgFg = RgCreator.CreateSprite(fSayCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -9f, 0f, 1, UIWidget.Pivot.Left, 0f);
                    fBgFg.SetStyle(UIBasicSprite.Type.Sliced);
                    fBgFg.SetWH(200f, 76f);
                    RgLabel label = RgCreator.CreateText(fSayCont, tLabelSkillStr, 39f, 0f, 7, 20, UIWidget.Pivot.Left, 0f, 0xfaecbbffu);
                    label.SetMaxWidth(0x91);
                    object[] messageObj = new object[] { fSayCont, fHeadFg, fBgFg, label };
                    this.mFightSayRightContList.Add(this.mIndex, messageObj);
                    this.mFightSayRightCont.RegisterDelay(delegate (object[] _obj) {
                        int tidd = (int) _obj[0];
                        this.RemoveFightSayCont(false, tidd);
                    }, tTime, new object[] { this.mIndex });
                    this.mIndex++;
                    fSayCont.SetTweenPos(-300f, 0f, tX, UITweener.Style.Once);
                    this.mRightId++;
                }
            }
        }

        /// <summary>
        /// Fades the head, background and label to 0 over 0.5, then destroys the container and
        /// drops its entry. The entry stays in the dictionary during the fade. Casts assume the
        /// speech-bubble layout of the stored array.
        /// </summary>
        private void RemoveFightSayCont(bool _bool, int _id)
        {
            float tTime = 0.5f;
            RgContainer fRemoveCont = null;
            RgTexture fHeadFg = null;
            RgSprite fBgFg = null;
            RgLabel labelf = null;
            object[] tParams = null;
            if (_bool)
            {
                if (((this.mFightSayLeftContList != null) && (this.mFightSayLeftContList.Count != 0)) && this.mFightSayLeftContList.ContainsKey(_id))
                {
                    tParams = this.mFightSayLeftContList[_id];
                    fRemoveCont = (RgContainer) tParams[0];
                    fHeadFg = (RgTexture) tParams[1];
                    fBgFg = (RgSprite) tParams[2];
                    labelf = (RgLabel) tParams[3];
                    fHeadFg.SetTweenTowardAlpha(0f, tTime, UITweener.Style.Once);
                    fBgFg.SetTweenTowardAlpha(0f, tTime, UITweener.Style.Once);
                    labelf.SetTweenTowardAlpha(0f, tTime, UITweener.Style.Once);
                    this.mFightSayLeftCont.RegisterDelay(delegate (object[] _params) {
                        object[] tObj = _params;
                        RgContainer removeContTwo = (RgContainer) tParams[0];
                        int idd = (int) tObj[1];
                        UtilG.Destory<RgContainer>(removeContTwo);
                        this.mFightSayLeftContList.Remove(idd);
                    }, tTime, new object[] { fRemoveCont, _id });
                }
            }
            else if (((this.mFightSayRightContList != null) && (this.mFightSayRightContList.Count != 0)) && this.mFightSayRightContList.ContainsKey(_id))
            {
                tParams = this.mFightSayRightContList[_id];
                fRemoveCont = (RgContainer) tParams[0];
                fHeadFg = (RgTexture) tParams[1];
                fBgFg = (RgSprite) tParams[2];
                labelf = (RgLabel) tParams[3];
                fHeadFg.SetTweenTowardAlpha(0f, tTime, UITweener.Style.Once);
                fBgFg.SetTweenTowardAlpha(0f, tTime, UITweener.Style.Once);
                labelf.SetTweenTowardAlpha(0f, tTime, UITweener.Style.Once);
                this.mFightSayRightCont.RegisterDelay(delegate (object[] _params) {
                    object[] tObj = _params;
                    RgContainer removeContTwo = (RgContainer) tParams[0];
                    int idd = (int) tObj[1];
                    UtilG.Destory<RgContainer>(removeContTwo);
                    this.mFightSayRightContList.Remove(idd);
                }, tTime, new object[] { fRemoveCont, _id });
            }
        }

        /// <summary>
        /// One power pip: a grey 36 by 36 frame with a 25 by 25 light drawn above it, lit through
        /// ShowPoint.
        /// </summary>
        public class PowerPoint
        {
            public int index;
            public RgContainer parent;
            public Vector2 pos;
            public RgContainer cont;
            private RgSprite frame;
            private RgSprite point;
            private GameObject effect;

            public PowerPoint(RgContainer _parent, Vector2 _pos, int _index)
            {
                this.index = _index;
                this.parent = _parent;
                this.pos = _pos;
                this.Init();
            }

            /// <summary>
            /// Each part is created only if missing, so calling this again does not duplicate
            /// sprites. The light starts hidden.
            /// </summary>
            private void Init()
            {
                if (this.cont == null)
                {
                    this.cont = RgCreator.CreateContainer(this.parent, "cont", this.pos.x, this.pos.y, 0, 0f);
                }
                if (this.frame == null)
                {
                    this.frame = RgCreator.CreateSprite(this.cont, "externalNGUI/Atlas/Fight/Fight", "power_point_grey", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
                    this.frame.SetWH(36f, 36f);
                }
                if (this.point == null)
                {
                    this.point = RgCreator.CreateSprite(this.cont, "externalNGUI/Atlas/Fight/Fight", "power_point_light", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
                    this.point.active = false;
                    this.point.SetWH(25f, 25f);
                }
            }

            public void ShowPoint(bool _show)
            {
                if ((this.point != null) && (this.point.tf != null))
                {
                    this.point.active = _show;
                }
            }

            /// <summary>
            /// The previous burst object is destroyed before a new one is spawned, so at most one
            /// effect per pip is tracked. The new effect and its children are moved to Layer_UI.
            /// </summary>
            public void PlayEffect()
            {
                UnityEngine.Object.Destroy(this.effect);
                this.effect = Util3D.PlayParticleEffect(this.cont.tf, "Effect/Rg/Prefab/tilicaobaodian/tilicaobaodian", new Vector3(0f, 0f, 0f), -1f, -1f, false);
                UtilG.SetTreeLayer(this.effect.transform, "Layer_UI");
            }

            /// <summary>
            /// Moves the pip horizontally, keeping its y and setting local z to 0.
            /// </summary>
            public void ChangePos(float _x)
            {
                this.pos = new Vector2(_x, this.pos.y);
                this.cont.tf.localPosition = new Vector3(this.pos.x, this.pos.y, 0f);
            }
        }
    }
}
