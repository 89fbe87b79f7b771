/*
 * Runs the in-game chat window with two tabs: players' common chat and guild chat. It also runs
 * static helpers that poll for new chat, pop up a short bubble for the newest message and keep a
 * block list. Init builds the widgets through AddStatic and then asks for scroll data. The data
 * that requests fill into Dt.inst.dScroll is read by UpdateData, which rebuilds the notices and
 * the open tab through OpenChatPart, ChatCommon or ChatSociaty and CreateChatItem. CreateChat
 * starts a timed "scroll" request, and CheckChat compares the newest message id with the static
 * lastChat to decide whether to refresh the open window and show a bubble. Static fields
 * (pingbiList, lastChat, showChat, contList, chatParent) are shared by every window instance and
 * by the bubble code, so their values outlive a closed window.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Instance members hold the widgets of one open window. Static members keep polling and bubble
	/// state between windows.
	/// </summary>
	public class UWinChat : UWin
    {
        /// <summary>
        /// Root object passed to Init. Network requests and the showing or hiding of other
        /// top-level windows go through it.
        /// </summary>
        public UMain mRt;
		/// <summary>
		/// Container for every widget of the window. AddStatic gives it its own panel at depth and
		/// sortingOrder 6, and the user popup sits above it at 9.
		/// </summary>
		public RgContainer mWinChat;
        /// <summary>
        /// Clipping mask around the text input. UpdateData recreates it only when it is null.
        /// </summary>
        private RgContainer tInputMask;
        private RgInput tInput;
        /// <summary>
        /// Highlight behind the active tab. OpenChatPart destroys and recreates it at the x of the
        /// chosen tab.
        /// </summary>
        private RgSprite tTagLight;
        /// <summary>
        /// Scrolling mask that holds the chat rows of the current tab. Every tab switch or data
        /// refresh rebuilds it.
        /// </summary>
        private RgContainer mShowChat;
        /// <summary>
        /// Holds the system notice rows. Each UpdateData pass destroys and recreates it.
        /// </summary>
        private RgContainer mSystemNotice;
        private RgContainer mSociatyNotice;
        /// <summary>
        /// Y of the last chat row created. Each tab build resets it to 0 at its end.
        /// </summary>
        public float lastY;
        /// <summary>
        /// Number of system notices from the last UpdateData that had any. It shifts the clip
        /// region of the chat mask down by 20 per notice and shrinks the guild tab by 30 per
        /// notice.
        /// </summary>
        private int noticeNum;
        /// <summary>
        /// Count of all guild messages in sociatyList at the last guild tab build, blocked ones
        /// included.
        /// </summary>
        private int sociatyNum;
        /// <summary>
        /// Popup for a clicked user name. A new click destroys the old popup before building the
        /// next.
        /// </summary>
        private RgContainer mUserBlock;
        /// <summary>
        /// User whose popup was opened last.
        /// </summary>
        public UserInfo curUser;
        /// <summary>
        /// Dark overlay over the send button at depth 6, above the button at depth 2. SendClick
        /// shows it after a send, and UpdateData hides it after rebuilding the tab. While it is
        /// visible, UpdateData reads that state to clear the input.
        /// </summary>
        public RgSprite mSendBtnMask;

        public bool oneShow = true;

        /// <summary>
        /// Order matters: AddStatic must create mWinChat, tInput and mSendBtnMask before UpdateData
        /// or SendClick touch them. The open effect plays only when the container and its transform
        /// exist.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();
            if (mWinChat != null && mWinChat.tf != null)
            {
                UtilUI.SetWinNewEffect2(mWinChat, null);
            }

            //请求滚动条
            RgNetwork.SendHttp(mRt, "scroll", string.Empty, 0);
        }

        /// <summary>
        /// Builds the fixed layout: background, two tabs, close button, input row and send button.
        /// It hides the world map; CloseWin turns it back on.
        /// </summary>
        private void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this);
            if (mRt.uWorldMap != null)
            {
                mRt.uWorldMap.active = false;
            }
            mWinChat = RgCreator.CreateContainer(this, "mWinChat", 0, 0, 0, 0);
            mWinChat.SetPanel(false).depth = 6;
            mWinChat.SetPanel(false).sortingOrder = 6;
            //背景
            RgTexture tBg = RgCreator.CreateTexture(mWinChat, "externalNGUI/Textures/chat_bg", "chat_bg", 0, 0, 0, UIWidget.Pivot.Center);

            //tag
            RgSprite tTitle = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Text/Text", "gonghui_2", -242, 275, 2, UIWidget.Pivot.Center);
            // Tab labels: "putong" at x -375 is the common tab, and "gonghui_2" at -242 is the
            // guild tab. The highlight is placed under whichever is active.
            RgSprite tTag = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Text/Text", "putong", -375, 275, 2, UIWidget.Pivot.Center);
            tTagLight = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "bg_38", -376.5f, 276, 1, UIWidget.Pivot.Center);//高亮
            tTagLight.SetStyle(UIBasicSprite.Type.Sliced);
            tTagLight.SetWH(133, 54);

            // Near-invisible white rectangles (alpha 0.01) cover each tab label as click targets.
            // Their listener parameter carries the tab enum, which TagClick reads back.
            RgSprite tTagBtn = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "bg_white", -375.5f, 275, 3, UIWidget.Pivot.Center);
            tTagBtn.SetWH(134, 52);
            tTagBtn.SetAlpha(0.01f);

            RgSprite sTagBtn = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "bg_white", -242, 275, 3, UIWidget.Pivot.Center);
            sTagBtn.SetWH(134, 52);
            sTagBtn.SetAlpha(0.01f);

            UIEventListener tTagLis = tTagBtn.GetEventLis();
            tTagLis.parameter = ChatTagEnum.Common;
            tTagLis.onClick += TagClick;
            UIEventListener sTagLis = sTagBtn.GetEventLis();
            sTagLis.parameter = ChatTagEnum.Sociaty;
            sTagLis.onClick += TagClick;
            //关闭按钮
            RgSprite tCloseBtn = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "close_btn", 429, 288, 1, UIWidget.Pivot.Center);
            // The close button runs the overridden CloseWin, which plays the exit effect before
            // cleanup.
            UIEventListener closeLis = tCloseBtn.GetEventLis(true, true);
            closeLis.onClick += CloseWin;

            //输入框背景


            RgSprite tInputCont = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -254, 1, UIWidget.Pivot.Center);
            tInputCont.SetStyle(UIBasicSprite.Type.Sliced);
            tInputCont.SetWH(885, 88);
            RgSprite tInputBg = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "panel_bg_9", -77, -254, 2, UIWidget.Pivot.Center);
            tInputBg.SetStyle(UIBasicSprite.Type.Sliced);
            tInputBg.SetWH(708, 66);
            RgSprite tSendBtn = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "bg_3", 356, -254, 2, UIWidget.Pivot.Center);
            RgSprite tSendText = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Text/Text", "fasong", 356, -254, 4, UIWidget.Pivot.Center);

            //遮罩层
            tInputMask = UtilG.Destory(tInputMask);
            tInputMask = UtilUI.CreateMask(mWinChat, new Vector3(-78f, -257, 0), new Vector4(0, 0, 700, 45), 7, 7);
            //输入框   
            tInput = RgCreator.CreateInput(tInputMask, string.Empty, -343f, -22f, 1, 25, 25, UIWidget.Pivot.BottomLeft);
            tInput.SetDefalutInput(Lang.inst().Get(2, 281));//输入内容...
            tInput.SetHotRect(680, 40);
            tInput.SetMaxLines(1);
            tInput.SetMaxWidth(630);
            tInput.SpacingY = 9;

            // Same position and sprite as the send button but drawn black at 60% alpha and higher
            // depth, so when active it darkens the button. It starts hidden.
            mSendBtnMask = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "bg_3", 356, -254, 6, UIWidget.Pivot.Center);
            mSendBtnMask.SetColor(Color.black);
            mSendBtnMask.SetAlpha(0.6f);
            mSendBtnMask.GetCollider();
            mSendBtnMask.active = false;

            UIEventListener tSendLis = tSendBtn.GetEventLis(true, true);
            tSendLis.onClick += SendClick;
        }

        /// <summary>
        /// Reads the tab enum stored on the clicked hit area. When the player's guild id is the
        /// string "0", the guild tab shows info text 1019 instead of opening. Every other case
        /// switches tabs.
        /// </summary>
        private void TagClick(GameObject _obj)
        {
            ChatTagEnum tagEnum = (ChatTagEnum)RgView.GetListener(_obj).parameter;
            // Only the guild tab is gated; the common tab always opens.
            if (Dt.inst.dCub.guildid == "0" && tagEnum == ChatTagEnum.Sociaty)
            {
                UtilUI.CreateInfo(mWinChat, Lang.inst().Get(2, 1019));
            }
            else
            {
                OpenChatPart(tagEnum);
            }
        }

        /// <summary>
        /// Sends the typed text on the channel of the current tab. The text is cut by CheckString,
        /// URL-escaped and sent as the "action" request with key h4, channel c (1 common, 2 guild)
        /// and body b. The input is not cleared here; UpdateData clears it when it sees the send
        /// overlay active. Empty input shows text 281 as a notice instead.
        /// </summary>
        private void SendClick(GameObject _obj)
        {
            if (!string.IsNullOrEmpty(tInput.Value))
            {
                // Escaping comes after the cut, so the 50-unit limit counts the raw characters,
                // not the longer escaped form.
                string tStr = WWW.EscapeURL(CheckString(tInput.Value, 50));
                RgNetwork.SendHttp(mRt, "action", "&key=h4" + "&c=" + (int)curTag + "&b=" + tStr);
                UtilG.Log("发送了！！！    频道" + (int)curTag);
                mSendBtnMask.active = true;
            }
            else
            {
                UtilUI.CreateInfo(mWinChat, Lang.inst().Get(2, 281));
            }
        }

        //检查字符串
        private string CheckString(string _str, int _max)
        {
            string tStr = string.Empty;
            int num = 0;
            for (int i = 0; i < _str.Length; i++)
            {
                if (_str[i] > 127)
                {
                    num += 2;
                }
                else
                {
                    num++;
                }
                if (num >= _max)
                {
                    break;
                }
                // The char is appended only after the limit test, so the char that reaches _max is
                // dropped.
                tStr += _str[i];
            }
            return tStr;
        }

        /// <summary>
        /// Rebuilds the window from Dt.inst.dScroll after a delay of 0.5 through RegisterDelay.
        /// Notices are always rebuilt. The guild list, input reset, lastChat update, tab rebuild
        /// and hiding of the send overlay happen only when ts has entries. With an empty or null ts
        /// the overlay stays visible and the old rows remain.
        /// </summary>
        public void UpdateData()
        {
            RegisterDelay(delegate()
            {
                mSystemNotice = UtilG.Destory(mSystemNotice);
                mSystemNotice = RgCreator.CreateContainer(mWinChat, "mSystem", 0, 0, 0, 0);
                // noticeNum changes only when there are notices. With none, it keeps its previous
                // value, and the chat mask offsets still use it.
                if (Dt.inst.dScroll.cs != null && Dt.inst.dScroll.cs.Count != 0)
                {
                    noticeNum = Dt.inst.dScroll.cs.Count;
                    for (int i = 0; i < noticeNum; i++)
                    {
                        // Each notice is placed by its index from a base of (-451, 230).
                        // CreateSystemNotice moves it down by the index times a gap that depends
                        // on its own line count.
                        CreateSystemNotice(mSystemNotice, Dt.inst.dScroll.cs[i], -451, 230, i);
                    }
                }
                //筛选出军团聊天记录
                if (Dt.inst.dScroll.ts != null && Dt.inst.dScroll.ts.Count != 0)
                {
                    // Collects type-2 (guild) messages in server order into a fresh list.
                    // sociatyList is then replaced, not appended to.
                    List<RDScroll.Ts> tempTs = new List<RDScroll.Ts>();
                    for (int i = 0; i < Dt.inst.dScroll.ts.Count; i++)
                    {
                        if (Dt.inst.dScroll.ts[i].t == 2)
                        {
                            tempTs.Add(Dt.inst.dScroll.ts[i]);
                        }
                    }
                    sociatyList = tempTs;

                    //输入框
                    if (tInputMask == null)
                    {
                    // Rebuilds the input only if its mask is gone, here at 8 rather than the 7
                    // AddStatic uses. Otherwise the existing input is reused.
                    tInputMask = UtilUI.CreateMask(mWinChat, new Vector3(-78f, -257, 0), new Vector4(0, 0, 700, 45), 8, 8);
                    //输入框   
                    tInput = RgCreator.CreateInput(tInputMask, string.Empty, -343f, -22f, 1, 25, 25, UIWidget.Pivot.BottomLeft);
                    tInput.SetDefalutInput(Lang.inst().Get(2, 281));//输入内容...
                    tInput.SetHotRect(680, 40);
                    tInput.SetMaxLines(1);
                    tInput.SetMaxWidth(630);
                    tInput.SpacingY = 9;
                    }
                    else if (mSendBtnMask.active)
                    {
                        tInput.Value = string.Empty;
                    }
                    // ts[0] is treated as the newest message, the same rule CheckChat uses.
                    // Storing its id here keeps the next CheckChat from counting it as new again.
                    lastChat = Dt.inst.dScroll.ts[0].i;
                    // Rebuilds whichever tab is current, so a refresh never switches tabs.
                    OpenChatPart(curTag);
                    mSendBtnMask.active = false;
                }
            }, 0.5f);
        }


        /// <summary>
        /// Guild messages kept by the last UpdateData. ChatSociaty reads this list, not ts.
        /// </summary>
        private List<RDScroll.Ts> sociatyList = new List<RDScroll.Ts>();

        /// <summary>
        /// Shows the common tab: every type-1 message in ts whose sender is not in pingbiList. The
        /// mask clip starts at y -(noticeNum-1)×20: with 3 notices it is -40, and with 0 it is +20.
        /// Its size stays 890x450.
        /// </summary>
        private void ChatCommon()
        {
            curTag = ChatTagEnum.Common;
            mSociatyNotice = UtilG.Destory(mSociatyNotice);
            mShowChat = UtilG.Destory(mShowChat);
            mShowChat = UtilUI.CreateMask(mWinChat, new Vector3(0, 0, 0), new Vector4(0, -(noticeNum - 1) * 20, 890, 450), 7, 7);
            RgSprite tBg = RgCreator.CreateSprite(mShowChat, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 20, 0, UIWidget.Pivot.Center);
            tBg.SetWH(890, 450);
            tBg.SetColor(1u);
            // The background fills the mask so that drags anywhere on it scroll the rows
            // vertically.
            tBg.SetDragScroll(mShowChat.parent.tf, UIScrollView.Movement.Vertical, 100);
            int hideChat = 0;
            int chatNum = 0;

            if (Dt.inst.dScroll.ts != null)
            {
                for (int i = 0; i < Dt.inst.dScroll.ts.Count; i++)
                {
                    bool isShow = true;
                    //检测屏蔽信息
                    for (int j = 0; j < pingbiList.Count; j++)
                    {
                        // Messages from blocked senders are skipped. hideChat counts them.
                        if (Dt.inst.dScroll.ts[i].u.Equals(pingbiList[j]))
                        {
                            hideChat++;
                            isShow = false;
                            break;
                        }
                    }
                    // Only type 1 appears in this tab. Guild messages in the same ts are left out.
                    if (isShow && Dt.inst.dScroll.ts[i].t == 1)
                    {
                        // chatNum rises before the call, so the first row has index 1 and sits at
                        // y -194+36 = -158. Each later ts entry is 36 higher, which puts ts[0],
                        // the newest, lowest.
                        chatNum++;
                        CreateChatItem(mShowChat, Dt.inst.dScroll.ts[i], -440, -194, chatNum, ChatTagEnum.Common);
                    }
                }
            }

            lastY = 0;
        }

        /// <summary>
        /// Shows the guild tab from sociatyList, skipping blocked senders. The mask height shrinks
        /// by 30 per notice: 2 notices give 450-60 = 390.
        /// </summary>
        private void ChatSociaty()
        {
            curTag = ChatTagEnum.Sociaty;
            mShowChat = UtilG.Destory(mShowChat);
            mShowChat = UtilUI.CreateMask(mWinChat, new Vector3(0, 0, 0), new Vector4(0, -(noticeNum - 1) * 20, 890, 450 - noticeNum * 30), 7, 7);
            RgSprite tBg = RgCreator.CreateSprite(mShowChat, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 20, 0, UIWidget.Pivot.Center);
            tBg.SetWH(890, 450);
            tBg.SetColor(1u);
            tBg.SetDragScroll(mShowChat.parent.tf, UIScrollView.Movement.Vertical, 100);

            mSociatyNotice = UtilG.Destory(mSociatyNotice);

            if (sociatyList != null)
            {
                sociatyNum = sociatyList.Count;
                int shownNum = 0;
                for (int i = 0; i < sociatyNum; i++)
                {
                    //检测屏蔽信息
                    if (pingbiList.Contains(sociatyList[i].u))
                    {
                        continue;
                    }
                    // shownNum counts only rows actually drawn, starting at 0. The first guild row
                    // therefore sits at -194, 36 lower than the first common row, and blocked rows
                    // leave no gap.
                    CreateChatItem(mShowChat, sociatyList[i], -440, -194, shownNum, curTag);
                    shownNum++;
                }
            }
            lastY = 0;
        }

        /// <summary>
        /// Builds the chosen tab and moves the highlight to it. Any value other than Common,
        /// including unlisted enum values, puts the highlight at the guild position -243.9.
        /// </summary>
        private void OpenChatPart(ChatTagEnum _style)
        {
            switch (_style)
            {
                case ChatTagEnum.Common:
                    ChatCommon();
                    break;
                case ChatTagEnum.Sociaty:
                    ChatSociaty();
                    break;
                default:
                    break;
            }
            tTagLight = UtilG.Destory(tTagLight);
            tTagLight = RgCreator.CreateSprite(mWinChat, "externalNGUI/Atlas/Base/Base", "bg_38", _style == ChatTagEnum.Common ? -376.5f : -243.9f, 276, 1, UIWidget.Pivot.Center);//高亮
            tTagLight.SetStyle(UIBasicSprite.Type.Sliced);
            tTagLight.SetWH(133, 54);
        }

        /// <summary>
        /// The first message seen from a uid fixes that user's cached UserInfo for the life of this
        /// window. Later messages from the same uid do not refresh level, image or stars. The row
        /// type comes from the message's t: 1 makes a common row, 2 a guild row, and other types
        /// make nothing.
        /// </summary>
        private void CreateChatItem(RgContainer _parent, RDScroll.Ts _chat, float _x, float _y, int _index, ChatTagEnum _tag = ChatTagEnum.Common)
        {
            if (!userInfoDic.ContainsKey(_chat.u))
            {
                UserInfo info = new UserInfo();
                info.uid = _chat.u;
                info.name = _chat.n;
                info.lv = _chat.l;
                info.img = _chat.m;
                info.mystar = _chat.mystar;
                info.leader = _chat.leader;
                info.lstar = _chat.lstar;
                info.wake = _chat.wake;
                info.chg = _chat.chg;
                info.exp = _chat.e;
                // The name-click listeners in both row builders read userInfoDic[_chat.u]. Adding
                // the entry here, before dispatch, makes that lookup valid.
                userInfoDic.Add(_chat.u, info);
            }
            switch ((ChatItemEnum)_chat.t)
            {
                case ChatItemEnum.CommonTalk:
                    CreateCommonChatItem(_parent, _chat, _x, _y, _index);
                    break;
                case ChatItemEnum.SociatyTalk:
                    CreateSociatyChatItem(_parent, _chat, _x, _y, _index, _tag);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// One common row at y = _y + _index×36. The name is in 【】 brackets, and the text starts 10
        /// to the right of the name and wraps at 865 minus the name width.
        /// </summary>
        private void CreateCommonChatItem(RgContainer _parent, RDScroll.Ts _chat, float _x, float _y, int _index)
        {
            int lines = 0;
            RgContainer tCont = RgCreator.CreateContainer(_parent, "mChatItem", _x, _y + _index * 36, 0, 0);
            RgLabel tName = RgCreator.CreateText(tCont, "【" + _chat.n + "】", 0, 10, 1, 20, UIWidget.Pivot.TopLeft, 0, 0xfaeedbff);

            // Only other players' names get a clickable area sized to the name, which opens the
            // user popup. The player's own uid, Dt.inst.dCub.i, gets none.
            if (!_chat.u.Equals(Dt.inst.dCub.i))
            {
                RgSprite nameBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 20, UIWidget.Pivot.Left);
                nameBg.SetWH(tName.Width, 32);
                nameBg.SetColor(1u);
                UIEventListener tNameListener = nameBg.GetEventLis();
                tNameListener.parameter = userInfoDic[_chat.u];
                tNameListener.onClick += ClickUser;
            }

            RgLabel tContLabel = RgCreator.CreateText(tCont, string.Empty, tName.Width + 10, 10, 1, 20, UIWidget.Pivot.TopLeft, 0, 0xfaeedbff);
            tContLabel.SetMaxWidth(865 - (int)tName.Width);
            tContLabel.Text = _chat.c;
            lines = (int)tContLabel.Height / 20;
            // Records this row's y in lastY. The tab builders reset it to 0 once all rows exist.
            lastY = tCont.Y;
        }


        /// <summary>
        /// One guild row. It is placed the same way for either tag. Unlike the common row, name and
        /// text are both recolored, and the bracketed name carries a trailing space.
        /// </summary>
        private void CreateSociatyChatItem(RgContainer _parent, RDScroll.Ts _chat, float _x, float _y, int _index, ChatTagEnum _tag = ChatTagEnum.Common)
        {
            RgContainer tCont = null;
            if (_tag == ChatTagEnum.Common)
            {
                tCont = RgCreator.CreateContainer(_parent, "mChatItem", _x, _y + _index * 36, 0, 0);
            }
            else if (_tag == ChatTagEnum.Sociaty)
            {
                tCont = RgCreator.CreateContainer(_parent, "mChatItem", _x, _y + _index * 36, 0, 0);
            }
            int lines = 0;
            RgLabel tName = RgCreator.CreateText(tCont, "【" + _chat.n + "】 ", 0, 10, 1, 20, UIWidget.Pivot.TopLeft, 0, 0xfaeedbff);
            tName.SetColor(16711935u);

            RgLabel tContLabel = RgCreator.CreateText(tCont, string.Empty, tName.Width + 10, 10, 1, 20, UIWidget.Pivot.TopLeft, 0, 0xfaeedbff);
            tContLabel.SetColor(16711935u);

            // Wrap width is set before the text so Height reflects the wrapped lines.
            tContLabel.SetMaxWidth(865 - (int)tName.Width);
            tContLabel.Text = _chat.c;
            lines = (int)tContLabel.Height / 20;

            // As in common rows, only other players' names open the popup.
            if (!_chat.u.Equals(Dt.inst.dCub.i))
            {
                RgSprite nameBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 20, UIWidget.Pivot.Left);
                nameBg.SetWH(tName.Width, 32);
                nameBg.SetColor(1u);
                UIEventListener tNameListener = nameBg.GetEventLis();
                tNameListener.parameter = userInfoDic[_chat.u];
                tNameListener.onClick += ClickUser;
            }

            lastY = tCont.Y;
        }


        /// <summary>
        /// Cache of sender details by uid, filled by CreateChatItem and passed to the popup buttons
        /// through listener parameters.
        /// </summary>
        private Dictionary<string, UserInfo> userInfoDic = new Dictionary<string, UserInfo>();

        /// <summary>
        /// Snapshot of a sender taken from a chat message: uid, name, level, image, exp, leader
        /// unit and its star, wake and chg values, and a rank id used by StarCont.
        /// </summary>
        public class UserInfo
        {
            public string uid;
            public string name;
            public int lv;
            public int img;
            public string exp;

            public int leader;
            public int lstar;
            public int wake;
            public int chg;

            public int mystar;
        }

        /// <summary>
        /// Creates a notice label, measures how many 25-high lines it wrapped to, and then sets its
        /// y. With lines L, y = _y - index×(32+(L-1)×10) + (L-1)×20. For one line at index 2 that
        /// is 230-64 = 166; for two lines it is 230-84+20 = 166.
        /// </summary>
        private void CreateSystemNotice(RgContainer _parent, RDScroll.As _notice, float _x, float _y, int _index)
        {
            int lines = 0;
            // lines is still 0 here, so this first y is provisional. The recalculation below
            // replaces it once the label height is known.
            RgContainer tCont = RgCreator.CreateContainer(_parent, "mChatItem", _x, _y - _index * (32 + (lines - 1) * 10) + (lines - 1) * 20, 0, 0);
            // The text starts with localized prefix 283 and is wrapped to 880 wide.
            RgLabel tContLabel = RgCreator.CreateText(tCont, Lang.inst().Get(2, 283) + " " + _notice.c, 0, 0, 1, 25, UIWidget.Pivot.Left, 0, 0xfaeedbff);
            tContLabel.SetColor(4278255615);
            tContLabel.SetMaxWidth(880);
            lines = (int)tContLabel.Height / 25;
            tCont.Y = _y - _index * (32 + (lines - 1) * 10) + (lines - 1) * 20;
        }

        /// <summary>
        /// These values double as the channel number sent in SendClick and match the message types
        /// 1 and 2.
        /// </summary>
        public enum ChatTagEnum
        {
            Common = 1,
            Sociaty = 2,
        }

        /// <summary>
        /// Current tab, set only by ChatCommon and ChatSociaty. Its int value is the channel used
        /// when sending.
        /// </summary>
        public ChatTagEnum curTag = ChatTagEnum.Common;

        /// <summary>
        /// Values match the t field of a chat message. CreateChatItem draws only 1 and 2.
        /// </summary>
        public enum ChatItemEnum
        {
            CommonTalk = 1, //玩家聊天
            SociatyTalk = 2, //公会
            Evolution = 3, //神兽进化
            City = 4, //神兽出城
            SystemNotice = 5, //系统公告
            SociatyNotice = 6, //公会公告 
        }

        /// <summary>
        /// Builds a unit entry on a flag background. Evolution shows the name shrunk to 90 wide, a
        /// star and "x" plus the star count; City shows the name and an element icon. Other styles
        /// leave only the background. Clicking the background opens a card for the unit.
        /// </summary>
        private void ChatItemPet(RgContainer _parent, float _x, float _y, RDUnit _unit, ChatItemEnum _style)
        {
            RgContainer tCont = RgCreator.CreateContainer(_parent, "mPetItem", _x, _y);
            RgSprite tIconBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_73", 0, 0, 1, UIWidget.Pivot.Center);
            RgLabel tName = null;
            switch (_style)
            {
                case ChatItemEnum.Evolution:
                    tName = RgCreator.CreateText(tCont, _unit.name, -30, 0, 2, 20, UIWidget.Pivot.Center, 0, 0xfaeedbff);
                    tName.SetColor(4294902015u);
                    tName.Overflow = UILabel.Overflow.ShrinkContent;
                    tName.Width = 90;
                    RgSprite tStart = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "star_1", 25, 0, 2, UIWidget.Pivot.Center);
                    RgLabel tNum = RgCreator.CreateText(tCont, "x" + _unit.star, 53, 0, 2, 20, UIWidget.Pivot.Center, 0, 0xfaeedbff);
                    tNum.SetColor(4294902015u);
                    break;
                case ChatItemEnum.City:
                    tName = RgCreator.CreateText(tCont, _unit.name, 20, 0, 2, 20, UIWidget.Pivot.Center, 0, 0xfaeedbff);
                    tName.SetColor(16777215u);
                    tName.Overflow = UILabel.Overflow.ShrinkContent;
                    tName.Width = 90;
                    RgSprite tElement = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement(_unit.element), -46, 0, 2, UIWidget.Pivot.Center);
                    break;
                default:
                    break;
            }
            UIEventListener tIconListener = tIconBg.GetEventLis(false, true);
            tIconListener.parameter = _unit;
            tIconListener.onClick += ClickPet;
        }

        /// <summary>
        /// Opens the monster card for the RDUnit stored on the clicked icon, inside the chat
        /// window.
        /// </summary>
        private void ClickPet(GameObject _obj)
        {
            RDUnit tUser = (RDUnit)RgView.GetListener(_obj).parameter;
            UWinTool.ShowMonsterCard(mWinChat, null, null, cType: 1, cDepth: 1, cX: 0, cY: 0, cView: 10, cUnit: tUser);
        }


        /// <summary>
        /// Builds the popup for a clicked sender, replacing any earlier one, at depth 9 above the
        /// window. It shows icon, level, name, leader unit with stars and a rank row, plus
        /// add-friend, block and view-defence buttons. Each button gets the UserInfo as its
        /// listener parameter.
        /// </summary>
        private void ClickUser(GameObject _obj)
        {
            UserInfo tUser = (UserInfo)RgView.GetListener(_obj).parameter;
            curUser = tUser;
            mUserBlock = UtilG.Destory(mUserBlock);
            mUserBlock = RgCreator.CreateContainer(mWinChat, "mUserBlock", 0, 0, 0, 0);
            mUserBlock.SetPanel(false).depth = 9;
            mUserBlock.SetPanel(false).sortingOrder = 9;
            RgSprite tUserBg = RgCreator.CreateSprite(mUserBlock, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -9, 0, UIWidget.Pivot.Center);
            tUserBg.SetStyle(UIBasicSprite.Type.Sliced);
            tUserBg.SetWH(409, 308);
            RgSprite spriteBg = RgCreator.CreateSprite(mUserBlock, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 49, 62, 0, UIWidget.Pivot.Center);
            spriteBg.SetStyle(UIBasicSprite.Type.Sliced);
            spriteBg.SetWH(245, 77);
            UtilUI.CreateCoverLayer(mUserBlock,32);
            RgContainer tIcon = UtilIcon.GetUserIconImage(RDUnit.GetBaseByKindId(tUser.img), mUserBlock, -30.7f, 62.6f, 2);
            tIcon.SetScale(0.75f);
            RgLabel tLabel = RgCreator.CreateText(mUserBlock, "LV. " + tUser.lv, 15.6f, 77.8f, 7, 18, UIWidget.Pivot.Left, 0, 0xfaeedbff);
            RgLabel tName = RgCreator.CreateText(mUserBlock, tUser.name, 12.1f, 46.4f, 7, 18, UIWidget.Pivot.Left, 0, 0xfaeedbff);

            RgContainer tStarIcon = UtilIcon.GetUnitIconImage(RDUnit.GetBaseByKindId(tUser.leader), mUserBlock, -125, 65, 1, 1, colorType: true);
            RDUnit tStarUnit = new RDUnit();
            tStarUnit.kindId = tUser.leader;
            tStarUnit.star = tUser.lstar;
            // Star style 3 is used when the leader unit is neither wakeable nor has wake result
            // data. Otherwise the style is 1 or 2 depending on whether wake is 0.
            if (!RDUnit.GetBaseByKindId(tUser.leader).wakeable && RDUnit.GetBaseByKindId(tUser.leader).wakeResultData == null)
            {
                UWinTool.GetUnitStar(tStarUnit, mUserBlock, -155, 95, 10, 3, 22, false);
            }
            else
            {
                UWinTool.GetUnitStar(tStarUnit, mUserBlock, -155, 95, 10, tUser.wake == 0 ? 1 : 2, 22, false);
            }

            // mystar selects the rank row drawn at the popup's top right.
            StarCont(mUserBlock, tUser.mystar, 117, 82.6f, 10);

            ClickBtnMethod(mUserBlock, 0, -25, 1, "haoyoushenqing_2", AddFriendMethod, tUser);
            ClickBtnMethod(mUserBlock, -90, -103, 1, "pingbi", PingbiMethod, tUser);
            ClickBtnMethod(mUserBlock, 90, -103, 1, "chakan", SeeDefMethod, tUser);

            RgSprite tUserClose = RgCreator.CreateSprite(mUserBlock, "externalNGUI/Atlas/Base/Base", "close_btn", 147.5f, 135.3f, 1, UIWidget.Pivot.Center);
            UIEventListener closeLis = tUserClose.GetEventLis(_obj != null, true);
            closeLis.onClick += UserClose;
        }

        /// <summary>
        /// Draws a rank from RDPVPWeeklyAward item 15-id: id 3 reads item 12. A titleId of 1 shows
        /// a half-size medal instead of stars. Otherwise titleId picks the star sprite, and 6
        /// forces zero filled stars.
        /// </summary>
        private void StarCont(RgContainer _parent, int id, float _x, float _y, int _depth = 0)
        {
            RgContainer tStarCont = RgCreator.CreateContainer(_parent, "mStarCont", _x, _y, _depth);
            RDPVPWeeklyAward.RDPVPWeeklyAwardItem data = RDPVPWeeklyAward.GetById(15 - id);
            if (data.titleId == 1)
            {
                RgSprite mMedalIcon = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "medal_1", 0, 0, 1, UIWidget.Pivot.Center);
                mMedalIcon.SetScale(0.5f);
            }
            else
            {
                int star = data.star;
                string starName = "";
                if (data.titleId == 5)
                {
                    starName = "star_5";
                }
                else if (data.titleId == 4)
                {
                    starName = "star_4";
                }
                else if (data.titleId == 3)
                {
                    starName = "star_6";
                }
                else if (data.titleId == 2)
                {
                    starName = "star_3";
                }
                else if (data.titleId == 6)
                {
                    star = 0;
                }
                RgSprite mStarGray1 = null;
                RgSprite mStarGray2 = null;
                RgSprite mStarGray3 = null;
                // Three slots from x -20 to 20, filled left to right. star 2 gives two filled and
                // one gray "star_7". Star values outside 0..3 draw no slots.
                switch (star)
                {
                    case 0:
                        mStarGray1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", -20, 0, 4);
                        mStarGray2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
                        mStarGray3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
                        break;
                    case 1:
                        mStarGray1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", starName, -20, 0, 4);
                        mStarGray2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
                        mStarGray3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
                        break;
                    case 2:
                        mStarGray1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", starName, -20, 0, 4);
                        mStarGray2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", starName, 0, 0, 4);
                        mStarGray3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
                        break;
                    case 3:
                        mStarGray1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", starName, -20, 0, 4);
                        mStarGray2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", starName, 0, 0, 4);
                        mStarGray3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", starName, 20, 0, 4);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Asks the server for the friend's home and sets the return entrance to WinChart.
        /// </summary>
        private void VisitMethod(GameObject _obj)
        {
            UserInfo tUser = (UserInfo)RgView.GetListener(_obj).parameter;
            RgNetwork.SendHttp(mRt, "fhome", "&fid=" + tUser.uid);
            Cf.RETURN_TYPE = Cf.ReturnEntranceType.WinChart;
        }

        /// <summary>
        /// Hides the other top-level windows, marks the next home load as a friend's home, starts
        /// loading the Home scene, and then asks the root to update the friend visit.
        /// </summary>
        public static void FriendVisit(UMain _mRt)
        {
            OtherUIActive(false, _mRt);
            EHomeScene.friendHome = true;
            ULoading.BeginLoadScene(RDScene.Home);
            _mRt.uLoading.ifError = true;
            _mRt.UpdateFriendVisit();
        }

        /// <summary>
        /// Sets the active state of each top-level window that exists. The friend window and
        /// background are removed whatever _active is.
        /// </summary>
        public static void OtherUIActive(bool _active, UMain _mRt)
        {
            if (_mRt.uHomeInfo != null)
            {
                _mRt.uHomeInfo.active = _active;
            }
            if (_mRt.uHomeMenu != null)
            {
                _mRt.uHomeMenu.active = _active;
            }
            if (_mRt.uWorldMap != null)
            {
                _mRt.uWorldMap.active = _active;
            }
            if (_mRt.uWinChat != null)
            {
                _mRt.uWinChat.active = _active;
            }
            if (_mRt.uGuildFightMap != null)
            {
                _mRt.uGuildFightMap.active = _active;
            }
            _mRt.RemoveUWinFriend();
            _mRt.RemoveUBg();
        }

        /// <summary>
        /// Asks for confirmation with text 289. On confirm the uid is added to the static block
        /// list at most once, notice 291 is shown and the popup closes. Rows already drawn stay
        /// until the next tab rebuild.
        /// </summary>
        private void PingbiMethod(GameObject _obj)
        {
            UserInfo usersInfo = (UserInfo)RgView.GetListener(_obj).parameter;
            RgContainer alert = UWinTool.ShowSubmitAlert(mUserBlock, Lang.inst().Get(2, 289), 10, delegate
            {
                if (!pingbiList.Contains(usersInfo.uid))
                {
                    pingbiList.Add(usersInfo.uid);
                }
                UtilUI.CreateInfo(mWinChat, Lang.inst().Get(2, 291));
                mUserBlock = UtilG.Destory(mUserBlock);
            }, null, 2, false, true);
        }

        /// <summary>
        /// Asks the server for the user's defence. SeeDefSuccess handles the data that comes back.
        /// </summary>
        private void SeeDefMethod(GameObject _obj)
        {
            UserInfo tUser = (UserInfo)RgView.GetListener(_obj).parameter;
            RgNetwork.SendHttp(mRt, "fdefence", "&fid=" + tUser.uid);
        }

        /// <summary>
        /// Turns Dt.inst.dFriendDef.defence, a comma-separated list of kind ids, into base units:
        /// "101,205" gives two entries. An empty value gives an empty list, but the window still
        /// opens. int.Parse throws on a non-numeric item.
        /// </summary>
        public void SeeDefSuccess()
        {
            string[] id = null;
            List<RDUnit> defQue = new List<RDUnit>();
            if (!string.IsNullOrEmpty(Dt.inst.dFriendDef.defence))
            {
                id = Dt.inst.dFriendDef.defence.Split(',');
                for (int i = 0; i < id.Length; i++)
                {
                    defQue.Add(RDUnit.GetBaseByKindId(int.Parse(id[i])));
                }
            }
            //open
            mRt.UpdateWinFriendDef();
            //load
            mRt.uWinFriendDef.LoadData(defQue);
        }

        /// <summary>
        /// Sends the "action" request with key l1 and the user's uid as fid.
        /// </summary>
        private void AddFriendMethod(GameObject _obj)
        {
            UserInfo tUser = (UserInfo)RgView.GetListener(_obj).parameter;
            RgNetwork.SendHttp(mRt, "action", "&key=l1&fid=" + tUser.uid);
        }

        /// <summary>
        /// Creates a 160x66 button with a text sprite. While pressed, a second sprite is shown and
        /// then hidden on release. The parameter is set only when non-null, so any earlier value on
        /// the listener stays.
        /// </summary>
        private void ClickBtnMethod(RgContainer _parent, float _x, float _y, int _depth = 0, string _name = null, UIEventListener.VoidDelegate _fun = null, object _param = null)
        {
            RgContainer tBtn = RgCreator.CreateContainer(_parent, "tBtnCont", _x, _y, _depth);
            RgSprite widgetBg = RgCreator.CreateSprite(tBtn, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 1, UIWidget.Pivot.Center);
            widgetBg.SetStyle(UIBasicSprite.Type.Sliced);
            widgetBg.SetWH(160, 66);
            RgSprite tPress = RgCreator.CreateSprite(tBtn, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 2, UIWidget.Pivot.Center);
            tPress.SetStyle(UIBasicSprite.Type.Sliced);
            tPress.SetWH(160, 66);
            tPress.active = false;
            RgSprite tText = RgCreator.CreateSprite(tBtn, "externalNGUI/Atlas/Text/Text", _name, 0, 0, 3, UIWidget.Pivot.Center);
            UIEventListener tBtnListener = widgetBg.GetEventLis(false, true);
            tBtnListener.onClick += _fun;
            if (_param != null)
            {
                tBtnListener.parameter = _param;
            }
            tBtnListener.onPress += delegate(GameObject _go, bool _press)
            {
                if (_press == true)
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
        /// Draws lstar stars 12 apart from x -26: 3 stars sit at -26, -14 and -2. Each star gets a
        /// mask sprite at the same spot. The tint is gray when chg is 0, yellow when wake is 0,
        /// otherwise the RGB given.
        /// </summary>
        private void UnitStar(UserInfo _userInfo, RgContainer _parent, float _x = 0, float _y = 0, int _depth = 0)
        {
            RgContainer tStar = RgCreator.CreateContainer(_parent, "tStar", _x, _y, _depth);
            Color tColor = Color.white;
            if (_userInfo.chg == 0)
            {
                tColor = Color.grey;
            }
            else if (_userInfo.wake == 0)
            {
                tColor = Color.yellow;
            }
            else
            {
                tColor = new Color(255, 0, 255);
            }
            for (int i = 0; i < _userInfo.lstar; i++)
            {
                RgSprite tStarSprite = RgCreator.CreateSprite(tStar, "externalNGUI/Atlas/Base/Base", "star_white", -26 + i * 12, 26, 4 + i, UIWidget.Pivot.Center);
                tStarSprite.SetColor(tColor);
                RgSprite tStarBlackSprite = RgCreator.CreateSprite(tStar, "externalNGUI/Atlas/Base/Base", "star_mask", -26 + 12 * i, 26, 5 + i);
            }
        }

        /// <summary>
        /// Closes the user popup only; the chat window stays.
        /// </summary>
        private void UserClose(GameObject _obj)
        {
            mUserBlock = UtilG.Destory(mUserBlock);
        }

        /// <summary>
        /// Bubbles still alive. The close tween destroys a bubble only if it is still listed, and
        /// DestoryDelay removes it.
        /// </summary>
        public static List<RgContainer> contList = new List<RgContainer>();

        /// <summary>
        /// True once CheckChat has triggered UpdateData for an open window, false after CloseWin.
        /// It also picks which scroll request the poll sends.
        /// </summary>
        public static bool showChat = false;



        /// <summary>
        /// Plays the exit effect, then restores the screen behind: the world map if it exists, else
        /// a refreshed guild fight map, else the initial screen. It then clears showChat and
        /// removes background and window.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            UtilUI.SetWinNewEffect3(mWinChat, delegate
            {
                if (mRt.uWorldMap != null)
                {
                    mRt.uWorldMap.active = true;
                }
                else if (mRt.uGuildFightMap != null)
                {
                    mRt.UpdateUGuildFightMap();
                }
                else
                {
                    mRt.UpdateInitial();
                }
                base.CloseWin(_go);
                showChat = false;
                mRt.RemoveUBg();
                mRt.RemoveWinChat();
            });
        }

        /// <summary>
        /// Poll interval, read once when the class is first used: st below 30 becomes 60, so 10
        /// gives 60 and 45 stays 45.
        /// </summary>
        private static float updateSecond = Dt.inst.dVersion.st < 30 ? 60 : Dt.inst.dVersion.st;
        /// <summary>
        /// The timer callback is kept in a static so it can unregister and re-register itself.
        /// </summary>
        public static MDele.MCallback chatCall = null;

        /// <summary>
        /// Whether the last CheckChat saw a newest id different from lastChat.
        /// </summary>
        public static bool addChat = true;
        /// <summary>
        /// Id of the newest message already handled. At its initial 0, any nonzero first id counts
        /// as new.
        /// </summary>
        public static int lastChat = 0;

        //是否有新的消息
        public static void CheckChat(UMain _mRt)
        {
            if (Dt.inst.dScroll != null)
            {
                if (Dt.inst.dScroll.ts != null && Dt.inst.dScroll.ts.Count != 0)
                {
                    int tempChatI = Dt.inst.dScroll.ts[0].i;
                    if (tempChatI == lastChat)
                    {
                        addChat = false;
                    }
                    else
                    {
                        addChat = true;

                    }
                    //判断聊天窗口是否已经打开
                    if (!showChat)
                    {
                        if (_mRt.uWinChat != null)
                        {
                            _mRt.uWinChat.UpdateData();
                            showChat = true;
                        }
                    }
                    else
                    {
                        if (addChat)
                        {
                            _mRt.uWinChat.UpdateData();
                        }
                    }

                    //判断要不要新建cont
                    if (addChat)
                    {
                        UtilG.Log("有新的聊天内容哦~");
                        if (chatParent != null && chatParent.tf != null && Dt.inst.dScroll != null)
                        {
                            //创建聊天气泡
                            CreateSingleChatCont(chatParent, chatWidth);
                        }
                    }

                    lastChat = Dt.inst.dScroll.ts[0].i;
                }
            }
        }

        /// <summary>
        /// Uids blocked through the popup. It is static and held in memory only, so it lasts across
        /// windows for the life of the process. The tabs and bubbles all filter with it.
        /// </summary>
        public static List<string> pingbiList = new List<string>();

        //消息体
        public static void CreateSingleChatCont(RgContainer _parent, int width = 410, bool _order = false)
        {
            //是否屏蔽
            bool isShow = true;
            for (int j = 0; j < pingbiList.Count; j++)
            {
                if (Dt.inst.dScroll.ts[0].u.Equals(pingbiList[j]))
                {
                    isShow = false;
                    break;
                }
            }

            if (isShow)
            {
                RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont", 0, 0, 0, 0);
                tCont.SetPanel(false).depth = 1;
                int panelOrder = 0;
                if (_order)
                {
                    tCont.SetPanel(false).sortingOrder = 1;
                    panelOrder = 2;
                }
                RgSprite tChatBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_3", -123, 0, 2, UIWidget.Pivot.Left);
                tChatBg.SetStyle(UIBasicSprite.Type.Sliced);
                tChatBg.SetWH(width, 40);


                RgContainer tTextCont = UtilUI.CreateMask(tCont, new Vector3(84 + (width - 400) / 2 - 5, 0, 0), new Vector4(0, 0, width - 10, 40), 2, panelOrder);

                if (Dt.inst.dScroll.ts != null && Dt.inst.dScroll.ts.Count != 0)
                {
                    RgLabel tContText = RgCreator.CreateText(tTextCont, "[" + Dt.inst.dScroll.ts[0].n + "]" + Dt.inst.dScroll.ts[0].c, -195 - (width - 400) / 2, 0, 3, 20, UIWidget.Pivot.Left, 0, 0xfaeedbff);
                }
                // The bubble starts turned -90 about x, and the first tween is marked as opening
                // it.
                tCont.tf.localEulerAngles = new Vector3(-90, 0, 0);
                contList.Add(tCont);
                RgTweenRotation tRol = tCont.SetTweenRot(90, 0, 0, 1, UITweener.Style.Once);//开
                // After opening, the host waits 2, runs the tween marked as closing, and then
                // hands the bubble to DestoryDelay only if contList still holds it.
                EventDelegate.Add(tRol.onFinished, delegate()
                {
                    _parent.RegisterDelay(delegate()
                    {
                        RgTweenRotation tRol2 = tCont.SetTweenRot(90, 0, 0, 1, UITweener.Style.Once);//关
                        EventDelegate.Add(tRol2.onFinished, delegate()
                        {
                            if (contList.Contains(tCont))
                            {
                                DestoryDelay(_parent, tCont);
                            }
                        });
                    }, 2);
                });
            }
        }

        //删除聊天气泡
        public static void DestoryDelay(RgContainer _parent, RgContainer rgcontainer)
        {
            if (rgcontainer != null)
            {
                rgcontainer.active = false;
                _parent.RegisterDelay(delegate()
                {
                    if (rgcontainer != null)
                    {
                        UtilG.Destory(rgcontainer);
                        contList.Remove(rgcontainer);
                    }
                }, 3);
            }

        }

        //消息更新
        public static void PerSecondUpdateAllChat(RgContainer _parent, UMain _mRt)
        {
            chatCall = delegate() 
            {
                if (showChat)
                {
                    RgNetwork.SendHttp(_mRt, "scroll", string.Empty);
                }
                else
                {
                    RgNetwork.SendHttp(_mRt, "scroll", "&e=1");
                }
                _parent.UnRegisterTimedUpdate(chatCall);
                _parent.RegisterTimedUpdate(chatCall, updateSecond, false);
            };
            _parent.RegisterTimedUpdate(chatCall, updateSecond, false);
        }

        /// <summary>
        /// Host for new bubbles, set by the last CreateChat. CheckChat makes bubbles only while it
        /// and its transform exist.
        /// </summary>
        public static RgContainer chatParent = null;
        public static float chatX = 0;
        public static float chatY = 0;
        public static int chatWidth = 0;

        //聊天遮罩
        public static RgContainer CreateChat(RgContainer _parent, float _x, float _y, int _depth, UMain _mRt, int _width = 410, bool _order = false)
        {
            //更新全体玩家的所有聊天
            PerSecondUpdateAllChat(_parent, _mRt);
            RgContainer tCont = RgCreator.CreateContainer(_parent, "mChat", _x, _y, _depth, 0);
            RgSprite tBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "chat_btn", -169f, 0, 2, UIWidget.Pivot.Center);
            chatParent = tCont;
            chatX = _x;
            chatY = _y;
            chatWidth = _width;
            UIEventListener tBgLis = tBg.GetEventLis(false, true);
            tBgLis.parameter = _mRt;
            tBgLis.onClick += ChatClick;
            return tCont;
        }

        /// <summary>
        /// Gets the root from the button's parameter, shows the background, removes the windows
        /// that could overlap and opens the chat window. It then removes the initial screen and
        /// hides the guild fight map; CloseWin undoes these.
        /// </summary>
        public static void ChatClick(GameObject _obj)
        {
            UMain _mRt = (UMain)RgView.GetListener(_obj).parameter;
            _mRt.UpdateUBg();
            _mRt.RemoveWinSelectLevels();
            _mRt.RemoveWinPk();
            _mRt.RemoveWinUnderCity();
            _mRt.UpdateWinChat();
            _mRt.RemoveInitial();
            //工会战如果存在  先关闭
            if (_mRt.uGuildFightMap != null)
            {
                _mRt.uGuildFightMap.active = false;
            }

        }
    }
}
