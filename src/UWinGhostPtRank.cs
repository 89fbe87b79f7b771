/*
 * Builds and runs a two-tab ranking window whose rows come from Dt.inst.dPtRanking, one tab ranked
 * by PT and one by hurt. Init builds the static frame once; AddTypeBtn and AddListBar rebuild the
 * tab buttons and the list whenever mRankType changes. HandleData loads and sorts each tab's list
 * the first time it is needed, and the Screen methods pull the entry whose name equals
 * Dt.inst.dCub.n out into a self field. That self entry is drawn in a fixed bar above the
 * scrolling rows, and the rows themselves are built over several frames.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{

   
    public class UWinGhostPtRank : UWin
    {
        public UMain mRt;
        /// <summary>
        /// Root container of the whole window. Every static element hangs off it, and the open and
        /// close effects run on it.
        /// </summary>
        public RgContainer mWinMoShenPtRank;
        /// <summary>
        /// Holds the column headers and, through mListCont, the list. The list's y of -116 is
        /// relative to it.
        /// </summary>
        private RgContainer mRankCont;
        /// <summary>
        /// Owns the mask, the self bar and every row, so destroying it clears the whole list before
        /// a rebuild.
        /// </summary>
        private RgContainer mListCont;

        /// <summary>
        /// float.MaxValue is used as a "reset" marker. AddListBar swaps it for 0, and
        /// OnClickTypeBtn sets the marker again so the next list starts at the top.
        /// </summary>
        private float mMaskPosY = float.MaxValue;
        private float mMaskOffsetPosY = float.MaxValue;
        private RgContainer mMask;
        private RgContainer mTypeCont;
        private RgContainer mPtBtnCont;
        private RgContainer mTopHurtBtnCont;

        /// <summary>
        /// 1 selects the PT ranking and 2 the hurt ranking, matching the parameters given to the
        /// two tab buttons.
        /// </summary>
        private int mRankType = 1;
        private RgLabel mMidTitle;
        /// <summary>
        /// Vertical spacing of the rows. It is also the wrap content's item size, so row i sits at
        /// 114 - i * 75.
        /// </summary>
        int mCellHeight = 75;

        /// <summary>
        /// Cached per tab. An empty list means "not loaded yet", and HandleData fills it on first
        /// use.
        /// </summary>
        private List<DNetptRanking.PtRanking> mPtRanks = new List<DNetptRanking.PtRanking>();
        private List<DNetptRanking.PtHurtRanking> mHurtRanks = new List<DNetptRanking.PtHurtRanking>();

        /// <summary>
        /// Entries matching Dt.inst.dCub.n, taken out of the lists above and shown only in the
        /// pinned bar. They stay null when there is no match.
        /// </summary>
        private DNetptRanking.PtRanking mSelfPtRank = null;
        private DNetptRanking.PtHurtRanking mSelfHurtRank = null;

        public UWinGhostPtRank()
        {

        }

        /// <summary>
        /// The open effect runs after AddStatic because it needs mWinMoShenPtRank to exist.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;

            AddStatic();
            UtilUI.SetWinNewEffect2(mWinMoShenPtRank, null);
        }

        /// <summary>
        /// Creates the frame, backgrounds, tabs, headers and close button, then the tab buttons and
        /// the first list. AddListBar must come after mMidTitle is created, since HandleData writes
        /// to it.
        /// </summary>
        void AddStatic()
        {
             float posX = 0;

            mWinMoShenPtRank = RgCreator.CreateContainer(this, "mWinGhostPtRank", 0, 0, 0, -1000);
            // Window panel depth 7 sits under the list panel's depth 8, so the scrolling rows draw
            // above the frame.
            UtilUI.CreateCoverLayer(mWinMoShenPtRank, 48);
            mWinMoShenPtRank.SetPanel(false).depth = 7;
            mWinMoShenPtRank.SetPanel(false).sortingOrder = 7;

             RgTexture mainBg = RgCreator.CreateTexture(mWinMoShenPtRank, "internalNGUI/Textures/panel_0", "panel_0", 0, -5f, 0, UIWidget.Pivot.Center);
             mainBg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
             mainBg.SetWH(832, 575);
             // Gives the background a collider so touches on the panel hit it.
             mainBg.GetCollider();
             RgSprite winTitle = RgCreator.CreateSprite(mWinMoShenPtRank, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 257, 1, UIWidget.Pivot.Center);           
             winTitle.SetStyle(UIBasicSprite.Type.Sliced);
             winTitle.SetWH(302, 48);
             RgSprite  titleName = RgCreator.CreateSprite(mWinMoShenPtRank, "externalNGUI/Atlas/Text/Text", "paihangbang_1", 0, 260, 4, UIWidget.Pivot.Center);
             RgSprite borderBg = RgCreator.CreateSprite(mWinMoShenPtRank, "externalNGUI/Atlas/Base/Base", "panel_bg_6", 0, 188, 1, UIWidget.Pivot.Center);
             borderBg.SetStyle(UIBasicSprite.Type.Sliced);
             borderBg.SetWH(840, 30);

             RgSprite tabBg_1 = RgCreator.CreateSprite(mWinMoShenPtRank, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", posX - 200, 205, 2, UIWidget.Pivot.Center);
             tabBg_1.SetStyle(UIBasicSprite.Type.Sliced);
             tabBg_1.SetWH(390, 47);
             RgSprite tabBg_2 = RgCreator.CreateSprite(mWinMoShenPtRank, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", posX + 200 + 2, 205, 2, UIWidget.Pivot.Center);
             tabBg_2.SetStyle(UIBasicSprite.Type.Sliced);
             tabBg_2.SetWH(390, 47);
             mRankCont = RgCreator.CreateContainer(mWinMoShenPtRank, "mRankCont", 0, 0, 0, 0);

             RgSprite listTitleBg = RgCreator.CreateSprite(mWinMoShenPtRank, "externalNGUI/Atlas/Base/Base", "flag_61", -2, 127, 3, UIWidget.Pivot.Center);
            listTitleBg.SetStyle(UIBasicSprite.Type.Sliced);
            listTitleBg.SetWH(762, 4);
             
             // Header x positions -220, 65 and 309 line up with the row labels at -216, 70 and
             // 310, so each header sits over its column.
             RgLabel labelTitle1 = RgCreator.CreateText(mRankCont, Lang.inst().Get(2, 67), -220, 148, 2, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
             mMidTitle = RgCreator.CreateText(mRankCont, Lang.inst().Get(2, 1412), 65, 148, 2, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
             RgLabel labelTitle3 = RgCreator.CreateText(mRankCont, Lang.inst().Get(2, 66), 309, 148, 2, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

             RgSprite  close_btn = RgCreator.CreateSprite(mWinMoShenPtRank, "externalNGUI/Atlas/Base/Base", "close_btn", 359, 259, 2, UIWidget.Pivot.Center);
            UIEventListener close_btn_Lis = close_btn.GetEventLis(false, true);
            close_btn_Lis.onClick += CloseWin;

            // mRankType is still 1 here, so the window opens on the PT tab.
            AddTypeBtn();
            AddListBar();
        }

        /// <summary>
        /// Does nothing when Dt.inst.dCub is null, which leaves mPtRanks empty. Only the first
        /// matching name is removed, because the loop breaks right after the removal.
        /// </summary>
        void ScreenPtRankData()
        {
            if (Dt.inst.dCub != null)
            {
                mPtRanks = new List<DNetptRanking.PtRanking>(Dt.inst.dPtRanking.ts);
                for (int i = 0; i < mPtRanks.Count; i++)
                {
                    if (mPtRanks[i].name.Equals(Dt.inst.dCub.n))
                    {
                        mSelfPtRank = mPtRanks[i];
                        mPtRanks.Remove(mPtRanks[i]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the PT version, but for the hurt list, filling mHurtRanks and mSelfHurtRank.
        /// </summary>
        void ScreenPtHurtRankData()
        {
            if (Dt.inst.dCub != null)
            {
                mHurtRanks = new List<DNetptRanking.PtHurtRanking>(Dt.inst.dPtRanking.hs);
                for (int i = 0; i < mHurtRanks.Count; i++)
                {
                    if (mHurtRanks[i].name.Equals(Dt.inst.dCub.n))
                    {
                        mSelfHurtRank = mHurtRanks[i];
                        mHurtRanks.Remove(mHurtRanks[i]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns how many rows to draw for the active tab, not counting the self entry, and sets
        /// the middle column header to that tab's text.
        /// </summary>
        private int HandleData()
        {
            int length = 0;
            if (mRankType == 1)
            {
                mMidTitle.Text = Lang.inst().Get(2, 1412);
                // Loads and sorts only while the list is empty, so later switches back to this tab
                // reuse the sorted cache. Sorting is ascending by ranking, so rankings 3, 1, 2
                // become 1, 2, 3.
                if (mPtRanks.Count == 0)
                {
                    ScreenPtRankData();
                    mPtRanks.Sort(delegate (DNetptRanking.PtRanking a, DNetptRanking.PtRanking b)
                                    {
                                        return a.ranking.CompareTo(b.ranking);
                                    });
                }
                // A list that is still empty after loading returns 0, so AddListBar draws only the
                // self bar. The next call will try loading again.
                if (mPtRanks.Count == 0)
                {
                    return 0;
                }
                length = mPtRanks.Count;
            }
            else
            {
                mMidTitle.Text = Lang.inst().Get(2, 1413);
                if (mHurtRanks.Count == 0)
                {
                    ScreenPtHurtRankData();
                    mHurtRanks.Sort(delegate (DNetptRanking.PtHurtRanking a, DNetptRanking.PtHurtRanking b)
                                    {
                                        return a.hrank.CompareTo(b.hrank);
                                    });
                }
                if (mHurtRanks.Count == 0)
                {
                    return 0;
                }
                length = mHurtRanks.Count;
            }
            return length;
        }

        /// <summary>
        /// Rebuilds the list for mRankType. It clears the old list, makes a clipped 790 by 300
        /// scroll area, fills the pinned self bar, then adds rows. All rows are built when there
        /// are at most 120; past that, five recycled rows are handed to a wrap content.
        /// </summary>
        public void AddListBar()
        {
            int length = HandleData();
            if (mListCont != null)
            {
                UtilG.Destory(mListCont);
            }

            mListCont = RgCreator.CreateContainer(mRankCont, "mListCont", 0, -116, 0, 0);

            if(float.MaxValue == mMaskPosY)
            {
                mMaskPosY = 0;
                mMaskOffsetPosY = 0;
            }
            // The mask's parent gets its own panel. That panel is the one given depth 8 and the
            // drag-scroll setup.
            mMask = UtilUI.CreateMask(mListCont, new Vector3(0, mMaskPosY, 0),new Vector4(0, 0, 790, 300), 8, 0, true);
            UIPanel mPanel = mMask.parent.SetPanel(false);
            mPanel.depth = 8;
            mPanel.sortingOrder = 8;
            mPanel.clipOffset = new Vector2(mPanel.clipOffset.x, mPanel.clipOffset.y);

            SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
            // Left disabled until its rows exist. minIndex 1 - length to maxIndex 0 gives one
            // index per entry, counting down from 0 as the list scrolls.
            RgWrapContent wrapContent = mMask.go.AddComponent<RgWrapContent>();
            wrapContent.enabled = false;
            wrapContent.itemSize = mCellHeight;
            wrapContent.minIndex = 1 - length;
            wrapContent.maxIndex = 0;

            // The self bar is a child of mListCont rather than of mMask, so it stays still while
            // the rows scroll. Its drag events still go to the scroll view.
            RgContainer tListBarCont = RgCreator.CreateContainer(mListCont, "tListBarCont", -3, 200, 1, 0);
            URankContainer ListBar = tListBarCont.go.AddComponent<URankContainer>();
            ListBar.OnInitUi(tListBarCont);
            ListBar.SetDragScroll(mMask.parent.tf);
            // With no self entry, the bar is still created and given a background, but no content
            // is set.
            if (mRankType == 1)
            {
                if (mSelfPtRank != null)
                {
                    ListBar.SetContent(mSelfPtRank.name, mSelfPtRank.PT, mSelfPtRank.ranking);
                }
            }
            else
            {
                if (mSelfHurtRank != null)
                {
                    ListBar.SetContent(mSelfHurtRank.name, mSelfHurtRank.hurt, mSelfHurtRank.hrank);
                }
            }
            ListBar.SetBg("bg_52");

            // Returns after the self bar, so an empty ranking still shows the pinned row.
            if (length == 0)
            {
                return;
            }
            int height = mCellHeight;
            int count = length;

            // Only five rows exist in this mode, so dragging must stay allowed even if the scroll
            // view judges its content to fit.
            if(count > 120)
            {
                UIScrollView mScrollView = mMask.parent.go.GetComponent<UIScrollView>();
                if(null != mScrollView)
                {
                    mScrollView.disableDragIfFits = false;
                }
            }

            if(count > 120)
            {
                // Five rows of 75 cover 375, more than the 300 high mask. This leaves room for the
                // wrap content to recycle rows as they leave view.
                for (int i = 0; i < 5; ++i)
                {
                    RgContainer tmpContainer = RgCreator.CreateContainer(mMask, "tListBarCont", -3, 114 - i * height, 0, 0);
                    // The index and container travel in the params array rather than being
                    // captured from the loop, because a captured for-loop variable would be shared
                    // by every callback.
                    tmpContainer.RegisterFrameDelay((object[] _params) =>
                    {
                        int index = (int)_params[0];
                        RgContainer cont = (RgContainer)_params[1];
                        URankContainer tListBar = cont.go.AddComponent<URankContainer>();

                        cont.go.name = index.ToString(); 
                        tListBar.OnInitUi(tmpContainer);
                        tListBar.SetDragScroll(mMask.parent.tf);
                        tListBar.SetContent("Player001", 100, index);
                        // The last of the five rows registers UpdateBarCon and enables wrapping,
                        // so recycling only starts once all five rows are built.
                        if(index == 4)
                        {
                            wrapContent.onInitializeItem = UpdateBarCon;
                            wrapContent.enabled = true;
                        }


                    }, i + 1, new object[]{i, tmpContainer});
                }
            }
            else
            {
                // Each row gets a container right away at y 114 - i * 75, for example i = 2 gives
                // -36. Its content is filled later by a delayed callback whose delay argument is i
                // + 1.
                for (int i = 0; i < count; ++i)
                {
                    RgContainer tCellCont = RgCreator.CreateContainer(mMask, "tListBarCont", -3, 114 - i * height, 0, 0);
                    // A null entry keeps its empty container, so the following rows keep their y
                    // positions and leave a gap.
                    if (mRankType == 1)
                    {
                        if (mPtRanks[i] == null)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (mHurtRanks[i] == null)
                        {
                            continue;
                        }
                    }

                    // Reads mPtRanks or mHurtRanks through index when the callback runs, using
                    // whichever tab mRankType selects at that moment.
                    tCellCont.RegisterFrameDelay((object[] _params) =>
                    {
                        int index = (int)_params[0];
                        RgContainer cellCont = (RgContainer)_params[1];

                        RgSprite  cellBg = RgCreator.CreateSprite(cellCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 0, UIWidget.Pivot.Center);
                        cellBg.SetStyle(UIBasicSprite.Type.Sliced);
                        cellBg.SetWH(756, 66);
                         cellBg.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
                        RgLabel username = RgCreator.CreateText(cellCont, string.Empty, -216, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                        username.CancelOutline();
                        username.SetColor(0xEFE8DAFF);
                        RgLabel cionNum = RgCreator.CreateText(cellCont, string.Empty, 70, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                        cionNum.CancelOutline();
                        cionNum.SetColor(0xEFE8DAFF);
                        RgLabel place = RgCreator.CreateText(cellCont, string.Empty, 310, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                        place.CancelOutline();
                        place.SetColor(0xEFE8DAFF);

                        if (mRankType == 1)
                        {
                            username.Text = mPtRanks[index].name;
                            cionNum.Text = mPtRanks[index].PT.ToString();
                            place.Text = mPtRanks[index].ranking.ToString();
                        }
                        else
                        {
                            username.Text = mHurtRanks[index].name;
                            cionNum.Text = mHurtRanks[index].hurt.ToString();
                            place.Text = mHurtRanks[index].hrank.ToString();
                        }


                    }, i + 1, new object[]{i, tCellCont});
                }
            }
        }

        /// <summary>
        /// Wrap content callback for recycled rows. realIndex counts down from 0, so negating it
        /// turns -3 into 3.
        /// </summary>
        void UpdateBarCon(GameObject go, int wrapIndex, int realIndex)
        {
            Debug.Log("realIndex = " + realIndex);
            realIndex = -realIndex;
            URankContainer listBar = go.GetComponent<URankContainer>();
            listBar.SetContent("Player", 1200, realIndex);
        }

        /// <summary>
        /// Destroys and recreates both tab buttons so the active one uses bg_13 and the other
        /// bg_10. The listener parameter holds the tab's type for OnClickTypeBtn.
        /// </summary>
        void AddTypeBtn()
        {
            if (mTypeCont != null)
            {
                mTypeCont = UtilG.Destory(mTypeCont);
            }
            mTypeCont = RgCreator.CreateContainer(mWinMoShenPtRank, "mTypeCont", 0, 0, 0, 0);

            if (mPtBtnCont != null)
            {
                mPtBtnCont = UtilG.Destory(mPtBtnCont);
            }
            mPtBtnCont = RgCreator.CreateContainer(mTypeCont, "mPtBtnCont", -218, 201, 0, 0);
            RgSprite btn = null;
            if (mRankType == 1)
            {
                btn = RgCreator.CreateSprite(mPtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_13", 18, 0, 3, UIWidget.Pivot.Center);
                btn.SetStyle(UIBasicSprite.Type.Sliced);
                btn.SetWH(340, 43);
            }
            else
            {
                btn = RgCreator.CreateSprite(mPtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_10", 18, 0, 3, UIWidget.Pivot.Center);
                btn.SetStyle(UIBasicSprite.Type.Sliced);
                btn.SetWH(340, 43);
            }
            RgLabel lab = RgCreator.CreateText(mPtBtnCont, Lang.inst().Get(2, 1417), 15, 0, 4, 20, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

            UIEventListener btn_Lis = btn.GetEventLis(false, false);
            btn_Lis.parameter = 1;
            btn_Lis.onClick += OnClickTypeBtn;

            if (mTopHurtBtnCont != null)
            {
                mTopHurtBtnCont = UtilG.Destory(mTopHurtBtnCont);
            }
            mTopHurtBtnCont = RgCreator.CreateContainer(mTypeCont, "tTopHurtBtnCont", 148, 201, 0, 0);
            
            if (mRankType == 2)
            {
                btn = RgCreator.CreateSprite(mTopHurtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_13", 55, 0, 3, UIWidget.Pivot.Center);
                btn.SetStyle(UIBasicSprite.Type.Sliced);
                btn.SetWH(340, 43);
            }
            else
            {
                btn = RgCreator.CreateSprite(mTopHurtBtnCont, "externalNGUI/Atlas/Base/Base", "bg_10", 55, 0, 3, UIWidget.Pivot.Center);
                btn.SetStyle(UIBasicSprite.Type.Sliced);
                btn.SetWH(340, 43);
            }
            lab = RgCreator.CreateText(mTopHurtBtnCont, Lang.inst().Get(2, 1418), 50, 0, 4, 20, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                        
            btn_Lis = btn.GetEventLis(false, false);
            btn_Lis.parameter = 2;
            btn_Lis.onClick += OnClickTypeBtn;
        }

        /// <summary>
        /// Clicking the tab that is already active does nothing. Otherwise it sets the new type,
        /// redraws the tabs, resets the scroll marker and rebuilds the list.
        /// </summary>
        void OnClickTypeBtn(GameObject _go)
        {
            int type = (int)RgView.GetListener(_go).parameter;
            if (mRankType != type)
            {
                mRankType = type;
                AddTypeBtn();
                mMaskPosY = float.MaxValue;
                AddListBar();
            }
        }

        /// <summary>
        /// Plays the closing effect first. Only in its callback is the window removed from mRt and
        /// the base close run.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinMoShenPtRank, ()=> 
            {
                mRt.RemoveWinGhostPtRank();
                base.CloseWin(_go);
            });
        }
    }
}
