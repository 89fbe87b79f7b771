/*
 * Runs the arena window: Init sends a "pvp" request, hides the world map and calls AddStatic to
 * build the fixed frame, five tab buttons, the player bar and the defense button. The tab content
 * is not built there. UpdateData fills rank, points and stars from Dt.inst.dPVP and then calls
 * OpenPVPPart with the field style, which picks one of five builders (opponents, NPC list,
 * records, world rank, weekly rewards). Each builder replaces the scroll mask mPkMask and the
 * tab-1 header mFightOtherBtn, and fills rows either at once or after short staggered delays. Rows
 * are keyed by index in itemDic so FightPress can highlight the pressed row. Fight clicks check
 * the stamina string Dt.inst.dCub.pp, store the chosen entry in UtilValueClass and open the team
 * window, or offer the shop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Window class. The field style (1 to 5) records which tab is shown, and each tab builder
    /// clears the previous tab's header and mask before it draws.
    /// </summary>
    public class UWinPk : UWin
    {
        /// <summary>
        /// Root UMain given to Init. It is used for every network call and for opening or removing
        /// the sibling windows this one hands off to.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Parent of all visible content. It also hosts the once-per-second refresh ticker and
        /// serves as the anchor for alerts.
        /// </summary>
        public RgContainer mWinPk;
        /// <summary>
        /// Header bar used only by tab 1 (streak button, refresh button, countdown). Every tab
        /// builder destroys it, and it is the parent of the streak popup.
        /// </summary>
        private RgContainer mFightOtherBtn;
        /// <summary>
        /// Clipped scroll area made by UtilUI.CreateMask that holds the rows of the current tab.
        /// RemovePKMask destroys it together with its parent.
        /// </summary>
        private RgContainer mPkMask;
        /// <summary>
        /// Badge showing how many NPC entries are ready to fight. UpdateData rebuilds it and leaves
        /// it out when the count is zero.
        /// </summary>
        private RgContainer mRemindNum;
        /// <summary>
        /// Marker attached to the weekly-reward row that matches the player's current star value.
        /// </summary>
        private RgContainer mCurLv;

        /// <summary>
        /// Streak buff popup. ContinuationVictory treats a non-null value as "shown" and toggles
        /// it.
        /// </summary>
        private RgContainer mContinuation;
        /// <summary>
        /// Overlay listing a clicked opponent's defence units. ClickWhite removes it.
        /// </summary>
        private RgContainer mContPlayer;
        RgSprite tFightBtnLightBg;
        /// <summary>
        /// Highlight behind the selected tab. It is created once and then moved, never rebuilt.
        /// </summary>
        private RgSprite tTagBg;
        private RgSprite tTagBg2;
        private RgSprite tUpdateMask;
        private RgContainer mUpdateData;
        /// <summary>
        /// Pressed highlight drawn over a row's fight button. FightPress keeps at most one at a
        /// time.
        /// </summary>
        private RgSprite tLightFight;

        /// <summary>
        /// Number of NPC entries whose time is exactly 0, recomputed on every UpdateData.
        /// </summary>
        int canFightNum = 0;
        RgLabel tRank;
        RgLabel tPointLabel;
        RgLabel tPVPPower;
        /// <summary>
        /// Weekly reward row containers keyed by award id. WeekReward uses this to find the current
        /// tier row for mCurLv.
        /// </summary>
        private Dictionary<int, RgContainer> weeklyDic = new Dictionary<int, RgContainer>();
        /// <summary>
        /// Row containers keyed by row index. FightPress reads the index from the pressed button's
        /// listener parameter and looks the row up here.
        /// </summary>
        private Dictionary<int, RgContainer> itemDic = new Dictionary<int, RgContainer>();
        private Dictionary<int, RgSprite> itemBlackDic = new Dictionary<int, RgSprite>();
        /// <summary>
        /// Row index of the last head clicked in tab 1. ClickHead sets it and PlayerHeros uses it
        /// to line the overlay up with that row.
        /// </summary>
        int mHerosIdx = 0;
        public RgContainer mSubmitAlertCont;
        /// <summary>
        /// Label for the paid-refresh countdown in the tab-1 header.
        /// </summary>
        private RgLabel mTimeTxt;
        private RgLabel mUpdateRankTime;
        private RgContainer mStarCont;
        /// <summary>
        /// Ticker that lowers Dt.inst.dPVP.pvpuser.rftime by one each second. It is kept here so it
        /// can be unregistered before it is registered again.
        /// </summary>
        private MDele.MCallback mTimeDown;

        /// <summary>
        /// Current tab, one-based (tab button index plus one). It starts at 1, so the first
        /// UpdateData opens the opponents list.
        /// </summary>
        public int style = 1;
        /// <summary>
        /// The request is sent before any widget exists. Data-dependent content appears only when
        /// UpdateData later runs and calls OpenPVPPart.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;

            RgNetwork.SendHttp(mRt, "pvp", string.Empty, 0);
            // Depth 3 with sorting order 2 keeps this window's own panel under mWinPk, which
            // AddStatic gives sorting order 3.
            SetPanel(false).depth = 3;
            SetPanel(false).sortingOrder = 2;

            AddStatic();

            // The opening effect is applied only if AddStatic produced a root container with a
            // transform.
            if(mWinPk!=null&&mWinPk.tf != null)
                UtilUI.SetWinNewEffect2(mWinPk);
            // The world map's effects and panel are turned off while this window is open. CloseWin
            // turns both back on with the same calls and true.
            if(mRt.uWorldMap != null)
            {
                mRt.uWorldMap.SetEffect(false);
                mRt.uWorldMap.HidePanel(false);
            }

            UtilG.Log("Cf.GUIDE_STEP===============UWinPk==============="+Cf.GUIDE_STEP);
            UtilG.Log("Cf.GUIDE_STEP_IDX===========UWinPk==================="+Cf.GUIDE_STEP_IDX);
            //判断是否引导
            if(Cf.IS_GUIDE)
            {
                // The forced guide starts only at step seventeen, sub-step 2, and only while a
                // guide is active.
                if(Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen&&Cf.GUIDE_STEP_IDX == 2)
                    GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
            }
        }

        /// <summary>
        /// Builds every widget that does not depend on server data. UpdateData and the tab builders
        /// later add the parts that change.
        /// </summary>
        void AddStatic()
        {
            // Full-screen colour cover under the window, so the scene behind is dimmed.
            UtilUI.CreateColorCoverLayer(this, 1f);
            // Clears the update indicator on the arena building, since opening this window counts
            // as viewing it.
            EHomeScene.instance.mBuildDic[Cf.BuildEnum.JingJiChang].JJCUpdateIcon(false);
            mWinPk = RgCreator.CreateContainer(this, "mWinPk", 0, 0,0);
            mWinPk.SetPanel(false).depth = 3;
            mWinPk.SetPanel(false).sortingOrder = 3;
            //pkbg
            RgTexture tbg = RgCreator.CreateTexture(mWinPk,"internalNGUI/Textures/panel_0","panel_0",0,-13,0);
            // Sliced with fixed borders so stretching to 952 by 621 scales only the centre of the
            // texture and keeps the corners intact.
            tbg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53,35,53,125));
            tbg.SetWH(952, 621);
            tbg.GetCollider();
            UtilUI.WinScaleEffect(mWinPk, tbg);
            RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "panel_name_bg",0, 282.5f, 9);
            RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Text/Text", "jingjichang", 0, 287.7f, 10);
            RgSprite close = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "close_btn", 416, 280, 3);
            RgSprite bline = RgCreator.CreateSprite(mWinPk,"externalNGUI/Atlas/Base/Base","panel_bg_2",0, 7, 1);
            bline.SetStyle(UIBasicSprite.Type.Sliced);
            bline.SetWH(910, 476);
            RgSprite blineLeft = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "panel_box_2", 74, 7, 1);
            blineLeft.SetStyle(UIBasicSprite.Type.Sliced);
            blineLeft.SetWH (736, 452);
            // The close button goes through CloseWin, which plays the exit effect before anything
            // is removed.
            UIEventListener closeLis = close.GetEventLis();
            closeLis.onClick += new UIEventListener.VoidDelegate(CloseWin);
            RgSprite playerBg = RgCreator.CreateSprite(mWinPk,"externalNGUI/Atlas/Base/Base","panel_box_2",-75, -268.4f, 1);
            playerBg.SetStyle(UIBasicSprite.Type.Sliced);
            playerBg.SetWH (760, 61);

            RgSprite rankBg = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "flag_5", -415, -270f, 3);
            RgSprite rankIcon = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "icon_fight", 11, -270, 3);
            rankIcon.SetScale(0.6f);
            RgSprite fightIcon = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "rank_2", 173, -267, 4);
            // Player level text, right-aligned so it ends at x -294 whatever its length.
            RgLabel LvLabel = RgCreator.CreateText(mWinPk, "LV."+Dt.inst.dCub.l, -294, -270, 7,24,UIWidget.Pivot.Right);
            LvLabel.SetOutline(new Color(65f/255, 70f/255, 114f/255), 1, 1);
            RgLabel pkLabel = RgCreator.CreateText(mWinPk, ""+Dt.inst.dCub.n, -190, -270, 7,24);
            pkLabel.SetOutline(new Color(65f/255, 70f/255, 114f/255), 1, 1);
            // Rank text stays empty until UpdateData writes Dt.inst.dPVP.rank. It is limited to 70
            // by 24 so large numbers shrink rather than overflow.
            tRank = RgCreator.CreateText(mWinPk, "NGUI/Font/num","", 230, -270, 7,22,UIWidget.Pivot.Left);
            tRank.SetMaxWidthAndHeight(70,24);
            tRank.SetOutline(new Color(65f/255, 70f/255, 114f/255), 1, 1);
            // Point text, also filled by UpdateData.
            tPointLabel = RgCreator.CreateText(mWinPk, "NGUI/Font/num","", 77, -270, 7,24);
            tPointLabel.SetOutline(new Color(65f/255, 70f/255, 114f/255), 1, 1);
            string tagImg = "";
            // Builds the five tab buttons stacked at y = 191 - 80*i: 191, 111, 31, -49 and -129.
            // Tab i later maps to style i + 1.
            for(int i = 0;i < 5;i++)
            {
                switch(i)
                {
                case 0:
                    tagImg = "wanjiaduizhan";
                    break;
                case 1:
                    tagImg = "duishou";
                    break;
                case 2:
                    tagImg = "zhandoujilu";
                    break;
                case 3:
                    tagImg = "shijiepaiming";
                    break;
                case 4:
                    tagImg = "meizhoujiangli";
                    break;
                default:
                    break;
                }
                RgSprite btmBg = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "bg_76", -369f, 191-80*i, 8);
                btmBg.SetStyle(UIBasicSprite.Type.Sliced);
                btmBg.SetWH (144, 47);
                RgSprite btmWordBg =  RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Text/Text",tagImg, -369f, 191-80*i, 10);
                // The click target is a white sprite at alpha 0.01 the size of the tab. It carries
                // the tab index in parameter, which SelectTag reads back.
                RgSprite btmClick = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base","bg_white", -369f, 191-80*i,3);
                btmClick.SetWH(144,47);
                btmClick.SetAlpha(0.01f);
                UIEventListener btmLis = btmClick.GetEventLis(false, false);
                btmLis.parameter = i;
                btmLis.onClick += new UIEventListener.VoidDelegate(SelectTag);
            }
            RgSprite btnRectangle = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "bg_3", 380, -269, 7);
            RgSprite btnWord = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Text/Text", "buzhifangyu_1", 380, -269, 8);
            // Press overlay for the defense button. The onPress handler below shows it while the
            // button is held and hides it on release.
            RgSprite tPress = UtilUI.AddPressEffect (mWinPk, "bg_3", 380, -269, 7);
            tPress.active = false;
            UIEventListener btnLis = btnRectangle.GetEventLis(false, true);
            // Leaves this window for the defense setup screen.
            btnLis.onClick += new UIEventListener.VoidDelegate(GoFangyu);
            btnLis.onPress += delegate(GameObject _go, bool _press) {
                if(_press)
                {
                    tPress.active = true;
                }
                else
                {
                    tPress.active = false;
                }
            };
        }

        /// <summary>
        /// Hides the world map, removes this window, then calls UpdateUBg, UpdateWinDefense and
        /// RemoveUBg on the root, in that order.
        /// </summary>
        private void GoFangyu(GameObject obj){
            if(mRt.uWorldMap != null)
            {
                mRt.uWorldMap.SetEffect(false);
                mRt.uWorldMap.HidePanel(false);
            }

            mRt.RemoveWinPk();
            mRt.UpdateUBg();
            mRt.UpdateWinDefense();
            mRt.RemoveUBg();
        }
        //pvp数据
        public void UpdateData()
        {
            // Discards the previous data container and creates an empty one under mWinPk each time
            // new data arrives.
            mUpdateData = UtilG.Destory (mUpdateData);
            mUpdateData = RgCreator.CreateContainer(mWinPk, "mUpdateData", 0, 0,0);

            RDPVP tpvp = Dt.inst.dPVP;

            // Stops the refresh ticker and clears the field, so FightOther registers a fresh
            // ticker for the new rftime instead of reusing the old one.
            if(mTimeDown != null ){
                mWinPk.UnRegisterTimedUpdate(mTimeDown);
                mTimeDown = null;
            }

            // Rank and points come straight from the latest data. The star value drives the medal
            // display in StarCont.
            tRank.Text = ""+tpvp.rank;
            tPointLabel.Text = ""+tpvp.point;
            StarCont(tpvp.star);
            // Counts NPC entries with time 0, the same condition FightNPC uses to show a fight
            // button. For times [0, 120, -1, 0] the count is 2.
            canFightNum = 0;
            for (int i = 0; i < tpvp.pvpsys.list.Count; i++) {
                if(tpvp.pvpsys.list[i].time == 0){
                    canFightNum++;
                }
            }
            mRemindNum = UtilG.Destory (mRemindNum);
            // The badge is shown only when at least one entry is ready. It sits at (-440, 130),
            // near the second tab at y 111.
            if(canFightNum > 0){
                mRemindNum = RgCreator.CreateContainer(mWinPk, "mRemindNum", -440, 130,0);
                RgSprite remindbg = RgCreator.CreateSprite(mRemindNum, "externalNGUI/Atlas/Base/Base", "flag_7", 0, 0, 12);
                // A 180-degree turn around Y mirrors the flag sprite horizontally.
                remindbg.tf.localEulerAngles = new Vector3(0,180,0);
                RgLabel remindTip = RgCreator.CreateText(mRemindNum, "NGUI/Font/num", ""+canFightNum, 0, 0, 15,20);
            }
            UtilG.Log ("style = "+style );
            // Rebuilds whichever tab is current, so a data refresh does not change the tab the
            // player was on.
            OpenPVPPart (style);
        }
        /// <summary>
        /// Handles a click on one of the five tab buttons.
        /// </summary>
        public void SelectTag(GameObject _obj)
        {
            // The parameter set in AddStatic is 0 to 4. Comparing it with style - 1 makes a click
            // on the tab already shown do nothing.
            int _count = (int)RgView.GetListener(_obj).parameter;
            if(style != _count+1)
                UpdateWinPkTag(_count);
        }
        /// <summary>
        /// Switches tabs. The tab-1 header and the mask are cleared first, so no builder ever draws
        /// over the previous tab.
        /// </summary>
        public void UpdateWinPkTag(int _count)
        {
            mFightOtherBtn = UtilG.Destory (mFightOtherBtn);
            RemovePKMask ();
            switch(_count)
            {
            case 0:
                style = 1;
                OpenPVPPart(style);
                break;
            case 1:
                style = 2;
                // The NPC tab only sends the "pvpsys" request here and does not build rows. Style
                // is set to 2 so that the next OpenPVPPart call, such as the one in UpdateData,
                // shows that tab.
                RgNetwork.SendHttp (mRt, "pvpsys", string.Empty, 0);
                break;
            case 2:
                style = 3;
                OpenPVPPart(style);
                break;
            case 3:
                style = 4;
                OpenPVPPart(style);
                break;
            case 4:
                style = 5;
                OpenPVPPart (style);
                break;
            default:
                break;
            }

            // Creates the tab highlight on first use and otherwise moves it. Its y is 191 -
            // 80*_count, for example 31 for tab index 2.
            if(tTagBg == null)
            {
                tTagBg = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "panel_bg_5", -367, 191-80*_count, 1);
                tTagBg.SetStyle(UIBasicSprite.Type.Sliced);
                tTagBg.SetWH (152, 70);

                tTagBg2 = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "bg_75", -369, 191-80*_count, 9);
                tTagBg2.SetStyle(UIBasicSprite.Type.Sliced);
                tTagBg2.SetWH (144, 47);
            }
            else
            {
                // The outer highlight tweens over 0.5 s while the inner one jumps to its place at
                // once.
                tTagBg.SetTweenTowardPos(-367, 191-80*_count, 0.5f, UITweener.Style.Once);
                tTagBg2.Y = 191-80 * _count;
            }
        }

        /// <summary>
        /// Builds tab 1: a header with the streak and refresh buttons, and a list of opponents from
        /// Dt.inst.dPVP.pvpuser.
        /// </summary>
        public void FightOther(){
            // Both dictionaries are keyed by row index and are refilled below, so stale rows from
            // another tab must not stay in them.
            itemDic.Clear ();
            itemBlackDic.Clear ();
            RDPVPUser tPU = Dt.inst.dPVP.pvpuser;
            mFightOtherBtn = UtilG.Destory (mFightOtherBtn);
            RemovePKMask ();

            // Header container at y -9. Its buttons sit at local y 206, above the list.
            mFightOtherBtn = RgCreator.CreateContainer(mWinPk, "mFightBtn", 0, -9, 0);

            RgSprite btn0 = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Base/Base","panel_bg_4", -170, 206, 1);
            btn0.SetStyle(UIBasicSprite.Type.Sliced);
            btn0.SetWH(226, 48);
            UIEventListener btn0Lis = btn0.GetEventLis();
            // The left button toggles the streak buff popup.
            btn0Lis.onClick += new UIEventListener.VoidDelegate(ContinuationVictory);
            // A non-zero streak count shows the count over one caption image. Zero shows a
            // different caption with no number.
            if(tPU.cnt != 0){
                RgSprite lab = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Text/Text", "lianshengci",-170, 206, 10 );
                RgLabel barg = RgCreator.CreateText(mFightOtherBtn, ""+tPU.cnt, -157.6f, 204, 7, 25);
                barg.SetColor(new Color (248f/255, 225f/255, 191f/255));
                barg.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
            }else{
                RgSprite lab = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Text/Text", "wulianshengbuff",-170, 206, 10 );
            }
            RgSprite btn1 = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Base/Base","panel_bg_4", 269, 206, 1);
            btn1.SetStyle(UIBasicSprite.Type.Sliced);
            btn1.SetWH(328, 48);
            UIEventListener btn1Lis = btn1.GetEventLis();
            // The right button asks for a new opponent list. UpdateTimeClick decides whether a
            // cost must be confirmed first.
            btn1Lis.onClick += new UIEventListener.VoidDelegate(UpdateTimeClick);

            RemovePKMask ();
            // This mask is 370 high at y -23, shorter than the 434 used by other tabs, which
            // leaves room for the header.
            mPkMask = UtilUI.CreateMask (mWinPk, new Vector3 (74, -23,0), new Vector4 (0, 0, 720, 370), 4, 4, true);

            int l = tPU.list.Count;
            // With four rows or fewer, a backing at alpha 1/255 fills the full 720 by 370 mask
            // from its top, so the whole area is covered even where no row is drawn.
            if(l <= 4)
            {
                RgSprite tWrired = RgCreator.CreateSprite (mPkMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 184, 1,UIWidget.Pivot.Top);
                tWrired.SetStyle (UIBasicSprite.Type.Sliced);
                tWrired.SetWH (720, 370);
                tWrired.SetColor (new Color (0f, 0f, 0f, 1f/255));
            }

            // Row containers are created at once at y = 137 - i*97 (137, 40, -57, -154). Each
            // row's contents are filled in later by a delay.
            for(int i = 0; i < l; i++)
            {
                RgContainer mItem = RgCreator.CreateContainer(mPkMask, "mItem", 0, 137 - i * 97,0);
                // Contents of row i are built after (i+1)*0.03 s, so row 0 appears at 0.03 s and
                // row 3 at 0.12 s. The index travels in the params array.
                mItem.RegisterDelay(delegate(object[] _params) {
                    int j = (int)_params[0];
                    RgContainer tParent = (RgContainer)_params[1];

                    //此处对信息进行处理
                    RDPVPUser.RDPVPUserItem tPUI = tPU.list[j];
                    RgSprite item = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 1);
                    item.SetStyle(UIBasicSprite.Type.Sliced);
                    item.SetWH(718, 92);
                    // Dragging a row scrolls the mask's parent vertically with momentum and
                    // spring.
                    item.SetDragScroll(mPkMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
                    UIEventListener tLis = item.GetEventLis (false, true, mItem);
                    item.SetOffsetBoxCollider(new Vector2(0, 10));

                    RgContainer PlayerInfo = RgCreator.CreateContainer(mItem, "mPlayerInfo", 0, 0,0);
                    // A head id of 0 means no portrait. Otherwise the frame's click carries the
                    // row index to ClickHead, which asks for that player's defence.
                    if(tPUI.headid != 0)
                    {
                        RDUnit tRdu = RDUnit.GetBaseByKindId(tPUI.headid);
                        KeyValuePair<string,string> iconFrame = UtilItem.GetUnitIconInfo(tRdu);
                        RgSprite tHeadIcon = RgCreator.CreateSprite(PlayerInfo, iconFrame .Value, iconFrame.Key, -305, 0, 3);
                        RgSprite tHeadFrame = RgCreator.CreateSprite(PlayerInfo, "externalNGUI/Atlas/Base/Base", "head_frame", -305, 0, 4);
                        UIEventListener iconLis = tHeadFrame.GetEventLis();
                        iconLis.parameter = j;
                        iconLis.onClick += new UIEventListener.VoidDelegate(ClickHead);
                    }
                    RgLabel tPlayerLv = RgCreator.CreateText(PlayerInfo, "LV. "+tPUI.lv, -256.4f, 13, 7, 24,UIWidget.Pivot.Left);
                    tPlayerLv.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                    RgLabel tPlayerName = RgCreator.CreateText(PlayerInfo, ""+tPUI.name, -256.4f, -24, 7,22,UIWidget.Pivot.Left);
                    tPlayerName.Overflow = UILabel.Overflow.ShrinkContent;
                    tPlayerName.SetWH (190, 24);
                    tPlayerName.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);

                    RgSprite fightIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "icon_fight", -32, -7, 2);
                    RgLabel fightLabel = RgCreator.CreateText(mItem, "NGUI/Font/num", ""+tPUI.point, 62, -7, 7,22,UIWidget.Pivot.Right);
                    fightLabel.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);

                    RgContainer FightCont = RgCreator.CreateContainer(mItem, "tFightCont", 0, 1f, 2);
                    RgSprite tStageBg = RgCreator.CreateSprite(FightCont, "externalNGUI/Atlas/Base/Base", "bg_4", 300, 0, 2);
                    // A non-zero atk marks an opponent that can still be fought. It gets the honor
                    // reward, the power cost and a fight button wired to FightOtherClick and
                    // FightPress.
                    if(tPUI.atk != 0){
                        RgSprite tStageIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base","start_icon",132,0,2);
                        RgLabel tStageCount = RgCreator.CreateText(mItem, "NGUI/Font/num","+"+ tPUI.honor,185,-4.8f,7,25,UIWidget.Pivot.Left);
                        RgSprite tStageIcon2 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2004), 285f, 17.3f, 6);
                        tStageIcon2.SetScale(0.5f);
                        RgSprite tStageWord = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Text/Text","zhandou",300.7f,-20.8f,6);
                        RgLabel tStageCount2 = RgCreator.CreateText(mItem, "NGUI/Font/num",""+tPUI.power+"",315.2f,15.4f,7,25,UIWidget.Pivot.Center);

                        UIEventListener tStageLis = tStageBg.GetEventLis(false, true);
                        tStageLis.parameter = j;
                        tStageLis.onClick += new UIEventListener.VoidDelegate(FightOtherClick);
                        tStageLis.onPress += FightPress;
                    }else{
                        RgSprite tNone = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Text/Text","shengli", 300.7f, 0, 6);
                        RgTexture tBlack = RgCreator.CreateTexture(mItem, "externalNGUI/Textures/panel_6","panel_6" ,0, 0, 1);
                        tBlack.SetColor (new Color (0f, 0f, 0f, 64f/255));
                    }
                }, (i+1)*0.03f, new object[]{i, mItem});
                // The container is stored now, before its delayed contents exist, so FightPress
                // can find it by index as soon as the button is there.
                itemDic.Add(i, mItem);
            }
            // A positive rftime means a paid refresh is pending. The header then shows the
            // countdown and the gem cost from rfgold.
            if(tPU.rftime > 0)
            {
                RgSprite tTimeIcon = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Base/Base", "flag_17",136,206,9);
                mTimeTxt = RgCreator.CreateText(mFightOtherBtn, "NGUI/Font/num", "",164,204,10,30, UIWidget.Pivot.Left);
                RgSprite gemIcon = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Base/Base","gem_icon",296.1f,206,9);
                gemIcon.SetScale(0.6f);
                RgLabel gemCount = RgCreator.CreateText(mFightOtherBtn, "NGUI/Font/num", ""+Dt.inst.dPVP.pvpuser.rfgold,320.5f,204,10,26, UIWidget.Pivot.Left);
                gemCount.SetOutline(Color.black, 1, 1);
                RgSprite btnWord = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Text/Text", "shuaxin",396,206,10);
                // When the countdown ends, the timer and cost widgets are destroyed and the
                // caption moves to x 269, the centre of the 328-wide refresh button.
                UtilUI.CountDown(mFightOtherBtn, tPU.rftime, mTimeTxt,delegate(){
                    tTimeIcon = UtilG.Destory(tTimeIcon);
                    mTimeTxt = UtilG.Destory(mTimeTxt);
                    gemIcon = UtilG.Destory(gemIcon);
                    gemCount = UtilG.Destory(gemCount);
                    btnWord.SetPos(new Vector3(269, 206, 0));
                });
                // The ticker lowers the shared rftime once per second, so UpdateTimeClick sees the
                // current remaining time. It unregisters itself once the value reaches 0.
                if(mTimeDown == null){
                    mTimeDown = delegate{
                        if(Dt.inst.dPVP.pvpuser.rftime <= 0){
                            this.mWinPk.UnRegisterTimedUpdate(mTimeDown);
                        }else{
                            Dt.inst.dPVP.pvpuser.rftime--;
                        }
                    };
                    mWinPk.RegisterTimedUpdate(mTimeDown, 1);
                }else{
                    mWinPk.UnRegisterTimedUpdate(mTimeDown);
                    mWinPk.RegisterTimedUpdate(mTimeDown, 1);
                }
            }else{
                // With no pending refresh, the caption sits centred on the refresh button from the
                // start.
                RgSprite btnWord = RgCreator.CreateSprite(mFightOtherBtn, "externalNGUI/Atlas/Text/Text", "shuaxin",269,206,10);
            }

        }
        /// <summary>
        /// Records which row was clicked, then requests that opponent's defence by id with
        /// "fdefence". PlayerHeros places its overlay using the stored index.
        /// </summary>
        private void ClickHead(GameObject _obj)
        {
            int idx = (int)RgView.GetListener (_obj).parameter;
            mHerosIdx = idx;
            RgNetwork.SendHttp(mRt, "fdefence", "&fid="+Dt.inst.dPVP.pvpuser.list[idx].id, 2);
        }

        /// <summary>
        /// Shows the defence units of the opponent in row mHerosIdx, using
        /// Dt.inst.dFriendDef.defence.
        /// </summary>
        public void PlayerHeros()
        {
            mContPlayer = UtilG.Destory (mContPlayer);
            // The overlay lives inside mPkMask with its own panel (depth 6, sorting order 5), so
            // it scrolls and is clipped with the list and is drawn above the rows.
            mContPlayer = RgCreator.CreateContainer (mPkMask, "mContPlayerMask", 0, 0, 0);
            mContPlayer.SetPanel (false).depth = 6;
            mContPlayer.SetPanel (false).sortingOrder = 5;
            // The frame sits at y 125 - mHerosIdx*97, following the 97-unit row spacing. Index 2
            // gives y -69.
            RgSprite tRecBg = RgCreator.CreateSprite (mContPlayer, "externalNGUI/Atlas/Base/Base", "panel_box_3", 80, 125-mHerosIdx*97, 3);
            tRecBg.SetStyle (UIBasicSprite.Type.Sliced);
            tRecBg.SetWH (526, 105);
            // A 1000 by 700 near-transparent sheet catches any click outside the frame and closes
            // the overlay through ClickWhite.
            RgSprite tBBg = RgCreator.CreateSprite (mContPlayer, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1);
            tBBg.SetStyle (UIBasicSprite.Type.Sliced);
            tBBg.SetWH (1000, 700);
            tBBg.SetAlpha (0.01f);
            UIEventListener tLis = tBBg.GetEventLis (false, false);
            tLis.onClick += new UIEventListener.VoidDelegate (ClickWhite);
            // An empty defence string shows a text line instead of icons.
            if (string.IsNullOrEmpty (Dt.inst.dFriendDef.defence)) {
                RgLabel tNone = RgCreator.CreateText (mContPlayer, Lang.inst ().Get (2, 823), 80, 125-mHerosIdx*97, 7, 24);
            } else {
                RDFriendDef tFrend = Dt.inst.dFriendDef;
                string[] tHeros = null;
                // The defence is a comma-separated list of unit kind ids, each parsed with
                // int.Parse. Icons run left to right at x = -95 + i*88: -95, -7, 81 and so on.
                tHeros = Dt.inst.dFriendDef.defence.Split(',');
                for (int i = 0; i < tHeros.Length; i++){
                    RgContainer tIconCont = RgCreator.CreateContainer (mContPlayer, "tIconCont", - 95 + i * 88, 125 - mHerosIdx * 97, 6);
                    RgSprite tIconFrame = RgCreator.CreateSprite (tIconCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0, 7);//内圈
                    RDUnit tRdu = RDUnit.GetBaseByKindId (int.Parse (tHeros [i]));
                    UtilIcon.GetUnitIconImage (tRdu, tIconCont);
                }
            }
        }

        private void ClickWhite(GameObject _obj)
        {
            mContPlayer = UtilG.Destory (mContPlayer);
        }

        /// <summary>
        /// Builds tab 2, the NPC list. The data comes from Dt.inst.dPVP.pvpsys when present,
        /// otherwise from Dt.inst.dPVPSys, otherwise from a new empty RDPVPSys.
        /// </summary>
        void FightNPC(){
            itemDic.Clear ();
            List<RDPVPSys.RDPVPSysItem> tPVPSysList = new List<RDPVPSys.RDPVPSysItem>();
            RDPVPSys tPvpsys = new RDPVPSys();
            if(Dt.inst.dPVP != null && Dt.inst.dPVP.pvpsys != null)
            {
                tPvpsys = Dt.inst.dPVP.pvpsys;
            }
            else if(Dt.inst.dPVPSys != null)
            {
                tPvpsys = Dt.inst.dPVPSys;
            }
            tPVPSysList = tPvpsys.list;
            // With no entries the method returns before creating a mask, so the content area stays
            // empty. OpenPVPPart has already removed the old mask.
            if(tPVPSysList.Count <= 0)
            {
                return;
            }
            mFightOtherBtn = UtilG.Destory (mFightOtherBtn);
            RemovePKMask ();
            mPkMask = UtilUI.CreateMask (mWinPk, new Vector3 (74, 11,0), new Vector4 (0, 0, 720, 434), 4, 4, true);

            // Rows sit at y = 170 - i*95. As in FightOther, each row's contents are built after
            // (i+1)*0.03 s.
            for(int i = 0; i < tPVPSysList.Count; i++)
            {
                RgContainer mItem = RgCreator.CreateContainer(mPkMask , "mItem", 0, 170 - i * 95, 0);
                mItem.RegisterDelay(delegate(object[] _params) {
                    int j = (int)_params[0];
                    RgContainer tParent = (RgContainer)_params[1];
                    RDPVPSys.RDPVPSysItem tPvb = tPVPSysList[j];
                    RgSprite item = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 1);
                    item.SetStyle(UIBasicSprite.Type.Sliced);
                    item.SetWH(718, 90);
                    item.SetDragScroll(mPkMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
                    UIEventListener tLis = item.GetEventLis (false, true, mItem);
                    UtilUI.SetBoredTips (this, tLis, Lang.inst().Get (2, 822));
                    item.SetOffsetBoxCollider(new Vector2(0, 10));

                    RgContainer PlayerInfo = RgCreator.CreateContainer(mItem, "mPlayerInfo", 0, 0,0);
                    RDUnit tRdu = RDUnit.GetBaseByKindId(tPvb.bossId);
                    KeyValuePair<string,string> iconFrame = UtilItem.GetUnitIconInfo(tRdu);
                    RgSprite tHeadIcon = RgCreator.CreateSprite(PlayerInfo, iconFrame .Value, iconFrame.Key, -305, 0, 3);
                    RgSprite tHeadFrame = RgCreator.CreateSprite(PlayerInfo, "externalNGUI/Atlas/Base/Base", "head_frame", -305, 0, 4);

                    RgLabel tPlayerLv = RgCreator.CreateText(PlayerInfo, "LV. "+tPvb.curLevel.lv, -256.4f, 13, 7, 20, UIWidget.Pivot.Left);
                    tPlayerLv.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                    RgLabel tPlayerName = RgCreator.CreateText(PlayerInfo, ""+tPvb.bossName, -256.4f, -24, 7, 20, UIWidget.Pivot.Left);
                    tPlayerName.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);

                    RDMap.Levels tPvpm = RDMap.GetLevelById(tPvb.pid);
                    // A negative time marks a locked entry: a black overlay at alpha 0.3 and lock
                    // icons, with no click handler.
                    if(tPvb.time < 0){
                        RgSprite theimg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0,10);
                        theimg.SetStyle(UIBasicSprite.Type.Sliced);
                        theimg.SetColor(Color.black);
                        theimg.SetWH(718, 90);
                        theimg.SetAlpha(0.3f);

                        RgSprite tStageBg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "bg_4", 300, 0, 3);
                        RgSprite tStageIconChange = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "lock_ed", 15, 0, 6);
                        RgSprite tStageIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "lock_1", 300, 0, 6);
                    }else if(tPvb.time == 0){
                        RgContainer FightCont = RgCreator.CreateContainer(mItem, "tFightCont", 0, 1f, 2);
                        RgSprite tStageBg = RgCreator.CreateSprite(FightCont, "externalNGUI/Atlas/Base/Base", "bg_4", 300, 0, 3);

                        RgSprite tPvpmIcon2 = RgCreator.CreateSprite(FightCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2004), 285f, 17.3f, 5);
                        tPvpmIcon2.SetScale(0.55f);
                        RgSprite tPvpmWord = RgCreator.CreateSprite(FightCont, "externalNGUI/Atlas/Text/Text", "zhandou", 300.7f, -20.8f, 10);
                        RgLabel tPvpmCount2 = RgCreator.CreateText(FightCont, "NGUI/Font/num", ""+tPvpm.consumpPVP, 315.2f, 15.4f, 7, 25);

                        RgSprite labBg = RgCreator.CreateSprite(FightCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 115, 0, 3);
                        labBg.SetStyle(UIBasicSprite.Type.Sliced);
                        labBg.SetWH(250,70);

                        RgSprite gemIcon = RgCreator.CreateSprite(FightCont, "externalNGUI/Atlas/Base/Base","gem_icon",142,-1.5f,5);
                        gemIcon.SetScale(0.6f);
                        RgLabel gemCount = RgCreator.CreateText(FightCont, "NGUI/Font/num", "+"+tPvb.awardGem, 172, -2, 7, 25, UIWidget.Pivot.Left);

                        RgSprite tStageIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base","start_icon",24,-1.5f,5);
                        tStageIcon.SetScale(0.6f);
                        RgLabel tStageCount = RgCreator.CreateText(mItem, "NGUI/Font/num", "+"+tPvb.awardHonor, 56, -2, 7, 25, UIWidget.Pivot.Left);

                        UIEventListener tStageLis = tStageBg.GetEventLis(false, true);
                        tStageLis.parameter = j;
                        tStageLis.onClick += new UIEventListener.VoidDelegate(FightNPCClick);
                        tStageLis.onPress += FightPress;
                    }else if(tPvb.time > 0){
                        RgSprite tStageBg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "bg_60", 300, 0, 3);
                        RgSprite tStageIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "flag_8", -172, 0, 4);
                        RgLabel tStageWord = RgCreator.CreateText(mItem, "NGUI/Font/num", ""+tPvb.time, -84, 0, 7, 25);
                        tStageWord.SetColor(new Color(65f/255f,50f/255f,45f/255f));
                        tStageWord.CancelOutline();
                        RgSprite tStageWord1 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Text/Text", "zhengzaizhunbei", 300.7f, -1.9f,10);

                        RgSprite labBg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 115, 0, 3);
                        labBg.SetStyle(UIBasicSprite.Type.Sliced);
                        labBg.SetWH(250,70);

                        RgSprite gemIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base","gem_icon",142,-1.5f,5);
                        gemIcon.SetScale(0.6f);
                        RgLabel gemCount = RgCreator.CreateText(mItem, "NGUI/Font/num", "+"+tPvb.awardGem, 172, -4.8f, 7, 25, UIWidget.Pivot.Left);

                        RgSprite trophyIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base","start_icon",24,-1.5f,5);
                        trophyIcon.SetScale(0.6f);
                        RgLabel trophyCount = RgCreator.CreateText(mItem, "NGUI/Font/num", "+"+tPvb.awardHonor, 56, -4.8f, 7, 25, UIWidget.Pivot.Left);

                        MDele.MCallback timeCallBack = null;
                        // When the countdown ends, the NPC list is requested again, so the entry
                        // can come back ready to fight.
                        timeCallBack = delegate () {
                            UtilG.Log ("时间到了！！！");
                            RgNetwork.SendHttp(mRt, "pvpsys", string.Empty, 0);
                        };
                        UtilUI.CountDown (mItem, tPvb.time, tStageWord, timeCallBack);
                    }
                }, (i+1)*0.03f, new object[]{i,mItem});
                itemDic.Add(i, mItem);
            }
        }

        /// <summary>
        /// Builds tab 3, the records of players who attacked. Unlike the other lists, the rows are
        /// built at once without delays.
        /// </summary>
        public void FightRecord(){
            itemDic.Clear ();
            mFightOtherBtn = UtilG.Destory (mFightOtherBtn);
            // OpenPVPPart has already run RemovePKMask before this, so the mask is rebuilt here at
            // the full 434 height.
            mPkMask = UtilG.Destory (mPkMask);
            mPkMask = UtilUI.CreateMask (mWinPk, new Vector3 (74, 13,0), new Vector4 (0, 0, 720, 434), 4, 4, true);

            if(Dt.inst.dPVP.pvprecord.otherList != null)
            {
                List<RDPVPRecord.RDPVPRecordItem> tPVPMList = Dt.inst.dPVP.pvprecord.otherList;
                for(int i = 0; i < tPVPMList.Count; i++)
                {
                    // Rows sit at y = 158 - i*95. Row i is also added to itemDic so FightPress can
                    // highlight its revenge button.
                    RgContainer mItem = RgCreator.CreateContainer(mPkMask, "mItem", 0, 158 - i * 95, 0);

                    RgSprite item = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 1);
                    item.SetStyle(UIBasicSprite.Type.Sliced);
                    item.SetWH(718, 90);
                    item.SetDragScroll(mPkMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
                    UIEventListener tLis = item.GetEventLis (false, true, mItem);
                    UtilUI.SetBoredTips (this, tLis, Lang.inst().Get (2, 822));
                    item.SetOffsetBoxCollider(new Vector2(0, 10));

                    RgContainer PlayerInfo = RgCreator.CreateContainer(mItem, "mPlayerInfo", 0, 0,0);

                    RDUnit tRdu = new RDUnit();
                    tRdu = RDUnit.GetBaseByKindId(Dt.inst.dPVP.pvprecord.otherList[i].headid);
                    KeyValuePair<string,string> iconFrame = UtilItem.GetUnitIconInfo(tRdu);
                    RgSprite tHeadIcon = RgCreator.CreateSprite(PlayerInfo, iconFrame .Value, iconFrame.Key, -305, 0, 3);
                    RgSprite tHeadFrame = RgCreator.CreateSprite(PlayerInfo, "externalNGUI/Atlas/Base/Base", "head_frame", -305, 0, 4);

                    RgLabel tPlayerLv = RgCreator.CreateText(PlayerInfo, "LV. "+tPVPMList[i].lv, -256.4f, 13, 7, 20, UIWidget.Pivot.Left);
                    tPlayerLv.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                    RgLabel tPlayerName = RgCreator.CreateText(PlayerInfo, ""+tPVPMList[i].name, -256.4f, -24, 7, 20, UIWidget.Pivot.Left);
                    tPlayerName.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);

                    itemDic.Add(i, mItem);
                    // A def value of 0 or 1 picks which result text is shown. Any other value
                    // shows only the time line below it.
                    if(Dt.inst.dPVP.pvprecord.otherList[i].def == 0)
                    {
                        RgLabel tonStr = RgCreator.CreateText(mItem, ""+Lang.inst ().Get (2,824), -20, 15, 7, 22, UIWidget.Pivot.Center);
                        tonStr.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                    }else if(Dt.inst.dPVP.pvprecord.otherList[i].def == 1){
                        RgLabel tonStr = RgCreator.CreateText(mItem, ""+Lang.inst ().Get (2,825), -20, 15, 7, 22, UIWidget.Pivot.Center);
                        tonStr.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                    }
                    // The record time is shown in parentheses under the result text.
                    RgLabel tonStr1 = RgCreator.CreateText(mItem, "(" + tPVPMList[i].time + ")", -20, -21, 7, 22, UIWidget.Pivot.Center);
                    tonStr1.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);

                    RgSprite tStageBg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "bg_4", 300, 0, 3);
                    // A rev value of 0 or 1 means revenge has already happened. The row is dimmed
                    // and shows the result image.
                    if(Dt.inst.dPVP.pvprecord.otherList[i].rev == 0){
                        RgTexture tBlack = RgCreator.CreateTexture (mItem, "externalNGUI/Textures/panel_6", "panel_6",0, 0, 1);
                        tBlack.SetColor (new Color (0f, 0f, 0f, 64f/255));
                        RgSprite tStageIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Text/Text", "fuchoushibai", 300.7f, 0, 6);
                    }else if(Dt.inst.dPVP.pvprecord.otherList[i].rev == 1){
                        RgTexture tBlack = RgCreator.CreateTexture (mItem, "externalNGUI/Textures/panel_6","panel_6", 0, 0, 1);
                        tBlack.SetColor (new Color (0f, 0f, 0f, 64f/255));
                        RgSprite tStageIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Text/Text", "fuchouchenggong", 300.7f, 0, 6);
                    }else if(Dt.inst.dPVP.pvprecord.otherList[i].rev == -1){
                        RgSprite tHonorBg = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "bg_61", 154, 0, 3);
                        RgSprite tPvpmIcon2 = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "start_icon", 132, 0, 4);
                        RgLabel tPvpmCount2 = RgCreator.CreateText(mItem, "NGUI/Font/num", "+"+ tPVPMList[i].honor,185,-4.8f,7,25,UIWidget.Pivot.Left);
                        RgSprite tPvpmIcon = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2004), 285f, 17.3f, 6);
                        tPvpmIcon.SetScale(0.5f);
                        RgSprite tPvpmWord = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Text/Text", "fuchou",300.7f,-18.8f,10);
                        tPvpmWord.SetScale(0.6f);
                        RgLabel tPvpmCount = RgCreator.CreateText(mItem, "NGUI/Font/num", ""+tPVPMList[i].power, 315.2f, 15.4f, 7, 25);
                        UIEventListener tStageLis = tStageBg.GetEventLis(false, true);
                        tStageLis.parameter = i;
                        tStageLis.onClick += new UIEventListener.VoidDelegate(RevengeClick);
                        tStageLis.onPress += FightPress;
                    }
                }
            }
            // A null or empty record list shows a single message in place of rows.
            if(Dt.inst.dPVP.pvprecord.otherList == null || Dt.inst.dPVP.pvprecord.otherList.Count == 0){
                RgLabel tNone = RgCreator.CreateText (mPkMask, Lang.inst ().Get (2,821), - 79, -5, 9,24,UIWidget.Pivot.Left);
            }
        }
        /// <summary>
        /// Builds tab 4, the world rank list.
        /// </summary>
        void WorldRank(){
            mFightOtherBtn = UtilG.Destory (mFightOtherBtn);
            RemovePKMask ();
            mPkMask = UtilUI.CreateMask (mWinPk, new Vector3 (74, 11,0), new Vector4 (0, 0, 720, 434), 4, 4, true);

            // The rank list is copied because CreateRankList removes items from the list it is
            // given, and Dt.inst.dPVP.pvprank.list must stay whole.
            List<RDPVPRank.RDPVPRankItem> tRankList = new List<RDPVPRank.RDPVPRankItem>();

            for(int i = 0; i < Dt.inst.dPVP.pvprank.list.Count; i++)
            {
                tRankList.Add(Dt.inst.dPVP.pvprank.list[i]);
            }

            int index0 = 0;
            CreateRankList(mPkMask, index0, 0, 158, 1, tRankList);
        }
        /// <summary>
        /// Builds one rank row every 0.03 s by chaining delays. Each step draws _list[0] at y = _y
        /// - _index*95, removes it and schedules the next step with the updated index. Three items
        /// give rows at 158, 63 and -32, drawn at 0.03, 0.06 and 0.09 s.
        /// </summary>
        void CreateRankList(RgContainer _parent, int _index, float _x, float _y, int _depth, List<RDPVPRank.RDPVPRankItem> _list)
        {
            if(_list == null) return;
            if(_list.Count <= 0)return;
            _parent.RegisterDelay(delegate() {
                CreateRankItem(_parent, _list[0], _x, _y - _index * 95, _depth);
                _index++;
                _list.RemoveAt(0);
                if(_list.Count > 0)
                {
                    CreateRankList(_parent, _index, _x, _y, _depth, _list);
                }
            }, 0.03f);
        }
        /// <summary>
        /// Draws one rank row. The row is always parented to mPkMask, whatever _parent is, and then
        /// fades in.
        /// </summary>
        void CreateRankItem(RgContainer _parent, RDPVPRank.RDPVPRankItem _data, float _x, float _y, int _depth)
        {
            RgContainer mItem = RgCreator.CreateContainer(mPkMask, "mItem", _x, _y, _depth);

            RgSprite item = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 1);
            item.SetStyle(UIBasicSprite.Type.Sliced);
            item.SetWH(718, 90);
            item.SetDragScroll(mPkMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
            UIEventListener tLis = item.GetEventLis (false, true, mItem);
            UtilUI.SetBoredTips (this, tLis, Lang.inst().Get (2, 822));
            item.SetOffsetBoxCollider(new Vector2(0, 10));

            RgSprite tPmIconWord = RgCreator.CreateSprite(mItem, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 221.3f, 0, 3);
            tPmIconWord.SetStyle(UIBasicSprite.Type.Sliced);
            tPmIconWord.SetWH(250,70);
            RgContainer PlayerInfo = RgCreator.CreateContainer(mItem, "mPlayerInfo", 0, 0, 0);
            // A head id of 0 leaves the portrait out. Level, name and points are drawn in every
            // case.
            if(_data.headid != 0)
            {
                RDUnit tRdu = RDUnit.GetBaseByKindId(_data.headid);
                KeyValuePair<string,string> iconFrame = UtilItem.GetUnitIconInfo(tRdu);
                RgSprite tHeadIcon = RgCreator.CreateSprite(PlayerInfo, iconFrame .Value, iconFrame.Key, -305, 0, 4);
                RgSprite tHeadFrame = RgCreator.CreateSprite(PlayerInfo, "externalNGUI/Atlas/Base/Base", "head_frame", -305, 0, 5);
            }

            RgLabel tPlayerLv = RgCreator.CreateText(PlayerInfo, "LV. "+_data.lv, -256.4f, 13, 7, 20, UIWidget.Pivot.Left);
            tPlayerLv.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
            RgLabel tPlayerName = RgCreator.CreateText(PlayerInfo, ""+_data.name, -256.4f, -24, 7, 20, UIWidget.Pivot.Left);
            tPlayerName.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
            RgSprite fightIcon = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "icon_fight", -56, -7, 3);
            RgLabel fightLabel = RgCreator.CreateText (mItem, "NGUI/Font/num", "" + _data.point, 45.6f, -7, 7, 22, UIWidget.Pivot.Right);
            fightLabel.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);

            RgLabel rankLabel = RgCreator.CreateText(mItem, Lang.inst ().Get (2,826), 178, 0, 7, 24);
            rankLabel.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
            // Ranks 1 to 3 get a medal with a number sprite. Every other rank is drawn as plain
            // number text. The local tRank names shadow the field, which stays unchanged.
            if(_data.rank == 1 ){
                RgSprite tMedal = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "medal_8", 252, 0, 4);
                tMedal.SetScale(0.7f);
                RgSprite tRank = RgCreator.CreateSprite (mItem,"externalNGUI/Atlas/Base/Base","num1_1",249,-2,5);
            }else if(_data.rank == 2){
                RgSprite tMedal = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "medal_9", 252, 0, 4);
                tMedal.SetScale(0.7f);
                RgSprite tRank = RgCreator.CreateSprite (mItem,"externalNGUI/Atlas/Base/Base","num1_2",250,-2,5);
            }else if(_data.rank == 3){
                RgSprite tMedal = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "medal_10", 252, 0, 4);
                tMedal.SetScale(0.7f);
                RgSprite tRank = RgCreator.CreateSprite (mItem,"externalNGUI/Atlas/Base/Base","num1_3",250,-2,5);
            }else {
                RgLabel tRank = RgCreator.CreateText (mItem, "NGUI/Font/num","" + _data.rank, 252, 0, 7, 24, UIWidget.Pivot.Center);
                tRank.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
            }

            // Every child is set fully transparent first, so the tweens below fade the whole row
            // in from zero.
            foreach(RgView tView in mItem.mChidrenList)
            {
                tView.SetAlpha(0);
            }
            foreach(RgView _tV in mItem.mChidrenList)
            {
                // Each closure gets its own view. When the 0.2 s alpha tween finishes, the alpha
                // is set to exactly 1 and the tween component is destroyed.
                RgView tV = _tV;
                {
                    TweenColor tTween = tV.SetTweenTowardAlpha(1, 0.2f);
                    EventDelegate.Add (tTween.onFinished, delegate() {
                        tV.SetAlpha(1);
                        UnityEngine.Object.Destroy(tTween);
                    }, true);
                }
            }
        }

        /// <summary>
        /// Builds tab 5, the weekly reward tiers from RDPVPWeeklyAward.GetAll, and marks the
        /// player's current tier.
        /// </summary>
        void WeekReward(){
            weeklyDic.Clear();
            mFightOtherBtn = UtilG.Destory(mFightOtherBtn);
            RemovePKMask ();
            mPkMask = UtilUI.CreateMask (mWinPk     , new Vector3 (74, 11,0), new Vector4 (0, 0, 720, 434), 4, 4, true);
            Dictionary<int, RDPVPWeeklyAward.RDPVPWeeklyAwardItem> tPVPWAD = RDPVPWeeklyAward.GetAll();

            int i = 0;
            // Rows are placed by award key, not by loop order: y = 165 - (k-1)*105, so key 1 is at
            // 165, key 2 at 60 and key 15 at -1305. The delay uses loop order i.
            foreach(int k in tPVPWAD.Keys)
            {
                RgContainer tItem =	RgCreator.CreateContainer(mPkMask, "mItem", 0, 165 - (k - 1) * 105, 0);
                tItem.RegisterDelay(delegate(object[] _params) {
                    RgContainer tParent = (RgContainer)_params[0];
                    int j = (int)_params[1];
                    RDPVPWeeklyAward.RDPVPWeeklyAwardItem _data = tPVPWAD[j];
                    RgSprite item = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 0);
                    item.SetStyle(UIBasicSprite.Type.Sliced);
                    item.SetWH(718, 100);
                    item.SetDragScroll(mPkMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
                    UIEventListener tLis = item.GetEventLis (false, true, tItem);
                    UtilUI.SetBoredTips (this, tLis, Lang.inst().Get (2, 822));
                    item.SetOffsetBoxCollider(new Vector2(0, 10));

                    RgSprite tIcon = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "flag_76", -298, 0, 3);

                    RgSprite labBg = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "panel_bg_9", -233, -18, 3, UIWidget.Pivot.Left);
                    labBg.SetStyle(UIBasicSprite.Type.Sliced);
                    labBg.SetWH(338,48);

                    RgContainer mMedal = RgCreator.CreateContainer(tItem, "mMedal", -306, 0, 0);
                    string tFrameStr = "";
                    string tStarStr = "";
                    // titleId picks the medal frame and the filled star sprite. Ids 1 and 6 have
                    // no star sprite, and 5 and 6 share the same frame.
                    if(_data.titleId == 1){
                        tFrameStr = "medal_1";
                    }else if(_data.titleId == 2){
                        tFrameStr="medal_2";
                        tStarStr = "star_3";
                    }else if(_data.titleId == 3){
                        tFrameStr="medal_3";
                        tStarStr = "star_6";
                    }else if(_data.titleId == 4){
                        tFrameStr="medal_4";
                        tStarStr = "star_4";
                    }else if(_data.titleId == 5){
                        tFrameStr="medal_6";
                        tStarStr = "star_5";
                    }else if(_data.titleId == 6){
                        tFrameStr="medal_6";
                    }
                    RgSprite tJdBg =RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", tFrameStr,0, 0, 4);

                    RgLabel tFrameName = RgCreator.CreateText(tItem, ""+_data.name, -209, 27, 7, 22, UIWidget.Pivot.Left);
                    tFrameName.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                    RgSprite starIcon = null;
                    RgSprite starIcon1 = null;
                    RgSprite starIcon2 = null;
                    // lv is the number of filled stars out of three. The remaining slots use
                    // "star_7", and lv 0 or values above 3 draw no stars.
                    switch(_data.lv)
                    {
                    case 0:
                        break;
                    case 1:
                        starIcon = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", tStarStr, 59, 3, 4);
                        starIcon1 = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", "star_7", 49, -13, 4);
                        starIcon2 = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", "star_7", 36, -29, 4);
                        break;
                    case 2:
                        starIcon = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", tStarStr, 59, 3, 4);
                        starIcon1 = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", tStarStr, 49, -13, 4);
                        starIcon2 = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", "star_7", 36, -29, 4);
                        break;
                    case 3:
                        starIcon = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", tStarStr, 59, 3, 4);
                        starIcon1 = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", tStarStr, 49, -13, 4);
                        starIcon2 = RgCreator.CreateSprite(mMedal, "externalNGUI/Atlas/Base/Base", tStarStr, 36, -29, 4);
                        break;
                    }

                    // Rewards run right to left from x 326 in steps of 62. Money is always first,
                    // then items, then units. With one item and one unit the slots are at 326, 264
                    // and 202.
                    int mJliCount = 0;
                    float mSpace = 62f;
                    float mPosX = 326f - mJliCount*mSpace;
                    float mPosY = -12f;
                    RgContainer mJiangliItem = RgCreator.CreateContainer (tItem, "mJiangliItem", 326f - mJliCount*mSpace, mPosY, 0);
                    mJiangliItem.SetScale(0.7f);
                    RgSprite tJdGm = RgCreator.CreateSprite (mJiangliItem, "externalNGUI/Atlas/Base/Base", "item_1", 0, 0, 3);
                    RgSprite tjbFrame = RgCreator.CreateSprite (mJiangliItem, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0, 4);
                    RgLabel tMonCount = RgCreator.CreateText (mJiangliItem, "NGUI/Font/num", ""+"x"+_data.awardMnyValue, 0, -23, 7, 20);
                    tMonCount.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                    mJliCount+=1;
                    if(_data.awardItemList.Count != 0)
                    {
                        for(int index = 0; index < _data.awardItemList.Count; index++)
                        {
                            RgContainer mJiangliItem1 = RgCreator.CreateContainer (tItem, "mCard", 326f - mJliCount*mSpace, mPosY, 0);
                            mJiangliItem1.SetScale(0.7f);
                            UtilIcon.GetItemIcon (mJiangliItem1, _data.awardItemList[index], 0, 0, 4,true,1,true);
                            RgLabel tMonCount1 = RgCreator.CreateText (mJiangliItem1, "NGUI/Font/num", ""+"x" + _data.awardItemList[index].count, 20, -23, 7,20);
                            tMonCount1.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                            mJliCount+=1;
                        }
                    }
                    if(_data.awardUnitList.Count != 0)
                    {
                        for(int index = 0; index < _data.awardUnitList.Count; index++)
                        {
                            RgContainer mJiangliItem1 = RgCreator.CreateContainer (tItem, "mCard", 326f - mJliCount*mSpace, mPosY, 0);
                            mJiangliItem1.SetScale(0.7f);
                            RDUnit tUnit = _data.awardUnitList[index];
                            // Clicking a unit icon opens that unit's card through
                            // UWinTool.ShowMonsterCard.
                            UtilIcon.GetUnitIcon (_data.awardUnitList[index],mJiangliItem1,0,0,1,1,0,delegate() {
                                UWinTool.ShowMonsterCard(this, null, null, 1, 1, 0f, 0f, 10, tUnit, false, 0f);
                            });

                            // Unit counts are looked up by the unit's kindId. The label is drawn
                            // only when that count is positive.
                            if(_data.awardUnitCountList[tUnit.kindId] > 0)
                            {
                                RgLabel tMonCount1 = RgCreator.CreateText (mJiangliItem1, "NGUI/Font/num", ""+"x" + _data.awardUnitCountList[tUnit.kindId], 20, -23, 7,20, UIWidget.Pivot.Center);
                                tMonCount1.SetOutline(new Color (65f/255, 70f/255, 114f/255), 1, 1);
                            }
                            mJliCount+=1;
                        }
                    }
                    RgLabel tDes = RgCreator.CreateText (tItem, Lang.inst().Get(2, 827),112f,33f,5,20,UIWidget.Pivot.Left);
                    // The rank requirement and the point requirement are each shown only when
                    // their string is neither null nor empty.
                    if(_data.ranking != ""&&_data.ranking != null)
                    {
                        RgSprite rankIcon = RgCreator.CreateSprite (tItem, "externalNGUI/Atlas/Base/Base", "flag_5",-41.8f,-17.4f,4);
                        rankIcon.SetScale(0.8f);
                        RgLabel tRank = RgCreator.CreateText (tItem, Lang.inst().Get(2, 828), -16.5f, -18, 7, 20, UIWidget.Pivot.Left);
                        RgLabel tCount1 = RgCreator.CreateText (tItem, "NGUI/Font/num", ""+_data.ranking, 30, -18, 7, 20, UIWidget.Pivot.Left);
                    }
                    if(_data.point != ""&&_data.point != null){
                        RgSprite tPmIconWord = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "icon_fight", -200, -19.5f, 4);
                        tPmIconWord.SetScale(0.6f);
                        RgLabel tPmWord = RgCreator.CreateText(tItem, Lang.inst ().Get (2,829), -170, -18, 7,20, UIWidget.Pivot.Left);
                        RgLabel tPmWord1 = RgCreator.CreateText (tItem, "NGUI/Font/num", ""+_data.point, -125, -18, 7,20, UIWidget.Pivot.Left);
                    }
                }, (i + 1) * 0.03f,new object[]{tItem, k});
                weeklyDic.Add(k, tItem);
                i++;
            }
            mCurLv = UtilG.Destory (mCurLv);
            // The current tier row is key 15 minus Dt.inst.dPVP.star, the same mapping StarCont
            // uses. A star value of 3 marks the row with key 12.
            mCurLv = RgCreator.CreateContainer (weeklyDic[15-Dt.inst.dPVP.star], "mCurLv", -76, -1.5f, 0);
            RgSprite tLvCornetBg = RgCreator.CreateSprite (mCurLv, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 85, 30, 5);
            tLvCornetBg.SetStyle(UIBasicSprite.Type.Sliced);
            tLvCornetBg.SetWH(180, 43);
            RgSprite tLvCornetBgJt = RgCreator.CreateSprite(mCurLv, "externalNGUI/Atlas/Base/Base", "panel_btn_1", 18, 30, 6);
            tLvCornetBgJt.tf.localEulerAngles = new Vector3(0, 0, 90);
            RgLabel tLvCornetBgWord = RgCreator.CreateText (mCurLv, Lang.inst().Get(2, 830), 102f, 30, 7, 21);
            // The label colour is 250/205/137 out of 255, at full alpha.
            tLvCornetBgWord.SetColor (new Color ((1.0f * 250 / 255), (1.0f * 205 / 255), (1.0f * 137 / 255), 1.0f));
        }

        /// <summary>
        /// Draws the player's medal in the bottom bar from the weekly award entry 15 - id, where id
        /// is the star value from UpdateData.
        /// </summary>
        void StarCont(int id)
        {
            mStarCont = UtilG.Destory (mStarCont);
            mStarCont = RgCreator.CreateContainer (mWinPk, "mStarCont",-60.2f, -270,0);
            RDPVPWeeklyAward.RDPVPWeeklyAwardItem tData = RDPVPWeeklyAward.GetById (15 - id);
            // titleId 1 shows only the medal at half scale, with no stars.
            if (tData.titleId == 1) {
                RgSprite icon = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "medal_1", 0, 0, 1);
                icon.SetScale (0.5f);
            } else {
                // The other titles show three star slots at x -20, 0 and 20. The first tData.star
                // slots use the title's star sprite and the rest use "star_7". For example titleId
                // 3 with star 2 gives star_6, star_6, star_7.
                int star = tData.star;

                string startStr = "";
                if (tData.titleId == 5) {
                    startStr = "star_5";
                } else if (tData.titleId == 4) {
                    startStr = "star_4";
                } else if (tData.titleId == 3) {
                    startStr = "star_6";
                } else if (tData.titleId == 2) {
                    startStr = "star_3";
                }else if (tData.titleId == 6) {
                    // titleId 6 forces all three slots to "star_7". A star value outside 0 to 3
                    // draws no slots.
                    star = 0;
                }
                RgSprite starIcon;
                RgSprite starIcon1;
                RgSprite starIcon2;
                switch (star) {
                case 0:
                    starIcon = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base","star_7", -20,0,4);
                    starIcon1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base","star_7",0,0,4);
                    starIcon2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base","star_7",20,0,4);
                    break;
                case 1:
                    starIcon = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base",startStr,-20,0,4);
                    starIcon1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base","star_7",0,0,4);
                    starIcon2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base","star_7",20,0,4);
                    break;
                case 2:
                    starIcon = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base",startStr,-20,0,4);
                    starIcon1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base",startStr,0,0,4);
                    starIcon2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base","star_7",  20,0,4);
                    break;
                case 3:
                    starIcon = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base",startStr,-20,0,4);
                    starIcon1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base",startStr,0,0,4);
                    starIcon2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base",startStr,20,0,4);
                    break;
                }
            }
        }

        /// <summary>
        /// Toggles the streak buff popup inside the tab-1 header. A second click destroys it.
        /// </summary>
        void ContinuationVictory(GameObject _obj)
        {
            if(mContinuation != null)
            {
                mContinuation = UtilG.Destory(mContinuation);
            }
            else
            {
                RDPVPUser tRd = Dt.inst.dPVP.pvpuser;
                mContinuation = RgCreator.CreateContainer(mFightOtherBtn, "mContinuation", 0, -20,0);
                mContinuation.SetPanel(false).depth = 5;
                mContinuation.SetPanel(false).sortingOrder = 5;
                RgSprite tBg = RgCreator.CreateSprite(mContinuation, "externalNGUI/Atlas/BaseExp/BaseExp", "bg_44", -130, 97, 3, UIWidget.Pivot.Center);
				tBg.SetAlign (UIWidget.Pivot.Top);
				tBg.GetCollider();

				RgSprite bar= RgCreator.CreateSprite (mContinuation, "externalNGUI/Atlas/Base/Base", "bg_20", -128, 160, 4, UIWidget.Pivot.Center);
				bar.SetWH (227, 30);

                RgLabel tNext = null;
                RgLabel tCur = null;
                RgLabel tNone = null;
                RgLabel tTime = null;
                float tCurPosy = 140;
                float tSpace = 10;
                float tCurHeight = 0;
                float tNextHeight = 0;
                // A streak of 1 or less shows the no-buff text and a line with BuffNext for the
                // current count.
                if(tRd.cnt <= 1)
				{
                    tNone = RgCreator.CreateText(mContinuation, Lang.inst().Get(2, 831), -130, 160, 5, 18);
                    tNone.SetOutline(Color.black, 1, 1);
                    tNext= RgCreator.CreateText(mContinuation, Lang.inst().Get(2, 832, new object[]{2, BuffNext(Dt.inst.dPVP.pvpuser.cnt)}), -252, 26, 5, 15, UIWidget.Pivot.Left);
                }
				else
				{
                    tNone = UtilG.Destory(tNone);
                    // For longer streaks the current tier text comes from RDPVPUser.GetById(cnt).
                    // The next tier's text is placed below it, offset by the current text's
                    // measured height plus 10.
                    tCur = RgCreator.CreateText(mContinuation, "", -252, tCurPosy, 5, 18, UIWidget.Pivot.TopLeft);
                    tCur.SetMaxWidth(240);
                    tCur.SetOutline(Color.black, 1, 1);
                    tCur.Text = RDPVPUser.GetById(Dt.inst.dPVP.pvpuser.cnt).desc;
                    tCur.SetPos(new Vector3(-252, tCurPosy, 0));
                    tCurHeight = tCur.Height;
                    // The next tier is shown only up to tier 10. For example current text at y 140
                    // with height 40 puts the next text at 90.
                    if(tRd.cnt + 1 <= 10)
                    {
                        tNext = RgCreator.CreateText(mContinuation, "", -252, 0, 5, 15, UIWidget.Pivot.TopLeft);
                        tNext.SetMaxWidth(240);
                        tNext.SetColor(Color.green);
                        tNext.Text = RDPVPUser.GetById(Dt.inst.dPVP.pvpuser.cnt + 1).desc;
                        tNext.SetPos(new Vector3(-252, tCurPosy - tCurHeight - tSpace, 0));
                        tNextHeight = tNext.Height;
                    }
				}
                tTime = RgCreator.CreateText(mContinuation, Lang.inst().Get(2, 833), -239, 46, 5, 18, UIWidget.Pivot.Left);
                RgLabel tCountTime = RgCreator.CreateText(mContinuation, "NGUI/Font/num", "", -155, 46, 5, 18, UIWidget.Pivot.Left);
                // When the buff timer ends, the popup switches to the no-buff state and shows the
                // next tier again while the count is below 10.
                MDele.MCallback timeCallBack  = delegate() {
                    tNext = UtilG.Destory(tNext);
                    tCur = UtilG.Destory(tCur);
                    tNone = UtilG.Destory(tNone);
                    tCountTime = UtilG.Destory(tCountTime);
                    tTime = UtilG.Destory(tTime);
                    tNone = RgCreator.CreateText(mContinuation, Lang.inst().Get(2, 831), -130, 160, 5, 18);
                    tNone.SetOutline(Color.black, 1, 1);
                    if(Dt.inst.dPVP.pvpuser.cnt < 10)
    				{
                        tNext = RgCreator.CreateText(mContinuation, "", -252, 50, 5, 15, UIWidget.Pivot.TopLeft);
                        tNext.SetMaxWidth(240);
                        tNext.SetColor(Color.green);
                        tNext.Text = RDPVPUser.GetById(Dt.inst.dPVP.pvpuser.cnt + 1).desc;
                        tNext.SetPos(new Vector3(-252, tCurPosy - tCurHeight - tSpace, 0));
                        tNextHeight = tNext.Height;
    				}
                };
                UtilUI.CountDown(mContinuation, Dt.inst.dPVP.pvpuser.bufftime, tCountTime, timeCallBack);
                // The background height is current + next + 10 + 80. Heights of 40 and 30 give
                // 160, and the short-streak branch leaves both at 0, which gives 90.
                tBg.SetWH(282,tCurHeight + tNextHeight + tSpace +80);
            }
        }
        /// <summary>
        /// Maps a streak count of 0 to 9 to a fixed localized bonus text. Count 10 and any other
        /// value return an empty string. Count 4 joins two bonuses with two spaces.
        /// </summary>
        public string BuffNext(int count)
        {
            string result = "";
            switch(count)
            {
            case 0:
                result = Lang.inst().Get(1, 11)+"+5%";
                break;
            case 1:
                result = Lang.inst().Get(1, 11)+"+5%";
                break;
            case 2:
                result = Lang.inst().Get(1, 12)+"+5%";
                break;
            case 3:
                result = Lang.inst().Get(1, 13)+"+5%";
                break;
            case 4:
                result = Lang.inst().Get(1, 14)+"+5%  "+Lang.inst().Get(1, 5)+"+1";
                break;
            case 5:
                result = Lang.inst().Get(1, 11)+"+5%";
                break;
            case 6:
                result = Lang.inst().Get(1, 12)+"+5%";
                break;
            case 7:
                result = Lang.inst().Get(1, 15)+"+5%";
                break;
            case 8:
                result = Lang.inst().Get(1, 16)+"+5%  "+Lang.inst().Get(1, 17)+"+5%";
                break;
            case 9:
                result = Lang.inst().Get(1, 18)+"+15%";
                break;
            case 10:
                break;
            default:
                break;
            }
            return result;
        }
        /// <summary>
        /// Builds a bonus summary from the non-zero rates of RDPVPUser.GetById(count). Each entry
        /// ends with three spaces, and a newline follows every second entry, so lines hold two
        /// entries each.
        /// </summary>
        public string BuffStyle(int count)
        {
            string result = "";
            int num = 0;
            // With hpRate 5, atkRate 5 and defRate 3 the result is hp +5%, atk +5%, newline, then
            // def +3%, each followed by three spaces.
            if(RDPVPUser.GetById(count).hpRate != 0)
            {
                num += 1;
                result += Lang.inst().Get(1, 11)+" +"+RDPVPUser.GetById(count).hpRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            if(RDPVPUser.GetById(count).atkRate != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 12)+" +"+RDPVPUser.GetById(count).atkRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            if(RDPVPUser.GetById(count).defRate != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 13)+" +"+RDPVPUser.GetById(count).defRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            if(RDPVPUser.GetById(count).spdRate != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 14)+" +"+RDPVPUser.GetById(count).spdRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            if(RDPVPUser.GetById(count).critRate != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 15)+" +"+RDPVPUser.GetById(count).critRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            if(RDPVPUser.GetById(count).critHurtRate != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 16)+" +"+RDPVPUser.GetById(count).critHurtRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            if(RDPVPUser.GetById(count).hitRate != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 17)+" +"+RDPVPUser.GetById(count).hitRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            if(RDPVPUser.GetById(count).hitOffsetRate != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 18)+" +"+RDPVPUser.GetById(count).hitOffsetRate+"%   ";
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            // The point bonus is written without a percent sign or trailing spaces.
            if(RDPVPUser.GetById(count).point != 0)
            {
                num += 1;
				result += Lang.inst().Get(1, 5)+" +"+RDPVPUser.GetById(count).point;
                if(num%2 == 0)
                {
                    result += "\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Asks for a new opponent list. While rftime is positive, a confirmation showing the gem
        /// cost comes first. Otherwise the "g2" action is sent straight away.
        /// </summary>
        private void UpdateTimeClick(GameObject _obj)
        {
            if(Dt.inst.dPVP.pvpuser.rftime > 0)
            {
                mSubmitAlertCont = RgCreator.CreateContainer(this, "mSubmitAlertCont", 0,0, 5);
                UWinTool.ShowSubmitAlert(mWinPk, Lang.inst().Get(2, 834), 20, delegate() {
                    // On confirm, the request is sent only if the gem total Dt.inst.dCub.g covers
                    // rfgold. Otherwise a second alert offers the payment action.
                    if(Dt.inst.dCub.g >= Dt.inst.dPVP.pvpuser.rfgold)
                        RgNetwork.SendHttp (mRt, "action", "&key=g2", 0);
                    else
                        UWinTool .ShowSubmitAlert(mWinPk,Lang.inst().Get(2, 103), 10, delegate() {
                            TheSDK .instance.ZalvaliaPayAction();
                        },null,5,false,true);
                }, delegate() {
                    mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                }, 2, false, true);
            }
            else
            {
                RgNetwork.SendHttp (mRt, "action", "&key=g2", 0);
            }
        }

        /// <summary>
        /// Starts a fight against an opponent from tab 1. It requires at least one unit in
        /// Dt.inst.dPetTest.unitList marked as defence.
        /// </summary>
        void FightOtherClick(GameObject _obj)
        {
            bool hasDefence = false;
            if(Dt.inst.dPetTest.unitList != null)
            {
                foreach(RDUnit tUnit in Dt.inst.dPetTest.unitList)
                {
                    if(tUnit.defence)
                    {
                        hasDefence = true;
                        break;
                    }
                }
            }
            if(hasDefence)
            {
                int idx = (int)RgView.GetListener(_obj).parameter;
                RDPVPUser.RDPVPUserItem tpvu = Dt.inst.dPVP.pvpuser.list[idx];
                // The chosen opponent is stored in UtilValueClass.tPVPUser before the team window
                // opens.
                UtilValueClass.tPVPUser = tpvu;
                // pp is split on '/' and its first number is compared with the opponent's power.
                // "12/30" against power 10 opens the team window, while power 15 shows the
                // shortage alert.
                string[] tenStr1 = Dt.inst.dCub.pp.Split('/');
                if(int.Parse(tenStr1[0]) >= tpvu.power)
                {
                    mRt.UpdateWinTeam();
                    mRt.uWinTeam.SetLevel(UtilValueClass.ValueEnum.PVPUser);
                }
                else
                {
                    // Confirming the shortage alert closes this window, removes the world map if
                    // present and opens the shop.
                    UWinTool.ShowSubmitAlert(mWinPk, Lang.inst().Get(2, 835), 100, delegate() {
                        CloseWin (null);
                        if(mRt.uWorldMap != null){
                            mRt.RemoveWorldMap();
                        }
                        mRt.UpdateShop();

                    },null, 1, true,true);
                }
            }
            else
            {
                // Without any defence unit, only an info message appears.
                UtilUI.CreateInfo(mWinPk, Lang.inst().Get(2, 836));
            }
        }

        /// <summary>
        /// Starts a revenge fight for record idx, applying the same stamina check and shortage path
        /// as FightOtherClick but without the defence-unit check.
        /// </summary>
        void RevengeClick(GameObject _obj)
        {
            int idx = (int)RgView.GetListener(_obj).parameter;
            RDPVPRecord.RDPVPRecordItem tpvr = Dt.inst.dPVP.pvprecord.otherList[idx];
            UtilValueClass.tPVPRevenge = tpvr;
            string[] tenStr1 = Dt.inst.dCub.pp.Split('/');
            if(int.Parse(tenStr1[0]) >= tpvr.power)
            {
                mRt.UpdateWinTeam();
                mRt.uWinTeam.SetLevel(UtilValueClass.ValueEnum.PVPRevenge);
            }
            else
            {
                UWinTool.ShowSubmitAlert(mWinPk, Lang.inst().Get(2, 835), 100, delegate() {
                    CloseWin (null);
                    if(mRt.uWorldMap != null){
                        mRt.RemoveWorldMap();
                    }
                    mRt.UpdateShop();
                },null, 1, true,true);
            }
        }

        /// <summary>
        /// Starts an NPC fight for entry idx.
        /// </summary>
        void FightNPCClick(GameObject _obj)
        {
            int idx = (int)RgView.GetListener(_obj).parameter;
            // Uses the same source rule as FightNPC, so idx refers to the same entry the row was
            // drawn from.
            RDPVPSys tPvpsys = (Dt.inst.dPVP != null && Dt.inst.dPVP.pvpsys != null) ? Dt.inst.dPVP.pvpsys : Dt.inst.dPVPSys;
            RDPVPSys.RDPVPSysItem pvb = tPvpsys.list[idx];
            UtilValueClass.tPVPSys = pvb;
            string[] tenStr1 = Dt.inst.dCub.pp.Split('/');
            RDMap.Levels m = RDMap.GetLevelById(pvb.pid);
            // The cost is consumpPVP of the map level given by the entry's pid, compared with the
            // first number in pp.
            if(int.Parse(tenStr1[0]) >= m.consumpPVP)
            {
                mRt.UpdateWinTeam();
                mRt.uWinTeam.SetLevel(UtilValueClass.ValueEnum.PVPSys);
            }
            else
            {
                UWinTool.ShowSubmitAlert(mWinPk, Lang.inst().Get(2, 835), 100, delegate() {
                    CloseWin (null);
                    if(mRt.uWorldMap != null){
                        mRt.RemoveWorldMap();
                    }
                    mRt.UpdateShop();
                },null, 1, true,true);
            }
        }

        /// <summary>
        /// Shows a highlight over the pressed fight button and removes it on release. Rows whose
        /// index is not in itemDic get no highlight.
        /// </summary>
        private void FightPress(GameObject _obj, bool _press)
        {
            int idx = (int)RgView.GetListener(_obj).parameter;
            if(_press)
            {
                // The previous highlight is destroyed first, so only one exists even if a release
                // was missed.
                tLightFight = UtilG.Destory(tLightFight);
                if(itemDic.ContainsKey(idx))
                {
					tLightFight = RgCreator.CreateSprite (itemDic[idx], "externalNGUI/Atlas/Base/Base", "btn_2", 300, 0, 5);
                }
            }
            else
            {
                tLightFight = UtilG.Destory(tLightFight);
            }
        }

        //显示对应的功能面板
        public void OpenPVPPart(int style)
        {
            // The parameter hides the field style. Every builder starts from an empty mask because
            // RemovePKMask runs here.
            RemovePKMask ();
            switch(style)
            {
            case 1:
                FightOther();
                break;
            case 2:
                FightNPC();
                break;
            case 3:
                FightRecord();
                break;
            case 4:
                WorldRank ();
                break;
            case 5:
                WeekReward ();
                break;
            default:
                break;
            }
            // The tab highlight is moved even for an unknown style. Style 1 puts it at y 191 and
            // style 5 at -129.
            if(tTagBg == null)
            {
                tTagBg = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "panel_bg_5", -367, 191-80*(style-1), 1);
                tTagBg.SetStyle(UIBasicSprite.Type.Sliced);
                tTagBg.SetWH (152, 70);

                tTagBg2 = RgCreator.CreateSprite(mWinPk, "externalNGUI/Atlas/Base/Base", "bg_75", -369, 191-80*(style-1), 9);
                tTagBg2.SetStyle(UIBasicSprite.Type.Sliced);
                tTagBg2.SetWH (144, 47);
            }
            else
            {
                tTagBg.SetTweenTowardPos(-367, 191-80*(style-1), 0.1f, UITweener.Style.Once);
                tTagBg2.Y = 191-80*(style-1);
            }
        }
        /// <summary>
        /// Plays the window's exit effect first. Removal happens in its callback, after the effect
        /// completes.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinPk, delegate {
                base.CloseWin(_go);
                mRt.RemoveWinPk();
                mRt.RemoveUBg();
                // Restores the world map if one exists. Otherwise the root's initial view is
                // refreshed with UpdateInitial(false).
                if(mRt.uWorldMap != null)
                {
                    mRt.uWorldMap.SetEffect(true);
                    mRt.uWorldMap.HidePanel(true);
                }
                else
                {
                    mRt.UpdateInitial(false);
                }
            });
        }
        /// <summary>
        /// The mask's parent, which the rows use as their drag-scroll target, is destroyed first,
        /// then the mask itself, and the field is set from UtilG.Destory's result.
        /// </summary>
        void RemovePKMask()
        {
            if(mPkMask != null && mPkMask.parent != null)
            {
                UtilG.Destory(mPkMask.parent);
            }
            mPkMask = UtilG.Destory(mPkMask);
        }
    }
}
