/*
 * Builds and runs the social panel: a friend tab with three sub-views (friend list, incoming
 * requests, add or search) and a guild tab that hands off to separate guild windows through mRt.
 * Each tab or sub-tab switch sends an HTTP request through RgNetwork. The matching DataFinish
 * method stores the returned friendlist, friendinvite or friendadd and redraws through LoadView or
 * LoadFriendDetail. Redraws always destroy and recreate their containers rather than updating them
 * in place. Row actions save the current scroll position before sending their request, so the
 * rebuild that follows the response reopens the list where the user was. Init must run first,
 * because every loader draws into bgContainer and mFriendMain and every request goes through mRt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Window whose whole visible tree is rebuilt from the fields below. The only state that
    /// survives a redraw is the selected indexes, the last received data, the delete-mode flag and
    /// the saved scroll position.
    /// </summary>
    public class UWinFriend : UWin
    {
        //主UMain引用
        public UMain mRt = null;
        /** 背景容器对象 */
        public RgContainer bgContainer;
        /** 菜单容器对象 */
        private RgContainer mFriendMain;
        /** 标题容器对象 */
        private RgContainer titleContainer;
        /** 朋友菜单容器对象 */
        private RgContainer friendMenuContainer;
        /** 公会菜单容器对象 */
        private RgContainer guildMenuContainer;
        /** 当前选择类型 */
        public int _selectMenu = 0;
        /** 当前选择朋友菜单类型 */
        private int mSelectFriendIndex = 0;
        /** 当前选择公会菜单类型 */
        private int _selectGuildIndex = 0;
        /** 服务端请求数据朋友请求类型 **/
        public static RDFriend.Ts selectFriend = null;
        /** 朋友添加数据结构体 */
        public RDFriend.RDFriendadd friendadd;
        /** 朋友邀请数据结构体 */
        public RDFriend.RDFriendinvite friendinvite;
        /** 朋友列表数据结构体 */
        public RDFriend.RDFriendlist friendlist;
        /** 朋友详细容器对象 */
        private RgContainer friendDetailContainer;
        /** 公会详细容器对象 */
        private RgContainer guildDetailContainer;
        /** 朋友列表 */
        private List<string> friendList = new List<string>();
        /** 公会列表 */
        private List<string> guildList = new List<string>();
        /** 礼物列表 */
        private List<FGift> giftList = new List<FGift>();
        /** 顶部菜单列表 */
        private List<Dictionary<string, string>> menuList = new List<Dictionary<string, string>>();
        /** 朋友列表容器对象 */
        private Dictionary<string, RgContainer> mFriendList = new Dictionary<string, RgContainer>();
        /** 朋友邀请容器对象 */
        private Dictionary<string, RgContainer> mFriendInviteList = new Dictionary<string, RgContainer>();
        /** 朋友查找容器对象 */
        private RgContainer mFriendMask;
        /// <summary>
        /// Id of the friend most recently acted on by a confirmed delete, a refuse or an allow.
        /// </summary>
        private string mSecletId = string.Empty;
        /// <summary>
        /// Delete mode for the friend list, flipped by DeleteFlagFriend. When true, GetFriendList
        /// adds a remove button to each row and shifts the row contents.
        /// </summary>
        private bool deleteFlag = false;
        /** 提示容器对象 */
        private RgContainer mTipCont;
        public int fromType;
        /// <summary>
        /// Created only when sub-tab 2 is drawn. SerachPlayer and DataFinishL7 read its text, so
        /// both depend on that view having been built.
        /// </summary>
        private RgInput nameInput;

        /** 用于重置遮罩y坐标 */
        private float mMaskPosY = float.MaxValue;
        /** 用于重置遮罩clipOffset的y坐标 */
        private float mMaskOffsetPosY = float.MaxValue;
        /// <summary>
        /// Placeholder text of the search input. SerachPlayer treats input equal to it like empty
        /// input. Because this is a field initializer, Lang must already be usable when the window
        /// object is constructed.
        /// </summary>
        private string SEARCH_DEFAULT_TXT = Lang.inst().Get(2, 261);
        /// <summary>
        /// Friend-point value read from Dt.inst.dCub.frd just before a gift request. DataFinishL6
        /// subtracts it from the new value. For example, 120 cached and 130 after the response
        /// gives a gain of 10.
        /// </summary>
        private int mCachedFrdPointWhenSend = 0;

        /// <summary>
        /// Parses "k:v,k:v;k:v" text into one dictionary per ';' segment, with ',' between pairs
        /// and ':' between key and value. For example, "icon:a,name:b;icon:c,name:d" yields two
        /// dictionaries.
        /// </summary>
        private void InitList(List<Dictionary<string, string>> list, string str)
        {
            // Clearing first makes a repeated call replace the list instead of appending to it.
            list.Clear();
            string[] strList = str.Split(';');
            for (int i = 0; i < strList.Length; i++)
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                string[] keyList = strList[i].Split(',');
                for (int j = 0; j < keyList.Length; j++)
                {
                    string[] temp = keyList[j].Split(':');
                    // A pair without ':' leaves temp with one element, so temp[1] throws. A key
                    // that repeats inside one segment makes Dictionary.Add throw. An empty input
                    // string fails the same way, because Split returns one empty segment.
                    dict.Add(temp[0], temp[1]);
                }
                list.Add(dict);
            }
        }

        /// <summary>
        /// Builds the fixed data the loaders iterate: the two top tabs, the two localized guild
        /// sub-menu labels, the three friend sub-menu sprite names and the four gift tiers.
        /// </summary>
        private void LoadData()
        {
            // Two segments, so menuList gets two tabs. Index 0 is the one LoadView treats as the
            // friend tab.
            string menu = "icon:flag_66,name:haoyou" +
                          ";icon:flag_63,name:gonghui";
            InitList(menuList, menu);

            guildList.Clear();
            guildList.Add(Lang.inst().Get(2, 262));
            guildList.Add(Lang.inst().Get(2, 263));
            friendList.Clear();
            friendList.Add("haoyoumulu");
            friendList.Add("haoyouqingqiu");
            friendList.Add("tianjiahaoyou");
            // Each tier holds a count (num), the text shown next to its icon (money) and a
            // Base-atlas icon name. A money value of "xiyouwushen" is drawn by GetFriendInvite as
            // a Text-atlas sprite instead of a number label.
            FGift f1 = new FGift();
            f1.num = 5;
            f1.money = "x10000";
            f1.iconname = "gold_icon";
            FGift f2 = new FGift();
            f2.num = 10;
            f2.money = "x50";
            f2.iconname = "gem_icon";
            FGift f3 = new FGift();
            f3.num = 30;
            f3.money = "x100";
            f3.iconname = "gem_icon";
            FGift f4 = new FGift();
            f4.num = 50;
            f4.money = "xiyouwushen";
            f4.iconname = "pub_pet_big";
            // giftList is not cleared before these Adds. Each call to LoadData appends four more
            // tiers.
            giftList.Add(f1);
            giftList.Add(f2);
            giftList.Add(f3);
            giftList.Add(f4);
        }
        // 初始化，只被调用一次
        public override void Init(UMain _uMain)
        {
            // mRt is set first because AddStatic may reach LoadView or LoadDetailData, and both
            // send requests through it.
            mRt = _uMain;
            // Must precede AddStatic, because LoadTitle and LoadFriendMenu iterate menuList and
            // friendList.
            LoadData();
            // The creation effect below needs bgContainer, which only exists after AddStatic.
            AddStatic();

            //添加弹窗效果
            UtilUI.SetWinNewEffect2(this.bgContainer);
        }
        /** 添加静态数据 */
        private void AddStatic()
        {
            // bgContainer is the root of the window. mFriendMain inside it holds the title, the
            // sub-menus and the detail area, all of which are rebuilt independently.
            bgContainer = RgCreator.CreateContainer(this, "bgContainer", 0, 0, 0, 0);
            mFriendMain = RgCreator.CreateContainer(bgContainer, "mFriendMain", 0, 0, 0, 0);
            LoadBG();

            // Draws the default list layout before any data arrives. Friend counts show "0/0"
            // until a response is stored.
            LoadFriendDetail();
            // When the guild flag is already set on opening, tab 1 is selected and LoadView sends
            // "ctb". Otherwise the friend request for the current sub-tab goes out through
            // LoadDetailData.
            if (Cf.IS_OPEN_GUILD)
            {
                _selectMenu = 1;
                LoadTitle();
                LoadFriendMenu();
                LoadView();
            }
            else
            {
                LoadTitle();
                LoadFriendMenu();
                LoadDetailData();
            }
        }
        /** 加载面板BG */
        private void LoadBG()
        {
            // Full-screen backdrop, 50 units larger than the app screen size in each dimension.
            RgSprite bg = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1, UIWidget.Pivot.Center, 0);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetColor(1);
            bg.SetWH(Cf.screenToAppWidth + 50, Cf.screenToAppHeight + 50);
            UtilUI.CreateColorCoverLayer(this, 1f);

            RgTexture panel = RgCreator.CreateTexture(bgContainer, "internalNGUI/Textures/panel_0", "panel_0", 0, -5, 0, UIWidget.Pivot.Center);
            // The Vector4 gives the slice borders for the sliced panel texture, which is then
            // stretched to 952x630.
            panel.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
            panel.SetWH(952, 630);
            UtilUI.WinScaleEffect(bgContainer, panel);

            RgSprite panelbg2 = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -47, 2, UIWidget.Pivot.Center, 0);
            panelbg2.SetStyle(UIBasicSprite.Type.Sliced);
            panelbg2.SetWH(910, 508);
            RgSprite panelbox2 = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_box_2", 74, -47, 3, UIWidget.Pivot.Center, 0);
            panelbox2.SetStyle(UIBasicSprite.Type.Sliced);
            panelbox2.SetWH(738, 484);
            RgSprite panel_name_bg = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 293, 1, UIWidget.Pivot.Center);
            RgSprite panelbg6 = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_6", 0, 225, 1, UIWidget.Pivot.Center, 0);
            panelbg6.SetStyle(UIBasicSprite.Type.Sliced);
            panelbg6.SetWH(960, 30);
            // The two tab backgrounds sit at x -364 and -192. These are the first two positions of
            // LoadMenu's tab row (-364 plus 172 per tab).
            RgSprite panel_titlebtn_left = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", -364, 242, 2, UIWidget.Pivot.Center, 0);
            panel_titlebtn_left.SetStyle(UIBasicSprite.Type.Sliced);
            panel_titlebtn_left.SetWH(165, 47);
            RgSprite panel_titlebtn_right = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", -192, 242, 2, UIWidget.Pivot.Center, 0);
            panel_titlebtn_right.SetStyle(UIBasicSprite.Type.Sliced);
            panel_titlebtn_right.SetWH(165, 47);
        }
        /** 加载面板界面 */
        private void LoadView()
        {
            // Friend tab: tear down any open guild windows, then redraw the friend sub-menu, the
            // detail area and the tip badge. The DataFinish methods call this after storing a
            // response, so for tab 0 this is the redraw step.
            if (_selectMenu == 0)
            {
                if (mRt.uWinGuild != null)
                {
                    // The guild window's main container is destroyed here and the field is cleared
                    // with the result before RemoveUWinGuild is called.
                    if (mRt.uWinGuild.mGuildMain != null)
                        mRt.uWinGuild.mGuildMain = UtilG.Destory<RgContainer>(mRt.uWinGuild.mGuildMain);
                    mRt.RemoveUWinGuild();
                }
                if (mRt.uWinGuildHad != null)
                {
                    if (mRt.uWinGuildHad.mGuildMain != null)
                        mRt.uWinGuildHad.mGuildMain = UtilG.Destory<RgContainer>(mRt.uWinGuildHad.mGuildMain);
                    // Both guild window variants are removed through the same RemoveUWinGuild
                    // call.
                    mRt.RemoveUWinGuild();
                }
                LoadFriendMenu();
                LoadFriendDetail();
                UpdateTip();
            }
            else
            {
                // Guild tab: nothing is drawn here. The guild view depends on the data read by
                // ShowGuildWin from Dt.inst.dCtb.
                RgNetwork.SendHttp(mRt, "ctb", string.Empty);
            }
        }
        /// <summary>
        /// Hands the panel over to a guild window. It first removes the friend sub-menu and detail
        /// so they are not left under the guild window.
        /// </summary>
        public void ShowGuildWin()
        {
            if (friendMenuContainer != null)
            {
                friendMenuContainer = UtilG.Destory<RgContainer>(friendMenuContainer);
            }
            if (friendDetailContainer != null)
            {
                friendDetailContainer = UtilG.Destory<RgContainer>(friendDetailContainer);
            }
            // A guildlvl of 1, 2 or 3 opens the UpdateUWinGuildHad window. Any other value,
            // including 0, opens UpdateUWinGuild.
            if (Dt.inst.dCtb.guildlvl == 1 || Dt.inst.dCtb.guildlvl == 2 || Dt.inst.dCtb.guildlvl == 3)
            {
                mRt.UpdateUWinGuildHad();
            }
            else
            {
                mRt.UpdateUWinGuild();
            }
            UpdateTip();
        }

        /// <summary>
        /// Destroys and recreates the badge container on every call, so repeated calls never stack
        /// badges. Only tab 0 gets a badge, using the count from dCub.GetTipNum(9).
        /// </summary>
        public void UpdateTip()
        {
            mTipCont = UtilG.Destory<RgContainer>(mTipCont);
            mTipCont = RgCreator.CreateContainer(bgContainer, "mTipCont", 0, 0, 0, 0);
            if (_selectMenu == 0)
            {
                UtilUI.CornerInfo(mTipCont, Dt.inst.dCub.GetTipNum(9), true, 3, -300, 60, 8);
            }
            else
            {
            }
        }
        /** 菜单切换 */
        public void ChangeMenu(GameObject _go)
        {
            // The parameter is the tab index as a string, written by LoadMenu. int.Parse throws if
            // it is not numeric.
            string num = (string)RgView.GetListener(_go).parameter;
            // Clicking the tab that is already selected does nothing, so no duplicate request is
            // sent.
            if (_selectMenu == int.Parse(num))
            {
                return;
            }
            _selectMenu = int.Parse(num);
            // Clearing the flag means a later AddStatic takes the friend branch instead of opening
            // straight on the guild tab.
            Cf.IS_OPEN_GUILD = false;
            // LoadTitle redraws the tab highlight. LoadView either rebuilds the friend UI or sends
            // the guild request. LoadDetailData then sends the friend request for tab 0 and
            // nothing for the guild tab.
            LoadTitle();
            LoadView();
            LoadDetailData();
        }

        /** 加载详细信息 */
        private void LoadDetailData()
        {
            // Only sends a request. The matching DataFinish method redraws later, once the data is
            // stored. Both guild sub-tab branches are empty.
            if (_selectMenu == 0)
            {
                if (mSelectFriendIndex == 0)
                {
                    RgNetwork.SendHttp(mRt, "friendlist", string.Empty);
                }
                else if (mSelectFriendIndex == 1)
                {
                    RgNetwork.SendHttp(mRt, "friendinvite", string.Empty);
                }
                else if (mSelectFriendIndex == 2)
                {
                    RgNetwork.SendHttp(mRt, "friendadd", string.Empty);
                }
            }
            else
            {
                if (_selectGuildIndex == 0)
                {
                }
                else if (_selectGuildIndex == 1)
                {
                }
            }
        }
        /** 朋友菜单切换 */
        public void ChangeFriendMenu(GameObject _go)
        {
            // Uses the same string-index parameter scheme as ChangeMenu. Reselecting the current
            // sub-tab is ignored.
            string num = (string)RgView.GetListener(_go).parameter;
            if (mSelectFriendIndex == int.Parse(num))
            {
                return;
            }
            mSelectFriendIndex = int.Parse(num);
            /**重置菜单重置mm_view的y**/
            mMaskPosY = float.MaxValue;
            // The sub-menu highlight is not redrawn here. It is refreshed when the response leads
            // to LoadView, which calls LoadFriendMenu.
            LoadDetailData();
        }
        /** 公会菜单切换 */
        public void ChangeGuildMenu(GameObject _go)
        {
            string num = (string)RgView.GetListener(_go).parameter;
            // Unlike the other two switches, this has no same-index check, so each click runs
            // LoadView and LoadDetailData again.
            _selectGuildIndex = int.Parse(num);
            LoadView();
            LoadDetailData();
        }
        //=====================================
        /** 菜单事件处理 */
        private void LoadMenu()
        {
            // Tab buttons are laid out at x = -364 + 172*i and y 240, which gives -364 and -192
            // for the two tabs. The selected tab uses bg_13 and the others use bg_10.
            int startX = -364;
            int stratY = 240;
            int addX = 172;
            for (int i = 0; i < menuList.Count; i++)
            {
                Dictionary<string, string> item = menuList[i];
                RgContainer itemCon = RgCreator.CreateContainer(titleContainer, "mItem", startX + addX * i, stratY, 1, 0);

                string bg = "bg_10";
                if (_selectMenu == i)
                {
                    bg = "bg_13";
                }
                RgSprite itembg = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", bg, 0, 0, 1, UIWidget.Pivot.Center);
                itembg.SetStyle(UIBasicSprite.Type.Sliced);
                itembg.SetWH(144, 43);
                UIEventListener tLis = itembg.GetEventLis();
                // The index is stored as a string because ChangeMenu casts the listener parameter
                // to string before parsing it.
                tLis.parameter = "" + i;
                tLis.onClick += ChangeMenu;
                RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Text/Text", item["name"], 0, 0, 2, UIWidget.Pivot.Center);
            }
        }
        /** 标题  **/
        private void LoadTitle()
        {
            // The title container is destroyed and recreated, so the close handler and the tab
            // handlers are attached exactly once per build.
            if (titleContainer != null)
            {
                titleContainer = UtilG.Destory<RgContainer>(titleContainer);
            }
            titleContainer = RgCreator.CreateContainer(mFriendMain, "titleContainer", 0, 0, 4, 0);
            RgSprite title = RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Text/Text", "shejiao", 0, 298, 1, UIWidget.Pivot.Center);
            RgSprite closeBtn = RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 419, 288, 1, UIWidget.Pivot.Center);
            UIEventListener closeLis = closeBtn.GetEventLis(true);
            closeLis.onClick += CloseWin;
            // Tabs live inside titleContainer, so each LoadTitle call also refreshes which tab is
            // highlighted.
            LoadMenu();
        }
        /** 朋友菜单容器类  **/
        private void LoadFriendMenu()
        {
            // Both menu containers are destroyed, so only the friend sub-menu exists afterwards,
            // even if the guild sub-menu was showing.
            if (friendMenuContainer != null)
            {
                friendMenuContainer = UtilG.Destory<RgContainer>(friendMenuContainer);
            }
            if (guildMenuContainer != null)
            {
                guildMenuContainer = UtilG.Destory<RgContainer>(guildMenuContainer);
            }
            friendMenuContainer = RgCreator.CreateContainer(mFriendMain, "friendMenuContainer", -2, 0, 8);
            float itemX = -368;
            float itemY = 118;
            // Rows step down 80 units from y 118: 118, 38 and -42 for the three sub-tabs. The
            // selected row gets an extra panel_bg_5 frame and the bg_75 face. The other rows get
            // bg_76.
            float addY = 80;
            for (int i = 0; i < friendList.Count; i++)
            {
                RgContainer itemCon = RgCreator.CreateContainer(friendMenuContainer, "mItem", itemX, itemY - addY * i, 1);
                RgSprite center = null;
                if (i == mSelectFriendIndex)
                {
                    RgSprite itembg_9 = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_bg_5", 1, 0, 0, UIWidget.Pivot.Center);
                    itembg_9.SetStyle(UIBasicSprite.Type.Sliced);
                    itembg_9.SetWH(154, 68);
                    center = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "bg_75", 0, 0, 1, UIWidget.Pivot.Center);
                    center.SetStyle(UIBasicSprite.Type.Sliced);
                    center.SetWH(146, 47);
                }
                else
                {
                    center = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "bg_76", 0, 0, 1, UIWidget.Pivot.Center);
                    center.SetStyle(UIBasicSprite.Type.Sliced);
                    center.SetWH(146, 47);
                }

                RgSprite name = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Text/Text", friendList[i], 0, 0, 2, UIWidget.Pivot.Center);
                UIEventListener cenLis = center.GetEventLis();
                cenLis.parameter = "" + i;
                // The click listener sits on the center sprite and carries the row index, which
                // ChangeFriendMenu parses.
                cenLis.onClick += ChangeFriendMenu;
            }
        }
        /** 公会菜单容器类  **/
        private void LoadGuildMenu()
        {
            // Mirror of LoadFriendMenu for the guild sub-menu. It removes the friend menu and
            // steps rows down 92 units, so they sit at 118 and 26.
            if (guildMenuContainer != null)
            {
                guildMenuContainer = UtilG.Destory<RgContainer>(guildMenuContainer);
            }
            if (friendMenuContainer != null)
            {
                friendMenuContainer = UtilG.Destory<RgContainer>(friendMenuContainer);
            }
            guildMenuContainer = RgCreator.CreateContainer(mFriendMain, "guildMenuContainer", 0, 0, 8);
            float itemX = -368;
            float itemY = 118;
            float addY = 92;
            for (int i = 0; i < guildList.Count; i++)
            {
                RgContainer itemCon = RgCreator.CreateContainer(guildMenuContainer, "mItem", itemX, itemY - addY * i, 1);
                RgSprite center = null;
                if (i == mSelectFriendIndex)
                {
                    RgSprite itembg_9 = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_bg_5", 1, 0, 0, UIWidget.Pivot.Center);
                    itembg_9.SetStyle(UIBasicSprite.Type.Sliced);
                    itembg_9.SetWH(154, 68);
                    center = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "bg_75", 0, 0, 1, UIWidget.Pivot.Center);
                    center.SetStyle(UIBasicSprite.Type.Sliced);
                    center.SetWH(146, 47);
                }
                else
                {
                    center = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "bg_76", 0, 0, 1, UIWidget.Pivot.Center);
                    center.SetStyle(UIBasicSprite.Type.Sliced);
                    center.SetWH(146, 47);
                }
                RgLabel name = RgCreator.CreateText(itemCon, "", -16, 0, 22, 22, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                name.Text = guildList[i];
                name.SetColor(0xe3ccadff);
                name.SetOutline(0x442915ff, 1, 1);
                // A colored bg_white sprite 182x92 at depth 3 lies over the label and face and
                // receives the click for the whole row.
                RgSprite trans = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 3, UIWidget.Pivot.Center);
                trans.SetStyle(UIBasicSprite.Type.Sliced);
                trans.SetColor(1);
                trans.SetWH(182, 92);
                UIEventListener cenLis = trans.GetEventLis();
                cenLis.parameter = "" + i;
                cenLis.onClick += ChangeGuildMenu;
            }
        }
        /** 朋友列表 **/
        private void GetFriendList(RDFriend.Ts ts, RgContainer parent, float x = 0, float y = 0, int depth = 1)
        {
            // Draws one friend row into the scroll content. parent.parent.tf is the scroll view's
            // transform, and SetDragScroll on the row's sprites lets a drag that starts on a row
            // scroll the list.
            RgContainer itemCon = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            // Delete mode adds a remove button at x -330 and narrows the background to 660 wide,
            // offset 25 to the right. Icon, name and last-seen text move right by 49 compared with
            // the normal 710-wide layout.
            if (deleteFlag)
            {
                RgSprite tBg = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "flag_65", -330, 0, 3, UIWidget.Pivot.Center);
                UIEventListener tLis = tBg.GetEventLis();
                // The parameter packs id and name as "id,name". DelFriend splits it back apart to
                // show the name in the confirmation.
                tLis.parameter = "" + ts.id + "," + ts.name;
                tLis.onClick += DelFriend;
                RgSprite flagBG = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 25, 0, 1, UIWidget.Pivot.Center);
                flagBG.SetStyle(UIBasicSprite.Type.Sliced);
                flagBG.SetWH(660, 90);
                flagBG.GetCollider();
                flagBG.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);

                RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_box_1", -259, 0, 2, UIWidget.Pivot.Center);
                KeyValuePair<string, string> img;
                img = new KeyValuePair<string, string>();
                // Without dCub the head lookup is skipped, and img stays a default KeyValuePair
                // with null atlas and sprite names.
                if (Dt.inst.dCub != null)
                {
                    img = UtilItem.GetFriendHeadInfo(ts.headid);
                }
                RgSprite icon = RgCreator.CreateSprite(itemCon, img.Value, img.Key, -259, 0, 2, UIWidget.Pivot.Center);
                icon.SetWH(80, 80);

                RgLabel frd_name = RgCreator.CreateText(itemCon, string.Empty, -191, 15, 22, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                frd_name.SetOutline(0xff);
                frd_name.Text = "Lv." + ts.lv + " " + ts.name;

                RgLabel lastTime = RgCreator.CreateText(itemCon, string.Empty, -191, -15, 22, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                lastTime.SetColor(0xd1c0a5ff);
                lastTime.Text = Lang.inst().Get(2, 264) + ts.ltime;
            }
            else
            {
                RgSprite flag = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 1, UIWidget.Pivot.Center);
                flag.SetStyle(UIBasicSprite.Type.Sliced);
                flag.SetWH(710, 90);
                flag.GetCollider();
                flag.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);

                RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_box_1", -308, 0, 1, UIWidget.Pivot.Center);
                KeyValuePair<string, string> img;
                img = new KeyValuePair<string, string>();
                if (Dt.inst.dCub != null)
                {
                    img = UtilItem.GetFriendHeadInfo(ts.headid);
                }
                RgSprite icon = RgCreator.CreateSprite(itemCon, img.Value, img.Key, -308, 0, 2, UIWidget.Pivot.Center);
                icon.SetWH(80, 80);

                RgLabel frd_name = RgCreator.CreateText(itemCon, string.Empty, -240, 15, 22, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                frd_name.SetOutline(0xff);
                frd_name.Text = "Lv." + ts.lv + " " + ts.name;

                RgLabel lastTime = RgCreator.CreateText(itemCon, string.Empty, -240, -15, 22, 22, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                lastTime.SetColor(0xd1c0a5ff);
                lastTime.Text = Lang.inst().Get(2, 264) + ts.ltime;
            }

            // k shifts the point icon and value 60 units right in delete mode, to x 124 and 148
            // instead of 64 and 88.
            int k = 0;
            if (deleteFlag)
            {
                k = 60;
            }

            RgSprite wisdomIcon = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "icon_fight", 64 + k, -15, 2, UIWidget.Pivot.Center);
            wisdomIcon.SetWH(36, 33);
            RgLabel wisdom = RgCreator.CreateText(itemCon, "NGUI/Font/num", string.Empty, 88 + k, -15, 22, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
            wisdom.Overflow = UILabel.Overflow.ShrinkContent;
            wisdom.SetWH(100, 24);
            wisdom.SetOutline(0xff);
            wisdom.Text = ts.point + "";

            RgContainer btnItem1 = RgCreator.CreateContainer(itemCon, "btnItem1", 305, 0, 2, 0);
            RgSprite tLeft1 = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 2, UIWidget.Pivot.Center, 0);
            tLeft1.SetStyle(UIBasicSprite.Type.Sliced);
            tLeft1.SetWH(78, 68);
            tLeft1.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);
            RgSprite atlasMsgIcon = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "flag_21", -10, 5, 5, UIWidget.Pivot.Center, 0);
            atlasMsgIcon.SetScale(0.6f);
            RgSprite atlasTextLi = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Text/Text", "liwu", 8, -12, 6, UIWidget.Pivot.Center, 0);
            //可赠送
            if (ts.flag == 1)
            {
                UIEventListener tLis = tLeft1.GetEventLis();
                tLis.parameter = "" + ts.id;
                tLis.onClick += GiftFriend;
                RgSprite tPress1 = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 3, UIWidget.Pivot.Center);
                tPress1.SetStyle(UIBasicSprite.Type.Sliced);
                tPress1.SetWH(78, 66);
                tPress1.active = false;
                tLis.onPress += delegate(GameObject _obj, bool _press)
                {
                    if (_press)
                    {
                        tPress1.active = true;
                    }
                    else
                    {
                        tPress1.active = false;
                    }
                };
            }
            else
            {
                RgSprite grayBG = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 7, UIWidget.Pivot.Center);
                grayBG.SetStyle(UIBasicSprite.Type.Sliced);
                grayBG.SetWH(78, 68);
                grayBG.SetColor(102);
                grayBG.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);
            }
            // Throws if the same id appears twice in one list, because mFriendList is only cleared
            // once per LoadFriendDetail build.
            mFriendList.Add(ts.id, itemCon);
        }
        /** 朋友礼物列表 **/
        private void GetFriendInvite(FGift gift, RgContainer parent, float x = 0, float y = 0, int depth = 1)
        {
            // Draws one gift tier tile: a title label, then a money row whose icon is scaled to 40
            // units wide.
            RgContainer itemCon = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            RgSprite flag = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 1, UIWidget.Pivot.Center);
            flag.SetStyle(UIBasicSprite.Type.Sliced);
            flag.SetWH(168, 90);
            RgLabel frd_name = RgCreator.CreateText(itemCon, string.Empty, 0, 16, 22, 21, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            if (gift != null)
            {
                frd_name.Text = Lang.inst().Get(2, 265);
            }
            RgContainer mItemMoney = RgCreator.CreateContainer(itemCon, "mItemMoney", 0, -38, depth, 0);
            RgSprite statusBg = RgCreator.CreateSprite(mItemMoney, "externalNGUI/Atlas/Base/Base", "status_bg", 0, 15, 1, UIWidget.Pivot.Center);

            RgSprite icon = RgCreator.CreateSprite(mItemMoney, "externalNGUI/Atlas/Base/Base", gift.iconname, -59, 16, 2, UIWidget.Pivot.Center);
            float iconWidth = 40;
            // The scale comes from the sprite's own width. For example, an icon 80 wide gets a
            // scale of 0.5.
            float tScale = iconWidth / icon.Width;
            icon.SetScale(tScale);
            // The one tier whose money text is a sprite name is drawn from the Text atlas. The
            // others show money as a right-aligned number label capped at 105 units wide.
            if ("xiyouwushen".Equals(gift.money))
            {
                RgSprite tTile = RgCreator.CreateSprite(mItemMoney, "externalNGUI/Atlas/Text/Text", gift.money, 15, 15, 3, UIWidget.Pivot.Center);
            }
            else
            {
                RgLabel tNum = RgCreator.CreateText(mItemMoney, "NGUI/Font/num", string.Empty, 57, 15, 23, 20, UIWidget.Pivot.Right, 0, 0xfaecbbff);
                tNum.SetMaxLines(1);
                tNum.SetMaxWidth(105);
                tNum.SetOutline(0x442915ff, 1, 1);
                if (gift != null)
                {
                    tNum.Text = gift.money;
                }
            }
        }
        /** 朋友请求列表 **/
        private void GetFriendRequest(RDFriend.Ts ts, RgContainer parent, float x = 0, float y = 0, int depth = 1)
        {
            // Draws one incoming-request row. An accept button at x 210 calls AllowFriend and a
            // refuse button at x 300 calls RefuseFriend. Both carry the requester id, and each has
            // its own press overlay.
            RgContainer itemCon = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            RgSprite flag = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 1, UIWidget.Pivot.Center);
            flag.SetStyle(UIBasicSprite.Type.Sliced);
            flag.SetWH(710, 90);
            flag.GetCollider();
            flag.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);

            RgSprite icon = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_box_1", -308, 0, 1, UIWidget.Pivot.Center);
            KeyValuePair<string, string> img;
            img = new KeyValuePair<string, string>();
            if (Dt.inst.dCub != null)
            {
                img = UtilItem.GetFriendHeadInfo(ts.headid);
            }
            RgSprite iconSp = RgCreator.CreateSprite(itemCon, img.Value, img.Key, -308, 0, 2, UIWidget.Pivot.Center);
            iconSp.SetWH(80, 80);

            RgLabel frd_name = RgCreator.CreateText(itemCon, string.Empty, -240, 0, 22, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
            frd_name.SetOutline(0xff);
            frd_name.Text = "Lv." + ts.lv + " " + ts.name;

            RgContainer btnItem1 = RgCreator.CreateContainer(itemCon, "btnItem1", 210, 0, 2, 0);
            RgSprite tLeft1 = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 2, UIWidget.Pivot.Center, 0);
            tLeft1.SetStyle(UIBasicSprite.Type.Sliced);
            tLeft1.SetWH(78, 68);
            tLeft1.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);
            RgSprite tLeft1Img = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "flag_64", 0, 0, 4, UIWidget.Pivot.Center, 0);
            UIEventListener tLis1 = tLeft1.GetEventLis();
            tLis1.parameter = "" + ts.id;
            tLis1.onClick += AllowFriend;
            RgSprite tPress1 = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 3, UIWidget.Pivot.Center);
            tPress1.SetStyle(UIBasicSprite.Type.Sliced);
            tPress1.SetWH(78, 66);
            tPress1.active = false;
            tLis1.onPress += delegate(GameObject _obj, bool _press)
            {
                if (_press)
                {
                    tPress1.active = true;
                }
                else
                {
                    tPress1.active = false;
                }
            };
            RgContainer btnItem2 = RgCreator.CreateContainer(itemCon, "btnItem2", 300, 0, 2, 0);
            RgSprite tLeft2 = RgCreator.CreateSprite(btnItem2, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 2, UIWidget.Pivot.Center, 0);
            tLeft2.SetStyle(UIBasicSprite.Type.Sliced);
            tLeft2.SetWH(78, 68);
            tLeft2.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);

            RgSprite tLeft2Img = RgCreator.CreateSprite(btnItem2, "externalNGUI/Atlas/Base/Base", "flag_65", 0, 0, 4, UIWidget.Pivot.Center, 0);
            UIEventListener uLeft2 = tLeft2.GetEventLis();

            uLeft2.parameter = "" + ts.id;
            uLeft2.onClick += RefuseFriend;
            RgSprite tPress2 = RgCreator.CreateSprite(btnItem2, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 3, UIWidget.Pivot.Center);
            tPress2.SetStyle(UIBasicSprite.Type.Sliced);
            tPress2.SetWH(78, 66);
            tPress2.active = false;
            uLeft2.onPress += delegate(GameObject _obj, bool _press)
            {
                if (_press)
                {
                    tPress2.active = true;
                }
                else
                {
                    tPress2.active = false;
                }
            };
            // Keyed by requester id. A duplicate id in one response throws here.
            mFriendInviteList.Add(ts.id, itemCon);
        }
        /** 删除朋友 **/
        private void DelFriend(GameObject _go)
        {
            // The parameter comes from a delete-mode row in GetFriendList as "id,name".
            string val = (string)RgView.GetListener(_go).parameter;
            if (val != null)
            {
                // A split limit of 2 keeps commas inside the name. For example, "1001,a,b" gives
                // "1001" and "a,b".
                string[] str = val.Split(new char[] { ',' }, 2);
                if (str != null && str.Length == 2)
                {
                    string txt = Lang.inst().Get(2, 275, str[1]);
                    // Nothing is sent until the user confirms. Only then are mSecletId set and the
                    // delete request sent with the id.
                    UWinTool.ShowSubmitAlert(mFriendMain, txt, 11, delegate
                    {
                        mSecletId = str[0];
                        RgNetwork.SendHttp(mRt, "action", "&key=l4&fid=" + str[0]);
                    }, null, 2, false, true);
                }
            }
            // The scroll position is saved when the button is clicked, before confirmation, so it
            // is recorded even if the alert is cancelled. The container Y and the panel
            // clipOffset.y are what LoadFriendDetail restores on the next rebuild.
            if (mFriendMask != null && mFriendMask.parent != null && mFriendMask.parent.tf != null)
            {
                mMaskPosY = mFriendMask.parent.Y;
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mMaskOffsetPosY = mask.clipOffset.y;
            }
        }
        /** 赠送朋友 **/
        private void GiftFriend(GameObject _go)
        {
            String val = (String)RgView.GetListener(_go).parameter;
            // Must be read before the request goes out, so DataFinishL6 can measure the change the
            // response brings.
            mCachedFrdPointWhenSend = Dt.inst.dCub.frd; // cache before
            RgNetwork.SendHttp(mRt, "action", "&key=l6&fid=" + val);
            // Each action handler below ends with this same save of the container Y and the clip
            // offset, which keeps the list in place across the redraw that follows the response.
            if (mFriendMask != null && mFriendMask.parent != null && mFriendMask.parent.tf != null)
            {
                mMaskPosY = mFriendMask.parent.Y;
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mMaskOffsetPosY = mask.clipOffset.y;
            }
        }
        /** 拒绝朋友 **/
        private void RefuseFriend(GameObject _go)
        {
            // Sends a refusal for one requester. mSecletId records which request was acted on.
            String val = (String)RgView.GetListener(_go).parameter;
            mSecletId = val;
            RgNetwork.SendHttp(mRt, "action", "&key=l3&b=" + val);
            if (mFriendMask != null && mFriendMask.parent != null && mFriendMask.parent.tf != null)
            {
                mMaskPosY = mFriendMask.parent.Y;
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mMaskOffsetPosY = mask.clipOffset.y;
            }
        }
        /** 允许朋友申请 **/
        private void AllowFriend(GameObject _go)
        {
            // Sends acceptance of one request, with the requester id as fid.
            String val = (String)RgView.GetListener(_go).parameter;
            mSecletId = val;
            RgNetwork.SendHttp(mRt, "action", "&key=l2&fid=" + val);
            if (mFriendMask != null && mFriendMask.parent != null && mFriendMask.parent.tf != null)
            {
                mMaskPosY = mFriendMask.parent.Y;
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mMaskOffsetPosY = mask.clipOffset.y;
            }
        }
        /** 重置朋友 **/
        private void ResetFriend(GameObject _go)
        {
            // Wired to search-result tiles (recommed false) in GetFriendAdd and sends their id.
            String val = (String)RgView.GetListener(_go).parameter;
            RgNetwork.SendHttp(mRt, "action", "&key=l5&fid=" + val);
            if (mFriendMask != null && mFriendMask.parent != null && mFriendMask.parent.tf != null)
            {
                mMaskPosY = mFriendMask.parent.Y;
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mMaskOffsetPosY = mask.clipOffset.y;
            }
        }
        /** 拒绝所有朋友初始化点击值为空 **/
        private void RefuseAllFriend(GameObject _go)
        {
            // The parameter is the comma-joined list of every request id, built while the request
            // rows are created. An empty list sends nothing, though the scroll position is still
            // saved.
            String val = (String)RgView.GetListener(_go).parameter;
            if (val != null && !string.Empty.Equals(val))
            {
                // Uses the same key and b parameter as the single refusal, so b carries either one
                // id or a comma list such as "7,9".
                RgNetwork.SendHttp(mRt, "action", "&key=l3&b=" + val);
            }
            if (mFriendMask != null && mFriendMask.parent != null && mFriendMask.parent.tf != null)
            {
                mMaskPosY = mFriendMask.parent.Y;
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mMaskOffsetPosY = mask.clipOffset.y;
            }
        }
        /** 添加朋友 **/
        private void AddFriend(GameObject _go)
        {
            // Wired to recommended tiles (recommed true) in GetFriendAdd and sends the tile's id
            // as fid.
            String val = (String)RgView.GetListener(_go).parameter;
            RgNetwork.SendHttp(mRt, "action", "&key=l1&fid=" + val);
            if (mFriendMask != null && mFriendMask.parent != null && mFriendMask.parent.tf != null)
            {
                mMaskPosY = mFriendMask.parent.Y;
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mMaskOffsetPosY = mask.clipOffset.y;
            }
        }
        /** 添加朋友，搜索得到的朋友列表和系统推送的推荐列表 **/
        private void GetFriendAdd(RDFriend.Ts ts, RgContainer parent, float x = 0, float y = 0, int depth = 1, bool recommed = true)
        {
            // Draws one 161x110 tile for the add view's grid. recommed selects the button: false
            // gives flag_65 with ResetFriend, and true gives flag_64 with AddFriend. Both carry
            // ts.id.
            RgContainer itemCon = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            RgSprite flagBG = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 1, UIWidget.Pivot.Center);
            flagBG.SetStyle(UIBasicSprite.Type.Sliced);
            flagBG.SetWH(161, 110);
            flagBG.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);

            KeyValuePair<string, string> img;
            img = new KeyValuePair<string, string>();
            if (Dt.inst.dCub != null)
            {
                img = UtilItem.GetFriendHeadInfo(ts.headid);
            }
            RgContainer iconContainer = RgCreator.CreateContainer(itemCon, "iconCon", -40, 10, 2);
            // Head and frame are scaled together through their container to 0.78, so both shrink
            // by the same amount.
            iconContainer.SetScale(new Vector3(0.78f, 0.78f, 0.78f));
            RgSprite icon = RgCreator.CreateSprite(iconContainer, img.Value, img.Key, 0, 0, 3, UIWidget.Pivot.Center);
            RgSprite headFrame = RgCreator.CreateSprite(iconContainer, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0, 4, UIWidget.Pivot.Center);


            // The single-line name shrinks to fit 160x18, so long names never widen the tile.
            RgLabel frd_name = RgCreator.CreateText(itemCon, string.Empty, 0, -35, 24, 17, UIWidget.Pivot.Center, 0, 0xfaecbbff);
            frd_name.SetMaxLines(1);
            frd_name.Overflow = UILabel.Overflow.ShrinkContent;
            frd_name.SetWH(160, 18);
            frd_name.SetOutline(0xff);
            frd_name.Text = "Lv." + ts.lv + " " + ts.name;

            RgContainer btnItem1 = RgCreator.CreateContainer(itemCon, "btnItem1", 35, 11, 2, 0);
            RgSprite tLeft1 = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 2, UIWidget.Pivot.Center, 0);
            tLeft1.SetStyle(UIBasicSprite.Type.Sliced);
            tLeft1.SetWH(78, 68);
            tLeft1.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical);

            if (!recommed)
            {
                RgSprite tLeft1Img = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "flag_65", 0, 0, 4, UIWidget.Pivot.Center, 0);
                UIEventListener tLis1 = tLeft1.GetEventLis();
                tLis1.parameter = "" + ts.id;
                tLis1.onClick += ResetFriend;
                RgSprite tPress1 = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 3, UIWidget.Pivot.Center);
                tPress1.SetStyle(UIBasicSprite.Type.Sliced);
                tPress1.SetWH(78, 66);
                tPress1.active = false;
                tLis1.onPress += delegate(GameObject _obj, bool _press)
                {
                    if (_press)
                    {
                        tPress1.active = true;
                    }
                    else
                    {
                        tPress1.active = false;
                    }
                };
            }
            else
            {
                RgSprite tLeft1Img = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "flag_64", 0, 0, 4, UIWidget.Pivot.Center, 0);
                UIEventListener tLis1 = tLeft1.GetEventLis();
                tLis1.parameter = "" + ts.id;
                tLis1.onClick += AddFriend;
                RgSprite tPress1 = RgCreator.CreateSprite(btnItem1, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 3, UIWidget.Pivot.Center);
                tPress1.SetStyle(UIBasicSprite.Type.Sliced);
                tPress1.SetWH(78, 66);
                tPress1.active = false;
                tLis1.onPress += delegate(GameObject _obj, bool _press)
                {
                    if (_press)
                    {
                        tPress1.active = true;
                    }
                    else
                    {
                        tPress1.active = false;
                    }
                };
            }
        }
        /** 公会列表 **/
        private void GetGuildList(RgContainer parent, float x = 0, float y = 0, int depth = 1)
        {
            // Draws one guild member row from fixed content: the player's own head from dCub.img,
            // localized placeholder texts, the value "1020" and a star rating.
            RgContainer itemCon = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            KeyValuePair<string, string> img;
            img = new KeyValuePair<string, string>();
            if (Dt.inst.dCub != null)
            {
                img = UtilItem.GetMailHeadInfo(Dt.inst.dCub.img);
            }
            RgSprite icon = RgCreator.CreateSprite(itemCon, img.Value, img.Key, -304, 0, 2, UIWidget.Pivot.Center);
            RgLabel name = RgCreator.CreateText(itemCon, string.Empty, -240, 15, 22, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
            name.SetOutline(0xff);
            name.Text = Lang.inst().Get(2, 266);

            RgLabel lvl = RgCreator.CreateText(itemCon, string.Empty, -230, -15, 22, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
            lvl.SetColor(255);
            lvl.Text = Lang.inst().Get(2, 267);

            RgSprite wisdomIcon = RgCreator.CreateSprite(itemCon, "externalNGUI/Atlas/Base/Base", "icon_fight", 160, -15, 2, UIWidget.Pivot.Center);
            wisdomIcon.SetWH(36, 33);
            RgLabel wisdom = RgCreator.CreateText(itemCon, string.Empty, 195, -15, 22, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
            wisdom.SetOutline(0xff);
            wisdom.Text = "1020";

            RgContainer btnItem2 = RgCreator.CreateContainer(itemCon, "btnItem2", 310, 0, 2, 0);
            RgSprite tLeft2 = RgCreator.CreateSprite(btnItem2, "externalNGUI/Atlas/Base/Base", "bg_70", 0, 0, 2, UIWidget.Pivot.Center);
            RgSprite tLeft2Img = RgCreator.CreateSprite(btnItem2, "externalNGUI/Atlas/Base/Base", "flag_67", -10, 5, 4, UIWidget.Pivot.Center);
            RgSprite atlasTextFang = RgCreator.CreateSprite(btnItem2, "externalNGUI/Atlas/Text/Text", "fangwen", 8, -12, 5, UIWidget.Pivot.Center);
            UIEventListener uLeft2 = tLeft2.GetEventLis();
            RgSprite tPress2 = RgCreator.CreateSprite(btnItem2, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 3, UIWidget.Pivot.Center);
            tPress2.SetStyle(UIBasicSprite.Type.Sliced);
            tPress2.SetWH(78, 66);
            tPress2.active = false;
            // Pressing shows the btn_3 overlay, which is hidden again on release.
            uLeft2.onPress += delegate(GameObject _obj, bool _press)
            {
                if (_press)
                {
                    tPress2.active = true;
                }
                else
                {
                    tPress2.active = false;
                }
            };

            // i is the number of filled stars and j is the spacing. Stars sit at x 0, 30 and 60,
            // and the first two use star_5 while the last uses star_7.
            int i = 2;
            int j = 30;
            RgContainer startCon = RgCreator.CreateContainer(itemCon, "starItem", 192, 21, 2, 0);
            for (int ii = 0; ii < 3; ii++)
            {
                String str = "star_7";
                if (ii < i)
                {
                    str = "star_5";
                }
                RgSprite starSprite = RgCreator.CreateSprite(startCon, "externalNGUI/Atlas/Base/Base", str, j * ii, 0, 3, UIWidget.Pivot.Center);
            }
        }
        /** 搜索朋友  **/
        private void SerachPlayer(GameObject _go)
        {
            // Trimmed text that is empty or still equals the placeholder shows a prompt instead of
            // sending a request.
            string str = nameInput.Text.Trim();
            if (!string.IsNullOrEmpty(str) && !SEARCH_DEFAULT_TXT.Equals(str))
            {            
                // The name is URL-escaped so characters such as '&' or '=' cannot split the query
                // string.
                RgNetwork.SendHttp(mRt, "action", "&key=l7&b=" + WWW.EscapeURL(str));             
            }
            else
            {
                UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 268), 10, 0f);
            }
        }

        /// <summary>
        /// These three handlers store a sub-tab's response and redraw through LoadView. On the
        /// friend tab that rebuilds the sub-menu, the detail area and the badge.
        /// </summary>
        public void DataFinishFriendadd(RDFriend.RDFriendadd friendadd)
        {
            this.friendadd = friendadd;
            LoadView();
        }

        public void DataFinishFriendlist(RDFriend.RDFriendlist friendlist)
        {
            this.friendlist = friendlist;
            LoadView();
        }

        public void DataFinishFriendinvite(RDFriend.RDFriendinvite friendinvite)
        {
            this.friendinvite = friendinvite;
            LoadView();
        }
        /// <summary>
        /// Runs after an accept: refresh the badge, store the new request list, then rebuild. Every
        /// branch ends in LoadFriendDetail, so null, empty and non-empty lists all redraw the same
        /// way, and LoadFriendDetail handles the nulls itself.
        /// </summary>
        public void DataFinishL2(string rs, RDFriend.RDFriendinvite friendinvite)
        {
            UpdateTip();
            this.friendinvite = friendinvite;
            if (this.friendinvite == null || this.friendinvite.ts == null)
            {
                LoadFriendDetail();
                return;
            }
            if (this.friendinvite.ts.Count == 0)
            {
                LoadFriendDetail();
                return;
            }
            LoadFriendDetail();
        }
        /// <summary>
        /// Runs after one or all refusals. It follows the same steps as DataFinishL2: badge, store,
        /// rebuild.
        /// </summary>
        public void DataFinishL3(string rs, RDFriend.RDFriendinvite friendinvite)
        {
            UpdateTip();
            this.friendinvite = friendinvite;
            if (this.friendinvite == null || this.friendinvite.ts == null)
            {
                LoadFriendDetail();
                return;
            }
            if (this.friendinvite.ts.Count == 0)
            {
                LoadFriendDetail();
                return;
            }
            LoadFriendDetail();
        }
        /// <summary>
        /// Runs after a delete: refresh the badge, store the new friend list and rebuild. As in
        /// DataFinishL2, every branch ends in the same rebuild.
        /// </summary>
        public void DataFinishL4(string rs, RDFriend.RDFriendlist friendlist)
        {
            UpdateTip();
            this.friendlist = friendlist;
            if (this.friendlist == null || this.friendlist.ts == null)
            {
                LoadFriendDetail();
                return;
            }
            if (this.friendlist.ts.Count == 0)
            {
                LoadFriendDetail();
                return;
            }
            LoadFriendDetail();
        }
        /// <summary>
        /// Stores the new add-view data after a ResetFriend request and redraws.
        /// </summary>
        public void DataFinishL5(string rs, RDFriend.RDFriendadd friendadd)
        {
            this.friendadd = friendadd;
            LoadView();
        }

        /// <summary>
        /// Stores the friend list from the gift response and redraws before checking the point
        /// gain, so the rows already show the updated gift flags.
        /// </summary>
        public void DataFinishL6(RgModel _data) {
            friendlist = _data.friendlist; // set new data
            LoadView();

            // The gain is the new friend-point value minus the value cached in GiftFriend. For
            // example, 130 minus 120 gives 10, which is shown as a single award with flag 1 and
            // num 10. A gain of 0 or less shows the server's stat text instead.
            int tOff = Dt.inst.dCub.frd - mCachedFrdPointWhenSend;
            UtilG.Log("tOff = " + tOff + ", mCachedFrdPointWhenSend = " + mCachedFrdPointWhenSend + ", Dt.inst.dCub.frd = " + Dt.inst.dCub.frd);
            if (tOff > 0) {
                UWinTool.GetSingleAward(new RDMail.Award() { flag = 1, num = tOff }, this);
            } else {
                UWinTool.ShowTextPrompt(this, _data.stat, 10, 0f);
            }
        }
        /// <summary>
        /// Stores the add-view data returned after AddFriend or a confirmed search result, then
        /// redraws.
        /// </summary>
        public void DataFinishL1(string rs, RDFriend.RDFriendadd friendadd)
        {
            this.friendadd = friendadd;
            LoadView();
        }
        public void DataFinishL7(string rs)
        {
            // A non-empty rs is the found player's id. The confirmation shows the typed name, and
            // confirming sends the add request with rs as fid. Null or empty rs shows the
            // not-found alert.
            if (rs != null && !string.Empty.Equals(rs))
            {
                UWinTool.ShowSubmitAlert(mFriendMain, Lang.inst().Get(2, 269, nameInput.Text), 10, delegate
                {
                    RgNetwork.SendHttp(mRt, "action", "&key=l1&fid=" + rs);
                }, null, 2, false, true);
            }
            else
            {
                UWinTool.ShowSubmitAlert(mFriendMain, Lang.inst().Get(2, 271), 10, null, null, 1, false, true);
            }
        }
        /** 开关标注状态 */
        private void DeleteFlagFriend(GameObject _go)
        {
            // Delete mode can only be toggled while the friend list has entries. An empty or
            // missing ts list shows a prompt, and a null friendlist does nothing.
            if (friendlist != null)
            {
                if (friendlist.ts != null)
                {
                    if (friendlist.ts.Count > 0)
                    {
                        if (deleteFlag)
                        {
                            deleteFlag = false;
                        }
                        else
                        {
                            deleteFlag = true;
                        }
                        // Rebuilds through LoadView, so every row is drawn again in the other
                        // layout.
                        LoadView();
                    }
                    else
                    {
                        UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 272), 20, 0f);
                    }
                }
                else
                {
                    UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 272), 20, 0f);
                }
            }
        }

        /** 朋友详细容器类  **/
        private void LoadFriendDetail()
        {
            // Tears down the detail area, any guild detail and the old scroll mask, then draws the
            // view for mSelectFriendIndex from whatever data is stored. This is the common redraw
            // path for the three friend sub-tabs.
            if (friendDetailContainer != null)
            {
                friendDetailContainer = UtilG.Destory<RgContainer>(friendDetailContainer);
            }
            if (guildDetailContainer != null)
            {
                guildDetailContainer = UtilG.Destory<RgContainer>(guildDetailContainer);
            }

            UtilG.Log("_selectFriendIndex====================LoadFriendDetail========================" + mSelectFriendIndex);

            if (mFriendMask != null)
            {
                mFriendMask = UtilG.Destory<RgContainer>(mFriendMask);
            }


            // Depth 12 places the detail area above the menus, which are created at depth 8.
            friendDetailContainer = RgCreator.CreateContainer(mFriendMain, "friendDetailContainer", 0, 0, 12);
            //朋友列表
            if (mSelectFriendIndex == 0)
            {
                //----------------金币和体力----------
                RgContainer mItemMoney = RgCreator.CreateContainer(friendDetailContainer, "mItem", -174, 110, 1, 0);
                RgCreator.CreateSprite(mItemMoney, "externalNGUI/Atlas/Base/Base", "status_bg", -30, 40, 1, UIWidget.Pivot.Center);

                RgSprite icon = RgCreator.CreateSprite(mItemMoney, "externalNGUI/Atlas/Base/Base", "flag_21", -87, 40, 2, UIWidget.Pivot.Center);
                icon.SetScale(0.6f);

                RgLabel tNum = RgCreator.CreateText(mItemMoney, "NGUI/Font/num", string.Empty, 27, 40, 23, 20, UIWidget.Pivot.Right, 0, 0xfaecbbff);
                tNum.SetMaxLines(1);
                tNum.SetMaxWidth(105);
                tNum.SetOutline(0x442915ff, 1, 1);
                if (Dt.inst.dCub != null)
                {
                    // Shows the player's friend points, or "0" when dCub is missing.
                    tNum.Text = Dt.inst.dCub.frd + "";
                }
                else
                {
                    tNum.Text = "0";
                }

                //---------------------label
                RgLabel tTotal = RgCreator.CreateText(friendDetailContainer, "NGUI/Font/num", string.Empty, 324, 148, 21, 24, UIWidget.Pivot.Right, 0, 0xfaecbbff);
                tTotal.SetMaxLines(1);
                tTotal.SetMaxWidth(105);
                tTotal.SetOutline(0x442915ff, 1, 1);
                string frd = "0";
                string lm = "0";
                if (friendlist != null)
                {
                    lm = friendlist.maxfri + "";
                    if (friendlist.ts != null)
                    {
                        frd = friendlist.ts.Count + "";
                    }
                }
                // Shows the count as "friends/maximum". For example, 12 rows and maxfri 50 give
                // "12/50". Without data both parts stay "0".
                tTotal.Text = frd + "/" + lm;

                RgContainer mItemSet = RgCreator.CreateContainer(friendDetailContainer, "mSetItem", 405, 120, 1, 0);
                RgSprite tBgSet = RgCreator.CreateSprite(mItemSet, "externalNGUI/Atlas/Base/Base", "bg_3", -25, 30, 1, UIWidget.Pivot.Center);
                tBgSet.SetStyle(UIBasicSprite.Type.Sliced);
                tBgSet.SetWH(78, 68);
                RgSprite tBgImgSet = RgCreator.CreateSprite(mItemSet, "externalNGUI/Atlas/Base/Base", "flag_32", -25, 30, 3, UIWidget.Pivot.Center);

                // First visit, or first visit after a sub-tab switch: use the default position,
                // -85 with offset 0. Otherwise the values saved by the last row action are reused.
                if (mMaskPosY == float.MaxValue)
                {
                    mMaskPosY = -85;
                    mMaskOffsetPosY = 0;
                }
                mFriendMask = UtilUI.CreateMask(friendDetailContainer, new Vector3(75, mMaskPosY), new Vector4(0, 0, 720, 390), 6);
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                // Only the Y of the clip offset is restored. X keeps the value the new panel
                // already has.
                mask.clipOffset = new Vector2(mask.clipOffset.x, mMaskOffsetPosY);
                UIEventListener tLisSet = tBgSet.GetEventLis();
                // The settings button toggles delete mode for the rows below.
                tLisSet.onClick += DeleteFlagFriend;
                RgSprite tPress = RgCreator.CreateSprite(mItemSet, "externalNGUI/Atlas/Base/Base", "btn_3", -25, 30, 2, UIWidget.Pivot.Center);
                tPress.SetStyle(UIBasicSprite.Type.Sliced);
                tPress.SetWH(78, 66);
                tPress.active = false;
                tLisSet.onPress += delegate(GameObject _obj, bool _press)
                {
                    if (_press)
                    {
                        tPress.active = true;
                    }
                    else
                    {
                        tPress.active = false;
                    }
                };

                if (friendlist != null)
                {
                    if (friendlist.ts != null)
                    {
                        mFriendList.Clear();
                        // Each row is handed to RegisterFrameDelay with its index in _params, and
                        // the callback reads it back from there. The C# for-loop variable is
                        // shared by all iterations, so capturing it directly would give every
                        // callback the final index.
                        for (int j = friendlist.ts.Count, i = 0; i < j; i++)
                        {
                            mFriendMask.RegisterFrameDelay(delegate(object[] _params)
                            {
                                int tId = (int)_params[0];
                                RDFriend.Ts ts = friendlist.ts[tId];
                                // Rows step down 96 units from y 146: 146, 50, -46 and so on.
                                GetFriendList(ts, mFriendMask, 0, 146 - 96 * tId);
                            }, i, i);
                        }
                    }
                }
                UIScrollView tScrollView = mFriendMask.parent.go.GetComponent<UIScrollView>();
                if (tScrollView != null)
                {
                    // Called with false after the offset is restored, so the scroll view can pull
                    // a saved position that is now out of range back inside its content.
                    tScrollView.RestrictWithinBounds(false);
                }
            }
            else if (mSelectFriendIndex == 1)
            {
                //label
                string frd = "0";
                if (friendinvite != null)
                {
                    // invi is shown after the localized prefix, or "0" without data.
                    frd = friendinvite.invi + "";
                }
                RgLabel wisdom = RgCreator.CreateText(friendDetailContainer, string.Empty, -280, 150, 21, 20, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                wisdom.Text = Lang.inst().Get(2, 273) + frd;
                RgSprite tBg = RgCreator.CreateSprite(friendDetailContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 358, 150, 1, UIWidget.Pivot.Center, 0);
                RgSprite tImg = RgCreator.CreateSprite(friendDetailContainer, "externalNGUI/Atlas/Text/Text", "quanbushanchu", 358, 150, 3, UIWidget.Pivot.Center, 0);

                UIEventListener tLis1 = tBg.GetEventLis();
                // Starts empty. The delayed row callbacks append ids, the first bare and the rest
                // with a leading comma. For example, ids 7 and 9 build "7,9". The refuse-all click
                // reads whatever has been appended by then.
                tLis1.parameter = "";
                if (mMaskPosY == float.MaxValue)
                {
                    mMaskPosY = -85;
                    mMaskOffsetPosY = 0;
                }
                mFriendMask = UtilUI.CreateMask(friendDetailContainer, new Vector3(75, mMaskPosY), new Vector4(0, 0, 720, 390), 6);
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mask.clipOffset = new Vector2(mask.clipOffset.x, mMaskOffsetPosY);
                if (friendinvite != null)
                {
                    if (friendinvite.ts != null)
                    {
                        // Below five requests the rows do not fill the 720x390 clip, so a
                        // transparent backdrop of that size gives drag input somewhere to land.
                        if (friendinvite.ts.Count < 5)
                        {
                            RgSprite tMoveBG = RgCreator.CreateSprite(mFriendMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 0, UIWidget.Pivot.Center);
                            tMoveBG.SetStyle(UIBasicSprite.Type.Sliced);
                            tMoveBG.SetWH(720, 390);
                            tMoveBG.SetColor(1);
                            tMoveBG.SetDragScroll(mFriendMask.parent.tf, UIScrollView.Movement.Vertical);
                        }
                        mFriendInviteList.Clear();
                        for (int i = 0; i < friendinvite.ts.Count; i++)
                        {
                            mFriendMask.RegisterFrameDelay(delegate(object[] _params)
                            {
                                int id = (int)_params[0];
                                if (id == 0)
                                {
                                    tLis1.parameter += friendinvite.ts[id].id;
                                }
                                else
                                {
                                    tLis1.parameter += "," + friendinvite.ts[id].id;
                                }
                                // Request rows step down 94 units from y 146.
                                GetFriendRequest(friendinvite.ts[id], mFriendMask, 0, 146 - 94 * id);
                            }, i, i);
                        }
                    }
                }

                UIScrollView tScrollView = mFriendMask.parent.go.GetComponent<UIScrollView>();
                if (tScrollView != null)
                {
                    tScrollView.RestrictWithinBounds(false);
                }
                // The click handler is attached after the rows are scheduled. It reads the
                // listener parameter at click time, not when it is attached.
                tLis1.onClick += RefuseAllFriend;
                RgSprite tPress = RgCreator.CreateSprite(friendDetailContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 358, 150, 2, UIWidget.Pivot.Center);
                tPress.active = false;
                tLis1.onPress += delegate(GameObject _obj, bool _press)
                {
                    if (_press)
                    {
                        tPress.active = true;
                    }
                    else
                    {
                        tPress.active = false;
                    }
                };
            }
            else if (mSelectFriendIndex == 2)
            {
                // Search bar: a background, a magnifier flag, the input and a button that runs
                // SerachPlayer.
                RgContainer mItemP = RgCreator.CreateContainer(friendDetailContainer, "mItem", -22, 22, 1, 0);

                RgSprite tBgS1 = RgCreator.CreateSprite(mItemP, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 96, 115, 1, UIWidget.Pivot.Center);
                tBgS1.SetStyle(UIBasicSprite.Type.Sliced);
                tBgS1.SetWH(714, 91);
                RgSprite tBgS = RgCreator.CreateSprite(mItemP, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 18, 115, 2, UIWidget.Pivot.Center);
                tBgS.SetStyle(UIBasicSprite.Type.Sliced);
                tBgS.SetWH(533, 68);
                RgSprite tFlagImg = RgCreator.CreateSprite(mItemP, "externalNGUI/Atlas/Base/Base", "flag_62", -220, 115, 3, UIWidget.Pivot.Center);
                RgSprite btnItem5 = RgCreator.CreateSprite(mItemP, "externalNGUI/Atlas/Base/Base", "bg_3", 365, 115, 2, UIWidget.Pivot.Center);
                RgSprite atlasTextBP = RgCreator.CreateSprite(mItemP, "externalNGUI/Atlas/Text/Text", "yaoqing", 365, 115, 4, UIWidget.Pivot.Center);
                UIEventListener foundPlayer = btnItem5.GetEventLis();
                foundPlayer.onClick += SerachPlayer;
                RgSprite tPress = RgCreator.CreateSprite(mItemP, "externalNGUI/Atlas/Base/Base", "btn_3", 365, 115, 3, UIWidget.Pivot.Center);
                tPress.active = false;
                foundPlayer.onPress += delegate(GameObject _obj, bool _press)
                {
                    if (_press)
                    {
                        tPress.active = true;
                    }
                    else
                    {
                        tPress.active = false;
                    }
                };
                nameInput = RgCreator.CreateInput(mItemP, SEARCH_DEFAULT_TXT, -190, 115, 3, 20, 20, UIWidget.Pivot.Left);
                nameInput.SetColor(0xd1c0a5ff);
                nameInput.SetHotRect(420, 25);
                // Input is limited to 25 characters on a single line.
                nameInput.SetMaxLimit(25);
                nameInput.SetMaxLines(1);


                // The add view uses its own default, -97, and a shorter 345 clip.
                if (mMaskPosY == float.MaxValue)
                {
                    mMaskPosY = -97;
                    mMaskOffsetPosY = 0;
                }
                mFriendMask = UtilUI.CreateMask(friendDetailContainer, new Vector3(74, mMaskPosY), new Vector4(0, 0, 720, 345), 6);
                UIPanel mask = mFriendMask.parent.SetPanel(false);
                mask.clipOffset = new Vector2(mask.clipOffset.x, mMaskOffsetPosY);

                RgSprite tBgS2 = RgCreator.CreateSprite(friendDetailContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 74, -97, 1, UIWidget.Pivot.Center);
                tBgS2.SetStyle(UIBasicSprite.Type.Sliced);
                tBgS2.SetWH(714, 362);

                //添加附近
                float tBGHeight = 345;
                //平分，五行显示
                if (friendadd != null)
                {
                    if (friendadd.ts != null)
                    {
                        if (friendadd.ts.Count < 5)
                        {
                            RgSprite tMoveBG = RgCreator.CreateSprite(mFriendMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 0, UIWidget.Pivot.Center);
                            tMoveBG.SetStyle(UIBasicSprite.Type.Sliced);
                            tMoveBG.SetWH(720, 390);
                            tMoveBG.SetColor(1);
                            tMoveBG.SetDragScroll(mFriendMask.parent.tf, UIScrollView.Movement.Vertical);
                        }
                        if (friendadd.ts.Count != 0)
                        {
                            // Integer division counts the extra rows of four beyond the first. For
                            // example, 9 results give (9-1)/4 = 2, so 230 is added and the height
                            // becomes 575. Zero results add nothing because of the guard.
                            int addFriendRaw = (friendadd.ts.Count - 1) / 4 * 115;
                            tBGHeight += addFriendRaw;
                        }
                    }
                }
                UIScrollView tScrollView = mFriendMask.parent.go.GetComponent<UIScrollView>();
                if (tScrollView != null)
                {
                    tScrollView.RestrictWithinBounds(false);
                }
                //添加推荐
                if (friendadd != null)
                {
                    if (friendadd.fs != null)
                    {
                        // The ceiling of the recommended count over 4 is the number of rows.
                        // Dropping one treats the first row as already covered, and each further
                        // row adds 115 minus a fixed 10.
                        int tRow = Convert.ToInt32(Math.Ceiling(UtilG.Float(friendadd.fs.Count, 2) / 4));
                        tRow = tRow == 0 ? 0 : tRow - 1;
                        if (tRow >= 1)
                        {
                            tBGHeight += tRow * 115 - 10;
                        }
                    }
                }
                // Top-pivoted at y 170 inside the mask, so it grows downward with the content it
                // backs.
                RgSprite tAll = RgCreator.CreateSprite(mFriendMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 170, 1, UIWidget.Pivot.Top);
                tAll.SetStyle(UIBasicSprite.Type.Sliced);
                tAll.SetColor(1);
                tAll.SetWH(716, tBGHeight);
                tAll.SetDragScroll(mFriendMask.parent.tf, UIScrollView.Movement.Vertical);
                RgSprite suggFriend = RgCreator.CreateSprite(mFriendMask, "externalNGUI/Atlas/Text/Text", "haoyoushenqing", 0, 150, 2, UIWidget.Pivot.Center);
                RgSprite frientAddLine = RgCreator.CreateSprite(mFriendMask, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 0, 128, 2, UIWidget.Pivot.Center);
                frientAddLine.SetStyle(UIBasicSprite.Type.Sliced);
                frientAddLine.SetWH(3, 690);
                frientAddLine.tf.localEulerAngles = new Vector3(0, 0, 90);
                // Grid of four columns at x -263, -88, 87 and 262, with rows 115 units apart
                // starting at y 63.
                float startX = -263;
                float startY = 63;
                float addX = 175;
                float addY = 115;
                int row = 0;
                //添加附近的朋友
                if (friendadd != null)
                {
                    if (friendadd.ts != null)
                    {
                        int tCount = friendadd.ts.Count;
                        if (tCount > 0)
                        {
                            // row is the index of the last search-result row, and it pushes the
                            // recommended section down. Zero or one to four results both give 0.
                            row = (tCount - 1) / 4;
                        }
                        for (int j = 0; j < tCount; j++)
                        {
                            int tIndex = j / 4;
                            int tEND = j % 4;
                            // Search results are drawn immediately as ResetFriend tiles (recommed
                            // false). Recommended tiles are scheduled through frame delays below.
                            GetFriendAdd(friendadd.ts[j], mFriendMask, startX + tEND * addX, startY - addY * tIndex, 2, false);
                        }
                    }
                }
                float recommedFriendY = -18;
                //添加推荐的朋友
                int line = row;
                // The recommended heading sits at -18 and its divider 25 units lower, both shifted
                // down 115 per extra result row.
                RgSprite sLabel = RgCreator.CreateSprite(mFriendMask, "externalNGUI/Atlas/Text/Text", "tuijianhaoyou", 0, recommedFriendY - addY * line, 2, UIWidget.Pivot.Center);
                RgSprite sLine = RgCreator.CreateSprite(mFriendMask, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 0, recommedFriendY - addY * line - 25, 2, UIWidget.Pivot.Center);
                sLine.SetStyle(UIBasicSprite.Type.Sliced);
                sLine.SetWH(3, 690);
                sLine.tf.localEulerAngles = new Vector3(0, 0, 90);
                float startBX = -263;
                // Recommended tiles start 171 below the first result row. For example, with row 0
                // they start at 63 - 171 = -108, and they follow the same 4-column grid.
                float startBY = startY - line * addY - 171;
                float addBX = 175;
                float addBY = 115;
                if (friendadd != null)
                {
                    if (friendadd.fs != null)
                    {
                        // Same index-through-_params pattern as the friend list, so each callback
                        // places its own tile.
                        for (int j = friendadd.fs.Count, i = 0; i < j; i++)
                        {
                            mFriendMask.RegisterFrameDelay(delegate(object[] _params)
                            {
                                int tId = (int)_params[0];
                                int tIndex = tId / 4;
                                int tEND = tId % 4;
                                GetFriendAdd(friendadd.fs[tId], mFriendMask, startBX + tEND * addBX, startBY - addBY * tIndex, 2);
                            }, i, i);
                        }
                    }
                }
                UIScrollView tScrollView1 = mFriendMask.parent.go.GetComponent<UIScrollView>();
                if (tScrollView1 != null)
                {
                    tScrollView1.RestrictWithinBounds(false);
                }
            }
        }
        /** 公会详细容器类  **/
        private void LoadGuildDetail()
        {
            // Draws the guild detail with fixed sample text. Sub-tab 0 shows an introduction and
            // notice panel. Sub-tab 1 shows a member count and ten sample rows.
            if (friendDetailContainer != null)
            {
                UtilG.Destory<RgContainer>(friendDetailContainer);
            }
            if (guildDetailContainer != null)
            {
                UtilG.Destory<RgContainer>(guildDetailContainer);
            }

            // Same depth as the friend detail, so the two occupy the same layer and position.
            guildDetailContainer = RgCreator.CreateContainer(mFriendMain, "guildDetailContainer", 0, 0, 12);
            //公会详细
            if (_selectGuildIndex == 0)
            {
                RgContainer descContainer = RgCreator.CreateContainer(guildDetailContainer, "mItem", 100, 125, 1, 0);
                RgSprite descBg = RgCreator.CreateSprite(descContainer, "externalNGUI/Atlas/Base/Base", "bg_28", 0, 0, 2, UIWidget.Pivot.Center);
                descBg.SetWH(660, 38);
                RgSprite flag1 = RgCreator.CreateSprite(descContainer, "externalNGUI/Atlas/Base/Base", "flag_78", -339, 0, 2, UIWidget.Pivot.Center);
                RgSprite flag2 = RgCreator.CreateSprite(descContainer, "externalNGUI/Atlas/Base/Base", "flag_78", 330, 0, 2, UIWidget.Pivot.Center);

                RgLabel descLable = RgCreator.CreateText(descContainer, string.Empty, 0, 0, 23, 24, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                descLable.Text = "当吃饭时";
                descLable.SetColor(0xffff00ff);

                RgContainer mItemIn = RgCreator.CreateContainer(guildDetailContainer, "titleItem1", -191, 130, 1, 0);
                RgSprite tBg1 = RgCreator.CreateSprite(mItemIn, "externalNGUI/Atlas/Base/Base", "flag_30", -55, -50, 2, UIWidget.Pivot.Center);

                RgLabel labelText = RgCreator.CreateText(mItemIn, string.Empty, 0, -50, 23, 22, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                labelText.Text = "公会介绍";
                labelText.SetColor(0xf39800ff);

                //背景框
                RgSprite tBgS = RgCreator.CreateSprite(guildDetailContainer, "externalNGUI/Atlas/Base/Base", "bg_52", 94, -15, 1, UIWidget.Pivot.Center);
                tBgS.SetStyle(UIBasicSprite.Type.Sliced);
                tBgS.SetWH(714, 160);

                RgLabel labelText1 = RgCreator.CreateText(guildDetailContainer, string.Empty, -235, 50, 22, 20, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
                labelText1.Text = "公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍公会介绍";
                labelText1.SetMaxWidth(660);
                labelText1.SetMaxLines(5);

                RgSprite flag = RgCreator.CreateSprite(guildDetailContainer, "externalNGUI/Atlas/Base/Base", "flag_24", 280, -75, 3, UIWidget.Pivot.Center);
                RgLabel labelText4 = RgCreator.CreateText(guildDetailContainer, string.Empty, 305, -75, 23, 22, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                labelText4.Text = "示例会长";
                labelText4.SetOutline(0xff);

                RgContainer mItemII = RgCreator.CreateContainer(guildDetailContainer, "titleItem2", -191, -110, 1, 0);
                RgSprite tBgI = RgCreator.CreateSprite(mItemII, "externalNGUI/Atlas/Base/Base", "flag_30", -55, 0, 2, UIWidget.Pivot.Center);
                RgLabel labelText2 = RgCreator.CreateText(mItemII, string.Empty, 0, 0, 23, 22, UIWidget.Pivot.Center, 0, 0xfaecbbff);
                labelText2.Text = "公会公告";
                labelText2.SetColor(0xf39800ff);

                //背景框
                RgSprite tBgS1 = RgCreator.CreateSprite(guildDetailContainer, "externalNGUI/Atlas/Base/Base", "bg_52", 94, -205, 1, UIWidget.Pivot.Center);
                tBgS1.SetStyle(UIBasicSprite.Type.Sliced);
                tBgS1.SetWH(714, 160);

                RgLabel labelText3 = RgCreator.CreateText(guildDetailContainer, string.Empty, -235, -140, 22, 20, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
                labelText3.Text = "公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告公会公告";
                labelText3.SetMaxWidth(660);
                labelText3.SetMaxLines(6);
            }
            else if (_selectGuildIndex == 1)
            {
                RgLabel wisdom = RgCreator.CreateText(guildDetailContainer, string.Empty, -260, 135, 23, 20, UIWidget.Pivot.Left, 0, 0xfaecbbff);
                wisdom.Text = "公会成员30/30";

                RgContainer tMask = UtilUI.CreateMask(guildDetailContainer, new Vector3(92, -90), new Vector4(0, 0, 716, 402), 6);
                // Ten rows step down 80 units from y 161 inside a 716x402 mask.
                for (int i = 0; i < 10; i++)
                {
                    GetGuildList(tMask, 0, 161 - 80 * i);
                }
            }
        }
        /** 移除朋友,被拒绝，或被删除，_friendDic为朋友容器，_key为朋友id，_num是删除后的总数，_height滚动条的高度， _type为好友类型，1为朋友列表，2为朋友邀请，3为朋友请求 */
        private void RemoveOneBarFriend(Dictionary<string, RgContainer> _friendDic, string _key, int _num, int _height, int _type)
        {
            //---------删除标识
            int _numMax = 0;
            // _type 1 works on friendlist.ts and type 2 on friendinvite.ts. Any other type leaves
            // carts null, and the Count read below throws. The chosen data object must also be
            // non-null.
            List<RDFriend.Ts> carts = null;
            if (_type == 1)
            {
                carts = friendlist.ts;
            }
            else if (_type == 2)
            {
                carts = friendinvite.ts; ;
            }
            _numMax = carts.Count;
            // An unknown key changes nothing. A known key destroys its row container, drops it
            // from the dictionary, then removes the matching Ts so the data agrees with the rows
            // on screen.
            if (_friendDic.ContainsKey(_key))
            {
                _friendDic[_key] = UtilG.Destory<RgContainer>(_friendDic[_key]);
                _friendDic.Remove(_key);
                carts.Remove(carts[GetFriendListIndx(_type, _key)]);
            }

        }
        /// <summary>
        /// Linear search by id over the same list RemoveOneBarFriend picks. It returns 0 both for a
        /// match at the first position and when no id matches.
        /// </summary>
        private int GetFriendListIndx(int _type, string _key)
        {
            int keyInt = 0;
            List<RDFriend.Ts> carts = null;
            if (_type == 1)
            {
                carts = friendlist.ts;
            }
            else if (_type == 2)
            {
                carts = friendinvite.ts; ;
            }
            for (int i = 0; i < carts.Count; i++)
            {
                if (carts[i].id.Equals(_key))
                {
                    keyInt = i;
                    break;
                }
            }
            return keyInt;
        }
        // =========================================================================
        // 销毁
        /** 关闭面板调用 */
        public override void CloseWin(GameObject _go)
        {
            // After the base close, the guild flag is cleared so the next opening starts on the
            // friend tab. The window is removed only when the closing effect's callback runs.
            base.CloseWin(_go);
            Cf.IS_OPEN_GUILD = false;
            UtilUI.SetWinNewEffect3(bgContainer, delegate()
                {
                    // Both branches remove this window and the background. When the home scene's
                    // friendHome flag is false, mRt.UpdateInitial(false) also runs in between.
                    if (EHomeScene.friendHome)
                    {
                        mRt.RemoveUWinFriend();
                        mRt.RemoveUBg();
                    }
                    else
                    {
                        mRt.RemoveUWinFriend();
                        mRt.UpdateInitial(false);
                        mRt.RemoveUBg();
                    }
                });
        }

        /// <summary>
        /// Plain holder for one gift tier, built only in LoadData and read by GetFriendInvite.
        /// </summary>
        private class FGift
        {
            public int num;
            public string money;
            public string iconname;
        }
    }
}
