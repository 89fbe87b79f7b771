/*
 * Builds and refreshes a full-screen window of limited-time activities: a left menu of up to five
 * activity buttons with red-dot badges, plus one content panel at a time for cumulative recharge,
 * cumulative consumption, daily recharge, recharge ranking or a discount shop. Init stores the
 * main view and the starting menu index. AddMainCont then builds the background, close button and
 * menu, and hands the index to ClickMenuFunc, which moves the highlight and calls UpdateActivity.
 * UpdateActivity removes every panel, then either draws a sale panel from Dt.inst.dSaleact or
 * sends an HTTP request; the public Add/Update methods draw the other panels from Dt.inst data.
 * The fields mClickIdx and mIdx hold the chosen menu entry and the chosen reward tier, and each
 * panel is refreshed by destroying its container and creating a new one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// 限时活动
    /// </summary>
    public class UWinShortTermActivity : UWin
    {
        /// <summary>
        /// Main view set in Init. It is passed to the activity requests and to the confirm callback
        /// of the shop, and CloseWin calls back into it.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Root of the whole window. The background, menu and every panel are created under it, so
        /// destroying it in AddMainCont removes all of them.
        /// </summary>
        RgContainer mShortTermActivityCont = null;   //限时活动总父级。
        RgContainer mActivityMenuCont = null;   //活动菜单父级。
        /// <summary>
        /// Red-dot layer, rebuilt by UpdateTipCont under mMask so the badges scroll together with
        /// the menu rows.
        /// </summary>
        RgContainer mTipCont = null;//小红点
        /// <summary>
        /// Scrolling mask that holds the menu rows. Its parent transform is the drag target given
        /// to each menu button.
        /// </summary>
        RgContainer mMask = null;//菜单栏。
        /// <summary>
        /// Top bar created by AddBg. UpdateActivity resizes it, so AddBg must run before the first
        /// UpdateActivity call.
        /// </summary>
        RgSprite tBgBar = null;
        /// <summary>
        /// Lower panel texture created by AddBg; SetBgActive toggles it together with tBgBar.
        /// </summary>
        RgTexture tBgTexture = null;
        /// <summary>
        /// Maps a menu type (0 to 4) to the highlight texture of that menu row. UpdateActivityMenu
        /// fills it and ClickMenuFunc reads it to move the highlight. It is cleared whenever the
        /// menu is rebuilt, so textures from an old menu are never toggled.
        /// </summary>
        Dictionary<int, RgTexture> mClickSprite = new Dictionary<int, RgTexture>();

        /// <summary>
        /// Menu type now shown, using the cases of the switch in UpdateActivityMenu: 0 cumulative
        /// recharge, 1 cumulative consumption, 2 daily recharge, 3 recharge ranking, 4 discount
        /// shop.
        /// </summary>
        int mClickIdx; //当前点击 活动菜单。
        //累计充值
        RgContainer mCumulativeRechargeCont = null;   //累计充值父级。
        /// <summary>
        /// Index into the current STs.ps list of the tier whose rewards and button are shown.
        /// SetClickActivity sets it, and so does a click on a tier tile. The recharge and
        /// consumption panels share this field.
        /// </summary>
        int mIdx; //当前点击 第几个档位。
        //累计消耗
        RgContainer mTotalConsumptionCont = null;
        //每日充值
        RgContainer mDailyPayCont = null;
        /// <summary>
        /// Daily recharge list, destroyed and rebuilt by UpdateDailyPayList under mDailyPayCont.
        /// </summary>
        RgContainer mDailyPayListCont = null;   //每日充值 列表
        //充值排行
        RgContainer mPaygoldrankCont = null;//充值排行
        //折扣商城
        RgContainer mDiscountshopCont = null;
        /// <summary>
        /// One stock label per shop item, in the same order as Dt.inst.dDiscountshop.ts.
        /// UpdateBuyNumLabel relies on label i belonging to ts[i].
        /// </summary>
        List<RgLabel> mDiscountshopList = new List<RgLabel>(); //折扣商城 数量
        /// <summary>
        /// Horizontal scrolling mask for the shop items, recreated by UpdatemDiscountshopList.
        /// </summary>
        RgContainer mDiscountshopMask = null;
        /// <summary>
        /// Gem counter shown above the shop, replaced by UpdateGemLable.
        /// </summary>
        RgContainer mGemDiscountshopCont = null;   //宝石

        /// <summary>
        /// Nothing is built here. Init has to be called before the window shows anything.
        /// </summary>
        public UWinShortTermActivity()
        {

        }
        /// <summary>
        /// 初始化。
        /// </summary>
        /// <param name="_uMain">主界面</param>
        /// <param name="_actionCode">打开 具体活动 界面协议 </param>
        public void Init(UMain _uMain, int _actionCode)
        {
            // mRt and mClickIdx must be set before AddMainCont runs. AddBg and UpdateActivityMenu
            // read mClickIdx, and the activity requests are sent through mRt.
            mRt = _uMain;
            mClickIdx = _actionCode;
            AddMainCont();
        }
        /// <summary>
        /// Pet portrait made by UWinTool.CreatPetPainted for the cumulative recharge panel.
        /// UpdateActivity hides it before it draws any panel.
        /// </summary>
        RgContainer mBgCont = null;   //宠物立绘

        /// <summary>
        /// 添加 总界面
        /// </summary>
        public void AddMainCont()
        {
            // Calling this again destroys the previous root and everything under it, so the window
            // is rebuilt from scratch.
            if (mShortTermActivityCont != null)
            {
                mShortTermActivityCont = (RgContainer)UtilG.Destory(mShortTermActivityCont);
            }
            mShortTermActivityCont = RgCreator.CreateContainer(this, "mShortTermActivityCont", 0, 0, 0);

            // AddBg has to run before ClickMenuFunc, because UpdateActivity resizes tBgBar. The
            // menu must exist before ClickMenuFunc too, so that the highlight map and the red-dot
            // layer are ready.
            AddBg();
            AddCloseBtn();

            //创建 活动 菜单
            UpdateActivityMenu();

            // On this first call the old index and the new index are the same, so the highlight
            // turned on while the menu was built stays on.
            ClickMenuFunc(mClickIdx);
        }

        /// <summary>
        /// 点击 左侧 活动菜单 按钮。
        /// </summary>
        /// <param name="_idx"></param>
        public void ClickMenuFunc(int _idx)
        {
            // The red dots are redrawn on every menu switch, so their counts come from the latest
            // Dt.inst.dCub data.
            UpdateTipCont();
            // Turns off the highlight of the previous entry and turns on the new one. A key is
            // missing when its activity is disabled, so each side is checked on its own.
            if (mClickSprite.Count != 0)
            {
                if (mClickSprite.ContainsKey(mClickIdx) && mClickSprite[mClickIdx] != null)
                {
                    mClickSprite[mClickIdx].active = false;
                }
                if (mClickSprite.ContainsKey(_idx) && mClickSprite[_idx] != null)
                {
                    mClickSprite[_idx].active = true;
                }
            }
            // mClickIdx is updated only after the old highlight is switched off, because that
            // lookup needs the previous value.
            mClickIdx = _idx;
            UpdateActivity(mClickIdx);
        }
        /// <summary>
        /// 添加背景
        /// </summary>
        void AddBg()
        {
            //全屏遮罩
            UtilUI.CreateColorCoverLayer(mShortTermActivityCont, 1);
            // The width is the app-space screen width plus 50. The height of 67 is the value
            // UpdateActivity restores for cases 0 and 1; cases 2 to 4 set it to 130.
            tBgBar = RgCreator.CreateSprite(mShortTermActivityCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 0f, 249f, 2, UIWidget.Pivot.Center);
            tBgBar.SetStyle(UIBasicSprite.Type.Sliced);
            tBgBar.SetWH(Cf.screenToAppWidth + 50, 67);
            tBgBar.SetColor(144);

            // The texture centre sits at y 228 - 432 = -204, below the bar at y 249.
            tBgTexture = RgCreator.CreateTexture(mShortTermActivityCont, "internalNGUI/Textures/panel_57", "panel_57", 0f, 228 - 432, 3, UIWidget.Pivot.Center);
            // Sliced with a border of 6 on the left and right only, so stretching to the screen
            // width keeps the side edges intact.
            tBgTexture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(6f, 0f, 6f, 0f));
            tBgTexture.SetWH(Cf.screenToAppWidth + 50, 552);
            // The ranking and shop panels start with the bar and texture hidden, which is the same
            // state UpdateActivity sets for cases 3 and 4.
            if (mClickIdx == 3 || mClickIdx == 4)
            {
                SetBgActive(false);
            }
        }
        /// <summary>
        /// With no argument it shows both background pieces; passing false hides both.
        /// </summary>
        void SetBgActive(bool _bool = true)
        {
            tBgBar.active = _bool;
            tBgTexture.active = _bool;
        }
        /// <summary>
        /// 关闭界面按钮
        /// </summary>
        void AddCloseBtn()
        {
            // The close button at (435, 280) on depth 10, above the background layers, calls
            // CloseWin.
            RgSprite tSprite = RgCreator.CreateSprite(mShortTermActivityCont, RdAtlas.Base_Base, RdSpr.Base_Base.close_btn, 435, 280, 10, UIWidget.Pivot.Center);
            UIEventListener tLis = tSprite.GetEventLis();
            // CloseWin is the override at the end of this class, so closing also notifies mRt and
            // moves the camera.
            tLis.onClick += CloseWin;
        }
        /// <summary>
        /// 创建 活动 菜单
        /// </summary>
        void UpdateActivityMenu()
        {
            // Rebuilding the menu destroys the old column, buttons and mask with it.
            if (mActivityMenuCont != null)
            {
                mActivityMenuCont = (RgContainer)UtilG.Destory(mActivityMenuCont);
            }
            // Cleared together with the rebuild, so the map only ever holds textures of the
            // current rows.
            mClickSprite.Clear();
            mActivityMenuCont = RgCreator.CreateContainer(mShortTermActivityCont, "mActivityMenuCont", 0, 0, 5);

            // Two sliced frames, 162x604 and 142x586, centred on the menu column at x -395.
            RgSprite tSprite1 = RgCreator.CreateSprite(mActivityMenuCont, RdAtlas.Base_Base, RdSpr.Base_Base.panel_box_3, -395f, 0, 0, UIWidget.Pivot.Center);
            tSprite1.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite1.SetWH(162, 604);

            RgSprite tSprite2 = RgCreator.CreateSprite(mActivityMenuCont, RdAtlas.Base_Base, RdSpr.Base_Base.panel_box_2, -395f, 0, 1, UIWidget.Pivot.Center);
            tSprite2.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite2.SetWH(142, 586);

            RgSprite tSprite3 = RgCreator.CreateSprite(mActivityMenuCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, -395f, 304, 2, UIWidget.Pivot.Center);
            // The same flag sprite is used at the top (rotated 270) and at the bottom (rotated 90,
            // at y -304), so both ends of the column get a cap.
            tSprite3.tf.eulerAngles = new Vector3(0, 0, 270);

            RgSprite tSprite4 = RgCreator.CreateSprite(mActivityMenuCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, -395f, -304, 2, UIWidget.Pivot.Center);
            tSprite4.tf.eulerAngles = new Vector3(0, 0, 90);

            // The old mask is destroyed and the returned value stored back before a new mask is
            // made over the menu column.
            mMask = (RgContainer)UtilG.Destory(mMask);
            mMask = UtilUI.CreateMask(mActivityMenuCont, new Vector3(-395f, 0, 0), new Vector4(0, 0, 200f, 576));

            //活动菜单 按钮
            string[] tTip15 = Dt.inst.dCub.tips.tip15.Split(',');
            // Each tip string is split on commas and only its first field is read. A nonzero first
            // field enables the activity. int.Parse throws FormatException when that field is not
            // an integer, an empty string included.
            string[] tTip16 = Dt.inst.dCub.tips.tip16.Split(',');
            string[] tTip24 = Dt.inst.dCub.tips.tip24.Split(',');
            string[] tTip26 = Dt.inst.dCub.tips.tip26.Split(',');
            string[] tTip27 = Dt.inst.dCub.tips.tip27.Split(',');

            // tAddTypeNum always equals tTypeList.Count. The list keeps the fixed order 0 to 4, so
            // enabled activities appear top to bottom in that order. Example: if only tip16 and
            // tip27 are nonzero, tTypeList is [1, 4] and two rows are built.
            int tAddTypeNum = 0;
            List<int> tTypeList = new List<int>();
            if (int.Parse(tTip15[0]) != 0)
            {
                tAddTypeNum++;
                tTypeList.Add(0);
            }
            if (int.Parse(tTip16[0]) != 0)
            {
                tAddTypeNum++;
                tTypeList.Add(1);
            }
            if (int.Parse(tTip24[0]) != 0)
            {
                tAddTypeNum++;
                tTypeList.Add(2);
            }

            if (int.Parse(tTip26[0]) != 0)
            {
                tAddTypeNum++;
                tTypeList.Add(3);
            }

            if (int.Parse(tTip27[0]) != 0)
            {
                tAddTypeNum++;
                tTypeList.Add(4);
            }
            // When no activity is enabled, the frame and mask stay but no buttons are made and
            // mClickSprite stays empty, so ClickMenuFunc skips the highlight step.
            if (tAddTypeNum == 0)
            {
                return;
            }

            for (int i = 0; i < tAddTypeNum; i++)
            {
                // Rows are 100 units apart starting at y 240, so row 0 is at 240, row 1 at 140 and
                // row 2 at 40.
                RgContainer tCont = RgCreator.CreateContainer(mMask, "tCont", 0, 240 - (i * 100), 3);
                RgTexture tTexture = RgCreator.CreateTexture(tCont, "externalNGUI/Textures/panel_54", "panel_54", 0f, 0f, 4, UIWidget.Pivot.Center);
                // Only the row whose type equals the current mClickIdx starts with its highlight
                // visible.
                if (mClickIdx == tTypeList[i])
                {
                    tTexture.active = true;

                }
                else
                {
                    tTexture.active = false;
                }
                // Dictionary.Add throws ArgumentException on a duplicate key; the check skips the
                // add in that case.
                if (!mClickSprite.ContainsKey(tTypeList[i]))
                {
                    mClickSprite.Add(tTypeList[i], tTexture);
                }
                string tLable = string.Empty;
                string tSprite = string.Empty;
                // tTypeList holds only the values 0 to 4, so every row falls into one of these
                // cases and gets a Lang text and a button sprite.
                switch (tTypeList[i])
                {
                    case 0://累计充值
                        tLable = Lang.inst().Get(2, 720);
                        tSprite = RdSpr.Base_Base.activity_btn_7;
                        break;
                    case 1://累计消费
                        tLable = Lang.inst().Get(2, 721);
                        tSprite = RdSpr.Base_Base.activity_btn_7;
                        break;
                    case 2://每日充值。
                        tLable = Lang.inst().Get(2, 7271);
                        tSprite = RdSpr.Base_Base.activity_btn_5;
                        break;
                    case 3://充值排行
                        tLable = Lang.inst().Get(2, 7274);
                        tSprite = RdSpr.Base_Base.activity_btn_7;
                        break;
                    case 4://折扣商城
                        tLable = Lang.inst().Get(2, 7275);
                        tSprite = RdSpr.Base_Base.activity_btn_4;
                        break;

                }

                RgLabel tLabel = RgCreator.CreateText(tCont, tLable, 0, 0, 20, 25, UIWidget.Pivot.Center);
                // Outline and yellow-to-orange gradient are applied to every menu label alike.
                tLabel.SetOutline(0x320503ff, 1.5f, 1.5f);
                tLabel.SetGradient(0xffff00ff, 0xeb8a00ff);

                RgSprite tBtnSprite = RgCreator.CreateSprite(tCont, RdAtlas.Base_Base, tSprite, 0f, 0, 2, UIWidget.Pivot.Center);
                // Dragging a button scrolls the menu vertically through the parent transform of
                // mMask, so the rows can be scrolled even though they are also click targets.
                tBtnSprite.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring);
                UIEventListener tLis = tBtnSprite.GetEventLis();
                // The menu type is stored as a boxed int, which ClickMenuBtn unboxes with a cast
                // to int.
                tLis.parameter = tTypeList[i];
                tLis.onClick += ClickMenuBtn;
            }
        }
        /// <summary>
        /// 点击 左侧 活动菜单 按钮。
        /// </summary>
        /// <param name="_go"></param>
        void ClickMenuBtn(GameObject _go)
        {
            // Reads back the menu type stored by UpdateActivityMenu. A repeated click on the entry
            // already shown returns early, so the panel is not rebuilt and no request is sent
            // again.
            int tIdx = (int)RgView.GetListener(_go).parameter;
            Debug.Log("ClickMenuBtn=================tIdx=======>>>" + tIdx);
            if (tIdx == mClickIdx)
            {
                return;
            }
            ClickMenuFunc(tIdx);
        }

        /// <summary>
        /// 更新 活动菜单 小红点
        /// </summary>
        public void UpdateTipCont()
        {
            // Does nothing until the menu exists. AddMainCont builds the menu first, so the first
            // ClickMenuFunc call draws the dots.
            if (mActivityMenuCont != null)
            {
                mTipCont = (RgContainer)UtilG.Destory(mTipCont);
                // Badges are created under mMask, the same scrolling parent as the menu rows.
                mTipCont = RgCreator.CreateContainer(mMask, "mTipCont", 0, 0, 0);

                string[] tTip15 = Dt.inst.dCub.tips.tip15.Split(',');
                string[] tTip16 = Dt.inst.dCub.tips.tip16.Split(',');
                string[] tTip24 = Dt.inst.dCub.tips.tip24.Split(',');
                string[] tTip26 = Dt.inst.dCub.tips.tip26.Split(',');
                string[] tTip27 = Dt.inst.dCub.tips.tip27.Split(',');

                // Uses the same five checks in the same order as UpdateActivityMenu, so badge i
                // lines up with menu row i. The values stored are the tip numbers 15, 16, 24, 26
                // and 27 that GetTipNum takes, not the menu types.
                List<int> tTipList = new List<int>();
                if (int.Parse(tTip15[0]) != 0)
                {
                    tTipList.Add(15);
                }
                if (int.Parse(tTip16[0]) != 0)
                {
                    tTipList.Add(16);
                }
                if (int.Parse(tTip24[0]) != 0)
                {
                    tTipList.Add(24);
                }
                if (int.Parse(tTip26[0]) != 0)
                {
                    tTipList.Add(26);
                }
                if (int.Parse(tTip27[0]) != 0)
                {
                    tTipList.Add(27);
                }
                for (int i = 0; i < tTipList.Count; i++)
                {
                    // Badge i sits at x 60 and y 260 - i*100, which is 20 units above the centre
                    // of row i at 240 - i*100. For example, row 1 is at 140 and its badge at 160.
                    UtilUI.CornerInfo(mTipCont, Dt.inst.dCub.GetTipNum(tTipList[i]), true, 3, 60f, 260 - i * 100, 18);
                }
            }
        }

        /// <summary>
        /// Removes all five panels and hides the portrait, then draws or requests the panel for
        /// _idx. Cases 0 and 1 draw at once when Dt.inst.dSaleact is loaded, and otherwise only
        /// send Http.saleact. Cases 2 to 4 always send a request and draw nothing here; their
        /// panels are built by AddDailyPayCont, AddPaygoldrankCont and AddDiscountshopCont from
        /// Dt.inst data. Any other value leaves the window with no panel.
        /// </summary>
        void UpdateActivity(int _idx)
        {

            // Every panel is removed first, whichever one was showing, so at most one panel is on
            // screen after the switch.
            RemoveCumulativeRechargeCont();
            RemoveTotalConsumptionContCont();
            RemoveDailyPayCont();
            RemovePaygoldrankCont();
            RemoveDiscountshopCont();
            RDSaleact.STs _sts = null;
            Debug.Log("_idx============================" + _idx);
            // The portrait belongs only to case 0, so it is hidden here and shown again below only
            // when that panel is drawn.
            if (mBgCont != null)
            {
                mBgCont.go.SetActive(false);
            }
            switch(_idx)
            {
                case 0:
                    SetBgActive(true);
                    // Both sale panels read Dt.inst.dSaleact: paycnt feeds case 0 and costcnt
                    // feeds case 1. Without it only the request is sent and no panel is drawn.
                    if(Dt.inst.dSaleact == null)
                    {
                        RgNetwork.SendHttp(mRt, Http.saleact, string.Empty);
                    }
                    else
                    {
                        // The portrait is shown before UpdateCumulativeRechargeCont destroys it
                        // and creates a new one.
                        if (mBgCont != null)
                        {
                            mBgCont.go.SetActive(true);
                        }
                        tBgBar.SetWH(Cf.screenToAppWidth + 50, 67);
                        _sts = Dt.inst.dSaleact.paycnt;
                        // SetClickActivity must run before the panel is drawn, because the panel
                        // indexes ps with mIdx.
                        SetClickActivity(_sts);
                        UpdateCumulativeRechargeCont(_sts);
                    }
                    break;
                case 1:
                    SetBgActive(true);
                    if (Dt.inst.dSaleact == null)
                    {
                        RgNetwork.SendHttp(mRt, Http.saleact, string.Empty);
                    }
                    else
                    {
                        tBgBar.SetWH(Cf.screenToAppWidth + 50, 67);
                        _sts = Dt.inst.dSaleact.costcnt;
                        SetClickActivity(_sts);
                        UpdateTotalConsumptionContCont(_sts);
                    }
                    break;
                case 2:
                    SetBgActive(true);
                    // The bar grows to 130 for cases 2 to 4 and goes back to 67 for cases 0 and 1.
                    tBgBar.SetWH(Cf.screenToAppWidth + 50, 130);
                    RgNetwork.SendHttp(mRt, Http.dailypay, string.Empty);//每日充值
                    break;
                case 3:
                    // Cases 3 and 4 hide the bar and texture but still resize the bar, so it has
                    // the right height if a later case shows it.
                    SetBgActive(false);
                    tBgBar.SetWH(Cf.screenToAppWidth + 50, 130);
                    RgNetwork.SendHttp(mRt, Http.paygoldrank, string.Empty);//充值排行
                    break;
                case 4:
                    SetBgActive(false);
                    tBgBar.SetWH(Cf.screenToAppWidth + 50, 130);
                    RgNetwork.SendHttp(mRt,Http.discountshop,string.Empty);//折扣商城
                    break;

            }
        }

        //累计充值
        #region  --------------------->>>累计充值

        /// <summary>
        /// 创建累计充值 背景
        /// </summary>
        /// <param name="_Sts"></param>
        public void UpdateCumulativeRechargeCont(RDSaleact.STs _Sts)
        {
            // Rebuilds the cumulative recharge panel from _Sts. It draws the date range, one tile
            // per tier with its threshold n, a progress bar, the total cnt and what is left to the
            // selected tier mIdx, that tier's rewards, and a recharge or claim button. A null _Sts
            // leaves the panel removed and draws nothing.
            if (mCumulativeRechargeCont != null)
            {
                mCumulativeRechargeCont = (RgContainer)UtilG.Destory(mCumulativeRechargeCont);
            }
            if (_Sts == null)
            {
                return;
            }
            mCumulativeRechargeCont = RgCreator.CreateContainer(mShortTermActivityCont, "mCumulativeRechargeCont", 0, 0, 0);

            // The portrait is recreated on every rebuild, including the rebuild done by a tile
            // click.
            mBgCont = UtilG.Destory(mBgCont);
            mBgCont = UWinTool.CreatPetPainted(this, 75, -86f, -1, 11, 2, true);

            RgContainer tContTim = RgCreator.CreateContainer(mCumulativeRechargeCont, "tContTim");

            RgSprite tSprite1 = RgCreator.CreateSprite( tContTim, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_11, -242, 243, 4, UIWidget.Pivot.Center);
            tSprite1.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite1.SetWH(150f, 35);

            RgLabel Lable1 = RgCreator.CreateText( tContTim, Lang.inst().Get(2, 620), -244, 245, 20, 25, UIWidget.Pivot.Center);
            Lable1.SetColor(0xfff799ff);

            // The date line is btime, then Lang text 722, then etime.
            RgLabel Lable = RgCreator.CreateText( tContTim, _Sts.btime + Lang.inst().Get(2, 722) + _Sts.etime, -131, 246, 20, 25, UIWidget.Pivot.Left);
            Lable.SetColor(0xffffffff);


            // After the loop, xiao holds the highest tier index whose threshold n is reached by
            // cnt, or -1 when none is reached. tBool makes only the first match found while
            // counting down stick.
            int tLen = _Sts.ps.Count;
            bool tBool = true;
            String tLevelStr = string.Empty;
            float xiao = -1;
            if (tLen != 0)
            {
                // Tiles are placed left to right at x -210 + 75*i but built from the last tier
                // down, so the first reached tier met in the loop is the highest one.
                for (int i = tLen - 1; i >= 0; i--)
                {
                    RgContainer tCont = RgCreator.CreateContainer( mCumulativeRechargeCont, "tCont", -210 + (75 * i), 12, 5);
                    RgSprite tSprite2 = RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, 0, 14, 2, UIWidget.Pivot.Center);
                    tSprite2.SetScale(0.7f);

                    string tNumStr = string.Empty;
                    tNumStr = _Sts.ps[i].n + "";
                    RgLabel Lable2 = RgCreator.CreateText(tCont, Rc.num, tNumStr, 0, -21, 20, 20, UIWidget.Pivot.Center);
                    Lable2.SetColor(0xffffffff);

                    RgSprite tSpriteArrow = RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_1, 0, -50, 2, UIWidget.Pivot.Center);
                    tSpriteArrow.tf.eulerAngles = new Vector3(0, 0, 90);
                    RgTexture tSelectMask = RgCreator.CreateTexture( tCont, "internalNGUI/Textures/Guide/guide_aperture", "guide_aperture", 0, 0, 1, UIWidget.Pivot.Center);
                    // The ring texture marks the selected tier; only the tile whose index equals
                    // mIdx shows it.
                    if (i == mIdx)
                    {
                        tSelectMask.active = true;
                    }
                    else
                    {
                        tSelectMask.active = false;
                    }
                    if (_Sts.ps[i].n <= _Sts.cnt && tBool)
                    {
                        tBool = false;
                        xiao = i;
                    }

                    // f == 1 is the value for which the button below gets the claim handler; such
                    // tiles also get a small badge reading 1.
                    if (_Sts.ps[i].f == 1)
                    {
                        RgSprite sprite = RgCreator.CreateSprite(tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_7, 22f, 32, 10, UIWidget.Pivot.Center);
                        RgLabel Ingot = RgCreator.CreateText(tCont, Rc.num, "1", 21, 33, 11, 20, UIWidget.Pivot.Center);
                        Ingot.SetColor(0xffffffff);

                    }

                    // This sprite covers the 90x140 tile and carries the click listener that
                    // selects the tier.
                    RgSprite tSprite = RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 0, -12, 5, UIWidget.Pivot.Center);
                    tSprite.SetStyle(UIBasicSprite.Type.Sliced);
                    tSprite.SetWH(90, 140);
                    tSprite.SetColor(1);
                    UIEventListener tLis = tSprite.GetEventLis(false, false);
                    tLis.parameter = i;
                    // Stores the tapped tier in mIdx and rebuilds the whole panel from
                    // Dt.inst.dSaleact.paycnt, so the ring, summary, rewards and button all follow
                    // the selection.
                    tLis.onClick += (_go) =>
                    {
                        int index = (int)RgView.GetListener(_go).parameter;
                        mIdx = index;
                        UpdateCumulativeRechargeCont(Dt.inst.dSaleact.paycnt);
                    };

                    // Reached tiers get flag_90 below them, and tiers not yet reached get flag_91.
                    if (_Sts.ps[i].n <= _Sts.cnt)
                    {
                        
                        RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_90, 0, -94, 10, UIWidget.Pivot.Center);
                    }
                    else
                    {
                        
                        RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_91, 0, -94, 10, UIWidget.Pivot.Center);
                    }
                }
            }
            RgContainer tContBar = RgCreator.CreateContainer(mCumulativeRechargeCont, "tContBar", 0, 0, 5);

            RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, -283, -82, 3, UIWidget.Pivot.Center);


            RgSprite tSprite4 = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, 440, -82, 3, UIWidget.Pivot.Center);
            tSprite4.tf.localEulerAngles = new Vector3(0, 180, 0);

            RgSprite Znzbj = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_94, -268, -82, 3, UIWidget.Pivot.Left);
            Znzbj.SetStyle(UIBasicSprite.Type.Sliced);
            Znzbj.SetWH(694, 25);

            RgSprite Rgzbj = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_92, -268, -82, 5, UIWidget.Pivot.Left);
            Rgzbj.SetStyle(UIBasicSprite.Type.Sliced);
            Rgzbj.SetWH(692, 25);

            RgSprite tSprite3 = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.panel_box_3, 80, -82, 1, UIWidget.Pivot.Center);
            tSprite3.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite3.SetWH(719, 50);

            // The fill bar has a left pivot at x -270, so its width aa measures progress from
            // there. Tile 0 sits at -210, 60 units to the right, and each further tile is 75 units
            // on.
            RgSprite Rgzbj2 = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_129, -270, -82, 4, UIWidget.Pivot.Left);
            Rgzbj2.SetStyle(UIBasicSprite.Type.Sliced);
            // The width is 695 once cnt reaches the last threshold. Otherwise it is 60 up to tile
            // 0 plus 75 for each step between tiles. Example with n = 100, 300, 600: cnt 50 gives
            // xiao -1 and a width of 60*50/100 = 30; cnt 400 gives xiao 1, ss 100, and 60 + 75 +
            // 75*100/300 = 160.
            float aa = 0;
            if (_Sts.cnt >= _Sts.ps[_Sts.ps.Count - 1].n)
            {
                aa = 695;
            }
            else
            {
                // ss is cnt minus the reached threshold. This branch runs only while cnt is below
                // the last threshold, so with thresholds rising in i the reached tier xiao is
                // never the last one, and xiao + 1 is a valid index.
                float ss = (xiao == -1) ? 0 : UtilG.Float(UtilG.Float(_Sts.cnt, 2) - UtilG.Float(_Sts.ps[UtilG.Int(xiao)].n, 2), 2);
                if (xiao == -1)
                {
                    aa = 60 * (UtilG.Float(_Sts.cnt, 2) / UtilG.Float(_Sts.ps[0].n, 2));
                }
                else
                {
                    aa = 60 + xiao * 75 + (75) * (ss / (UtilG.Float(_Sts.ps[UtilG.Int(xiao + 1)].n, 2) - UtilG.Float(_Sts.ps[UtilG.Int(xiao)].n, 2)));
                }

            }


            Rgzbj2.SetWH(aa, 27);

            RgContainer tContConsumption = RgCreator.CreateContainer(mCumulativeRechargeCont, "tContConsumption", 0, 0, 5);

            RgSprite tSprite5 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_7, 80, -214, 0, UIWidget.Pivot.Center);
            tSprite5.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite5.SetWH(754, 190);

            RgSprite tSprite6 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bar_2, 80, -180, 2, UIWidget.Pivot.Center);
            tSprite6.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite6.SetWH(3f, 737f);
            tSprite6.tf.localEulerAngles = new Vector3(0, 0, 90);

            RgLabel tLable2 = RgCreator.CreateText( tContConsumption, Lang.inst().Get(2, 723), -191, -157, 20, 20, UIWidget.Pivot.Center);
            tLable2.SetColor(0xffffffff);

            RgSprite tSprite7 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, -82, -157, 2, UIWidget.Pivot.Center);
            tSprite7.SetScale(0.7f);

            // The total cnt is shown as "x" plus the number, in green next to a gem icon.
            RgLabel tLable3 = RgCreator.CreateText( tContConsumption, Rc.num, "x" + _Sts.cnt, -57, -157, 20, 20, UIWidget.Pivot.Left);
            tLable3.SetColor(0x8fc31fff);


            // Shown only while the selected tier is not yet reached. It shows text 727, a gem icon
            // and the gap n - cnt; for example, a tier of 600 with cnt 400 shows x200.
            if (_Sts.ps[mIdx].n > _Sts.cnt)
            {
                RgLabel tLable4 = RgCreator.CreateText( tContConsumption, Lang.inst().Get(2, 727), 65, -157, 20, 20, UIWidget.Pivot.Center);
                tLable4.SetColor(0xffffffff);

                RgSprite tSprite8 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, 121, -157, 2, UIWidget.Pivot.Center);
                tSprite8.SetScale(0.7f);

                RgLabel tLable5 = RgCreator.CreateText( tContConsumption, Rc.num, "x" + (_Sts.ps[mIdx].n - _Sts.cnt), 150, -157, 20, 23, UIWidget.Pivot.Left);
                tLable5.SetColor(0x8fc31fff);
                tLable5.SetMaxWidthAndHeight(90, 25);

                RgLabel tLable6 = RgCreator.CreateText( tContConsumption, Lang.inst().Get(2, 725), 345, -157, 20, 20, UIWidget.Pivot.Center);
                tLable6.SetColor(0xffffffff);

            }
            int num = 0;


            RgContainer tMask = UtilUI.CreateMask(tContConsumption, new Vector3(-10f, -238, 0), new Vector4(0, 0, 548, 100f), 2);
            // info lists "id,count" pairs separated by ';'. Entries with fewer than two comma
            // fields are skipped, and num counts only placed icons, so a skipped entry leaves no
            // gap: icons sit at -220, -132, -44 and so on.
            tLevelStr = _Sts.ps[mIdx].info;
            string[] tLevel = tLevelStr.Split(';');
            if (tLevel.Length >= 1)
            {
                for (int i = 0; i < tLevel.Length; i++)
                {
                    string[] tInfo = tLevel[i].Split(',');
                    if (tInfo.Length > 1)
                    {
                        int iid = UtilG.ConvertToInt32(tInfo[0]);
                        int num2 = UtilG.ConvertToInt32(tInfo[1]);
                        RgContainer xx = ItemIcon(tMask, iid, num2, -220 + 88 * num, 0, 5, true);
                        // Each icon drags the reward strip horizontally through the parent of its
                        // mask.
                        xx.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);
                        num++;
                    }
                }
            }

            // The button sits at (350, -240). Below the threshold it opens the payment flow. Once
            // the tier is reached, f picks the state: 0 lays a second bg_3 tinted 96 over the
            // button and adds no handler; 1 adds the claim handler; 2 tints the button 196 and
            // shows the yilingqu text. Any other f keeps the lingqu text with no handler.
            if (_Sts.ps[mIdx].n > _Sts.cnt)
            {

                RgSprite tSpriteBarbg2 = RgCreator.CreateSprite(mCumulativeRechargeCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 350, -240, 7, UIWidget.Pivot.Center);
                RgCreator.CreateSprite(mCumulativeRechargeCont, RdAtlas.Base_Text, RdSpr.Base_Text.chongzhi_2, 350, -240, 8, UIWidget.Pivot.Center);
                UIEventListener labellis = tSpriteBarbg2.GetEventLis();
                labellis.onClick += OnClicktRechargeBtn;
            }
            else
            {
                RgSprite tSpriteBarbg2 = RgCreator.CreateSprite(mCumulativeRechargeCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 350, -240, 7, UIWidget.Pivot.Center);
                string tStateStr = "lingqu";
                if (_Sts.ps[mIdx].f == 0)
                {
                    RgSprite tSpriteBar = RgCreator.CreateSprite(mCumulativeRechargeCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 350, -240, 8, UIWidget.Pivot.Center);
                    tSpriteBar.SetColor(96);

                }
                else if (_Sts.ps[mIdx].f == 1)
                {
                    UIEventListener labellis = tSpriteBarbg2.GetEventLis();
                    // The pair is read back by position in OnClickReceiveBtn: element 0 is the
                    // tier, element 1 is its index.
                    labellis.parameter = new object[] { _Sts.ps[mIdx], mIdx };
                    labellis.onClick += OnClickReceiveBtn;
                }
                else if (_Sts.ps[mIdx].f == 2)
                {

                    tStateStr = "yilingqu";
                    tSpriteBarbg2.SetColor(196);
                }
                RgCreator.CreateSprite(mCumulativeRechargeCont, RdAtlas.Base_Text, tStateStr, 350, -240, 8, UIWidget.Pivot.Center);
            }
        }

        /// <summary>
        /// 点击充值
        /// </summary>
        void OnClicktRechargeBtn(GameObject _go)
        {
            // Starts the payment flow through TheSDK; this class does not redraw the panel
            // afterwards.
            TheSDK.instance.ZalvaliaPayAction();
        }
        /// <summary>
        /// 领取物品。
        /// </summary>
        void OnClickReceiveBtn(GameObject _go)
        {

            // Unpacks the pair stored on the claim button. The Http.action request carries key o14
            // and the tier's i, with the tier index as the last SendHttp argument.
            // UI.instance.uMain is passed here, not mRt.
            object[] tValue = (object[])RgView.GetListener(_go).parameter;
            int tIdx = (int)tValue[1];
            RDSaleact.PTs tPts = (RDSaleact.PTs)tValue[0];
            UtilG.Log("tPts.i =======================" + tPts.i);
            UtilG.Log("tIdx =======================" + tIdx);
            RgNetwork.SendHttp(UI.instance.uMain, Http.action, "&key=o14&a=" + tPts.i,tIdx);
        }

        /// <summary>
        /// Removes only the recharge panel. The portrait in mBgCont stays and is hidden by
        /// UpdateActivity.
        /// </summary>
        void RemoveCumulativeRechargeCont()
        {
            if (mCumulativeRechargeCont != null)
            {
                mCumulativeRechargeCont = (RgContainer)UtilG.Destory(mCumulativeRechargeCont);
            }
        }
        #endregion

        #region  -------------------------->>>累计消耗。

        /// <summary>
        /// 累计消耗界面
        /// </summary>
        /// <param name="_Sts"></param>
        public void UpdateTotalConsumptionContCont(RDSaleact.STs _Sts)
        {
            // Same layout and tier rules as UpdateCumulativeRechargeCont, fed from costcnt. It
            // adds a fixed picture instead of the pet portrait, uses text 726 for the total,
            // claims with key o15 through OnClickReceiveBtnTwo, and its tile clicks rebuild from
            // Dt.inst.dSaleact.costcnt. A null _Sts leaves the panel removed.
            if (mTotalConsumptionCont != null)
            {
                mTotalConsumptionCont = (RgContainer)UtilG.Destory(mTotalConsumptionCont);
            }
            if (_Sts == null)
            {
                return;
            }
            mTotalConsumptionCont = RgCreator.CreateContainer(mShortTermActivityCont, "mTotalConsumptionCont", 0, 0, 0);

            //主界面美女
            RgCreator.CreateTexture(mTotalConsumptionCont, "externalNGUI/Textures/activity_picture_5"
                , "activity_picture_5", 91, 243, 1, UIWidget.Pivot.Center);

            RgContainer tContTim = RgCreator.CreateContainer(mTotalConsumptionCont, "tContTim");

            RgSprite tSprite1 = RgCreator.CreateSprite( tContTim, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_11, -244, 243, 4, UIWidget.Pivot.Center);
            tSprite1.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite1.SetWH(150f, 35);

            RgLabel Lable1 = RgCreator.CreateText( tContTim, Lang.inst().Get(2, 620), -244, 245, 20, 25, UIWidget.Pivot.Center);
            Lable1.SetColor(0xfff799ff);

            RgLabel Lable = RgCreator.CreateText( tContTim, _Sts.btime + Lang.inst().Get(2, 722) + _Sts.etime, -131, 246, 20, 25, UIWidget.Pivot.Left);
            Lable.SetColor(0xffffffff);


            // xiao follows the same rule as in the recharge panel: the highest reached tier, or -1
            // when none is reached.
            int tLen = _Sts.ps.Count;
            bool tBool = true;
            String tLevelStr = string.Empty;
            float xiao = -1;
            if (tLen != 0)
            {
                for (int i = tLen - 1; i >= 0; i--)
                {
                    RgContainer tCont = RgCreator.CreateContainer( mTotalConsumptionCont, "tCont", -210 + (75 * i), 12, 5);
                    RgSprite tSprite2 = RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, 0, 14, 2, UIWidget.Pivot.Center);
                    tSprite2.SetScale(0.7f);

                    string tNumStr = string.Empty;
                    tNumStr = _Sts.ps[i].n + "";
                    RgLabel Lable2 = RgCreator.CreateText(tCont, Rc.num, tNumStr, 0, -21, 20, 20, UIWidget.Pivot.Center);
                    Lable2.SetColor(0xffffffff);

                    RgSprite tSpriteArrow = RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_1, 0, -50, 2, UIWidget.Pivot.Center);
                    tSpriteArrow.tf.eulerAngles = new Vector3(0, 0, 90);
                    RgTexture tSelectMask = RgCreator.CreateTexture( tCont, "internalNGUI/Textures/Guide/guide_aperture", "guide_aperture", 0, 0, 1, UIWidget.Pivot.Center);
                    if (i == mIdx)
                    {
                        tSelectMask.active = true;
                    }
                    else
                    {
                        tSelectMask.active = false;
                    }
                    if (_Sts.ps[i].n <= _Sts.cnt && tBool)
                    {
                        tBool = false;
                        xiao = i;
                    }

                    if (_Sts.ps[i].f == 1)
                    {
                        RgSprite sprite = RgCreator.CreateSprite(tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_7, 22f, 32, 10, UIWidget.Pivot.Center);
                        RgLabel Ingot = RgCreator.CreateText(tCont, Rc.num, "1", 21, 33, 11, 20, UIWidget.Pivot.Center);
                        Ingot.SetColor(0xffffffff);

                    }

                    RgSprite tSprite = RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 0, -12, 5, UIWidget.Pivot.Center);
                    tSprite.SetStyle(UIBasicSprite.Type.Sliced);
                    tSprite.SetWH(90, 140);
                    tSprite.SetColor(1);
                    UIEventListener tLis = tSprite.GetEventLis(false, false);
                    tLis.parameter = i;
                    tLis.onClick += (_go) =>
                    {
                        int index = (int)RgView.GetListener(_go).parameter;
                        mIdx = index;
                        // Rebuilds from costcnt, so a tile click here never switches to the
                        // recharge data.
                        UpdateTotalConsumptionContCont(Dt.inst.dSaleact.costcnt);
                    };

                    if (_Sts.ps[i].n <= _Sts.cnt)
                    {
                        
                        RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_90, 0, -94, 10, UIWidget.Pivot.Center);
                    }
                    else
                    {
                        
                        RgCreator.CreateSprite( tCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_91, 0, -94, 10, UIWidget.Pivot.Center);
                    }
                }
            }

            RgContainer tContBar = RgCreator.CreateContainer(mTotalConsumptionCont, "tContBar", 0, 0, 5);

            RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, -283, -82, 3, UIWidget.Pivot.Center);


            RgSprite tSprite4 = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, 440, -82, 3, UIWidget.Pivot.Center);
            tSprite4.tf.localEulerAngles = new Vector3(0, 180, 0);

            RgSprite Znzbj = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_94, -268, -82, 3, UIWidget.Pivot.Left);
            Znzbj.SetStyle(UIBasicSprite.Type.Sliced);
            Znzbj.SetWH(694, 25);

            RgSprite Rgzbj = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_92, -268, -82, 5, UIWidget.Pivot.Left);
            Rgzbj.SetStyle(UIBasicSprite.Type.Sliced);
            Rgzbj.SetWH(692, 25);

            RgSprite tSprite3 = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.panel_box_3, 80, -82, 1, UIWidget.Pivot.Center);
            tSprite3.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite3.SetWH(719, 50);

            RgSprite Rgzbj2 = RgCreator.CreateSprite(tContBar, RdAtlas.Base_Base, RdSpr.Base_Base.flag_129, -270, -82, 4, UIWidget.Pivot.Left);
            Rgzbj2.SetStyle(UIBasicSprite.Type.Sliced);
            float aa = 0;
            // Same width formula as the recharge bar. For example, n = 200, 500 with cnt 350 gives
            // xiao 0, ss 150, and a width of 60 + 0 + 75*150/300 = 97.5.
            if (_Sts.cnt >= _Sts.ps[_Sts.ps.Count - 1].n)
            {
                aa = 695;
            }
            else
            {
                float ss = (xiao == -1) ? 0 : UtilG.Float(UtilG.Float(_Sts.cnt, 2) - UtilG.Float(_Sts.ps[UtilG.Int(xiao)].n, 2), 2);
                if (xiao == -1)
                {
                    aa = 60 * (UtilG.Float(_Sts.cnt, 2) / UtilG.Float(_Sts.ps[0].n, 2));
                }
                else
                {
                    aa = 60 + xiao * 75 + (75) * (ss / (UtilG.Float(_Sts.ps[UtilG.Int(xiao + 1)].n, 2) - UtilG.Float(_Sts.ps[UtilG.Int(xiao)].n, 2)));
                }

            }


            Rgzbj2.SetWH(aa, 27);

            RgContainer tContConsumption = RgCreator.CreateContainer(mTotalConsumptionCont, "tContConsumption", 0, 0, 5);

            RgSprite tSprite5 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_7, 80, -214, 0, UIWidget.Pivot.Center);
            tSprite5.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite5.SetWH(754, 190);

            RgSprite tSprite6 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bar_2, 80, -180, 2, UIWidget.Pivot.Center);
            tSprite6.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite6.SetWH(3f, 737f);
            tSprite6.tf.localEulerAngles = new Vector3(0, 0, 90);

            RgLabel tLable2 = RgCreator.CreateText( tContConsumption, Lang.inst().Get(2, 726), -199, -157, 20, 20, UIWidget.Pivot.Center);
            tLable2.SetColor(0xffffffff);

            RgSprite tSprite7 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, -85, -157, 2, UIWidget.Pivot.Center);
            tSprite7.SetScale(0.7f);

            // The consumed total cnt, shown beside the gem icon like the recharge total.
            RgLabel tLable3 = RgCreator.CreateText( tContConsumption, Rc.num, "x" + _Sts.cnt, -59, -157, 20, 23, UIWidget.Pivot.Left);
            tLable3.SetColor(0x8fc31fff);

            if (_Sts.ps[mIdx].n > _Sts.cnt)
            {
                RgLabel tLable4 = RgCreator.CreateText( tContConsumption, Lang.inst().Get(2, 727), 60, -157, 20, 20, UIWidget.Pivot.Center);
                tLable4.SetColor(0xffffffff);

                RgSprite tSprite8 = RgCreator.CreateSprite( tContConsumption, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, 113, -157, 2, UIWidget.Pivot.Center);
                tSprite8.SetScale(0.7f);

                RgLabel tLable5 = RgCreator.CreateText( tContConsumption, Rc.num, "x" + (_Sts.ps[mIdx].n - _Sts.cnt), 140, -157, 20, 23, UIWidget.Pivot.Left);
                tLable5.SetColor(0x8fc31fff);
                tLable5.SetMaxWidthAndHeight(90, 25);

                RgLabel tLable6 = RgCreator.CreateText( tContConsumption, Lang.inst().Get(2, 725), 343, -157, 20, 20, UIWidget.Pivot.Center);
                tLable6.SetColor(0xffffffff);

            }

            int num = 0;


            RgContainer tMask = UtilUI.CreateMask(tContConsumption, new Vector3(-10f, -238, 0), new Vector4(0, 0, 548, 100f), 2);
            tLevelStr = _Sts.ps[mIdx].info;
            string[] tLevel = tLevelStr.Split(';');
            if (tLevel.Length >= 1)
            {
                for (int i = 0; i < tLevel.Length; i++)
                {
                    string[] tInfo = tLevel[i].Split(',');
                    if (tInfo.Length > 1)
                    {
                        int iid = UtilG.ConvertToInt32(tInfo[0]);
                        int num2 = UtilG.ConvertToInt32(tInfo[1]);
                        // _isbool keeps its default of true, so frames and counts are drawn as in
                        // the recharge panel.
                        RgContainer xx = ItemIcon(tMask, iid, num2, -220 + 88 * num, 0, 5);
                        xx.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);
                        num++;
                    }
                }
            }

            if (_Sts.ps[mIdx].n > _Sts.cnt)
            {

                RgSprite tSpriteBarbg2 = RgCreator.CreateSprite(mTotalConsumptionCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 350, -240, 7, UIWidget.Pivot.Center);
                RgCreator.CreateSprite( mTotalConsumptionCont, RdAtlas.Base_Text, RdSpr.Base_Text.chongzhi_2, 350, -240, 8, UIWidget.Pivot.Center);
                UIEventListener labellis = tSpriteBarbg2.GetEventLis();
                // Below the threshold the button opens the same payment flow as the recharge
                // panel.
                labellis.onClick += OnClicktRechargeBtnTwo;
            }
            else
            {
                RgSprite tSpriteBarbg2 = RgCreator.CreateSprite(mTotalConsumptionCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 350, -240, 7, UIWidget.Pivot.Center);
                string tStateStr = "lingqu";
                if (_Sts.ps[mIdx].f == 0)
                {
                    RgSprite tSpriteBar = RgCreator.CreateSprite(mTotalConsumptionCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 350, -240, 8, UIWidget.Pivot.Center);
                    tSpriteBar.SetColor(96);

                }
                else if (_Sts.ps[mIdx].f == 1)
                {
                    UIEventListener labellis = tSpriteBarbg2.GetEventLis();
                    // Stores the same tier-and-index pair that OnClickReceiveBtnTwo unpacks by
                    // position.
                    object[] tValue = new object[] { _Sts.ps[mIdx], mIdx };
                    labellis.parameter = tValue;
                    labellis.onClick += OnClickReceiveBtnTwo;
                }
                else if (_Sts.ps[mIdx].f == 2)
                {

                    tStateStr = "yilingqu";
                    tSpriteBarbg2.SetColor(196);
                }
                RgCreator.CreateSprite(mTotalConsumptionCont, RdAtlas.Base_Text, tStateStr, 350, -240, 8, UIWidget.Pivot.Center);
            }



        }
        /// <summary>
        /// 点击充值
        /// </summary>
        void OnClicktRechargeBtnTwo(GameObject _go)
        {
            TheSDK.instance.ZalvaliaPayAction();
        }

        /// <summary>
        /// 领取物品。
        /// </summary>
        void OnClickReceiveBtnTwo(GameObject _go)
        {

            // Unpacks the tier and index the same way as OnClickReceiveBtn, but the request
            // carries key o15.
            object[] tValue = (object[])RgView.GetListener(_go).parameter;
            int tIdx = (int)tValue[1];
            RDSaleact.PTs tPts = (RDSaleact.PTs)tValue[0];
            UtilG.Log("tPts.i =======================" + tPts.i);
            UtilG.Log("tIdx =======================" + tIdx);

            RgNetwork.SendHttp(UI.instance.uMain, Http.action, "&key=o15&a=" + tPts.i, tIdx);
        }

        void RemoveTotalConsumptionContCont()
        {
            if (mTotalConsumptionCont != null)
            {
                mTotalConsumptionCont = (RgContainer)UtilG.Destory(mTotalConsumptionCont);
            }
        }

        #endregion

        #region ----------------------------->>>>>>每日充值

        //每日充值。
        public void AddDailyPayCont()
        {


            // Builds the daily recharge panel from Dt.inst.dDailypay: a picture, the date range, a
            // second header with text 622 showing ts[0].m through text 7273, and the list. The
            // date label reads dDailypay.btime before the null check below, so the data must be
            // set before this runs. The list is drawn only when ts is not empty.
            if (mDailyPayCont != null)
            {
                mDailyPayCont = (RgContainer)UtilG.Destory(mDailyPayCont);
            }
            mDailyPayCont = RgCreator.CreateContainer(mShortTermActivityCont, "mDailyPayCont", 0, 0, 0);


            //主界面美女
            RgCreator.CreateTexture(mDailyPayCont, "externalNGUI/Textures/activity_picture_2", "activity_picture_2", 91, 243, 1, UIWidget.Pivot.Center);
            RgContainer tContTim = RgCreator.CreateContainer(mDailyPayCont, "tContTim");

            RgSprite tSprite1 = RgCreator.CreateSprite(tContTim, "externalNGUI/Atlas/Base/Base", "panel_bg_11", -242, 270, 4, UIWidget.Pivot.Center);
            tSprite1.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite1.SetWH(150f, 35);

            RgLabel Lable1 = RgCreator.CreateText(tContTim, Lang.inst().Get(2, 620), -244, 270, 20, 25, UIWidget.Pivot.Center);
            Lable1.SetColor(0xfff799ff);

            RgLabel Lable = RgCreator.CreateText(tContTim, Dt.inst.dDailypay.btime + Lang.inst().Get(2, 722) + Dt.inst.dDailypay.etime, -131, 270, 20, 25, UIWidget.Pivot.Left);
            Lable.SetColor(0xffffffff);

            RgSprite tSprite2 = RgCreator.CreateSprite(tContTim, "externalNGUI/Atlas/Base/Base", "panel_bg_11", -244, 210, 4, UIWidget.Pivot.Center);
            tSprite2.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite2.SetWH(150f, 35);

            RgLabel Lable2 = RgCreator.CreateText(tContTim, Lang.inst().Get(2, 622), -244, 210, 20, 25, UIWidget.Pivot.Center);
            Lable2.SetColor(0xf39800ff);

            if (Dt.inst.dDailypay != null && Dt.inst.dDailypay.ts.Count > 0)
            {
                RgLabel Lable3 = RgCreator.CreateText(tContTim, Lang.inst().Get(2, 7273, Dt.inst.dDailypay.ts[0].m + ""), -144, 210, 20, 20, UIWidget.Pivot.Left);
                Lable3.SetColor(0xffffffff);

                UpdateDailyPayList();
            }
        }

        //更新每日充值 列表
        public void UpdateDailyPayList()
        {

            // The previous list is destroyed first, so this method can be called again to refresh
            // the rows in place.
            mDailyPayListCont = (RgContainer)UtilG.Destory(mDailyPayListCont);
            mDailyPayListCont = RgCreator.CreateContainer(mDailyPayCont, "mDailyPayListCont");

            RgContainer tMask = UtilUI.CreateMask(mDailyPayListCont, new Vector3(90, -120, 0), new Vector4(0f, 0f, 800f, 360f), 2);
            for (int i = 0; i < Dt.inst.dDailypay.ts.Count; i++)
            {
                // Rows are 170 apart starting at y 90 (90, -80, -250, and so on), and each
                // 168-high background leaves a 2-unit gap.
                RgContainer tItemCont = RgCreator.CreateContainer(tMask, "tItemCont", -10f, 90 - (i * 170));
                RgSprite tSprite1 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 0, UIWidget.Pivot.Center);
                tSprite1.SetStyle(UIBasicSprite.Type.Sliced);
                tSprite1.SetWH(754, 168);
                tSprite1.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring);

                // The row label passes i + 1, so rows are numbered from 1.
                RgLabel Lable1 = RgCreator.CreateText(tItemCont, Lang.inst().Get(2, 7272, (i + 1) + ""), -330, 50, 20, 25, UIWidget.Pivot.Left);


                RgSprite tSprite2 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 0, 30, 2, UIWidget.Pivot.Center);
                tSprite2.SetStyle(UIBasicSprite.Type.Sliced);
                tSprite2.SetWH(3f, 737f);
                tSprite2.tf.localEulerAngles = new Vector3(0, 0, 90);
                // c is read like the sale rewards, as "id,count" pairs separated by ';'. Here the
                // x position uses j, so a skipped entry leaves an empty slot, unlike the sale
                // panels.
                string[] gifSs = Dt.inst.dDailypay.ts[i].c.Split(';');
                if (gifSs.Length >= 1)
                {
                    for (int j = 0; j < gifSs.Length; j++)
                    {
                        string[] tInfo = gifSs[j].Split(',');
                        if (tInfo.Length > 1)
                        {
                            int iid = UtilG.ConvertToInt32(tInfo[0]);
                            int num2 = UtilG.ConvertToInt32(tInfo[1]);
                            RgContainer xx = ItemIcon(tItemCont, iid, num2, -290+(88*j), -20, 5);
                        }
                    }
                }

              // f picks the row button: 0 opens the payment flow, 1 claims the reward with the
              // row's d value, and 2 shows yilingqu on a button tinted 196. Any other value gets
              // no button.
              if (Dt.inst.dDailypay.ts[i].f == 0)
                {

                    RgSprite tSpriteBarbg2 = RgCreator.CreateSprite(tItemCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 270, -20, 7, UIWidget.Pivot.Center);
                    RgCreator.CreateSprite(tItemCont, RdAtlas.Base_Text, RdSpr.Base_Text.chongzhi_2, 270, -20, 8, UIWidget.Pivot.Center);
                    UIEventListener labellis = tSpriteBarbg2.GetEventLis();
                    labellis.onClick += OnClicktRechargeBtnTwo;

                }
                else if (Dt.inst.dDailypay.ts[i].f == 1)
                {
                    RgSprite tSpriteBarbg2 = RgCreator.CreateSprite(tItemCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 270, -20, 7, UIWidget.Pivot.Center);

                    RgCreator.CreateSprite(tItemCont, RdAtlas.Base_Text, RdSpr.Base_Text.lingqu, 270, -20, 8, UIWidget.Pivot.Center);
                    UIEventListener labellis = tSpriteBarbg2.GetEventLis();
                    labellis.parameter = Dt.inst.dDailypay.ts[i].d;
                    labellis.onClick += GetDailyPayAward;

                }
                else if (Dt.inst.dDailypay.ts[i].f == 2)
                {

                    RgSprite tSpriteBarbg2 = RgCreator.CreateSprite(tItemCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 270, -20, 7, UIWidget.Pivot.Center);

                    RgCreator.CreateSprite(tItemCont, RdAtlas.Base_Text, RdSpr.Base_Text.yilingqu, 270, -20, 8, UIWidget.Pivot.Center);
                    tSpriteBarbg2.SetColor(196);

                }
            }
        }

        /// <summary>
        /// 每日充值 领取 方法。
        /// </summary>
        /// <param name="_go"></param>
        void GetDailyPayAward(GameObject _go)
        {
            // Unboxes the d value stored on the row button and sends key o17 with it, passing 1 as
            // the last SendHttp argument.
            int idx = (int)RgView.GetListener(_go).parameter;
            RgNetwork.SendHttp(UI.instance.uMain, Http.action, "&key=o17&a=" + idx, 1);
        }
        /// <summary>
        /// Removes only the daily panel. mDailyPayListCont lives inside it and goes with it.
        /// </summary>
        void RemoveDailyPayCont()
        {
            if (mDailyPayCont != null)
            {
                Debug.Log("ccccccccccccccccccccccccccc");
                mDailyPayCont = (RgContainer)UtilG.Destory(mDailyPayCont);
            }
        }
        #endregion
        #region 充值排行
        /// <summary>
        /// Builds the ranking panel from Dt.inst.dPaygoldrank: three background blocks, the dates
        /// and description, a scrolling rank list on the left, the player's own row when the player
        /// is not in the list, and a scrolling reward table on the right with a pay button.
        /// </summary>
        public void AddPaygoldrankCont()
        {

            if (mPaygoldrankCont != null)
            {
                mPaygoldrankCont = (RgContainer)UtilG.Destory(mPaygoldrankCont);
            }
            mPaygoldrankCont = RgCreator.CreateContainer(mShortTermActivityCont, "mPaygoldrankCont", 0, 0, 0);
            #region 领取活动每日奖励排行榜日期区域
            RgSprite tSprite1 = RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 78, 184, 2, UIWidget.Pivot.Center);
            tSprite1.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite1.SetWH(780, 124);
            tSprite1.SetColor(238);
            #endregion
            //排行榜奖励区域
            RgSprite tSprite = RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, -137f, -99f, 2, UIWidget.Pivot.Center);
            tSprite.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite.SetWH(344, 424);
            tSprite.SetColor(238);
            //排行榜参与人员和充值金额显示区域
            RgSprite tSprite3 = RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 255f, -99f, 2, UIWidget.Pivot.Center);
            tSprite3.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite3.SetWH(426, 424);
            tSprite3.SetColor(238);

            #region 起止日期区域
            RgContainer dateCont = RgCreator.CreateContainer(mPaygoldrankCont, "tContTim", -23, 56);
            //开始日期
            RgSprite ksrqSprite = RgCreator.CreateSprite(dateCont, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_11, -230, 167, 4, UIWidget.Pivot.Center);
            ksrqSprite.SetStyle(UIBasicSprite.Type.Sliced);
            ksrqSprite.SetWH(92, 28);
            RgLabel ksrqLabel = RgCreator.CreateText(dateCont, Lang.inst().Get(2, 620), -230, 167, 20, 21, UIWidget.Pivot.Center);
            ksrqLabel.SetColor(0xfff799ff);

            RgLabel ksrqLabel2 = RgCreator.CreateText(dateCont, Dt.inst.dPaygoldrank.btime + Lang.inst().Get(2, 722) + Dt.inst.dPaygoldrank.etime, -170, 167, 20, 20, UIWidget.Pivot.Left);
            ksrqLabel2.SetColor(0xffffffff);

            RgSprite jzrqSprite = RgCreator.CreateSprite(dateCont, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_11, -230, 133, 4, UIWidget.Pivot.Center);
            jzrqSprite.SetStyle(UIBasicSprite.Type.Sliced);
            jzrqSprite.SetWH(92, 28);
            RgLabel jzrqLabel = RgCreator.CreateText(dateCont, Lang.inst().Get(2, 622), -230, 133, 20, 21, UIWidget.Pivot.Center);
            jzrqLabel.SetColor(0xf39800ff);

            // The description is top-left aligned and limited to 650 units wide and 3 lines, so
            // long text wraps instead of running under the panels.
            RgLabel jzrqLabel2 = RgCreator.CreateText(dateCont, Dt.inst.dPaygoldrank.des, -170, 143, 20, 20, UIWidget.Pivot.TopLeft);
            jzrqLabel2.SetColor(0xffffffff);
            jzrqLabel2.SetMaxWidth(650);
            jzrqLabel2.SetMaxLines(3);
            jzrqLabel2.SetSpacling(0, 5);
            #endregion

            // This local named mMask hides the menu's mMask field inside this method; the field is
            // left untouched.
            RgContainer mMask = UtilUI.CreateMask(mPaygoldrankCont, new Vector3(0, 0, 0), new Vector4(-137, -99, 342, 344), 4);
            int dataLength = Dt.inst.dPaygoldrank.ts.Count;
            RgSprite tSpriteWhite = RgCreator.CreateSprite(mMask, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, -137, 73, 1, UIWidget.Pivot.Top);
            tSpriteWhite.SetStyle(UIBasicSprite.Type.Sliced);
            tSpriteWhite.SetColor(1);
            // The drag area is 344 high for up to 10 rows and grows by 35 per extra row, matching
            // the 35-unit row spacing. For example, 14 rows give 344 + 4*35 = 484.
            if (dataLength <= 10)
            {
                tSpriteWhite.SetWH(342, 344);
            }
            else
            {
                tSpriteWhite.SetWH(342, 344 + (dataLength - 10) * 35);
            }
            tSpriteWhite.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring);

            RgLabel Lable = RgCreator.CreateText(mPaygoldrankCont, Lang.inst().Get(2, 66), -281, 92, 20, 21, UIWidget.Pivot.Center);
            Lable.SetColor(0xffffffff);
            RgLabel Lable2 = RgCreator.CreateText(mPaygoldrankCont, Lang.inst().Get(2, 67), -181, 92, 20, 21, UIWidget.Pivot.Center);
            Lable2.SetColor(0xffffffff);
            RgLabel Lable3 = RgCreator.CreateText(mPaygoldrankCont, Lang.inst().Get(2, 7276), -43, 92, 20, 21, UIWidget.Pivot.Center);
            Lable3.SetColor(0xffffffff);
            for (int i = 0; i < dataLength; i++)
            {
                DNetPaygoldrank.Ts t = Dt.inst.dPaygoldrank.ts[i];
                // Rank rows are placed at y 60 - 35*i under the mask.
                RgContainer tItemCont = RgCreator.CreateContainer(mMask, "tItem", 0, 60 - (35 * i));
                RgLabel Label = null;
                RgLabel Label2 = null;
                RgLabel Label3 = null;
                // The row whose rank t.i equals the player's myrank is drawn in orange.
                if (Dt.inst.dPaygoldrank.myrank == t.i)
                {
                    Label = RgCreator.CreateText(tItemCont, t.i.ToString(), -281, 0, 20, 18, UIWidget.Pivot.Center);
                    Label.SetColor(0xf39800ff);
                    Label2 = RgCreator.CreateText(tItemCont, t.n, -181, 0, 20, 18, UIWidget.Pivot.Center);
                    Label2.SetColor(0xf39800ff);
                    Label3 = RgCreator.CreateText(tItemCont, t.cnt, -43, 0, 20, 18, UIWidget.Pivot.Center);
                    Label3.SetColor(0xf39800ff);
                }
                else
                {
                    Label = RgCreator.CreateText(tItemCont, t.i.ToString(), -281, 0, 20, 18, UIWidget.Pivot.Center);
                    Label2 = RgCreator.CreateText(tItemCont, t.n, -181, 0, 20, 18, UIWidget.Pivot.Center);
                    Label3 = RgCreator.CreateText(tItemCont, t.cnt, -43, 0, 20, 18, UIWidget.Pivot.Center);
                }
            }
            //显示自己的排名和名字。
            if (Dt.inst.dPaygoldrank.myrank == 0)
            {
                // myrank 0 adds a row with text 7277, the player's name and text 7278. A myrank
                // above 10 adds a row with that rank, the name and mypay. For 1 to 10 no extra row
                // is made, and only the orange list row marks the player. The extra row sits at y
                // -290, below the list.
                RgContainer tItemCont = RgCreator.CreateContainer(mPaygoldrankCont, "tItem", 0, -290);
                RgLabel Label = RgCreator.CreateText(tItemCont, Lang.inst().Get(2, 7277), -281, 0, 20, 18, UIWidget.Pivot.Center);
                Label.SetColor(0xf39800ff);
                RgLabel Label2 = RgCreator.CreateText(tItemCont, Dt.inst.dCub.n, -181, 0, 20, 18, UIWidget.Pivot.Center);
                Label2.SetColor(0xf39800ff);
                RgLabel Label3 = RgCreator.CreateText(tItemCont, Lang.inst().Get(2, 7278), -43, 0, 20, 18, UIWidget.Pivot.Center);
                Label3.SetColor(0xf39800ff);
            }
            else if (Dt.inst.dPaygoldrank.myrank > 10)
            {
                RgContainer tItemCont = RgCreator.CreateContainer(mPaygoldrankCont, "tItem", 0, -290);
                RgLabel Label = RgCreator.CreateText(tItemCont, Dt.inst.dPaygoldrank.myrank.ToString(), -281, 0, 20, 18, UIWidget.Pivot.Center);
                Label.SetColor(0xf39800ff);
                RgLabel Label2 = RgCreator.CreateText(tItemCont, Dt.inst.dCub.n, -181, 0, 20, 18, UIWidget.Pivot.Center);
                Label2.SetColor(0xf39800ff);
                RgLabel Label3 = RgCreator.CreateText(tItemCont, Dt.inst.dPaygoldrank.mypay.ToString(), -43, 0, 20, 18, UIWidget.Pivot.Center);
                Label3.SetColor(0xf39800ff);
            }
            RgContainer mMask2 = UtilUI.CreateMask(mPaygoldrankCont, new Vector3(0, 0, 0), new Vector4(255, -134, 426, 350), 4);
            #region 奖励底板运用遮罩
            int aw = Dt.inst.dPaygoldrank.gs.Count;
            RgSprite tSpriteBaise = RgCreator.CreateSprite(mMask2, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 255, 41, 1, UIWidget.Pivot.Top);

            tSpriteBaise.SetStyle(UIBasicSprite.Type.Sliced);
            tSpriteBaise.SetColor(1);
            // The reward drag area is 350 high for up to 4 tiers and grows by 87 per extra tier,
            // matching the row spacing of -3 - 87*i. For example, 6 tiers give 350 + 2*87 = 524.
            if (aw <= 4)
            {
                tSpriteBaise.SetWH(426, 350);
            }
            else
            {
                tSpriteBaise.SetWH(426, 350 + (aw - 4) * 87);
            }

            tSpriteBaise.SetDragScroll(mMask2.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring);

            RgLabel rewardLabel = RgCreator.CreateText(mPaygoldrankCont, Lang.inst().Get(2, 7279), 138, 73, 20, 42, UIWidget.Pivot.Center);
            rewardLabel.SetColor(0xffff00ff);

            RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_30, 238, 76, 4, UIWidget.Pivot.Center);

            // The pay button calls ClickPayBtn, which starts the same payment flow as the other
            // panels.
            RgSprite tSprite2 = RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 358, 75, 7, UIWidget.Pivot.Center);
            tSprite2.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite2.SetWH(180, 66);
            UIEventListener tLis = tSprite2.GetEventLis();
            tLis.onClick += ClickPayBtn;
            RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Text, RdSpr.Base_Text.woyaochongzhi, 358, 75, 8, UIWidget.Pivot.Center);

            RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, 271, 75, 7, UIWidget.Pivot.Center);

            RgSprite tSprite5 = RgCreator.CreateSprite(mPaygoldrankCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_130, 445, 75, 7, UIWidget.Pivot.Center);
            tSprite5.tf.eulerAngles = new Vector3(0, 180, 0);

            for (int i = 0; i < aw; i++)
            {
                DNetPaygoldrank.Gs t = Dt.inst.dPaygoldrank.gs[i];
                RgContainer tbjCont = RgCreator.CreateContainer(mMask2, "tItem", 53, -3 - (87 * i), 3);

                // t.i holds either one rank or a "first,last" pair: "3" fills text 7280 with 3,
                // and "4,10" fills it with "4-10". Only the first two fields are used.
                if (!string.IsNullOrEmpty(t.i))
                {
                    string[] l = t.i.Split(',');
                    if (l.Length == 1)
                    {
                        RgLabel rewardLable = RgCreator.CreateText(tbjCont, Lang.inst().Get(2, 7280, l[0]), 0, 0, 20, 20, UIWidget.Pivot.Left);
                        rewardLable.SetColor(0xffffffff);
                        rewardLable.SetMaxWidthAndHeight(140, 22);
                    }
                    else
                    {
                        RgLabel rewardLable = RgCreator.CreateText(tbjCont, Lang.inst().Get(2, 7280, l[0] + "-" + l[1]), 0, 0, 20, 20, UIWidget.Pivot.Left);
                        rewardLable.SetColor(0xffffffff);
                        rewardLable.SetMaxWidthAndHeight(140, 22);
                    }
                }
                //里面运用遮罩。
                RgContainer tRewardMask = UtilUI.CreateMask(tbjCont, new Vector3(277, 0, 0), new Vector4(0, 0, 272, 90), 8);
                RgSprite tRewardWhite = RgCreator.CreateSprite(tRewardMask, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 0, 0, 1, UIWidget.Pivot.Top);
                tRewardWhite.SetStyle(UIBasicSprite.Type.Sliced);
                tRewardWhite.SetColor(1);
                tRewardWhite.SetWH(272, 90);
                tRewardWhite.SetDragScroll(tRewardMask.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);
                if (!string.IsNullOrEmpty(t.info))
                {
                    // Empty entries are skipped, but x uses j, so a skipped entry leaves a gap. An
                    // entry without a comma makes ss[1] throw IndexOutOfRangeException.
                    string[] ge = t.info.Split(';');
                    for (int j = 0; j < ge.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(ge[j]))
                        {
                            string[] ss = ge[j].Split(',');
                            // _isDrag is true, so each frame drags the row's own reward strip
                            // through the mask parent.
                            ItemIcon(tRewardMask, UtilG.Int(ss[0]), UtilG.Int(ss[1]), -89 + (85 * j), 0, 4, true, true);


                        }
                    }
                }
            }
            #endregion
        }
        void ClickPayBtn(GameObject _go)
        {
            TheSDK.instance.ZalvaliaPayAction();
        }
        void RemovePaygoldrankCont()
        {
            if (mPaygoldrankCont != null)
            {
                mPaygoldrankCont = (RgContainer)UtilG.Destory(mPaygoldrankCont);
            }
        }
        #endregion
        #region 折扣商城

        /// <summary>
        /// Builds the discount shop: the gem counter, background, title, date range and
        /// description, then the item strip.
        /// </summary>
        public void AddDiscountshopCont()
        {


            if (mDiscountshopCont != null)
            {
                mDiscountshopCont = (RgContainer)UtilG.Destory(mDiscountshopCont);
            }
            // The stock labels are cleared before the cells are rebuilt, so label indices start
            // again at 0 and match ts.
            mDiscountshopList.Clear();
            // The shop container must exist before UpdateGemLable runs, because that method
            // returns early when mDiscountshopCont is null.
            mDiscountshopCont = RgCreator.CreateContainer(mShortTermActivityCont, "mDiscountshopCont", 0, 0, 0);
            //显示宝石
            UpdateGemLable();

            //背景
            RgTexture tTextureBg = RgCreator.CreateTexture(mDiscountshopCont, "internalNGUI/Textures/panel_0", "panel_0", 78, -42, 2, UIWidget.Pivot.Center);
            tTextureBg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
            tTextureBg.SetWH(764, 524);
            tTextureBg.GetCollider();

            //背景标题
            RgSprite tSprite3 = RgCreator.CreateSprite(mDiscountshopCont, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_2, 78, -92, 3, UIWidget.Pivot.Center);
            tSprite3.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite3.SetWH(718, 380);

            //标题背景
            RgCreator.CreateSprite(mDiscountshopCont, RdAtlas.Base_Base, RdSpr.Base_Base.award_title_bg, 78, 225, 4, UIWidget.Pivot.Center);
            //折扣商城
            RgCreator.CreateTexture(mDiscountshopCont, "externalNGUI/Textures/activity_dazheshangcheng", "activity_dazheshangcheng", 78, 239, 5, UIWidget.Pivot.Center);

            #region 活动时间
            RgContainer tContTim = RgCreator.CreateContainer(mDiscountshopCont, "tContTim");

            RgSprite tSprite1 = RgCreator.CreateSprite(tContTim, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_11, -230, 167, 4, UIWidget.Pivot.Center);
            tSprite1.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite1.SetWH(92f, 28);

            RgLabel Lable1 = RgCreator.CreateText(tContTim, Lang.inst().Get(2, 620), -230, 167, 20, 21, UIWidget.Pivot.Center);
            Lable1.SetColor(0xfff799ff);

            RgLabel Lable = RgCreator.CreateText(tContTim, Dt.inst.dDiscountshop.btime + Lang.inst().Get(2, 722) + Dt.inst.dDiscountshop.etime, -170, 167, 20, 20, UIWidget.Pivot.Left);
            Lable.SetColor(0xffffffff);

            RgSprite tSprite2 = RgCreator.CreateSprite(tContTim, RdAtlas.Base_Base, RdSpr.Base_Base.panel_bg_11, -230, 133, 4, UIWidget.Pivot.Center);
            tSprite2.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite2.SetWH(92, 28);

            RgLabel Lable2 = RgCreator.CreateText(tContTim, Lang.inst().Get(2, 622), -230, 133, 20, 21, UIWidget.Pivot.Center);
            Lable2.SetColor(0xf39800ff);

            // The description is top-left aligned, at most 600 units wide and 2 lines.
            RgLabel Lable3 = RgCreator.CreateText(tContTim, Dt.inst.dDiscountshop.des, -170, 143, 20, 20, UIWidget.Pivot.TopLeft);
            Lable3.SetColor(0xffffffff);
            Lable3.SetMaxWidth(600);
            Lable3.SetMaxLines(2);
            Lable3.SetSpacling(0, 2);
            #endregion

            UpdatemDiscountshopList();
        }
        /// <summary>
        /// 显示，刷新玩家当前的宝石
        /// </summary>
        public void UpdateGemLable()
        {
            // Always removes the old counter first. When no shop panel exists it stops there and
            // draws nothing.
            if (mGemDiscountshopCont != null)
            {
                mGemDiscountshopCont = (RgContainer)UtilG.Destory(mGemDiscountshopCont);
            }
            if (mDiscountshopCont == null)
            {
                return;
            }

            mGemDiscountshopCont = RgCreator.CreateContainer(mDiscountshopCont, "mGemDiscountshopCont", 0, 0, 0);
            // Draws the gem resource icon at (-227, 281) through UtilIcon.
            UtilIcon.GetResourceIcon(mGemDiscountshopCont, -227, 281, 1, Cf.ItemKindEnum.Gem, Vector3.zero, false);

        }
        /// <summary>
        /// 更新 商品数量
        /// </summary>
        public void UpdateBuyNumLabel()
        {
            // Rewrites each stock label as Lang text 7281 followed by leftcnt/maxbuy from the ts
            // entry at the same index. Null entries are skipped.
            if (mDiscountshopList != null && mDiscountshopList.Count != 0)
            {
                int senum = mDiscountshopList.Count;
                for (int i = 0; i < senum; i++)
                {
                    if (mDiscountshopList[i] != null)
                    {
                        mDiscountshopList[i].Text = Lang.inst().Get(2, 7281) + Dt.inst.dDiscountshop.ts[i].leftcnt + "/" + Dt.inst.dDiscountshop.ts[i].maxbuy;
                    }
                }
            }
        }
        public void UpdatemDiscountshopList()
        {

            if (mMask != null)
            {
                mDiscountshopMask = (RgContainer)UtilG.Destory(mDiscountshopMask);
            }
            // The strip mask is recreated under the shop panel at (78, -92), over the panel_bg_2
            // frame.
            mDiscountshopMask = UtilUI.CreateMask(mDiscountshopCont, new Vector3(78, -92, 0), new Vector4(0, 0, 696, 366), 4);

            // Cells are drawn only when the shop data exists and its ts list is not null and not
            // empty.
            if (Dt.inst.dDiscountshop != null && Dt.inst.dDiscountshop.ts != null && Dt.inst.dDiscountshop.ts.Count != 0)
            {

                RgSprite tMaskSprite = RgCreator.CreateSprite(mDiscountshopMask, RdAtlas.Base_Base, RdSpr.Base_Base.bg_white, 0, 0, 1, UIWidget.Pivot.Top);
                tMaskSprite.SetStyle(UIBasicSprite.Type.Sliced);
                tMaskSprite.SetColor(1);
                tMaskSprite.SetWH(696, 366);
                // This full-size sprite lets the empty space between cells drag the strip
                // horizontally.
                tMaskSprite.SetDragScroll(mDiscountshopMask.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);

                int tValue = Dt.inst.dDiscountshop.ts.Count;
                for (int i = 0; i < tValue; i++)
                {
                    // Cells are 185 apart starting at x -257, giving -257, -72, 113, 298 and so
                    // on.
                    RgContainer tItemCont = RgCreator.CreateContainer(mDiscountshopMask, "ItemCont", -257 + i * 185, 37, 2);
                    // Each call adds one stock label, so mDiscountshopList stays in ts order.
                    AddDiscountShopItem(tItemCont, Dt.inst.dDiscountshop.ts[i]);
                }
            }
        }
        /// <summary>
        /// Draws one shop cell: the name, the item icon, the stock label (added to
        /// mDiscountshopList), the original price lprice crossed by a red bar, the current price
        /// nprice, and a buy button that carries _ts.
        /// </summary>
        void AddDiscountShopItem(RgContainer _ItemCont, DNetDiscountshop.Ts _ts)
        {
            RgTexture tTextureBg = RgCreator.CreateTexture(_ItemCont, "externalNGUI/Textures/panel_59", "panel_59", 0, 0, 1, UIWidget.Pivot.Center);
            // parent.parent is the strip mask's parent, the same drag target used by the full-size
            // sprite, so the cell drags the strip too.
            tTextureBg.SetDragScroll(_ItemCont.parent.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);

            RgLabel tLabel1 = RgCreator.CreateText(_ItemCont, _ts.name, 0, 119 + 6, 
                20, 18, UIWidget.Pivot.Center);

            ItemIcon(_ItemCont, _ts.iid, _ts.num, 0, 30, 2, true);

            RgLabel tLabel2 = RgCreator.CreateText(_ItemCont, Lang.inst().Get(2, 7281) + _ts.leftcnt + "/" + _ts.maxbuy, 0, -24, 20, 16, UIWidget.Pivot.Center);
            mDiscountshopList.Add(tLabel2);

            //原价
            RgLabel tLabel3 = RgCreator.CreateText(_ItemCont, Lang.inst().Get(2, 644), -47, -74, 20, 20, UIWidget.Pivot.Center);
            tLabel3.SetColor(0xffffffff);

            RgSprite tSprite1 = RgCreator.CreateSprite(_ItemCont, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, -10, -73, 3, UIWidget.Pivot.Center);
            tSprite1.SetScale(0.5f);

            RgLabel tLabel4 = RgCreator.CreateText(_ItemCont, Rc.num, _ts.lprice.ToString(), 66, -73, 20, 20, UIWidget.Pivot.Right);
            tLabel4.SetColor(0xffffffff);

            // A 3x150 bar rotated 90 degrees and coloured red lies across the original price row
            // at y -73.
            RgSprite tSprite2 = RgCreator.CreateSprite(_ItemCont, RdAtlas.Base_Base, RdSpr.Base_Base.flag_125, 0, -73, 25, UIWidget.Pivot.Center);
            tSprite2.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite2.SetWH(3f, 150f);
            tSprite2.tf.localEulerAngles = new Vector3(0, 0, 90);
            tSprite2.SetColor(0xFF0000ff);

            RgLabel tLabel5 = RgCreator.CreateText(_ItemCont, Lang.inst().Get(2, 645), -47, -114, 20, 20, UIWidget.Pivot.Center);
            tLabel5.SetColor(0xffff00ff);

            RgSprite tSprite3 = RgCreator.CreateSprite(_ItemCont, RdAtlas.Base_Base, RdSpr.Base_Base.gem_icon, -10, -114, 3, UIWidget.Pivot.Center);
            tSprite3.SetScale(0.5f);

            RgLabel tLabel6 = RgCreator.CreateText(_ItemCont, Rc.num, _ts.nprice.ToString(), 66, -115, 20, 20, UIWidget.Pivot.Right);
            tLabel6.SetColor(0xffff00ff);

            RgSprite tSprite4 = RgCreator.CreateSprite(_ItemCont, RdAtlas.Base_Base, RdSpr.Base_Base.bg_3, 0, -184, 7, UIWidget.Pivot.Center);
            tSprite4.SetStyle(UIBasicSprite.Type.Sliced);
            tSprite4.SetWH(180, 66);
            // The whole Ts object is stored on the button, so ClickBuyItem sees the item's price,
            // stock and id.
            UIEventListener tLis = tSprite4.GetEventLis(false, true);
            tLis.parameter = _ts;
            tLis.onClick += ClickBuyItem;
            RgCreator.CreateSprite(_ItemCont, RdAtlas.Base_Text, RdSpr.Base_Text.goumai, 0, -184, 8, UIWidget.Pivot.Center);
        }
        /// <summary>
        /// 点击列表物品的购买
        /// </summary>
        /// <param name="_go"></param>
        void ClickBuyItem(GameObject _go)
        {
            // Takes the Ts stored on the button. When leftcnt has reached maxbuy it shows prompt
            // 102 and sends nothing. Otherwise a confirm panel for nprice gems is shown, and the
            // purchase request with key o18 and the item id is sent only from the callback passed
            // to SaleSurePanel.
            DNetDiscountshop.Ts tTs = (DNetDiscountshop.Ts)RgView.GetListener(_go).parameter;
            if (tTs.leftcnt >= tTs.maxbuy)
            {
                //购买次数过多
                UWinTool.ShowTextPrompt(mShortTermActivityCont, Lang.inst().Get(2, 102), 10);
            }
            else
            {

                UWinTool.SaleSurePanel(mShortTermActivityCont, tTs.nprice, Cf.ItemKindEnum.Gem, 2, 11, () =>
                {
                    RgNetwork.SendHttp(mRt, Http.action, "&key=o18&a=" + tTs.id);
                });
            }
        }
        /// <summary>
        /// Removes the shop panel. The gem counter and the strip mask are inside it and go with it.
        /// </summary>
        void RemoveDiscountshopCont()
        {
            if (mDiscountshopCont != null)
            {
                mDiscountshopCont = (RgContainer)UtilG.Destory(mDiscountshopCont);
            }
        }
        #endregion
        #region 功能方法。

        /// <summary>
        /// Picks the default tier. If cnt has reached the last threshold, that is the last tier;
        /// otherwise it is the first tier whose threshold is above cnt. With n = 100, 300, 600: cnt
        /// 0 gives 0, cnt 400 gives 2 and cnt 700 gives 2. In the loop branch the last threshold is
        /// above cnt, so the loop always stops at or before the last tier.
        /// </summary>
        void SetClickActivity(RDSaleact.STs _Sts)
        {
            int num = _Sts.ps.Count;
            if (_Sts.cnt >= _Sts.ps[num - 1].n)
            {
                mIdx = num - 1;
            }
            else
            {
                for (int i = 0; i < num; i++)
                {
                    if (_Sts.ps[i].n > _Sts.cnt)
                    {
                        mIdx = i;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 创建 系统物品。_parent, _id, _num, _x, _y, _isbool
        /// </summary>
        RgContainer ItemIcon(RgContainer _parent, int _id, int _num, float _x, float _y, int _depth, bool _isbool=true,bool _isDrag=false)
        {
            // Builds a reward icon container at (_x, _y) and returns it so the caller can wire
            // dragging. _id picks the kind: 1000 to 9999 a resource sprite, 10000 to 89999 an
            // icon_award_ sprite, 90000 to 99999 a rune, and 100000 to 999999 a unit. Any other id
            // gets at most the frame. _isbool adds the frame and the count text.
            RgContainer tContrainer = RgCreator.CreateContainer(_parent, "tItemIconCont", _x, _y, 0);

           //显示 活动奖励 道具贴图。
            if (_isbool) {
                RgSprite tSpriteHead = RgCreator.CreateSprite(tContrainer, RdAtlas.Base_Base, RdSpr.Base_Base.head_frame, 0, 0, 1, UIWidget.Pivot.Center);
                // _isDrag makes the frame drag the grandparent of this icon, which is the mask
                // parent when _parent is a mask.
                if (_isDrag)
                {
                    tSpriteHead.SetDragScroll(_parent.parent.tf,UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);
                }
            }

            RgSprite tSpriteGift = null;
            RgLabel tLabelBox = null;

            //系统 物品 体力，金币，宝石，winpoint，工会玛娜。
            if (_id >= 1000 && _id <= 9999)
            {

                string tStr = string.Empty;
                // Only ids 1001 to 1005 have a sprite; other ids in 1000 to 9999 leave tStr empty
                // and the sprite is created with an empty name.
                switch (_id)
                {
                    case 1001:
                        tStr = RdSpr.Base_Base.physical_icon;
                        break;
                    case 1002:
                        tStr = RdSpr.Base_Base.gold_icon;
                        break;
                    case 1003:
                        tStr = RdSpr.Base_Base.gem_icon;
                        break;
                    case 1004:
                        tStr = RdSpr.Base_Base.pvp_icon;
                        break;
                    case 1005:
                        tStr = RdSpr.Base_Base.flag_21;
                        break;
                }
                tSpriteGift = RgCreator.CreateSprite(tContrainer, RdAtlas.Base_Base, tStr, 0, 0, 2, UIWidget.Pivot.Center);
                tSpriteGift.SetScale(0.8f);
                if (_isbool)
                {
                    // Resource counts are shown as the bare number, centred below the icon. Item
                    // and unit counts use "x" plus the number, right-aligned.
                    tLabelBox = RgCreator.CreateText(tContrainer, Rc.num, _num + "", 0, -25, 9, 18, UIWidget.Pivot.Center);
                }
            }
            //  系统物品 item
            else if (_id >= 10000 && _id <= 89999)
            {
                // The item sprite name is icon_award_ followed by the id; for example, id 10023
                // gives icon_award_10023.
                tSpriteGift = RgCreator.CreateSprite(tContrainer, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _id, 0, 0, 2, UIWidget.Pivot.Center);

                tSpriteGift.SetScale(0.92f);
                if (_isbool) {
                    tLabelBox = RgCreator.CreateText(tContrainer, Rc.num, "x" + _num, 30, -26, 9, 18, UIWidget.Pivot.Right);
                }
            }
            else if (_id >= 90000 && _id <= 99999)
            {
                RDRune tItemI = new RDRune();

                // The last two digits give runeIdx and the two digits before them give runeSet;
                // for example, _id 90512 gives runeIdx 12 and runeSet 905 % 100 = 5. _num is read
                // as the rune quality, not as a count, and no count label is drawn.
                tItemI.runeIdx = (RDRune.RuneIdx)(_id % 100);

                tItemI.runeSet = (RDRune.RuneSet)((_id / 100) % 100);

                tItemI.quality = (RDRune.RuneQuality)_num;

                UtilIcon.GetRuneItem2(tContrainer, tItemI);

            }
            else if (_id >= 100000 && _id <= 999999)
            {
                // Unit ids are looked up as a base unit by kind id, and UtilIcon draws its icon
                // into the container.
                RDUnit tUnit = RDUnit.GetBaseByKindId(_id);

                UtilIcon.GetUnitIcon(tUnit, tContrainer);
                if (_isbool)
                {
                    tLabelBox = RgCreator.CreateText(tContrainer, Rc.num, "x" + _num, 30, -26, 9, 18, UIWidget.Pivot.Right);
                }
            }
            return tContrainer;
        }


        #endregion
        /// <summary>
        /// Runs base.CloseWin first, then notifies mRt and moves the camera. mRt must have been set
        /// by Init, or these calls throw NullReferenceException.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            base.CloseWin(_go);
            mRt.RemoveShortTermActivity();
            mRt.UpdateInitial(false);
            Cam.instance.MoveOutCameraScene(true);
        }
    }
}
