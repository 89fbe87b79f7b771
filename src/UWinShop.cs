/*
 * Builds and refreshes a shop window with three menus: index 0 shows shopHonorList, 1 giftList and
 * 2 gemList. Init calls AddStatic, which sends an "honorshop" request and draws the background,
 * title and currency labels. Network callbacks (ShopHounorDataFinish, BuyShopHounorDataFinish,
 * ShopDataFinish) replace the stored data and redraw the menu, product cards and currency.
 * Clicking a card calls SelectProduct, which opens a detail panel, checks the player's balance and
 * sends an "action" request with key j4, j5 or j6. menuList, gemList and giftList are filled by
 * LoadData, and menuIndex decides which list LoadPruduct and SelectProduct read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor {
    /// <summary>
    /// Window that owns every shop container; all drawing goes under mShopMain except the cover
    /// layer, which goes on bgContainer.
    /// </summary>
    public class UWinShop : UWin {
        /// <summary>
        /// Root object passed to Init; used as the sender for every RgNetwork.SendHttp call and for
        /// removing the shop on close.
        /// </summary>
        public UMain mRt;
        /// <summary>
        /// Selects the active menu: 0 reads shopHonorList, 1 giftList, 2 gemList. It starts at 2,
        /// so the gem list is shown unless ChangeIndex or ChangeMenu sets it first.
        /// </summary>
        private int menuIndex = 2;
        /// <summary>
        /// Parent of the title, menu, product, currency and prompt containers, created in
        /// AddStatic; Init runs the entry effect on it and CloseWin runs the exit effect.
        /// </summary>
        private RgContainer mShopMain;
        /// <summary>
        /// Filled by InitList from the menu string in LoadData; each entry has "icon" and "name"
        /// keys, and LoadMenu uses "name" as a sprite name. The entry's position is its menu index.
        /// </summary>
        private List<Dictionary<string, string>> menuList = new List<Dictionary<string, string>> ();

        private List<Dictionary<string, string>> productList = new List<Dictionary<string, string>> ();

        /// <summary>
        /// Entries with "icon", "value" and "max" keys, drawn by LoadMoney through GetMoney. The
        /// data callbacks replace it with a new list because InitList only appends.
        /// </summary>
        private List<Dictionary<string, string>> moneyList = new List<Dictionary<string, string>> ();
        private List<RDHonorShop> shopHonorList = new List<RDHonorShop> (); //索引为0的菜单
        private List<RDShopGem> gemList = new List<RDShopGem> (); //索引为1的菜单
        private List<RDShopGift> giftList = new List<RDShopGift> (); //索引为2的菜单

        //背景
        private RgContainer bgContainer;
        //标题
        private RgContainer titleContainer;
        //菜单
        private RgContainer menuContainer;
        //商品
        private RgContainer productContainer;

        /// <summary>
        /// Clipping mask that holds the product cards; LoadPruduct reads its position before
        /// rebuilding so the scroll offset survives a refresh.
        /// </summary>
        private RgContainer productMask;

        /// <summary>
        /// Saved world position of productMask. Vector3.zero means nothing is saved, so LoadPruduct
        /// then leaves the new mask where CreateMask put it.
        /// </summary>
        private Vector3 pos1 = Vector3.zero;

        //货币
        private RgContainer moneyContainer;

        /// <summary>
        /// Position of the last clicked card in the active menu's list, parsed from the card
        /// listener's string parameter.
        /// </summary>
        private int productIndex;
        //購買提示是否送出
        private RgContainer submitAlertContainer;
        //购买完成之后返回的购物角
        private MCub cub;
        //荣耀
        private RgLabel honorText;
        /// <summary>
        /// The five labels below come from UtilIcon.GetResourceIcon on the first AddMoneyMessage
        /// call; later calls only update their text.
        /// </summary>
        private RgLabel pkText;
        private RgLabel powerText;
        private RgLabel goldText;
        private RgLabel gemText;

        /// <summary>
        /// Values last shown on the currency labels; the next NumScroll animates from these numbers
        /// to the current ones.
        /// </summary>
        private int goldNum;
        private int gemNum;
        private int honorNum;

        /// <summary>
        /// Empty constructor; all setup happens in Init once the root is known.
        /// </summary>
        public UWinShop () {

        }
        /// <summary>
        /// Stores the root before AddStatic, because AddStatic's first step sends a request through
        /// mRt.
        /// </summary>
        public override void Init (UMain _uMain) {
            mRt = _uMain;

            AddStatic ();

            // Guards the entry effect so it runs only when AddStatic produced a container with a
            // transform.
            if (mShopMain != null && mShopMain.tf != null) {
                UtilUI.SetWinNewEffect2 (mShopMain, null);
            }
        }

        /// <summary>
        /// Handles a purchase or refresh result. Unless _baoxiang is true, it shows stat or a
        /// default text as a prompt. When _cub is given, it stores it, rebuilds the currency list
        /// from it and redraws the currency labels and the product cards.
        /// </summary>
        public void ShopDataFinish (string stat, MCub _cub, bool _baoxiang = false) {
            if (!_baoxiang) {
                // The previous prompt container is destroyed before a fresh depth-3 one is
                // created, so each call keeps a single submitAlertContainer.
                if (submitAlertContainer != null) {
                    UtilG.Destory<RgContainer> (submitAlertContainer);
                }
                submitAlertContainer = RgCreator.CreateContainer (mShopMain, "submitAlertContainer", 0f, 0f, 3);
                //显示购买成功
                if (!String.IsNullOrEmpty (stat)) {
                    // A non-empty stat is shown as is; null or empty falls back to the Lang text.
                    UWinTool.ShowTextPrompt (mShopMain, stat, 3, 0f);
                } else {
                    UWinTool.ShowTextPrompt (mShopMain, Lang.inst ().Get (2, 91), 3, 0f);
                }
            }
            UtilG.Log ("MCub:" + _cub);
            if (_cub != null) {
                cub = _cub;
                string moneyStr = string.Empty;
                UtilG.Log ("this.cub:" + cub);
                if (cub != null) {
                    UtilG.Log (" this.cub.g:" + cub.g);
                    // Each ';'-separated entry is "icon:NAME,value:V,max:M". For example, aglory
                    // 120 gives the entry "icon:start_icon,value:120,max:0", which GetMoney shows
                    // as "120" because max is "0".
                    moneyStr = "icon:start_icon,value:" + cub.aglory + ",max:0;" +
                        "icon:pvp_icon,value:" + cub.pp + ",max:0;" +
                        "icon:physical_icon,value:" + cub.p + ",max:0;" +
                        "icon:gold_icon,value:" + cub.s + ",max:0;" +
                        "icon:gem_icon,value:" + cub.g + " ,max:0";
                } else {
                    moneyStr = "icon:start_icon,value:0,max:0;" +
                        "icon:pk_icon,value:0,max:10;" +
                        "icon:physical_icon,value:0,max:30;" +
                        "icon:gold_icon,value:0,max:0;" +
                        "icon:gem_icon,value:0,max:0";
                }

                // A new list is needed because InitList appends; reusing the old list would add
                // five more entries on every call.
                moneyList = new List<Dictionary<string, string>> ();
                InitList (moneyList, moneyStr);
                //更新货币
                AddMoneyMessage ();
                //载入货物信息
                LoadPruduct ();
            }
        }

        /// <summary>
        /// Handles the result of an honor purchase. It refreshes the currency from _cub, replaces
        /// shopHonorList when a list is given and shows stat (or the default text) inside a freshly
        /// created prompt container at depth 10.
        /// </summary>
        public void BuyShopHounorDataFinish (List<RDHonorShop> list, MCub _cub, string stat) {
            if (submitAlertContainer != null) {
                UtilG.Destory<RgContainer> (submitAlertContainer);
            }
            submitAlertContainer = RgCreator.CreateContainer (mShopMain, "submitAlertContainer", 0f, 0f, 3);

            UtilG.Log ("MCub:" + _cub);
            if (_cub != null) {
                cub = _cub;

                string moneyStr = string.Empty;

                UtilG.Log (" this.cub:" + cub);
                if (cub != null) {
                    UtilG.Log (" this.cub.aglory:" + cub.aglory);
                    moneyStr = "icon:start_icon,value:" + cub.aglory + ",max:0;" +
                        "icon:pk_icon,value:" + cub.pp + ",max:0;" +
                        "icon:physical_icon,value:" + cub.p + ",max:0;" +
                        "icon:gold_icon,value:" + cub.s + ",max:0;" +
                        "icon:gem_icon,value:" + cub.g + " ,max:0";
                } else {
                    moneyStr = "icon:start_icon,value:0,max:0;" +
                        "icon:pk_icon,value:0,max:10;" +
                        "icon:physical_icon,value:0,max:30;" +
                        "icon:gold_icon,value:0,max:0;" +
                        "icon:gem_icon,value:0,max:0";
                }

                moneyList = new List<Dictionary<string, string>> ();
                InitList (moneyList, moneyStr);
                //更新货币
                AddMoneyMessage ();
            }
            // A null list keeps the current honor data. The cards are redrawn only while menu 0 is
            // showing, since any other menu displays a different list.
            if (list != null) {
                shopHonorList = list;
                //更新商品列表
                if (menuIndex == 0) {
                    LoadPruduct ();
                }
            }
            // Only null falls back to the default text; an empty stat is shown as an empty prompt.
            if (stat != null) {
                UWinTool.ShowTextPrompt (submitAlertContainer, stat, 10, 0f);
            } else {
                UWinTool.ShowTextPrompt (submitAlertContainer, Lang.inst ().Get (2, 91), 10, 0f);
            }
        }

        /// <summary>
        /// Response to the "honorshop" request sent by AddStatic and by the honor-card countdown. A
        /// null list is ignored. Otherwise the list is replaced and both the menu and the cards are
        /// rebuilt, which is also the first time they are drawn after Init.
        /// </summary>
        public void ShopHounorDataFinish (List<RDHonorShop> list) {
            UtilG.Log ("list:" + list + ", menuIndex = " + menuIndex);
            if (list != null) {
                shopHonorList = list;
                //更新菜单
                LoadMenu ();
                //更新产品
                LoadPruduct ();
            }
        }

        //载入背景
        private void LoadBG () {
            // The cover layer goes on bgContainer (depth 1), and the panel pieces go on mShopMain
            // (depth 2), so the cover stays below them.
            UtilUI.CreateColorCoverLayer (bgContainer);

            RgTexture bg = RgCreator.CreateTexture (mShopMain, "internalNGUI/Textures/panel_0", "panel_0", 0, -4, 0);
            // Sliced sprite borders (left, bottom, right, top), so the panel texture stretches to
            // 952x512 without distorting its edges.
            bg.SetStyle (UIBasicSprite.Type.Sliced, new Vector4 (53f, 35f, 53f, 125f));
            bg.SetWH (952, 512);

            RgSprite nameBg = RgCreator.CreateSprite (mShopMain, AtlasPath.baseAtlasPath, ImgName.panel_name_bg, 0, 237);

            RgSprite titleBg = RgCreator.CreateSprite (mShopMain, AtlasPath.baseAtlasPath, ImgName.panel_bg_6, 0f, 167f);
            titleBg.SetStyle (UIBasicSprite.Type.Sliced);
            titleBg.SetWH (960f, 30f);
        }

        //载入标题
        private void LoadTitle () {
            // Title sprite and close button go into titleContainer; the close button's click goes
            // straight to CloseWin.
            RgSprite title = RgCreator.CreateSprite (titleContainer, AtlasPath.TextRF, "shangdian", 0f, 241f, 1, UIWidget.Pivot.Center, 0f);
            RgSprite closeBtn = RgCreator.CreateSprite (titleContainer, AtlasPath.baseAtlasPath, ImgName.close_btn, 417f + 2f, 230f);

            UIEventListener li = closeBtn.GetEventLis ();
            li.onClick += CloseWin;
        }

        //切换菜单
        public void ChangeMenu (GameObject _go) {
            //获得当前需要更换的菜单的下标
            String index = (String) RgView.GetListener (_go).parameter;
            //先判断当前点击的是否是选中状态
            if (menuIndex == int.Parse (index)) { //是选中状态直接返回
                return;
            }
            menuIndex = int.Parse (index);
            // Both are reset so LoadPruduct does not copy the old menu's scroll position onto the
            // new menu's mask.
            pos1 = Vector3.zero;
            productMask = null;
            //更新菜单
            LoadMenu ();
            //更新产品
            LoadPruduct ();
        }
        //记录商店的菜单的下标
        public void ChangeIndex (int index) {
            menuIndex = index;
        }
        //载入菜单
        private void LoadMenu () {
            if (menuContainer != null) {
                UtilG.Destory<RgContainer> (menuContainer);
            }
            menuContainer = RgCreator.CreateContainer (mShopMain, "menuContainer", 0f, 0f, 3);
            int x = -364;
            int y = 183;
            int space = 86;
            for (int i = 0; i < menuList.Count; i++) {
                Dictionary<string, string> m = menuList[i];
                RgContainer item = RgCreator.CreateContainer (menuContainer, "mItem", x + space * i, y, 1);
                RgSprite itemBg = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, "panel_titlebtn_bg", 0f, 1.5f, 1, UIWidget.Pivot.Center, 0f);
                itemBg.SetStyle (UIBasicSprite.Type.Sliced);
                itemBg.SetWH (165f, 47f);
                // The button at index 1 is created but set inactive, so with the three-entry menu
                // list only indices 0 and 2 can be clicked.
                if (i == 1) {
                    item.active = false;
                }
                string _imgName = "bg_10";
                // The selected menu uses the bg_13 background and the others bg_10; this is the
                // only selection marker, so LoadMenu must run again after menuIndex changes.
                if (menuIndex == i) {
                    _imgName = "bg_13";
                }
                RgSprite menuBg = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, _imgName, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
                menuBg.SetStyle (UIBasicSprite.Type.Sliced);
                menuBg.SetWH (144f, 43f);
                UIEventListener li = menuBg.GetEventLis (false);
                // Stored as a string because ChangeMenu casts the parameter to String and parses
                // it back with int.Parse.
                li.parameter = string.Empty + i;
                li.onClick += ChangeMenu;

                RgCreator.CreateSprite (item, AtlasPath.TextRF, m["name"], 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
            }
        }

        //分离商品的方法
        private void InitList (List<Dictionary<string, string>> list, string str) {
            string[] strArr = str.Split (';');
            for (int i = 0; i < strArr.Length; i++) {
                Dictionary<string, string> dict = new Dictionary<string, string> ();
                string[] keyValue = strArr[i].Split (',');
                for (int j = 0; j < keyValue.Length; j++) {
                    string[] temp = keyValue[j].Split (':');
                    dict.Add (temp[0], temp[1]);
                }
                list.Add (dict);
            }
        }

        //载入数据
        public void LoadData () {
            gemList.Clear ();
            menuList.Clear ();

            Dictionary<int, RDShopGem> kvShopGem = RDShopGem.GetAll ();
            foreach (RDShopGem m in kvShopGem.Values) {
                gemList.Add (m);
            }
            Dictionary<int, RDShopGift> kvShopGift = RDShopGift.GetAll ();
            foreach (RDShopGift i in kvShopGift.Values) {
                giftList.Add (i);
            }

            // Entry order sets the menu index: 0 rongyushangdian, 1 lipinshangdian, 2
            // baoshishangdian, matching the lists LoadPruduct picks for those indices.
            string menuStr = "icon:flag_15,name:rongyushangdian;" +
                "icon:flag_16,name:lipinshangdian;" +
                "icon:flag_14,name:baoshishangdian";

            InitList (menuList, menuStr);

            //获取玩家的角色
            cub = Dt.inst.dCub;

            string moneyStr = string.Empty;

            if (cub != null) {
                moneyStr = "icon:start_icon,value:" + cub.aglory + ",max:0;" +
                    "icon:pk_icon,value:" + cub.pp + ",max:0;" +
                    "icon:physical_icon,value:" + cub.p + ",max:0;" +
                    "icon:gold_icon,value:" + cub.s + ",max:0;" +
                    "icon:gem_icon,value:" + cub.g + " ,max:0";
            } else {
                moneyStr = "icon:start_icon,value:0,max:0;" +
                    "icon:pk_icon,value:0,max:10;" +
                    "icon:physical_icon,value:0,max:30;" +
                    "icon:gold_icon,value:0,max:0;" +
                    "icon:gem_icon,value:0,max:0";
            }

            //载入货币
            InitList (moneyList, moneyStr);
        }

        //数字转化处理
        private string GetNumString (string num) {
            string res = string.Empty;
            char[] numSings = new char[1024];
            if (num.Length >= 4) {
                string[] nArr = num.Split ('.');
                string n = string.Empty;
                string dotDec = string.Empty;
                if (nArr.Length == 2) {
                    n = nArr[0];
                    dotDec = nArr[1];
                } else {
                    n = num;
                }
                int index = 0;
                for (int j = n.Length - 1; j >= 0; j--) {
                    // (n.Length - j) counts the digits taken so far from the right; the j > 0 test
                    // stops a leading comma, so "123456" gives "123,456" and not ",123,456".
                    if ((n.Length - j) % 3 == 0 && j > 0) {
                        numSings[index++] = n[j];
                        numSings[index++] = ',';
                    } else {
                        numSings[index++] = n[j];
                    }
                }
                for (int z = index - 1; z >= 0; z--) {
                    res += numSings[z];
                }

                if (!string.Empty.Equals (dotDec)) {
                    res += "." + dotDec;
                }
            } else {
                res = num;
            }
            return res;
        }

        /// <summary>
        /// Opens the mail view with no data at position 0,0; closing it removes the whole shop
        /// through mRt.RemoveShop.
        /// </summary>
        public void MailInfo () {
            List<object> data = null;
            UtilUI.CreateLookMail (mShopMain, data, 0, 0, () => {
                mRt.RemoveShop ();
            }, null);
        }
        //开宝箱效果
        public void BaoxiangOpenEffect (object _item) {
            RgContainer tBaoxiangCont = RgCreator.CreateContainer (mShopMain, "tBaoxiangCont", 0, 0, 10);
            RgSprite tBg = UtilUI.CreateCoverLayer (tBaoxiangCont, 96u);
            // Own panel at depth 3 so the effect draws above the shop contents.
            tBaoxiangCont.SetPanel (false).depth = 3;

            //移动容器
            RgContainer tBaoxiangCloseCont = RgCreator.CreateContainer (tBaoxiangCont, "tBaoxiangCloseCont", 0, 0, 0);
            RgTexture tBaoxiangClose = RgCreator.CreateTexture (tBaoxiangCloseCont, BaoXiangEffectPath.baoxiangCloseAtlasPath, BaoXiangEffectPath.baoxiangClose, 0, 0);

            // The repeating shake is registered on the closed-chest container, which the 3-second
            // delay destroys.
            tBaoxiangCloseCont.RegisterTimedUpdate (() => {
                UtilUI.SetShakeEffectWithAtten (tBaoxiangCont, 20f, 30f, 13f, 16f);
            }, 1f, true);

            tBaoxiangCont.RegisterDelay (() => {
                tBaoxiangCloseCont = UtilG.Destory<RgContainer> (tBaoxiangCloseCont);
                //打开宝箱序列图
                RgTexture tBaoxiangOpen = RgCreator.CreateTexture (tBaoxiangCont, BaoXiangEffectPath.baoxiangOpenAtlasPath, BaoXiangEffectPath.baoxiangOpen, 0, 50);
                RgContainer tIconCont = null;
                // Matching on the exact type name means an instance of a type derived from RDItem,
                // RDUnit or RDRune falls through to the empty icon container.
                if (_item.GetType ().FullName.Equals ("com.rg.VeldeTor.RDItem")) {
                    RDItem tTempItem = (RDItem) _item;
                    tIconCont = UtilIcon.GetItemIcon (tBaoxiangCont, tTempItem, 0f, 15f, 10, true, 1f, true);
                    RgLabel tFontLbl = RgCreator.CreateText (tIconCont, FontPath.num, "x" + tTempItem.count, 34.6f, -28.4f, 5, 20, UIWidget.Pivot.Right);
                    tFontLbl.SetMaxWidthAndHeight (70, 20);
                } else if (_item.GetType ().FullName.Equals ("com.rg.VeldeTor.RDUnit")) {
                    RDUnit tTemp = (RDUnit) _item;
                    tIconCont = UtilIcon.GetUnitIconImage (tTemp, tBaoxiangCont);
                    RgCreator.CreateText (tIconCont, tTemp.name, 0, -60f, 5, 18, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                } else if (_item.GetType ().FullName.Equals ("com.rg.VeldeTor.RDRune")) {
                    RDRune tTemp = (RDRune) _item;
                    tIconCont = UtilIcon.GetRuneItem1 (tBaoxiangCont, tTemp);
                    RgCreator.CreateText (tIconCont, UtilText.RuneName (tTemp), 0, -60f, 5, 18, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                } else {
                    tIconCont = RgCreator.CreateContainer (tBaoxiangCont, "IconCont", 0, 15, 10);
                }

                // The fade and the move both last 1 second, so the icon reaches full alpha as it
                // arrives at (0, 50).
                SetTweenContChildAlpha (tIconCont, 1f);
                TweenPosition tTP1 = tIconCont.SetTweenTowardPos (0, 50, 1f);
                EventDelegate.Add (tTP1.onFinished, delegate() {
                    // The click handler is added only after the tween finishes, so the effect
                    // cannot be dismissed while the icon is still moving.
                    tBg.GetEventLis (false, false, null).onClick += (GameObject _obj) => {
                        tBaoxiangCont = UtilG.Destory<RgContainer> (tBaoxiangCont);
                    };
                }, true);
            }, 3f);
        }

        /// <summary>
        /// Fades the direct children in mChidrenList to _toAlpha. Every child is set to alpha 0
        /// before any tween starts, so all of them begin hidden. _finish runs after duration
        /// through a delay on _cont and is not tied to the tweens' own completion.
        /// </summary>
        private void SetTweenContChildAlpha (RgContainer _cont, float _toAlpha, float duration = 1, UITweener.Style tweenStyle = UITweener.Style.Once, MDele.MCallback _finish = null) {
            foreach (RgView m in _cont.mChidrenList) {
                m.SetAlpha (0);
            }
            foreach (RgView m in _cont.mChidrenList) {
                TweenColor tTC = m.SetTweenTowardAlpha (_toAlpha, duration, tweenStyle);
            }

            _cont.RegisterDelay (() => {
                if (_finish != null) {
                    _finish ();
                }
            }, duration);
        }

        //货物信息
        private void SelectProduct (GameObject _go) {
            UtilG.Log ("this.productIndex:" + productIndex);
            // The parameter was set by GetShopProduct to the card's index in the same list that is
            // read below.
            String index = (String) RgView.GetListener (_go).parameter;
            productIndex = int.Parse (index);

            if (menuIndex == 0) {

                //响应选中的商品
                RDHonorShop shophonor = shopHonorList[productIndex];

                // Honor kinds: 1 shows item, 2 shows michaelunit (as a material card or a monster
                // card), 3 shows santanunit. All of them pay with aglory and send key j4 with the
                // entry id.
                if (shophonor.kind == 1) {
                    UWinTool.ShowItem (mShopMain, () => {
                        // Too little aglory shows an alert and stops; otherwise SaleSurePanel asks
                        // once more before the request is sent.
                        if (cub != null && cub.aglory < shophonor.price) {
                            UWinTool.ShowSubmitAlert (mShopMain, Lang.inst ().Get (2, 92), 11, null, null, 1, false, true);
                            return;
                        } else {
                            UWinTool.SaleSurePanel (mShopMain, shophonor.price, Cf.ItemKindEnum.Honor, 2, 10, () => {
                                //确定购买发送登录物品消息
                                RgNetwork.SendHttp (mRt, "action", "&key=j4&a=" + shophonor.id, 0);
                            }, null);
                        }
                    }, null, 2, 1, 0f, 0f, 10, shophonor.item, false);
                } else if (shophonor.kind == 2) {
                    // Units whose kindFunc is Material get the material card view; other kind-2
                    // units use the monster card view.
                    if (shophonor.michaelunit.kindFunc == Cf.AtkOrDef.Material) {
                        UWinTool.ShowMaterialCard (mShopMain, shophonor.michaelunit, 0, 50f, 10, () => {
                            if (cub != null && cub.aglory < shophonor.price) {
                                UWinTool.ShowSubmitAlert (mShopMain, Lang.inst ().Get (2, 92), 11, null, null, 1, false, true);
                                return;
                            } else {
                                UWinTool.SaleSurePanel (mShopMain, shophonor.price, Cf.ItemKindEnum.Honor, 2, 10, () => {
                                    //确定购买发送登录物品消息
                                    RgNetwork.SendHttp (mRt, "action", "&key=j4&a=" + shophonor.id, 0);
                                }, null);
                            }
                        }, null, 0f, 2, 1);
                    } else {
                        UWinTool.ShowMonsterCard (mShopMain, () => {
                            if (cub != null && cub.aglory < shophonor.price) {
                                UWinTool.ShowSubmitAlert (mShopMain, Lang.inst ().Get (2, 92), 11, null, null, 1, false, true);
                                return;
                            } else {
                                UWinTool.SaleSurePanel (mShopMain, shophonor.price, Cf.ItemKindEnum.Honor, 2, 10, () => {
                                    //确定购买发送登录物品消息
                                    RgNetwork.SendHttp (mRt, "action", "&key=j4&a=" + shophonor.id, 0);
                                }, null);
                            }
                        }, null, 2, 1, 0, 50, 10, shophonor.michaelunit, false, 0f);
                    }
                } else if (shophonor.kind == 3) {
                    UWinTool.ShowMonsterCard (mShopMain, () => {
                        if (cub != null && cub.aglory < shophonor.price) {
                            UWinTool.ShowSubmitAlert (mShopMain, Lang.inst ().Get (2, 92), 11, null, null, 1, false, true);
                            return;
                        } else {
                            UWinTool.SaleSurePanel (mShopMain, shophonor.price, Cf.ItemKindEnum.Honor, 2, 10, () => {
                                //确定购买发送登录物品消息
                                RgNetwork.SendHttp (mRt, "action", "&key=j4&a=" + shophonor.id, 0);
                            }, null);
                        }
                    }, null, 2, 1, 0, 50, 10, shophonor.santanunit, false, 0f);
                }
            } else if (menuIndex == 1) {

                // Gift purchases compare cub.g with itemPrice. If it is lower, the alert's confirm
                // opens TheSDK's pay action instead of buying; otherwise key j6 is sent.
                RDShopGift shopgift = giftList[productIndex];
                //判断钱包中是否有足够的钱购买
                UWinTool.ShowShopGift (mShopMain, () => {
                    if (cub != null && cub.g < shopgift.itemPrice) {
                        //提示货币不足
                        UWinTool.ShowSubmitAlert (mShopMain, Lang.inst ().Get (2, 103), 10, () => {
                            TheSDK.instance.GamedreamerPayAction ();
                        }, null, 5, false, true);
                        return;
                    } else {
                        UWinTool.SaleSurePanel (mShopMain, shopgift.itemPrice, Cf.ItemKindEnum.Gem, 2, 10, () => {
                            //确定购买发送登录物品消息
                            RgNetwork.SendHttp (mRt, "action", "&key=j6&a=" + shopgift.id, 0);
                        }, null);
                    }
                }, null, 2, 1, 0f, 0f, 10, shopgift);

            } else if (menuIndex == 2) {
                //响应选中的商品
                RDShopGem shopgem = gemList[productIndex];
                // Gem items with typeId 3 (drawn with the chest texture in GetShopProduct) send 1
                // as the last SendHttp argument; all others send 0.
                int actionCode = 0;

                if (shopgem.typeId == 3) {
                    actionCode = 1;
                }

                UWinTool.ShowShopGem (mShopMain, () => {
                    // The balance is checked before btime, so a player short of gems sees the
                    // payment alert even when the item is also time-blocked.
                    if (cub != null && cub.g < shopgem.itemPrice) {

                        //提示货币不足
                        UWinTool.ShowSubmitAlert (mShopMain, Lang.inst ().Get (2, 103), 10, () => {
                            TheSDK.instance.GamedreamerPayAction ();
                        }, null, 5, false, true);
                        return;
                    }

                    // A positive btime (the countdown drawn on the card) blocks the purchase with
                    // a prompt.
                    if (shopgem.btime > 0) {
                        //提示不能购买
                        UWinTool.ShowTextPrompt (mShopMain, Lang.inst ().Get (2, 102), 10, 0f);
                        return;
                    } else {
                        UWinTool.SaleSurePanel (mShopMain, shopgem.itemPrice, Cf.ItemKindEnum.Gem, 2, 10, () => { //确定购买发送登录物品消息
                            RgNetwork.SendHttp (mRt, "action", "&key=j5&a=" + shopgem.id, actionCode);
                        }, null);
                    }
                }, null, 2, 1, 0f, 0f, 10, shopgem);
            }
        }

        /// <summary>
        /// Builds one gem-shop card at (x, y) under parent. Its background carries the click and
        /// the horizontal drag. The card shows a name, an icon chosen by typeId, the price, and
        /// optional lock, limit, countdown and buy-count texts.
        /// </summary>
        private RgContainer GetShopProduct (RDShopGem product, RgContainer parent, float x = 0, float y = 0, int depth = 1, int index = 0) {
            RgContainer item = RgCreator.CreateContainer (parent, "mItem", x, y, depth);
            RgTexture itemBg = RgCreator.CreateTexture (item, TexPath.panelTexturePath, "tItemBg", 0, 0, 1);
            UIEventListener li = itemBg.GetEventLis (false);
            li.parameter = index + string.Empty;
            li.onClick += SelectProduct;
            itemBg.GetCollider ();
            // Drags on the card go to the transform two levels above parent, so the card scrolls
            // the list and does not block it.
            itemBg.SetDragScroll (parent.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);

            string itemName = product.typeName;

            string imgAtlasPath = AtlasPath.baseAtlasPath;
            string imgName = string.Empty;
            float imgScale = 1f;
            float imgOffsetX = 0;
            bool isIconItem = true;
            if (Cf.IS_DEBUG_LOG) {
                UtilG.Log ("product.typeId===============" + product.typeId);
            }
            // typeId 1 and 2 use base-atlas sprites, 3 uses the closed-chest texture at 0.2 scale
            // shifted 7 right, 4 uses an IconItem sprite; any other typeId leaves imgName empty.
            if (product.typeId == 1) {
                imgName = "physical_icon";
            } else if (product.typeId == 2) {
                imgName = "pvp_icon";
            } else if (product.typeId == 3) {
                isIconItem = false;
                imgAtlasPath = BaoXiangEffectPath.baoxiangCloseAtlasPath;
                imgName = BaoXiangEffectPath.baoxiangClose;
                imgScale = 0.2f;
                imgOffsetX = 7f;
            } else if (product.typeId == 4) {
                imgAtlasPath = "externalNGUI/Atlas/IconItem/IconItem";
                imgName = "icon_award_40010";
            }
            //名称
            RgLabel itemText = RgCreator.CreateText (item, string.Empty, 0, 136, 22, 21, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
            itemText.SetMaxWidth (160);

            itemText.Text = itemName;
            itemText.SetOutline (0x442915FFu, 1f, 1f);

            // Only the chest case is a texture; it needs SetWHScale, while the sprite path uses
            // SetScale with the default 1.
            if (!isIconItem) {
                RgTexture itemIcon = RgCreator.CreateTexture (item, imgAtlasPath, imgName, 0 + imgOffsetX, 15, 2, UIWidget.Pivot.Center);
                itemIcon.SetWHScale (imgScale);
                Debug.Log(imgName + "=====================" + imgScale);
            } else {
                RgSprite itemIcon = RgCreator.CreateSprite (item, imgAtlasPath, imgName, 0, 15, 2, UIWidget.Pivot.Center, 0);
                itemIcon.SetScale (imgScale);
            }

            // Fixed at 2, so gem cards always take the gem_icon branch; in this chain 4 means no
            // icon and a "$" prefix on the price.
            int _typeId2 = 2;
            string _moneyImg = string.Empty;
            if (_typeId2 == 1) {
                _moneyImg = "gold_icon";
            } else if (_typeId2 == 2) {
                _moneyImg = "gem_icon";
            } else if (_typeId2 == 3) {
                _moneyImg = "start_icon";
            } else if (_typeId2 == 4) {
                _moneyImg = "$";
            }

            if (!"$".Equals (_moneyImg)) {
                //货币图标
                RgSprite itemMIcon = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, _moneyImg, -30, -124, 3);
                itemMIcon.SetWHScale (0.5f);
                //货币价格
                RgLabel itemMtext = RgCreator.CreateText (item, FontPath.num, string.Empty, 15, -124, 23, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                itemMtext.SetMaxLines (1);
                itemMtext.SetMaxWidth (140);
                itemMtext.SetOutline (0x442915FFu, 1f, 1f);

                itemMtext.Text = GetNumString (product.itemPrice + string.Empty);
            } else {

                //货币价格
                RgLabel itemMtext = RgCreator.CreateText (item, FontPath.num, string.Empty, 0, -124, 23, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                itemMtext.SetMaxLines (1);
                itemMtext.SetMaxWidth (140);
                itemMtext.SetOutline (0x442915FFu, 1f, 1f);

                itemMtext.Text = "$" + GetNumString (product.itemPrice + string.Empty);
            }
            //判断是否已经购买
            if (product.locked) {

                RgSprite itemLockIcon = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, ImgName.lock_1, 0f, 15f, 4);
            }
            //显示购买上限
            if (!String.IsNullOrEmpty (product.limit)) {
                // limit is "a,b" and both parts must parse as ints. The text is Lang(2, 96, a, b),
                // but when a is 1 it is replaced by Lang(2, 98, b).
                string[] limit = product.limit.Split (',');
                int _a = int.Parse (limit[0]);
                int _b = int.Parse (limit[1]);
                RgLabel tMaxBuyText = RgCreator.CreateText (item, Lang.inst ().Get (2, 96, _a, _b), 0, 78f);
                tMaxBuyText.SetColor (0xFFA400FFu);
                if (_a == 1) {
                    tMaxBuyText.Text = Lang.inst ().Get (2, 98, _b);
                }
            }
            //购买倒计时
            float t = product.btime / 86400f;
            if (t <= 0) {
            } else if (t < 1) {
                RgLabel text = RgCreator.CreateText (item, Lang.inst ().Get (2, 99), 0f, -58f);
                text.SetColor (0xFFA400FFu);
                UtilUI.CountDown (item, product.btime, text);
            } else {
                t = (int) t;
                RgLabel text = RgCreator.CreateText (item, Lang.inst ().Get (2, 101), 0f, -58f);
                text.SetColor (0xFFA400FFu);
            }

            //购买次数限制
            if (!string.IsNullOrEmpty (product.buy)) {
                RgLabel buyText = RgCreator.CreateText (item, FontPath.num, product.buy, 0, -35, 5);
                buyText.SetColor (0xFF6400FFu);
            }
            return item;
        }

        /// <summary>
        /// Builds one gift-shop card. It has the same click and drag wiring as the gem card, but
        /// its icon sprite gets an empty atlas path and name, and there are no lock, limit or
        /// countdown texts.
        /// </summary>
        private RgContainer GetShopProduct (RDShopGift product, RgContainer parent, float x = 0, float y = 0, int depth = 1, int index = 0) {
            RgContainer item = RgCreator.CreateContainer (parent, "mItem", x, y, depth);
            RgTexture itemBg = RgCreator.CreateTexture (item, TexPath.panelTexturePath, "tItemBg", 0, 0, 1);
            UIEventListener li = itemBg.GetEventLis (false);
            li.parameter = index + string.Empty;
            li.onClick += SelectProduct;
            itemBg.GetCollider ();
            itemBg.SetDragScroll (parent.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);

            //名称
            string itemName = product.itemName;
            string iconPath = string.Empty;
            string iconName = string.Empty;

            RgLabel itemText = RgCreator.CreateText (item, string.Empty, 0, 136, 22, 21, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
            itemText.SetMaxWidth (160);

            itemText.Text = itemName;
            itemText.SetOutline (0x442915FFu, 1f, 1f);

            RgSprite itemIcon = RgCreator.CreateSprite (item, iconPath, iconName, 0, 15, 2, UIWidget.Pivot.Center, 0);
            // Fixed at 2, so gift cards always show gem_icon, here at x -75, beside the price.
            int _typeId2 = 2;
            string _moneyImg = string.Empty;
            if (_typeId2 == 1) {
                _moneyImg = "gold_icon";
            } else if (_typeId2 == 2) {
                _moneyImg = "gem_icon";
            } else if (_typeId2 == 3) {
                _moneyImg = "start_icon";
            } else if (_typeId2 == 4) {
                _moneyImg = "$";
            }

            if (!"$".Equals (_moneyImg)) {
                //货币图标
                RgSprite itemMIcon = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, _moneyImg, -75, -124, 3);
                RgLabel itemMtext = RgCreator.CreateText (item, FontPath.num, string.Empty, 15, -124, 23, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                itemMIcon.SetWHScale (0.5f);
                itemMtext.SetMaxLines (1);
                itemMtext.SetMaxWidth (140);

                //货币价格
                itemMtext.SetOutline (0x442915FFu, 1f, 1f);

                itemMtext.Text = GetNumString (product.itemPrice + string.Empty);
            } else {
                RgLabel itemMtext = RgCreator.CreateText (item, FontPath.num, string.Empty, 0, -124, 23, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                itemMtext.SetMaxLines (1);
                itemMtext.SetMaxWidth (140);

                //货币价格
                itemMtext.SetOutline (0x442915FFu, 1f, 1f);

                itemMtext.Text = "$" + GetNumString (product.itemPrice + string.Empty);
            }
            return item;
        }

        /// <summary>
        /// Builds one honor-shop card. A card with leftcnt 0 gets a lock icon, no click listener
        /// and a countdown that asks for a fresh honor list when it ends. Name and icon come from
        /// item, michaelunit or santanunit according to kind.
        /// </summary>
        private RgContainer GetShopProduct (RDHonorShop product, RgContainer parent, float x = 0, float y = 0, int depth = 1, int index = 0) {
            RgContainer item = RgCreator.CreateContainer (parent, "mItem", x, y, depth);
            RgTexture itemBg = RgCreator.CreateTexture (item, TexPath.panelTexturePath, "tItemBg", 0, 0, 1);
            // Only cards with stock left receive the SelectProduct click; the collider and drag
            // below are still added, so a locked card still scrolls the list.
            if (product.leftcnt == 0) {
                RgSprite itemLockIcon = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, ImgName.lock_1, 0f, 15f, 4);
            } else {
                UIEventListener li = itemBg.GetEventLis (false);
                li.parameter = index + string.Empty;
                li.onClick += SelectProduct;
            }
            itemBg.GetCollider ();
            itemBg.SetDragScroll (parent.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);

            string itemName = string.Empty;
            string iconPath = string.Empty;
            string iconName = string.Empty;
            // Each kind's helper returns a pair whose Key is the icon name and Value the atlas or
            // texture path. Kinds other than 1-3 leave both empty.
            if (product.kind == 1) {
                itemName = product.item.name;
                KeyValuePair<string, string> tKeyValue1 = UtilItem.GetShopItemIconInfo (product.item);
                iconPath = tKeyValue1.Value;
                iconName = tKeyValue1.Key;
            } else if (product.kind == 2) {
                itemName = product.michaelunit.name;
                KeyValuePair<string, string> tKeyValue1 = UtilItem.GetUnitOrigInfo (product.michaelunit);
                iconPath = tKeyValue1.Value;
                iconName = tKeyValue1.Key;
            } else if (product.kind == 3) {
                itemName = product.santanunit.name;
                KeyValuePair<string, string> tKeyValue1 = UtilItem.GetUnitOrigInfo (product.santanunit);
                iconPath = tKeyValue1.Value;
                iconName = tKeyValue1.Key;
            }

            //名称
            RgLabel itemText = RgCreator.CreateText (item, string.Empty, 0, 136, 22, 21, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
            itemText.SetMaxWidth (160);
            itemText.Text = itemName;
            itemText.SetOutline (0x442915FFu, 1f, 1f);

            // Item icons are atlas sprites at y 15, while unit icons are textures at y 20 and
            // depth 1.
            if (product.kind == 1) {
                RgSprite itemIcon = RgCreator.CreateSprite (item, iconPath, iconName, 0, 15, 2, UIWidget.Pivot.Center, 0);
            } else if (product.kind == 2 || product.kind == 3) {
                RgTexture itemIcon = RgCreator.CreateTexture (item, iconPath, iconName, 0, 20, 1, UIWidget.Pivot.Center);
            }

            // Fixed at 3, so honor prices show start_icon, the same icon the currency bar uses for
            // aglory.
            int _typeId2 = 3;
            string _moneyImg = string.Empty;
            if (_typeId2 == 1) {
                _moneyImg = "gold_icon";
            } else if (_typeId2 == 2) {
                _moneyImg = "gem_icon";
            } else if (_typeId2 == 3) {
                _moneyImg = "start_icon";
            } else if (_typeId2 == 4) {
                _moneyImg = "$";
            }

            if (!"$".Equals (_moneyImg)) {
                //货币图标
                RgSprite itemMIcon = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, _moneyImg, -75, -124, 3);
                itemMIcon.SetWHScale (0.5f);
                //货币价格
                RgLabel itemMtext = RgCreator.CreateText (item, FontPath.num, string.Empty, 15, -124, 23, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                itemMtext.SetMaxLines (1);
                itemMtext.SetMaxWidth (140);
                itemMtext.SetOutline (0x442915FFu, 1f, 1f);

                itemMtext.Text = GetNumString (product.price + string.Empty);
            } else {
                //货币价格
                RgLabel itemMtext = RgCreator.CreateText (item, FontPath.num, string.Empty, 0, -124, 23, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                itemMtext.SetMaxLines (1);
                itemMtext.SetMaxWidth (140);
                itemMtext.SetOutline (0x442915FFu, 1f, 1f);

                itemMtext.Text = "$" + GetNumString (product.price + string.Empty);
            }
            //限购次数
            if (product.leftcnt == 0) {
                RgLabel _remain = RgCreator.CreateText (item, FontPath.num, string.Empty, 0, 71, 23, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFFu);
                _remain.SetMaxLines (1);
                _remain.SetMaxWidth (180);
                _remain.SetOutline (0x442915FFu, 1f, 1f);

                // When the countdown reaches zero, the "honorshop" request is sent again; its
                // response goes through ShopHounorDataFinish, which rebuilds the cards with the
                // new leftcnt values.
                UtilUI.CountDown (item, product.btime, _remain, () => {
                    RgNetwork.SendHttp (mRt, "honorshop", string.Empty, 0);
                }, true);
            }
            return item;
        }

        /// <summary>
        /// Rebuilds the product area for menuIndex. It saves the old mask's position, destroys the
        /// old container, creates a new container with a 894x330 mask at (0, -20) and restores the
        /// saved position if one was recorded.
        /// </summary>
        private void LoadPruduct () {
            if (productContainer != null) {
                productContainer = UtilG.Destory<RgContainer> (productContainer);
            }

            if (productMask != null) {
                // productMask still points at the mask of the container destroyed just above; only
                // its position is read here. ChangeMenu sets it to null so that no position is
                // saved.
                pos1 = productMask.tf.position;
            }

            int startX = -330;
            productContainer = RgCreator.CreateContainer (mShopMain, "productContainer", 0f, 0f, 3);
            productMask = UtilUI.CreateMask (productContainer, new Vector3 (0, -20, 0), new Vector4 (0, 0, 894, 330));

            if (!pos1.Equals (Vector3.zero)) {
                productMask.tf.position = pos1;
            }
            if (menuIndex == 0) {
                //创建猎人商店
                for (int i = 0, ti = shopHonorList.Count; i < ti; i++) {
                    productMask.RegisterFrameDelay ((object[] _params) => {
                        // The index comes in through the params array instead of the lambda
                        // reading i, because all closures share the one for-loop variable, which
                        // would equal the count by the time they run.
                        int _ti = (int) _params[0];
                        this.GetShopProduct (shopHonorList[_ti], productMask, startX + 251 * _ti, 0, 1, _ti);
                    }, i, i);
                }
            } else if (menuIndex == 1) {
                //创建礼品商店
                for (int i = 0, ti = giftList.Count; i < ti; i++) {
                    productMask.RegisterFrameDelay ((object[] _params) => {
                        int _ti = (int) _params[0];
                        this.GetShopProduct (giftList[_ti], productMask, startX + 251 * _ti, 0, 1, _ti);
                    }, i, i);
                }
            } else if (menuIndex == 2) {
                for (int i = 0, ti = gemList.Count; i < ti; i++) {
                    productMask.RegisterFrameDelay ((object[] _params) => {
                        int _ti = (int) _params[0];
                        this.GetShopProduct (gemList[_ti], productMask, startX + 251 * _ti, 0, 1, _ti);
                    }, i, i);
                }
            }
        }

        //获取一个物品
        private RgContainer GetMoney (Dictionary<string, string> dict, RgContainer parent, float x = 0, float y = 0, int depth = 1) {
            RgContainer item = RgCreator.CreateContainer (parent, "mItem", x, y, depth);

            //物体本身
            RgSprite itemBg = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, ImgName.status_bg, 0, 15, 1);
            //物体
            RgSprite itemIcon = RgCreator.CreateSprite (item, AtlasPath.baseAtlasPath, dict["icon"], -66, 15, 2);
            //包含HP的图标
            RgLabel itemText = RgCreator.CreateText (item, FontPath.num, string.Empty, 57, 15, 23, 20, UIWidget.Pivot.Right, 0, 0xFAECBBFFu);
            itemText.SetMaxLines (1);
            itemText.SetMaxWidth (105);
            itemText.SetOutline (0x442915FFu, 1f, 1f);

            if ("0".Equals (dict["max"])) {
                itemText.Text = dict["value"];
            } else {
                itemText.Text = dict["value"] + "/" + dict["max"];
            }
            return item;
        }

        //更新钱包信息
        public void AddMoneyMessage () {
            if (honorText != null) {
                UtilUI.NumScroll (honorText, honorNum, Dt.inst.dCub.aglory, Cf.ItemKindEnum.Honor);
            } else {
                honorText = UtilIcon.GetResourceIcon (mShopMain, -375, -217, 4, Cf.ItemKindEnum.Honor);
            }

            if (pkText != null) {
                // pp and p must be "current/total" strings; a value without '/' or with
                // non-numeric parts throws here. The result is rebuilt as "cur/total".
                string[] countStr = Dt.inst.dCub.pp.Split ('/');
                int curCount = int.Parse (countStr[0]);
                int totalCount = int.Parse (countStr[1]);
                pkText.Text = curCount + "/" + totalCount;
            } else {
                pkText = UtilIcon.GetResourceIcon (mShopMain, -189, -217, 4, Cf.ItemKindEnum.PVPPower);
            }
            if (powerText != null) {
                string[] countStr = Dt.inst.dCub.p.Split ('/');
                int curCount = int.Parse (countStr[0]);
                int totalCount = int.Parse (countStr[1]);
                powerText.Text = curCount + "/" + totalCount;
            } else {
                powerText = UtilIcon.GetResourceIcon (mShopMain, -3, -217, 4, Cf.ItemKindEnum.Power);
            }

            if (gemText != null) {
                UtilUI.NumScroll (gemText, gemNum, Dt.inst.dCub.g, Cf.ItemKindEnum.Gem);
                Debug.Log ("gemText = " + gemText.Text + ", gemNum = " + gemNum + ", Dt.inst.dCub.g = " + Dt.inst.dCub.g);
            } else {
                gemText = UtilIcon.GetResourceIcon (mShopMain, 369, -217, 4, Cf.ItemKindEnum.Gem);
            }

            if (goldText != null) {
                UtilUI.NumScroll (goldText, goldNum, Dt.inst.dCub.s, Cf.ItemKindEnum.Gold);
            } else {
                goldText = UtilIcon.GetResourceIcon (mShopMain, 183, -217, 4, Cf.ItemKindEnum.Gold);
            }

            // Recorded after the labels are updated, so the next NumScroll starts from the values
            // shown now.
            goldNum = Dt.inst.dCub.s;
            gemNum = Dt.inst.dCub.g;
            honorNum = Dt.inst.dCub.aglory;
        }

        /// <summary>
        /// Gem-only version of AddMoneyMessage: it animates or creates the gem label and records
        /// the new gem count.
        /// </summary>
        public void UpdateGem () {
            if (gemText != null) {
                UtilUI.NumScroll (gemText, gemNum, Dt.inst.dCub.g, Cf.ItemKindEnum.Gem);
                Debug.Log ("gemText = " + gemText.Text + ", gemNum = " + gemNum + ", Dt.inst.dCub.g = " + Dt.inst.dCub.g);
            } else {
                gemText = UtilIcon.GetResourceIcon (mShopMain, 369, -217, 4, Cf.ItemKindEnum.Gem);
            }

            gemNum = Dt.inst.dCub.g;
        }

        //载入货币
        private void LoadMoney () {
            if (moneyContainer != null) {
                UtilG.Destory<RgContainer> (moneyContainer);
            }
            int startX = -375;

            moneyContainer = RgCreator.CreateContainer (mShopMain, "moneyContainer", 0f, 0f, 3);

            for (int i = 0; i < moneyList.Count; i++) {
                RgContainer shopMoney = GetMoney (moneyList[i], moneyContainer, startX + i * 186, -217f, 1);
            }
        }

        //添加常驻的控件 游戏 宝石 功名
        private void AddStatic () {
            // The honor list is requested first; its response runs ShopHounorDataFinish, which
            // draws the menu and cards, so AddStatic itself draws neither.
            RgNetwork.SendHttp (mRt, "honorshop", string.Empty, 0);

            // Seeds the NumScroll start values with the current balances, so the first update
            // animates from them.
            goldNum = Dt.inst.dCub.s;
            gemNum = Dt.inst.dCub.g;
            honorNum = Dt.inst.dCub.aglory;

            // bgContainer (depth 1) and mShopMain (depth 2) are direct children of the window; the
            // child containers below use depth 3 inside mShopMain.
            bgContainer = RgCreator.CreateContainer (this, "bgContainer", 0f, 0f, 1);
            mShopMain = RgCreator.CreateContainer (this, "mShopMain", 0f, 0f, 2);

            titleContainer = RgCreator.CreateContainer (mShopMain, "titleContainer", 0f, 0f, 3);

            menuContainer = RgCreator.CreateContainer (mShopMain, "menuContainer", 0f, 0f, 3);
            productContainer = RgCreator.CreateContainer (mShopMain, "productContainer", 0f, 0f, 3);
            moneyContainer = RgCreator.CreateContainer (mShopMain, "moneyContainer", 0f, 0f, 3);
            LoadBG ();
            LoadTitle ();
            // The first AddMoneyMessage call finds the labels null and only creates them.
            AddMoneyMessage ();
        }
        /// <summary>
        /// Plays the exit effect on mShopMain first. Only after it finishes does it close the base
        /// window, remove the background and the shop, and call UpdateInitial(false).
        /// </summary>
        public override void CloseWin (GameObject _go) {
            UtilUI.SetWinNewEffect3 (mShopMain, () => {
                base.CloseWin (_go);
                mRt.RemoveUBg ();
                mRt.RemoveShop ();
                mRt.UpdateInitial (false);

                // The home info and menu are refreshed only when mRt.uWorldMap is null.
                if (mRt.uWorldMap == null) {
                    mRt.UpdateHomeInfo ();
                    mRt.UpdateHomeMenu ();
                }
            });
        }
    }
}
