/*
 * Builds and runs the hero strengthening window, with a main hero in slot 0 and up to five
 * materials in slots 1 to 5 chosen from an element-filtered, scrolling list of UnitItem icons. A
 * click on an icon calls UnitItem.CheckSelect, which adds or removes the hero through Create or
 * Destory. Both rewrite mStrengthUnitList and mStrengItemContList, then refresh the preview
 * (UpdateStrengthPetInfo), the gold cost (UpdateCost) and the main button label
 * (updateOneKeyState). The main button either auto-fills materials or sends an e1 action built by
 * SendHttp. StrengthBoard then animates the server result through ExpBarLoop and CheckSkillUpdate,
 * and the static mLastSelectUnitId lets the rebuilt list reselect the same main hero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Window screen derived from UWin. Init must run before anything else, because AddStatic
	/// creates mWinStrength, which every later builder uses as its parent.
	/// </summary>
	public class UWinStrength : UWin
	{
        /// <summary>
        /// Root UI passed to Init. It serves as the context for network sends, and UnitItem reaches
        /// this window again through mRt.uWinStrength.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Static so it outlives a closed and rebuilt window. SendHttp stores the main hero's id
        /// here, and UpdateUnitList reselects the icon with that id and then sets it back to 0.
        /// CloseWin also resets it. Zero means no reselection is pending.
        /// </summary>
        public static int mLastSelectUnitId = 0;

		public RgContainer mWinStrength;
		/// <summary>
		/// Icons of the list on screen, keyed by unit id. The dictionary is cleared on every
		/// rebuild and filled as the delayed icon callbacks run, so it is incomplete for a short
		/// time after a tab change.
		/// </summary>
		public Dictionary<int, UnitItem> mUnitDic = new Dictionary<int, UnitItem>();
		/// <summary>
		/// Selected heroes in selection order. Index 0 is the main hero while the list is
		/// non-empty: slot 0 is filled first, and removing the main hero clears the whole list. The
		/// other entries are materials, at most five of them.
		/// </summary>
		public List<UnitItem> mStrengthUnitList = new List<UnitItem>();
		private RgContainer mStrengthInfo;
        private RgContainer mStrengthRegion;
        private RgContainer mCostCont;
        private RgContainer mStrengthBoard;
		/// <summary>
		/// One entry per slot, 0 to 5, filled with six nulls in AddStatic. A null entry marks a
		/// free slot, and UnitItem.Create uses that to find where a pick goes.
		/// </summary>
		public List<RgContainer> mStrengItemContList = new List<RgContainer>();
        private RgContainer mStoneCont;
        private RgContainer mTabContainer;

        public RgTexture mBg;
        public RgContainer mBgCont;
        private RgContainer mMask;
        private ESummon mESummon;
        private List<RDUnit> mSpecialPetList = new List<RDUnit>();
        private List<RDUnit> mOneKeyPetList = new List<RDUnit>();
        /// <summary>
        /// Multiplier for the gold cost, read as a percentage from the Strength building in
        /// AddStatic. A building value of 80 gives 0.8.
        /// </summary>
        private float priceRatio = 1f;

        float cost = 0;//消耗总的金钱数
        private int evolveItemNum;//进化消耗的道具数量
        private int evolveItemNum2;//进化消耗的道具数量
        /// <summary>
        /// Set by StrengthInfo when the projected star reaches its cap. StrengthBtnClick then asks
        /// for confirmation before sending.
        /// </summary>
        private bool isOut = false;
        private bool isEvolve = false;//进化材料是否足够
        /// <summary>
        /// Number of levels the preview predicts. ExpBarLoop counts it down and plays one full bar
        /// fill per level.
        /// </summary>
        int mToLv;
        /// <summary>
        /// Main hero's level captured just before the e1 request is sent. The result board shows it
        /// first, and ExpBarLoop raises it by one per gained level.
        /// </summary>
        int mCurLv;
        private RgSprite mExpBar;

        /// <summary>
        /// Stores the root, builds all widgets, plays the open effect, then advances the tutorial
        /// if it is waiting on this window. AddStatic must come before the effect call because that
        /// call targets mWinStrength.
        /// </summary>
        public override void Init (UMain _uMain)
		{
            mRt = _uMain;
			AddStatic ();

            if (mWinStrength != null && mWinStrength.tf != null) {
                UtilUI.SetWinNewEffect2(mWinStrength, null);
            }

            // At the listed guide indexes of steps eleven and fifteen, the main UI is asked to
            // refresh its guide overlay. Step eight is closed here: at its index 2 the server is
            // told the step is done and the local guide record is removed.
            if (Cf.IS_GUIDE)
            {
                if (Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven)
                {
                    if (Cf.GUIDE_STEP_IDX == 5)
                    {
                        UI.instance.uMain.UpdateGuide();
                    }
                    else if (Cf.GUIDE_STEP_IDX == 9)
                    {
                        UI.instance.uMain.UpdateGuide();
                    }
                }
                else if (Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen)
                {
                    if (Cf.GUIDE_STEP_IDX == 5)
                    {
                        UI.instance.uMain.UpdateGuide();
                    }
                    else if (Cf.GUIDE_STEP_IDX == 10)
                    {
                        UI.instance.uMain.UpdateGuide();
                    }
                }


                // 第8步引导
                if (Cf.IsHaveGuide(Cf.GuideStep.Step_eight))
                {
                    if (Cf.GUIDE_STEP == Cf.GuideStep.Step_eight)
                    {
                        GuideManager.RemoveGuideCont();
                        if (Cf.GUIDE_STEP_IDX == 2)
                        {
                            RgNetwork.SendHttp(mRt, "guide", "&a=" + UtilG.Int(Cf.GuideStep.Step_eight), 0);
                            Cf.RemoveGuideInfo(Cf.GuideStep.Step_eight);
                        }
                    }
                }

            }
		}

		/// <summary>
		/// Builds the fixed panel once, then the dynamic parts in a set order: tabs, intro text,
		/// hero list, cost and button label. The later builders parent to mWinStrength, so it must
		/// exist before they run.
		/// </summary>
		void AddStatic ()
		{
            mBg = UtilUI.CreateColorCoverLayer(this, 255f / 255f);

            // Takes the first value of the Strength building's data and divides it by 100 to get
            // the cost multiplier.
            priceRatio = RDBuild.GetBuildValue(EHomeScene.instance.mBuildDic[Cf.BuildEnum.Strength].data)[0] / 100f;

			mWinStrength = RgCreator.CreateContainer (this, "mWinStrength", 0, 0, 0);
			mWinStrength.SetPanel (false).depth = 3;

			RgSprite _win = RgCreator.CreateSprite (mWinStrength, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 240, -6, 0, UIWidget.Pivot.Center);
			_win.SetStyle (UIBasicSprite.Type.Sliced);
			_win.SetWH (480, 626);
			RgSprite _win2 = RgCreator.CreateSprite (mWinStrength, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 240, 15, 1, UIWidget.Pivot.Center);
			_win2.SetStyle (UIBasicSprite.Type.Sliced);
            _win2.SetWH(450, 470);
			RgSprite _win3 = RgCreator.CreateSprite (mWinStrength, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 240, 15, 1, UIWidget.Pivot.Center);
			_win3.SetStyle (UIBasicSprite.Type.Sliced);
            _win3.SetWH(425, 450);

            //左边布丁
            mBgCont = UWinTool.CreatPetPainted(this, -1000, -86, 5, 13, 2, true);
            UtilUI.ContLeftShowEffect(mBgCont, -323f, 0.35f, -800f, 35f);

			//Close
			RgSprite _btnClose = RgCreator.CreateSprite (mWinStrength, "externalNGUI/Atlas/Base/Base", "close_btn", 430, 284, 1, UIWidget.Pivot.Center);
            //游戏币
            UtilIcon.GetResourceIcon(mWinStrength, -77, 273, 1, Cf.ItemKindEnum.Gold, Vector3.zero);
            //游戏蜀泪
            UtilIcon.GetResourceIcon(mWinStrength, -77, 233, 1, Cf.ItemKindEnum.Gem, Vector3.zero);

			// The close button runs CloseWin, which plays the slide-out effects before the base
			// window closes.
			var _lis = _btnClose.GetEventLis (true, true);
			_lis.onClick += CloseWin;
			//Title
            RgSprite _title = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 0, UIWidget.Pivot.Center);
            RgSprite _title2 = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Text/Text", "shishenqianghua_1", 248, 292, 10, UIWidget.Pivot.Center);

			//强化格子背景
			RgSprite _bgInfo = RgCreator.CreateSprite (mWinStrength, "externalNGUI/Atlas/Base/Base", "bg_88", 239, 104, 3, UIWidget.Pivot.Center);
			_bgInfo.SetStyle (UIBasicSprite.Type.Sliced);
			_bgInfo.SetWH (415, 87);
			//强化格子
			for (int i = 0; i<6; i++) {
				RgContainer _mStrengItemCont = null;
				// Adds a null placeholder per slot. The list must hold exactly six entries,
				// because Create, Destory and CreateStrengthItem index it by curPos.
				mStrengItemContList.Add (_mStrengItemCont);

				string _frame = string.Empty;
				Vector2 _pos = Vector2.zero;
				if (i == 0) {
					//所选中的个体格子创建
					_frame = "frame_3";
					_pos = new Vector2 (75, 190);
					RgSprite _flog = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Base/Base", "flag_79", _pos.x, _pos.y, 4, UIWidget.Pivot.Center);
				} else {
					//辅助个体格子创建
					_frame = "frame_3";
					_pos = new Vector2 (76 + (i - 1) * 82, 104);
				}

				RgSprite _frame2 = RgCreator.CreateSprite (mWinStrength, "externalNGUI/Atlas/Base/Base", "frame_3", _pos.x, _pos.y, 3, UIWidget.Pivot.Center);
				var _lis2 = _frame2.GetEventLis (false, false);
				_lis2.parameter = i;
				_lis2.onClick += StrengthItemClick;
			}
            RgSprite _Sell = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Base/Base", "flag_127", 231, -75, 3, UIWidget.Pivot.Center);

			//-------强化按钮-----------
			RgSprite _btnStrength = RgCreator.CreateSprite (mWinStrength, "externalNGUI/Atlas/Base/Base", "panel_box_2", 240, -260, 1, UIWidget.Pivot.Center);
			_btnStrength.SetStyle (UIBasicSprite.Type.Sliced);
			_btnStrength.SetWH (450, 75);
            RgSprite _btnStrength2 = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Base/Base", "bg_3", 387, -260, 1, UIWidget.Pivot.Center);

            RgSprite tPressBg = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Base/Base", "btn_3", 387, -260, 2, UIWidget.Pivot.Center);
            tPressBg.SetStyle(UIBasicSprite.Type.Sliced);
            tPressBg.active = false;

			// The bg_3 sprite is the clickable button. Pressing shows the btn_3 overlay and
			// releasing hides it, while a click goes to StrengthBtnClick.
			UIEventListener _btnLis = _btnStrength2.GetEventLis (false, true);
			_btnLis.onPress += (GameObject _obj, bool _press) => {
                tPressBg.active = _press;
            };
            _btnLis.onClick += StrengthBtnClick;

            // Nearly transparent black sprite with a collider, placed over the button. SendHttp
            // shows it during the effect delay, so the button cannot be tapped again before the
            // request goes out.
            mEvloveBlack = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Base/Base", "bg_5", 380, -260, 6, UIWidget.Pivot.Center);
            mEvloveBlack.SetStyle(UIBasicSprite.Type.Sliced);
			mEvloveBlack.SetWH (200, 85);
			mEvloveBlack.SetColor (Color.black);
			mEvloveBlack.SetAlpha (0.01f);
			mEvloveBlack.GetCollider ();
            mEvloveBlack.active = false;
           
            // Nothing is selected yet at this point, so UpdateCost shows 0 and updateOneKeyState
            // shows the plain strengthen label.
            UnitTypeBtnsList();
			StrengthInfoLabel ();
			UpdateUnitList ();
			UpdateCost ();
            updateOneKeyState();
		}
        int mTabIndex = 0;

        /// <summary>
        /// Rebuilds the six element tabs from scratch. Only the tab equal to mTabIndex gets the
        /// bg_75 background, and the highlight frame goes to y = 123 - 60 * mTabIndex (index 2
        /// gives y 3). Each tab's listener parameter carries its index, 0 to 5, for ChangeTab.
        /// </summary>
        public void UnitTypeBtnsList()
        {
            if (mTabContainer != null)
            {
                mTabContainer = UtilG.Destory(mTabContainer);
            }
            mTabContainer = RgCreator.CreateContainer(mWinStrength, "tabContainer", 0, 0, 15);
            // Vertical spacing between tabs in pixels.
            int tH = 60;
            RgSprite tTab = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_5", -18, 123 - tH * mTabIndex, 2, UIWidget.Pivot.Center);
            tTab.SetStyle(UIBasicSprite.Type.Sliced);
            tTab.SetWH(74, 72);
            

            RgSprite _bg1 = null;
            if (mTabIndex == 0)
            {
                _bg1 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 123, 3, UIWidget.Pivot.Center);
            }
            else
            {
                _bg1 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 123, 3, UIWidget.Pivot.Center);
            }
            UIEventListener _bg1Lis = _bg1.GetEventLis(false, true);
            _bg1Lis.parameter = 0;
            _bg1Lis.onClick += ChangeTab;
            RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Text/Text", "Common_Xing", -17, 123, 4, UIWidget.Pivot.Center);

            RgSprite _bg2 = null;
            if (mTabIndex == 1)
            {
                _bg2 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 123 - tH * 1, 3, UIWidget.Pivot.Center);
            }
            else
            {
                _bg2 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 123 - tH * 1, 3, UIWidget.Pivot.Center);
            }
            UIEventListener _bg2Lis = _bg2.GetEventLis(false, true);
            _bg2Lis.parameter = 1;
            _bg2Lis.onClick += ChangeTab;
            RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Text/Text", "Water_Xing", -17, 123 - tH * 1, 4, UIWidget.Pivot.Center);


            RgSprite _bg3 = null;
            if (mTabIndex == 2)
            {
                _bg3 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 123 - tH * 2, 3, UIWidget.Pivot.Center);
            }
            else
            {
                _bg3 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 123 - tH * 2, 3, UIWidget.Pivot.Center);
            }
            UIEventListener _bg3Lis = _bg3.GetEventLis(false, true);
            _bg3Lis.parameter = 2;
            _bg3Lis.onClick += ChangeTab;
            bool isShowFire = true;
            if (isShowFire)
            {
                RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Text/Text", "Fire_Xing", -17, 123 - tH * 2, 4, UIWidget.Pivot.Center);
            }
            else
            {
                RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Text/Text", "Fire_Xing", -17, 123 - tH * 2, 4, UIWidget.Pivot.Center);
            }

            RgSprite _bg4 = null;
            if (mTabIndex == 3)
            {
                _bg4 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 123 - tH * 3, 3, UIWidget.Pivot.Center);
            }
            else
            {
                _bg4 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 123 - tH * 3, 3, UIWidget.Pivot.Center);
            }
            UIEventListener _bg4Lis = _bg4.GetEventLis(false, true);
            _bg4Lis.parameter = 3;
            _bg4Lis.onClick += ChangeTab;
            RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Text/Text", "Wind_Xing", -17, 123 - tH * 3, 4, UIWidget.Pivot.Center);

            RgSprite _bg5 = null;
            if (mTabIndex == 4)
            {
                _bg5 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 123 - tH * 4, 3, UIWidget.Pivot.Center);
            }
            else
            {
                _bg5 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 123 - tH * 4, 3, UIWidget.Pivot.Center);
            }
            UIEventListener _bg5Lis = _bg5.GetEventLis(false, true);
            _bg5Lis.parameter = 4;
            _bg5Lis.onClick += ChangeTab;
            RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Text/Text", "Light_Xing", -17, 123 - tH * 4, 4, UIWidget.Pivot.Center);

            RgSprite _bg6 = null;
            if (mTabIndex == 5)
            {
                _bg6 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 123 - tH * 5, 3, UIWidget.Pivot.Center);
            }
            else
            {
                _bg6 = RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 123 - tH * 5, 3, UIWidget.Pivot.Center);
            }
            UIEventListener _bg6Lis = _bg6.GetEventLis(false, true);
            _bg6Lis.parameter = 5;
            _bg6Lis.onClick += ChangeTab;
            RgCreator.CreateSprite(mTabContainer, "externalNGUI/Atlas/Text/Text", "Dark_Xing", -17, 123 - tH * 5, 4, UIWidget.Pivot.Center);
        }

        /// <summary>
        /// Switches the element filter. Clicking the active tab returns early, so the list is not
        /// rebuilt. Otherwise the tabs and the list are rebuilt; the current selection in
        /// mStrengthUnitList is kept and re-hooked by UpdateUnitList.
        /// </summary>
        public void ChangeTab(GameObject _go)
        {
            int tIndex = (int)RgView.GetListener(_go).parameter;
            if (mTabIndex == tIndex)
            {
                return;
            }
            mTabIndex = tIndex;
            UnitTypeBtnsList();
            UpdateUnitList();
        }

        /// <summary>
        /// 更新英灵表
        /// </summary>
        public void UpdateUnitList()
        {
            // Tab 0 shows every hero. Tabs 1 to 5 keep heroes whose element, cast to int, equals
            // the tab index, so the tab order must follow the element enum's values. Either way
            // the result is ordered by UWinTool.SortUnit.
            mSpecialPetList.Clear();
            if (Dt.inst.dPetTest.unitList != null)
            {
                if (mTabIndex != 0)
                {
                    for (int i = 0; i < Dt.inst.dPetTest.unitList.Count; i++)
                    {
                        if (((int)Dt.inst.dPetTest.unitList[i].element) == mTabIndex)
                        {
                            mSpecialPetList.Add(Dt.inst.dPetTest.unitList[i]);
                        }
                    }
                    mSpecialPetList = UWinTool.SortUnit(mSpecialPetList);
                }
                else
                {
                    mSpecialPetList = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
                }
            }

            // Replaces the clipped scroll area and scroll bar on every rebuild. The 425 by 260
            // mask centred at (240, -75) bounds the visible list.
            mMask = UtilG.Destory(mMask);
            mMask = UtilUI.CreateMask(mWinStrength, new Vector3(240, -75, 0), new Vector4(0, 0, 425, 260), 4, 0, false);
            RgContainer scrollBar = UtilUI.SetScrollBar(mWinStrength, 250, 10);
            scrollBar.X = 441;
            scrollBar.Y = -75;
            UIScrollBar tScrollBar = scrollBar.go.GetComponent<UIScrollBar>();

            mUnitDic.Clear();
            // Grid of 4 icons per row, 99 pixels apart horizontally, with rows 90 pixels apart.
            int tLeng = 4;
            int tDistance = 99;
            if (mSpecialPetList != null)
            {
                int _unitlen = mSpecialPetList.Count;
                // Backdrop that carries the drag-scroll. Its height follows the row count, count /
                // 4 + 1. Thirteen heroes give 4 rows and a height of 360. Up to eleven heroes give
                // 3 rows or fewer and the fixed height of 250.
                RgSprite scrollPanelBG = RgCreator.CreateSprite(mMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 133, 1, UIWidget.Pivot.Top);
                scrollPanelBG.SetStyle(UIBasicSprite.Type.Sliced);
                scrollPanelBG.SetColor(1u);

                //初始化时调整显示区域的高度
                if ( (int)(_unitlen / tLeng) + 1 > 3)
                {
                    scrollPanelBG.SetWH(394, ( (int)(_unitlen / tLeng) + 1 ) * 90 );
                }
                else
                {
                    scrollPanelBG.SetWH(394, 250);
                }

                scrollPanelBG.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, tScrollBar);

                int speadCount = 0;
                // Icons are created one at a time through delayed callbacks, the i-th after (i +
                // 1) * 0.03 s, so 20 heroes take 0.6 s to appear. The index is passed as the
                // callback's parameter so each closure reads its own position.
                for (int i = 0; i < _unitlen; i++)
                {
                    mMask.RegisterDelay(delegate(object[] _params)
                    {
                        int idx = (int)_params[0];
                        speadCount = idx - speadCount;
                        // Position comes from the index: column idx % 4 and row idx / 4. For
                        // example, idx 5 lands at (-164 + 99, 80 - 90) = (-65, -10).
                        UnitItem tUnit = new UnitItem(mMask, mSpecialPetList[idx], new Vector2(-164 + (idx % tLeng) * (tDistance), 80 - ((int)(idx / tLeng)) * 90), 3, 2, null, mRt, tScrollBar);
                        // When ids repeat, the first icon stays in the dictionary.
                        if (!mUnitDic.ContainsKey(tUnit.unit.id))
                        {
                            mUnitDic.Add(tUnit.unit.id, tUnit);
                        }

                        bool isNeedResetValue = false;
                        //记忆功能
                        if (mLastSelectUnitId > 0 && mLastSelectUnitId == tUnit.unit.id) {
                            tUnit.CheckSelect();
                            isNeedResetValue = true;
                        }

                        //从强化模块返回时
                        if (mLastSelectUnitId == 0)
                        {
                            // With no pending id, any hero that was selected before the rebuild
                            // gets its new icon. The old UnitItem in mStrengthUnitList is replaced
                            // in place, keeps its slot in curPos and gets a fresh hook, so the
                            // slots stay filled across tab changes.
                            for (int m = 0; m < mStrengthUnitList.Count; m++) {
                                if (mStrengthUnitList[m].unit.id == tUnit.unit.id) {
                                    UtilG.LogWarning("The Choosed Id = " + tUnit.unit.id);
                                    tUnit.IsHook = true;
                                    tUnit.curPos = mStrengthUnitList[m].curPos;
                                    tUnit.AddHook();
                                    mStrengthUnitList[m] = tUnit;
                                }
                            }
                        }

                        if (isNeedResetValue) {
                            mLastSelectUnitId = 0;
                        }

                    }, (i + 1) * 0.03f, i);
                }
                UtilG.LogWarning("The Choosed Unit Count is  = " + mStrengthUnitList.Count);
            }
        }

        /// <summary>
        /// Auto-fill, used by the main button when only the main hero is chosen. It collects the
        /// shown 1 and 2 star heroes, except id 400101, that already have an icon in mUnitDic,
        /// sorts them, and clicks each one not yet selected, from the end of the sorted list back to its start. Every
        /// click goes through CheckSelect, so picks stop at six selected and locked heroes only
        /// shake. If nothing was added, localized message (2, 139) appears.
        /// </summary>
        public void StrengthOneKey()
        {
            UtilG.Log("之前的强化兰数量--------------" + mStrengthUnitList.Count);
            mOneKeyPetList.Clear();
            if (mSpecialPetList.Count > 0) {
                for (int i = 0; i < mSpecialPetList.Count; i++) {
                    if (mSpecialPetList[i].id != 400101) {
                        if (mSpecialPetList[i].star == 1 || mSpecialPetList[i].star == 2) {
                            // Only heroes whose icon the delayed callbacks have already created
                            // can be picked, because selection works through the icon's UnitItem.
                            if (mUnitDic.ContainsKey(mSpecialPetList[i].id)) {
                                mOneKeyPetList.Add(mSpecialPetList[i]);
                            }
                        }
                    }
                }
            }

            //排序
            if (mOneKeyPetList.Count > 0) {
                mOneKeyPetList = UWinTool.SortUnit(mOneKeyPetList);
                for (int i = 0; i < mOneKeyPetList.Count; i++) {
                    UnitItem temp = null;
                    mUnitDic.TryGetValue(mOneKeyPetList[mOneKeyPetList.Count - i - 1].id, out temp);
                    if (temp != null && !temp.isSlect) {
                        temp.CheckSelect();
                    }
                }
            }

            if (mStrengthUnitList.Count == 1)
            {
                UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 139));
            }

            UtilG.Log("之后的强化兰数量--------------" + mStrengthUnitList.Count);
        }

        /// <summary>
        /// 更新强化词条
        /// </summary>
        public void StrengthInfoLabel()
        {
            // Resets the info area to the two localized intro texts shown while no main hero is
            // chosen. UnitItem.Destory calls this when it clears slot 0.
            mStrengthInfo = UtilG.Destory(mStrengthInfo);
            mStrengthInfo = RgCreator.CreateContainer(mWinStrength, "mStrengthInfo", 237, 190, 10);
            RgLabel _intro = RgCreator.CreateText(mStrengthInfo, Lang.inst().Get(2, 137), -110, 30, 3, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            _intro.SetColor(0xF39700FF);
            _intro.SetShadow(Color.black, 1, 1);
            RgLabel _introStrongFor = RgCreator.CreateText(mStrengthInfo, Lang.inst().Get(2, 138), -110, 14, 3, 20, UIWidget.Pivot.TopLeft, 0);

            _introStrongFor.SetMaxWidth(320);
            _introStrongFor.SetColor(Color.white);
            _introStrongFor.SetShadow(Color.black, 1, 1);
        }

		/// <summary>
		/// Rebuilds the preview for the current selection. It adds the materials' experience to the
		/// main hero, steps levels forward to find the resulting level and the leftover, stores the
		/// level gain in mToLv, and shows current and projected level, hp, atk and def. It reads
		/// mStrengthUnitList[0], so it is only called while a main hero is selected.
		/// </summary>
		void UpdateStrengthPetInfo ()
		{
			mStrengthInfo = UtilG.Destory (mStrengthInfo);
			mStrengthInfo = RgCreator.CreateContainer (mWinStrength, "mStrengthInfo", 237, 190, 10);

            // Evolution counters are reset here because only StrengthInfo computes them. This
            // layout leaves them at zero.
            evolveItemNum = 0;
            evolveItemNum2 = 0;
            isOut = false;
            isEvolve = false;

            int tFontSize = 18;
            int tH = 27;
            int tW = 168;

            RgLabel tLvIntro = RgCreator.CreateText(mStrengthInfo, Lang.inst().Get(2, 121), -119, tH, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tHpIntro = RgCreator.CreateText(mStrengthInfo, Lang.inst().Get(2, 122), -119, 0, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tAtkIntro = RgCreator.CreateText(mStrengthInfo, Lang.inst().Get(2, 123), -119, -tH, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);

            RgLabel tGrowIntro = RgCreator.CreateText(mStrengthInfo, Lang.inst().Get(2, 124), -119 + tW, 0, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tDefIntro = RgCreator.CreateText(mStrengthInfo, Lang.inst().Get(2, 125), -119 + tW, -tH, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);

            tHpIntro.SetColor(0xFFF799FF);
            tGrowIntro.SetColor(0xFFF799FF);
            tAtkIntro.SetColor(0xFFF799FF);
            tDefIntro.SetColor(0xFFF799FF);
            tLvIntro.SetColor(0xFFF799FF);

            //箭头
            for (int i = 0; i < 4; i++)
            {
                // Lays out four arrows in two columns. i / 2 picks the column, x -9 or 159, and
                // the y formula gives 2 and -25 within each column, one arrow per value row.
                RgSprite tFlag = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "flag_22", -9 + (i / 2) * tW, -tH * i + (i / 2) * tH * 2+2, 3, UIWidget.Pivot.Center);
                tFlag.SetScale(0.4f);
            }

            RgContainer tBarCont = RgCreator.CreateContainer(mStrengthInfo, "tBarCont", -12, 0, 1);
            RgCreator.CreateSprite(tBarCont, "externalNGUI/Atlas/Base/Base", "exp_bg_3", -44, 30, 3, UIWidget.Pivot.Left);
            RgSprite tBar = RgCreator.CreateSprite(tBarCont, "externalNGUI/Atlas/Base/Base", "exp_bar_3", -42, 30, 4, UIWidget.Pivot.Left);
            // The unit's exp is stored as "current/max". Only the current part is used here, so
            // the text before the slash must parse as an integer.
            string[] tUnitExp = mStrengthUnitList[0].unit.exp.Split('/');
            int eatExp = 0;
            // Materials start at index 1. Angel and AwakeAngle kinds give a flat 5000, 10000 or
            // 30000 for star 1, 2 or 3, and nothing for other stars. Every other kind gives
            // RDUnitExp.EatExp.
            for (int i = 1; i < mStrengthUnitList.Count; i++)
            {
                if (mStrengthUnitList[i].unit.kindPet == Cf.PetKindEnum.Angel || mStrengthUnitList[i].unit.kindPet == Cf.PetKindEnum.AwakeAngle)
                {
                    if (mStrengthUnitList[i].unit.star == 1)
                    {
                        eatExp += 5000;
                    }
                    else if (mStrengthUnitList[i].unit.star == 2)
                    {
                        eatExp += 10000;
                    }
                    else if (mStrengthUnitList[i].unit.star == 3)
                    {
                        eatExp += 30000;
                    }
                }
                else
                {
                    eatExp += RDUnitExp.EatExp(mStrengthUnitList[i].unit);
                }
            }

            int backcurExp = int.Parse(tUnitExp[0]) + eatExp;
            int backStar = mStrengthUnitList[0].unit.star;

            int backLv = mStrengthUnitList[0].unit.lv;
            int nextLvExp = RDUnitExp.GetUnitExp(backLv, mStrengthUnitList[0].unit.star);
            int backmaxExp = nextLvExp;

            //backcurExp人物现在所拥有的经验值
            //backLv计算出的等级
            //backmaxExp等级升到下一级所需要的经验值

            while (backcurExp >= backmaxExp)
            {
                // Spends the pooled experience level by level. Example: a current 300 plus 1500
                // from materials gives 1800. If level 10 needs 1000, 800 remains at level 11; if
                // level 11 needs 1200, the loop stops. Going past lvMax clamps the level to lvMax
                // and stops, and a zero requirement from GetUnitExp also stops the loop.
                if (backcurExp - backmaxExp >= 0)
                {
                    backcurExp = backcurExp - backmaxExp;
                }

                backLv++;

                if (backLv > mStrengthUnitList[0].unit.lvMax)
                {
                    backLv = mStrengthUnitList[0].unit.lvMax;
                    break;
                }

                nextLvExp = RDUnitExp.GetUnitExp(backLv, backStar);
                if (nextLvExp != 0)
                {
                    backmaxExp = nextLvExp;
                }
                else
                {
                    break;
                }
            }

            // Levels gained, 1 in the example above. ExpBarLoop later plays one full bar for each.
            mToLv = backLv - mStrengthUnitList[0].unit.lv;
            UtilG.Log( "backcurExp = " + backcurExp + ",backmaxExp = " + backmaxExp + ", toLv = " + backLv + ", toStar = " + backStar);

            float backcurRatio = 0f;
            // Leftover as a whole percent of the next requirement. In the example, 800 / 1200 =
            // 0.6667; times 10000 that is 6666, and integer division by 100 gives 66. backPrecent
            // then adds 100 per level gained, so the example shows 166%.
            backcurRatio = (int)(backcurExp / (float)backmaxExp * 10000) / 100;

            float backPrecent = 0f;
            backPrecent = (backLv - mStrengthUnitList[0].unit.lv) * 100 + backcurRatio;

            // A hero already at lvMax shows 100% whatever the materials.
            RgLabel tPowerNum = RgCreator.CreateText(tBarCont, ((mStrengthUnitList[0].unit.lv < mStrengthUnitList[0].unit.lvMax) ? backPrecent : 100) + "%", 28, 28, 6, 18, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

            // The bar shows only the part within one level. Values from 0 to 100% fill
            // proportionally, anything above 100% fills completely, and a hero at lvMax is always
            // full.
            if (backPrecent / 100f <= 1f && backPrecent / 100f >= 0f)
            {
                if (mStrengthUnitList[0].unit.lv >= mStrengthUnitList[0].unit.lvMax)
                {
                    tBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, 1f);
                }
                else
                {
                    tBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, backPrecent / 100f);
                }
            }
            else
            {
                tBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, 1f);
            }

            RgLabel tLvFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList[0].unit.lv, -17, 0, 2, tFontSize, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tPowerFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList[0].unit.atkBase, -17, -tH, 2, tFontSize, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tGrowFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList[0].unit.hpBase, -17 + tW, 0, 2, tFontSize, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tDefenseFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList[0].unit.defBase, -17 + tW, -tH, 2, tFontSize, UIWidget.Pivot.Right, 0, 0xFAECBBFF);

            tLvFor.SetMaxWidthAndHeight(50, 18);
            tPowerFor.SetMaxWidthAndHeight(50, 18);
            tGrowFor.SetMaxWidthAndHeight(50, 18);
            tDefenseFor.SetMaxWidthAndHeight(50, 18);

            tLvFor.CancelOutline();
            tPowerFor.CancelOutline();
            tGrowFor.CancelOutline();
            tDefenseFor.CancelOutline();

            //感知下强化后的属性
            RDUnit _unitFor = new RDUnit();
            // A throwaway unit carrying the main hero's kind, function, element and projected
            // star. CurrentProperty can then compute the stats at the projected level without
            // touching the real unit.
            _unitFor.kindId = mStrengthUnitList[0].unit.kindId;
            _unitFor.hp = mStrengthUnitList[0].unit.hp;
            _unitFor.atk = mStrengthUnitList[0].unit.atk;
            _unitFor.def = mStrengthUnitList[0].unit.def;
            _unitFor.atkSpeed = mStrengthUnitList[0].unit.atkSpeed;

            _unitFor.star = backStar;
            _unitFor.kindFunc = mStrengthUnitList[0].unit.kindFunc;
            _unitFor.element = mStrengthUnitList[0].unit.element;

            RgLabel tLvAfteFor = RgCreator.CreateText(mStrengthInfo, "" + backLv, -2, 0, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            // CurrentProperty runs once per stat, and each call reads the base data again and
            // writes a log line.
            RgLabel tPowerAfteFor = RgCreator.CreateText(mStrengthInfo, "" + (int)CurrentProperty(_unitFor, backLv).atk, -2, -tH, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tGrowAfteFor = RgCreator.CreateText(mStrengthInfo, "" + (int)CurrentProperty(_unitFor, backLv).hp, -2 + tW, 0, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tDefenseAfteFor = RgCreator.CreateText(mStrengthInfo, "" + (int)CurrentProperty(_unitFor, backLv).def, -2 + tW, -tH, 2, tFontSize, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            tLvAfteFor.SetColor(0x6FBA2CFF);
            tGrowAfteFor.SetColor(0x6FBA2CFF);
            tPowerAfteFor.SetColor(0x6FBA2CFF);
            tDefenseAfteFor.SetColor(0x6FBA2CFF);

            tLvAfteFor.CancelOutline();
            tGrowAfteFor.CancelOutline();
            tPowerAfteFor.CancelOutline();
            tDefenseAfteFor.CancelOutline();

            tLvAfteFor.SetMaxWidthAndHeight(50, 18);
            tGrowAfteFor.SetMaxWidthAndHeight(50, 18);
            tPowerAfteFor.SetMaxWidthAndHeight(50, 18);
            tDefenseAfteFor.SetMaxWidthAndHeight(50, 18);
		}

		/// <summary>
		/// Tapping a slot frame removes the selected hero in that slot through UnitItem.Destory. An
		/// empty slot does nothing, and tapping slot 0 clears the whole selection.
		/// </summary>
		void StrengthItemClick (GameObject _obj)
		{
			int RgNetworkPos = (int)RgView.GetListener (_obj).parameter;
            UtilG.Log("点击了========强化栏点击===========" + RgNetworkPos);
			for (int i = 0; i < mStrengthUnitList.Count; i++) {
				if (mStrengthUnitList [i].curPos == RgNetworkPos) {
					mStrengthUnitList [i].Destory ();
				}
			}
		}

		/// <summary>
		/// Alternate, fuller preview placed at (-256, -43) that also projects evolution. Besides
		/// the level, it computes evolution points, the reachable star, the isOut and isEvolve
		/// flags, and the two evolution item counts with their labels. It also needs
		/// mStrengthUnitList[0] to exist.
		/// </summary>
		public void StrengthInfo ()
		{
			mStrengthInfo = UtilG.Destory (mStrengthInfo);
			mStrengthInfo = RgCreator.CreateContainer (mWinStrength, "mStrengthInfo", -256, -43, 10);

            evolveItemNum = 0;
            evolveItemNum2 = 0;
            isOut = false;
            isEvolve = false;

            //基础信息背景
			RgSprite _labelBg = RgCreator.CreateSprite (mStrengthInfo, "externalNGUI/Atlas/Base/Base", "panel_bg_3", 0, -130, 2, UIWidget.Pivot.Center);
			_labelBg.SetStyle (UIBasicSprite.Type.Sliced);
            _labelBg.SetWH(222, 91);

            RgLabel tLvIntro = RgCreator.CreateText(mStrengthInfo, "等级", -102, 5, 2, 20, UIWidget.Pivot.Left);
            RgLabel tPowerIntro = RgCreator.CreateText(mStrengthInfo, "体力", -102, -20, 2, 20, UIWidget.Pivot.Left);
            RgLabel tPhysicalIntro = RgCreator.CreateText(mStrengthInfo, "攻击", -102, -45, 2, 20, UIWidget.Pivot.Left);
            RgLabel tForceIntro = RgCreator.CreateText(mStrengthInfo, "防御", -102, -70, 2, 20, UIWidget.Pivot.Left);

            tPowerIntro.SetColor(0xFFF799FF);
            tPhysicalIntro.SetColor(0xFFF799FF);
            tForceIntro.SetColor(0xFFF799FF);
            tLvIntro.SetColor(0xFFF799FF);

            for (int i = 0; i < 2; i++)
            {
                RgSprite tFlag = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "flag_22", 32, 5 - 25 * i, 3, UIWidget.Pivot.Center);
                tFlag.SetScale(0.5f);
            }
            
            RgSprite tPowerTitle = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Text/Text", "jinhuadu", -72, 73, 3, UIWidget.Pivot.Center);
            RgSprite tExpTitle = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Text/Text", "jingyanzhi_2", -72, 44, 3, UIWidget.Pivot.Center);

            RgSprite tExpBarBg = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "exp_bg_3", 41  , 73, 2, UIWidget.Pivot.Center);
            RgSprite tPointBar = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 41  , 73, 3, UIWidget.Pivot.Center);

            RgSprite tLevBarBg = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "exp_bg_3", 41, 44, 2, UIWidget.Pivot.Center);
            RgSprite tLevBar = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 41, 44, 3, UIWidget.Pivot.Center);

            // Holding this icon shows a tooltip with item 50002's name and localized text (2,
            // 126), and releasing destroys it. The second icon below does the same for item 50001.
            RgSprite tBtnDefPet = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "flag_90", -79, -107, 15, UIWidget.Pivot.Center);
            var LisDefPet = tBtnDefPet.GetEventLis();
            LisDefPet.onPress += (GameObject _obj, bool _press) =>
            {
                if (_press)
                {
                    mStoneCont = UtilG.Destory(mStoneCont);
                    mStoneCont = RgCreator.CreateContainer(mStrengthInfo, "mStoneInfoCont", 310, 137, 0);

                    RgSprite tMsgBg = RgCreator.CreateSprite(mStoneCont, "externalNGUI/Atlas/Base/Base", "bg_36", 0, 0, 20, UIWidget.Pivot.Center);
                    RgLabel tMsgName = RgCreator.CreateText(mStoneCont, RDItem.GetById(50002).name, 0, 38, 30, 20, UIWidget.Pivot.Center);
                    RgLabel tMsgDesc = RgCreator.CreateText(mStoneCont, Lang.inst().Get(2, 126), 0, -(38 - 15.8f), 30, 20, UIWidget.Pivot.Center);
                    tMsgDesc.SpacingY = 5;
                }
                else
                {
                    mStoneCont = UtilG.Destory(mStoneCont);
                }
            };

            mDanLabel2 = UtilG.Destory(mDanLabel);
            mDanLabel2 = RgCreator.CreateText(mStrengthInfo, RDItem.GetById(50002).name +
                "（[00ff00]" + Dt.inst.dCub.dan + "[-]" +
                "/" + 0 + "）", -56.5f, -110, 12, 17, UIWidget.Pivot.Left);
            mDanLabel2.SetMaxWidth(170);

            RgSprite tBtnLevDef = RgCreator.CreateSprite(mStrengthInfo, "externalNGUI/Atlas/Base/Base", "star_water", -79, -150, 15, UIWidget.Pivot.Center);
            tBtnLevDef.SetScale(0.6f);
            var LisLevDef = tBtnLevDef.GetEventLis();
            LisLevDef.onPress += (GameObject _obj, bool _press) =>
            {
                if (_press)
                {
                    mStoneCont = UtilG.Destory(mStoneCont);
                    mStoneCont = RgCreator.CreateContainer(mStrengthInfo, "mStoneInfoCont", 310, 137, 0);

                    RgSprite tMsgBg = RgCreator.CreateSprite(mStoneCont, "externalNGUI/Atlas/Base/Base", "bg_36", 0, 0, 20, UIWidget.Pivot.Center);
                    RgLabel tMsgName = RgCreator.CreateText(mStoneCont, RDItem.GetById(50001).name, 0, 38, 30, 20, UIWidget.Pivot.Center);
                    RgLabel tMsgDesc = RgCreator.CreateText(mStoneCont, Lang.inst().Get(2, 126), 0, -(38 - 15.8f), 30, 20, UIWidget.Pivot.Center);
                    tMsgDesc.SpacingY = 5;
                }
                else
                {
                    mStoneCont = UtilG.Destory(mStoneCont);
                }
            };

            mDanLabel = UtilG.Destory(mDanLabel);
			mDanLabel = RgCreator.CreateText(mStrengthInfo, RDItem.GetById (50001).name +
                "（[00ff00]" + Dt.inst.dCub.dan + "[-]" +
                "/" + 0 + "）", -56.5f, -153, 12, 17, UIWidget.Pivot.Left);
            mDanLabel.SetMaxWidth(170);

			// Both exp and spoint use the "current/max" format. Only the current parts receive the
			// materials' totals.
			string[] tUnitExp = mStrengthUnitList [0].unit.exp.Split ('/');
            string[] tUnitEvolvePoint = mStrengthUnitList[0].unit.spoint.Split('/');
            int eatExp = 0; int eatEvolvePoint = 0;

			// Experience multipliers in this layout: an Angel material counts double, and an
			// AwakeAngle counts triple when its element matches the main hero and double
			// otherwise. Any other kind counts once. Every material also adds its eatAddPoint
			// toward evolution.
			for (int i = 1; i < mStrengthUnitList.Count; i++) {
				if (mStrengthUnitList [i].unit.kindPet == Cf.PetKindEnum.Angel) {
					eatExp += RDUnitExp.EatExp (mStrengthUnitList [i].unit)*2;
				} else if (mStrengthUnitList [i].unit.kindPet == Cf.PetKindEnum.AwakeAngle) {
					if (mStrengthUnitList [i].unit.element == mStrengthUnitList [0].unit.element) {
						eatExp += RDUnitExp.EatExp (mStrengthUnitList [i].unit)*3;
					} else {
						eatExp += RDUnitExp.EatExp (mStrengthUnitList [i].unit)*2;
					}
				} else {
					eatExp += RDUnitExp.EatExp (mStrengthUnitList [i].unit);
				}
                eatEvolvePoint += RDUnitExp.UnitEvolveInfo(mStrengthUnitList[i].unit).eatAddPoint;
			}
            UtilG.Log("eatExp=" + eatExp + ",eatEvolvePoint = " + eatEvolvePoint);

            int backcurPoint = int.Parse(tUnitEvolvePoint[0]) + eatEvolvePoint;
            int backcurExp = int.Parse(tUnitExp[0]) + eatExp;
            int backStar = mStrengthUnitList[0].unit.star;

            int backMaxPoint = RDUnitExp.UnitEvolveInfo(mStrengthUnitList[0].unit).needPoint;
            int backLv = mStrengthUnitList[0].unit.lv;
		    int nextLvExp = RDUnitExp.GetUnitExp(backLv, mStrengthUnitList[0].unit.star);
		    int backmaxExp = nextLvExp;

		    //backcurExp人物现在所拥有的经验值
            //backLv计算出的等级
		    //backmaxExp等级升到下一级所需要的经验值

			while (backcurPoint >= backMaxPoint) {
                // Spends evolution points star by star. Each pass subtracts the current threshold,
                // raises backStar, and reads the next threshold as the first ';' field of
                // GetMaxEvolvePoint(backStar), where an empty string means 0. The loop stops once
                // the star reaches 2 for a hero that started below 2, or 7 for one that started at
                // 2 or above, or when the next threshold is 0.
                if (backcurPoint - backMaxPoint >= 0)
                {
                    backcurPoint = backcurPoint - backMaxPoint;
                }

                backStar++;

				if (backLv > mStrengthUnitList [0].unit.lvMax) {
					break;
				}

                string tNumEvolve = RDUnitExp.GetMaxEvolvePoint(backStar);

                if (!string.IsNullOrEmpty(tNumEvolve))
                {
                    string[] _value = RDUnitExp.GetMaxEvolvePoint(backStar).Split(';');
                    backMaxPoint = int.Parse(_value[0]);
                }
                else
                {
                    backMaxPoint = 0;
                }

                if (mStrengthUnitList[0].unit.star < 2)
                {
                    if (backStar >= 2)
                    {
                        break;
                    }
                }
                else
                {
                    if (backStar >= 7)
                    {
                        break;
                    }
                }

                if (backMaxPoint != 0)
                {
                    backmaxExp = RDUnitExp.GetUnitExp(backLv, backStar);
                }
                else
                {
                    break;
                }
			}

		    // Steps levels with the pooled experience. Passing lvMax or getting a zero requirement
		    // ends the loop.
		    while (backcurExp >= backmaxExp)
		    { 
			    if (backcurExp - backmaxExp >= 0)
			    {
				    backcurExp = backcurExp - backmaxExp;
			    }

			    backLv++;

			    if (backLv > mStrengthUnitList[0].unit.lvMax)
			    {
				    backLv = mStrengthUnitList[0].unit.lvMax;
				    break;
			    }

			    nextLvExp = RDUnitExp.GetUnitExp(backLv, backStar);
			    if (nextLvExp != 0)
			    {
				    backmaxExp = nextLvExp;
			    }
			    else
			    {
				    break;
			    }
		    }

            mToLv = backLv - mStrengthUnitList[0].unit.lv;
            UtilG.Log("backcurExp = " + backcurExp + ",backmaxExp = " + backmaxExp + ",backcurPoint = " + backcurPoint + ",backMaxPoint = " + backMaxPoint + ", toLv = " + backLv +", toStar = " + backStar);

			float backcurRatio = 0f;
			// Whole percent of the leftover, as in UpdateStrengthPetInfo. For example, 150 of 400
			// gives 3750, and 3750 / 100 = 37.
			backcurRatio = (int)((float)backcurExp / backmaxExp * 10000) / 100;


			float backPrecent = 0f;
			backPrecent = (backLv - mStrengthUnitList [0].unit.lv)*100 + backcurRatio;

            //等级数值
            RgLabel _powerNum = RgCreator.CreateText(mStrengthInfo, ((mStrengthUnitList[0].unit.lv < mStrengthUnitList[0].unit.lvMax) ? backPrecent : 100) + "%", 41, 44, 4, 20, UIWidget.Pivot.Center);
            _powerNum.SetOutline(Color.black, 1, 1);

            //进化度数值
            float backPointRatio = 0f;
            // Same whole-percent rule for evolution points. backPointPrecent then adds 100 per
            // star gained.
            backPointRatio = (int)((float)backcurPoint / backMaxPoint * 10000) / 100;

            float backPointPrecent = 0f;
            backPointPrecent = (backStar - mStrengthUnitList[0].unit.star) * 100 + backPointRatio;

            // Reaching the star cap sets isOut and drops the leftover points from the shown
            // percentage. Going from star 5 to star 7 therefore shows exactly 200%.
            if ((mStrengthUnitList[0].unit.star < 2 && backStar == 2) || ((mStrengthUnitList[0].unit.star >= 2 && backStar == 7)))
            {
                isOut = true;
                backPointPrecent = (backStar - mStrengthUnitList[0].unit.star) * 100;
            }

            string[] unitEvolvePoint = mStrengthUnitList[0].unit.spoint.Split('/');
            // isEvolve is true when integer current / max equals 1, meaning current is at least
            // max but below twice max. "100/100" and "150/100" qualify; "90/100" does not.
            if ((int.Parse(unitEvolvePoint[0]) / int.Parse(unitEvolvePoint[1])) == 1)
            {
                isEvolve = true;
            }

            RgLabel _pointNum = RgCreator.CreateText(mStrengthInfo, backPointPrecent + "%", 41, 73, 4, 20, UIWidget.Pivot.Center);
            _pointNum.SetOutline(Color.black, 1, 1);

            // A 7-star hero shows 100%. So does a hero of 2 stars or more whose projection passes
            // 100%.
            if (mStrengthUnitList[0].unit.star == 7)
            {
                _pointNum.Text = "100%"; 
            }
            else if (mStrengthUnitList[0].unit.star >= 2)
            {
                if (backPointPrecent > 100)
                {
                    _pointNum.Text = "100%"; 
                }
            }

            if (backPointPrecent / 100f <= 1f && backPointPrecent / 100f >= 0f)
            {
                tPointBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, backPointPrecent / 100f);
            }
            else
            {
                tPointBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, 1f);
            }
            //满级了就满进度
            if (mStrengthUnitList[0].unit.star == 7)
            {
                tPointBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, 1f);
            }

            if (backPrecent / 100f <= 1f && backPrecent / 100f >= 0f)
            {
                if (mStrengthUnitList[0].unit.lv >= mStrengthUnitList[0].unit.lvMax)
                {
                    tLevBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, 1f);
                }
                else
                {
                    tLevBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, backPrecent / 100f);
                }
            }
            else
            {
                tLevBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0f, 1f);
            }
            
            //强化石道具数量
            if (!string.IsNullOrEmpty(RDUnitExp.GetMaxEvolvePoint(mStrengthUnitList[0].unit.star)))
            {
                // The text from GetMaxEvolvePoint(star) is read as
                // "threshold;item,count;item,count". With more than two ';' entries, the count in
                // entry 1 becomes evolveItemNum and the count in entry 2 becomes evolveItemNum2.
                // Otherwise both stay 0.
                string maxEvolveString = RDUnitExp.GetMaxEvolvePoint(mStrengthUnitList[0].unit.star);
                string[] diffEvolveItem = maxEvolveString.Split(';');
                if (diffEvolveItem.Length > 2)
                {
                    for (int i = 1; i < diffEvolveItem.Length; i++)
                    {
                        string[] diff1Evolve = diffEvolveItem[i].Split(',');
                        if (i == 1)
                        {
                            evolveItemNum = int.Parse(diff1Evolve[1]);
                        }
                        else if (i == 2)
                        {
                            evolveItemNum2 = int.Parse(diff1Evolve[1]);
                        }
                    }
                    UtilG.Log("evolveItemNum = " + evolveItemNum + "evolveItemNum2 = " + evolveItemNum2);
                }
                else
                {
                    evolveItemNum = 0;
                    evolveItemNum2 = 0;
                }
            }
            else
            {
                evolveItemNum = 0;
                evolveItemNum2 = 0;
            }

            // Owned counts are coloured with NGUI tags: green when there are enough for the
            // required count, red when short.
            if (Dt.inst.dCub.dan >= evolveItemNum)
            {
                mDanLabel.Text = RDItem.GetById(50001).name +
                    "（[00ff00]" + Dt.inst.dCub.dan + "[-]"
                    + "/" + evolveItemNum + "）";
            }
            else
            {
                mDanLabel.Text = RDItem.GetById(50001).name +
                    "（[ff0000]" + Dt.inst.dCub.dan + "[-]" +
                    "/" + evolveItemNum + "）";
            }

            if (Dt.inst.dCub.dan2 >= evolveItemNum2)
            {
                mDanLabel2.Text = RDItem.GetById(50002).name +
                    "（[00ff00]" + Dt.inst.dCub.dan2 + "[-]" +
                    "/" + evolveItemNum2 + "）";
            }
            else
            {
                mDanLabel2.Text = RDItem.GetById(50002).name +
                    "（[ff0000]" + Dt.inst.dCub.dan2 + "[-]" +
                    "/" + evolveItemNum2 + "）";
            }

            // The click blocker is hidden for a hero of 2 to 6 stars whose points allow evolution.
            if (mStrengthUnitList[0].unit.star >= 2 && mStrengthUnitList[0].unit.star < 7 && isEvolve)
            {
                mEvloveBlack.active = false;
            }

            RgLabel tLvFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList[0].unit.lv, 18, 5, 2, 20, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tPowerFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList [0].unit.hpBase, 18, -20, 2, 20, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tPhysicalFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList [0].unit.atkBase, 18, -45, 2, 20, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
            RgLabel tForceFor = RgCreator.CreateText(mStrengthInfo, "" + mStrengthUnitList [0].unit.defBase, 18, -70, 2, 20, UIWidget.Pivot.Right, 0, 0xFAECBBFF);

            //感知下强化后的属性
            RDUnit _unitFor = new RDUnit();
            _unitFor.kindId = mStrengthUnitList[0].unit.kindId;
            _unitFor.hp = mStrengthUnitList[0].unit.hp;
            _unitFor.atk = mStrengthUnitList[0].unit.atk;
            _unitFor.def = mStrengthUnitList[0].unit.def;
            _unitFor.atkSpeed = mStrengthUnitList[0].unit.atkSpeed;

            _unitFor.star = backStar;
            _unitFor.kindFunc = mStrengthUnitList[0].unit.kindFunc;
            _unitFor.element = mStrengthUnitList[0].unit.element;

            RgLabel tLvAfteFor = RgCreator.CreateText(mStrengthInfo, "" + backLv, 46, 5, 2, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tPowerAfteFor = RgCreator.CreateText(mStrengthInfo, "" + (int)CurrentProperty(_unitFor, backLv).hp, 46, -20, 2, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tPhysicalAfteFor = RgCreator.CreateText(mStrengthInfo, "" + (int)CurrentProperty(_unitFor, backLv).atk, 46, -45, 2, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            RgLabel tForceAfteFor = RgCreator.CreateText(mStrengthInfo, "" + (int)CurrentProperty(_unitFor, backLv).def, 46, -70, 2, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
            tLvAfteFor.SetColor(Color.yellow);
            tPowerAfteFor.SetColor(Color.yellow);
            tPhysicalAfteFor.SetColor(Color.yellow);
            tForceAfteFor.SetColor(Color.yellow);
		}

        RgSprite mEvloveBlack;
        RgSprite switchText;

        /// <summary>
        /// Swaps the main button's text sprite. With only the main hero selected, the button
        /// performs auto-fill (zidongtianjia sprite), which StrengthBtnClick routes to
        /// StrengthOneKey. With zero or several selections it shows the qianghua sprite. It must be
        /// called after every selection change.
        /// </summary>
        void updateOneKeyState()
        {
            switchText = UtilG.Destory(switchText);
            if (mStrengthUnitList.Count == 1)
            {
                switchText = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Text/Text", "zidongtianjia", 387, -260, 10, UIWidget.Pivot.Center);
                switchText.SetScale(1.3f);
            }
            else
            {
                switchText = RgCreator.CreateSprite(mWinStrength, "externalNGUI/Atlas/Text/Text", "qianghua", 387, -260, 10, UIWidget.Pivot.Center);
            }
        }

		/// <summary>
		/// Recomputes the gold cost shown beside the button and kept in cost for StrengthBtnClick.
		/// For each material, RDUnitExp.EatCost of the main hero's star and the material's star is
		/// added, then the total is scaled by priceRatio and cast to an integer. With fewer
		/// than two heroes selected the cost is 0.
		/// </summary>
		void UpdateCost ()
		{
			mCostCont = UtilG.Destory (mCostCont);
			mCostCont = RgCreator.CreateContainer (mWinStrength, "mCostCont", 237, -263, 0);
			cost = 0;
			if (mStrengthUnitList.Count > 1) {
				for (int i = 0; i < mStrengthUnitList.Count; i++) {
					if (i > 0) {
						cost += RDUnitExp.EatCost (mStrengthUnitList [0].unit.star, mStrengthUnitList [i].unit.star);
					}
				}
                cost = (int)(priceRatio * cost);
			} else {
				cost = 0;
			}
			RgCreator.CreateText (mCostCont, Lang.inst().Get(2, 127), -160, 0, 5, 22,
			                     UIWidget.Pivot.Center, 0, 0xFAECBBFF);
			RgCreator.CreateText (mCostCont, "NGUI/Font/num", "" + Mathf.RoundToInt (cost), -69, 0, 5, 22,
			                     UIWidget.Pivot.Left, 0, 0xFAECBBFF);
			RgSprite coin = RgCreator.CreateSprite (mCostCont, "externalNGUI/Atlas/Base/Base", "gold_icon", -93, 3, 5, UIWidget.Pivot.Center);
			coin.SetScale (0.5f);
		}



		/// <summary>
		/// Main button handler. During steps eleven and fifteen it first clears the tutorial
		/// overlay. With only the main hero chosen it auto-fills; otherwise it checks gold against
		/// cost before sending. With nothing selected it shows message (2, 128), and when gold is
		/// short it shows (2, 116). When StrengthInfo set isOut, confirmation (2, 131) must be
		/// accepted before SendHttp runs.
		/// </summary>
		void StrengthBtnClick (GameObject _obj)
		{
            //强化7星的引导内容
            if (Cf.IS_GUIDE)
            {
                if (Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven)
                {
                    GuideManager.RemoveGuideCont();
                }
                else if (Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen)
                {
                    GuideManager.RemoveGuideCont();
                }
            }

            // 一件
            if (mStrengthUnitList.Count == 1)
            {
                StrengthOneKey();
                return;
            }

			// cost holds whatever UpdateCost last computed for the current selection.
			if (Dt.inst.dCub.s >= cost) {
				if (mStrengthUnitList.Count <= 1) {
					if (mStrengthUnitList.Count == 0) {
						UWinTool.ShowSubmitAlert (mWinStrength, Lang.inst().Get(2, 128));
					} else if (mStrengthUnitList.Count == 1) {
						UWinTool.ShowSubmitAlert (mWinStrength, Lang.inst().Get(2, 129));
					}
				} else {
                    if (isOut)
                    {
                        UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 131), 100,
                            delegate()
                            {
                                SendHttp();
                            }, null, 2);
                    }
                    else 
                    {
                        SendHttp();
                    }
				}
			} else {
				UWinTool.ShowSubmitAlert (mWinStrength, Lang.inst().Get(2, 116), 100, null, null, 1, true);
			}			
		}

        /// <summary>
        /// Evolution request. It needs both item counts from StrengthInfo covered and a main hero
        /// of star 2 or more. When isEvolve holds, a confirmation opens ESummon, whose callback
        /// sends the e2 action with the main hero's id. Otherwise one of two localized messages is
        /// shown.
        /// </summary>
        void EvolveClick(GameObject _obj)
        {
            if (Dt.inst.dCub.dan >= evolveItemNum && mStrengthUnitList[0].unit.star >= 2 && Dt.inst.dCub.dan2 >= evolveItemNum2)
            {
                if (isEvolve) {
                    UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 132), 100,
                        delegate() {
                            ESummon.Create(this, mRt, mStrengthUnitList[0].unit, delegate() {
                                RgNetwork.SendHttp(mRt, "action", "&key=e2&a=" + mStrengthUnitList[0].unit.id);
                            }, Cf.BuildEnum.Strength, 1);
                    }, null, 2);
                }
                else {
                    UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 133), 100, null, null, 1, true);
                }
            }
            else
            {
                UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 134), 100, null, null, 1, true);
            }
        }

        /// <summary>
        /// Builds the e1 request and sends it after optional confirmations and a short effect. For
        /// main id 11 and materials 21, 22 and 23, the query is
        /// "&amp;key=e1&amp;a=11&amp;b=21,22,23".
        /// </summary>
        private void SendHttp()
        {
            string sendStr = string.Empty;
            string tId = string.Empty;
            string ids = string.Empty;
            for (int i = 0; i < mStrengthUnitList.Count; i++)
            {
                if (i == 0)
                {
                    tId = mStrengthUnitList[i].unit.id + string.Empty;
                }
                else if (i == 1)
                {
                    ids = ids + mStrengthUnitList[i].unit.id + string.Empty;
                }
                else
                {
                    ids = ids + "," + mStrengthUnitList[i].unit.id;
                }
            }
            // Stored so that the list rebuilt after the result reselects the same main hero.
            mLastSelectUnitId = mStrengthUnitList[0].unit.id;
            sendStr = "&key=e1&a=" + tId + "&b=" + ids;
            bool isNotice = false;

            //提示要消耗神将或者神将碎片
            for (int i = 1; i < mStrengthUnitList.Count; i++)
            {
                // Any material of 4 stars or more triggers an extra confirmation, (2, 135), before
                // sending.
                if (mStrengthUnitList[i].unit.star >= 4)
                {
                    isNotice = true;
                    break;
                }
            }

            // A main hero already at lvMax first needs confirmation (2, 136). All four branches
            // below then run the same sequence. They play the particle effect over slot 0 and show
            // the click blocker. After 1.5 s when confirmation (2, 135) was shown, or 1 s
            // otherwise, they capture mCurLv, hide the blocker and send the request.
            if (mStrengthUnitList[0].unit.lv >= mStrengthUnitList[0].unit.lvMax)
            {
                UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 136), 100,
                    delegate()
                    {
                        if (isNotice)
                        {
                            UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 135), 100,
                                delegate()
                                {
                                    //播放特效
                                    GameObject tEffect = Util3D.PlayParticleEffect(mWinStrength.tf, "Effect/Rg/Prefab/hecheng", new Vector3(75, 190, 0), -1, -1, true);
                                    UtilG.SetTreeLayer(tEffect.transform, "Layer_UI");
                                    mEvloveBlack.active = true;
                                    mWinStrength.RegisterDelay(delegate() {
                                        if (mStrengthUnitList[0] != null)
                                        {
                                            // Captures the level before the request is sent.
                                            // StrengthBoard starts its level label from this
                                            // value.
                                            mCurLv = mStrengthUnitList[0].unit.lv;
                                        }
                                        mEvloveBlack.active = false;
                                        RgNetwork.SendHttp(mRt, "action", sendStr);
                                    }, 1.5f);

                                }, null, 2);
                        }
                        else
                        {
                            //播放特效
                            GameObject tEffect = Util3D.PlayParticleEffect(mWinStrength.tf, "Effect/Rg/Prefab/hecheng", new Vector3(75, 190, 0), -1, -1, true);
                            UtilG.SetTreeLayer(tEffect.transform, "Layer_UI");
                            mEvloveBlack.active = true;
                            mWinStrength.RegisterDelay(delegate()
                            {
                                if (mStrengthUnitList[0] != null)
                                {
                                    mCurLv = mStrengthUnitList[0].unit.lv;
                                }
                                mEvloveBlack.active = false;
                                RgNetwork.SendHttp(mRt, "action", sendStr);
                            }, 1f);
                        }
                    }, null, 2);
            }
            else
            {
                if (isNotice)
                {
                    UWinTool.ShowSubmitAlert(mWinStrength, Lang.inst().Get(2, 135), 100, 
                        delegate() 
                        {
                            //播放特效
                            GameObject tEffect = Util3D.PlayParticleEffect(mWinStrength.tf, "Effect/Rg/Prefab/hecheng", new Vector3(75, 190, 0), -1, -1, true);
                            UtilG.SetTreeLayer(tEffect.transform, "Layer_UI");
                            mEvloveBlack.active = true;
                            mWinStrength.RegisterDelay(delegate() {
                                if (mStrengthUnitList[0] != null)
                                {
                                    mCurLv = mStrengthUnitList[0].unit.lv;
                                }
                                mEvloveBlack.active = false;
                                RgNetwork.SendHttp(mRt, "action", sendStr);
                            }, 1.5f);

                        }, null, 2);
                }
                else {
                    //播放特效
                    GameObject tEffect = Util3D.PlayParticleEffect(mWinStrength.tf, "Effect/Rg/Prefab/hecheng", new Vector3(75, 190, 0), -1, -1, true);
                    UtilG.SetTreeLayer(tEffect.transform, "Layer_UI");
                    mEvloveBlack.active = true;
                    mWinStrength.RegisterDelay(delegate() {
                        if (mStrengthUnitList[0] != null)
                        {
                            mCurLv = mStrengthUnitList[0].unit.lv;
                        }
                        mEvloveBlack.active = false;
                        RgNetwork.SendHttp(mRt, "action", sendStr);
                    }, 1f);
                }

            }
        }

        /// <summary>
        /// Hides the window and plays the ESummon presentation for the returned unit, with an empty
        /// completion callback.
        /// </summary>
        public void StrengthSuccess(RDUnit _unit)
        {
            mWinStrength.active = false;
            mESummon = ESummon.Create(this, mRt, _unit, delegate(){}, Cf.BuildEnum.Strength, 1);
        }

        /// <summary>
        /// Projects hp, atk and def at a given level from the kind's base data. Each stat is base +
        /// level * growth, multiplied by 1 + starRatio + wakeRatio. starRatio sums the first
        /// _unit.star entries of base_Star, and wakeRatio is 0.3 when the base has wake data.
        /// Example: base hp 100, hpGrow 10 and level 20 give 300; at star 3 with wake data that
        /// becomes 300 * (1 + 0.35 + 0.3) = 495.
        /// </summary>
        public static Property CurrentProperty(RDUnit _unit, int _lv)
        {
            RDUnit baseUnit = RDUnit.GetBaseByKindId(_unit.kindId);

            Property tResult = new Property
            (0, 0, 0, 0);
            tResult.hp = baseUnit.hp + _lv * baseUnit.hpGrow;
            tResult.atk = baseUnit.atk + _lv * baseUnit.atkGrow;
            tResult.def = baseUnit.def + _lv * baseUnit.defGrow;
            float[] base_Star = new float[] { 0, 0.15f, 0.2f, 0.24f, 0.3f, 0.36f, 0.54f };
            float wakeRatio = 0f; // 觉醒加成
            if (baseUnit.wakeFromData != null)
            {
                wakeRatio = 0.3f;
            }
            float starRatio = 0f; // 星级加成
            // Star 3 sums 0 + 0.15 + 0.2 = 0.35. The table has seven entries, so the star must be
            // between 0 and 7.
            for (int i = 0; i < _unit.star; i++)
            {
                starRatio += base_Star[i];
            }
            float kind_Func = 0f;
            switch (_unit.kindFunc)
            {
                case Cf.AtkOrDef.Attack:
                    kind_Func = 0.45f;
                    break;
                case Cf.AtkOrDef.Defence:
                    kind_Func = 0.45f;
                    break;
                case Cf.AtkOrDef.Power:
                    kind_Func = 0.45f;
                    break;
                case Cf.AtkOrDef.Aid:
                    kind_Func = 0.15f;
                    break;
                case Cf.AtkOrDef.Material:
                    kind_Func = 0f;
                    break;
                default:
                    break;
            }
            float[] element_Ratio = new float[] { 0f, 0.1f, 0.2f, 0.3f, 0.5f, 0.7f };
            float ele_Ratio = 0f;
            for (int i = 0; i < baseUnit.star && i < element_Ratio.Length; i++)
            {
                ele_Ratio += element_Ratio[i];
            }

            Property _Property = new Property
            (0, 0, 0, 0);

            if (_unit.kindFunc == Cf.AtkOrDef.Aid) {
                _Property.hp = tResult.hp * (1 + starRatio + wakeRatio);
                _Property.atk = tResult.atk * (1 + starRatio + wakeRatio);
                _Property.def = tResult.def * (1 + starRatio + wakeRatio);
            }
            else {
                _Property.hp = tResult.hp * (1 + starRatio + wakeRatio);
                _Property.atk = tResult.atk * (1 + starRatio + wakeRatio);
                _Property.def = tResult.def * (1 + starRatio + wakeRatio);
            }
            UtilG.Log("baseHp = " + tResult.hp + ", starRatio = " + starRatio +", wakeRatio = " + wakeRatio + ", curPro.hp = " + _Property.hp);
            return _Property;
        }

        /// <summary>
        /// For a kind whose base star is above 1, returns the level cap of the star below minus
        /// 5.5; base star 3 gives 20 - 5.5 = 14.5. Base star 1 gives 0. The keys run from 1 to 7,
        /// so the base star must be at most 8.
        /// </summary>
        private static float DownLvRatio(RDUnit _unit)
        {
            RDUnit baseUnit = RDUnit.GetBaseByKindId(_unit.kindId);
            int star = baseUnit.star;

            float cur_Lvup = 5.5f;
            Dictionary<int, int> lvMaxType = new Dictionary<int, int>()
                {
                    {1,15},
                    {2,20},
                    {3,25},
                    {4,30},
                    {5,35},
                    {6,40},
                    {7,50},
                };

            float _downRatio = 0f;
            if (star > 1)
            {
                _downRatio = lvMaxType[star - 1] - cur_Lvup;
            }


            return _downRatio;
        }

        /// <summary>
        /// Plain float holder for hp, atk, def and attack speed, used both for computed results and
        /// for ratio tables.
        /// </summary>
        public class Property
        {
            public float hp;
            public float atk;
            public float def;
            public float atkSpeed;

            public Property(float _hp = 0, float _atk = 0, float _def = 0, float _atkSpeed = 0)
            {
                this.hp = _hp;
                this.atk = _atk;
                this.def = _def;
                this.atkSpeed = _atkSpeed;
            }
        }

        /// <summary>
        /// Builds a table of stats for stars 1 to 7 from the kind's base data. Star 1 is the base
        /// itself. From star 2 on, star i multiplies hp by 1.1^i, atk and def by 1.2^i, and keeps
        /// attack speed unchanged. Base hp 100 at star 3 gives 100 * 1.331 = 133.1.
        /// </summary>
        private static Property PropertyBirthBase(RDUnit _unit, int _star = 0)
        {
            RDUnit unit = RDUnit.GetBaseByKindId(_unit.kindId);
            float _hpBase = unit.hp;
            float _atkBase = unit.atk;
            float _defBase = unit.def;
            float _atkSpeedBase = unit.atkSpeed;

            Property baseProperty = new Property(_hpBase, _atkBase, _defBase, _atkSpeedBase);
            float[] starRatio = new float[] { 1.1f, 1.2f, 1.2f, 1.0f };
            int star = unit.star;
            Dictionary<int, Property> eachStarProperty = new Dictionary<int, Property>();
            for (int i = 1; i <= 7; i++)
            {
                Property tStarProperty = new Property(0, 0, 0, 0);
                if (i == 1)
                {
                    tStarProperty.hp = baseProperty.hp;
                    tStarProperty.atk = baseProperty.atk;
                    tStarProperty.def = baseProperty.def;
                    tStarProperty.atkSpeed = baseProperty.atkSpeed;
                }
                else if (i >= 2 && i <= 7)
                {
                    tStarProperty.hp = baseProperty.hp * Mathf.Pow(starRatio[0], i);
                    tStarProperty.atk = baseProperty.atk * Mathf.Pow(starRatio[1], i);
                    tStarProperty.def = baseProperty.def * Mathf.Pow(starRatio[2], i);
                    tStarProperty.atkSpeed = baseProperty.atkSpeed * Mathf.Pow(starRatio[3], i);
                }
                eachStarProperty.Add(i, tStarProperty);
            }

            // Returns the requested star when _star is between 1 and 7. Otherwise it returns the
            // kind's own base star, which must also be between 1 and 7 for the lookup to find an
            // entry.
            if (_star >= 1 && _star <= 7)
            {
                return eachStarProperty[_star];
            }
            else {
                return eachStarProperty[star];
            }
        }

        /// <summary>
        /// 神将在其当级成长加成值
        /// </summary>
        /// <param name="_unit"></param>
        /// <returns></returns>
        private static float GrowRatio(RDUnit _unit)
        {
            // Picks a growth ratio by the kind's base star, from 0.034 at star 1 to 0.045 at star
            // 7, raised by 13 to 15 percent when wakeFromID is non-zero. Star 3 with a wake source
            // gives 0.041 * 1.14 = 0.04674. Any other star returns 0.
            RDUnit baseUnit = RDUnit.GetBaseByKindId(_unit.kindId);

            //整体加成的比例计算出来
            int star = baseUnit.star;
            float tRatio = 0f;
            switch (star)
            {
                case 1:
                    tRatio = 0.034f;
                    if (baseUnit.wakeFromID != 0)
                    {
                        tRatio *= 1.13f;
                    }
                    break;
                case 2:
                    tRatio = 0.039f;
                    if (baseUnit.wakeFromID != 0)
                    {
                        tRatio *= 1.13f;
                    }
                    break;
                case 3:
                    tRatio = 0.041f;
                    if (baseUnit.wakeFromID != 0)
                    {
                        tRatio *= 1.14f;
                    }
                    break;
                case 4:
                    tRatio = 0.042f;
                    if (baseUnit.wakeFromID != 0)
                    {
                        tRatio *= 1.14f;
                    }
                    break;
                case 5:
                    tRatio = 0.043f;
                    if (baseUnit.wakeFromID != 0)
                    {
                        tRatio *= 1.15f;
                    }
                    break;
                case 6:
                    tRatio = 0.044f;
                    if (baseUnit.wakeFromID != 0)
                    {
                        tRatio *= 1.15f;
                    }
                    break;
                case 7:
                    tRatio = 0.045f;
                    if (baseUnit.wakeFromID != 0)
                    {
                        tRatio *= 1.15f;
                    }
                    break;
                default:
                    break;
            }

            return tRatio;
        }

        // ==============================3属性－－4特征 矫正值问题============================
        private static Property ReviseRatio(RDUnit _unit)
        {
            // Looks up a correction per element and function, as a Property of hp, atk, def and
            // speed factors. Only Fire, Water, Wind, Light and Dark with Defence, Attack, Aid or
            // Power are listed; any other element, or the Material function, has no entry and the
            // dictionary indexer throws. The table is rebuilt on every call, so the caller gets
            // its own instance.
            Dictionary<Cf.ElementEnum, Dictionary<Cf.AtkOrDef, Property>> reviseRatio = new Dictionary<Cf.ElementEnum, Dictionary<Cf.AtkOrDef, Property>>
            {
                {
                    Cf.ElementEnum.Fire, new Dictionary<Cf.AtkOrDef, Property>
                        {
                            {Cf.AtkOrDef.Defence,  new Property(2.31f, 1.045f, 1.155f, 1.0f)},
                            {Cf.AtkOrDef.Attack,  new Property(2.015f, 1.045f, 1.38f, 1.0f)},
                            {Cf.AtkOrDef.Aid,  new Property(2.015f, 1.155f, 1.26f, 1.0f)},
                            {Cf.AtkOrDef.Power,  new Property(2.015f, 1.38f, 1.045f, 1.0f)}
                        }
                },
                {
                    Cf.ElementEnum.Water, new Dictionary<Cf.AtkOrDef, Property>
                        {
                            {Cf.AtkOrDef.Defence,  new Property(2.1f, 1.1f, 1.265f, 1.0f)},
                            {Cf.AtkOrDef.Attack,  new Property(1.95f, 1.1f, 1.38f, 1.0f)},
                            {Cf.AtkOrDef.Aid,  new Property(1.82f, 1.32f, 1.26f, 1.0f)},
                            {Cf.AtkOrDef.Power,  new Property(1.69f, 1.56f, 1.155f, 1.0f)}
                        }
                },
                {
                    Cf.ElementEnum.Wind, new Dictionary<Cf.AtkOrDef, Property>
                        {
                            {Cf.AtkOrDef.Defence,  new Property(2.1f, 1.045f, 1.32f, 1.0f)},
                            {Cf.AtkOrDef.Attack,  new Property(1.82f, 1.045f, 1.56f, 1.0f)},
                            {Cf.AtkOrDef.Aid,  new Property(1.82f, 1.155f, 1.44f, 1.0f)},
                            {Cf.AtkOrDef.Power,  new Property(1.95f, 1.38f, 1.1f, 1.0f)}
                        }
                },
                {
                    Cf.ElementEnum.Light, new Dictionary<Cf.AtkOrDef, Property>
                        {
                            {Cf.AtkOrDef.Defence,  new Property(2.17f, 1.155f, 1.265f, 1.0f)},
                            {Cf.AtkOrDef.Attack,  new Property(2.015f, 1.045f, 1.5f, 1.0f)},
                            {Cf.AtkOrDef.Aid,  new Property(1.885f, 1.155f, 1.5f, 1.0f)},
                            {Cf.AtkOrDef.Power,  new Property(1.885f, 1.38f, 1.265f, 1.0f)}
                        }
                },
                {
                    Cf.ElementEnum.Dark, new Dictionary<Cf.AtkOrDef, Property>
                        {
                            {Cf.AtkOrDef.Defence,  new Property(2.03f, 1.265f, 1.265f, 1.0f)},
                            {Cf.AtkOrDef.Attack,  new Property(1.625f, 1.375f, 1.5f, 1.0f)},
                            {Cf.AtkOrDef.Aid,  new Property(1.755f, 1.375f, 1.38f, 1.0f)},
                            {Cf.AtkOrDef.Power,  new Property(1.625f, 1.62f, 1.265f, 1.0f)}
                        }
                }
            };

            return reviseRatio[_unit.element][_unit.kindFunc];
        }

        #region 强化后的弹出效果
        /// <summary>
        /// Full-screen, nearly transparent sprite that lets a tap skip the result animation.
        /// </summary>
        RgSprite tSlip;
        /// <summary>
        /// Timer callback of the running percentage counter, kept in a field so it can unregister
        /// itself.
        /// </summary>
        MDele.MCallback updateNum;
        /// <summary>
        /// Counter value shared by UpdateBarLabel runs, set back to 0 when a run ends.
        /// </summary>
        float precentNum = 0f;
        /// <summary>
        /// Set when the player taps to skip. It stops the counter and any further ExpBarLoop step
        /// until StrenghtSureClick clears it.
        /// </summary>
        bool slip = false;
        RgLabel mDanLabel;
        RgLabel mDanLabel2;
        /// <summary>
        /// Shows the result after the server replies. It plays a sound and builds a modal board
        /// showing the old level (mCurLv) and old stats. It then animates the experience bar
        /// through the gained levels and reveals the new values with a confirm button. A tap on
        /// tSlip jumps straight to the end; both paths run CheckSkillUpdate and then finish.
        /// </summary>
        public void StrengthBoard(RDUnit unit, MDele.MCallback _sure = null)
        {
            Sound.instance.Play("externalSound/Effect/yushouqianghua");
            RemoveStrengthBoard();
            mStrengthBoard = RgCreator.CreateContainer(parent.tf, "mStrengthBoard", 0, 0, 0);
            // Depth 10 panel with a collider, so taps do not reach the window below.
            mStrengthBoard.SetPanel(false).depth = 10;
            mStrengthBoard.GetCollider();
            //阴影
            UtilUI.CreateCoverLayer(mStrengthBoard, 1u);
            //底板
            RgSprite tWinStrengthBg = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 320f, 0f, 0, UIWidget.Pivot.Center);
            tWinStrengthBg.SetStyle(UIBasicSprite.Type.Sliced);
            tWinStrengthBg.SetWH(317, 423);

            RgSprite tWinStrengthBg2 = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "panel_box_2", 320f, -26f, 1, UIWidget.Pivot.Center);
            tWinStrengthBg2.SetStyle(UIBasicSprite.Type.Sliced);
            tWinStrengthBg2.SetWH(270, 146);

            RgSprite tWinStrengthBgIcon = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "bg_18", 320f, 152f, 1, UIWidget.Pivot.Center);


            string tFrameName = string.Empty;
            // Picks the element frame sprite. An element outside the five listed leaves the name
            // empty.
            switch (unit.element)
            {
                case Cf.ElementEnum.Fire:
                    tFrameName = "element_fire";
                    break;
                case Cf.ElementEnum.Water:
                    tFrameName = "element_water";
                    break;
                case Cf.ElementEnum.Wind:
                    tFrameName = "element_wind";
                    break;
                case Cf.ElementEnum.Light:
                    tFrameName = "element_light";
                    break;
                case Cf.ElementEnum.Dark:
                    tFrameName = "element_dark";
                    break;
                default:
                    break;
            }
            RgSprite tUnitFrame = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", tFrameName, 235f, 168f, 2, UIWidget.Pivot.Center);

            RgLabel tLv = RgCreator.CreateText(mStrengthBoard, "Lv." + mCurLv + " ", 260, 168f, 7, 20, UIWidget.Pivot.Left);
            RgLabel tName = RgCreator.CreateText(mStrengthBoard, "" + unit.name, tLv.X + tLv.Width + 10, 168f, 7, 20, UIWidget.Pivot.Left);            
            tLv.SetColor(Color.yellow);
            tName.SetColor(Color.yellow);

            RgContainer tStarCont = UWinTool.GetUnitStar(unit, mStrengthBoard, 290, 133, 3, 0, 11, false);

            //基础属性
            RgSprite tLevBar = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "exp_bg_3", 375, 88f, 2, UIWidget.Pivot.Center);

            RgLabel tLvIntro = RgCreator.CreateText(mStrengthBoard, Lang.inst().Get(2, 121), 235, 88f, 7, 25, UIWidget.Pivot.Center);
            tLvIntro.SetOutline(Color.black, 1, 1);
            RgLabel tLvTitle = RgCreator.CreateText(mStrengthBoard, "Level", 200, 18, 7, 20, UIWidget.Pivot.Left);
            RgLabel tHpTitle = RgCreator.CreateText(mStrengthBoard, Lang.inst().Get(1, 11), 200, -12, 7, 20, UIWidget.Pivot.Left);
            RgLabel tAtkTitle = RgCreator.CreateText(mStrengthBoard, Lang.inst().Get(1, 12), 200, -40, 7, 20, UIWidget.Pivot.Left);
            RgLabel tDefTitle = RgCreator.CreateText(mStrengthBoard, Lang.inst().Get(1, 13), 200, -70, 7, 20, UIWidget.Pivot.Left);

            tLvTitle.SetColor(0xFFF799FF);
            tHpTitle.SetColor(0xFFF799FF);
            tAtkTitle.SetColor(0xFFF799FF);
            tDefTitle.SetColor(0xFFF799FF);


            string[] tUnitExp = unit.exp.Split('/');

            // New exp as a whole percent: "450/1200" gives 0.375, 3750 after scaling, and 37 after
            // integer division. A max of 0 forces the value to 100.
            float preExp = (int)(float.Parse(tUnitExp[0]) / float.Parse(tUnitExp[1]) * 10000) / 100;

            if (float.Parse(tUnitExp[1]) == 0)
            {
                preExp = 100;
            }

            RgLabel tLevNum = RgCreator.CreateText(mStrengthBoard, (preExp) + "%", 375f, 88f, 7, 20, UIWidget.Pivot.Center);
            tLevNum.SetOutline(Color.black, 1, 1);

            // The left column reads the main hero's entry in mStrengthUnitList. The right column,
            // added after the tween, reads the returned unit.
            RgLabel tLvFor = RgCreator.CreateText(mStrengthBoard, "" + mStrengthUnitList[0].unit.lv, 343, 18, 2, 20, UIWidget.Pivot.Right);
            RgLabel tPowerFor = RgCreator.CreateText(mStrengthBoard, "" + mStrengthUnitList[0].unit.hpBase, 343, -12, 2, 20, UIWidget.Pivot.Right);
            RgLabel tPowerAfteFor = RgCreator.CreateText(mStrengthBoard, "" + mStrengthUnitList[0].unit.atkBase, 343, -40, 2, 20, UIWidget.Pivot.Right);
            RgLabel tPhysicalAfteFor = RgCreator.CreateText(mStrengthBoard, "" + mStrengthUnitList[0].unit.defBase, 343, -70, 2, 20, UIWidget.Pivot.Right);

            //特效范围
            RgContainer tTimerCont = RgCreator.CreateContainer(mStrengthBoard, "tTimerCont", 0, 0, 0);

            //封装弹出
            MDele.MCallback finish = delegate()
            {
                // Final step, run either when the bar animation ends or on a skip. It removes the
                // animation container and the skip layer, leaves a bar at the new percentage, and
                // sets the new level. It then slides the old values 15 pixels left over 1 s. When
                // that tween ends, it advances the tutorial and shows the arrows, the new values
                // and the confirm button.
                tTimerCont = UtilG.Destory(tTimerCont);
                tSlip = UtilG.Destory(tSlip);
                mExpBar = UtilG.Destory(mExpBar);

                mExpBar = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 375f, 88, 3, UIWidget.Pivot.Center);
                mExpBar.SetStyle(UIBasicSprite.Type.Filled);
                // Start and end fill are the same, so the bar shows the new fill without
                // animating.
                mExpBar.SetFillAmount(preExp / 100f, UIBasicSprite.FillDirection.Horizontal, 0f, preExp / 100f);
                tLevNum.Text = (preExp) + "%";
                tLv.Text = "Lv." + unit.lv + " ";

                TweenPosition tTweenPos = tLvFor.SetTweenPos(-15, 0, 1f, UITweener.Style.Once);

                tPowerFor.SetTweenPos(-15, 0, 1f, UITweener.Style.Once);
                tPowerAfteFor.SetTweenPos(-15, 0, 1f, UITweener.Style.Once);
                tPhysicalAfteFor.SetTweenPos(-15, 0, 1f, UITweener.Style.Once);

                EventDelegate.Add(tTweenPos.onFinished, delegate()
                {
                    //下一步引导
                    if (Cf.IS_GUIDE)
                    {
                        if (Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven)
                        {
                            if (Cf.GUIDE_STEP_IDX == 7)
                            {
                                Cf.GUIDE_STEP_IDX = 8;
                                GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                            }
                        }
                        else if (Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen)
                        {
                            if (Cf.GUIDE_STEP_IDX == 8)
                            {
                                Cf.GUIDE_STEP_IDX = 9;
                                GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                            }
                        }
                    }

                    RgSprite tFlag = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "flag_22", 350, 18, 3, UIWidget.Pivot.Center);
                    tFlag.SetScale(0.5f);
                    RgSprite tFlag2 = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "flag_22", 350, -12, 3, UIWidget.Pivot.Center);
                    tFlag2.SetScale(0.5f);
                    RgSprite tFlag3 = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "flag_22", 350, -40, 3, UIWidget.Pivot.Center);
                    tFlag3.SetScale(0.5f);
                    RgSprite tFlag4 = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "flag_22", 350, -70, 3, UIWidget.Pivot.Center);
                    tFlag4.SetScale(0.5f);
                    RgLabel tLvAfteFor = RgCreator.CreateText(mStrengthBoard, "" + unit.lv, 428, 18, 7, 20, UIWidget.Pivot.Right);
                    RgLabel tPowerAfteAfteFor = RgCreator.CreateText(mStrengthBoard, "" + unit.hpBase, 428, -12, 7, 20, UIWidget.Pivot.Right);
                    RgLabel tPowerAfteAfteFor2 = RgCreator.CreateText(mStrengthBoard, "" + unit.atkBase, 428, -40, 7, 20, UIWidget.Pivot.Right);
                    RgLabel tPhysicalAfteAfteFor = RgCreator.CreateText(mStrengthBoard, "" + unit.defBase, 428, -70, 7, 20, UIWidget.Pivot.Right);
                    tLvAfteFor.SetColor(0x6FBA2CFF);
                    tPowerAfteAfteFor.SetColor(0x6FBA2CFF);
                    tPowerAfteAfteFor2.SetColor(0x6FBA2CFF);
                    tPhysicalAfteAfteFor.SetColor(0x6FBA2CFF);

                    RgSprite tWinStrengthBg = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "bg_3", 320, -145, 1, UIWidget.Pivot.Center);
                    RgSprite tBtnPress = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Base/Base", "btn_3", 320, -145, 1, UIWidget.Pivot.Center);
                    tBtnPress.active = false;

                    RgSprite tWinStrengthNext = RgCreator.CreateSprite(mStrengthBoard, "externalNGUI/Atlas/Text/Text", "queren", 320, -145, 10, UIWidget.Pivot.Center);

                    UIEventListener tBtnLis = tWinStrengthBg.GetEventLis(false, true);
                    tBtnLis.onPress += delegate(GameObject _go, bool _press)
                    {
                        if (_press)
                        {
                            tBtnPress.active = true;
                        }
                        else
                        {
                            tBtnPress.active = false;
                        }
                    };
                    // Confirm advances the tutorial if it is waiting here, closes the board
                    // through StrenghtSureClick, and runs the optional _sure callback last.
                    tBtnLis.onClick += delegate(GameObject _obj)
                    {
                        //下一步引导
                        if (Cf.IS_GUIDE)
                        {
                            if (Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven)
                            {
                                if (Cf.GUIDE_STEP_IDX == 8)
                                {
                                    Cf.GUIDE_STEP_IDX = 9;

                                    GuideManager.RemoveGuideCont();
                                }
                            }
                            else if (Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen)
                            {
                                if (Cf.GUIDE_STEP_IDX == 9)
                                {
                                    Cf.GUIDE_STEP_IDX = 10;
                                    GuideManager.RemoveGuideCont();
                                }
                            }
                        }

                        StrenghtSureClick();
                        if (_sure != null)
                        {
                            _sure.Invoke();
                        }
                    };
                });
            };

            tSlip = RgCreator.CreateSprite(mStrengthBoard,"externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 10, UIWidget.Pivot.Center);
            tSlip.SetWH(960, 640);
            tSlip.SetAlpha(0.01f);
            var _lis = tSlip.GetEventLis();
            _lis.onClick += delegate(GameObject _obj)
            {
                slip = true;

                CheckSkillUpdate(unit);

                finish.Invoke();
            };


            // The bar starts from empty and ends at the new percentage, passing through one full
            // fill per level in mToLv.
            ExpBarLoop(tTimerCont, tLevNum, (preExp) / 100, tLv, delegate()
            {
                CheckSkillUpdate(unit);
                finish.Invoke();
            });

            mRt.RemoveWinStrength();
        }

        /// <summary>
        /// Closes the result. It clears the skip flag so later animations run, asks the root to
        /// update the strengthen window, then removes the board.
        /// </summary>
        public void StrenghtSureClick()
        {
            slip = false;
            mRt.UpdateWinStrength();
            RemoveStrengthBoard();
        }


        /// <summary>
        /// Counts the label up every 0.012 s in steps of 0.1, showing the value as a whole percent,
        /// and stops once it reaches _toPrecent or a skip happens. For a target of 0.37 it shows
        /// 10, 20, 30 and 40% and then stops. Only one counter runs at a time, because updateNum
        /// and precentNum are fields.
        /// </summary>
        private void UpdateBarLabel(RgContainer _parent, RgLabel _label, float _toPrecent = 1)
        {
            updateNum = delegate()
            {
                if (_label != null)
                {
                    if (precentNum >= _toPrecent || slip)
                    {
                        mStrengthBoard.UnRegisterTimedUpdate(updateNum);
                        precentNum = 0f;
                        updateNum = null;
                    }
                    else
                    {
                        precentNum += 0.1f;
                        _label.Text = ((int)(precentNum * 100)) + "%";
                    }
                }
            };

            _parent.RegisterTimedUpdate(updateNum, 0.012f, false);
        }

        /// <summary>
        /// Animates the bar once per gained level, then to the final fill. With mToLv at 0, a
        /// single 0.5 s tween goes from 0 to _toPre. Otherwise each pass fills to full, decrements
        /// mToLv, raises mCurLv and the level label, and recurses while levels remain; the last
        /// pass ends with the partial tween. With mToLv 2 and _toPre 0.37 the sequence is: full,
        /// Lv+1, full, Lv+1, then 0 to 0.37 and _call.
        /// </summary>
        private void ExpBarLoop(RgContainer _parent, RgLabel _num, float _toPre, RgLabel _lvLabel, MDele.MCallback _call = null)
        {
            // A skip ends the chain, because the skip handler has already run the final step.
            if (slip)
            {
                return;
            }
            if (mToLv == 0)
            {
                // The bar sprite is recreated for every tween, so each tween starts from an empty
                // fill.
                mExpBar = UtilG.Destory(mExpBar);
                mExpBar = RgCreator.CreateSprite(_parent, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 375f, 88, 3, UIWidget.Pivot.Center);
                mExpBar.SetStyle(UIBasicSprite.Type.Filled);

                UpdateBarLabel(_parent, _num, _toPre);
                RgTweenFillAmount tTweenBar = mExpBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0.5f, _toPre);
                EventDelegate.Add(tTweenBar.onFinished, delegate()
                {
                    if (_call != null)
                    {
                        _call.Invoke();
                    }
                }, true);
            }
            else
            {
                mExpBar = UtilG.Destory(mExpBar);
                mExpBar = RgCreator.CreateSprite(_parent, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 375f, 88, 3, UIWidget.Pivot.Center);
                mExpBar.SetStyle(UIBasicSprite.Type.Filled);
                UpdateBarLabel(_parent, _num, 1f);
                RgTweenFillAmount tTweenBar = mExpBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0.5f, 1f);
                EventDelegate.Add(tTweenBar.onFinished, delegate()
                {
                    // One level of the chain is used up with each completed full fill.
                    mToLv -= 1;
                    if (mToLv > 0)
                    {
                        ExpBarLoop(_parent, _num, _toPre, _lvLabel, _call);
                    }
                    else if (mToLv == 0)
                    {
                        mExpBar = UtilG.Destory(mExpBar);
                        mExpBar = RgCreator.CreateSprite(_parent, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 375f, 88, 3, UIWidget.Pivot.Center);
                        mExpBar.SetStyle(UIBasicSprite.Type.Filled);
                        UpdateBarLabel(_parent, _num, _toPre);
                        RgTweenFillAmount tTweenBar2 = mExpBar.SetFillAmount(0f, UIBasicSprite.FillDirection.Horizontal, 0.5f, _toPre);
                        EventDelegate.Add(tTweenBar2.onFinished, delegate()
                        {
                            if (_call != null)
                            {
                                _call.Invoke();
                            }
                        }, true);
                    }

                    mCurLv += 1;
                    _lvLabel.Text = "Lv." + mCurLv;
                }, true);
            }
        }
        #endregion

        /// <summary>
        /// Destroys the board's parent container when there is one, then the board itself.
        /// </summary>
        void RemoveStrengthBoard()
        {
            if (mStrengthBoard != null && mStrengthBoard.parent != null)
            {
                UtilG.Destory(mStrengthBoard.parent);
            }
            mStrengthBoard = UtilG.Destory(mStrengthBoard);
        }

        #region 继承并扩展方法
        /// <summary>
        /// Slides the painting out and plays the close effect. Only when the effect finishes are
        /// the remembered id reset, the base window closed, the window removed from the root and
        /// the root's initial view refreshed.
        /// </summary>
        public override void CloseWin(GameObject _obj)
        {
            UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35f);

            UtilUI.SetWinNewEffect3(mWinStrength, delegate()
            {
                mLastSelectUnitId = 0;
                base.CloseWin(_obj);
                mRt.RemoveWinStrength();
                mRt.UpdateInitial(false);
            });
        }

        #endregion

        #region 技能升级表现
        /// <summary>
        /// Level steps still to present, one entry per step. Entries are removed as each animation
        /// ends.
        /// </summary>
        List<RDSkill> skillUpdateList = new List<RDSkill>();
        RgContainer mSkillUpdateCont;
        RgContainer mSkillUpdateIconCont;
        RgContainer mSkillUpdateNameCont;

        /// <summary>
        /// Compares the returned unit's skills with the selected main hero's skills by id, ignoring
        /// leader skills, and queues one entry per level gained. Old level 2 and new level 4 queue
        /// clones at levels 2 and 3, which SkillUpdateEffect presents as 2 to 3 and 3 to 4. If
        /// anything is queued, it opens an overlay at depth 11 on the root with a turning light and
        /// shows the first entry.
        /// </summary>
        void CheckSkillUpdate(RDUnit _unit)
        {
            UtilG.Log("这里");
            List<RDSkill> tNewSkillList = new List<RDSkill>();
            for (int i = 0; i < _unit.skillList.Count; i++)
            {
                if (_unit.skillList[i].kind == RDSkill.Kind.Leader) {
                    continue;
                }
                tNewSkillList.Add(_unit.skillList[i]);
            }
            List<RDSkill> tOldSkillList = new List<RDSkill>();
            RDUnit tOldUnit = new RDUnit();
            tOldUnit = RDUnit.GetBaseByKindId(_unit.kindId);

            List<RDSkill> tOldSkillListDb = new List<RDSkill>();
            for (int i = 0; i < mStrengthUnitList[0].unit.skillList.Count; i++)
            {
                tOldSkillListDb.Add(mStrengthUnitList[0].unit.skillList[i]);
            }
            if (mStrengthUnitList[0].unit.leaderSkill != null)
            {
                tOldSkillListDb.Add(mStrengthUnitList[0].unit.leaderSkill);
            }
            for (int i = 0; i < tOldSkillListDb.Count; i++)
            {
                if (tOldSkillListDb[i].kind == RDSkill.Kind.Leader)
                {
                    continue;
                }
                tOldSkillList.Add(tOldSkillListDb[i]);
            }
            for (int i = 0; i < tNewSkillList.Count; i++)
            {
                for (int j = 0; j < tOldSkillList.Count; j++)
                {
                    if (tOldSkillList[j].id == tNewSkillList[i].id)
                    {
                        int addLv = 0;
                        UtilG.Log("tNewSkillList[i].lv========检测是否有技能升级======CheckSkillUpdate==============="+tNewSkillList[i].id);
                        UtilG.Log("tOldSkillList[j].lv========检测是否有技能升级======CheckSkillUpdate==============="+tOldSkillList[j].id);
                        addLv = tNewSkillList[i].lv - tOldSkillList[j].lv;
                        if (addLv > 0)
                        {
                            for (int k = tOldSkillList[j].lv; k < tNewSkillList[i].lv; k++)
                            {
                                // Takes a fresh clone from the skill database for each step, so
                                // setting its lv leaves the shared skill data unchanged.
                                RDSkill tSkill = RDSkill.GetByIdFromDb(tNewSkillList[i].id).Clone() as RDSkill;
                                tSkill.lv = k;
                                if (tSkill.kind != RDSkill.Kind.Leader)
                                {
                                    skillUpdateList.Add(tSkill);
                                }
                            }
                        }
                    }
                }
            }
            UtilG.Log("skillUpdateList.Count = " + skillUpdateList.Count);
            if (skillUpdateList.Count > 0)
            {
                mSkillUpdateCont = UtilG.Destory(mSkillUpdateCont);
                mSkillUpdateCont = RgCreator.CreateContainer(mRt, "mSkillUpdateCont", 0, 0, 0);
                mSkillUpdateCont.SetPanel(false).depth = 11;

                tSkillBg = UtilG.Destory(tSkillBg);
                tSkillBg = UtilUI.CreateCoverLayer(mSkillUpdateCont, 32u);

                RgTexture tex = RgCreator.CreateTexture(mSkillUpdateCont, "externalNGUI/Textures/light_flash", "light_flash", 0, 0, 0, UIWidget.Pivot.Center);
                // The light makes a full turn every 10 s, looping.
                tex.SetTweenRot(0, 0, 360, 10, UITweener.Style.Loop);

                SkillUpdateEffect(skillUpdateList[0]);

            }
        }

        RgSprite tSkillBg;

        /// <summary>
        /// Presents one queued level-up, then chains to the next. The icon and name scale in from
        /// 0.01 over 0.3 s. After 0.5 s the level number is replaced by lv + 1, which grows to
        /// twice its size and back over 0.5 s each way. The entry is then removed, and 1 s later
        /// the next one starts. After the last one, a tap on the cover closes the overlay.
        /// </summary>
        void SkillUpdateEffect(RDSkill _skill)
        {
            if (skillUpdateList.Count == 0)
            {
                return;
            }
            mSkillUpdateIconCont = UtilG.Destory(mSkillUpdateIconCont);
            mSkillUpdateIconCont = RgCreator.CreateContainer(mSkillUpdateCont, "mSkillUpdateIconCont", 0, 0, 1);

            mSkillUpdateNameCont = UtilG.Destory(mSkillUpdateNameCont);
            mSkillUpdateNameCont = RgCreator.CreateContainer(mSkillUpdateCont, "mSkillUpdateNameCont", 0, -100, 1);

            UtilIcon.SkillCont(mSkillUpdateIconCont, _skill, 0f, 0f, 1, null, null, false, true);
            UnityEngine.GameObject tempEffectA = Util3D.PlayParticleEffect(mSkillUpdateIconCont.tf, "Effect/Rg/Prefab/hecheng", new Vector3(0, 0, 0), -1, -1, true);
            UtilG.SetTreeLayer(tempEffectA.transform, "Layer_UI");

            RgSprite tSkillName = RgCreator.CreateSprite(mSkillUpdateNameCont, "externalNGUI/Atlas/Base/Base", "bg_16", 0, 0, 1, UIWidget.Pivot.Center);

            RgLabel tId = RgCreator.CreateText(mSkillUpdateNameCont, "Lv.    " + _skill.name,
                0, 0, 2, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

            // The level number sits in the spaces of the "Lv.    " text. Its x of -12.5 * (name
            // length - 1) moves it left by half the 25 font size per extra character, so a
            // 5-character name puts it at -50.
            RgLabel tSkillLvFor = RgCreator.CreateText(mSkillUpdateNameCont, "[fff000]"+_skill.lv+"[-]", -12.5f * (_skill.name.Length - 1), 0, 2, 25, UIWidget.Pivot.Center);

            RgSprite iconDefault = RgCreator.CreateSprite(mSkillUpdateNameCont, "externalNGUI/Atlas/Text/Text", "skilllevelup", 0f, -50f, 2, UIWidget.Pivot.Center);

            mSkillUpdateNameCont.SetScale(0.01f);
            mSkillUpdateIconCont.SetScale(0.01f);
            TweenScale tSkillNameTween = mSkillUpdateNameCont.SetTweenTowardScale(1f, 0.3f, UITweener.Style.Once);
            TweenScale tUnitSkillIconTween = mSkillUpdateIconCont.SetTweenTowardScale(1f, 0.3f, UITweener.Style.Once);

            EventDelegate.Add(tUnitSkillIconTween.onFinished, delegate()
            {
                mSkillUpdateIconCont.RegisterDelay(delegate()
                {
                    tSkillLvFor = UtilG.Destory(tSkillLvFor);
                    RgLabel tSkillLvBack = RgCreator.CreateText(mSkillUpdateNameCont, "[fff000]" + (_skill.lv + 1) + "[-]", -12.5f * (_skill.name.Length - 1), 0, 2, 25, UIWidget.Pivot.Center);
                    tSkillLvBack.SetScale(0.1f);
                    TweenScale tTweenScale1 = tSkillLvBack.SetTweenTowardScale(2f, 0.5f, UITweener.Style.Once);
                    EventDelegate.Add(tTweenScale1.onFinished, delegate()
                    {
                        TweenScale tTweenScale2 = tSkillLvBack.SetTweenTowardScale(1f, 0.5f, UITweener.Style.Once);
                        EventDelegate.Add(tTweenScale2.onFinished, delegate()
                        {
                            skillUpdateList.Remove(_skill);

                            mSkillUpdateIconCont.RegisterDelay(delegate()
                            {
                                if (skillUpdateList.Count > 0)
                                {
                                    SkillUpdateEffect(skillUpdateList[0]);
                                }
                                else
                                {
                                    tSkillBg.GetEventLis().onClick += delegate(GameObject _obj)
                                    {
                                        mSkillUpdateCont = UtilG.Destory(mSkillUpdateCont);
                                    };
                                }
                            }, 1f);
                        }, true);
                    }, true);
                }, 0.5f);
            }, true);
        }
        #endregion

        /// <summary>
        /// One hero icon in the list and its place in the selection. curPos is -1 when unselected,
        /// 0 for the main slot, and 1 to 5 for material slots. While the item is selected, the
        /// window's mStrengItemContList[curPos] holds the copied icon and mStrengthUnitList
        /// contains the item. The window is reached through mRt.uWinStrength, so the root must hold
        /// this window.
        /// </summary>
        public class UnitItem
        {
            public RgContainer parent;
            public RgContainer cont;
            public RDUnit unit;
            private Vector2 pos;
            private int depth;
            private int drag;
            public UMain mRt;
            private RgSprite blackMask;
            public bool isSlect;
            private bool isLock;
            public MDele.MCallback call;
            public UIScrollBar mUIScrollBar;
            private RgSprite hook;
            public bool IsHook;
            public int curPos = -1;

            public UnitItem(RgContainer _parent, RDUnit _unit, Vector2 _pos, int _depth, int _drag, MDele.MCallback _call, UMain _mRt, UIScrollBar _uiScrollBar = null)
            {
                parent = _parent;
                unit = _unit;
                pos = _pos;
                depth = _depth;
                drag = _drag;
                // The icon's click runs CheckSelect first, then the optional callback.
                call = delegate()
                {
                    CheckSelect();
                    if (_call != null)
                    {
                        _call.Invoke();
                    }
                };
                mRt = _mRt;
                mUIScrollBar = _uiScrollBar;
                Init();
            }

            void Init()
            {
                cont = UtilIcon.GetUnitIcon(unit, parent, pos.x, pos.y, depth, 1f, drag, call, true, true, true, mUIScrollBar);
                CheckLock();
            }

            /// <summary>
            /// Builds a second icon of the same hero for a slot, with no drag, no click callback
            /// and no scroll bar link.
            /// </summary>
            public RgContainer Copy(RgContainer _parent, Vector2 _pos, int _depth)
            {
                RgContainer tCopy = UtilIcon.GetUnitIcon(unit, _parent, _pos.x, _pos.y, _depth, 1f, 0, null, true, false, mUIScrollBar != null, null);
                return tCopy;
            }

            /// <summary>
            /// Leaves the selection. Removing slot 0 clears everything: all selected items lose
            /// their hooks, every slot copy is destroyed, lock masks are hidden, the list is
            /// emptied and the intro text returns. Removing a material frees only its own slot,
            /// removes it from the list and refreshes the preview. Cost and button label are
            /// refreshed in both cases. An unselected item does nothing.
            /// </summary>
            public void Destory()
            {
                if (curPos > -1)
                {
                    UWinStrength tWin = mRt.uWinStrength;
                    if (curPos == 0)
                    {
                        //移除主个体时清空所有已选
                        for (int i = 0; i < tWin.mStrengthUnitList.Count; i++)
                        {
                            UnitItem tItem = tWin.mStrengthUnitList[i];
                            tItem.isSlect = false;
                            tItem.IsHook = false;
                            tItem.hook = UtilG.Destory(tItem.hook);
                        }
                        for (int i = 0; i < tWin.mStrengItemContList.Count; i++)
                        {
                            if (tWin.mStrengItemContList[i] != null)
                            {
                                tWin.mStrengItemContList[i] = UtilG.Destory(tWin.mStrengItemContList[i]);
                            }
                        }
                        foreach (KeyValuePair<int, UnitItem> tPair in tWin.mUnitDic)
                        {
                            if (tPair.Value.isLock)
                            {
                                tPair.Value.blackMask.active = false;
                            }
                        }
                        curPos = -1;
                        tWin.mStrengthUnitList.Clear();
                        tWin.mStrengthRegion = UtilG.Destory(tWin.mStrengthRegion);
                        tWin.mStrengthInfo = UtilG.Destory(tWin.mStrengthInfo);
                        tWin.StrengthInfoLabel();
                    }
                    else
                    {
                        isSlect = false;
                        hook = UtilG.Destory(hook);
                        UtilG.Destory(tWin.mStrengItemContList[curPos]);
                        tWin.mStrengItemContList[curPos] = null;
                        tWin.mStrengthUnitList.Remove(this);
                        curPos = -1;
                        tWin.UpdateStrengthPetInfo();
                    }
                    tWin.UpdateCost();
                    tWin.updateOneKeyState();
                }
            }

            /// <summary>
            /// Puts this hero into the first free slot. A locked hero may only take slot 0; offered
            /// a later slot, it shakes and stays out. Once a slot is taken, locked heroes outside
            /// slot 0 get their black mask, since they cannot be materials. The preview, cost and
            /// button are refreshed even when nothing was added.
            /// </summary>
            public void Create()
            {
                isSlect = true;
                UWinStrength tWin = mRt.uWinStrength;
                for (int i = 0; i < tWin.mStrengItemContList.Count; i++)
                {
                    if (tWin.mStrengItemContList[i] == null)
                    {
                        //锁定的个体只能放在主格子
                        if (isLock && i > 0)
                        {
                            curPos = -1;
                            NoClick();
                            break;
                        }
                        curPos = i;
                        foreach (KeyValuePair<int, UnitItem> tPair in tWin.mUnitDic)
                        {
                            if (tPair.Value.curPos != 0 && tPair.Value.isLock)
                            {
                                tPair.Value.blackMask.active = true;
                            }
                        }
                        tWin.mStrengItemContList[i] = CreateStrengthItem(curPos);
                        AddHook();
                        if (!tWin.mStrengthUnitList.Contains(this))
                        {
                            tWin.mStrengthUnitList.Add(this);
                        }
                        break;
                    }
                }
                tWin.UpdateStrengthPetInfo();
                tWin.UpdateCost();
                tWin.updateOneKeyState();
            }

            void NoClick()
            {
                UtilUI.SetShakeEffectWithAtten(cont, 20f, 30f, 13f, 16f);
            }

            /// <summary>
            /// Draws the selection tick: hook_2 on the main hero, hook_1 on a material. Any other
            /// curPos draws nothing.
            /// </summary>
            public void AddHook()
            {
                if (curPos == 0)
                {
                    isSlect = true;
                    hook = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "hook_2", -20f, 20f, 40, UIWidget.Pivot.Center);
                }
                else if (curPos > 0 && curPos <= 5)
                {
                    isSlect = true;
                    hook = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "hook_1", -20f, 20f, 40, UIWidget.Pivot.Center);
                }
            }

            /// <summary>
            /// Marks the hero as locked when it is a leader, locked, on defence or guild defence,
            /// or uses model 110. It adds a lock icon and a hidden, half-transparent black mask
            /// that Create and Destory toggle.
            /// </summary>
            void CheckLock()
            {
                if (unit.leader || unit.locked || unit.defence || unit.guildef || unit.model.modelId == 110)
                {
                    isLock = true;
                    RgSprite tLock = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "lock_3", 22.2f, 21.3f, 11, UIWidget.Pivot.Center);
                    blackMask = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "frame_3", 0f, 0f, 12, UIWidget.Pivot.Center);
                    blackMask.SetColor(Color.black);
                    blackMask.SetAlpha(0.5f);
                    blackMask.active = false;
                }
                else
                {
                    isLock = false;
                }
            }

            /// <summary>
            /// Click handler for an icon. It first advances the tutorial at the listed step
            /// indexes, then toggles the selection. A selected hero is removed. Otherwise, with
            /// fewer than six selected, an empty main slot accepts any hero, a locked hero cannot
            /// become a material and shakes, and any other hero is added. With six selected, the
            /// icon shakes.
            /// </summary>
            public void CheckSelect()
            {
                if (Cf.IS_GUIDE)
                {
                    UtilG.Log("Cf.GUIDE_STEP==========" + Cf.GUIDE_STEP + "======Cf.GUIDE_STEP_IDX====" + Cf.GUIDE_STEP_IDX);
                    if (Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven)
                    {
                        if (Cf.GUIDE_STEP_IDX == 5)
                        {
                            GuideManager.RemoveGuideCont();
                            Cf.GUIDE_STEP_IDX = 6;
                            UI.instance.uMain.UpdateGuide();
                        }
                        else if (Cf.GUIDE_STEP_IDX == 6)
                        {
                            GuideManager.RemoveGuideCont();
                            Cf.GUIDE_STEP_IDX = 7;
                            UI.instance.uMain.UpdateGuide();
                        }
                    }
                    else if (Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen)
                    {
                        if (Cf.GUIDE_STEP_IDX == 5)
                        {
                            Cf.GUIDE_STEP_IDX = 6;
                            UI.instance.uMain.UpdateGuide();
                        }
                        else if (Cf.GUIDE_STEP_IDX == 6)
                        {
                            Cf.GUIDE_STEP_IDX = 7;
                            GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                        }
                        else if (Cf.GUIDE_STEP_IDX == 7)
                        {
                            Cf.GUIDE_STEP_IDX = 8;
                            UI.instance.uMain.UpdateGuide();
                        }
                    }
                    else if (Cf.IsHaveGuide(Cf.GuideStep.Step_Strength_seven) && Cf.GUIDE_STEP == Cf.GuideStep.Step_Strength_seven && Cf.GUIDE_STEP_IDX == 1)
                    {
                        GuideManager.RemoveGuideCont();
                        Cf.GUIDE_STEP_IDX = 2;
                        UI.instance.uMain.UpdateGuide();
                    }
                }

                if (isSlect)
                {
                    Destory();
                }
                else if (mRt.uWinStrength.mStrengthUnitList.Count < 6)
                {
                    if (mRt.uWinStrength.mStrengItemContList[0] == null)
                    {
                        Create();
                    }
                    else if (isLock)
                    {
                        NoClick();
                    }
                    else
                    {
                        Create();
                    }
                }
                else
                {
                    NoClick();
                }
            }

            /// <summary>
            /// Creates the slot copy at the slot's position, making the shared slot container on
            /// first use. It returns null for curPos -1 or when more than six are selected. Slot
            /// positions are (75, 190) for the main hero, and x 75, 157, 239, 321 and 403 at y 104
            /// for materials.
            /// </summary>
            RgContainer CreateStrengthItem(int _curPos)
            {
                UWinStrength tWin = mRt.uWinStrength;
                if (tWin.mStrengthRegion == null)
                {
                    tWin.mStrengthRegion = RgCreator.CreateContainer(tWin.mWinStrength, "mStrengthRegion", 0, 0, 0);
                }
                if (tWin.mStrengthUnitList.Count > 6)
                {
                    return null;
                }
                Vector2 tPos = new Vector2(0, 0);
                switch (_curPos)
                {
                    case -1:
                        return null;
                    case 0:
                        tPos = new Vector2(75, 190);
                        break;
                    case 1:
                        tPos = new Vector2(75, 104);
                        break;
                    case 2:
                        tPos = new Vector2(157, 104);
                        break;
                    case 3:
                        tPos = new Vector2(239, 104);
                        break;
                    case 4:
                        tPos = new Vector2(321, 104);
                        break;
                    case 5:
                        tPos = new Vector2(403, 104);
                        break;
                    default:
                        break;
                }
                return Copy(tWin.mStrengthRegion, tPos, 5);
            }
        }
    }
}
