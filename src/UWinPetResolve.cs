/*
 * Builds and drives a window with two halves: a reward exchange on the left paid in item 40005,
 * and a pet dismantle picker on the right that turns up to four chosen pets into more of that item
 * for gold. Init draws the fixed frame and sends the "convert" request. The public builders
 * AddHuanXing/UpdateHxItem and AddJieSan/AddJsUi/AddJsPets rebuild their parts from Dt.inst data.
 * Each builder destroys its old container before creating a new one. Selection state is kept in
 * fields: mCurSelectItem for the exchange, and mChouseJsPet with its gold total and hook map for
 * dismantling. Requests go out with keys r2 (exchange), r3 (dismantle) and r4 (refresh), and
 * UpdateHxForR2 and UpdateJsUIForR3 redraw after their results.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Window object that owns every container it draws under mWinCont and keeps both halves'
    /// selection state between rebuilds.
    /// </summary>
    public class UWinPetResolve : UWin
    {
        /// <summary>
        /// Host UI passed to Init; every RgNetwork.SendHttp call here goes through it, and CloseWin
        /// uses it to detach the window.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Root container at panel depth 3; all other containers and popups of this window hang
        /// under it.
        /// </summary>
        public RgContainer mWinCont;

        /// <summary>
        /// Left-half widgets: title, stone count, countdown and the exchange and refresh buttons;
        /// AddHuanXing recreates it.
        /// </summary>
        private RgContainer mHxCont;
        /// <summary>
        /// Scrollable reward grid, rebuilt by UpdateHxItem under mWinCont rather than under
        /// mHxCont.
        /// </summary>
        private RgContainer mHxPetCont;
        /// <summary>
        /// Dismantle controls (gold label and button), rebuilt by AddJieSan; AddJsPets draws
        /// nothing while this is null.
        /// </summary>
        private RgContainer mJsCont;
        /// <summary>
        /// Holds the icons of the currently chosen pets in the four top-right slots; AddJsUi
        /// recreates it on every selection change.
        /// </summary>
        private RgContainer mJsPetCont;
        /// <summary>
        /// Holds the scrollable list of all pets to pick from; AddJsPets recreates it.
        /// </summary>
        private RgContainer mJsPetListCont;
        private RgLabel mJsNeedGoldTxt;
        /// <summary>
        /// Running gold cost of the current selection: raised and lowered by mJsGoldCount[star] as
        /// pets are picked or dropped, reset to 0 after a dismantle, and compared against
        /// Dt.inst.dCub.s before sending.
        /// </summary>
        public int mJsNeedGoldCout;
        /// <summary>
        /// Sum of ResolveNum over the selection, recomputed from scratch by AddJsUi and shown in
        /// mJsLabel as "x" plus the total.
        /// </summary>
        private int mJsAllNum;
        private RgLabel mJsLabel;
        private RgLabel mTxtTime;

        private RgSprite mGemBg;
        private RgLabel mTxtSx;     //刷新
        private RgSprite mStoneIcon;
        private RgLabel mGemCount;

        /// <summary>
        /// Bag count of item 40005, or 0 when the bag has no such entry; DuihuanClick compares it
        /// with the chosen reward's nnum.
        /// </summary>
        private int mCurStoneNum;
        /// <summary>
        /// Reward entry chosen in the grid; null means nothing is chosen, and UpdateHxItem resets
        /// it to null on every rebuild.
        /// </summary>
        private RDYuShenTan.CTs mCurSelectItem;

        /// <summary>
        /// The single check mark showing the chosen reward; selecting another cell destroys it and
        /// creates a new one on that cell.
        /// </summary>
        private RgSprite mHook;

        /// <summary>
        /// Refresh popup created by ShuaxinClick at panel depth 5 so it draws over the depth-3
        /// window.
        /// </summary>
        private RgContainer mUpdateWinPanel;

        /// <summary>
        /// Pets picked for dismantling, matched by id and capped at four by ChouseJsPet; the list
        /// object is created once and never replaced.
        /// </summary>
        private List<RDUnit> mChouseJsPet = new List<RDUnit>(); //选中拆解的宠物
        private int[] mJsGemCount = new int[] { 0, 1, 3, 12, 60, 360, 2160, 12960 };
        /// <summary>
        /// Gold charged per picked pet, indexed by the pet's own star value (not its base star), so
        /// stars must lie in 0–7. For example, a 4-star pet adds 10000 and pets of 2 stars or fewer
        /// cost nothing.
        /// </summary>
        private int[] mJsGoldCount = new int[] { 0, 0, 0, 5000, 10000, 25000, 50000, 100000 };
        /// <summary>
        /// Maps a pet id to the hidden check mark on its list icon. It is filled one entry at a
        /// time by the delayed icon callbacks in AddJsPets, so a lookup can miss an id whose icon
        /// is not built yet.
        /// </summary>
        private Dictionary<int, RgSprite> mHookDic = new Dictionary<int, RgSprite>();

        private string[] tGemPng = new string[] {
                "gem_water", "gem_fire", 
                "gem_wind", "gem_light", "gem_dark"
        };
        private int[] mHxNeedGem = new int[] { 
                0, //wu
                2, //1
                9, //2
                48, //3
                300, //4
                1800, //5
                10800, //6
                66600 //7
        };

        /// <summary>
        /// Does nothing; all setup happens in Init.
        /// </summary>
        public UWinPetResolve()
        {

        }
        /// <summary>
        /// Entry point: keeps the host, draws the fixed frame, plays the opening effect on the
        /// root, asks the server for "convert" data and moves the tutorial on. The exchange and
        /// dismantle halves are not built here.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();
            if (mWinCont != null && mWinCont.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinCont, null);
            }

            // Only sends the request; nothing here waits for the reply before returning.
            RgNetwork.SendHttp(mRt, "convert", string.Empty, 0);
            InitGuide();
        }

        /// <summary>
        /// Acts only when the tutorial is at Step_seventeen_one with sub-index 2: it moves the
        /// sub-index to 3 and asks the main UI to redraw the guide. Any other step or index leaves
        /// it untouched.
        /// </summary>
        private void InitGuide()
        {
            if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen_one)
            {
                if (Cf.GUIDE_STEP_IDX == 2)
                {
                    Cf.GUIDE_STEP_IDX = 3;
                    UI.instance.uMain.UpdateGuide();
                }
            }
        }

        /// <summary>
        /// Draws the parts that never change. These are the frame, title, close button, both
        /// background panes, the four selection slots, and the total-gems row whose label mJsLabel
        /// AddJsUi later rewrites.
        /// </summary>
        private void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this, 1f);

            // Removes any earlier root before making a new one, so a second call does not stack
            // two windows.
            mWinCont = UtilG.Destory<RgContainer>(mWinCont);
            mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0, 0, 0, 0);
            mWinCont.SetPanel(false).depth = 3;
            //背景
            RgTexture tBg = RgCreator.CreateTexture(mWinCont, "internalNGUI/Textures/panel_0", "panel_0", 0, -5, 0, UIWidget.Pivot.Center);
            tBg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
            tBg.SetWH(952, 627);
            tBg.GetCollider();
            UtilUI.WinScaleEffect(mWinCont, tBg);
            //标题
            RgSprite tTitleBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 293, 2, UIWidget.Pivot.Center);
            RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "shishenduihuan", 0, 295, 5, UIWidget.Pivot.Center);
            RgSprite tCloseBtn = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 419, 287, 2, UIWidget.Pivot.Center);
            UIEventListener tCloseListener = tCloseBtn.GetEventLis(true, true, null);
            tCloseListener.onClick += CloseWin;

            //左侧头像框背景  
            RgSprite tBg1_yuan_1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -233, 19, 2, UIWidget.Pivot.Center);
            tBg1_yuan_1.SetStyle(UIBasicSprite.Type.Sliced);
            tBg1_yuan_1.SetWH(440, 470);
            RgSprite tBg1_yuan_2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", -233, 37, 3, UIWidget.Pivot.Center);
            tBg1_yuan_2.SetStyle(UIBasicSprite.Type.Sliced);
            tBg1_yuan_2.SetWH(415, 414);
            //装备框
            RgSprite tBg1_4 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_4", -233, 214, 4, UIWidget.Pivot.Center);
            tBg1_4.SetStyle(UIBasicSprite.Type.Sliced);
            tBg1_4.SetWH(380, 37);

            RgSprite tBg2_booderbg_2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", -233, -260, 2, UIWidget.Pivot.Center);
            tBg2_booderbg_2.SetStyle(UIBasicSprite.Type.Sliced);
            tBg2_booderbg_2.SetWH(440, 78);



            //右侧背景
            RgSprite tBg1_r_1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 223, 19, 2, UIWidget.Pivot.Center);
            tBg1_r_1.SetStyle(UIBasicSprite.Type.Sliced);
            tBg1_r_1.SetWH(464, 470);
            RgSprite tBg_r_2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 223, 19, 3, UIWidget.Pivot.Center);
            tBg_r_2.SetStyle(UIBasicSprite.Type.Sliced);
            tBg_r_2.SetWH(438, 448);

            //添加背景的光
            RgTexture tBg1_r_33 = RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/panel_33", "panel_33", 386, 196, 3, UIWidget.Pivot.Center);

            RgSprite tBg2_booderbg_r = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 223, -260, 2, UIWidget.Pivot.Center);
            tBg2_booderbg_r.SetStyle(UIBasicSprite.Type.Sliced);
            tBg2_booderbg_r.SetWH(464, 78);

            //4个头像框背景
            for (int i = 0; i < 4; i++)
            {
                RgSprite tBg3_frame = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "frame_3", 71 + i * 82 - 10, 196, 4, UIWidget.Pivot.Center);
                RgSprite tBg3_flag = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_79", 71 + i * 82 - 10, 196, 5, UIWidget.Pivot.Center);
            }

            RgSprite tBg4 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 225, 120, 3, UIWidget.Pivot.Center);
            tBg4.SetStyle(UIBasicSprite.Type.Sliced);
            tBg4.SetWH(410, 60);
            RgLabel tLabel1 = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 421), 28, 120, 10, 22, UIWidget.Pivot.Left);
            // Starts at "x0"; AddJsUi overwrites it with the summed dismantle yield.
            mJsLabel = RgCreator.CreateText(mWinCont, "NGUI/Font/num", "x0", 265, 118, 5, 22, UIWidget.Pivot.Left);
            RgSprite tItemIcon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_40005", 150, 120, 5, UIWidget.Pivot.Center);
            tItemIcon.SetScale(0.8f);
            RgLabel tItemName = RgCreator.CreateText(mWinCont, RDItem.GetById(40005).name, 185, 120, 6, 22, UIWidget.Pivot.Left);

            RgSprite tBg5 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 225, 65, 5, UIWidget.Pivot.Center);
            tBg5.SetStyle(UIBasicSprite.Type.Sliced);
            tBg5.SetWH(418, 41);
            RgLabel tLabel5 = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 422), 225, 65, 6, 22, UIWidget.Pivot.Center);
        }

        /// <summary>
        /// 添加还信
        /// </summary>
        public void AddHuanXing()
        {
            // A missing bag entry counts as zero stones instead of being read.
            RDItem tStoneItem = RDBag.GetBagItem(40005);
            if (tStoneItem != null)
            {
                mCurStoneNum = RDBag.GetBagItem(40005).count;
            }
            else
            {
                mCurStoneNum = 0;
            }

            mHxCont = UtilG.Destory<RgContainer>(mHxCont);
            mHxCont = RgCreator.CreateContainer(mWinCont, "mHxCont", 0, 0, 0, 0);
            RgLabel tTitle = RgCreator.CreateText(mHxCont, Lang.inst().Get(2, 423), -233, 214, 10, 26, UIWidget.Pivot.Center);
            mGemCount = RgCreator.CreateText(mHxCont, Lang.inst().Get(2, 424) + mCurStoneNum, -26, -192, 10, 22, UIWidget.Pivot.Right);
            //宝石
            string tDescStr = mGemCount.Text;
            // Puts the icon left of the right-aligned count label, allowing 14 units per character
            // past the tenth plus a 30-unit gap. For example, a 12-character text at X = -26 gives
            // -26 - 28 - 30 = -84.
            int tS = UtilG.Int(mGemCount.X) - (tDescStr.Length - 10) * 14 - 30;
            mStoneIcon = UtilG.Destory<RgSprite>(mStoneIcon);
            mStoneIcon = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_40005", tS, -190, 3, UIWidget.Pivot.Center);
            mStoneIcon.SetScale(0.5f);
            //钟表 & 倒计时
            RgLabel tLabel2 = RgCreator.CreateText(mHxCont, Lang.inst().Get(2, 82), -434, -266, 10, 22, UIWidget.Pivot.Left);
            tLabel2.SetColor(Color.white);

            RgAnimation tAnimation = RgCreator.CreateAnimation(mHxCont, "externalNGUI/Atlas/Time/Time", -320, -266, 7, UIWidget.Pivot.Center);
            tAnimation.Play(-1, 12);
            mTxtTime = RgCreator.CreateText(mHxCont, "NGUI/Font/num", string.Empty, -305, -266, 10, 24, UIWidget.Pivot.Left);
            mTxtTime.SetColor(Color.white);
            //兑换按钮
            RgSprite tDuihuanBtnBg = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/Base/Base", "bg_3", -68, -261, 2, UIWidget.Pivot.Center);
            tDuihuanBtnBg.SetWH(100, 66);
            RgSprite tDuihuanBtnBgPress = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/Base/Base", "btn_3", -68, -261, 3, UIWidget.Pivot.Center);
            tDuihuanBtnBgPress.SetWH(100, 66);
            // The pressed-state sprite stays hidden until the onPress handler below shows it for
            // as long as the finger is down.
            tDuihuanBtnBgPress.active = false;
            RgSprite tDuihuanBtnText = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/Text/Text", "duihuan_1", -68, -261, 9, UIWidget.Pivot.Center);
            UIEventListener tDuihuanBtnBgListener = tDuihuanBtnBg.GetEventLis(false, false, null);
            tDuihuanBtnBgListener.onPress += (_obj, _press) =>
            {
                tDuihuanBtnBgPress.active = _press;
            };
            tDuihuanBtnBgListener.onClick += DuihuanClick;
            //刷新
            RgSprite tShuaxinBtnBg = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/Base/Base", "bg_3", -172, -261, 2, UIWidget.Pivot.Center);
            tShuaxinBtnBg.SetWH(100, 66);
            RgSprite tShuaxinBtnBgPress = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/Base/Base", "btn_3", -172, -261, 3, UIWidget.Pivot.Center);
            tShuaxinBtnBgPress.SetWH(100, 66);
            tShuaxinBtnBgPress.active = false;
            RgSprite tShuaxinBtnText = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/Text/Text", "shuaxin_2", -172, -261, 9, UIWidget.Pivot.Center);
            UIEventListener tShuaxinBtnBgListener = tShuaxinBtnBg.GetEventLis(false, false, null);
            tShuaxinBtnBgListener.onPress += (_obj, _press) =>
            {
                tShuaxinBtnBgPress.active = _press;
            };
            tShuaxinBtnBgListener.onClick += ShuaxinClick;
            // Called last because it writes into mTxtTime and registers the countdown on mHxCont,
            // both created above.
            UpdateHxItem();
        }

        /// <summary>
        /// 兑换按钮方法
        /// </summary>
        /// <param name="_obj"></param>
        private void DuihuanClick(GameObject _obj)
        {
            if (mCurSelectItem == null)
            {
                UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 425), 10);
            }
            else
            {
                UWinTool.ShowSubmitAlert(mWinCont, Lang.inst().Get(2, 426), 10, () =>
                {
                    UtilG.Log("mCurSelectItem.nnum = " + mCurSelectItem.nnum + ", mCurStoneNum = " + mCurStoneNum);
                    // The stone count is read when the player confirms, not when the button was
                    // pressed.
                    if (mCurSelectItem.nnum <= mCurStoneNum)
                    {
                        RgNetwork.SendHttp(mRt, "action", "&key=r2&a=" + mCurSelectItem.id, 2);
                    }
                    else
                    {
                        UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 427), 10);
                    }
                }, null, 2);
            }
        }

        /// <summary>
        /// 刷新按钮方法
        /// </summary>
        /// <param name="_obj"></param>
        private void ShuaxinClick(GameObject _obj)
        {
            mUpdateWinPanel = UtilG.Destory<RgContainer>(mUpdateWinPanel);
            mUpdateWinPanel = RgCreator.CreateContainer(mWinCont, "mUpdateWinPanel", 0, 0, 0, 0);
            mUpdateWinPanel.SetPanel(false).depth = 5;
            UtilUI.CreateCoverLayer(mUpdateWinPanel, 96u);
            RgSprite tBg = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 0, UIWidget.Pivot.Center);
            tBg.SetStyle(UIBasicSprite.Type.Sliced);
            tBg.SetWH(460, 280);
            tBg.GetCollider();
            RgSprite tBg_1 = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 2, UIWidget.Pivot.Center);
            tBg_1.SetStyle(UIBasicSprite.Type.Sliced);
            tBg_1.SetWH(400, 170);
            RgSprite tBg_2 = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, 0, 1, UIWidget.Pivot.Center);
            tBg_2.SetStyle(UIBasicSprite.Type.Sliced);
            tBg_2.SetWH(428, 190);

            // Blocker for the first refresh button, at its exact position (120, 20); it stays
            // hidden unless a check below fails.
            RgSprite tBg_2_item = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "bg_3", 120, 20, 10, UIWidget.Pivot.Center);
            tBg_2_item.SetColor(96u);
            tBg_2_item.GetCollider();
            tBg_2_item.active = false;

            // Blocker for the second refresh button at (120, -48), revealed when the cd check or
            // the item-40011 check fails.
            RgSprite tBg_2_item1 = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "bg_3", 120, -48, 10, UIWidget.Pivot.Center);
            tBg_2_item1.SetColor(96u);
            tBg_2_item1.GetCollider();
            tBg_2_item1.active = false;

            RgLabel tDescLabel = RgCreator.CreateText(mUpdateWinPanel, string.Empty, -186f, 67f, 23, 22, UIWidget.Pivot.Left);


            // When cd is 0 or less, both blockers are shown and the value is drawn red; NGUI's
            // [rrggbb]…[-] tags color just the number.
            if (Dt.inst.dConvert.cd > 0)
            {
                tDescLabel.Text = Lang.inst().Get(2, 428) + "[00ff00]" + Dt.inst.dConvert.cd + "[-]";
            }
            else
            {
                tBg_2_item.active = true;
                tBg_2_item1.active = true;
                tDescLabel.Text = Lang.inst().Get(2, 428) + "[ff0000]" + Dt.inst.dConvert.cd + "[-]";
            }

            tDescLabel.SetShadow(255u, 1f, 1f);

            //文本
            RgSprite tGemIcon = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "gem_icon", -155, 20, 5, UIWidget.Pivot.Center);
            tGemIcon.SetScale(0.8f);
            RgLabel tNeedGemLabel = RgCreator.CreateText(mUpdateWinPanel, "NGUI/Font/num", string.Empty, -108, 20, 23, 22, UIWidget.Pivot.Left);

            // Having fewer g than fgold disables only the first button.
            if (Dt.inst.dCub.g >= Dt.inst.dConvert.fgold)
            {
                tNeedGemLabel.Text = "[00ff00]" + Dt.inst.dCub.g + "[-]/" + Dt.inst.dConvert.fgold;
            }
            else
            {
                tBg_2_item.active = true;
                tNeedGemLabel.Text = "[ff0000]" + Dt.inst.dCub.g + "[-]/" + Dt.inst.dConvert.fgold;
            }
            tNeedGemLabel.SetShadow(255u, 1f, 1f);

            RgSprite tNeedItemIcon = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_40011", -155, -48, 5, UIWidget.Pivot.Center);
            tNeedItemIcon.SetScale(0.8f);
            RgLabel tNeedItemLabel = RgCreator.CreateText(mUpdateWinPanel, "NGUI/Font/num", string.Empty, -108, -48, 23, 26, UIWidget.Pivot.Left);

            // Having fewer of item 40011 than fnum disables only the second button.
            if (RDBag.GetBagItem(40011).count >= Dt.inst.dConvert.fnum)
            {
                tNeedItemLabel.Text = "[00ff00]" + RDBag.GetBagItem(40011).count + "[-]/" + Dt.inst.dConvert.fnum;
            }
            else
            {
                tBg_2_item1.active = true;
                tNeedItemLabel.Text = "[ff0000]" + RDBag.GetBagItem(40011).count + "[-]/" + Dt.inst.dConvert.fnum;
            }
            tNeedItemLabel.SetShadow(255u, 1f, 1f);



            RgSprite tDuihuanBtnBg = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "bg_3", 120, 20, 4, UIWidget.Pivot.Center);
            RgSprite tBuyText = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Text/Text", "shuaxin_2", 120, 20, 6, UIWidget.Pivot.Center);

            RgSprite tDuihuanBtnBgPress = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "btn_3", 120, 20, 5, UIWidget.Pivot.Center);
            tDuihuanBtnBgPress.active = false;

            UIEventListener tOneListener = tDuihuanBtnBg.GetEventLis(false, false, null);
            // The first button sends action r4 with a=1; the second below sends a=2; both use
            // request code 4.
            tOneListener.onClick += (_obj1) =>
            {
                RgNetwork.SendHttp(mRt, "action", "&key=r4&a=" + 1, 4);
            };
            tOneListener.onPress += (_obj1, _press) =>
            {
                tDuihuanBtnBgPress.active = _press;
            };

            RgSprite tDuihuanBtnBgFifty = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "bg_3", 120, -48, 4, UIWidget.Pivot.Center);
            RgSprite tBuyFiftyText = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Text/Text", "shuaxin_2", 120, -48, 6, UIWidget.Pivot.Center);

            RgSprite tDuihuanBtnBgPressFifty = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "btn_3", 120, -48, 5, UIWidget.Pivot.Center);
            tDuihuanBtnBgPressFifty.active = false;

            UIEventListener tFiftyListener = tDuihuanBtnBgFifty.GetEventLis(false, false, null);
            tFiftyListener.onClick += (_obj1) =>
            {
                RgNetwork.SendHttp(mRt, "action", "&key=r4&a=" + 2, 4);
            };
            tFiftyListener.onPress += (_obj1, _press) =>
            {
                tDuihuanBtnBgPressFifty.active = _press;
            };

            // Closing destroys only the popup; the exchange half underneath is left as it is.
            RgSprite tClose = RgCreator.CreateSprite(mUpdateWinPanel, "externalNGUI/Atlas/Base/Base", "close_btn", 180, 130, 3, UIWidget.Pivot.Center);
            UIEventListener tCloseListener = tClose.GetEventLis(false, false, null);
            tCloseListener.onClick += (_obj1) =>
            {
                CloseUpdateWinPanel();
            };
        }

        /// <summary>
        /// 关闭刷新控制面板
        /// </summary>
        public void CloseUpdateWinPanel()
        {
            mUpdateWinPanel = UtilG.Destory<RgContainer>(mUpdateWinPanel);
        }


        /// <summary>
        /// 更新化形ITEM
        /// </summary>
        public void UpdateHxItem()
        {
            mCurSelectItem = null;
            RDItem tStoneItem = RDBag.GetBagItem(40005);
            if (tStoneItem != null)
            {
                mCurStoneNum = RDBag.GetBagItem(40005).count;
            }
            else
            {
                mCurStoneNum = 0;
            }

            UtilG.Log("tStone ========== " + tStoneItem.count);
            mHxPetCont = UtilG.Destory<RgContainer>(mHxPetCont);
            mHxPetCont = RgCreator.CreateContainer(mWinCont, "mHxPetCont", 0, 0, 0, 0);
            // The mask at (-233, 15) clips the grid to 400×346 and is the scroll area the cell
            // buttons drag.
            RgContainer tMask = UtilUI.CreateMask(mHxPetCont, new Vector3(-233, 15, 0), new Vector4(0, 0, 400, 346), 4, 0);

            List<RDYuShenTan.CTs> tListCts = Dt.inst.dConvert.ts;

            for (int i = 0; i < tListCts.Count; i++)
            {
                // Four columns 95 apart and rows 126 apart: x = -142 + (i%4)*95, y = 127 -
                // (i/4)*126, so entry i = 5 sits at (-47, 1).
                RgContainer tCont = RgCreator.CreateContainer(tMask, "tCont", -142 + i % 4 * 95, 127 - i / 4 * 126);
                RDYuShenTan.CTs tData = tListCts[i];

                // Kind 3 draws an item icon labelled with the amount gnum, and kind 2 draws a
                // level-1 pet icon. Any other kind gets no icon but still gets its price and
                // select area.
                if (tData.kind == 3)
                {
                    RDItem tItem = RDItem.GetById(tData.iid);
                    tItem.count = tData.gnum;
                    RgContainer tInnerCont = UtilIcon.GetItemIcon(tCont, tItem, 0, 0, 5);
                    RgLabel tItemIconCount = RgCreator.CreateText(tInnerCont, "NGUI/Font/num", "x" + tItem.count, 33, -26, 10, 22, UIWidget.Pivot.Right);
                    tItemIconCount.SetMaxWidthAndHeight(65, 22);
                }
                else if (tData.kind == 2)
                {
                    RDUnit tUnit = RDUnit.GetBaseByKindId(tData.iid);
                    tUnit.lv = 1;
                    UtilIcon.GetUnitIconTwo(tUnit, tCont, 0, 0, 5, 1, 3);
                }

                RgSprite tStoneIcon = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_40005", -25, -62, 3, UIWidget.Pivot.Center);
                tStoneIcon.SetScale(0.5f);
                // The price in item 40005 under each cell is the entry's nnum, the same figure
                // DuihuanClick checks.
                RgLabel tStoneCount = RgCreator.CreateText(tCont, "NGUI/Font/num", string.Empty + tData.nnum, -5, -62, 10, 22, UIWidget.Pivot.Left);
                tStoneCount.SetColor(Color.white);
                //按钮
                RgSprite tSelectBtn = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 10, UIWidget.Pivot.Center);
                tSelectBtn.SetWH(90, 90);
                tSelectBtn.SetColor(1u);
                // The transparent 90×90 square both takes presses and drags the grid vertically,
                // so a swipe that starts on a cell still scrolls.
                tSelectBtn.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);

                // Entries with flag 1 get a dark collider cover and a marker sprite and no
                // listener, so they cannot be selected.
                if (tData.flag == 1)
                {
                    RgSprite tDuihuan = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "head_bg_2", 0, 0, 12, UIWidget.Pivot.Center);
                    tDuihuan.SetWH(82, 82);
                    tDuihuan.SetColor(96u);
                    tDuihuan.GetCollider();
                    RgSprite tDuihuanIcon = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "yigoumai", 0, 0, 13, UIWidget.Pivot.Center);
                    tDuihuanIcon.SetScale(0.8f);
                }
                else
                {
                    // The entry and its cell travel as listener parameter [entry, container], the
                    // same layout ClickItem reads.
                    List<object> tLisObj = new List<object>();
                    tLisObj.Add(tData);
                    tLisObj.Add(tCont);
                    UIEventListener tSelectlistener = tSelectBtn.GetEventLis(false, false, null);
                    tSelectlistener.parameter = tLisObj;
                    RgContainer tDescCont = null;
                    // onPress fires on both press and release. The press moves the check mark to
                    // this cell and selects it, and the release finds the same id already selected
                    // and leaves it.
                    tSelectlistener.onPress += (_obj, _press) =>
                    {
                        if (mCurSelectItem != null)
                        {
                            if (tData.id != mCurSelectItem.id)
                            {
                                List<object> tLis = (List<object>)RgView.GetListener(_obj).parameter;
                                RDYuShenTan.CTs tSetData = (RDYuShenTan.CTs)tLis[0];
                                RgContainer tSetCont = (RgContainer)tLis[1];
                                mHook = UtilG.Destory<RgSprite>(mHook);
                                mHook = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "hook_1", 16, -16, 23, UIWidget.Pivot.Center);
                                mCurSelectItem = tData;
                            }
                        }
                        else
                        {
                            List<object> tLis = (List<object>)RgView.GetListener(_obj).parameter;
                            RDYuShenTan.CTs tSetData = (RDYuShenTan.CTs)tLis[0];
                            RgContainer tSetCont = (RgContainer)tLis[1];
                            mHook = UtilG.Destory<RgSprite>(mHook);
                            mHook = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "hook_1", 16, -16, 23, UIWidget.Pivot.Center);
                            mCurSelectItem = tData;
                        }

                        // Press also previews the reward. A pet shows its card, and an item shows
                        // a description that stays only while held, since release destroys it
                        // through the per-cell tDescCont.
                        if (tData.kind == 2)
                        {
                            if (_press)
                            {
                                UWinTool.ShowMonsterCard(mWinCont, null, null, 1, 1, 0, 0, 10, RDUnit.GetBaseByKindId(tData.iid));
                            }
                        }
                        else if (tData.kind == 3)
                        {
                            if (_press)
                            {
                                tDescCont = UtilG.Destory<RgContainer>(tDescCont);
                                tDescCont = UWinTool.ItemDesc(mWinCont, RDItem.GetById(tData.iid), -175, -100, 10);
                                tDescCont.SetPanel(false).depth = 5;
                            }
                            else
                            {
                                tDescCont = UtilG.Destory<RgContainer>(tDescCont);
                            }
                        }
                    };
                }
            }

            // dConvert.time is in seconds, so tDay actually holds hours. For example, 180000 s
            // gives 50 hours, which exceeds 24 and shows 180000/86400 = 2 days without a live
            // countdown.
            int tDay = Dt.inst.dConvert.time / 3600;
            UtilG.Log("tDay================" + tDay);
            if (tDay > 24)
            {
                mTxtTime.Text = (Dt.inst.dConvert.time / 86400) + Lang.inst().Get(2, 87);
            }
            else
            {
                // The countdown is attached to mHxCont, so it lives only as long as that
                // container.
                UtilUI.CountDown(mHxCont, Dt.inst.dConvert.time, mTxtTime, () =>
                {
                    UtilG.Log("倒计时结束，可以重置了！");
                });
            }
        }

        private void ClickItem(GameObject _obj)
        {
            List<object> tLis = (List<object>)RgView.GetListener(_obj).parameter;
            RDYuShenTan.CTs tData = (RDYuShenTan.CTs)tLis[0];
            RgContainer tCont = (RgContainer)tLis[1];
            mHook = UtilG.Destory<RgSprite>(mHook);
            mHook = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "hook_1", 16, -16, 23, UIWidget.Pivot.Center);
            mCurSelectItem = tData;
        }

        /// <summary>
        /// 为兑换请求的时候刷新UI
        /// </summary>
        public void UpdateHxForR2()
        {
            RDItem tStoneItem = RDBag.GetBagItem(40005);
            if (tStoneItem != null)
            {
                mCurStoneNum = RDBag.GetBagItem(40005).count;
            }
            else
            {
                mCurStoneNum = 0;
            }
            mGemCount.Text = Lang.inst().Get(2, 424) + mCurStoneNum;
            //宝石
            string tDescStr = mGemCount.Text;
            int tS = UtilG.Int(mGemCount.X) - (tDescStr.Length - 10) * 14 - 30;
            mStoneIcon = UtilG.Destory<RgSprite>(mStoneIcon);
            mStoneIcon = RgCreator.CreateSprite(mHxCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_40005", tS, -190, 3, UIWidget.Pivot.Center);
            mStoneIcon.SetScale(0.5f);
        }

        private int GetTypeProNum(int _type)
        {
            int tGemNum = 0;

            switch (_type)
            {
                case 0:
                    if (RDBag.GetBagItem(40005) != null)
                    {
                        tGemNum = RDBag.GetBagItem(40005).count;
                    }
                    break;
                case 1:
                    if (RDBag.GetBagItem(40006) != null)
                    {
                        tGemNum = RDBag.GetBagItem(40006).count;
                    }
                    break;
                case 2:
                    if (RDBag.GetBagItem(40007) != null)
                    {
                        tGemNum = RDBag.GetBagItem(40007).count;
                    }
                    break;
                case 3:
                    if (RDBag.GetBagItem(40008) != null)
                    {
                        tGemNum = RDBag.GetBagItem(40008).count;
                    }
                    break;
                case 4:
                    if (RDBag.GetBagItem(40009) != null)
                    {
                        tGemNum = RDBag.GetBagItem(40009).count;
                    }
                    break;
            }
            return tGemNum;
        }

        /// <summary>
        /// 添加解散界面
        /// </summary>
        public void AddJieSan()
        {
            mJsCont = UtilG.Destory<RgContainer>(mJsCont);
            mJsCont = RgCreator.CreateContainer(mWinCont, "mJsCont", 0, 0, 0, 0);

            mJsNeedGoldTxt = RgCreator.CreateText(mJsCont, Lang.inst().Get(2, 429) + 0, 5, -261, 10, 22, UIWidget.Pivot.Left);
            mJsNeedGoldTxt.SetColor(Color.white);

            RgSprite tGoldIcon = RgCreator.CreateSprite(mJsCont, "externalNGUI/Atlas/Base/Base", "gold_icon", 115, -261, 4, UIWidget.Pivot.Center);
            tGoldIcon.SetScale(0.5f);

            RgSprite tBg = RgCreator.CreateSprite(mJsCont, "externalNGUI/Atlas/Base/Base", "bg_3", 370, -261, 2, UIWidget.Pivot.Center);
            RgSprite tLabel = RgCreator.CreateSprite(mJsCont, "externalNGUI/Atlas/Text/Text", "chaijie_1", 370, -261, 9, UIWidget.Pivot.Center);

            UIEventListener tBgListener = tBg.GetEventLis(true, true, null);
            tBgListener.onClick += (_go) =>
            {
                //拆解宠物

                if (mJsNeedGoldCout > Dt.inst.dCub.s)
                {
                    UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 212), 10);
                }
                else if (mChouseJsPet != null)
                {
                    if (mChouseJsPet.Count <= 0)
                    {
                        UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 431), 10);
                    }
                    else
                    {
                        UWinTool.ShowSubmitAlert(mWinCont, Lang.inst().Get(2, 432), 10, () =>
                        {
                            // Joins the chosen pet ids with commas and no trailing comma; ids 11,
                            // 12, 13 give "11,12,13" and are sent as action r3 with request code
                            // 3.
                            string tKindIds = string.Empty;
                            for (int i = 0; i < mChouseJsPet.Count; i++)
                            {
                                if ((i + 1) == mChouseJsPet.Count)
                                {
                                    tKindIds += mChouseJsPet[i].id;
                                }
                                else
                                {
                                    tKindIds = tKindIds + mChouseJsPet[i].id + ",";
                                }
                            }

                            RgNetwork.SendHttp(mRt, "action", "&key=r3&b=" + tKindIds, 3);

                        }, null, 2);
                    }
                }
            };

            AddJsUi();
            AddJsPets();
        }

        /// <summary>
        /// Redraws the chosen pets in the four slots, each icon wired to DeleteJsPet. It recomputes
        /// mJsAllNum from ResolveNum and rewrites both labels. The gold total is only displayed
        /// here, never recomputed.
        /// </summary>
        public void AddJsUi()
        {
            mJsPetCont = UtilG.Destory<RgContainer>(mJsPetCont);
            mJsPetCont = RgCreator.CreateContainer(mWinCont, "mJsPetCont", 0, 0, 0, 0);

            if (mChouseJsPet != null && mChouseJsPet.Count >= 0)
            {
                for (int i = 0; i < mChouseJsPet.Count; i++)
                {
                    UtilIcon.GetUnitIconTwo(mChouseJsPet[i], mJsPetCont, (71 + i * 82 - 10), 198, 5, 1, 0, DeleteJsPet, true);
                }

                mJsAllNum = 0;
                for (int i = 0; i < mChouseJsPet.Count; i++)
                {
                    mJsAllNum += ResolveNum(mChouseJsPet[i]);
                }
            }
            else
            {
                mJsAllNum = 0;
                mJsNeedGoldCout = 0;
            }

            mJsNeedGoldTxt.Text = Lang.inst().Get(2, 429) + mJsNeedGoldCout;
            mJsLabel.Text = "x" + mJsAllNum;
        }

        /// <summary>
        /// Rebuilds the scrollable list of the player's pets from the sorted
        /// Dt.inst.dPetTest.unitList and clears mHookDic. Pets that cannot be dismantled get a lock
        /// and a half-transparent black frame and no click handler. Each icon is created through a
        /// delayed callback.
        /// </summary>
        public void AddJsPets()
        {
            mJsPetListCont = UtilG.Destory<RgContainer>(mJsPetListCont);
            mJsPetListCont = RgCreator.CreateContainer(mWinCont, "mJsPetListCont", 0, 0, 0, 0);

            //可选宠物框
            mHookDic.Clear();
            if (mJsCont != null)
            {
                List<RDUnit> tPetList = new List<RDUnit>();
                if (Dt.inst.dPetTest.unitList != null)
                {
                    tPetList = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
                }

                RgContainer tScollor = UtilUI.SetScrollBar(mJsPetListCont, 220, 10);
                tScollor.X = 425;
                tScollor.Y = -75;
                UIScrollBar tScollorBar = tScollor.go.GetComponent<UIScrollBar>();
                RgContainer tMask = UtilUI.CreateMask(mJsPetListCont, new Vector3(210, -75, 0), new Vector4(0, 0, 430, 225), 4, 0);

                int tUnitCount = tPetList.Count;
                int tUnitNumR = 4;

                RgSprite tUnitBg = RgCreator.CreateSprite(tMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 105f, 4, UIWidget.Pivot.Top);
                tUnitBg.SetStyle(UIBasicSprite.Type.Sliced);
                tUnitBg.SetColor(1u);
                // Backing height is (count/4 + 1) rows of 90 with a 250 minimum. For example, 14
                // pets give 4 rows and height 360, while 8 pets give 3 rows and stay at 250.
                if ((tUnitCount / tUnitNumR + 1) > 3)
                {
                    tUnitBg.SetWH(394, (tUnitCount / tUnitNumR + 1) * 90);
                }
                else
                {
                    tUnitBg.SetWH(394, 250);
                }
                tUnitBg.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, tScollorBar);



                for (int i = 0; i < tPetList.Count; i++)
                {
                    // Each icon is built 0.03 s after the previous one (pet i at (i+1)*0.03 s).
                    // The index is passed in _params rather than captured, because a C# for-loop
                    // variable is shared by every closure created inside it.
                    tMask.RegisterDelay((_params) =>
                    {
                        int index = (int)_params[0];
                        RDUnit tBase = RDUnit.GetBaseByKindId(tPetList[index].kindId);

                        RgContainer tUnitCont = null;
                        // Leader, locked, defence or guildef pets, or pets whose base form has
                        // fewer than 3 stars, are shown but get no ChouseJsPet handler.
                        if (tPetList[index].leader || tPetList[index].locked || tPetList[index].defence || tPetList[index].guildef || tBase.star < 3)
                        {
                            // Grid of four columns 100 apart: x = -148 + (index%4)*100, y = 60 -
                            // (index/4)*100.
                            tUnitCont = UtilIcon.GetUnitIconTwo(tPetList[index], tMask, -148 + index % 4 * 100, 60 - index / 4 * 100, 5, 1, 2);
                            RgSprite tLockIcon = RgCreator.CreateSprite(tUnitCont, "externalNGUI/Atlas/Base/Base", "lock_3", 26, 22, 12, UIWidget.Pivot.Center);
                            RgSprite tMaskIcon = RgCreator.CreateSprite(tUnitCont, "externalNGUI/Atlas/Base/Base", "frame_3", 0, 0, 13, UIWidget.Pivot.Center);
                            tMaskIcon.SetColor(Color.black);
                            tMaskIcon.SetAlpha(0.5f);
                        }
                        else
                        {
                            tUnitCont = UtilIcon.GetUnitIconTwo(tPetList[index], tMask, -148 + index % 4 * 100, 60 - index / 4 * 100, 5, 1, 2, ChouseJsPet);
                        }

                        RgSprite tHook = RgCreator.CreateSprite(tUnitCont, "externalNGUI/Atlas/Base/Base", "hook_1", -18, 22, 10, UIWidget.Pivot.Center);
                        tHook.active = false;
                        // Dictionary.Add throws on a repeated key, so pet ids in the list must be
                        // unique.
                        mHookDic.Add(tPetList[index].id, tHook);
                    }, (i + 1) * 0.03f, i);
                }
            }
        }
        /// <summary>
        /// 拆解返回猫条数量公式
        /// </summary>
        /// <param name="_unit"></param>
        /// <returns></returns>
        private int ResolveNum(RDUnit _unit)
        {
            RDUnit tBaseUnits = RDUnit.GetBaseByKindId(_unit.kindId);
            // Pets whose base form has under 3 stars yield 0 and only log a warning.
            if (tBaseUnits.star < 3)
            {
                UtilG.LogWarning("只有胎生3星以上才能拆解");
                return 0;
            }

            int tAllNum = 0;
            //基础星级
            int[] tBaseStarResolveNum = new int[] { 0, 0, 10, 50, 200, 600, 0 };
            //升星所需
            Dictionary<int, int[]> tStarLvUpExpend = new Dictionary<int, int[]> {
            {3,new int[]{15,50,188,788}},
            {4,new int[]{100,375,1575}},
            {5,new int[]{500,2100}},
            {6,new int[]{1800}}
            };

            //进化所需
            int[] tWakeUpExpend = new int[] { 0, 0, 0, 50, 150, 600, 600 };

            // The base amount is indexed by base star minus one, so base 3 reads 10 and base 6
            // reads 600.
            tAllNum += tBaseStarResolveNum[tBaseUnits.star - 1];
            UtilG.Log(_unit.name + "baseNum = " + tAllNum);
            // Star-gain costs exist only for base stars 3 to 6, and the star gain may not exceed
            // that row's length. For example, a base-3 pet can gain up to 4 stars.
            for (int i = 0; i < _unit.star - tBaseUnits.star; i++)
            {
                tAllNum += tStarLvUpExpend[tBaseUnits.star][i];
            }
            UtilG.Log(_unit.name + "upStarNum = " + (tAllNum - tBaseStarResolveNum[tBaseUnits.star - 1]));
            if (_unit.wakeFromData != null || _unit.wakeFromID != 0)
            {
                tAllNum += tWakeUpExpend[tBaseUnits.star];

                UtilG.Log(_unit.name + "wakeNum = " + tWakeUpExpend[tBaseUnits.star]);
            }
            return tAllNum;
        }

        /// <summary>
        /// Click handler for an eligible list icon; it reads the unit from listener parameter slot
        /// 2. A pet already chosen (same id) is removed and its gold is subtracted. Otherwise it is
        /// added with its gold unless four are already chosen. Its check mark is shown or hidden
        /// only if that icon's hook has been registered.
        /// </summary>
        private void ChouseJsPet(GameObject _go)
        {
            List<object> tLis = (List<object>)RgView.GetListener(_go).parameter;
            RgContainer tCont = (RgContainer)tLis[1];
            RDUnit tChouse = (RDUnit)tLis[2];
            UtilG.Log("选择了这个冲--------====================" + tChouse.name);

            bool tNoRemove = false;
            for (int i = 0; i < mChouseJsPet.Count; i++)
            {
                if (mChouseJsPet[i].id == tChouse.id)
                {
                    tNoRemove = true;
                    break;
                }
            }

            if (tNoRemove == false)
            {
                if (mChouseJsPet != null && mChouseJsPet.Count >= 4)
                {
                    UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 433), 10);//最多只能选择4个
                }
                else
                {
                    mChouseJsPet.Add(tChouse);
                    // Gold uses the pet's current star, so dropping the same pet later subtracts
                    // the same amount it added.
                    mJsNeedGoldCout += mJsGoldCount[tChouse.star];
                    AddJsUi();//展示出来

                    if (mHookDic.ContainsKey(tChouse.id))
                    {
                        mHookDic[tChouse.id].active = true;
                    }
                }
            }
            else
            {
                mChouseJsPet.Remove(tChouse);
                mJsNeedGoldCout -= mJsGoldCount[tChouse.star];
                AddJsUi();//展示出来

                if (mHookDic.ContainsKey(tChouse.id))
                {
                    mHookDic[tChouse.id].active = false;
                }
            }
        }

        /// <summary>
        /// Click handler on a slot icon drawn by AddJsUi. It removes every selected entry with that
        /// id, hides the pet's list check mark, subtracts its gold and redraws the slots.
        /// </summary>
        private void DeleteJsPet(GameObject _go)
        {
            List<object> tLis = (List<object>)RgView.GetListener(_go).parameter;
            RDUnit tChouse = (RDUnit)tLis[2];
            UtilG.Log("删除了了这个冲--------====================" + tChouse.name);

            for (int i = 0; i < mChouseJsPet.Count; i++)
            {
                if (mChouseJsPet[i].id == tChouse.id)
                {
                    mChouseJsPet.Remove(mChouseJsPet[i]);
                }
            }

            if (mHookDic.ContainsKey(tChouse.id))
            {
                mHookDic[tChouse.id].active = false;
            }

            mJsNeedGoldCout -= mJsGoldCount[tChouse.star];
            AddJsUi();

        }

        /// <summary>
        /// 解散之后刷新界面
        /// </summary>
        public void UpdateJsUIForR3()
        {
            mJsNeedGoldCout = 0;
            RemovePetData(mChouseJsPet);
            mChouseJsPet.Clear();
            AddJsUi();
            AddJsPets();
        }

        /// <summary>
        /// Deletes from Dt.inst.dPetTest.unitList every unit whose id is in _list, and does nothing
        /// when that data is missing. R3Count counts removals, and once it reaches the number of
        /// selected pets the inner scan stops early; with 3 selected, the third removal ends the
        /// search.
        /// </summary>
        private void RemovePetData(List<RDUnit> _list)
        {
            if (Dt.inst.dPetTest == null || Dt.inst.dPetTest.unitList == null)
            {
                return;
            }

            int tCount = _list.Count;
            int R3Count = 0;
            for (int i = 0; i < tCount; i++)
            {
                for (int j = 0; j < Dt.inst.dPetTest.unitList.Count; j++)
                {
                    if (Dt.inst.dPetTest.unitList[j].id == _list[i].id)
                    {
                        Dt.inst.dPetTest.unitList.Remove(Dt.inst.dPetTest.unitList[j]);
                        R3Count++;
                        if (R3Count >= tCount)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays the closing effect first. Only when it finishes does the base close run, after
        /// which the host removes this window, refreshes its initial view with false and drops its
        /// background.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinCont, () =>
            {
                base.CloseWin(_go);
                mRt.RemoveWinPetResolve();

                mRt.UpdateInitial(false);
                mRt.RemoveUBg();
            });
        }

    }
}
