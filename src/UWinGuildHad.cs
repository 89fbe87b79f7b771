/*
 * Builds and runs a guild window with a left-hand menu and one content page at a time: guild
 * details, members, shop, search and join requests. Init creates a root container under the host
 * screen's friend panel, draws the menu and asks the server for the guild page. Every menu tap
 * redraws the menu highlight and either sends an HTTP request or draws the search page directly.
 * Every page is rebuilt under the shared mInfoCont field. Each edit action (intro or notice,
 * deputies, leader transfer, kick, join, buy, accept or reject) opens a popup or runs a click
 * handler that posts an "action" request with a key and its parameters. Pages read their data only
 * from Dt.inst, so what they show is whatever that holds when they are drawn.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Window class. Init must run before any page is drawn, because every page hangs its mInfoCont
    /// under mGuildMain and every request goes through mRt.
    /// </summary>
    public class UWinGuildHad : UWin
    {
        public UMain mRt;
        public RgContainer mGuildMain;
        public RgContainer mMenuCont;
        public RgContainer mInfoCont;
        public RgContainer mGuildShopItemCont;

        /// <summary>
        /// Starts at 0, so the guild-info entry is highlighted on first draw, which matches the
        /// request Init sends. ClickMenu ignores taps on the entry already stored here.
        /// </summary>
        private int mSelectMenuIndex;//当前选择的索引值
        private RgSprite mMenuSelectBg;

        /// <summary>
        /// Flipped by the member-settings button. AddGuildMember reads it on each rebuild to choose
        /// between the plain row layout and the editable one with a kick button.
        /// </summary>
        private bool mMemberSetting = false;//是否成员设置=true为弹出 成员设置=false 取消成员设置

        /// <summary>
        /// Maps a row index in the deputy popup to that row's check-mark sprite. ChouseFuHui uses
        /// it to show or hide the mark for a tapped row. SetFuHui clears it on each open, because
        /// Dictionary.Add would throw on a repeated key.
        /// </summary>
        private Dictionary<int, RgSprite> mHookDic = new Dictionary<int, RgSprite>();
        private RgContainer mSetFuHuiCont;
        /// <summary>
        /// The two selected deputy slots hold row indices into mNoHuiZhangList, and -1 means the
        /// slot is empty. ChouseFuHui fills the first empty slot. The confirm and close handlers of
        /// the popup reset both slots to -1.
        /// </summary>
        private int mFuHuiIdx1 = -1;
        private int mFuHuiIdx2 = -1;//任命副会长索引
        /// <summary>
        /// These input fields are reassigned each time their page or popup is built, so they always
        /// point at the most recently created input.
        /// </summary>
        private RgInput mSearchGuildName;//搜索输入框
        private RgInput mSetHuiZhangName;//设置会长输入框
        private RgInput mSetJianJieOrNotic;//设置简介或公告

        //填写过的文本
        private string mSearchText = Lang.inst().Get(2, 1001);//搜索输入框
        /// <summary>
        /// Each placeholder text is used twice: as the input's default text, and in the confirm
        /// handlers to detect an input the user never changed.
        /// </summary>
        private string mSetHuiZhangText = Lang.inst().Get(2, 1121);//设置会长输入框
        private string mSetJianJieOrNoticText = Lang.inst().Get(2, 1122);//设置简介或公告

        /// <summary>
        /// SetFuHui points this field at the current member list. Its indices are the row indices
        /// stored in mFuHuiIdx1, mFuHuiIdx2 and the keys of mHookDic.
        /// </summary>
        private List<RDGuild.Ts> mNoHuiZhangList = new List<RDGuild.Ts>();//筛选后的可操作列表
        /// <summary>
        /// Holds the u values of the rows that already had m == 2 when the deputy popup was built.
        /// The confirm handler compares them with the new choice to decide whether a request is
        /// needed at all.
        /// </summary>
        private string mCacheOldFuHui1 = string.Empty;//缓存最新选择的副会长1
        private string mCacheOldFuHui2 = string.Empty;//缓存最新选择的副会长2

        /// <summary>
        /// Flattened list of shop entries built by AddGuildShop. ClickShopItem indexes it with the
        /// row number stored on each tile, so the order it is filled in must not change between
        /// drawing and clicking.
        /// </summary>
        private List<RDGuildShop.Ts> mShopList = new List<RDGuildShop.Ts>();//商城列表
        #region 变量

        /// <summary>
        /// Sprite names from the Text atlas used as menu labels. The array position is the index
        /// that ClickMenu branches on (0 info, 1 members, 2 shop, 3 search, 4 requests), so
        /// reordering entries changes what each button does.
        /// </summary>
        private string[] mMenuName = new string[]
        {
            "gonghuixinxi2",//工会信息
            "gonghuichengyuan",//工会成员
            "gonghuishangdian",//工会商店
            "sousuogonghui",//搜索工会
            "chengyuanshenqing",//成员申请
        };

        #endregion

        public UWinGuildHad()
        { }

        // 初始化代码，加载代码加载完成后执行
        public void Init(UMain _uMain)
        {
            // mRt must be set before AddCont runs, because AddCont reads mRt.uWinFriend to find
            // the parent panel.
            mRt = _uMain;
            base.Init(_uMain);

            // AddCont has to come before AddMenu, since the menu container is created under
            // mGuildMain. The last argument of SendHttp is a tag whose meaning is defined by
            // RgNetwork; this file only passes the values.
            AddCont();
            AddMenu();

            RgNetwork.SendHttp(mRt, "guild", string.Empty, 0);//默认显示该工会信息
        }

        public void AddCont()
        {
            Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            // mGuildMain is created only when the friend window and its background container
            // exist. Otherwise the field keeps its previous value, and every later page is built
            // under that value.
            if (mRt.uWinFriend != null && mRt.uWinFriend.bgContainer != null)
            {
                Debug.Log("bbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbbb");
                mGuildMain = RgCreator.CreateContainer(mRt.uWinFriend.bgContainer, "mGuildMain", 0, 0, 0);
                Debug.Log("mGuildMain======11111111==========" + mGuildMain);
            }
        }

        /// <summary>
        /// 左侧菜单
        /// </summary>
        public void AddMenu()
        {
            // The menu is rebuilt from scratch on every selection change rather than updated in
            // place. This is how the highlight moves to the new mSelectMenuIndex.
            mMenuCont = UtilG.Destory(mMenuCont);//先销毁 再创建菜单背景
            mMenuCont = RgCreator.CreateContainer(mGuildMain, "mMenuCont", 0f, 0f, 0);//创建 背景

            for (int i = 0; i < mMenuName.Length; i++)
            {
                // Entries stack downward 62 units apart: index 0 sits at y 150, and index 4 sits
                // at 150 - 62 * 4 = -98.
                RgContainer tCont = RgCreator.CreateContainer(mMenuCont, "mItem", -368f, 150f - 62 * i, 1);
                RgSprite bg = null;
                // Only the selected entry gets the panel_bg_5 frame and the bg_75 background. The
                // other entries get bg_76. All three use the same 146 x 47 size so the labels line
                // up.
                if (i == mSelectMenuIndex)
                {
                    RgSprite meunSelect = RgCreator
                        .CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_5", -1f, 0f, 1);//缓动菜单选中
                    meunSelect.SetStyle(UIBasicSprite.Type.Sliced);
                    meunSelect.SetWH(154f, 68f);

                    bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_75", 0f, 0f, 2);//缓动菜单选中
                    bg.SetStyle(UIBasicSprite.Type.Sliced);
                    bg.SetWH(146f, 47f);
                }
                else
                {
                    bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_76", 0f, 0f, 2);//菜单背景
                    bg.SetStyle(UIBasicSprite.Type.Sliced);
                    bg.SetWH(146f, 47f);
                }
                RgSprite menuName = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", mMenuName[i], 0f, 0f, 3);

                // The click listener is on the background sprite, and its parameter carries the
                // loop index i. ClickMenu reads it back as an int.
                UIEventListener listener = bg.GetEventLis();
                listener.parameter = i;
                listener.onClick += ClickMenu;
                // When guildlvl is 1, the last entry (join requests) is built but deactivated, so
                // players at that level cannot open the requests page.
                if (Dt.inst.dCtb.guildlvl == 1 && i == mMenuName.Length - 1)
                {
                    tCont.active = false;
                }
            }

            #region 工会战按钮
            // The flag sprite and the bg_3 button below it both run the same handler. It calls
            // mRt's remove methods and then UpdateUGuildFightMap, so leaving through either one
            // gives the same result.
            RgSprite gonghuizhanzhihoushi121sds = RgCreator.CreateSprite(mMenuCont, "externalNGUI/Atlas/Base/Base", "flag_202", -370f, -180f, 5);
            UIEventListener die121dsa = gonghuizhanzhihoushi121sds.GetEventLis(true);
            die121dsa.onClick += (_go) =>
            {
                UtilG.Log("点击了工会战=================");

                mRt.RemoveUWinFriend();
                mRt.RemoveUWinFriend();
                mRt.RemoveUBg();
                mRt.UpdateUGuildFightMap();
            };


            RgSprite gggsdasd = RgCreator.CreateSprite(mMenuCont, "externalNGUI/Atlas/Base/Base", "bg_3", -370f, -240f, 4);
            RgSprite gdfdswew = RgCreator.CreateSprite(mMenuCont, "externalNGUI/Atlas/Text/Text", "gonghuizhan", -370f, -245f, 5);

            UIEventListener dfswewew = gggsdasd.GetEventLis(true);
            dfswewew.onClick += (_go) =>
            {
                UtilG.Log("点击了工会战=================");

                mRt.RemoveUWinFriend();
                mRt.RemoveUWinFriend();
                mRt.RemoveUBg();
                mRt.UpdateUGuildFightMap();
            };
            #endregion
        }

        /// <summary>
        /// Reads the menu index from the tapped listener. A repeated tap on the current entry
        /// returns early, so no request is sent twice.
        /// </summary>
        private void ClickMenu(GameObject _go)
        {
            int idex = (int)RgView.GetListener(_go).parameter;
            if (mSelectMenuIndex == idex)
            {
                return;
            }
            // The index is stored before AddMenu is called, because AddMenu decides which entry to
            // highlight from mSelectMenuIndex.
            mSelectMenuIndex = idex;
            AddMenu();
            // Only the search page (index 3) is drawn directly. The other pages send a request
            // with a resource name and a tag: guild and shop pass 2, members and requests pass 0.
            if (idex == 0)//工会信息
            {
                RgNetwork.SendHttp(mRt, "guild", string.Empty, 2);
            }
            else if (idex == 1)//工会成员
            {
                RgNetwork.SendHttp(mRt, "guserslist", string.Empty, 0);
            }
            else if (idex == 2)//工会商店
            {
                RgNetwork.SendHttp(mRt, "guildshop", string.Empty, 2);
            }
            else if (idex == 3)//搜索工会
            {
                AddGuildSearch();
            }
            else if (idex == 4)//申请成员
            {
                RgNetwork.SendHttp(mRt, "gapply", string.Empty, 0);
            }
        }

        #region  左侧菜单------工会信息
        /// <summary>
        /// Draws the guild-details page from Dt.inst.dGuild: a header bar with level badge, name,
        /// score and head count, then a scrollable intro area and a notice area. Pen buttons for
        /// editing are added only for guildlvl 3.
        /// </summary>
        public void AddGuildInfo()
        {
            Debug.Log("mGuildMain======22222222222222==========" + mGuildMain);
            // The previous page goes through UtilG.Destory and the field is reassigned, so pages
            // replace one another under mGuildMain instead of piling up.
            mInfoCont = UtilG.Destory(mInfoCont);
            mInfoCont = RgCreator.CreateContainer(mGuildMain, "mInfoCont", 0f, 0f, 5);
            RgSprite bg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 74f, 136f, 1);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(714, 90); //底部标题栏背景
            RgSprite jj = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 74, -100, 1);
            jj.SetStyle(UIBasicSprite.Type.Sliced);
            jj.SetWH(714, 360f);

            RgSprite moneyFlag = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_76", -232f, 136f, 8);
            moneyFlag.RZ = -90;
            moneyFlag.SetScale(0.8f);
            RgLabel ivLv = RgCreator.CreateText(mInfoCont, "NGUI/Font/num", "IV",
                 -232f, 136f, 20, 40, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);//工会等级

            RgLabel guildName = RgCreator.CreateText(mInfoCont, Dt.inst.dGuild.gn,//工会名字
                 -94f, 136f, 20, 26, UIWidget.Pivot.Center);

            RgSprite scoreFlag = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "jifen", 30, 136, 4);//积分
            RgLabel score = RgCreator.CreateText(mInfoCont, "NGUI/Font/num", string.Empty + Dt.inst.dGuild.gscore,//工会积分值
                 60f, 136f, 20, 22, UIWidget.Pivot.Left);
            score.SetColor(Color.white);

            RgSprite peopleNumFlag = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_24", 214, 136, 4);//人数
            RgLabel pnsum = RgCreator.CreateText(mInfoCont, Dt.inst.dGuild.pn,//工会人数总数 
                 334f, 136f, 20, 22, UIWidget.Pivot.Center);
            pnsum.SetColor(Color.white);


            #region jianjie
            RgSprite jj1 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "gonghuijianjie", 74f, 52f, 3);
            RgSprite fenge = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 74f, 24f, 2);
            fenge.SetStyle(UIBasicSprite.Type.Sliced);
            fenge.SetWH(3, 696);
            fenge.tf.localEulerAngles = new Vector3(0, 0, 90); //垂直简介公告分割线

            // The mask's centre is at y 52 - 93 = -41, and it clips the intro to a 700 x 114 area.
            // Long intros scroll inside it instead of overlapping the notice section.
            RgContainer contMask = UtilUI.CreateMask(mInfoCont, new Vector3(74, 52 - 93, 0),  //遮罩
                    new Vector4(0f, 0f, 700, 114), 2);
            RgLabel jianjie = RgCreator.CreateText(contMask, string.Empty,//工会简介
               -343f, 52f, 20, 22, UIWidget.Pivot.TopLeft);
            jianjie.SetColor(Color.white);
            jianjie.SetMaxWidth(696);
            // The text is set before the white_bg sprite is sized. That sprite's height is read
            // from jianjie.Height, which depends on the text.
            jianjie.Text = Dt.inst.dGuild.gd;

            RgSprite jinaj2 = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "white_bg",//灰色遮罩
                -343f, 52f, 3, UIWidget.Pivot.TopLeft);
            jinaj2.SetStyle(UIBasicSprite.Type.Sliced);
            // The drag surface is made 20 units taller than the wrapped intro text, so the whole
            // text can be dragged. For example, text 140 high gives a 160-high surface.
            // SetDragScroll links it to the mask's scroll view.
            jinaj2.SetWH(690, jianjie.Height + 20);
            jinaj2.SetDragScroll(contMask.parent.tf);
            #endregion jianjie

            #region gonggao
            RgSprite gonggao1 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "gonghuigonggao", 74f, -123f, 3);
            RgSprite fenge2 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 74f, -158f, 2);
            fenge2.SetStyle(UIBasicSprite.Type.Sliced);
            fenge2.SetWH(3, 696);
            fenge2.tf.localEulerAngles = new Vector3(0, 0, 90);//水平简介公告分割线

            RgLabel gonggaoText = RgCreator.CreateText(mInfoCont, Dt.inst.dGuild.gnotice,//工会公告
               -272f, -170f, 20, 22, UIWidget.Pivot.TopLeft);
            gonggaoText.SetColor(Color.white);
            // ShrinkContent inside a fixed 696 x 100 box makes the notice shrink to fit rather
            // than scroll. This differs from the intro above it.
            gonggaoText.Overflow = UILabel.Overflow.ShrinkContent;
            gonggaoText.SetWH(696, 100);

            // Edit pens exist only for guildlvl 3. Each one calls SetJianJieOrNotice with 1 for
            // the intro or 2 for the notice.
            if (Dt.inst.dCtb.guildlvl == 3)//会长身份
            {
                RgSprite jianjieSet = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_32", 392f, 52f, 3);//简介笔
                UIEventListener jianjieSetDie = jianjieSet.GetEventLis(true);
                jianjieSetDie.onClick += (_go) =>
                {
                    SetJianJieOrNotice(1); //  1=设置简介；2=设置公告
                };
                RgSprite gonggaoSet = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_32", 392f, -126f, 3);//公告笔
                UIEventListener gonggaoSetDie = gonggaoSet.GetEventLis(true);
                gonggaoSetDie.onClick += (_go) =>
                {
                    SetJianJieOrNotice(2);//  1=设置简介；2=设置公告
                };
            }
            #endregion gonggao
        }

        //设置简介或公告
        private void SetJianJieOrNotice(int _type)
        {
            //创建容器
            RgContainer tCont = RgCreator.CreateContainer(mInfoCont, "tCont", 0f, 0f, 6);
            // The popup gets its own panel at depth 3 and a cover layer, so it draws above the
            // page and takes clicks meant for the page behind it.
            tCont.SetPanel(false).depth = 3;
            RgSprite cover = UtilUI.CreateCoverLayer(tCont);
            RgSprite bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 1);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(500f, 460f);

            RgSprite inputBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 0f, 20, 1);
            inputBg.SetStyle(UIBasicSprite.Type.Sliced);
            inputBg.SetWH(400f, 300f);

            RgLabel title = RgCreator.CreateText(tCont, string.Empty, 0, 190, 20, 25, UIWidget.Pivot.Center);
            // The type decides the title here and the length cap below: 200 characters for the
            // intro, 50 for the notice. The same title strings are reused as the too-short prompt.
            if (_type == 1)
            {
                title.Text = Lang.inst().Get(2, 1123);
            }
            else
            {
                title.Text = Lang.inst().Get(2, 1124);
            }
            mSetJianJieOrNotic = RgCreator.CreateInput(tCont, string.Empty, -188, 156, 23, 20, 20, UIWidget.Pivot.TopLeft);
            if (_type == 1)
            {
                mSetJianJieOrNotic.SetMaxLimit(200);
            }
            else
            {
                mSetJianJieOrNotic.SetMaxLimit(50);
            }
            mSetJianJieOrNotic.SetSpacling(0, 4);
            mSetJianJieOrNotic.SetDefalutInput(mSetJianJieOrNoticText);
            mSetJianJieOrNotic.SetColor(0xFADCA6FFu);
            mSetJianJieOrNotic.SetHotRect(390, 300);
            mSetJianJieOrNotic.SetMaxLines(12);

            RgSprite jianjieWordSure = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_3", -120, -100 - 70, 3);//确定修改
            RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "queren", -120, -100 - 70, 5);
            UIEventListener gonggaoSureDie = jianjieWordSure.GetEventLis(true);
            gonggaoSureDie.onClick += (_go) =>
            {
                // Input shorter than 10 characters is rejected first, and an empty input has
                // length 0, so it also stops here. Next, text equal to the placeholder is rejected
                // with prompt 1125. Only after both checks is the popup closed and the request
                // sent.
                if (mSetJianJieOrNotic.Text.Length < 10)
                {
                    if (_type == 1)
                    {
                        UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1123), 20, 0);
                    }
                    else
                    {
                        UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1124), 20, 0);
                    }
                    return;
                }
                if (mSetJianJieOrNotic.Text == mSetJianJieOrNoticText || string.IsNullOrEmpty(mSetJianJieOrNotic.Text))
                {
                    UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1125), 20, 0);
                    return;
                }
                // The captured local tCont is reassigned through UtilG.Destory, so the confirm and
                // cancel closures both work on the same variable.
                tCont = UtilG.Destory(tCont);
                if (_type == 1)
                {
                    // Both edits use key m3. The intro goes in parameter d with b empty, and the
                    // notice goes in b with d empty. The text is URL-escaped, so spaces and
                    // symbols reach the server intact.
                    RgNetwork.SendHttp(mRt, "action", "&key=m3&b=&d=" + WWW.EscapeURL(mSetJianJieOrNotic.Text), 22);//22是刷新界面！！！！！！
                }
                else
                {
                    RgNetwork.SendHttp(mRt, "action", "&key=m3&b=" + WWW.EscapeURL(mSetJianJieOrNotic.Text) + "&d=", 22);//22是刷新界面！！！！！！
                }

            };

            RgSprite jianjieWordCancle = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_3", 120, -100 - 70, 3);//取消修改
            RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "quxiao", 120, -100 - 70, 5);
            UIEventListener gonggaoCancleDie = jianjieWordCancle.GetEventLis(true);
            gonggaoCancleDie.onClick += (_go) =>
            {
                tCont = UtilG.Destory(tCont);
            };
        }
        #endregion

        #region  左侧菜单------工会成员
        /// <summary>
        /// Draws the members page from Dt.inst.dGuserslist. The buttons depend on guildlvl: 2 or 3
        /// get the settings toggle, 3 gets transfer, appoint and disband, and everyone else gets
        /// quit. Each member row uses either the plain layout or the editable one.
        /// </summary>
        public void AddGuildMember()
        {
            mInfoCont = UtilG.Destory(mInfoCont);
            mInfoCont = RgCreator.CreateContainer(mGuildMain, "mInfoCont", 0f, 0f, 5);
            RgLabel peopleNum = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2, 1126),//工会人数
                 -280f, 150f, 20, 24, UIWidget.Pivot.Left, 0f);
            RgLabel peopleNumTotal = RgCreator.CreateText(mInfoCont, "NGUI/Font/num", Dt.inst.dGuserslist.hc + "/" + Dt.inst.dGuserslist.tc,//工会人数
                 -100f, 150f, 20, 22, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);
            if (Dt.inst.dCtb.guildlvl == 3 || Dt.inst.dCtb.guildlvl == 2)
            {
                RgSprite memberSettingBth = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 388f, 148f, 1);
                memberSettingBth.SetStyle(UIBasicSprite.Type.Sliced);
                memberSettingBth.SetWH(76f, 66);
                RgSprite iconBg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_32", 388f, 148f, 3);
                UIEventListener memberSettingBthDie = memberSettingBth.GetEventLis(true);
                // The toggle flips mMemberSetting and rebuilds the whole page. The page's first
                // step destroys the old mInfoCont, so the new layout fully replaces the old one.
                memberSettingBthDie.onClick += (_go) =>
                {
                    mMemberSetting = !mMemberSetting;
                    AddGuildMember();
                };
            }
            if (Dt.inst.dCtb.guildlvl != 3)//不是会长
            {
                RgSprite bg4 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 358f, -246f, 1);//底部左侧标题栏背景
                RgSprite title4 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "tuichugonghui", 358f, -246f, 3);//退出工会
                UIEventListener die4 = bg4.GetEventLis(true);
                die4.onClick += (_go) =>
                {
                    // Leaving asks for confirmation, then posts key m9 with the guild's gi value
                    // taken from Dt.inst.dGuild.
                    UWinTool.ShowSubmitAlert(mInfoCont, Lang.inst().Get(2, 1127), 10, () =>
                    {
                        Debug.Log("退出公会=========");
                        RgNetwork.SendHttp(mRt, "action", "&key=m9&a=" + Dt.inst.dGuild.gi, 9);

                    }, null, 2, false, true);
                };
            }
            else//会长
            {
                RgSprite bg4 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 16f, -246f, 1);//底部左侧标题栏背景
                RgSprite title4 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "weirenhuizhang", 16f, -246f, 3);//委任会长
                UIEventListener die4 = bg4.GetEventLis(true);
                die4.onClick += (_go) =>
                {
                    Debug.Log("委任会长=========");
                    SetHuiZhang();//设置会长
                };

                RgSprite bg5 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 188f, -246f, 1);//底部左侧标题栏背景
                bg5.SetWH(178, 66);
                RgSprite title5 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "renmingfuhuizhang", 188f, -246f, 3);//任命副会长
                UIEventListener die5 = bg5.GetEventLis(true);
                die5.onClick += (_go) =>
                {
                    Debug.Log("任命副会长=========");
                    SetFuHui();//设置副会长
                };
                RgSprite bg6 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 358f, -246f, 1);//底部左侧标题栏背景
                RgSprite title6 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "jiesangonghui", 358f, -246f, 3);//解散公会
                UIEventListener die6 = bg6.GetEventLis(true);
                die6.onClick += (_go) =>
                {
                    // Disbanding is offered only when hc is 1 or less. With more members the code
                    // shows prompt 1129 instead of the confirmation, and no request is sent.
                    if (Dt.inst.dGuserslist.hc <= 1)
                    {
                        Debug.Log("解散公会=========");


                        UWinTool.ShowSubmitAlert(mInfoCont, Lang.inst().Get(2, 1128), 10, () =>
                        {
                            RgNetwork.SendHttp(mRt, "action", "&key=m12", 9);
                        }, null, 2, false, true);
                    }
                    else
                    {
                        UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1129), 20, 0);
                    }
                };
            }


            #region show每个人条
            RgContainer contMask = UtilUI.CreateMask(mInfoCont, new Vector3(73, -50, 0),  //遮罩
                  new Vector4(0f, 0f, 730, 310), 2);
            // Rows are spaced 100 units apart starting at y 106, so the fourth row (i = 3) sits at
            // 106 - 300 = -194. The mask clips them to a 730 x 310 window.
            for (int i = 0; i < Dt.inst.dGuserslist.ts.Count; i++)
            {
                RgContainer tItemCont = RgCreator.CreateContainer(contMask, "tItemCont", 0f, 106 - i * 100, 5);
                // A row is editable only while settings mode is on. In that mode, rows with m == 3
                // are never editable, rows with m == 2 only when the viewer's guildlvl is 3, and
                // rows with m == 1 always. Any other m value keeps the default false.
                bool tFlag = false;
                if (!mMemberSetting)
                {
                    tFlag = false;
                }
                else if (Dt.inst.dGuserslist.ts[i].m == 3)//会长再设置里，不能操作任何
                {
                    tFlag = false;
                }
                else if (Dt.inst.dGuserslist.ts[i].m == 2)//副会长在设置里，只有会长能操作
                {
                    if (Dt.inst.dCtb.guildlvl == 3)
                    {
                        tFlag = true;
                    }
                    else
                    {
                        tFlag = false;
                    }
                }
                else if (Dt.inst.dGuserslist.ts[i].m == 1)//member，除了会长都能操作
                {
                    tFlag = true;
                }

                // The editable layout shifts content about 40 units right to fit the kick button
                // at x -340. It also adds a half-transparent black copy of the background, which
                // carries the drag-scroll for this row.
                if (tFlag)
                {
                    RgSprite bg1 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 22, 0, 1);
                    bg1.SetStyle(UIBasicSprite.Type.Sliced);
                    bg1.SetWH(670, 90);
                    RgSprite bg2 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 20, 0, 9);
                    bg2.SetStyle(UIBasicSprite.Type.Sliced);
                    bg2.SetWH(674, 90);
                    bg2.SetColor(Color.black);
                    bg2.SetAlpha(0.5f);
                    bg2.SetDragScroll(contMask.parent.tf);

                    RgSprite bg3 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -270f, 0f, 2);
                    RDUnit unit = RDUnit.GetBaseByKindId(Dt.inst.dGuserslist.ts[i].i);
                    var icName = UtilItem.GetUnitIconInfo(unit);
                    RgSprite icon = RgCreator.CreateSprite(tItemCont, icName.Value, icName.Key, -270f, 0f, 3);
                    RgLabel lv = RgCreator.CreateText(tItemCont, "LV." + Dt.inst.dGuserslist.ts[i].l, -206, 18, 20, 20, UIWidget.Pivot.Left);
                    RgLabel name = RgCreator.CreateText(tItemCont, Dt.inst.dGuserslist.ts[i].n, -128, 18, 20, 18, UIWidget.Pivot.Left);
                    RgLabel power = RgCreator.CreateText(tItemCont, Dt.inst.dGuserslist.ts[i].d, -206f, -26f, 20, 24, UIWidget.Pivot.Left, 0f);
                    power.SetColor(Color.white);
                    if (Dt.inst.dGuserslist.ts[i].m == 3)
                    {
                        RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_110", 40f, 18f, 2);
                    }
                    if (Dt.inst.dGuserslist.ts[i].m == 2)
                    {
                        RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_201", 40f, 18f, 2);
                    }
                    RgSprite huizhangtag = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "icon_fight", 232f, -15f, 2);
                    huizhangtag.SetScale(0.8f);

                    StarCont(Dt.inst.dGuserslist.ts[i].s, tItemCont, 298, 18, 8);//爵位

                    RgLabel point = RgCreator.CreateText(tItemCont, "NGUI/Font/num", Dt.inst.dGuserslist.ts[i].score + string.Empty,
                        270, -16, 20, 22, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);//战力值. 

                    RgSprite removerCont = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_65", -340f, 0, 4);//踢出成员按钮

                    UIEventListener dieRemove = removerCont.GetEventLis();
                    // The listener parameter is the member's u value as a string. RemMember casts
                    // it back to string, so this value must stay a string.
                    dieRemove.parameter = Dt.inst.dGuserslist.ts[i].u;
                    dieRemove.onClick += RemMember;
                }
                else
                {
                    RgSprite bg1 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0, 1);
                    bg1.SetStyle(UIBasicSprite.Type.Sliced);
                    bg1.SetWH(714, 90);
                    bg1.SetDragScroll(contMask.parent.tf);

                    RgSprite bg2 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -310f, 0f, 2);
                    RDUnit unit = RDUnit.GetBaseByKindId(Dt.inst.dGuserslist.ts[i].i);
                    var icName = UtilItem.GetUnitIconInfo(unit);
                    RgSprite icon = RgCreator.CreateSprite(tItemCont, icName.Value, icName.Key, -310f, 0f, 3);
                    RgLabel lv = RgCreator.CreateText(tItemCont, "LV." + Dt.inst.dGuserslist.ts[i].l, -246, 18, 20, 20, UIWidget.Pivot.Left);
                    RgLabel name = RgCreator.CreateText(tItemCont, Dt.inst.dGuserslist.ts[i].n, -168, 18, 20, 18, UIWidget.Pivot.Left);
                    RgLabel power = RgCreator.CreateText(tItemCont, Dt.inst.dGuserslist.ts[i].d, -246f, -26f, 20, 24, UIWidget.Pivot.Left, 0f);
                    power.SetColor(Color.white);
                    if (Dt.inst.dGuserslist.ts[i].m == 3)
                    {
                        RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_110", 0f, 18f, 2);
                    }
                    if (Dt.inst.dGuserslist.ts[i].m == 2)
                    {
                        RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_201", 0f, 18f, 2);
                    }
                    RgSprite huizhangtag = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "icon_fight", 232f, -15f, 2);
                    huizhangtag.SetScale(0.8f);

                    StarCont(Dt.inst.dGuserslist.ts[i].s, tItemCont, 298, 18, 8);//爵位

                    RgLabel point = RgCreator.CreateText(tItemCont, "NGUI/Font/num", Dt.inst.dGuserslist.ts[i].score + string.Empty,
                        270, -16, 20, 22, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);//战力值. 
                }
            }
            #endregion
        }

        private RgContainer RemPlayer(RgContainer _parent)
        {
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont", 0, 0, 0);
            return tCont;
        }

        /// <summary>
        /// Kicks a member by posting key m8 with fid set to the u value stored on the tapped
        /// button. No confirmation is shown first.
        /// </summary>
        private void RemMember(GameObject _go)
        {
            string idG = (string)RgView.GetListener(_go).parameter;
            Debug.Log("踢出了================" + idG);
            RgNetwork.SendHttp(mRt, "action", "&key=m8&fid=" + idG, 8);
        }

        /// <summary>
        /// Opens the deputy popup. It lists every member with a check mark, pre-marks rows whose m
        /// is 2, and seeds the two selection slots and the cached ids from those rows. The confirm
        /// button then sends key m10 only if the chosen pair differs from the cached pair.
        /// </summary>
        private void SetFuHui()
        {
            RgContainer tCont = RgCreator.CreateContainer(mInfoCont, "tCont", 0f, 0f, 6);
            tCont.SetPanel(false).depth = 3;
            RgSprite cover = UtilUI.CreateCoverLayer(tCont);

            // Clearing first lets the loop below add keys 0..Count-1 again on every open without a
            // duplicate-key exception.
            mHookDic.Clear();
            mNoHuiZhangList = Dt.inst.dGuserslist.ts;

            RgSprite bgA = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -10, 1);
            bgA.SetStyle(UIBasicSprite.Type.Sliced);
            bgA.SetWH(610, 520);

            RgSprite bg1 = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -264f, 3);//底部左侧标题栏背景
            RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "queding", 0, -264f, 4);
            UIEventListener next = bg1.GetEventLis(true);
            next.onClick += (_go) =>
            {
                string fu1 = string.Empty;
                string fu2 = string.Empty;
                // Each slot is turned into a u value only if its index is inside the list and the
                // row is not null. An empty slot (-1) gives an empty string, which is sent as an
                // empty b or d.
                if (mFuHuiIdx1 >= 0 && mFuHuiIdx1 <= mNoHuiZhangList.Count - 1 && mNoHuiZhangList[mFuHuiIdx1] != null)
                {
                    fu1 = mNoHuiZhangList[mFuHuiIdx1].u;
                }
                if (mFuHuiIdx2 >= 0 && mFuHuiIdx2 <= mNoHuiZhangList.Count - 1 && mNoHuiZhangList[mFuHuiIdx2] != null)
                {
                    fu2 = mNoHuiZhangList[mFuHuiIdx2].u;
                }

                Debug.Log(fu1 + fu2 + "=====================================" + mCacheOldFuHui1 + mCacheOldFuHui2);
                // Compares the concatenated old and new ids. For example, if deputies u2 and u5
                // were pre-marked and left as they were, both sides read "u2u5" and the popup
                // closes without a request.
                if (fu1 + fu2 == mCacheOldFuHui1 + mCacheOldFuHui2)
                {
                    Debug.Log("无操作或 操作后 副会长不变=========");
                    tCont = UtilG.Destory(tCont);
                    //除了发送任命接口后把两个缓存object置null，其他时候缓存如果两人都没选的话缓存值为空
                    mCacheOldFuHui1 = string.Empty;
                    mCacheOldFuHui2 = string.Empty;
                    mFuHuiIdx1 = -1;
                    mFuHuiIdx2 = -1;
                    return;
                }
                else
                {
                    // Both the unchanged path and the send path reset the slots to -1 and the
                    // caches to empty. The next open then seeds them again from the member data.
                    RgNetwork.SendHttp(mRt, "action", "&key=m10&b=" + fu1 + "&d=" + fu2, 10);
                    //除了发送任命接口后把两个缓存object置null，其他时候缓存如果两人都没选的话缓存值为空
                    mFuHuiIdx1 = -1;
                    mFuHuiIdx2 = -1;
                    mCacheOldFuHui1 = string.Empty;
                    mCacheOldFuHui2 = string.Empty;

                    tCont = UtilG.Destory(tCont);
                }
            };

            RgSprite closeBth = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "close_btn", 240f, 231f, 5);
            UIEventListener closeBthDie = closeBth.GetEventLis(true);
            // Closing resets the two slots and the cached ids. The next open re-marks deputies from
            // the data because both slots start at -1 again.
            closeBthDie.onClick += (_go) =>
            {
                tCont = UtilG.Destory(tCont);
                mFuHuiIdx1 = -1;
                mFuHuiIdx2 = -1;
                mCacheOldFuHui1 = string.Empty;
                mCacheOldFuHui2 = string.Empty;
            };

            RgSprite bgTitle = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 240f, 4);
            RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "renmingfuhuizhang", 0, 243f, 7);
            RgContainer contMask = UtilUI.CreateMask(tCont, new Vector3(0, -16, 0), new Vector4(0, 0, 600, 420), 4);//信息完整遮罩
            // Rows start at y 160 and step down 100. The loop index i becomes the row key in
            // mHookDic and the parameter on the row's click listener.
            for (int i = 0; i < mNoHuiZhangList.Count; i++)
            {
                RgContainer tItemCont = RgCreator.CreateContainer(contMask, "tItemCont", 0, 160 - i * 100, 5);
                RgSprite bg4 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0, 1);
                bg4.SetStyle(UIBasicSprite.Type.Sliced);
                bg4.SetWH(570f, 90);
                bg4.SetDragScroll(contMask.parent.tf);
                UIEventListener gouDie = bg4.GetEventLis();
                gouDie.parameter = i;
                gouDie.onClick += ChouseFuHui;

                RgSprite bg5 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -238f, 0f, 2);
                RDUnit unit = RDUnit.GetBaseByKindId(mNoHuiZhangList[i].i);
                var icName = UtilItem.GetUnitIconInfo(unit);
                RgSprite icon = RgCreator.CreateSprite(tItemCont, icName.Value, icName.Key, -238f, 0f, 3);

                RgSprite gou = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "hook_1", -238f, 0f, 9);

                // mNoHuiZhangList was just set to this same list, so ts[i] and mNoHuiZhangList[i]
                // refer to the same member. The first row with m == 2 fills slot 1, and any later
                // one fills slot 2.
                if (Dt.inst.dGuserslist.ts[i].m == 2)
                {
                    gou.active = true;
                    if (mFuHuiIdx1 == -1)
                    {
                        mFuHuiIdx1 = i;
                        mCacheOldFuHui1 = Dt.inst.dGuserslist.ts[i].u;
                    }
                    else
                    {
                        mFuHuiIdx2 = i;
                        mCacheOldFuHui2 = Dt.inst.dGuserslist.ts[i].u;
                    }
                }
                else
                {
                    gou.active = false;
                }
                // The check mark is registered whether it starts visible or not. ChouseFuHui can
                // then toggle any row by its index.
                mHookDic.Add(i, gou);

                if (Dt.inst.dGuserslist.ts[i].m == 3)
                {
                    RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_110", 70f, 18f, 2);
                }
                if (Dt.inst.dGuserslist.ts[i].m == 2)
                {
                    RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_201", 70f, 18f, 2);
                }


                RgLabel lv = RgCreator.CreateText(tItemCont, "LV." + mNoHuiZhangList[i].l, -174, 18, 20, 20, UIWidget.Pivot.Left);
                RgLabel name = RgCreator.CreateText(tItemCont, mNoHuiZhangList[i].n, -96, 18, 20, 20, UIWidget.Pivot.Left);
                RgLabel power = RgCreator.CreateText(tItemCont, mNoHuiZhangList[i].d, -174f, -26f, 20, 24, UIWidget.Pivot.Left, 0f);
                power.SetColor(Color.white);
                RgSprite huizhangtag = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "icon_fight", 132f, -15f, 2);
                huizhangtag.SetScale(0.8f);

                StarCont(mNoHuiZhangList[i].s, tItemCont, 200, 18, 8);//爵位

                RgLabel point = RgCreator.CreateText(tItemCont, "NGUI/Font/num", mNoHuiZhangList[i].score + string.Empty,
                170, -16, 20, 22, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);//战力值.
            }
        }
        /// <summary>
        /// Handles a tap on a row in the deputy popup. Rows with m == 3 are ignored. Tapping a
        /// selected row clears its slot. With both slots full, prompt 1131 is shown. Otherwise the
        /// first empty slot is filled. For example, with slot 1 empty and slot 2 at 5, tapping row
        /// 7 sets slot 1 to 7.
        /// </summary>
        private void ChouseFuHui(GameObject _go)
        {
            int tIdx = (int)RgView.GetListener(_go).parameter;
            Debug.Log("Dt.inst.dGuserslist.ts[tIdx]================" + Dt.inst.dGuserslist.ts[tIdx].n);
            if (Dt.inst.dGuserslist.ts[tIdx].m == 3)
            {
                return;
            }
            if (tIdx == mFuHuiIdx1)
            {
                mHookDic[tIdx].active = false;
                mFuHuiIdx1 = -1;
            }
            else if (tIdx == mFuHuiIdx2)
            {
                mHookDic[tIdx].active = false;
                mFuHuiIdx2 = -1;
            }
            else if (mFuHuiIdx1 != -1 && mFuHuiIdx2 != -1)
            {
                UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1131), 20, 0);
                return;
            }
            else if (mFuHuiIdx1 == -1)
            {
                mFuHuiIdx1 = tIdx;
                mHookDic[tIdx].active = true;
            }
            else
            {
                mFuHuiIdx2 = tIdx;
                mHookDic[tIdx].active = true;
            }
        }

        /// <summary>
        /// Opens the leader-transfer popup with a single-line name input of at most 16 characters.
        /// Confirm is refused while the input is empty or still shows the placeholder, and the same
        /// title text is reused as the prompt.
        /// </summary>
        private void SetHuiZhang()//设置会长
        {
            RgContainer tCont = RgCreator.CreateContainer(mInfoCont, "tCont", 0f, 0f, 6);
            tCont.SetPanel(false).depth = 3;
            RgSprite cover = UtilUI.CreateCoverLayer(tCont);

            RgSprite bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 1);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(500f, 300f);

            RgSprite inputBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 0, 10, 1);
            inputBg.SetStyle(UIBasicSprite.Type.Sliced);
            inputBg.SetWH(300, 50);

            RgLabel title = RgCreator.CreateText(tCont, Lang.inst().Get(2, 1132), 0, 80, 20, 20, UIWidget.Pivot.Center);//转让公会会长给输入的玩家吗？
            title.SpacingY = 4;
            title.SetMaxWidth(350);

            mSetHuiZhangName = RgCreator.CreateInput(tCont, string.Empty, 0f, 10f, 23, 25, 24, UIWidget.Pivot.Center);
            mSetHuiZhangName.SetMaxLimit(16);
            mSetHuiZhangName.SetDefalutInput(mSetHuiZhangText);
            mSetHuiZhangName.SetColor(0xFADCA6FFu);
            mSetHuiZhangName.SetHotRect(280, 50);
            mSetHuiZhangName.SetMaxLines(1);

            RgSprite jianjieWordSure = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_3", -110, -80, 3);//确定修改
            RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "queren", -110, -80, 5);
            UIEventListener gonggaoSureDie = jianjieWordSure.GetEventLis(true);
            gonggaoSureDie.onClick += (_go) =>
            {
                if (mSetHuiZhangName.Text == mSetHuiZhangText || string.IsNullOrEmpty(mSetHuiZhangName.Text))
                {
                    UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1132), 20, 0);
                    return;
                }
                tCont = UtilG.Destory(tCont);
                // The popup is destroyed before the request is sent. The name is URL-escaped and
                // posted as parameter b with key m11.
                RgNetwork.SendHttp(mRt, "action", "&key=m11&b=" + WWW.EscapeURL(mSetHuiZhangName.Text), 11);
            };

            RgSprite jianjieWordCancle = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_3", 110, -80, 3);//取消修改
            RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "quxiao", 110, -80, 5);
            UIEventListener gonggaoCancleDie = jianjieWordCancle.GetEventLis(true);
            gonggaoCancleDie.onClick += (_go) =>
            {
                tCont = UtilG.Destory(tCont);
            };
        }
        #endregion

        #region  左侧菜单------工会商店
        /// <summary>
        /// Draws the shop page from Dt.inst.dGuildShop: the points balance f at the top, then a
        /// horizontally scrolling row of tiles. Each tile shows price, purchase limit, remaining
        /// count, an optional refresh countdown and an icon chosen by the entry's iid range.
        /// </summary>
        public void AddGuildShop()
        {
            mInfoCont = UtilG.Destory(mInfoCont);
            mInfoCont = RgCreator.CreateContainer(mGuildMain, "mInfoCont", 0f, 0f, 5);

            RgSprite gongXunBg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "status_bg", -194f, 156f, 1);//工勋背景底图
            RgSprite gongXunIcon = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", -245f, 164f, 1);//工勋 图标
            gongXunIcon.SetScale(0.6f);
            RgLabel gongXunNumText = RgCreator.CreateText(mInfoCont, Dt.inst.dGuildShop.f + string.Empty,//工会工勋值
                   -130f, 157f, 20, 25, UIWidget.Pivot.Right, 0f, 0xFAECBBFFu);

            RgSprite bg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 74f, -78f, 1);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(714, 402);

            // Tiles live in their own container under mInfoCont, and that container is also
            // recreated on every draw.
            mGuildShopItemCont = UtilG.Destory(mGuildShopItemCont);
            mGuildShopItemCont = RgCreator.CreateContainer(mInfoCont, "mGuildShopItemCont", 0f, 0f, 5);//工会商店对象集合

            RgContainer contMask = UtilUI.CreateMask(mGuildShopItemCont, new Vector3(72, -80, 0), new Vector4(0, 0, 690, 360), 2);//信息完整遮罩
            // Entries from ts come first, then entries from gs. A tile's position, and therefore
            // the index ClickShopItem receives, follows this order.
            mShopList.Clear();
            for (int i = 0; i < Dt.inst.dGuildShop.ts.Count; i++)
            {
                mShopList.Add(Dt.inst.dGuildShop.ts[i]);
            }
            for (int i = 0; i < Dt.inst.dGuildShop.gs.Count; i++)
            {
                mShopList.Add(Dt.inst.dGuildShop.gs[i]);
            }
            for (int i = 0; i < mShopList.Count; i++)
            {
                // Tiles are laid out left to right 246 units apart: tile 0 at x -224, tile 2 at
                // 268. The drag surface is set to horizontal movement to match.
                RgContainer tItemCont = RgCreator.CreateContainer(contMask, "tItemCont", -224 + 246 * i, 0, 5);

                RgTexture tItemBg = RgCreator.CreateTexture(tItemCont, "externalNGUI/Textures/panel_12", "tItemBg", 0, 0, 1);
                tItemBg.SetDragScroll(contMask.parent.tf, UIScrollView.Movement.Horizontal);

                Debug.Log("mShopList[i].maxlvl================" + mShopList[i].maxlvl);

                // An entry with leftcnt 0 and maxlvl 0 gets a lock sprite and no click listener,
                // so it cannot be opened. The same condition hides its remaining-count label
                // further down.
                if (mShopList[i].leftcnt == 0 && mShopList[i].maxlvl == 0)
                {
                    RgSprite lockSp = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "lock_10", 0f, 0f, 15);
                }
                else
                {
                    UIEventListener liten = tItemBg.GetEventLis();
                    liten.parameter = i;
                    liten.onClick += ClickShopItem;
                }

                RgLabel title = RgCreator.CreateText(tItemCont, string.Empty, 0f, 136f, 20, 22, UIWidget.Pivot.Center);
                RgSprite moneyImg = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", -30f, -120f, 6);//工勋 图标
                moneyImg.SetScale(0.5f);
                RgLabel money = RgCreator.CreateText(tItemCont, mShopList[i].price + string.Empty,
                    4f, -120f, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFFu);

                RgLabel limit = RgCreator.CreateText(tItemCont, Lang.inst().Get(2, 1014, mShopList[i].cdday, mShopList[i].buymax), 0f, 80f, 20, 16, UIWidget.Pivot.Center);
                limit.SetColor(0xFFA400FFu);
                RgLabel limitNum = RgCreator.CreateText(tItemCont, mShopList[i].leftcnt + "/" + mShopList[i].buymax, 0f, -30f, 20, 22, UIWidget.Pivot.Center);
                limitNum.SetColor(0xFF6400FFu);

                if (mShopList[i].leftcnt == 0 && mShopList[i].maxlvl == 0)
                {
                    limitNum.active = false;
                }
                RgLabel reftLimit = RgCreator.CreateText(tItemCont, "NGUI/Font/num", string.Empty, 0f, -58f, 20, 22,
                        UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);
                reftLimit.SetColor(0xFFA400FFu);
                // When leftcnt is 0, a countdown to btime is shown in reftLimit. Its completion
                // callback only logs, so the page is not redrawn when the countdown ends.
                if (mShopList[i].leftcnt == 0)
                {
                    UtilUI.CountDown(tItemCont, mShopList[i].btime, reftLimit, () =>
                     {
                         UtilG.Log("倒计时结束，可以刷新了！");
                     }, true);
                }

                // The iid range picks the icon type: 10000 to 89999 is an item, 90000 to 99999 a
                // rune, and 100000 to 999999 a unit. An iid outside all three leaves the tile
                // without an icon and with an empty title.
                if (mShopList[i].iid >= 10000 && mShopList[i].iid <= 89999)
                {
                    RDItem tItem = new RDItem();
                    tItem = RDItem.GetById(mShopList[i].iid);
                    // The item's count is set to the entry's num before the icon is built, so the
                    // icon can show the stack size.
                    tItem.count = mShopList[i].num;
                    RgContainer imgCont = UtilIcon.GetItemIcon(tItemCont, tItem, 0f, 0f);
                    title.Text = tItem.name;

                    // Items with iid 60000 and above have their icon drawn at half scale.
                    if (mShopList[i].iid >= 60000)
                    {
                        imgCont.SetScale(0.5f);
                    }
                    // GuildWarPower items show a level line built from nowlvl instead of the
                    // purchase limit, and the remaining-count and countdown labels are hidden.
                    if (tItem.kind == Cf.ItemKindEnum.GuildWarPower)
                    {
                        limit.Text = Lang.inst().Get(2, 830) + "：" + mShopList[i].nowlvl;
                        limitNum.active = false;
                        reftLimit.active = false;
                    }
                }
                else if (mShopList[i].iid >= 90000 && mShopList[i].iid <= 99999)
                {
                    RDRune tRune = new RDRune();
                    // The rune's fields are decoded from the iid digits, with num as the quality.
                    // For example, iid 91203 gives runeIdx 91203 % 100 = 3 and runeSet 91203 / 100
                    // % 100 = 12.
                    tRune.runeIdx = (RDRune.RuneIdx)(mShopList[i].iid % 100);
                    tRune.runeSet = (RDRune.RuneSet)(mShopList[i].iid / 100 % 100);
                    tRune.quality = (RDRune.RuneQuality)mShopList[i].num;
                    RgContainer imgCont = UtilIcon.GetRuneItem2(tItemCont, tRune, 0f, 0f);
                    title.Text = RDRune.GetById(mShopList[i].iid).name;
                }
                else if (mShopList[i].iid >= 100000 && mShopList[i].iid <= 999999)
                {
                    RDUnit tUnit = RDUnit.GetBaseByKindId(mShopList[i].iid);
                    UtilIcon.GetUnitIconImage(tUnit, tItemCont, 0f, 0f);
                    title.Text = RDUnit.GetBaseByKindId(mShopList[i].iid).name;
                }
            }
        }

        /// <summary>
        /// Handles a tap on a shop tile. For item entries it opens the item view with a buy
        /// callback. Funds are checked when the buy is confirmed: if price exceeds f, alert 1133 is
        /// shown; otherwise key m13 is posted with the entry's id.
        /// </summary>
        private void ClickShopItem(GameObject _go)
        {
            int tIdx = (int)RgView.GetListener(_go).parameter;
            Debug.Log("点击了第=============" + tIdx + "个商品");
            if (mShopList[tIdx].iid >= 10000 && mShopList[tIdx].iid <= 89999)
            {
                RDItem tItem = new RDItem();
                tItem = RDItem.GetById(mShopList[tIdx].iid);
                UWinTool.ShowItem(mInfoCont, () =>
                {
                    if (mShopList[tIdx].price > Dt.inst.dGuildShop.f)
                    {
                        UWinTool.ShowSubmitAlert(mInfoCont, Lang.inst().Get(2, 1133),
                             11, null, null, 1, false, true);
                        return;
                    }
                    Debug.Log("购买了这个商品");
                    RgNetwork.SendHttp(mRt, "action", "&key=m13&a=" + mShopList[tIdx].id, 13);
                }, null, 2, 1, 0, 0, 10, tItem);
            }
            else if (mShopList[tIdx].iid >= 90000 && mShopList[tIdx].iid <= 99999)
            {
                RDRune tRune = new RDRune();
                tRune = RDRune.GetById(mShopList[tIdx].iid);
            }
            else if (mShopList[tIdx].iid >= 100000 && mShopList[tIdx].iid <= 999999)
            {
                RDUnit tUnit = RDUnit.GetBaseByKindId(mShopList[tIdx].iid);
            }
        }
        #endregion

        #region  左侧菜单------工会搜索
        /// <summary>
        /// Draws the search page locally, with no request on open: a single-line input of at most
        /// 16 characters and a search button.
        /// </summary>
        public void AddGuildSearch()
        {
            mInfoCont = UtilG.Destory(mInfoCont);
            mInfoCont = RgCreator.CreateContainer(mGuildMain, "mInfoCont", 0f, 0f, 5);
            RgSprite bg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 74f, 140f, 1);//选择工会 斜纹
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(716, 90); //底部标题栏背景 
            RgSprite inputBg = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", -4f, 140f, 1);//搜索框背景
            inputBg.SetStyle(UIBasicSprite.Type.Sliced);
            inputBg.SetWH(534, 68);

            RgSprite inputIcon = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_62", -246f, 140f, 1);//搜索框名字Icon
            mSearchGuildName = RgCreator.CreateInput(mInfoCont, string.Empty, -220, 140f, 23
                , 25, 25, UIWidget.Pivot.Left);
            mSearchGuildName.SetMaxLimit(16);
            mSearchGuildName.SetDefalutInput(mSearchText);
            mSearchGuildName.SetColor(0xFADCA6FFu);
            mSearchGuildName.SetHotRect(480f, 50f);
            mSearchGuildName.SetMaxLines(1);

            RgSprite bgpiaopiao = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 344, 140, 1);//搜索
            RgSprite book = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "sousuo", 344, 140, 3);//搜索
            UIEventListener bgpiaopiaoDie = bgpiaopiao.GetEventLis(true);
            bgpiaopiaoDie.onClick += (_go) =>
            {
                Debug.Log("搜索了  一个牛逼的工会");
                // Placeholder text and empty input are rejected with prompt 1007. Otherwise the
                // URL-escaped name is posted as parameter b with key m2, using tag 22.
                if (mSearchGuildName.Text == mSearchText || string.IsNullOrEmpty(mSearchGuildName.Text))
                {
                    UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1007), 20, 0);
                    return;
                }
                RgNetwork.SendHttp(mRt, "action", "&key=m2&b=" + WWW.EscapeURL(mSearchGuildName.Text), 22);
            };
        }
        #endregion

        #region  左侧菜单------工会申请
        /// <summary>
        /// Draws the join-request page from Dt.inst.dGuildApply. It shows the pending count, a
        /// delete-all button and one row per applicant, each with accept and reject buttons
        /// carrying the applicant's u value.
        /// </summary>
        public void AddGuildApply()
        {
            mInfoCont = UtilG.Destory(mInfoCont);
            mInfoCont = RgCreator.CreateContainer(mGuildMain, "mInfoCont", 0f, 0f, 5);
            RgLabel apyplyNum = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2, 1134),//待申请数量
                 -200f, 150f, 20, 24, UIWidget.Pivot.Center, 0f);
            apyplyNum.SetColor(Color.white);
            RgLabel apyplyNumNum = RgCreator.CreateText(mInfoCont, "NGUI/Font/num", Dt.inst.dGuildApply.num + string.Empty,//待申请数量值
                 -110f, 150f, 20, 22, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);
            apyplyNumNum.SetColor(Color.white);

            RgSprite bg4 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 344f, 148f, 1);//全部删除
            RgSprite title4 = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Text/Text", "quanbushanchu", 344f, 148f, 3);
            UIEventListener die4 = bg4.GetEventLis(true);
            // Delete-all posts key m14 straight away, with no confirmation step.
            die4.onClick += (_go) =>
            {
                RgNetwork.SendHttp(mRt, "action", "&key=m14", 14);
            };

            RgContainer contMask = UtilUI.CreateMask(mInfoCont, new Vector3(73, -86, 0),  //遮罩
                    new Vector4(0f, 0f, 730, 380), 2);
            for (int i = 0; i < Dt.inst.dGuildApply.ts.Count; i++)
            {
                // Rows start at y 138 and step down 100 inside a 730 x 380 mask.
                RgContainer tItemCont = RgCreator.CreateContainer(contMask, "tItemCont", 0f, 138 - i * 100, 5);
                RgSprite tItemBg = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0f, 1);
                tItemBg.SetStyle(UIBasicSprite.Type.Sliced);
                tItemBg.SetWH(714, 90);
                tItemBg.SetDragScroll(contMask.parent.tf);

                RgSprite bg3 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -310f, 0f, 2);

                RDUnit unitOut = RDUnit.GetBaseByKindId(Dt.inst.dGuildApply.ts[i].i);

                var icNameOut = UtilItem.GetUnitIconInfo(unitOut);
                RgSprite iconOut = RgCreator.CreateSprite(tItemCont, icNameOut.Value, icNameOut.Key, -310f, 0f, 3);

                RgLabel lv = RgCreator.CreateText(tItemCont, "LV." + Dt.inst.dGuildApply.ts[i].l, -246, 18, 20, 20, UIWidget.Pivot.Left);
                RgLabel name = RgCreator.CreateText(tItemCont, Dt.inst.dGuildApply.ts[i].n, -168, 18, 20, 20, UIWidget.Pivot.Left);
                RgLabel power = RgCreator.CreateText(tItemCont, Dt.inst.dGuildApply.ts[i].d, -246f, -26f, 20, 24, UIWidget.Pivot.Left, 0f);
                power.SetColor(Color.white);


                RgSprite huizhangtag = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "icon_fight", 16f, -14f, 2);
                huizhangtag.SetScale(0.6f);

                StarCont(Dt.inst.dGuildApply.ts[i].s, tItemCont, 70, 18, 8);//爵位

                RgLabel point = RgCreator.CreateText(tItemCont, "NGUI/Font/num", Dt.inst.dGuildApply.ts[i].score + string.Empty,
                   64, -16, 20, 22, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);//战力值. 

                RgSprite addBtn = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "bg_3", 200f, 0, 3);//同意按钮
                RgSprite add = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_64", 200f, 0, 4);//同意
                addBtn.SetStyle(UIBasicSprite.Type.Sliced);
                addBtn.SetWH(78f, 66);
                UIEventListener dieAdd = addBtn.GetEventLis();
                dieAdd.parameter = Dt.inst.dGuildApply.ts[i].u;
                dieAdd.onClick += AddPlayer;

                RgSprite delBtn = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "bg_3", 300f, 0, 3);//拒绝按钮
                RgSprite del = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_65", 300f, 0, 4);//拒绝
                delBtn.SetStyle(UIBasicSprite.Type.Sliced);
                delBtn.SetWH(78f, 66);
                UIEventListener dieDel = delBtn.GetEventLis();
                dieDel.parameter = Dt.inst.dGuildApply.ts[i].u;
                // onClick takes a GameObject delegate, so the compiler picks the
                // RemPlayer(GameObject) overload here, not the one that takes an RgContainer.
                dieDel.onClick += RemPlayer;
            }
        }

        /// <summary>
        /// Accepts an applicant by posting key m6 with fid set to the u value stored on the button.
        /// </summary>
        private void AddPlayer(GameObject _go)
        {
            string idG = (string)RgView.GetListener(_go).parameter;
            Debug.Log("批准了================" + idG);
            RgNetwork.SendHttp(mRt, "action", "&key=m6&fid=" + idG, 6);
        }
        /// <summary>
        /// Rejects an applicant by posting key m7 with fid set to the u value stored on the button.
        /// </summary>
        private void RemPlayer(GameObject _go)
        {
            string idG = (string)RgView.GetListener(_go).parameter;
            Debug.Log("拒绝了================" + idG);
            RgNetwork.SendHttp(mRt, "action", "&key=m7&fid=" + idG, 7);
        }
        #endregion

        #region 搜索工会处点击工会时的查看信息窗口
        /// <summary>
        /// Builds a popup for a guild passed in as _data, under any parent at the given position
        /// and depth. It shows the guild's name, head count, notice and member list, plus a join
        /// button when the viewer's guildlvl allows it. The close button destroys only this popup.
        /// </summary>
        public void AddGuildInfo(RgContainer _parent, DNetGuild _data, float _x = 0, float _y = 0, int _depth = 5)
        {
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont", _x, _y, _depth);//创建容器
            tCont.SetPanel(false).depth = 3;
            RgSprite cover = UtilUI.CreateCoverLayer(tCont);

            RgSprite bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 1);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(800, 504);

            RgSprite closeBth = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "close_btn", 340f, 232f, 5);
            UIEventListener closeBthDie = closeBth.GetEventLis(true);
            closeBthDie.onClick += (_go) =>
            {
                tCont = UtilG.Destory(tCont);
            };

            RgSprite bgTitle = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 240f, 4);
            RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "gonghuixinxi", 0, 243f, 7);
            RgSprite fenge = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0, 192, 1);
            fenge.SetStyle(UIBasicSprite.Type.Sliced);
            fenge.SetWH(760, 6); //分割线
            RgLabel apyplyNum = RgCreator.CreateText(tCont, Lang.inst().Get(2, 1006),
                276, 172, 20, 18, UIWidget.Pivot.Center, 0f);
            RgLabel apyplyNumNum = RgCreator.CreateText(tCont, "NGUI/Font/num", _data.hc + "/" + _data.tc,
                 372, 172, 20, 18, UIWidget.Pivot.Right, 0f, 0xFAECBBFFu);//工会人数


            RgSprite moneyFlag = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_76", -256, 148, 8);
            moneyFlag.RZ = -90;
            moneyFlag.SetScale(0.8f);
            RgLabel ivLv = RgCreator.CreateText(tCont, "NGUI/Font/num", "IV",
                 -256, 155, 20, 40, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);//工会等级

            RgSprite zuobitagBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -256, -24, 2);
            zuobitagBg.SetStyle(UIBasicSprite.Type.Sliced);
            zuobitagBg.SetWH(250, 410); //左边工会信息
            RgSprite name = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_14", -256, 155, 2);
            name.SetStyle(UIBasicSprite.Type.Sliced);
            name.SetWH(238, 43);
            name.RZ = 180;
            RgSprite jianbian1 = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_30", -346, 155, 4);
            RgSprite jianbian2 = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_30", -170, 155, 4);
            RgSprite nameBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", -256, 66, 2);
            nameBg.SetStyle(UIBasicSprite.Type.Sliced);
            nameBg.SetWH(226, 46);//名字背景
            RgLabel guildName = RgCreator.CreateText(tCont, _data.gn,//工会名字
                -256f, 66, 20, 26, UIWidget.Pivot.Center);

            RgSprite peopleNumFlag = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_24", -350, 24, 4);//人数
            RgLabel pnsum = RgCreator.CreateText(tCont, _data.pn,//工会人数 
                -240, 24, 20, 22, UIWidget.Pivot.Center);
            pnsum.SetColor(Color.white);

            RgSprite jianjie1 = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", -256, -108, 2);//公告&&简介 标题按钮
            jianjie1.SetStyle(UIBasicSprite.Type.Sliced);
            jianjie1.SetWH(226, 222); //右上简介或公告底框

            // The notice is clipped to a 260 x 128 mask. The almost invisible bg_white sprite
            // behind it serves as the drag surface, so the notice can be scrolled.
            RgContainer contMask = UtilUI.CreateMask(tCont, new Vector3(-256, -70, 0),  //遮罩
                new Vector4(0f, 0f, 260, 128), 4);
            RgSprite jianjie2 = RgCreator.CreateSprite(contMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, -38, 2);
            jianjie2.SetStyle(UIBasicSprite.Type.Sliced);
            jianjie2.SetWH(210, 200);
            jianjie2.SetAlpha(0.02f);
            jianjie2.SetDragScroll(contMask.parent.tf);
            RgLabel jianjie = RgCreator.CreateText(contMask, _data.gnotice,//工会公告
               -100, 60, 20, 22, UIWidget.Pivot.TopLeft);
            jianjie.SpacingY = 4;
            jianjie.SetMaxWidth(210);
            jianjie.SetColor(Color.white);

            // The join button appears only when guildlvl is none of 1, 2 or 3. The empty first
            // branch skips it for those levels.
            if (Dt.inst.dCtb.guildlvl == 1 || Dt.inst.dCtb.guildlvl == 2 || Dt.inst.dCtb.guildlvl == 3)
            {
            }
            else
            {
                RgSprite joinGuildBth = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_3", -256, -170, 2);
                RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "shenqingjiaru", -256, -170, 7);
                UIEventListener joinGuildBthDie = joinGuildBth.GetEventLis(true);
                joinGuildBthDie.onClick += (_go) =>
                {
                    Debug.Log("申请了这个工会！！！！！！！！！！！！！！！！！！！");
                    // The popup is destroyed before key m4 is posted with the guild's gi, so the
                    // join button cannot be tapped twice from the same popup.
                    tCont = UtilG.Destory(tCont);
                    RgNetwork.SendHttp(mRt, "action", "&key=m4&a=" + _data.gi, 0);
                };
            }

            RgContainer uvContMask = UtilUI.CreateMask(tCont, new Vector3(132, -36, 0),  //遮罩
                  new Vector4(0f, 0f, 520, 386), 4);
            // Member rows start at y 142 and step down 100 inside a 520 x 386 mask on the popup's
            // right side.
            for (int i = 0; i < _data.ts.Count; i++)
            {
                RgContainer tItemCont = RgCreator.CreateContainer(uvContMask, "tItemCont", 0f, 142 - i * 100, 5);
                RgSprite tItemBg = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0f, 1);
                tItemBg.SetStyle(UIBasicSprite.Type.Sliced);
                tItemBg.SetWH(504, 90);
                tItemBg.SetDragScroll(uvContMask.parent.tf);

                RgSprite bg3 = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -204f, 0f, 2);

                RDUnit unitOut = RDUnit.GetBaseByKindId(_data.ts[i].i);

                var icNameOut = UtilItem.GetUnitIconInfo(unitOut);
                RgSprite iconOut = RgCreator.CreateSprite(tItemCont, icNameOut.Value, icNameOut.Key, -204, 0f, 3);

                RgLabel lv = RgCreator.CreateText(tItemCont, "LV." + _data.ts[i].l, -148, 18, 20, 20, UIWidget.Pivot.Left);
                RgLabel tName = RgCreator.CreateText(tItemCont, _data.ts[i].n, -78, 18, 20, 20, UIWidget.Pivot.Left);
                RgLabel power = RgCreator.CreateText(tItemCont, _data.ts[i].d, -148f, -16f, 20, 24, UIWidget.Pivot.Left, 0f);
                power.SetColor(Color.white);

                if (_data.ts[i].m == 3)
                {
                    RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_110", 80f, 18f, 2);
                }
                if (_data.ts[i].m == 2)
                {
                    RgSprite huizhang = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "flag_201", 80f, 18f, 2);
                }
                RgSprite huizhangtag = RgCreator.CreateSprite(tItemCont, "externalNGUI/Atlas/Base/Base", "icon_fight", 132f, -15f, 2);
                huizhangtag.SetScale(0.8f);

                StarCont(_data.ts[i].s, tItemCont, 298, 18, 8);//爵位

                RgLabel point = RgCreator.CreateText(tItemCont, "NGUI/Font/num", _data.ts[i].score + string.Empty,
                   170, -16, 20, 22, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);
            }
        }
        #endregion

        #region 爵位
        /// <summary>
        /// Draws a rank badge in a new container at the given spot and returns that container. The
        /// badge is read from the RDPVPWeeklyAward row with id 15 - id, so id 3 reads row 12.
        /// titleId 1 gives a single half-scale medal. Other titles give three star slots, with the
        /// first star count filled in the title's sprite and the rest drawn as star_7.
        /// </summary>
        private RgContainer StarCont(int id, RgContainer _parent, float _x, float _y, int _dep)
        {
            RgContainer tStarCont = RgCreator.CreateContainer(_parent, "mStarCont", _x, _y, _dep);
            var q = RDPVPWeeklyAward.GetById(15 - id);
            if (q.titleId == 1)
            {
                RgSprite img = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "medal_1", 0, 0, 1);
                img.SetScale(0.5f);
                return tStarCont;
            }
            int num = q.star;
            string tStar = string.Empty;
            // Titles 5, 4, 3 and 2 choose the filled-star sprite. Title 6 forces num to 0, so all
            // three slots show star_7. Any other title keeps an empty sprite name.
            if (q.titleId == 5)
            {
                tStar = "star_5";
            }
            else if (q.titleId == 4)
            {
                tStar = "star_4";
            }
            else if (q.titleId == 3)
            {
                tStar = "star_6";
            }
            else if (q.titleId == 2)
            {
                tStar = "star_3";
            }
            else if (q.titleId == 6)
            {
                num = 0;
            }
            RgSprite bg1 = null;
            RgSprite bg2 = null;
            RgSprite bg3 = null;
            // Worked case: titleId 5 with star 2 draws star_5 at x -20 and 0, and star_7 at x 20.
            switch (num)
            {
                case 0:
                    bg1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", -20, 0, 4);
                    bg2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
                    bg3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
                    break;
                case 1:
                    bg1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", tStar, -20, 0, 4);
                    bg2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
                    bg3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
                    break;
                case 2:
                    bg1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", tStar, -20, 0, 4);
                    bg2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", tStar, 0, 0, 4);
                    bg3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
                    break;
                case 3:
                    bg1 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", tStar, -20, 0, 4);
                    bg2 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", tStar, 0, 0, 4);
                    bg3 = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", tStar, 20, 0, 4);
                    break;
                // A star count outside 0 to 3 draws no sprites, and only the empty container is
                // returned.
                default:
                    break;
            }
            return tStarCont;
        }
        #endregion

        public override void CloseWin(GameObject _go)
        {
            // mRt's cleanup runs before the base close, so it still acts while this window is
            // open.
            mRt.RemoveWinLvUp();//关闭所有弹出窗口
            base.CloseWin(_go);
        }
    }
}
