/*
 * Builds the guild war member window and keeps the set of selected member ids in step with it.
 * Init calls AddStatic, which lays out the fixed frame and then requests "gwarusers". UpdateData
 * reads the shared member data and clears the selection. It draws one row per member with
 * SingleItem, which preselects every member whose defflag is 1. FightBtn and GuildWarMemberInfo
 * run only after the rows, because both read that selection. Row ticks edit mApplyIDList and
 * rewrite mMemberNum. The bottom button sends the comma-joined ids, and CloseWin unregisters the
 * window through UMain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
    public class UWinGuildMember : UWin
    {
        // =============================== Variable ==============================================
        private UMain mRt;
        #region "静态父容器组"
        private RgContainer mWinGuildMember;                //掌机Win 容器
        /// <summary>
        /// Clipped scroll area that holds every member row; each row is parented here and drags
        /// this area's parent.
        /// </summary>
        private RgContainer mMask;
        /// <summary>
        /// Header strip above the list; GuildWarMemberInfo destroys and recreates it on every
        /// update so labels never stack.
        /// </summary>
        private RgContainer mGuildWarMemberInfoCont;
        /// <summary>
        /// Bottom action button; FightBtn recreates it and destroys it again when the current state
        /// offers no action.
        /// </summary>
        private RgContainer mFightBtnCont;
        #endregion

        /// <summary>
        /// Taken from Dt.inst.dGuildWarMember in UpdateData; the rows, the button, the header and
        /// the click handlers all read ts, tdeknum, isbeginwar and the counts from this reference.
        /// </summary>
        private RDGuildWarMember.DNetGuildWarMember mGuildWarMemberData;
        /// <summary>
        /// Header label that shows the selected count against its limit. Row clicks rewrite its
        /// text, and the handlers test it for null because some header states create no counter.
        /// </summary>
        private RgLabel mMemberNum;
        /// <summary>
        /// User ids (the u field) of the currently ticked members. Contains checks keep them
        /// unique, UpdateData clears them, and the bottom button joins them with commas.
        /// </summary>
        private List<string> mApplyIDList = new List<string>();
        /// <summary>
        /// Row containers drawn by SingleItem; UpdateData destroys them before drawing new rows.
        /// </summary>
        private List<RgContainer> mItemConts = new List<RgContainer>();
        // =============================== MonoBehaviour ==============================================
        #region "[生命周期] 初始化"
        public UWinGuildMember()
        {

        }
        #endregion
        #region "[生命周期] 继续"
        /// <summary>
        /// Stores the UMain before AddStatic runs, because AddStatic's final request is sent
        /// through mRt.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            base.Init(_uMain);
            mRt = _uMain;
            AddStatic();
        }
        #endregion
        #region "[生命周期] 发送协议后允许更新"
        /// <summary>
        /// Builds the parts that never change: a panel at depth and sorting order 3, a color cover,
        /// the list mask, the sliced background, the title, the close button, the content frame and
        /// two corner pieces. The member request goes out only after all of this exists.
        /// </summary>
        private void AddStatic()
        {
            //-----------------------静态容器---------------------------------------------------------------
            mWinGuildMember = RgCreator.CreateContainer(this, "mUWinGuildMember");
            mWinGuildMember.SetPanel(false).depth=3;
            mWinGuildMember.SetPanel(false).sortingOrder = 3;
            UtilUI.CreateColorCoverLayer(mWinGuildMember);
            // The mask is 890 by 415 and sits 3 px lower, matching the content frame at y -3; rows
            // placed 100 px apart scroll inside it.
            mMask = UtilUI.CreateMask(mWinGuildMember, new Vector3(0,-3,0), new Vector4(0, 0, 890, 415),4,4);
            //-----------------------窗口---------------------------------------------------------------
            RgTexture mBGTexture = RgCreator.CreateTexture(mWinGuildMember, "internalNGUI/Textures/panel_0", "panel_0", 0, -13);
            // The sliced border keeps the frame edges unstretched when it is sized to 952 by 621
            // below.
            mBGTexture.SetStyle(UITexture.Type.Sliced, new Vector4(53, 35, 53, 125));
            mBGTexture.SetWH(952, 621);
            mBGTexture.GetCollider();
            UtilUI.WinScaleEffect(mWinGuildMember, mBGTexture);

            //-----------------------名字框---------------------------------------------------------------
            RgSprite tClanNameBgSprite = RgCreator.CreateSprite(mWinGuildMember, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 287.5f-5,9);
            tClanNameBgSprite.SetStyle(UIBasicSprite.Type.Sliced);
            tClanNameBgSprite.SetWH(420, 48);
            RgSprite tClanNameSprite = RgCreator.CreateSprite(mWinGuildMember, "externalNGUI/Atlas/Text/Text", "gonghuizhanchengyuan", 0, 287.5f+0.2f,10);
            //-----------------------右关闭按键---------------------------------------------------------------
            RgSprite tCloseTexture = RgCreator.CreateSprite(mWinGuildMember, "externalNGUI/Atlas/Base/Base", "close_btn", 416, 280, 3);
            // The close sprite routes straight to CloseWin, so closing always unregisters the
            // window from UMain.
            tCloseTexture.GetEventLis().onClick += CloseWin;
            //-----------------------内容框---------------------------------------------------------------
            RgSprite tBgSprite = RgCreator.CreateSprite(mWinGuildMember, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -3,1);
            tBgSprite.SetStyle(UIBasicSprite.Type.Sliced);
            tBgSprite.SetWH(910, 440);
            RgTexture tBgLTexture = RgCreator.CreateTexture(mWinGuildMember, "externalNGUI/Textures/panel_33", "panel_33", -412 , -265, 4);
            RgTexture tBgRTexture = RgCreator.CreateTexture(mWinGuildMember, "externalNGUI/Textures/panel_33", "panel_33", 412, -265, 4);
            // Uses the same texture as the left corner, turned 180 degrees about Y, so the right
            // piece at x 412 appears mirrored.
            tBgRTexture.tf.localEulerAngles = new Vector3(0, -180, 0);

            // Asks the server for the member list; nothing in AddStatic draws rows, so the list
            // stays empty until UpdateData runs.
            RgNetwork.SendHttp(mRt, "gwarusers");
        }
        #endregion
        /// <summary>
        /// Redraws from Dt.inst.dGuildWarMember. The selection is cleared first because SingleItem
        /// refills it from defflag. The button and header are built last so the header count
        /// includes those preselected members. For example, 4 members with 2 flagged show a count
        /// of 2.
        /// </summary>
        public void UpdateData()
        {
            mGuildWarMemberData = Dt.inst.dGuildWarMember;
            mApplyIDList.Clear();
            for (int i = 0; i < mItemConts.Count; ++i)
            {
                UtilG.Destory(mItemConts[i]);
            }
            mItemConts.Clear();

            // A null or empty ts draws no rows, but the button and header are still built, with a
            // count of zero.
            if (mGuildWarMemberData.ts != null && mGuildWarMemberData.ts.Count > 0)
            {
                for (int i = 0; i < mGuildWarMemberData.ts.Count; ++i)
                {
                    // While wtime is positive, every row uses the plain layout with no tick box.
                    // Otherwise, rows get the selectable layout unless guildlvl is 1.
                    if (Dt.inst.dGuildWar.wtime > 0)
                    {
                        // Rows start at y 160 and go down by 100 each: index 0 sits at 160, and
                        // index 3 at -140.
                        SingleItem(mMask, mGuildWarMemberData.ts[i], 0, 160 - 100 * i, 10);
                    }
                    else
                    {
                        SingleItem(mMask, mGuildWarMemberData.ts[i], 0, 160 - 100 * i, 10, Dt.inst.dCub.guildlvl==1?false:true);
                    }
                }
            }

            FightBtn();
            GuildWarMemberInfo();
        }
        /// <summary>
        /// Picks the header text from applytime, isbeginwar, guildlvl and isapply. The counters use
        /// mApplyIDList.Count, so this must follow the row build.
        /// </summary>
        private void GuildWarMemberInfo()
        {
            // Destroy and recreate, so calling UpdateData again replaces the header instead of
            // adding a second one.
            mGuildWarMemberInfoCont = UtilG.Destory(mGuildWarMemberInfoCont);
            mGuildWarMemberInfoCont = RgCreator.CreateContainer(mWinGuildMember, "mGuildWarMemberInfoCont", 0, 235);

            // The previous counter is destroyed before any branch runs. Branches that create none
            // leave the handlers' null checks to skip text updates.
            mMemberNum = UtilG.Destory(mMemberNum);
            // If applytime is zero or below, the choice depends on isbeginwar and the guild level.
            // A positive applytime shows the signup count or the fixed text for other levels.
            if (Dt.inst.dGuildWar.applytime <= 0)
            {
                if (mGuildWarMemberData.isbeginwar == 0)
                {
                    if (Dt.inst.dCub.guildlvl == 2 || Dt.inst.dCub.guildlvl == 3)
                    {
                        if (Dt.inst.dGuildWar.isapply == 1)
                        {
                            if (mGuildWarMemberData.ts != null && mGuildWarMemberData.ts.Count > 0)
                            {
                                // The selected count is shown against tdeknum, which is passed
                                // twice to the text format.
                                mMemberNum = RgCreator.CreateText(mGuildWarMemberInfoCont, Lang.inst().Get(2, 1111, mApplyIDList.Count, mGuildWarMemberData.tdeknum, mGuildWarMemberData.tdeknum), -448, 0, 10);
                                // Right-pivoted at x 448, so the surnum/totalnum text grows
                                // leftward from the window edge.
                                RgLabel tLb = RgCreator.CreateText(mGuildWarMemberInfoCont, mGuildWarMemberData.surnum + "/" + mGuildWarMemberData.totalnum, 448, 0, 10, 25, UIWidget.Pivot.Right);
                                // tX is the label's left edge. For example, a label at 448 that is
                                // 60 wide gives 388.
                                float tX = tLb.GetPos().x - tLb.Width;
                                RgSprite tSprite = RgCreator.CreateSprite(mGuildWarMemberInfoCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", 360, 4, 9);
                                float width = tSprite.Width;
                                // Centers the flag half its width left of tX, so its right edge
                                // touches the label. A 30-wide flag at tX 388 lands at 373.
                                tSprite.SetPos(new Vector3(tX - width * 0.5f, 4, 0));
                            }
                        }
                        else
                        {
                            // A guild that has not applied sees its count against the fixed limit
                            // of 25, the same limit the tick handler enforces.
                            mMemberNum = RgCreator.CreateText(mGuildWarMemberInfoCont, Lang.inst().Get(2, 1116, mApplyIDList.Count, 25), -448, 0, 10);
                        }
                    }
                    else
                    {
                        // Guild levels other than 2 and 3 get a plain text with no count, so
                        // mMemberNum exists but row clicks never reach it.
                        mMemberNum = RgCreator.CreateText(mGuildWarMemberInfoCont, Lang.inst().Get(2, 1117), -448, 0, 10);
                    }
                   
                }
                else
                {
                    // Once isbeginwar is nonzero, everyone gets the same fixed text, with the
                    // remaining/total counter on the right when there are members.
                    mMemberNum = RgCreator.CreateText(mGuildWarMemberInfoCont, Lang.inst().Get(2, 1118), -448, 0, 10);
                    if (mGuildWarMemberData.ts != null && mGuildWarMemberData.ts.Count > 0)
                    {
                        RgLabel tLb = RgCreator.CreateText(mGuildWarMemberInfoCont, mGuildWarMemberData.surnum + "/" + mGuildWarMemberData.totalnum, 448, 0, 10, 25, UIWidget.Pivot.Right);
                        float tX = tLb.GetPos().x - tLb.Width;
                        RgSprite tSprite = RgCreator.CreateSprite(mGuildWarMemberInfoCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", 360, 4, 9);
                        float width = tSprite.Width;
                        tSprite.SetPos(new Vector3(tX - width * 0.5f, 4, 0));
                    }
                }
            }
            else
            {

                // While applytime is positive, levels 2 and 3 see the count against 25; all other
                // levels see the plain text.
                if (Dt.inst.dCub.guildlvl == 2 || Dt.inst.dCub.guildlvl == 3)
                {
                    mMemberNum = RgCreator.CreateText(mGuildWarMemberInfoCont, Lang.inst().Get(2, 1116, mApplyIDList.Count, 25), -448, 0, 10);
                }
                else
                {
                    Debug.Log("cccccccccccccccccccccccc");
                    mMemberNum = RgCreator.CreateText(mGuildWarMemberInfoCont, Lang.inst().Get(2, 1117), -448, 0, 10);
                }
            }
            
            
        }
        /// <summary>
        /// Builds the bottom button for guild levels 2 and 3 only. Its action depends on applytime,
        /// isapply and isbeginwar, and it is destroyed when none applies.
        /// </summary>
        private void FightBtn()
        {
            mFightBtnCont = UtilG.Destory(mFightBtnCont);
            mFightBtnCont = RgCreator.CreateContainer(mWinGuildMember, "mFightBtnCont", 0, -265, 10);

            RgSprite tBgSprite = RgCreator.CreateSprite(mFightBtnCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 2);
            tBgSprite.SetStyle(UIBasicSprite.Type.Sliced);
            tBgSprite.SetWH(230, 66);

            RgSprite tBtnPress = RgCreator.CreateSprite(mFightBtnCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 3);
            tBtnPress.SetStyle(UIBasicSprite.Type.Sliced);
            tBtnPress.SetWH(230, 66);
            // The pressed overlay stays hidden until onPress shows it for as long as the press
            // lasts.
            tBtnPress.active = false;

            if (Dt.inst.dCub.guildlvl == 2 || Dt.inst.dCub.guildlvl == 3)
            {
                if (Dt.inst.dGuildWar.applytime <= 0)
                {
                    if (Dt.inst.dGuildWar.isapply == 1)
                    {
                        if (mGuildWarMemberData.isbeginwar == 0)
                        {
                            RgSprite mTextSprite = RgCreator.CreateSprite(mFightBtnCont, "externalNGUI/Atlas/Text/Text", "kaishizhandou", 0, 0,4);
                            // Reads mApplyIDList when clicked, not when built, so ticks made after
                            // the button appears are sent too.
                            tBgSprite.GetEventLis(false).onClick += delegate(GameObject _obj)
                            {
                                // Joins the ids with commas: "a", "b" and "c" become "a,b,c".
                                string fids = string.Empty;
                                for (int i = 0; i < mApplyIDList.Count; ++i)
                                {
                                    if (string.IsNullOrEmpty(fids))
                                    {
                                        fids += mApplyIDList[i];
                                    }
                                    else
                                    {
                                        fids = fids + "," + mApplyIDList[i];
                                    }
                                }
                                // The start request with key s3 is sent even when no id is
                                // selected; the b parameter is then empty.
                                RgNetwork.SendHttp(mRt, "action", "&key=s3&b=" + fids);
                            };
                            tBgSprite.GetEventLis(false).onPress += delegate(GameObject _obj, bool _press)
                            {
                                tBtnPress.active = _press;
                            };
                        }
                        else
                        {
                            // Once the war has begun, no start button is shown.
                            mFightBtnCont = UtilG.Destory(mFightBtnCont);
                        }
                    }
                    else
                    {
                        // A guild that has not applied gets no start button after applytime ends.
                        mFightBtnCont = UtilG.Destory(mFightBtnCont);
                    }
                }
                else
                {
                    // While applytime is positive, the button sends the signup instead.
                    RgSprite mTextSprite = RgCreator.CreateSprite(mFightBtnCont, "externalNGUI/Atlas/Text/Text", "shenqingcanjia", 0, 0,4);
                    tBgSprite.GetEventLis(false).onClick += delegate(GameObject _obj)
                    {
                        string fids = string.Empty;
                        for (int i = 0; i < mApplyIDList.Count; ++i)
                        {
                            if (string.IsNullOrEmpty(fids))
                            {
                                fids += mApplyIDList[i];
                            }
                            else
                            {
                                fids = fids + "," + mApplyIDList[i];
                            }
                        }
                        Debug.Log("fid = " + fids + ", mApplyIDList.Count = " + mApplyIDList.Count);
                        // Unlike start, the signup is skipped entirely when no id is selected.
                        if (!string.IsNullOrEmpty(fids))
                        {
                            RgNetwork.SendHttp(mRt, "action", "&key=s2&b=" + fids);
                        }
                    };
                    tBgSprite.GetEventLis(false).onPress += delegate(GameObject _obj, bool _press)
                    {
                        tBtnPress.active = _press;
                    };
                }
            }
            else if (Dt.inst.dCub.guildlvl == 1)
            {
                // Level 1 never gets a button.
                mFightBtnCont = UtilG.Destory(mFightBtnCont);
            }
        }

        /// <summary>
        /// Draws one member row under _parent. _leader adds the tick box and shifts the contents
        /// right. The row also adds the member to mApplyIDList when defflag is 1, so calling it
        /// changes the selection.
        /// </summary>
        private void SingleItem(RgContainer _parent, RDGuildWarMember.DNetGuildWarMemberItem _data, float _x, float _y, int _depth, bool _leader=false)
        {
            RgContainer tItemCont = RgCreator.CreateContainer(_parent, "tItemCont", _x, _y, _depth);
            mItemConts.Add(tItemCont);
            RgSprite tItemBg = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 440, 0, 1, UIWidget.Pivot.Right);
            tItemBg.SetStyle(UIBasicSprite.Type.Sliced);
            // Right-pivoted at x 440. A width of 792 starts the row at -352, leaving room left of
            // it for the tick box at -400; a width of 880 starts it at -440.
            tItemBg.SetWH(_leader==true? 792:880, 90);
            // Lets dragging a row scroll the list vertically.
            tItemBg.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 70);
            
            
            // Position of the m badge; the leader layout moves it 90 px right, with the rest of
            // the contents.
            Vector2 tPos1 = new Vector2(0,0);
            if (_leader)
            {
                tPos1 = new Vector2(-20, 20);
            }
            else
            {
                tPos1 = new Vector2(-110, 20);
            }
            
            
            // Only m values 2 and 3 get a badge; any other value draws none.
            if (_data.m == 2)
            {
                RgSprite tHeadFlag = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_201", tPos1.x, tPos1.y,10);

            }
            else if (_data.m == 3)
            {
                RgSprite tHeadFlag = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_110", tPos1.x, tPos1.y, 10);
            }

            // The leader layout places the head at -305 instead of -393 to make room for the tick
            // box.
            if (_leader)
            {
                RgSprite mHeadBg = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_box_1", -305, 0, 3);
                KeyValuePair<string, string> tIconKey = new KeyValuePair<string, string>();
                // Returns atlas and sprite name as Value and Key, used in that order by
                // CreateSprite below.
                tIconKey = UtilItem.GetFriendHeadInfo(_data.i);
                RgSprite mHeadIcon = RgCreator.CreateSprite(tItemCont, tIconKey.Value, tIconKey.Key, -305, 0, 2);
                mHeadIcon.SetWH(80, 80);
                //--------------------------------------------------------------------
                RgLabel mLevel = RgCreator.CreateText(tItemCont, "NGUI/Font/num", "Lv." + _data.l, -232, 20, 4);
                //防守
                if (_data.defflag == 1)
                {
                    RgSprite tDefSprite = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_35", -278, -22.2f, 10);
                }

                //--------------------------------------------------------------------
                RgLabel mName = RgCreator.CreateText(tItemCont, "" + _data.n, -232, -20, 4);

                // Draws the rank stars from the member's s value.
                StarCont(tItemCont, _data.s, -95, 20, 12);


                // The tick box itself; clicking it toggles this member in mApplyIDList.
                RgSprite tPrivateSprite = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_53", -400, 0, 2);

                // Each row keeps its own tHook, captured by that row's click handler. Its null
                // state tells whether the member is ticked, so the sprite and the list must change
                // together.
                RgSprite tHook = null;
                if (_data.defflag == 1)
                {
                    tHook = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "hook_1", -395, 7, 3);
                    if (!mApplyIDList.Contains(_data.u))
                    {
                        mApplyIDList.Add(_data.u);
                    }
                }
    
                // With isapply 1, a positive applytime enforces the 25 cap and needs isdefense 1,
                // while an applytime of 0 or below enforces the tdeknum cap. Without isapply, only the
                // applytime branch reacts, so clicks at 0 do nothing.
                tPrivateSprite.GetEventLis().onClick += delegate(GameObject _obj)
                {
                    if (Dt.inst.dGuildWar.isapply == 1)
                    {
                        //准备期
                        if (Dt.inst.dGuildWar.applytime > 0)
                        {
                            // Members whose isdefense is not 1 cannot be ticked here, and an alert
                            // is shown instead.
                            if (_data.isdefense == 1)
                            {
                                if (tHook == null)
                                {
                                    // At 25 selected, a 26th tick is refused with an alert, and
                                    // nothing changes.
                                    if (mApplyIDList.Count >= 25)
                                    {
                                        UWinTool.ShowSubmitAlert(mWinGuildMember, Lang.inst().Get(2, 1115));
                                    }
                                    else
                                    {
                                        tHook = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "hook_1", -395, 7, 3);
                                        if (!mApplyIDList.Contains(_data.u))
                                        {
                                            mApplyIDList.Add(_data.u);
                                        }
                                        if (mMemberNum != null)
                                        {
                                            mMemberNum.Text = Lang.inst().Get(2, 1116, mApplyIDList.Count, 25);
                                        }
                                    }
                                }
                                else
                                {
                                    // Unticking destroys the hook and removes the id, so the list
                                    // and the check marks stay aligned.
                                    tHook = UtilG.Destory(tHook);
                                    if (mApplyIDList.Contains(_data.u))
                                    {
                                        mApplyIDList.Remove(_data.u);
                                    }
                                    if (mMemberNum != null)
                                    {
                                        mMemberNum.Text = Lang.inst().Get(2, 1116, mApplyIDList.Count, 25);
                                    }
                                }
                            }
                            else
                            {
                                UWinTool.ShowSubmitAlert(mWinGuildMember, Lang.inst().Get(2, 1112));
                            }
                        }
                        //开战期
                        else
                        {
                            if (tHook == null)
                            {
                                // The cap here is tdeknum. With tdeknum 5 and 5 already ticked,
                                // the next tick only shows an alert.
                                if (mApplyIDList.Count >= mGuildWarMemberData.tdeknum)
                                {
                                    UWinTool.ShowSubmitAlert(mWinGuildMember, Lang.inst().Get(2, 1113));
                                }
                                else
                                {
                                    tHook = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "hook_1", -395, 7, 3);
                                    if (!mApplyIDList.Contains(_data.u))
                                    {
                                        mApplyIDList.Add(_data.u);
                                    }
                                    if (mMemberNum != null)
                                    {
                                        // Uses the same text as the header's war counter, so the
                                        // two stay consistent.
                                        mMemberNum.Text = Lang.inst().Get(2, 1111, mApplyIDList.Count, mGuildWarMemberData.tdeknum, mGuildWarMemberData.tdeknum);
                                    }
                                }
                            }
                            else
                            {
                                tHook = UtilG.Destory(tHook);
                                if (mApplyIDList.Contains(_data.u))
                                {
                                    mApplyIDList.Remove(_data.u);
                                }
                                if (mMemberNum != null)
                                {
                                    mMemberNum.Text = Lang.inst().Get(2, 1111, mApplyIDList.Count, mGuildWarMemberData.tdeknum, mGuildWarMemberData.tdeknum);
                                }
                            }
                            
                        }
                        
                    }
                    else
                    {
                        // Without isapply, the rules match the positive-applytime branch above:
                        // isdefense 1 and the 25 cap.
                        if (Dt.inst.dGuildWar.applytime != 0)
                        {
                            if (_data.isdefense == 1)
                            {
                                if (tHook == null)
                                {
                                    if (mApplyIDList.Count >= 25)
                                    {
                                        UWinTool.ShowSubmitAlert(mWinGuildMember, Lang.inst().Get(2, 1115));
                                    }
                                    else
                                    {
                                        tHook = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "hook_1", -395, 7, 3);
                                        if (!mApplyIDList.Contains(_data.u))
                                        {
                                            mApplyIDList.Add(_data.u);
                                        }
                                        if (mMemberNum != null)
                                        {
                                            mMemberNum.Text = Lang.inst().Get(2, 1116, mApplyIDList.Count, 25);
                                        }
                                    }
                                }
                                else
                                {
                                    tHook = UtilG.Destory(tHook);
                                    if (mApplyIDList.Contains(_data.u))
                                    {
                                        mApplyIDList.Remove(_data.u);
                                    }
                                    if (mMemberNum != null)
                                    {
                                        mMemberNum.Text = Lang.inst().Get(2, 1116, mApplyIDList.Count, 25);
                                    }
                                }
                            }
                            else
                            {
                                UWinTool.ShowSubmitAlert(mWinGuildMember, Lang.inst().Get(2, 1112));
                            }
                        }
                    }
                };
            }
            else
            {
                RgSprite mHeadBg = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_box_1", -393, 0, 3);
                KeyValuePair<string, string> tIconKey = new KeyValuePair<string, string>();
                tIconKey = UtilItem.GetFriendHeadInfo(_data.i);
                RgSprite mHeadIcon = RgCreator.CreateSprite(tItemCont, tIconKey.Value, tIconKey.Key, -393, 0, 2);
                mHeadIcon.SetWH(80, 80);
                //--------------------------------------------------------------------
                RgLabel mLevel = RgCreator.CreateText(tItemCont, "NGUI/Font/num", "Lv." + _data.l, -320, 20, 4);
                //--------------------------------------------------------------------
                RgLabel mName = RgCreator.CreateText(tItemCont, "" + _data.n, -320, -20, 4);
                //防守
                if (_data.defflag == 1)
                {
                    RgSprite tDefSprite = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_35", -364.5f, -22.2f, 10);
                }
                StarCont(tItemCont, _data.s, -185, 20, 12);

                // Non-leader rows have no tick box, but flagged members still count toward the
                // selection that the buttons send.
                if (_data.defflag == 1 && !mApplyIDList.Contains(_data.u))
                {
                    mApplyIDList.Add(_data.u);
                }
            }

            // Info button on the right of every row, in both layouts.
            RgContainer tBtnCont = RgCreator.CreateContainer(tItemCont, "tBtnCont",  335, 0);
            RgSprite tBgSprite = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 2);
            tBgSprite.SetStyle(UIBasicSprite.Type.Sliced);
            tBgSprite.SetWH(170, 66);

            RgSprite tBtnPress = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0,0, 3);
            tBtnPress.SetStyle(UIBasicSprite.Type.Sliced);
            tBtnPress.SetWH(170, 66);
            tBtnPress.active = false;

            RgSprite mTextSprite = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "zhandouxinxi", 0, 0, 4);
            mTextSprite.SetScale(0.8f);
            tBgSprite.GetEventLis(false).onClick += delegate(GameObject _obj)
            {
                // GF_SETDEF_TYPE is set to 3 before the gdefense request for this member's u.
                Cf.GF_SETDEF_TYPE = 3;
                RgNetwork.SendHttp(mRt, "gdefense", "&fid=" + _data.u);
            };
            tBgSprite.GetEventLis(false).onPress += delegate(GameObject _obj, bool _press)
            {
                tBtnPress.active = _press;
            };

            // Before the war begins, the row shows a power icon and score; after that, it shows
            // udeknum deck markers.
            if (mGuildWarMemberData.isbeginwar == 0)
            {
                RgSprite tFightSprite = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "icon_fight", 80, 0, 2);
                tFightSprite.SetScale(0.6f);
                RgLabel tScoreLb = RgCreator.CreateText(tItemCont, "" + _data.score, 125, 0, 20, 22);
                tScoreLb.SetColor(Color.white);
            }
            else
            {
                for (int i = 0; i < _data.udeknum; ++i)
                {
                    // Markers are spaced 60 px from x 80, so udeknum 3 puts them at 80, 140 and
                    // 200; zero or less draws none.
                    RgSprite tDeckSprite1 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_11", 80 + i * 60, 0, 8);
                    RgSprite tDeckSprite2 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", 80 + i * 60, 0, 9);
                }
            }
        }

        /// <summary>
        /// Draws up to three stars or a medal for rank value id at (_x, _y), always at depth 12.
        /// </summary>
        private void StarCont(RgContainer _parent, int id, float _x, float _y, int _depth = 0)
        {
            RgContainer mStarCont = RgCreator.CreateContainer(_parent, "mStarCont", _x, _y, 12);

            // The award row is looked up in reverse order, so id 3 reads row 12 and id 14 reads
            // row 1.
            RDPVPWeeklyAward.RDPVPWeeklyAwardItem tItem = RDPVPWeeklyAward.GetById(15 - id);
            // titleId 1 gets a half-size medal and returns early, with no stars.
            if (tItem.titleId == 1)
            {
                RgSprite tTitleSprite = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", "medal_1");
                tTitleSprite.SetScale(0.5f);
                return;
            }
            // The star count comes from the award row, and the sprite comes from the titleId
            // mapping below.
            int tStar = tItem.star;
            string sp = string.Empty;
            if (tItem.titleId == 5)
            {
                sp = "star_5";
            }
            else if (tItem.titleId == 4)
            {
                sp = "star_4";
            }
            else if (tItem.titleId == 3)
            {
                sp = "star_6";
            }
            else if (tItem.titleId == 2)
            {
                sp = "star_3";
            }
            else if (tItem.titleId == 6)
            {
                // titleId 6 forces zero, so all three stars show the empty star_7.
                tStar = 0;
            }
            RgSprite star1 = null;
            RgSprite star2 = null;
            RgSprite star3 = null;

            // The first tStar slots use sp and the rest use star_7; a count of 2 fills -25 and 0
            // and leaves 25 empty. Values outside 0 to 3 draw nothing.
            switch (tStar)
            {
                case 0:
                           star1 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", -25, 0, 4);
                           star2 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
                           star3 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 25, 0, 4);
                    break;
                case 1:
                           star1 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", sp, -25, 0, 4);
                           star2 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
                           star3 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 25, 0, 4);
                    break;
                case 2:
                          star1 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", sp, -25, 0, 4);
                          star2 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", sp, 0, 0, 4);
                          star3 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 25, 0, 4);
                    break;
                case 3:
                          star1 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", sp, -25, 0, 4);
                          star2 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", sp, 0, 0, 4);
                          star3 = RgCreator.CreateSprite(mStarCont, "externalNGUI/Atlas/Base/Base", sp, 25, 0, 4);
                    break;
                default:
                    break;
            }
            
        }

        /// <summary>
        /// UMain drops its reference first, and the base close runs afterwards.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            mRt.RemoveWinGuildMember();
            base.CloseWin(_go);
        }
    }
}
