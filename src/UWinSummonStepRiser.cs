/*
 * A staged summon window: it shows a row of featured units, a reward page for each stage of a
 * step-by-step gacha, a summon button and a countdown, all read from Dt.inst.dStageGacha. Init
 * builds the fixed frame once through AddStatic. UpdateContents then fills it and must run after
 * Init, because it writes into labels and sprites that AddStatic creates. The arrow buttons move
 * mCurrStage and redraw the award area, and the summon button sends an HTTP action for
 * mActiveStage. Tapping a unit icon opens a detail panel with a rotatable model, effects, stats,
 * skills and press-and-hold popups, layered above the window by panel depth.
 */
namespace com.rg.VeldeTor
{
    using UnityEngine;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// The window keeps two stage values: mCurrStage is the zero-based index of the page being
    /// viewed in dStageGacha.sts, and mActiveStage is the one-based seq of the stage that can be
    /// summoned now.
    /// </summary>
    public class UWinSummonStepRiser : UWin
    {
        #region - - - 字段 - - -
        //======================
        private UMain mMain;
        /// <summary>
        /// Rebuilt each time UpdateUnitList runs. AddAwards also passes it as the owner for the
        /// long-press tips on reward icons.
        /// </summary>
        private RgContainer mUICont;
        private RgContainer mWinCont;
        private RgContainer mUnitListCont;
        private RgContainer mPetPanelCont;
        private RgContainer mSkillPanel;
        /// <summary>
        /// Holds the wake popup while the wake icon is held down. WakePanel replaces it, and the
        /// press-release handler in PetPanel destroys it.
        /// </summary>
        private RgContainer tWakePanel;
        /// <summary>
        /// The 3D model shown in the pet panel. PetPanel disposes the previous model before it
        /// creates a new one, so only one model exists at a time.
        /// </summary>
        private EPreFightUnit mUnitGo;

        private RgContainer mExtraAwardCont;
        private RgContainer mAwardCont;
        private RgLabel mDescrTxt;
        private RgLabel mPickTimes;
        private RgLabel mSummonBtnWord;
        /// <summary>
        /// Dark overlay drawn above the summon button background. UpdateSummonBtn shows it whenever
        /// the viewed stage cannot be summoned.
        /// </summary>
        private RgSprite mSummonBtnMask;
        private RgLabel mChangeTxt;
        /// <summary>
        /// Check-mark sprite. UpdateExtraAwardCont shows it for stages whose seq is below
        /// mActiveStage.
        /// </summary>
        private RgSprite mRight;
        /// <summary>
        /// Highlight sprite behind the stage title. It is shown only for the active stage, and only
        /// while a summon is allowed.
        /// </summary>
        private RgSprite mLighting;
        private RgSprite mLeftBtn;
        private RgSprite mRightBtn;

        private RgContainer mTimeCountCont;

        /// <summary>
        /// Remaining seconds of the event, copied from etime. In the last day the countdown
        /// callbacks decrement it once per timed update.
        /// </summary>
        private int mSecond;
        /// <summary>
        /// Gacha id sent with the summon request. It is set inside UpdateExtraAwardCont, so it
        /// stays 0 until a stage page has been drawn once.
        /// </summary>
        private int mActId;
        /// <summary>
        /// Zero-based index into dStageGacha.sts. The arrows clamp it to that list's range.
        /// </summary>
        private int mCurrStage;
        /// <summary>
        /// Set to userstage + 1 in UpdateContents, so it compares directly with a stage's one-based
        /// seq.
        /// </summary>
        private int mActiveStage;
        /// <summary>
        /// True only when dStageGacha.istake equals 1.
        /// </summary>
        private bool mIsAbleTake;
        //======================

        private int mCurrShowStage = -1;
        /// <summary>
        /// Format string for the stage title. It is loaded when the window object is constructed,
        /// and UpdateExtraAwardCont fills it with the stage number.
        /// </summary>
        private string mStrStage = Lang.inst().Get(2, 1506);
        #endregion

        #region - - - 方法 - - -
        //======================
        public UWinSummonStepRiser()
        {

        }

        /// <summary>
        /// Keeps the main controller for later calls such as closing and the rules window, then
        /// builds the static layout.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mMain = _uMain;
            AddStatic();
            
            // The opening effect is applied only if AddStatic produced a container with a
            // transform.
            if (mWinCont != null && mWinCont.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinCont);
            }
        }

        /// <summary>
        /// Builds every part of the window that does not depend on server data. Texts such as the
        /// summon count and price start with placeholder values until UpdateContents overwrites
        /// them. The light rotation is zeroed here, and CloseWin sets it back to (0, 20, 0) when
        /// the window closes.
        /// </summary>
        void AddStatic()
        {
            //==========
            World.mLight.transform.localEulerAngles = new Vector3(0, 0, 0);
            //==========

            mWinCont = UtilG.Destory(mWinCont);
            mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0);
            // Depth 7 puts the window's panel below the pet panel (depth 9) and the skill and wake
            // popups (depth 10).
            mWinCont.SetPanel(false).depth = 7;

            UtilUI.CreateColorCoverLayer(mWinCont);

            //========================================================

            RgSprite tWinBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 238f, -6f, 1, UIWidget.Pivot.Center);
            tWinBg.SetStyle(UIBasicSprite.Type.Sliced);
            tWinBg.SetWH(458, 626);

            RgSprite tBoard = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 239, 188, 2, UIWidget.Pivot.Center);
            tBoard.SetStyle(UIBasicSprite.Type.Sliced);
            tBoard.SetWH(426, 116);

            RgSprite tBoard2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 238, -41, 2, UIWidget.Pivot.Center);
            tBoard2.SetStyle(UIBasicSprite.Type.Sliced);
            tBoard2.SetWH(426, 290);

            RgSprite tNameBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2, UIWidget.Pivot.Center);
            tNameBg.SetStyle(UIBasicSprite.Type.Sliced);
            tNameBg.SetWH(294, 48);

            RgSprite tTitleIcon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "bbktitle", 248, 292, 3, UIWidget.Pivot.Center);
            tTitleIcon.SetScale(0.6f);

            RgLabel tTitleText = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 1504), 238, 245, 12, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            tTitleText.SetColor(Color.white);

            RgSprite tBoardIcon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 238, 242, 3, UIWidget.Pivot.Center);
            tBoardIcon.SetStyle(UIBasicSprite.Type.Sliced);
            tBoardIcon.SetWH(192, 34);

            RgTexture tBg = RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/summon_texture_200011", "summon_texture_200011", -235, 0, 1, UIWidget.Pivot.Center);
            tBg.SetWH(472f, 622f);

            //==============

            mExtraAwardCont = RgCreator.CreateContainer(mWinCont, "mExtraAwardCont", 0f, 0f, 0);

            // The arrow listeners carry a parameter: 1 marks the left arrow, which steps back, and
            // 2 marks the right arrow, which steps forward. OnClickArrow reads this value.
            mLeftBtn = RgCreator.CreateSprite(mExtraAwardCont, "externalNGUI/Atlas/Base/Base", "flag_1", 132, 104, 3, UIWidget.Pivot.Center);
            UIEventListener tLeftSprBtn = mLeftBtn.GetEventLis(true, true);
            tLeftSprBtn.parameter = 1;
            tLeftSprBtn.onClick = OnClickArrow;

            mRightBtn = RgCreator.CreateSprite(mExtraAwardCont, "externalNGUI/Atlas/Base/Base", "flag_1", 346, 104, 3, UIWidget.Pivot.Center);
            // Both arrows use the same sprite. The right one is mirrored horizontally instead of
            // using a separate image.
            mRightBtn.mUISprite.flip = UIBasicSprite.Flip.Horizontally;
            UIEventListener tRightSprBtn = mRightBtn.GetEventLis(true, true);
            tRightSprBtn.parameter = 2;
            tRightSprBtn.onClick = OnClickArrow;

            mRight = RgCreator.CreateSprite(mExtraAwardCont, "externalNGUI/Atlas/Base/Base", "hook_1", 182, 108, 4, UIWidget.Pivot.Center);

            mLighting = RgCreator.CreateSprite(mExtraAwardCont, "externalNGUI/Atlas/Base/Base", "effect_2", 239, 104, 2, UIWidget.Pivot.Center);
            mLighting.SetStyle(UIBasicSprite.Type.Sliced);
            mLighting.SetWH(183, 58);

            RgSprite tStageDescrBg = RgCreator.CreateSprite(mExtraAwardCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 239, 104, 3, UIWidget.Pivot.Center);
            tStageDescrBg.SetStyle(UIBasicSprite.Type.Sliced);
            tStageDescrBg.SetWH(163, 34);

            // mDescrTxt shrinks its font to fit a 435 x 40 box. UpdateContents replaces its text
            // and size when a summon is not allowed.
            mDescrTxt = RgCreator.CreateText(mExtraAwardCont, Lang.inst().Get(2, 1512), 240, 56, 4, 20, UIWidget.Pivot.Center);
            mDescrTxt.SetColor(Color.white);
            mDescrTxt.Overflow = UILabel.Overflow.ShrinkContent;
            mDescrTxt.SetWH(435, 40);

            //==============
            RgContainer tBtnCont = RgCreator.CreateContainer(mWinCont, "tBtnCont", 0f, -20f, 0);

            // This background doubles as the hit area of the summon button, created further below.
            RgSprite tPickTimesBg = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_5", 237, -236, 3);
            tPickTimesBg.SetStyle(UIBasicSprite.Type.Sliced);
            tPickTimesBg.SetWH(426, 85);

            // Shows the summon count from the stage data. Right alignment keeps it next to the
            // static text sprite at x 254.
            mPickTimes = RgCreator.CreateText(tBtnCont, "1000", 204, -216, 5, 28, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            mPickTimes.SetColor(Color.white);
            mPickTimes.SetOutline(0xB435358C, 1f, 1f);
            mPickTimes.SetAlign(UIWidget.Pivot.Right);
            mPickTimes.SetPos(new Vector3(204f, -216f));

            RgSprite tDescrTxt = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "xzhaohuang", 254, -214, 6, UIWidget.Pivot.Center);

            RgSprite gemIcon = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "gem_icon", 200, -252, 6, UIWidget.Pivot.Center);
            gemIcon.SetScale(0.6f);
            mSummonBtnWord = RgCreator.CreateText(tBtnCont, "1000", 254, -254, 5, 27, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            mSummonBtnWord.SetAlign(UIWidget.Pivot.Left);

            //=====
            RgSprite tPressTen = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "btn_3", 237, -236, 4, UIWidget.Pivot.Center);
            tPressTen.SetStyle(UIBasicSprite.Type.Sliced);
            tPressTen.SetWH(426, 90);
            tPressTen.active = false;
            //=====

            UIEventListener tSummonBtn = tPickTimesBg.GetEventLis(false, true);
            // The parameter 10 is stored on the listener, but OnClickSummonBtn does not read it.
            tSummonBtn.parameter = 10;
            tSummonBtn.onClick += OnClickSummonBtn;
            // Shows the pressed overlay while the finger is down and hides it on release.
            tSummonBtn.onPress += delegate(GameObject _obj, bool _press)
            {
                tPressTen.active = _press;
            };

            // Sits at depth 8 above the button at depth 3, so while it is active it covers the
            // button. UpdateSummonBtn toggles it.
            mSummonBtnMask = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_5", 237, -236, 8, UIWidget.Pivot.Center);
            mSummonBtnMask.SetStyle(UIBasicSprite.Type.Sliced);
            mSummonBtnMask.SetWH(426, 85);
            mSummonBtnMask.SetColor(Color.black);
            mSummonBtnMask.SetAlpha(0.6f);
            mSummonBtnMask.GetCollider();

            // The rule button and the question-mark sprite on top of it both open the rules, so a
            // tap on either one works.
            RgSprite tRuleBtn = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_123", -443, 286, 2, UIWidget.Pivot.Center);
            tRuleBtn.GetEventLis(false, true).onClick += OnClickQuestion;
            
            RgSprite tQuestionSpr = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_118", -444, 287, 3, UIWidget.Pivot.Center);
            tQuestionSpr.SetScale(0.6f);
            tQuestionSpr.GetEventLis(false, true).onClick += OnClickQuestion;

            RgSprite tCloseBtn = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "back_btn_1", 418, 284, 2, UIWidget.Pivot.Center);
            UIEventListener tCloseSprBtn = tCloseBtn.GetEventLis(false, true);
            tCloseSprBtn.onClick += CloseWin;
        }

        /// <summary>
        /// Sends the summon request for the active stage, not the stage being viewed. The mask in
        /// UpdateSummonBtn covers the button whenever the two differ.
        /// </summary>
        void OnClickSummonBtn(GameObject _go)
        {
            // Both values are 0 before UpdateContents and UpdateExtraAwardCont have filled them.
            // In that case only a warning is logged and nothing is sent.
            if (mActId == 0 || mActiveStage == 0)
            {
                UtilG.LogWarning("步步高活动ID为0 = " + mActId + "或者抽取步骤为0" + mActiveStage);
                return;
            }
            // Builds the query with mActiveStage as a and mActId as c. For example, stage 3 of
            // gacha 12 gives "&key=u3&a=3&c=12".
            string act = string.Format("&key=u3&a={0}&c={1}", mActiveStage, mActId);
            RgNetwork.SendHttp(mMain, "action", act, 0);
        }

        /// <summary>
        /// Moves the viewed stage one step, clamps it, then refreshes the arrows and the award
        /// page.
        /// </summary>
        void OnClickArrow(GameObject _go)
        {
            // A parameter of 1 means the left arrow and steps back. Any other value steps forward.
            int _isPlus = (int)RgView.GetListener(_go).parameter;
            if (_isPlus == 1)
            {
                mCurrStage--;
            }
            else
            {
                mCurrStage++;
            }

            // Clamps to [0, Count - 1]. For example, with 5 stages, a right click on index 4 gives
            // 5, which is clamped back to 4, so the page does not change.
            if (mCurrStage < 0)
            {
                mCurrStage = 0;
            }
            if (mCurrStage > Dt.inst.dStageGacha.sts.Count - 1)
            {
                mCurrStage = Dt.inst.dStageGacha.sts.Count - 1;
            }

            HandleArrow();

            UpdateExtraAwardCont(mCurrStage);
        }

        /// <summary>
        /// Sets arrow visibility from mCurrStage. Both arrows are shown first, then the left one is
        /// hidden on the first page and the right one on the last page. With a single stage, both
        /// end up hidden.
        /// </summary>
        void HandleArrow()
        {
            if (!mLeftBtn.active) mLeftBtn.active = true;
            if (!mRightBtn.active) mRightBtn.active = true;

            if (mCurrStage <= 0 && mLeftBtn.active)
            {
                mLeftBtn.active = false;
            }
            if (mCurrStage >= Dt.inst.dStageGacha.sts.Count - 1 && mRightBtn.active)
            {
                mRightBtn.active = false;
            }
        }

        /// <summary>
        /// Refreshes the whole window from Dt.inst.dStageGacha. The stage fields and mIsAbleTake
        /// must be set before UpdateExtraAwardCont runs, because that method uses them for the
        /// check mark, the highlight and the summon mask.
        /// </summary>
        public void UpdateContents()
        {
            UpdateUnitList();

            // Opens the viewed page at the user's current stage. mActiveStage is the same stage as
            // a one-based seq: userstage 2 gives index 2 and seq 3.
            mCurrStage = Dt.inst.dStageGacha.userstage;
            mActiveStage = mCurrStage + 1;
            mIsAbleTake = Dt.inst.dStageGacha.istake == 1 ? true : false;
            // When a summon is not allowed, the stage description is replaced by a larger-font
            // notice.
            if (!mIsAbleTake)
            {
                mDescrTxt.FontSize = 25;
                mDescrTxt.Text = Lang.inst().Get(2, 1511);
            }

            // UpdateExtraAwardCont skips the rebuild if this stage is already on screen. A
            // repeated call with an unchanged userstage therefore leaves the award area as it is.
            UpdateExtraAwardCont(mCurrStage);


            HandleArrow();


            UpdateTimeCount();
        }

        /// <summary>
        /// Rebuilds the featured-unit strip from dStageGacha.cts inside a 410 x 130 clipping mask.
        /// Icons are placed 90 apart from x -165, so the fifth icon sits at x 195.
        /// </summary>
        void UpdateUnitList()
        {
            mUnitListCont = UtilG.Destory(mUnitListCont);
            mUnitListCont = RgCreator.CreateContainer(mWinCont, "mUnitListCont", 242f, 181f, 0);

            RgContainer tMask = UtilUI.CreateMask(mUnitListCont, Vector3.zero, new Vector4(0, 0, 410, 130), 8);

            List<PetId> tPetIDList = Dt.inst.dStageGacha.cts;

            for (int i = 0; i < tPetIDList.Count; i++)
            {
                RgContainer tCont = RgCreator.CreateContainer(tMask, "tCont", -165 + i * 90, 0f, 1);
                // tUnit is declared inside the loop body, so each click delegate captures its own
                // unit and opens the panel for that icon.
                RDUnit tUnit = RDUnit.GetBaseByKindId(tPetIDList[i].cid);
                UtilIcon.GetUnitIcon(tUnit, tCont, 0, 0, 1, 1, 1, delegate()
                {
                    PetPanel(tUnit);
                }, false);
            }
        }

        /// <summary>
        /// Opens the detail panel for one unit. It replaces any earlier panel, then adds the name,
        /// element and stars, the 3D model and its effects, stats, skills, the wake icon, a close
        /// button and an evaluate button.
        /// </summary>
        void PetPanel(RDUnit _unit)
        {
            World.mLight.transform.localEulerAngles = Vector3.zero;

            mPetPanelCont = UtilG.Destory(mPetPanelCont);
            mPetPanelCont = RgCreator.CreateContainer(mWinCont, "mPetPanelCont", 0f, 0f, 0);
            mPetPanelCont.SetPanel(false).depth = 9;
            // The cover layer and the collider on the background keep taps from reaching the
            // window underneath while the panel is open.
            UtilUI.CreateCoverLayer(mPetPanelCont);

            RgSprite tPetWinBg = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -14, 0);
            tPetWinBg.SetStyle(UIBasicSprite.Type.Sliced);
            tPetWinBg.SetWH(620, 515);
            tPetWinBg.GetCollider();

            RgSprite tBg = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0, 150, 1);
            tBg.SetStyle(UIBasicSprite.Type.Sliced);
            tBg.SetWH(550, 6);

            RgLabel tNameTxt = RgCreator.CreateText(mPetPanelCont, _unit.name, 0, 185, 1, 28);

            // The element icon is right-aligned 10 units left of the centered name. Using half the
            // name width keeps it beside the name for any name length.
            RgSprite tElem = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement(_unit.element), -10 - tNameTxt.Width / 2, 185, 1, UIWidget.Pivot.Right);

            UWinTool.GetUnitStar(_unit, mPetPanelCont, tNameTxt.Width / 2 + 20, 185, 1, 0, 20);

            if (mUnitGo != null)
            {
                mUnitGo.Dispose();
            }
            // The model is tilted 10 degrees on X and starts in its idle animation. Any previous
            // model is disposed first so drags rotate only the current one.
            mUnitGo = EPreFightUnit.Create(new Vector3(0, -180, 0), this, mPetPanelCont, _unit, true);
            mUnitGo.SetIdleAnim();
            mUnitGo.tf.localEulerAngles = new Vector3(-10, 0, 0);
            RgSprite shadow = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "ShadowPlanTex", 0, -170, 5);
            shadow.SetWH(180, 64);

            //加特效
            AddPetEffect(mPetPanelCont, _unit);

            // A nearly transparent 300 x 300 sprite in front of the model catches drags and
            // forwards them to UnitRoation.
            RgSprite tBgHitLayer = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, -33f, 20);
            tBgHitLayer.SetWH(300, 300);
            tBgHitLayer.SetAlpha(0.005f);
            UIEventListener tBtnOnDrag = tBgHitLayer.GetEventLis(false, false);
            tBtnOnDrag.onDrag += UnitRoation;

            UnitProperty(_unit, mPetPanelCont);
            UnitSkill(_unit, mPetPanelCont);

            RgContainer tBtnCont = RgCreator.CreateContainer(mPetPanelCont, "tItem", 232, 92.5f, 0);

            UtilIcon.GetUnitIconImage(_unit, tBtnCont, 0, 0, 1, 1, 0, null, null, true);

            RgSprite tWakeTouchBg = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 5, UIWidget.Pivot.Center);
            tWakeTouchBg.SetWH(80, 80);
            tWakeTouchBg.SetAlpha(0.005f);

            UIEventListener tWakeTouch = tWakeTouchBg.GetEventLis(false, false);
            // The wake popup exists only while the icon is held. Pressing builds it and releasing
            // destroys it.
            tWakeTouch.onPress += delegate(GameObject _obj, bool _press)
            {
                if (_press)
                {
                    WakePanel(_unit, mPetPanelCont);
                }
                else
                {
                    tWakePanel = UtilG.Destory(tWakePanel);
                }
            };

            RgSprite tCloseBtn = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "close_btn", 260f, 224f, 1);
            UIEventListener tCloseSprBtn = tCloseBtn.GetEventLis(false, true);
            // Closing destroys only the pet panel container. The main window and its state stay as
            // they are.
            tCloseSprBtn.onClick += delegate(GameObject _obj)
            {
                mPetPanelCont = UtilG.Destory(mPetPanelCont);
            };


            //===========================

            RgContainer tEvaluateBtnCont = RgCreator.CreateContainer(mPetPanelCont, "tEvaluateBtnCont", -255, 110, 5);
            RgSprite tEvaluateBtnBg = RgCreator.CreateSprite(tEvaluateBtnCont, "externalNGUI/Atlas/Base/Base", "bg_76", 0, 0, 1);
            RgSprite tEvaluateBtn = RgCreator.CreateSprite(tEvaluateBtnCont, "externalNGUI/Atlas/Text/Text", "pingjia", 0, 0, 2);

            UIEventListener tEvaluateBtnEvt = tEvaluateBtnBg.GetEventLis(true, true);
            tEvaluateBtnEvt.onClick += delegate(GameObject _obj)
            {
                // Opens the evaluation view inside the pet panel, so closing the pet panel also
                // removes it.
                UWinTool.UnitEvaluate(mPetPanelCont, _unit, 0, 0, 9, -1000, true);
            };

        }

        /// <summary>
        /// Adds up to two particle effects under the model, chosen by element and star. The star
        /// part of the path is capped at 6. For example, a 7-star unit uses "_LV06", and a 5-star
        /// unit uses "_LV05_jiaoxiaguang" and "_LV05_beihouyan".
        /// </summary>
        void AddPetEffect(RgContainer _parent, RDUnit _unit)
        {
            GameObject tEffectRarePrefab = null;
            string tEffectRareName = string.Empty;
            string tTexSuffix = Cf.GetTexSuffixByElement(_unit.element);
            tEffectRareName = "juexingxiaoguo_" + tTexSuffix + "/juexingxiaoguo_" + tTexSuffix + "_LV0" + (_unit.star <= 6 ? _unit.star : 6) + "_jiaoxiaguang";

            UtilG.Log("tEffectPath = " + tEffectRareName);

            // The rarity glow appears only from 4 stars up. It is scaled by 57 and moved to the UI
            // layer so the UI camera renders it.
            if (_unit.star >= 4)
            {
                tEffectRarePrefab = Util3D.PlayParticleEffect(_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tEffectRareName, new Vector3(0, -167, -350));
                tEffectRarePrefab.transform.localScale = new Vector3(57f, 57f, 57f);
                UtilG.SetTreeLayer(tEffectRarePrefab.transform, "Layer_UI");
            }

            GameObject tEffectWakePrefab = null;
            string tEffectWakeName = string.Empty;
            tEffectWakeName = "juexingxiaoguo_" + tTexSuffix + "/juexingxiaoguo_" + tTexSuffix + "_LV0" + (_unit.star <= 6 ? _unit.star : 6) + "_beihouyan";
            // The back effect needs both a pre-wake form (wakeFromData) and more than 4 stars.
            if (_unit.wakeFromData != null && _unit.star > 4)
            {
                tEffectWakePrefab = Util3D.PlayParticleEffect(_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tEffectWakeName, new Vector3(0, -175, -350));
                tEffectWakePrefab.transform.localScale = new Vector3(57f, 57f, 57f);
                UtilG.SetTreeLayer(tEffectWakePrefab.transform, "Layer_UI");
            }

        }
        /// <summary>
        /// Lists the unit's stats at the maximum level for its star count, plus its attack-type
        /// icons.
        /// </summary>
        void UnitProperty(RDUnit _unit, RgContainer _parent)
        {
            RgContainer tPropertyCont = RgCreator.CreateContainer(_parent, "tPropertyCont", 0, 0, 0);

            RgLabel tUnitLv = RgCreator.CreateText(tPropertyCont, "Max Lv.", -285, -107, 1, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tUnitHpText = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 11), -285, -139, 1, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tUnitAtkText = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 12), -285, -170, 1, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tUnitDefText = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 13), -285, -203, 1, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tUnitErDuoText = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 14), -285, -234, 1, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);

            tUnitLv.SetColor(0xFFF799FF);
            tUnitHpText.SetColor(0xFFF799FF);
            tUnitAtkText.SetColor(0xFFF799FF);
            tUnitDefText.SetColor(0xFFF799FF);
            tUnitErDuoText.SetColor(0xFFF799FF);

            // Maximum level by star: 1 star gives 15, and each star adds 5, up to 40 at 6 stars. A
            // star value outside 1 to 6 is not a key, so the indexer below throws
            // KeyNotFoundException.
            Dictionary<int, int> tLvList = new Dictionary<int, int>() 
            { 
                { 1, 15 }, { 2, 20 }, { 3, 25 }, { 4, 30 }, { 5, 35 }, { 6, 40 } 
            };

            RgLabel tMaxLv = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", tLvList[_unit.star] + "", -123, -107, 1, 22, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tUnitHp = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", (int)UWinStrength.CurrentProperty(_unit, tLvList[_unit.star]).hp + "", -123, -139, 1, 22, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tUnitAtk = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", (int)UWinStrength.CurrentProperty(_unit, tLvList[_unit.star]).atk + "", -123, -170, 1, 22, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tUnitDef = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", (int)UWinStrength.CurrentProperty(_unit, tLvList[_unit.star]).def + "", -123, -203, 1, 22, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            // The attack-speed label starts with the computed stat, but the lines below always
            // overwrite it with seconds per attack.
            RgLabel tUnitErDuo = RgCreator.CreateText(tPropertyCont, (int)UWinStrength.CurrentProperty(_unit, tLvList[_unit.star]).atkSpeed + "", -70, -234, 1, 22, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            // Seconds per attack is the base interval in milliseconds divided by 1000, falling
            // back to atkSpeed when the base is 0, then divided by 1 + atkSpeedExt/100. For
            // example, base 2000 with ext 25 gives 2 / 1.25 = 1.6, shown as "1.6秒/次". Rounding
            // keeps two decimals, with midpoints going to the even digit.
            float tTimes = _unit.atkSpeedBase / 1000f;
            if (_unit.atkSpeedBase == 0) tTimes = _unit.atkSpeed / 1000f;

            float tExt = 1f + _unit.atkSpeedExt / 100f;
            tUnitErDuo.Text = Math.Round(tTimes / tExt, 2, MidpointRounding.ToEven) + "秒/次";


            string tAtkOrDefSpriteName = string.Empty;
            // Maps the unit's role to a text sprite. A kindFunc not listed leaves the name empty.
            switch (_unit.kindFunc)
            {
                case Cf.AtkOrDef.Aid:
                    tAtkOrDefSpriteName = "fuzhuxing";
                    break;
                case Cf.AtkOrDef.Attack:
                    tAtkOrDefSpriteName = "gongjixing";
                    break;
                case Cf.AtkOrDef.Defence:
                    tAtkOrDefSpriteName = "fangyuxing";
                    break;
                case Cf.AtkOrDef.Power:
                    tAtkOrDefSpriteName = "tilixing";
                    break;
                case Cf.AtkOrDef.Doctor:
                    tAtkOrDefSpriteName = "zhiliaoxing";
                    break;
                case Cf.AtkOrDef.Material:
                    tAtkOrDefSpriteName = "cailiaoxing";
                    break;
            }

            // Material units show only their role icon. All others also show a ranged icon when
            // castRange is above 1 and a melee icon otherwise.
            if (_unit.kindFunc == Cf.AtkOrDef.Material)
            {
                RgSprite tProperyIcon = RgCreator.CreateSprite(tPropertyCont, "externalNGUI/Atlas/Text/Text", tAtkOrDefSpriteName, -248f, -73f, 1, UIWidget.Pivot.Center);
            }
            else
            {

                string tForwardPath = string.Empty;
                if (_unit.castRange > 1)
                {
                    tForwardPath = "yuancheng";
                }
                else
                {
                    tForwardPath = "jinzhan";
                }

                RgSprite tPattern = RgCreator.CreateSprite(tPropertyCont, "externalNGUI/Atlas/Text/Text", tForwardPath, -247f, -73f, 1, UIWidget.Pivot.Center);
                RgSprite tProperyIcon = RgCreator.CreateSprite(tPropertyCont, "externalNGUI/Atlas/Text/Text", tAtkOrDefSpriteName, -154f, -73f, 1, UIWidget.Pivot.Center);
            }
        }

        /// <summary>
        /// Collects the skills the unit's base kind has open and lays them out two per row.
        /// </summary>
        void UnitSkill(RDUnit _unit, RgContainer _parent)
        {
            RgContainer tSkillCont2 = RgCreator.CreateContainer(_parent, "tSkillCont", 171.7f, -205.6f, 2, 00f);

            // The skill list comes from the base entry for the kind id, not from the unit object
            // passed in, so its star and wake data decide which skills show.
            RDUnit tUnit = RDUnit.GetBaseByKindId(_unit.kindId);
            List<RDSkill> tSkillList = new List<RDSkill>();

            for (int i = 0; i < tUnit.skillList.Count; i++)
            {
                // An openCondition of 99 marks a skill that is listed only when the unit has a
                // pre-wake form. Any other condition is a minimum star count.
                if (tUnit.skillList[i].openCondition == 99)
                {
                    if (tUnit.wakeFromData != null)
                    {
                        tSkillList.Add(tUnit.skillList[i]);
                    }
                }
                else
                {
                    if (tUnit.star >= tUnit.skillList[i].openCondition)
                    {

                        tSkillList.Add(tUnit.skillList[i]);
                    }
                }

            }

            // The leader skill goes last in the list and follows the same star rule.
            if (tUnit.leaderSkill != null && tUnit.star >= tUnit.leaderSkill.openCondition)
            {
                tSkillList.Add(tUnit.leaderSkill);
            }

            //--- 点击图标弹出详细信息 ---
            if (tSkillList != null)
            {
                int xIndex = 0;
                int yIndex = 0;

                for (int i = 0; i < tSkillList.Count; i++)
                {
                    // Columns step left by 85 and rows step by 93. i = 0 goes to (85, 0), i = 1 to
                    // (0, 0), i = 2 to (85, 93) and i = 3 to (0, 93). Each press calls SkillPress
                    // with that skill as the listener parameter.
                    RgContainer skillCont = UtilIcon.SkillFightCont2(tSkillList[i], tSkillCont2, 85 - xIndex * 85, yIndex * 93, 2, SkillPress, tSkillList[i], true, -62);
                    skillCont.SetScale(0.75f);

                    ++xIndex;
                    // After each odd index the column resets and the row advances, which gives two
                    // skills per row.
                    if (i % 2 == 1 && i != 0)
                    {
                        xIndex = 0;
                        ++yIndex;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Builds the popup that describes the skill gained by awakening. It compares the skill
        /// list before awakening with the list after it.
        /// </summary>
        void WakePanel(RDUnit rdunit, RgContainer _parent)
        {
            tWakePanel = UtilG.Destory(tWakePanel);
            tWakePanel = RgCreator.CreateContainer(_parent, "tWakePanel", 26f, 80f, 0, -800);
            tWakePanel.SetPanel(false).depth = 10;
            // Depth and sorting order 10 draw the popup above the pet panel's depth 9.
            tWakePanel.SetPanel(false).sortingOrder = 10;

            RDUnit tSkillDataUnit = null;
            //这个是未来某天可能要提示 == 未觉醒的显示觉醒后的
            if (rdunit.wakeResultData != null)
            {
                tSkillDataUnit = rdunit;
            }
            //已经觉醒的显示待觉醒的
            else if (rdunit.wakeFromData != null)
            {
                tSkillDataUnit = rdunit.wakeFromData;
            }

            if (tSkillDataUnit != null)
            {
                // The popup content is built only when awakening adds skills. The search then
                // finds the first post-wake skill whose id is missing from the pre-wake list.
                if (tSkillDataUnit.wakeResultData.skillList.Count > tSkillDataUnit.skillList.Count)
                {
                    RDSkill tWakeSkilldata = null;
                    for (int i = 0; i < tSkillDataUnit.wakeResultData.skillList.Count; i++)
                    {
                        var tWakeSkillId = tSkillDataUnit.wakeResultData.skillList[i].id;
                        for (int j = 0; j < tSkillDataUnit.skillList.Count; j++)
                        {
                            if (tWakeSkillId == tSkillDataUnit.skillList[j].id)
                            {
                                // Zeroing the id marks it as found in the old list, so the check
                                // below skips it. A skill whose own id is 0 is therefore never
                                // reported.
                                tWakeSkillId = 0;
                                break;
                            }
                        }
                        if (tWakeSkillId > 0)
                        {
                            tWakeSkilldata = tSkillDataUnit.wakeResultData.skillList[i];
                            break;
                        }
                    }

                    RgSprite tSkillItemBg = RgCreator.CreateSprite(tWakePanel, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0, 5, 1, UIWidget.Pivot.Center);
                    tSkillItemBg.SetStyle(UIBasicSprite.Type.Sliced);
                    tSkillItemBg.SetWH(300, 100);

                    RgSprite tLine = RgCreator.CreateSprite(tWakePanel, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0, 20, 1, UIWidget.Pivot.Center);
                    tLine.SetStyle(UIBasicSprite.Type.Sliced);
                    tLine.SetWH(270, 6);

                    RgSprite tSkillLeftBg = RgCreator.CreateSprite(tWakePanel, "externalNGUI/Atlas/Base/Base", "flag_30", -130, 34, 1, UIWidget.Pivot.Center);
                    RgSprite tSkillRightBg = RgCreator.CreateSprite(tWakePanel, "externalNGUI/Atlas/Base/Base", "flag_30", 130, 34, 1, UIWidget.Pivot.Center);

                    if (tWakeSkilldata != null)
                    {
                        RgLabel tWakeSkillNameAndDescr = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 359) + "：[" + tWakeSkilldata.name + "]", 0, -2, 2, 16, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                        tWakeSkillNameAndDescr.SetMaxWidth(258);

                        // The heading depends on whether the unit is already awakened
                        // (wakeFromData) or can still awaken (wakeResultData).
                        if (rdunit.wakeFromData != null)
                        {
                            RgLabel tWakeText = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 362), 0, 34, 2, 21, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                            tWakeText.SetColor(Color.yellow);
                        }
                        else if (rdunit.wakeResultData != null)
                        {
                            RgLabel tWakeText = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 381), 0, 34, 2, 21, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                            tWakeText.SetColor(Color.yellow);
                        }
                    }
                    else
                    {
                        // Shown instead of a skill name when no new skill id was found.
                        RgLabel tWakeSkillNameAndDescr = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 382), 0, -2, 2, 16, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                        tWakeSkillNameAndDescr.SetMaxWidth(258);
                    }

                    RgLabel tWakeSkillDescr = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 383), 0, -24, 2, 16, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                    tWakeSkillDescr.SetMaxWidth(258);
                }
            }
        }

        /// <summary>
        /// Shows a popup for the pressed skill while it is held and destroys it on release. The
        /// skill comes from the listener parameter set in UnitSkill.
        /// </summary>
        void SkillPress(GameObject _obj, bool _press)
        {
            RDSkill tSkill = (RDSkill)RgView.GetListener(_obj).parameter;

            if (_press)
            {
                mSkillPanel = UtilG.Destory(mSkillPanel);
                // The popup is a child of the pet panel, so it disappears with that panel. Depth
                // 10 keeps it above the panel.
                mSkillPanel = RgCreator.CreateContainer(mPetPanelCont, "mSkillPanel", 0, -100, 0, -800);
                mSkillPanel.SetPanel(false).depth = 10;

                RgSprite tSkillItemBg = RgCreator.CreateSprite(mSkillPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0, 60, 1, UIWidget.Pivot.Top);
                tSkillItemBg.SetStyle(UIBasicSprite.Type.Sliced);

                RgSprite tSkillLeftBg = RgCreator.CreateSprite(mSkillPanel, "externalNGUI/Atlas/Base/Base", "flag_30", -130, 33, 1, UIWidget.Pivot.Center);
                RgSprite tSkillRightBg = RgCreator.CreateSprite(mSkillPanel, "externalNGUI/Atlas/Base/Base", "flag_30", 130, 33, 1, UIWidget.Pivot.Center);

                RgSprite tLine = RgCreator.CreateSprite(mSkillPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0, 15, 1, UIWidget.Pivot.Center);
                tLine.SetStyle(UIBasicSprite.Type.Sliced);
                tLine.SetWH(270, 6);

                RgLabel tSkillName = RgCreator.CreateText(mSkillPanel, tSkill.name, 0, 34, 32, 21, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                tSkillName.SetMaxLines(1);
                tSkillName.SetMaxWidth(160);
                tSkillName.SetColor(Color.yellow);

                RgLabel tSkillDescr = RgCreator.CreateText(mSkillPanel, tSkill.desc, -130, 0, 22, 16, UIWidget.Pivot.TopLeft, 0, 0xFAECBBFF);
                tSkillDescr.SetMaxWidth(260);
                tSkillDescr.SpacingY = 10;
                UtilG.Log("_skill.desc.Length / 260 + 1======" + tSkill.desc.Length + "======" + (tSkill.desc.Length * 16 / 260 + 1));

                // The background height is estimated from the description length at 16 units per
                // character and 260 units per line, with 26 per line plus 60. For example, 40
                // characters give 640 / 260 = 2 in integer division, so 3 lines and a height of
                // 138.
                tSkillItemBg.SetWH(300, (tSkill.desc.Length * 16 / 260 + 1) * 26 + 60);
            }
            else
            {
                mSkillPanel = UtilG.Destory(mSkillPanel);
            }
        }
 
        /// <summary>
        /// Turns the model about the vertical axis by the opposite of the horizontal drag, so the
        /// rotation follows the finger.
        /// </summary>
        void UnitRoation(GameObject _obj, Vector2 delta)
        {
            if (mUnitGo != null)
            {
                mUnitGo.tf.Rotate(Vector3.up, -delta.x);
            }
        }

        /// <summary>
        /// Redraws the award page for a zero-based stage index. mCurrShowStage starts at -1, so the
        /// first call always draws, and later calls for the page already shown return at once.
        /// </summary>
        void UpdateExtraAwardCont(int _stage)
        {
            if (mCurrShowStage == _stage) return;

            mCurrShowStage = _stage;

            // mActId is set only on this path, after the cache check, so the summon request cannot
            // use a gacha id until a page has been drawn.
            mActId = Dt.inst.dStageGacha.gachaid;
            int _maxStage = Dt.inst.dStageGacha.sts.Count;
            // An index outside the stage list logs a warning and leaves the previous page in
            // place. mCurrShowStage has already been updated at this point.
            if (_stage < 0 || _stage > _maxStage - 1)
            {
                UtilG.LogWarning("当前抽卡阶段有错误 = " + _stage);
                return;
            }

            if (mAwardCont != null)
            {
                UtilG.Destory(mAwardCont);
            }

            mAwardCont = RgCreator.CreateContainer(mWinCont, "mAwardCont", 0f, 0f, 0);

            RgSprite tStageBg = RgCreator.CreateSprite(mAwardCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 240, -47, 4);
            tStageBg.SetStyle(UIBasicSprite.Type.Sliced);
            tStageBg.SetWH(163, 34);

            RgLabel tStageTopText = RgCreator.CreateText(mAwardCont, Lang.inst().Get(2, 1505), 240, -46, 5, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            tStageTopText.SetColor(Color.white);

            RgSprite tAwardIconBg = RgCreator.CreateSprite(mAwardCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 238, -116, 3, UIWidget.Pivot.Center);
            tAwardIconBg.SetStyle(UIBasicSprite.Type.Sliced);
            tAwardIconBg.SetWH(426, 140);

            List<DNetStageGacha.StageConts> tStageContList = Dt.inst.dStageGacha.sts;
            DNetStageGacha.StageConts tTempStageConts = tStageContList[_stage];

            // Stages with seq below mActiveStage get the check mark, and the stage equal to it is
            // highlighted while a summon is allowed. For example, with userstage 2, seq 1 and 2
            // are checked and seq 3 is lit.
            int tStage = tTempStageConts.seq;
            mRight.active = tStage < mActiveStage;
            mLighting.active = mIsAbleTake && tStage == mActiveStage;
            // The shown number is seq clamped to between 1 and the stage count. For example, seq 3
            // of 5 shows 3, and a seq of 0 or above the count shows 1.
            tStage--;
            if (tStage < 0 || tTempStageConts.seq > _maxStage)
            {
                tStage = 0;
            }
            else if (tStage > _maxStage - 1)
            {
                tStage = _maxStage - 1;
            }

            string tStageFormatStr = string.Format(mStrStage, tStage + 1);

            RgLabel tStageBottomText = RgCreator.CreateText(mAwardCont, tStageFormatStr, 240, 104, 4, 24, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            tStageBottomText.SetColor(Color.white);

            string tChangeTxtAndTimes = Lang.inst().Get(2, 1507);
            // Shows the stage's remaining times through a format string. When times is 0 or less,
            // a fixed message replaces it.
            RgLabel mChangeTxt = RgCreator.CreateText(mAwardCont, string.Format(tChangeTxtAndTimes, tTempStageConts.times), 37, 30, 4, 24, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            if (tTempStageConts.times <= 0)
            {
                mChangeTxt.Text = Lang.inst().Get(2, 1508);
            }
            mChangeTxt.Overflow = UILabel.Overflow.ShrinkContent;
            mChangeTxt.SetWH(410, 60);
            mChangeTxt.SetAlign(UIWidget.Pivot.TopLeft);
            mChangeTxt.SpacingY = 6;
            mChangeTxt.SetColor(Color.yellow);
            mChangeTxt.SetPos(new Vector3(37, 30, 0));

            AddAwards(tTempStageConts);

            // The summon button shows this stage's realprice and count, even when the viewed stage
            // is not the active one.
            UpdateSummonBtn(tTempStageConts.realprice, tTempStageConts.count);
        }

        /// <summary>
        /// Places one icon per reward of the stage. Up to four rewards sit in a fixed row. More
        /// than four go into a 380 x 100 masked strip that scrolls horizontally.
        /// </summary>
        void AddAwards(DNetStageGacha.StageConts _stageCont)
        {
            List<DNetStageGacha.StageRts> tRtsList = _stageCont.rts;
            int tAwardRTSCount = tRtsList.Count;

            if (tAwardRTSCount > 4)
            {
                RgContainer tMaskCont = RgCreator.CreateContainer(mAwardCont, "tScrollCont", 230f, -116f, 0);
                RgContainer tMask = UtilUI.CreateMask(tMaskCont, Vector3.zero, new Vector4(0, 0, 380, 100), 8);

                for (int i = 0; i < tAwardRTSCount; i++)
                {
                    int tType = tRtsList[i].type;
                    int tIid = tRtsList[i].iid;
                    int tNum = tRtsList[i].num;

                    // Icons in the strip are 88 apart from x -148, so a sixth reward sits at x 292
                    // and is reached by dragging.
                    RgSprite tAward = UWinTool.CreateGachaItemIcon(tMask, tType, tIid, tNum, tNum, -148 + i * 88, 0, 4);

                    //拖动
                    tAward.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Horizontal, 100);

                    UWinLongPress.Instance.SetLongPress(mUnitListCont, tAward, -10, -144, tIid, tType, tNum, tNum);
                }
            }
            else
            {
                for (int i = 0; i < tAwardRTSCount; i++)
                {
                    int tType = tRtsList[i].type;
                    int tIid = tRtsList[i].iid;
                    int tNum = tRtsList[i].num;

                    // Without scrolling, icons start at x 78, so the fourth one sits at x 342.
                    RgSprite tAward = UWinTool.CreateGachaItemIcon(mAwardCont, tType, tIid, tNum, tNum, 78 + i * 88, -113f, 4, 1f);

                    UWinLongPress.Instance.SetLongPress(mUnitListCont, tAward, -10, -144, tIid, tType, tNum, tNum);
                }
            }
        }

        /// <summary>
        /// Draws the event time bar and text. When more than a day is left it shows fixed days and
        /// hours. Otherwise it counts down each second with two timed callbacks on mTimeCountCont,
        /// which end when that container is destroyed on the next rebuild.
        /// </summary>
        void UpdateTimeCount()
        {
            if (mTimeCountCont != null)
            {
                UtilG.Destory(mTimeCountCont);
            }

            mTimeCountCont = RgCreator.CreateContainer(mWinCont, "mTimeCountCont", 0f, 0f, 0);

            mSecond = Dt.inst.dStageGacha.etime;

            // The bar is 426 units wide for the whole event, so each remaining second is worth 426
            // divided by the event's duration. For example, a 7-day event (604800 s) with 302400 s
            // left gives a width of 213. A zero or negative duration gives a rate of 0 and an
            // empty bar.
            int tAllTime = Dt.inst.dStageGacha.end - Dt.inst.dStageGacha.start;
            float tRate = 0;
            if (tAllTime > 0)
            {
                tRate = 426f / tAllTime;
            }
            float tDays = (float)mSecond / 86400;

            RgSprite tBg = RgCreator.CreateSprite(mTimeCountCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -235, -258, 2, UIWidget.Pivot.Center);
            tBg.SetStyle(UIBasicSprite.Type.Sliced);
            tBg.SetWH(450, 80);
            tBg.SetAlpha(0.8f);

            RgSprite tEmptyBar = RgCreator.CreateSprite(mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_94", -235f, -276, 3, UIWidget.Pivot.Center);
            tEmptyBar.SetStyle(UIBasicSprite.Type.Sliced);
            tEmptyBar.SetWH(426, 26);

            RgSprite tBg2 = RgCreator.CreateSprite(mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_92", -235f, -276, 5, UIWidget.Pivot.Center);
            tBg2.SetStyle(UIBasicSprite.Type.Sliced);
            tBg2.SetWH(426, 26);

            RgSprite tTimeBar = RgCreator.CreateSprite(mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_93", -448, -276, 4, UIWidget.Pivot.Left);
            tTimeBar.SetStyle(UIBasicSprite.Type.Sliced);
            tTimeBar.SetWH(426, 26);

            RgLabel tTimeName = RgCreator.CreateText(mTimeCountCont, Lang.inst().Get(2, 1509), -447, -245, 3, 25, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            tTimeName.SetColor(Color.yellow);

            RgLabel tTimeText = RgCreator.CreateText(mTimeCountCont, "", -235, -276, 6, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

            // Above one day, the text is built once from TimeSpan days and hours and is not
            // updated afterwards. For example, 90000 s shows 1 day and 1 hour.
            if (tDays > 1f)
            {
                TimeSpan ts = new TimeSpan(0, 0, mSecond);
                int t1 = ts.Days;
                int t2 = ts.Hours;
                string t4 = t1 + Lang.inst().Get(2, 87) + t2 + Lang.inst().Get(2, 157);
                tTimeText.Text = t4;
                tTimeBar.Width = tRate*mSecond;
            }
            else
            {
                // The first callback counts mSecond down to 0 and no lower.
                MDele.MCallback _del1 = delegate ()
                {
                    if (mSecond > 0)
                    {
                        mSecond--;
                    }
                };
                mTimeCountCont.RegisterTimedUpdate(_del1, 1);

                // The second callback redraws hours, minutes, seconds and the bar width from
                // mSecond. At 0 it shows the ended text and an empty bar.
                MDele.MCallback _del2 = delegate ()
                {
                    if (mSecond <= 0)
                    {
                        tTimeText.Text = Lang.inst().Get(2, 1510);
                        tTimeBar.Width = 0;
                        return;
                    }
                    TimeSpan ts = new TimeSpan(0, 0, mSecond);
                    int t1 = ts.Hours;

                    int t2;
                    int t3;
                    string t4;
                    t2 = ts.Minutes;
                    t3 = ts.Seconds;
                    t4 = t1 + Lang.inst().Get(2, 157) + t2 + Lang.inst().Get(2, 158) + t3 + Lang.inst().Get(2, 159);
                    tTimeText.Text = t4;
                    tTimeBar.Width = tRate*mSecond;
                };
                mTimeCountCont.RegisterTimedUpdate(_del2, 1);

                // When no time is left at build time, the display callback is removed at once and
                // the ended text is set. The decrement callback stays registered but does nothing
                // below 1.
                if (mSecond <= 0)
                {
                    mTimeCountCont.UnRegisterTimedUpdate(_del2);
                    tTimeText.Text = Lang.inst().Get(2, 1510);
                }
            }
        }

        /// <summary>
        /// Shows the stage's count and price, and covers the button unless a summon is allowed and
        /// the viewed stage is the active one.
        /// </summary>
        void UpdateSummonBtn(int _pay, int _time)
        {
            mPickTimes.Text = _time.ToString();
            mSummonBtnWord.Text = _pay.ToString();
            if (!mIsAbleTake)
            {
                mSummonBtnMask.active = true;
                return;
            }
            // Because mActiveStage is userstage + 1, this is true only while the user is viewing
            // their own current stage.
            if (mCurrStage + 1 == mActiveStage)
            {
                mSummonBtnMask.active = false;
            }
            else
            {
                mSummonBtnMask.active = true;
            }
        }

        void OnClickQuestion(GameObject _go)
        {
            // The rules window is refreshed before board 2 is shown.
            mMain.UpdateWinAWardRule();
            mMain.uWinAwardRule.ShowRuleBoard(2);
        }

        /// <summary>
        /// Plays the closing effect first. The light reset, the base close and the removal from the
        /// main controller run only in its callback, after the effect ends.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinCont, delegate ()
            {
                World.mLight.transform.localEulerAngles = new Vector3(0, 20, 0);
                base.CloseWin(_go);
                mMain.RemoveWinSummonStepRiser();
            });
        }
        //======================
        #endregion
    }
} // end of namespace
