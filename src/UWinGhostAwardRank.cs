/*
 * Builds and runs a modal reward-ranking window with two tabs, and also defines a reusable row
 * widget for player rankings. Init keeps the main UI reference and builds the static frame, then
 * the tab buttons and the reward list. Clicking a tab stores the new type in mRankType, resets the
 * mask position, rebuilds the buttons, moves the current-rank marker and rebuilds the list. List
 * rows come from Dt.inst.dGhostRankReward: pts and k for type 1, hts and h otherwise. Each row is
 * filled in a delayed callback. Closing plays an exit effect and then asks UMain to remove the
 * window before the base close runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Reward-ranking window; the state below is shared by the build methods and the tab-click
    /// handler.
    /// </summary>
    public class UWinGhostAwardRank : UWin
    {
        /// <summary>
        /// Set in Init and used only when closing, to ask the main UI to remove this window.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Root of the window; every static part hangs under it, and the open and close effects are
        /// applied to it.
        /// </summary>
        public RgContainer mWinGhostAwardRank;

        //排名选项
        private RgContainer mRankCont;
        /// <summary>
        /// Holds the scroll mask and all rows; AddListBar destroys and recreates it.
        /// </summary>
        private RgContainer mListCont;
        /// <summary>
        /// Clipped area from UtilUI.CreateMask. Rows are its children, and its parent carries the
        /// UIPanel used for depth and scrolling.
        /// </summary>
        private RgContainer mMask;
        /// <summary>
        /// float.MaxValue means unset; AddListBar turns it into 0 before it creates the mask, and a
        /// tab change sets it back to MaxValue.
        /// </summary>
        private float mMaskPosY = float.MaxValue;
        private float mMaskOffsetPosY = float.MaxValue;
        private RgContainer mTypeCont;
        private RgContainer mPtBtnCont;
        private RgContainer mTopHurtBtnCont;
        /// <summary>
        /// 1 selects pts and k; any other value takes the else branches in AddListBar. In
        /// AddTypeBtn, only 1 or 2 highlights a button.
        /// </summary>
        private int mRankType = 1;
        /// <summary>
        /// The single current-rank marker; AddCurArrow destroys the old one first, so at most one
        /// exists.
        /// </summary>
        private RgContainer mCurLv;
        /// <summary>
        /// Row containers, appended in the order their delayed callbacks run; UpdateCurArrow treats
        /// the position in this list as the rank index.
        /// </summary>
        private List<RgContainer> mListConts = new List<RgContainer>();

        #region 初始化
        /// <summary>
        /// Order matters: AddStatic must create mWinGhostAwardRank before the open effect is
        /// applied to it.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();
            UtilUI.SetWinNewEffect2(mWinGhostAwardRank);
        }
        private void AddStatic()
        {
            //窗体背景
            mWinGhostAwardRank = RgCreator.CreateContainer((RgContainer)this, "mWinGhostAwardRank", 0, 0, 0, -1000);
            // The cover layer comes before the panel settings. Depth and sortingOrder 7 keep the
            // frame below the list panel, which uses 8.
            UtilUI.CreateCoverLayer(mWinGhostAwardRank);
            mWinGhostAwardRank.SetPanel(false).depth = 7;
            mWinGhostAwardRank.SetPanel(false).sortingOrder = 7;

            RgTexture bg = RgCreator.CreateTexture(mWinGhostAwardRank, "internalNGUI/Textures/panel_0", "panel_0", 0, -5, 0, UIWidget.Pivot.Center);
            bg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
            bg.SetWH(832, 575);
            bg.GetCollider();

            //面板banner
            RgSprite rankNameBg = RgCreator.CreateSprite(mWinGhostAwardRank, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 257, 1, UIWidget.Pivot.Center);
            rankNameBg.SetStyle(UIBasicSprite.Type.Sliced);
            rankNameBg.SetWH(380, 48);
            RgSprite rankName = RgCreator.CreateSprite(mWinGhostAwardRank, "externalNGUI/Atlas/Text/Text", "paimingjiangli_1", 0, 260, 2, UIWidget.Pivot.Center);

            RgSprite rankNameBg2 = RgCreator.CreateSprite(mWinGhostAwardRank, "externalNGUI/Atlas/Base/Base", "panel_bg_6", 0, 188, 1, UIWidget.Pivot.Center);
            rankNameBg2.SetStyle(UIBasicSprite.Type.Sliced);
            rankNameBg2.SetWH(840, 30);

            RgSprite ptBtnBg = RgCreator.CreateSprite(mWinGhostAwardRank, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", -200, 205, 2, UIWidget.Pivot.Center);
            ptBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
            ptBtnBg.SetWH(390, 47);
            RgSprite topHurtBtnBg = RgCreator.CreateSprite(mWinGhostAwardRank, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 202, 205, 2, UIWidget.Pivot.Center);
            topHurtBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
            topHurtBtnBg.SetWH(390, 47);

            //排名描述
            mRankCont = RgCreator.CreateContainer(mWinGhostAwardRank, "mRankCont", 0, 0);

            RgSprite rankTabBg = RgCreator.CreateSprite(mWinGhostAwardRank, "externalNGUI/Atlas/Base/Base", "flag_61", -2, 127, 3, UIWidget.Pivot.Center);
            rankTabBg.SetStyle(UIBasicSprite.Type.Sliced);
            rankTabBg.SetWH(762, 4);

            RgLabel rankText = RgCreator.CreateText(mRankCont, Lang.inst().Get(2, 66), -220, 148, 2, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            RgLabel rewardText = RgCreator.CreateText(mRankCont, Lang.inst().Get(2, 1416), 208, 148, 2, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

            //关闭按钮
            RgSprite closeBtn = (RgSprite)RgCreator.CreateSprite(mWinGhostAwardRank,
                                                                 "externalNGUI/Atlas/Base/Base",
                                                                 "close_btn",
                                                                 359, 259, 2, UIWidget.Pivot.Center);
            // Closing goes through CloseWin, which runs the exit effect first.
            UIEventListener closeLis = closeBtn.GetEventLis(false, true);
            closeLis.onClick += CloseWin;

            // Buttons are built before the list, and both read mRankType, which starts at 1.
            AddTypeBtn();
            AddListBar();
        }
        /// <summary>
        /// Rebuilds the reward list for the current mRankType. It replaces the container and mask,
        /// picks the data set and marker index, then schedules one delayed build per rank entry.
        /// </summary>
        public void AddListBar()
        {
            // Destroying the old container also takes the old mask and rows with it.
            if (mListCont != null)
                mListCont = UtilG.Destory(mListCont);
            mListCont = RgCreator.CreateContainer(mRankCont, "mListCont", 0, -78);
            if (mMaskPosY == float.MaxValue)
            {
                mMaskPosY = 0;
                mMaskOffsetPosY = 0;
            }
            // The mask is 790 by 396 at height mMaskPosY; its parent gets a panel at depth 8, so
            // rows draw above the frame.
            mMask = UtilUI.CreateMask(mListCont, new Vector3(0, mMaskPosY, 0), new Vector4(0, 0, 790, 396), 8, 0, true);
            UIPanel mPanel = mMask.parent.SetPanel(false);
            mPanel.depth = 8;
            mPanel.sortingOrder = 8;
            mPanel.clipOffset = new Vector2(mPanel.clipOffset.x, mPanel.clipOffset.y);

            // Stays -1 unless data is found, so no row index matches and no marker is drawn.
            int rArrow = -1;
            List<DNetRankReward.AwardRanking> ranks = null;
            if (mRankType == 1)
            {
                rArrow = Dt.inst.dGhostRankReward.k;//最近的排名
                ranks = Dt.inst.dGhostRankReward.pts;
            }
            else
            {
                rArrow = Dt.inst.dGhostRankReward.h;//最近的排名
                ranks = Dt.inst.dGhostRankReward.hts;
            }
            // With no data, the empty mask is kept and the list shows nothing.
            if (ranks == null || ranks.Count <= 0)
            {
                UtilG.Log("没有奖励排名数据");
                return;
            }
            // Row pitch is 73, and row i sits at y = 164 - 73 * i: row 0 at 164, row 1 at 91, row
            // 5 at -201.
            int height = 76 - 3;
            for (int i = 0, imax = ranks.Count; i < imax; i++)
            {
                RgContainer tListBarCont = RgCreator.CreateContainer(mMask, "tListBarCont", -3, 164 - i * height);
                // The index and container go in through the params array because a C# for-loop
                // variable is shared by every closure. The delay argument i + 1 grows with each
                // row.
                tListBarCont.RegisterFrameDelay((MDele.MCallbackParams)delegate(object[] _params)
                {
                    int ti = (int)_params[0];
                    RgContainer nListBarCont = (RgContainer)_params[1];
                    RgSprite tBg = RgCreator.CreateSprite(nListBarCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 0, UIWidget.Pivot.Center);
                    tBg.SetStyle(UIBasicSprite.Type.Sliced);
                    tBg.SetWH(774 - 18, 66);
                    // Dragging a row background scrolls the mask parent's scroll view vertically,
                    // with momentum and spring.
                    tBg.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring);
                    //名次
                    RgLabel tRank = RgCreator.CreateText(nListBarCont, ranks[ti].r, -216, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                    tRank.CancelOutline();
                    tRank.SetColor(0xEFE8DAFF);
                    // The marker goes on the row whose zero-based index equals k or h.
                    if (ti == rArrow)
                    {
                        AddCurArrow(nListBarCont);
                    }
                    //奖励物品
                    for (int j = 0, jmax = ranks[ti].rs.Count; j < jmax; j++)
                    {
                        int iid = ranks[ti].rs[j].iid;
                        int value = ranks[ti].rs[j].value;
                        int type = ranks[ti].rs[j].type;
                        int star = ranks[ti].rs[j].star;
                        RgSprite sbIcon = UWinTool.CreateItemIconSmall(nListBarCont, type, iid, value, star, 156 + j * 62, 0, 3);
                        float mask = mMask.GetPos().y;
                        // A long press on an icon shows that item's details, positioned against
                        // mListCont.
                        UWinLongPress.Instance.SetLongPress(mListCont, sbIcon, -70, -18, iid, type, value, star);
                        UWinLongPress.Instance.SetHadPanel = true;
                    }
                    // A row enters mListConts only once its callback has run.
                    mListConts.Add(nListBarCont);
                }, i + 1, new object[] { i, tListBarCont });
            }
        }
        /// <summary>
        /// Builds the "current rank" marker (background, a rotated arrow sprite and a label) inside
        /// the given row.
        /// </summary>
        private void AddCurArrow(RgContainer _con)
        {
            //当前的名次
            if (mCurLv != null)
                mCurLv = UtilG.Destory(mCurLv);
            mCurLv = RgCreator.CreateContainer(_con, "mCurLv", -80, -26);
            RgSprite lbg = RgCreator.CreateSprite(mCurLv, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 85, 30, 5, UIWidget.Pivot.Center);
            lbg.SetStyle(UIBasicSprite.Type.Sliced);
            lbg.SetWH(180, 43);
            RgSprite ltaa = RgCreator.CreateSprite(mCurLv, "externalNGUI/Atlas/Base/Base", "panel_btn_1", 19, 30, 6, UIWidget.Pivot.Center);
            // Rotates the button sprite 90 degrees about z so it reads as an arrow.
            ltaa.tf.localEulerAngles = new Vector3(0, 0, 90);
            RgLabel cText = RgCreator.CreateText(mCurLv, Lang.inst().Get(2, 830), 99, 30, 7, 21, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            cText.SetColor(0xFACD89FF);
        }
        /// <summary>
        /// Moves the marker among the rows already in mListConts. If no index matches, the marker
        /// stays removed.
        /// </summary>
        private void UpdateCurArrow(int _type)
        {
            if (mCurLv != null)
                mCurLv = UtilG.Destory(mCurLv);
            // Type 1 reads k; any other type reads h.
            int rArrow = _type == 1 ? Dt.inst.dGhostRankReward.k : Dt.inst.dGhostRankReward.h;//最近的排名
            for (int i = 0; i < mListConts.Count; i++)
            {
                if (rArrow == i)
                {
                    AddCurArrow(mListConts[i]);
                }
            }
        }
        /// <summary>
        /// Rebuilds both tab buttons: the selected tab gets bg_13 and the other bg_10.
        /// </summary>
        private void AddTypeBtn()
        {
            if (mTypeCont != null)
                mTypeCont = UtilG.Destory(mTypeCont);
            mTypeCont = RgCreator.CreateContainer(mWinGhostAwardRank, "mTypeCont", 0, 0);
            if (mPtBtnCont != null)
                mPtBtnCont = UtilG.Destory(mPtBtnCont);
            mPtBtnCont = RgCreator.CreateContainer(mTypeCont, "mPtBtnCont", -235, 201);
            RgSprite ptBtnBg;
            if (mRankType == 1)
            {
                ptBtnBg = RgCreator.CreateSprite(mPtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_13", 34, 0, 3, UIWidget.Pivot.Center);
                ptBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
                ptBtnBg.SetWH(340, 43);
            }
            else
            {
                ptBtnBg = RgCreator.CreateSprite(mPtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_10", 34, 0, 3, UIWidget.Pivot.Center);
                ptBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
                ptBtnBg.SetWH(340, 43);
            }
            RgLabel ptBtnText = RgCreator.CreateText(mPtBtnCont, Lang.inst().Get(2, 1702), 32, 0, 4, 20, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            // Shrinks the label text to fit the 342 by 25 area instead of overflowing.
            ptBtnText.Overflow = UILabel.Overflow.ShrinkContent;
            ptBtnText.SetWH(342, 25);
            UIEventListener ptBtnBgLis = ptBtnBg.GetEventLis();
            // The listener parameter is the rank type that OnClickTypeBtn reads back.
            ptBtnBgLis.parameter = 1;
            ptBtnBgLis.onClick += OnClickTypeBtn;
            if (mTopHurtBtnCont != null)
                mTopHurtBtnCont = UtilG.Destory(mTopHurtBtnCont);
            mTopHurtBtnCont = RgCreator.CreateContainer(mTypeCont, "tTopHurtBtnCont", 142, 201);
            RgSprite topHurtBtnBg;
            if (mRankType == 2)
            {
                topHurtBtnBg = RgCreator.CreateSprite(mTopHurtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_13", 60, 0, 3, UIWidget.Pivot.Center);
                topHurtBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
                topHurtBtnBg.SetWH(340, 43);
            }
            else
            {
                topHurtBtnBg = RgCreator.CreateSprite(mTopHurtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_10", 60, 0, 3, UIWidget.Pivot.Center);
                topHurtBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
                topHurtBtnBg.SetWH(340, 43);
            }
            RgLabel topHurtBtnText = RgCreator.CreateText(mTopHurtBtnCont, Lang.inst().Get(2, 1703), 62, 0, 4, 20, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            UIEventListener topHurtBtnBgLis = topHurtBtnBg.GetEventLis();
            topHurtBtnBgLis.parameter = 2;
            topHurtBtnBgLis.onClick += OnClickTypeBtn;
        }
        /// <summary>
        /// Clicking the tab that is already selected does nothing. Otherwise buttons, marker and
        /// list are rebuilt in that order.
        /// </summary>
        private void OnClickTypeBtn(GameObject _go)
        {
            int type = (int)RgView.GetListener(_go).parameter;
            if (mRankType != type)
            {
                mRankType = type;
                // Resetting the sentinel makes AddListBar place the new mask at 0 again.
                mMaskPosY = float.MaxValue;
                AddTypeBtn();
                UpdateCurArrow(mRankType);
                AddListBar();
            }
        }
        #endregion
        #region 点击(关闭)
        /// <summary>
        /// Removal and the base close are deferred to the exit effect's callback, so the window
        /// stays until the effect finishes.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinGhostAwardRank, delegate()
            {
                mRt.RemoveWinGhostAwardRank();
                base.CloseWin(_go);
            });
        }
        #endregion
    }

    /// <summary>
    /// One row of a player ranking list showing name, points and level. OnInitUi must run before
    /// the other methods, since they use the fields it sets.
    /// </summary>
    public class URankContainer : MonoBehaviour
    {
        public RgContainer CellBar;
        RgSprite mBarBg;
        RgLabel mPlayerName;
        RgLabel mPtPoints;
        RgLabel mLevel;
        public void OnInitUi(RgContainer _parent)
        {
            // Unnamed container at the parent's origin; the caller positions it.
            CellBar = RgCreator.CreateContainer(_parent, string.Empty, 0, 0, 0);
            mBarBg = RgCreator.CreateSprite(CellBar, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 0, UIWidget.Pivot.Center);
            mBarBg.SetStyle(UIBasicSprite.Type.Sliced);
            mBarBg.SetWH(774 - 18, 66);

            // Placeholder text, shown until SetContent runs.
            mPlayerName = RgCreator.CreateText(CellBar, "Player", -216, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            mPlayerName.CancelOutline();
            mPlayerName.SetColor(0xEFE8DAFF);

            mPtPoints = RgCreator.CreateText(CellBar, "100", 70, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            mPtPoints.CancelOutline();
            mPtPoints.SetColor(0xEFE8DAFF);

            mLevel = RgCreator.CreateText(CellBar, "0", 310, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
            mLevel.CancelOutline();
            mLevel.SetColor(0xEFE8DAFF);
        }
        /// <summary>
        /// Lets dragging this row scroll the given scroll view vertically.
        /// </summary>
        public void SetDragScroll(Transform _target)
        {
            mBarBg.SetDragScroll(_target, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring);
        }
        /// <summary>
        /// Numbers are written with ToString; for example, points 1250 and level 7 show as "1250"
        /// and "7".
        /// </summary>
        public void SetContent(string _name, int _points, int _lv)
        {
            mPlayerName.Text = _name;
            mPtPoints.Text = _points.ToString();
            mLevel.Text = _lv.ToString();
        }
        /// <summary>
        /// Swaps only the sprite name, so the new sprite must exist in the same atlas.
        /// </summary>
        public void SetBg(string _bg)
        {
            mBarBg.mUISprite.spriteName = _bg;
        }
    }
}
