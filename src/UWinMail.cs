/*
 * Builds and drives a mail window with three tabs: friend mail (type 1, from Dt.inst.dMailFrd),
 * award mail (type 2, from Dt.inst.dMailAward) and text mail (type 3, from Dt.inst.dTextMailList).
 * Init builds the fixed frame and sends the first list requests. Public Update* methods are the
 * points where new list data is rendered: each rebuilds the tab strip (AddTypeBtn), the
 * unread-count badges (AddQiPao) and the scrolling row list (AddMailBar). Claim clicks record the
 * claimed award (mCurAward) or snapshot the whole list (mCurAwardList, isGetAllBtn) before sending
 * a request. The next UpdateMail or UpdateMailTwo compares that record with the fresh list to
 * decide which award pop-ups to show.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#endregion

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Init must run before any other member, since every request and the text-mail popup go
    /// through mRt.
    /// </summary>
    public class UWinMail : UWin
    {
        #region define

        #endregion

        #region variants static

        #endregion

        #region variants

        /// <summary>
        /// The owning UMain; it is used as the sender for every RgNetwork request and as the parent
        /// of the text-mail popup.
        /// </summary>
        public UMain mRt = null;

        /// <summary>
        /// Selected tab: 1 shows dMailFrd, 2 shows dMailAward, 3 shows the text-mail list. It
        /// starts at 2, so the window opens on the award tab. Clicking a tab changes it before that
        /// tab's data arrives.
        /// </summary>
        public int mMailType = 2;
        /// <summary>
        /// Root container of the window; tabs, list and award pop-ups are all parented here, and
        /// the open and close effects animate it.
        /// </summary>
        public RgContainer mMailMain = null;
        /// <summary>
        /// Holds the tab buttons and their badges; AddTypeBtn destroys and recreates it on every
        /// refresh, which also discards old badges.
        /// </summary>
        public RgContainer mTypeCont = null;
        /// <summary>
        /// Holds the list mask and scroll bar; AddMailBar destroys and recreates it on each
        /// rebuild.
        /// </summary>
        public RgContainer mItemCont = null;
        /// <summary>
        /// Scroll mask inside mItemCont that the mail rows are parented to; it is replaced on every
        /// AddMailBar call.
        /// </summary>
        public RgContainer mMask = null;
        /// <summary>
        /// Id of the award whose claim button was last clicked; ClickGetAllBtn sets it to 0, and
        /// RemoveMailBar treats 0 as "rebuild the whole list".
        /// </summary>
        private int mClickId = 0;
        /// <summary>
        /// Award picked by a single claim click. When it is non-null, UpdateMail shows just that
        /// award's pop-up instead of comparing lists. AddTypeBtn and ClickTypeBtn reset it to null.
        /// </summary>
        public RDMail.Award mCurAward = null;
        /// <summary>
        /// Snapshot of the list taken by ClickGetAllBtn. After the refresh, entries missing from
        /// the new list count as claimed. AddTypeBtn clears it on every rebuild.
        /// </summary>
        private List<RDMail.Award> mCurAwardList = new List<RDMail.Award>();

        /// <summary>
        /// Maps award id to its row container. Rows are added from delayed callbacks, so entries
        /// appear only after each row's delay has run. The map is cleared at the start of
        /// AddMailBar.
        /// </summary>
        Dictionary<int, RgContainer> mMainBarList = new Dictionary<int, RgContainer>();
        /// <summary>
        /// Set by the list comparison: true when at least one snapshot entry disappeared from the
        /// new list. RemoveMailBar reads it to decide whether to rebuild.
        /// </summary>
        bool isUpdate = true;
        #endregion

        #region Lsner

        /// <summary>
        /// List currently shown for tabs 1 and 2. AddMailBar leaves it unchanged when tab 3 is
        /// selected, so it can still hold the last friend or award data.
        /// </summary>
        private RDMail mMailData = null;
		/// <summary>
		/// "Claim all" button sprite, created once in AddStatic and never rebuilt.
		/// </summary>
		private RgSprite tGetAllBtn;
        /// <summary>
        /// Listener of the claim-all button. AddTypeBtn writes the selected tab into its parameter
        /// for tabs 1 and 2 only.
        /// </summary>
        private UIEventListener uGetAllBtn;
        /// <summary>
        /// True from a claim-all click until the next UpdateMail or UpdateMailTwo, which resets it.
        /// </summary>
        private bool isGetAllBtn;
        /// <summary>
        /// Popup opened by OnOpenTextMail; it is destroyed before a new one is built, and by the
        /// popup's close button.
        /// </summary>
        private RgContainer mTextMailContent;
        #endregion

        #region Methods

        public UWinMail()
        {}

        /// <summary>
        /// mRt is assigned first because AddStatic sends its requests through it. The opening
        /// effect runs only when the root container and its transform exist.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();
            if(mMailMain != null && mMailMain.tf != null){UtilUI.SetWinNewEffect2(mMailMain);}
        }

        /// <summary>
        /// Builds the parts that survive every refresh: cover, frame, tab backgrounds, the
        /// claim-all button and the close button. It then requests data and draws the tabs once
        /// before any data has arrived.
        /// </summary>
        void AddStatic()
        {
            // Full-screen colour cover behind the window, created with alpha 1.
            UtilUI.CreateColorCoverLayer(this, 1f);

            // The root gets its own panel at depth 3. The text popup later uses depth 20, so it
            // draws above this window.
            mMailMain = RgCreator.CreateContainer(this, "mMailMain", 0, 0, 0);
            mMailMain.SetPanel(false).depth = 3;

             UtilG.Log("邮件！！！！");
            RgSprite boardName = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Text/Text", "shoujianxiang", 0, 272, 4, UIWidget.Pivot.Center);	
            RgLabel mailHead = RgCreator.CreateText(mMailMain, Lang.inst().Get(2, 11), -263, 256, 10, 18, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            mailHead.SetColor(0xffff00ff);
            RgTexture mainBgS = RgCreator.CreateTexture(mMailMain, "internalNGUI/Textures/panel_0", "panel_0", 0, -5, 0, UIWidget.Pivot.Center);
            mainBgS.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
            mainBgS.SetWH(832, 575);
            // Asks the large background for a collider, which gives the area under the list a hit
            // surface.
            mainBgS.GetCollider();
            RgSprite bgs = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 269, 1, UIWidget.Pivot.Center);
            RgSprite bgs2 = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Base/Base", "panel_bg_6", 0, 196, 1);
            bgs2.SetStyle(UIBasicSprite.Type.Sliced);
            bgs2.SetWH(840, 30);
            // The three tab backgrounds sit at x -304, -132 and 44. These match the button
            // positions in AddTypeBtn, so the rebuilt buttons land on top of them.
            RgSprite bgs3 = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", -304, 214, 2);
            bgs3.SetStyle(UIBasicSprite.Type.Sliced);
            bgs3.SetWH(165, 47);
            RgSprite bgs4 = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", -132, 214, 2);
            bgs4.SetStyle(UIBasicSprite.Type.Sliced);
            bgs4.SetWH(165, 47);
            RgSprite bgs5 = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 44, 214, 2);
            bgs5.SetStyle(UIBasicSprite.Type.Sliced);
            bgs5.SetWH(165, 47);	
			
            // The claim-all button sits at (240, 218), and its text sprite is added separately
            // just above it in depth.
            tGetAllBtn = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Base/Base", "bg_13", 240, 218, 2);
            tGetAllBtn.SetStyle(UIBasicSprite.Type.Sliced);
            tGetAllBtn.SetWH(144,43);
            uGetAllBtn = tGetAllBtn.GetEventLis(false, false, null);

            RgSprite bg = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Text/Text", "quanbushouqu", 240.3f, 219, 3, UIWidget.Pivot.Center);
            bg.SetWH(124,36);

            RgSprite bgss2 = RgCreator.CreateSprite(mMailMain, "externalNGUI/Atlas/Base/Base", "close_btn", 359, 259, 2, UIWidget.Pivot.Center);
            UIEventListener closeBtn = bgss2.GetEventLis(false, true, null);
            closeBtn.onClick += CloseWin;

            // Requests the list for the starting tab (2) together with the text-mail list (key
            // k7). The k7 request is the same one ClickTypeBtn sends for tab 3.
            RgNetwork.SendHttp(mRt, "mail", "&a=" + mMailType, mMailType);
            RgNetwork.SendHttp(mRt, "action", "&key=k7", 1);
			uGetAllBtn.onClick += ClickGetAllBtn;
            // Tabs are drawn once here with no badges; badges and rows only come with the first
            // Update* call.
            AddTypeBtn();
        }
				/// <summary>
				/// 刷新文本邮件
				/// </summary>
				public void UpdateTextMail()
				{
						// Full refresh in the same order as the other updates: tabs first, because
						// AddTypeBtn destroys the container the badges are drawn into.
						AddTypeBtn();
						AddQiPao();
						AddMailBar();
				}

        /// <summary>
        /// Only adds badges. Badges attach to mTypeCont, so any earlier ones stay until AddTypeBtn
        /// next rebuilds that container.
        /// </summary>
        public void UpdateBubble() {
            AddQiPao();
        }
        /// <summary>
        /// Handles a refreshed friend or award list. It first shows pop-ups for what was just
        /// claimed, then rebuilds tabs, badges and rows. On tab 3 mailData stays null, so no pop-up
        /// is shown, but the window is still rebuilt.
        /// </summary>
        public void UpdateMail()
        {
			// Clears pending text prompts before new award pop-ups are queued.
			UWinTool.ShowTextPromptContListClear();
			
			RDMail mailData = null;

			if (mMailType == 1)
			{
				if (Dt.inst.dMailFrd != null){
					mailData = Dt.inst.dMailFrd;
                }
			}
			else if (mMailType == 2)
			{
                if (Dt.inst.dMailAward != null)
				{
					mailData = Dt.inst.dMailAward;
                }
			}
            // Single-claim path. A claim click sets mCurAward, so only that award is shown; awards
            // with flag 10 get no pop-up here.
            if (isGetAllBtn == false)
            {
                if (mCurAward != null)
                {
                    if (mCurAward.flag != 10){
						UWinTool.GetSingleAward(mCurAward, mMailMain);
					}
                }
                else
                {
                    // With no single award, this falls back to comparing lists. mCurAwardList is
                    // empty unless ClickGetAllBtn filled it, and then nothing is shown and
                    // isUpdate ends false.
                    if (mailData != null && mailData.list != null && mCurAwardList != null)
                    {
                        // Keeps each snapshot entry whose id no longer occurs in the new list.
                        // Example: snapshot ids {4, 7, 9} and new list ids {9} give pop-ups for 4
                        // and 7.
                        List<RDMail.Award> newAward = new List<RDMail.Award>();
                        for (int i = 0; i < mCurAwardList.Count; i++)
                        {
                            bool isNew = true;
                            for (int j = 0; j < mailData.list.Count; j++)
                            {
                                if (mailData.list[j].id == mCurAwardList[i].id)
                                {
                                    isNew = false;
                                    break;
                                }
                            }
                            if (isNew)
                            {
                                newAward.Add(mCurAwardList[i]);
                            }
                        }

                        // isUpdate records whether anything vanished, so an unchanged list leaves
                        // it false.
                        if (newAward != null && newAward.Count > 0)
                        {
                            isUpdate = true;
                            for (int i = 0; i < newAward.Count; i++)
                            {
                                 if (newAward[i].flag != 10){
									UWinTool.GetSingleAward(newAward[i], mMailMain);
								}
                            }
                        }
                        else
                        {
                            isUpdate = false;
                        }
                    }
                }
            }
            else
            {
                // Claim-all path: the same comparison as above, but here every vanished award gets
                // a pop-up, flag 10 included.
                if (mailData != null && mailData.list != null && mCurAwardList != null)
                {
                    List<RDMail.Award> newAward = new List<RDMail.Award>();
                    for (int i = 0; i < mCurAwardList.Count; i++)
                    {
                        bool isNew = true;
                        for (int j = 0; j < mailData.list.Count; j++)
                        {
                            if (mailData.list[j].id == mCurAwardList[i].id)
                            {
                                isNew = false;
                                break;
                            }
                        }
                        if (isNew)
                        {
                            newAward.Add(mCurAwardList[i]);
                        }
                    }

                    if (newAward != null && newAward.Count > 0)
                    {
                        isUpdate = true;
                        for (int i = 0; i < newAward.Count; i++)
                        {
                            UWinTool.GetSingleAward(newAward[i], mMailMain);
                        }
                    }
                    else
                    {
                        isUpdate = false;
                    }
                }
            }
            // The rebuild runs even when mailData is null. AddTypeBtn then clears mCurAward and
            // mCurAwardList, so the next refresh starts with no record.
            AddTypeBtn();
            AddQiPao();
            AddMailBar();
            // Resetting here ends the claim-all state, so the next refresh takes the single-claim
            // branch again.
            isGetAllBtn = false;
        }

        /// <summary>
        /// Same claim handling as UpdateMail, with two differences. It returns at once when the
        /// selected tab has no data, so the window is not rebuilt and isGetAllBtn stays set. It
        /// also resets isGetAllBtn before the rebuild rather than after.
        /// </summary>
        public void UpdateMailTwo()
        {
			UWinTool.ShowTextPromptContListClear();
			
            RDMail mailData = null;
            if (mMailType == 1)
            {
                if (Dt.inst.dMailFrd != null){
                    mailData = Dt.inst.dMailFrd;
                }
            }
            else if (mMailType == 2)
            {
                if (Dt.inst.dMailAward != null)
                {
                    mailData = Dt.inst.dMailAward;
                }
            }
            // On tab 3, or before any friend or award data exists, nothing below runs.
            if (mailData == null){
                return;
            }
            if (isGetAllBtn == false)
            {
                 if (mCurAward != null)
                {
                    if (mCurAward.flag != 10){
                        UWinTool.GetSingleAward(mCurAward, mMailMain);
                    }
                }
                else
                {
                    if (mailData.list != null)
                    {
                        List<RDMail.Award> newAward = new List<RDMail.Award>();
                        for (int i = 0; i < mCurAwardList.Count; i++)
                        {
                            bool isNew = true;
                            for (int j = 0; j < mailData.list.Count; j++)
                            {
                                if (mailData.list[j].id == mCurAwardList[i].id)
                                {
                                    isNew = false;
                                    break;
                                }
                            }
                            if (isNew)
                            {
                                newAward.Add(mCurAwardList[i]);
                            }
                        }

                        if (newAward != null && newAward.Count > 0)
                        {
                            isUpdate = true;
                            for (int i = 0; i < newAward.Count; i++)
                            {
                                if (newAward[i].flag != 10){
                                    UWinTool.GetSingleAward(newAward[i], mMailMain);
                                }
                            }
                        }
                        else
                        {
                            isUpdate = false;
                        }
                    }
                }
            }
            else
            {
                if (mailData.list != null)
                {
                    List<RDMail.Award> newAward = new List<RDMail.Award>();
                    for (int i = 0; i < mCurAwardList.Count; i++)
                    {
                        bool isNew = true;
                        for (int j = 0; j < mailData.list.Count; j++)
                        {
                            if (mailData.list[j].id == mCurAwardList[i].id)
                            {
                                isNew = false;
                                break;
                            }
                        }
                        if (isNew)
                        {
                            newAward.Add(mCurAwardList[i]);
                        }
                    }

                    if (newAward != null && newAward.Count > 0)
                    {
                        isUpdate = true;
                        for (int i = 0; i < newAward.Count; i++)
                        {
                            UWinTool.GetSingleAward(newAward[i], mMailMain);
                        }
                    }
                    else
                    {
                        isUpdate = false;
                    }
                }
            }
            isGetAllBtn = false;
            AddTypeBtn();
            AddQiPao();
            AddMailBar();
        }

        /// <summary>
        /// Removes one claimed row in place instead of rebuilding. The rows above or below it move
        /// 92 units, one row height, to close the gap. With mClickId 0 it instead rebuilds
        /// everything, but only if the last comparison found a change.
        /// </summary>
        void RemoveMailBar()
        {
            if (mClickId == 0)
            {
                if (isUpdate)
                {
                    AddTypeBtn();
					AddQiPao();
                    AddMailBar();
                }
            }
            else
            {
                // count is read before the clicked entry is removed from mMailData.list, so the
                // index maths below uses the old length.
                int count = 0;
                if (mMailData != null) { count = mMailData.list.Count; }
               
                if (mMainBarList.ContainsKey(mClickId))
                {
                    // The row is destroyed and its map entry dropped first, so the moves below
                    // touch only the remaining rows.
                    UtilG.Destory(mMainBarList[mClickId]);
                    mMainBarList.Remove(mClickId);
                      UtilG.Log("GetMailListIndex(mClickId)===================" + GetMailListIndex(mClickId));

                    if (GetMailListIndex(mClickId) != -1)
                    {
                        if (count >= 5)
                        {
                            // Compares rows above the clicked one (its index) with rows below it
                            // (count - index - 1). Example with 6 rows: clicking index 4 gives 4 >
                            // 1, so rows 0-3 move down 92. Clicking index 1 gives 1 > 4 false, so
                            // rows 2-5 move up 92.
                            if (GetMailListIndex(mClickId) > (count - (GetMailListIndex(mClickId) + 1)))
                            {
                                for (int i = 0; i < GetMailListIndex(mClickId); i++)
                                {
                                    if (mMainBarList.ContainsKey(mMailData.list[i].id))
                                    {
                                        RgContainer tempCont = mMainBarList[mMailData.list[i].id];
                                        Vector3 vec = tempCont.tf.localPosition;
                                        vec.y -= 92;
                                        tempCont.tf.localPosition = vec;
                                    }
                                }
                            }
                            else
                            {
                                // Rows whose delayed build has not run yet are not in mMainBarList
                                // and are skipped.
                                for (int i = GetMailListIndex(mClickId) + 1; i < count; i++)
                                {
                                    if (mMainBarList.ContainsKey(mMailData.list[i].id))
                                    {
                                        RgContainer tempCont = mMainBarList[mMailData.list[i].id];
                                        Vector3 vec = tempCont.tf.localPosition;
                                        vec.y += 92;
                                        tempCont.tf.localPosition = vec;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Below 5 rows the lower rows always move up. This branch reads
                            // mMainBarList without ContainsKey, so every later row must already
                            // have been built.
                            for (int i = GetMailListIndex(mClickId) + 1; i < count; i++)
                            {
                                RgContainer tempCont = mMainBarList[mMailData.list[i].id];
                                Vector3 vec = tempCont.tf.localPosition;
                                vec.y += 92;
                                tempCont.tf.localPosition = vec;
                            }
                        }
                    }
                    // The entry is removed from the data list last, after every index lookup above
                    // has used the old positions.
                    mMailData.list.Remove(mMailData.list[GetMailListIndex(mClickId)]);
                }

                // Schedules a log of the mask's child count 0.1 s later, after destruction has
                // taken effect.
                mMask.RegisterDelay(delegate {
                    UtilG.Log("mMask.tf.childCount==================================" + mMask.tf.childCount);
                 }, 0.1f);
            }
        }

        /// <summary>
        /// Linear search of mMailData.list by award id. It returns the first matching index, -1
        /// only when mMailData is null, and 0 when no entry matches.
        /// </summary>
        private int GetMailListIndex(int id)
        {
            if (mMailData == null) { return -1; }
            int index = 0;
            int count = mMailData.list.Count;
            for (int i = 0; i < count;i++ )
            {
                RDMail.Award award = mMailData.list[i];
                if (id == award.id)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Rebuilds the three tab buttons for the current mMailType. The selected tab uses sprite
        /// "bg_13" and the others "bg_10". Each button's listener carries its tab number (1, 2 or
        /// 3) for ClickTypeBtn.
        /// </summary>
        public void AddTypeBtn()
        {
            // Every refresh passes through here, which ends any pending single-claim or claim-all
            // record.
            mCurAward = null;
            mCurAwardList.Clear();

            // Destroying the old container also removes the previous badges drawn into it by
            // AddQiPao.
            mTypeCont = UtilG.Destory(mTypeCont) as RgContainer;
            mTypeCont = RgCreator.CreateContainer(mMailMain, "mTypeCont", 0, 0, 0);
            // midH is always 0, so all tab y positions are the literal 211 or 213.
            int midH = 0;
            RgSprite typeBtn1Std = null;
            RgSprite typeBtn2Std = null;
            

            if (mMailType == 1)
            {
                typeBtn1Std = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "bg_13", -304, 211 - midH, 2, UIWidget.Pivot.Center);
                typeBtn1Std.SetStyle(UIBasicSprite.Type.Sliced);
                typeBtn1Std.SetWH(144,43);
                // Only tabs 1 and 2 write into the claim-all listener's parameter. On tab 3 it
                // keeps the previous value, and ClickGetAllBtn reads mMailType instead anyway.
                uGetAllBtn.parameter = 1;
            }
            else
            {
                typeBtn1Std = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "bg_10", -304, 211 - midH, 2, UIWidget.Pivot.Center);
                typeBtn1Std.SetStyle(UIBasicSprite.Type.Sliced);
                 typeBtn1Std.SetWH(144,43);
            }
           

            
            // Each call creates new sprites and listeners, so ClickTypeBtn is attached once per
            // rebuild to fresh objects, not stacked on old ones.
            UIEventListener btnMail = typeBtn1Std.GetEventLis(false, false, null);
            btnMail.parameter = 1;
            btnMail.onClick += ClickTypeBtn;
            RgSprite titleTempTypeStd1 = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Text/Text", "youqingdianshu", -304, 213 - midH, 4, UIWidget.Pivot.Center);

            if (mMailType == 2)
            {
                typeBtn2Std = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "bg_13", -132, 211 - midH, 2, UIWidget.Pivot.Center);
                typeBtn2Std.SetStyle(UIBasicSprite.Type.Sliced);
                typeBtn2Std.SetWH(144,43);
                uGetAllBtn.parameter = 2;
            }
            else
            {
                typeBtn2Std = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "bg_10", -132, 211 - midH, 2, UIWidget.Pivot.Center);
                typeBtn2Std.SetStyle(UIBasicSprite.Type.Sliced);
                 typeBtn2Std.SetWH(144,43);
            }
            UIEventListener btnAward = typeBtn2Std.GetEventLis(false, false, null);
            btnAward.parameter = 2;
            btnAward.onClick += ClickTypeBtn;
            RgSprite titleTempTypeStd2 = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Text/Text", "liwuxiang", -132, 211 - midH, 4, UIWidget.Pivot.Center);

            RgSprite typeBtn3Std;
            // Tab 3 follows the same selected/unselected sprite rule but never touches the
            // claim-all parameter.
            if (mMailType == 3)
            {
                typeBtn3Std = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "bg_13", 44, 211 - midH, 2, UIWidget.Pivot.Center);
                typeBtn3Std.SetStyle(UIBasicSprite.Type.Sliced);
                typeBtn3Std.SetWH(144,43);
                
            }
            else
            {
                typeBtn3Std = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "bg_10", 44, 211 - midH, 2, UIWidget.Pivot.Center);
                typeBtn3Std.SetStyle(UIBasicSprite.Type.Sliced);
                typeBtn3Std.SetWH(144,43);
            }
            UIEventListener btnTextMail = typeBtn3Std.GetEventLis(false, false, null);
            btnTextMail.parameter = 3;
            btnTextMail.onClick += ClickTypeBtn;
           RgSprite titleTempTypeStd3 = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Text/Text", "textmail", 44, 211 - midH, 4, UIWidget.Pivot.Center);

        }

        /// <summary>
        /// Draws count badges into mTypeCont, so it must follow AddTypeBtn. Unread text mails go at
        /// x 118, next to the text tab. The fn count goes at -232 beside tab 1, and the gn count at
        /// -60 beside tab 2.
        /// </summary>
        void AddQiPao()
        {
            int midH = 0;
            RDMail mailData = null;
            if (mMailType == 1)
            {
                if (Dt.inst.dMailFrd != null){
                    mailData = Dt.inst.dMailFrd;
                }
            }
            else if (mMailType == 2)
            {
                if (Dt.inst.dMailAward != null){
                    mailData = Dt.inst.dMailAward;
                }
            }
            else if (mMailType == 3)
            {
                // On tab 3 the friend data is preferred and award data is the fallback, so the tab
                // 1 and tab 2 badges still show while text mail is selected.
                if (Dt.inst.dMailFrd != null){
                    mailData = Dt.inst.dMailFrd;
                }else if (Dt.inst.dMailAward != null){
                    mailData = Dt.inst.dMailAward;
                }
            }
            // Unread text mails are those with status 0. The text badge does not depend on the
            // selected tab and is drawn before the null check below.
            int textCount = 0;
            if (Dt.inst.dTextMailList != null)
            {
                List<DNetTextMailTitle> list = Dt.inst.dTextMailList.ts;
                textCount += list.Count(txt => txt.status == 0);
            }
            if (textCount > 0)
            {
                RgSprite sprTempQiPao = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "flag_7", 118, 220 - midH, 3, UIWidget.Pivot.Center);
                RgLabel textTempNum = RgCreator.CreateText(mTypeCont, "NGUI/Font/num", textCount + string.Empty, 118, 220 - midH, 10, 17, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            }
            // Without friend or award data only the text badge can appear.
            if (mailData == null) { return; }
            if (mailData.fn > 0)
            {
                RgSprite sprTempQiPao = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "flag_7", -232, 220 - midH, 3, UIWidget.Pivot.Center);
                RgLabel textTempNum = RgCreator.CreateText(mTypeCont, "NGUI/Font/num", mailData.fn + string.Empty, -232, 220 - midH, 10, 17, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            }
            if (mailData.gn > 0)
            {
                RgSprite sprTempQiPao = RgCreator.CreateSprite(mTypeCont, "externalNGUI/Atlas/Base/Base", "flag_7", -60, 220 - midH, 3, UIWidget.Pivot.Center);
                // The gn number label sits 2 units higher than its badge, unlike the fn label,
                // which shares its badge's y.
                RgLabel textTempNum = RgCreator.CreateText(mTypeCont, "NGUI/Font/num", mailData.gn + string.Empty, -60, 220 - midH + 2, 10, 17, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            }
        }

		#region 文本邮件
		/// <summary>
		/// Builds the full-text popup from Dt.inst.dTextMailContent. It is parented to mRt rather
		/// than this window, at z -600 and panel depth 20, and holds a title, the sender, a
		/// local-time timestamp and a scrolling body.
		/// </summary>
		public void OnOpenTextMail()
		{
			// Only one popup exists at a time; an existing one is destroyed before the new one is
			// built.
			if(mTextMailContent != null)
			{
                UtilG.Destory(mTextMailContent as RgContainer);
            }
			var tempContent = Dt.inst.dTextMailContent;
			
			///UI相关
			mTextMailContent = 	RgCreator.CreateContainer(mRt,"mMailContent",0,0,0,-600);
            mTextMailContent.SetPanel(false).depth = 20;
            mTextMailContent.SetPanel(false).sortingOrder = 20;
            // The cover layer under the popup blocks the mail window behind it.
            UtilUI.CreateCoverLayer(mTextMailContent);
			
            //搭建实体布局
            var tempSub_CoverBg = RgCreator.CreateSprite(mTextMailContent, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -10, 2, UIWidget.Pivot.Center);
            tempSub_CoverBg.SetStyle(UIBasicSprite.Type.Sliced);
            tempSub_CoverBg.SetWH(680,524);
			
            var tempSub_CoverHead = RgCreator.CreateText(mTextMailContent, tempContent.title, 0, 207, 3, 25, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            tempSub_CoverHead.SetOutline(0x877456ff, 1f, 1f);
            tempSub_CoverHead.SetColor(0xffffffff);
            tempSub_CoverHead.SetAlign(UIWidget.Pivot.Left);
            tempSub_CoverHead.SetPos(new Vector3(-308, 198), false);
			
            var tempSub_BottomCont = RgCreator.CreateText(mTextMailContent, tempContent.from, -100, 107, 3, 25, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            tempSub_BottomCont.SetAlign(UIWidget.Pivot.Left);
            tempSub_BottomCont.SetPos(new Vector3(-308, 158, 0), false);
			
            var timestr = tempContent.ctime;
            // ctime is a timestamp converted to DateTime, then shown in local time as yyyy/MM/dd
            // HH:mm:ss.
            DateTime targetTime = UtilG.StampToDateTime(timestr);
            var time = targetTime.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");

            var tempSub_TimeCont = RgCreator.CreateText(mTextMailContent, time, 192, 158, 3, 23, UIWidget.Pivot.Center, 0, 0xfaecbbff);
			
            var tempSub_CoverSp = RgCreator.CreateSprite(mTextMailContent, "externalNGUI/Atlas/Base/Base", "flag_61", 0, 125, 3, UIWidget.Pivot.Center);
            tempSub_CoverSp.SetStyle(UIBasicSprite.Type.Sliced);
            tempSub_CoverSp.SetWH(630,6);
			
            // The mask's parent becomes the scroll panel. Depth 21 keeps the body above the
            // popup's own panel at 20.
            var TextMask = UtilUI.CreateMask(mTextMailContent, new Vector3(0, -24, 0), new Vector4(0, -45, 680, 360), 2, 0, true);
			
            var TextScroll = TextMask.parent.SetPanel(false);
            TextScroll.depth = 21;
            TextScroll.sortingOrder = 21;
            TextScroll.clipOffset = new Vector2(TextScroll.clipOffset.x, TextScroll.clipOffset.y );
			
            RgLabel TextDetails = RgCreator.CreateText(TextMask, "Mail Content", -316, 147, 4, 20, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            TextDetails.SpacingY = 10;
            TextDetails.CancelOutline();
            TextDetails.SetAlign(UIWidget.Pivot.TopLeft);
            // ResizeHeight with a 640 max width lets long content grow downward. The drag scroll
            // below then scrolls it vertically inside the mask.
            TextDetails.Overflow = UILabel.Overflow.ResizeHeight;
            TextDetails.SetMaxWidth(640);
            TextDetails.SetPos(new Vector3(-316, 126, 0), false);
            TextDetails.Text = tempContent.content;
            TextDetails.SetDragScroll(TextMask.parent.tf,UIScrollView.Movement.Vertical,100,UIScrollView.DragEffect.MomentumAndSpring,null);
            var tempSub_DetailsCloseBtn = RgCreator.CreateSprite(mTextMailContent, "externalNGUI/Atlas/Base/Base", "close_btn", 290, 228, 10, UIWidget.Pivot.Center);
            // The close handler is assigned with '=', replacing any other click handler on that
            // button.
            tempSub_DetailsCloseBtn.GetEventLis(false, true, null).onClick = (GameObject a) => {
				UtilG.Destory(mTextMailContent as RgContainer);
            };
		}
		#endregion
		/// <summary>
		/// Rows for the text tab. The shared list is sorted in place, unread first, then by
		/// descending id. Each row is built with a delay of 0.02 s per index. Both the row
		/// background and the read button call OnClickRead with {id, status}.
		/// </summary>
		private void AddTextMailBar()
        {
            // A missing list or title array shows only the empty-list label.
            if (Dt.inst.dTextMailList == null || Dt.inst.dTextMailList.ts == null)
            {
                RgLabel mailNoItem = RgCreator.CreateText(mMask, Lang.inst().Get(2, 17), 0, 0, 10, 26, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                return;
            }
            List<DNetTextMailTitle> mailDatas = Dt.inst.dTextMailList.ts;
            // Sorting mutates Dt.inst.dTextMailList.ts itself. Status ascending puts status 0
            // (unread) first, and within equal status a higher id comes first.
            mailDatas.Sort((a, b) =>
            {
                if (a.status != b.status)
                    return a.status.CompareTo(b.status);
                return b.id.CompareTo(a.id);
            });
            int count = mailDatas.Count;
            int h = 92;
            for (int i = 0; i < count; i++)
            {
                DNetTextMailTitle mailTitle = mailDatas[i];

                // Row i sits at y = 132 - 92i, so row 0 is at 132 and row 4 at -236. The empty
                // container is created at once and filled later.
                RgContainer mailBarCont = RgCreator.CreateContainer(mMask, "mMailBarCont" + i, 0, 132 - i * h);
                // Row contents are filled in a delayed callback; row i appears after i * 0.02 s,
                // so row 9 shows after 0.18 s.
                mMask.RegisterDelay(delegate(object[] _params)
                    {
                        DNetTextMailTitle m = _params[0] as DNetTextMailTitle;
                        RgContainer a = _params[1] as RgContainer;
                        int count_ = (int)_params[2];
                        int i_ = (int)_params[3];

                        RgSprite boardCover = RgCreator.CreateSprite(a, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, 2);
                        boardCover.SetStyle(UIBasicSprite.Type.Sliced);
                        boardCover.SetWH(788,90);
                        UIEventListener coverListener = boardCover.GetEventLis(false, true, null);
                       
                        boardCover.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
                        // The status packed here decides which request id OnClickRead sends.
                        coverListener.parameter = new object[] { m.id, mailTitle.status};
                        coverListener.onClick += OnClickRead;
                        RgSprite mailSenderHead = RgCreator.CreateSprite(a, "externalNGUI/Atlas/Base/Base", "email_icon", -332, -10, 3, UIWidget.Pivot.Center);
                        RgLabel headName = RgCreator.CreateText(a, mailTitle.from, 116, 0, 3, 25, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                        headName.SetAlign(UIWidget.Pivot.Left);
                        headName.Overflow = UILabel.Overflow.ShrinkContent;
                        headName.SetWH(100, 26);
                        headName.SetPos(new Vector3(120, 0, 0), false);
                        RgLabel itemContent = RgCreator.CreateText(a, m.title, -280, 0, 3, 24, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                        itemContent.SetAlign(UIWidget.Pivot.Left);
                        itemContent.Overflow = UILabel.Overflow.ShrinkContent;
                        itemContent.SetWH(390,26);
                        itemContent.SetPos(new Vector3(-280, 0, 0), false);
                        RgContainer mailBarMask = RgCreator.CreateContainer(a, "mBarMask", 0, 0, 20);
                        // Unread rows get a read button whose press sprite "btn_3" is shown only
                        // while pressed. Read rows show a text label instead.
                        if (mailTitle.status == 0)
                        {
                            RgSprite tPress = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "btn_3", 292, 0, 5, UIWidget.Pivot.Center);
                            tPress.active = false;
                            RgSprite detailsOpenBtn = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "bg_3", 292, 0, 4, UIWidget.Pivot.Center);
                            RgSprite readMailLbl = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Text/Text", "readmail", 292, 0, 6, UIWidget.Pivot.Center);
                            UIEventListener readMailLis = detailsOpenBtn.GetEventLis(false, true, null);
                            readMailLis.onPress += (_go, _press) =>
                            {
                                tPress.active = _press;
                            };
                            readMailLis.parameter = new object[] { m.id, mailTitle.status};
                            readMailLis.onClick += OnClickRead;
                        }else{
                            RgLabel notItem = RgCreator.CreateText(mailBarMask, Lang.inst().Get(2,932), 292, 0, 4, 25,UIWidget.Pivot.Center, 0, 0xfaecbbff);
                        }
                    }, i * 0.02f, new object[] { mailTitle,mailBarCont, i, count });
            }
        }
        /// <summary>
        /// Rebuilds the list area for the current tab. For tabs 1 and 2 it creates one row per
        /// award, each with sender icon, title, award icon, amount, date and claim button. The rows
        /// fill in with the same staggered delay used for text mail.
        /// </summary>
        public void AddMailBar()
        {
            // The map is emptied before rebuilding so ids from the destroyed rows don't linger.
            mMainBarList.Clear();
            mItemCont = UtilG.Destory(mItemCont) as RgContainer;
            mItemCont = RgCreator.CreateContainer(mMailMain, "mItemCont", 0, 0, 0);

            // The mask view is 788 x 450, offset -45 in y; the scroll bar beside it is 440 units
            // long at (418, -52).
            mMask = UtilUI.CreateMask(mItemCont, new Vector3(0,0,0), new Vector4(0, -45, 788, 450), 4, 0, false);
            
            RgContainer mScrollBarCont = UtilUI.SetScrollBar(mItemCont, 440, 10);
            mScrollBarCont.X = 418;
            mScrollBarCont.Y = -52;
            UIScrollBar tScrollBar = mScrollBarCont.go.GetComponent<UIScrollBar>();

            // Tab 3 branches off before mMailData is reassigned, so the friend or award data stays
            // in mMailData.
            if (mMailType == 3)
            {
                AddTextMailBar();
                return;
            }      
       
            mMailData = null;
            if (mMailType == 1)
            {
                if (Dt.inst.dMailFrd != null){
                    mMailData = Dt.inst.dMailFrd;
                }
            }
            else if (mMailType == 2)
            {
                if (Dt.inst.dMailAward != null){
                   mMailData = Dt.inst.dMailAward;
                }
            }
            // A missing list shows the empty message for the current tab: Lang (2,12) for friends,
            // (2,13) for awards.
            if (mMailData == null || mMailData.list == null)
            {
                if (mMailType == 1)
                {
                    RgLabel mailNoItem = RgCreator.CreateText(mMask, Lang.inst().Get(2, 12), 0, 0, 10, 26, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                    mailNoItem.SetMaxWidth(390);
                    mailNoItem.SetSpacling(2,8);
                }
                else
                {
                    RgLabel mailNoItem = RgCreator.CreateText(mMask, Lang.inst().Get(2, 13), 0, 0, 10, 26, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                }
                return;
            }
            // A zero count in fn or gn shows the empty message even if list still has entries.
            if (mMailData.fn == 0 && mMailType == 1)
            {
                RgLabel mailNoItem = RgCreator.CreateText(mMask, Lang.inst().Get(2, 12), 0, 0, 10, 26, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                mailNoItem.SetMaxWidth(390);
                mailNoItem.SetSpacling(2,8);
                return;
            }
            if (mMailData.gn == 0 && mMailType == 2)
            {
                RgLabel mailNoItem = RgCreator.CreateText(mMask, Lang.inst().Get(2, 13), 0, 0, 10, 26, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                return;
            }
            int h = 92;
            
            int count = mMailData.list.Count;
            // With 5 or more rows nothing extra is added. With fewer, a near-transparent sprite
            // (colour 0x00000001) fills the 788 x 450 view, so the mask has a full-size area even
            // when the rows don't cover it.
            if (count >= 5)
            {
                
            }
            else
            {
                RgSprite boardCover = RgCreator.CreateSprite(mMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 178, 1, UIWidget.Pivot.Top);
                boardCover.SetStyle(UIBasicSprite.Type.Sliced);
                boardCover.SetColor(0x00000001);
                boardCover.SetWH(788,450);
            }
            // Rows use the same layout and delay as text mail: y = 132 - 92i, built after i * 0.02
            // s.
            for (int i = 0; i < count; i++)
            {
                RgContainer mailBarCont = RgCreator.CreateContainer(mMask, "mMailBarCont" + i, 0, 132 - i * h);
                RDMail.Award tAward = mMailData.list[i];
                // The award, container, index and count are passed through the params array rather
                // than captured.
                mMask.RegisterDelay(delegate(object[] _params)
                    {
                        RDMail.Award m = _params[0] as RDMail.Award;
                        RgContainer a = _params[1] as RgContainer;
                        int count_ = (int)_params[2];
                        int i_ = (int)_params[3];

                        RgSprite boardCover = RgCreator.CreateSprite(a, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0,2);
                        boardCover.SetStyle(UIBasicSprite.Type.Sliced);
                        boardCover.SetWH(788,90);

                        #region bgs
                        RgSprite PropFrame = RgCreator.CreateSprite(a, "externalNGUI/Atlas/Base/Base", "panel_box_1", -347, 2, 21);
                        #endregion
                        #region  header
                        RgContainer mailBarMask = RgCreator.CreateContainer(a, "mBarMask", 0, 0, 20);

                        RgSprite mailSenderHead;
                        // On the friend tab the sender icon comes from headid; otherwise headid 2
                        // selects "flag_38" and every other value "flag_39".
                        if (mMailType == 1)
                        {
                            KeyValuePair<string, string> headInfo = UtilItem.GetFriendHeadInfo(m.headid);
                            mailSenderHead = RgCreator.CreateSprite(mailBarMask, headInfo.Value, headInfo.Key, -347, 3, 0, UIWidget.Pivot.Center);
                        }
                        else if (m.headid == 2)
                        {
                            mailSenderHead = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "flag_38", -347, 3, 0, UIWidget.Pivot.Center);
                        }
                        else
                        {
                            mailSenderHead = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "flag_39", -347, 3, 0, UIWidget.Pivot.Center);
                        }
                        RgLabel headName = RgCreator.CreateText(mailBarMask, m.title, -285, 0, 10, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                        headName.SetMaxWidth(244);
                        headName.SpacingY = 5;
                        headName.SetColor(0xffa400ff);
                        headName.SetShadow(255,1,1.5f);
                        #endregion
                        int startX = 0;
                        #region  boutton
                        RgSprite tPress = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "btn_3", 292, 0, 5, UIWidget.Pivot.Center);
                        tPress.active = false;
                        RgSprite hirePackTmplBtn = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "bg_3", 292, 0, 4, UIWidget.Pivot.Center);
                        RgSprite mailMenuBtnLbl = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Text/Text", "shouqu", 292, 0, 6, UIWidget.Pivot.Center);
                        UIEventListener recievByBtnLis = hirePackTmplBtn.GetEventLis(false, true, null);
                        // The "btn_3" sprite is visible only while the claim button is held down.
                        recievByBtnLis.onPress += (_go,_press) =>
                        {
                            if(_press){
                                tPress.active = true;
                            }else{
                                 tPress.active = false;
                            }
                        };
                        // Both the claim button and the whole row background carry the award and
                        // call ClickGetBtn, so clicking anywhere on the row claims it.
                        recievByBtnLis.parameter = m;
                        recievByBtnLis.onClick += ClickGetBtn;

                        #region

                        // The background also drives dragging of the scroll view, linked to the
                        // scroll bar from above.
                        boardCover.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical,35, UIScrollView.DragEffect.MomentumAndSpring, tScrollBar);
                        UIEventListener coverListener = boardCover.GetEventLis(true,true,a);
                        coverListener.parameter = m;
                        coverListener.onClick += ClickGetBtn;


                        RgSprite tempAward = null;
                        string cellShow = string.Empty;
                        // Amounts of 10000 or more are divided by 10000 and given the Lang (2,931)
                        // suffix. 25000 shows "2.5" plus the suffix, while 9999 shows "9999".
                        if (m.num >= 10000)
                            cellShow = (m.num / 10000f).ToString() + Lang.inst().Get(2, 931);
                        else
                            cellShow = m.num.ToString() + string.Empty;
                        // Rune awards (flag 9) keep their quality in num, so the amount shown is
                        // always "1".
                        if (m.flag == 9)
                        {
                            cellShow = "1";
                        }
                        RgLabel awardShowNum = RgCreator.CreateText(mailBarMask, cellShow, startX + 55, 0, 10, 24, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                        // The amount label was placed at x 55 before this switch. Each known flag
                        // draws an icon at x 0 and moves startX to 120; an unknown flag leaves
                        // startX at 0, so the date lands on the icon slot.
                        switch (m.flag)
                        {
                            case 1:
                              tempAward=  RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "flag_21", startX, 0, 4, UIWidget.Pivot.Center);
                              tempAward.SetScale(0.6f);
                                startX += 120;
                                break;
                            case 2:
                                tempAward=  RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2004), startX, 0, 4, UIWidget.Pivot.Center);
                                tempAward.SetScale(0.6f);
                                startX += 120;
                                break;
                            case 3:
                                tempAward=  RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "start_icon", startX, 0, 4, UIWidget.Pivot.Center);
                                tempAward.SetScale(0.6f);
                                startX += 120;
                                break;
                            case 4:
                                tempAward=  RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall( 2003), startX, 0, 4, UIWidget.Pivot.Center);
                                tempAward.SetWHScale(0.6f);
                                startX += 120;
                                break;
                            case 5:
                               
                                tempAward=  RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2001), startX, 0, 4, UIWidget.Pivot.Center);
                                tempAward.SetWHScale(0.6f);
                                startX += 120;
                                break;
                            case 6:
                                tempAward = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2002), startX, 0, 4, UIWidget.Pivot.Center);
                                tempAward.SetWHScale(0.6f);
                                startX += 120;
                                break;
                            case 7:
                                RDUnit tTempUnit = new RDUnit();
                                tTempUnit = RDUnit.GetBaseByKindId(m.cid);
                                KeyValuePair<string, string> iconInfo = UtilItem.GetUnitIconInfo(tTempUnit);
                                tempAward = RgCreator.CreateSprite(mailBarMask, iconInfo.Value, iconInfo.Key, startX, 0, 4, UIWidget.Pivot.Center);
                                tempAward.SetScale(0.6f);
                                RgSprite iconRang = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "head_frame", startX, 0, 5, UIWidget.Pivot.Center);
                                iconRang.SetScale(0.6f);
                                startX += 120;
                                break;
                            // Flags 8 and 10 both draw the item with id cid.
                            case 8:case 10:
                                UtilIcon.GetItemIcon(mailBarMask, RDItem.GetById(m.cid), startX, 0, 4,false,1,true).SetScale(0.6f);
                                startX += 120;
                                break;
                            case 9:
                                int tmpC = m.cid;
                                // cid packs the rune: set = cid / 100 % 100 and index = cid % 100.
                                // For example, cid 1203 gives set 12, index 3, with quality taken
                                // from num.
                                RDRune.RuneSet set = (RDRune.RuneSet)(tmpC / 100 % 100);
                                RDRune.RuneIdx idx = (RDRune.RuneIdx)(tmpC % 100);
                                RDRune rd = new RDRune();
                                rd.runeSet = set;
                                rd.runeIdx = idx;
                                rd.quality = (RDRune.RuneQuality)m.num;
                                UtilIcon.GetRuneItem2(mailBarMask, rd, startX).SetScale(0.5f);
                                startX += 120;
                                break;
                        }
                        #endregion
                        #region time
                        // The date sprite and label follow the award icon, at startX and startX +
                        // 55.
                        RgSprite mailDateBg = RgCreator.CreateSprite(mailBarMask, "externalNGUI/Atlas/Base/Base", "flag_8", startX, 0, 4, UIWidget.Pivot.Center);
                        RgLabel mailDateLbl = RgCreator.CreateText(mailBarMask, m.day, startX + 55, 0, 10, 24, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                        #endregion

                        #endregion
                        // The row is registered only once built. Dictionary.Add throws if two
                        // awards share an id.
                        mMainBarList.Add(tAward.id, a);
                    }, i * 0.02f, new object[] { tAward, mailBarCont, i, count });
            }
          
        }

        #region getBtn
        /// <summary>
        /// Handles a tab click. The listener's parameter is the tab number written by AddTypeBtn.
        /// mMailType is set immediately and the matching request is sent; the view itself changes
        /// only when an Update* method runs with the reply.
        /// </summary>
        private void ClickTypeBtn(GameObject _obj)
        {
            mCurAward = null;
            int tFlag = (int)RgView.GetListener(_obj).parameter;

            // 相同页面不刷新
            if (mMailType == tFlag)
                return;
            if (tFlag == 1) //友情好友邮件。奖励邮件
            {
                mMailType = tFlag;
                // Tabs 1 and 2 request the "mail" list, passing the tab number in the query.
                RgNetwork.SendHttp(mRt, "mail", "&a=" + mMailType, mMailType);
            }
            else if (tFlag == 2)
            {
                mMailType = tFlag;
                RgNetwork.SendHttp(mRt, "mail", "&a=" + mMailType, mMailType);
            }
            else if (tFlag == 3)
            {
                mMailType = tFlag;
                // Tab 3 requests the text-mail list with key k7, the same request Init sends.
                RgNetwork.SendHttp(mRt, "action", "&key=k7", mMailType);
            }
        }
		/// <summary>
		/// 请求文本邮件列表
		/// </summary>
		public void RequestTextMailList()
		{
				// Selects tab 3 and requests the text list, with no check for tab 3 already being
				// selected, unlike ClickTypeBtn.
				mMailType = 3;
				RgNetwork.SendHttp(mRt, "action", "&key=k7", mMailType);
		}

		/// <summary>
		/// Builds a "set name xN" string for rune awards (flag 9) from the set digits of cid; for
		/// any other flag it returns an empty string.
		/// </summary>
		private string SwitchStyle(RDMail.Award _award)
        { 
            string str=string.Empty;
         switch (_award.flag)
            {
                case 9:
                    int tmpC = _award.cid;
                    RDRune.RuneSet set = (RDRune.RuneSet)(tmpC / 100 % 100);
                  str = UtilText.RuneSetEnum(set) + " x" + _award.num;
                    break;
                
            }
          return str;
        }
        /// <summary>
        /// Sends the k8 request for the clicked text mail. The id is the mail id from the row's
        /// {id, status} parameter; the last argument is 10 for an unread mail (status 0) and 0
        /// otherwise.
        /// </summary>
        private void OnClickRead(GameObject go)
        {
            object[] o = RgView.GetListener(go).parameter as object[];
            int id = (int)o[0];
            int isStatus = (int)o[1];
            int pid = 0;
            if (isStatus == 0)
            {
                pid = 10;
            }
            else
            {
                pid = 0;
            }
            RgNetwork.SendHttp(mRt, "action", "&key=k8&a=" + id, pid);
        }
        /// <summary>
        /// 点击获得邮件按钮
        /// </summary>
        /// <param name="_obj">游戏体</param>
        private void ClickGetBtn(GameObject _obj)
        {
            RDMail.Award tAward = RgView.GetListener(_obj).parameter as RDMail.Award;
            if (tAward == null)
                return;
            mCurAwardList.Clear();
            mCurAward = tAward;
            mClickId = tAward.id;
            // The request id is 5 on the friend tab and 6 on the award tab; on tab 3 it stays 0.
            int index = 0;
            if (mMailType == 1)
            {
                index = 5;
            }
            else if (mMailType == 2)
            {
                index = 6;
            }
            // Unit awards (flag 7) are blocked with a prompt when the pet unit list already fills
            // all slots, and no request is sent.
            if (tAward.flag == 7)
            {
                if (Dt.inst.dPetTest.unitList.Count >= Dt.inst.dPetTest.slot)
                {
					UWinTool.ShowTextPrompt(mMailMain,Lang.inst().Get(2,15),10,0);
                }
                else
                {
                    RgNetwork.SendHttp(mRt, "action", "&key=k4&a=" + tAward.id, index);
                }
            }
            else if (tAward.flag == 9)
            {
                // Rune set taken as cid % 10000 / 100; for cid 1203 that is 12. Runes already
                // owned in that set are counted.
                int curRuneSetNumber = tAward.cid % 10000 / 100;
                int curRuneSetUsedNumber = 0;
                if (Dt.inst.dRune != null)
                {
                    for (int i = 0; i < Dt.inst.dRune.runeList.Count; i++)
                    {
                        if ((int)Dt.inst.dRune.runeList[i].runeSet == curRuneSetNumber)
                        {
                            curRuneSetUsedNumber += 1;
                        }
                        // Counting stops at 30: that many runes of one set blocks the claim with
                        // an alert.
                        if (curRuneSetUsedNumber >= 30)
                        {
                            break;
                        }
                    }
                    if (curRuneSetUsedNumber >= 30)
                    {
						UWinTool.ShowSubmitAlert(mMailMain,Lang.inst().Get(2,16),10,null,null,1);
                    }
                    else
                    {
                        RgNetwork.SendHttp(mRt, "action", "&key=k4&a=" + tAward.id, index);
                    }
                }else{
                    RgNetwork.SendHttp(mRt, "action", "&key=k4&a=" + tAward.id, index);
                }
            }            
            else if (tAward.flag == 10)
            {
                 // Flag 10 passes the item id (cid) as the last argument instead of the tab-based
                 // id.
                 RgNetwork.SendHttp(mRt, "action", "&key=k4&a=" + tAward.id, tAward.cid);
            }
            else
            {
                RgNetwork.SendHttp(mRt, "action", "&key=k4&a=" + tAward.id, index);
            }
           
        }
		/// <summary>
		/// 宝箱开启
		/// </summary>
		public void BaoxiangOpenEffect(object _item,int _id)
		{
			// Passes the item and id to the shared chest-opening effect, shown inside this
			// window's root.
			UWinTool.BaoxiangOpenEffect(mMailMain,_item,_id);
		}
		
        /// <summary>
        /// Claims every mail on tab 1 or 2 with one k5 request, a=1 or a=2 with ids 5 or 6. It does
        /// nothing on tab 3.
        /// </summary>
        private void ClickGetAllBtn(GameObject _obj)
        {
            int tFlag = mMailType;
            if (tFlag == 3)
                return;
            // mClickId 0 and a null mCurAward make the next refresh take the list-comparison path.
            mClickId = 0;
            mCurAward = null;
            // The current list is copied entry by entry into mCurAwardList for later comparison;
            // the list is not cleared first.
            if (mMailData != null && mMailData.list != null && mMailData.list.Count > 0)
            {
                for (int b = 0; b < mMailData.list.Count; b++)
                {
                    mCurAwardList.Add(mMailData.list[b]);
                }
            }
            if (tFlag == 1)
            {
                RgNetwork.SendHttp(mRt, "action", "&key=k5&a=1", 5);
            }
            if (tFlag == 2)
            {
                RgNetwork.SendHttp(mRt, "action", "&key=k5&a=2", 6);
            }
            // Set after the request is sent; the next UpdateMail or UpdateMailTwo reads it and
            // resets it.
            isGetAllBtn = true;
        }
        #endregion

        public override void CloseWin(GameObject _go)
        {
            // Teardown runs only after the closing effect finishes: the base close, removal from
            // mRt, then mRt's refresh and background removal, in that order.
            UtilUI.SetWinNewEffect3(mMailMain,delegate {
                base.CloseWin(_go);
                mRt.RemoveWinMail();
                mRt.UpdateInitial(false);
                mRt.RemoveUBg();
            });
        }
        #endregion
	}
}
