/*
 * Builds and runs a shop window: a scrolling list of runes, units and items for sale, then locked
 * slots, plus a refresh button with a countdown and gold and gem counters. AddStatic builds the
 * frame, sends the "magicshop" request and draws the list from the product and unlock lists
 * already held. MagicShopDataFinish copies fresh lists, time and player data from Dt.inst, then
 * redraws the timer, the list and the money counters. Each row's background stores its list index
 * as a click parameter. SelectProduct uses that index both to light the matching entry in fgList
 * and to pick a product or unlock entry. Purchases, unlocks and refreshes check the player's s
 * (gold) or g (gems) balance on cub, then send an "action" request with a key and, for purchases,
 * the product's i.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{

    /// <summary>
    /// The shop containers are destroyed and recreated on each reload. A reference kept to a child
    /// from an earlier build therefore points to a destroyed object.
    /// </summary>
    public class UWinMagicShop : UWin
    {
        public UMain mRt;

        RgContainer mCont;
        RgContainer mMagicShopMain;
        RgContainer bgContainer;
        RgContainer shopContainer;
        RgContainer shopMaskContainer;
        RgContainer timeMaskContainer;
        RgContainer alertContainer;

        /// <summary>
        /// Player data whose s and g balances the purchase, unlock and refresh checks compare
        /// against.
        /// </summary>
        MCub cub;

        /// <summary>
        /// Index of the last clicked row, -1 until a row is clicked. Values below the product count
        /// select a product; higher values select an unlock slot.
        /// </summary>
        private int productIndex = -1;
        /// <summary>
        /// Highlight textures, one per row in row order, so fgList[i] belongs to the row whose
        /// click parameter is i.
        /// </summary>
        private List<RgTexture> fgList =new List<RgTexture>();

        /// <summary>
        /// Products come first in the scrolling list, then unlock entries. Row i past the product
        /// count maps to unlockList[i - magicProductList.Count].
        /// </summary>
        public List<RDMagicProduct> magicProductList = new List<RDMagicProduct>();

        public List<RDUnlock> unlockList = new List<RDUnlock>();

        //mask
        RgContainer productMask;

        //time
        public int time = 3600;

        /// <summary>
        /// Container holding only the countdown label, so the countdown can be thrown away and
        /// restarted on each data refresh.
        /// </summary>
        RgContainer mTimeCont;
        RgLabel mTimeLabel;

        /// <summary>
        /// Last saved world position of productMask. Vector3.zero means nothing was saved, so a new
        /// mask stays where it was created.
        /// </summary>
        Vector3 pos1 = Vector3.zero;

        //creat big bg
        RgContainer mBgCont;

        //moneyLabel
        RgLabel moneyLabel;
        RgLabel mGoldText;
        RgLabel mGemText;
        /// <summary>
        /// Last balances shown by the counters. AddMoneyMessage scrolls from these to the current
        /// values and then overwrites them.
        /// </summary>
        private int goldNum;
        private int gemNum;

        /// <summary>
        /// Builds the window first. The opening effect runs only if AddStatic produced mCont with a
        /// transform.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();

            if (mCont != null && mCont.tf != null)
            {
                UtilUI.SetWinNewEffect2(mCont);
            }
        }


        /// <summary>
        /// Takes the current player data and sends the "magicshop" request with no extra
        /// parameters. The list is drawn right after this from whatever the fields already hold.
        /// </summary>
        private void LoadData()
        {
            this.cub = Dt.inst.dCub;
            RgNetwork.SendHttp(mRt, "magicshop", string.Empty);
        }

        /// <summary>
        /// time is copied whenever dMagicShop exists. Each list is replaced only when the new one
        /// is non-null, so a missing list keeps its earlier contents. A non-null, non-empty stat is
        /// shown as a text prompt over the main container after the redraw.
        /// </summary>
        public void MagicShopDataFinish(string stat)
        {
            UWinTool.DestoryAlertContainer();

            if (Dt.inst.dMagicShop != null)
            {
                this.time = Dt.inst.dMagicShop.time;
                if (Dt.inst.dMagicShop.magicProductList != null)
                {
                    this.magicProductList = Dt.inst.dMagicShop.magicProductList;
                }
                if (Dt.inst.dMagicShop.unlockList != null)
                {
                    this.unlockList = Dt.inst.dMagicShop.unlockList;
                }
            }
            if(Dt.inst.dCub != null)
            {
                this.cub = Dt.inst.dCub;
            }

            // The timer and price label go into shopContainer first. The list is then rebuilt at
            // its saved scroll position, and the counters animate to the balances now in
            // Dt.inst.dCub.
            this.UpdatePanelText();
            LoadShopMask();
            AddMoneyMessage();

            if(stat != null && !string.Empty.Equals(stat))
            {
                UWinTool.ShowTextPrompt(mMagicShopMain, stat);
            }
        }

        /// <summary>
        /// Creates the side painting through UWinTool and slides it in. The -1000 and 0.35 mirror
        /// the slide-out in CloseWin.
        /// </summary>
        private void LoadBG()
        {
            mBgCont=UWinTool.CreatPetPainted(this, -1000f, -86, 5, 8, 2, true);

            UtilUI.ContLeftShowEffect(mBgCont,-323f,0.35f);
        }

        //money
        public void AddMoneyMessage() {

            // The first call creates the gem and gold icons in bgContainer; later calls animate
            // the existing labels from gemNum/goldNum to the current dCub values. For example,
            // goldNum 500 and dCub.s 300 scroll the gold label from 500 down to 300, and goldNum
            // becomes 300.
            if (mGemText == null)
            {
                //gem
                mGemText = UtilIcon.GetResourceIcon(bgContainer, -75f, 251f, 4, Cf.ItemKindEnum.Gem);
            }
            else
            {
                UtilUI.NumScroll(mGemText, this.gemNum, Dt.inst.dCub.g, Cf.ItemKindEnum.Gem);
            }

            if (mGoldText == null)
            {
                //sliver
                mGoldText = UtilIcon.GetResourceIcon(bgContainer, -75f, 293f, 4, Cf.ItemKindEnum.Gold);
            }
            else
            {
                UtilUI.NumScroll(mGoldText,goldNum,Dt.inst.dCub.s,Cf.ItemKindEnum.Gold);
            }

            // Stored after the scroll so the next call starts from what is now displayed.
            this.goldNum = Dt.inst.dCub.s;
            this.gemNum = Dt.inst.dCub.g;
        }

        /// <summary>
        /// Rebuilds the fixed shop frame: background, title, close button, and the refresh button
        /// with its gem icon and captions. An existing shopContainer is destroyed first, so the
        /// timer, price label, list and alert containers parented to it go too and must be rebuilt
        /// afterwards.
        /// </summary>
        private void LoadShop()
        {
            if (shopContainer != null)
            {
                UtilG.Destory(shopContainer);
            }


            // Recreated under mMagicShopMain. UpdatePanelText, LoadShopMask and the detail and
            // alert code all parent into this container.
            shopContainer = RgCreator.CreateContainer(mMagicShopMain, "shopContainer", 0, 0);

            //bgdi
            RgSprite sprBg = RgCreator.CreateSprite(
                shopContainer,
                "externalNGUI/Atlas/Base/Base",
                "panel_bg_7",
                240, -5, 1);
            sprBg.SetStyle(UIBasicSprite.Type.Sliced);
            sprBg.SetWH(464, 626);
            sprBg.GetCollider();


            RgCreator.CreateSprite(
                shopContainer, 
                "externalNGUI/Atlas/Base/Base",
                "panel_name_bg",
                240,
                295, 4);

            RgSprite w_sprBg = RgCreator.CreateSprite(
               shopContainer,
               "externalNGUI/Atlas/Base/Base",
               "panel_box_2",
               240,
               -47, 6);

            w_sprBg.SetStyle(UIBasicSprite.Type.Sliced);
            w_sprBg.SetWH(428, 493);

            RgCreator.CreateSprite(
                shopContainer, 
                "externalNGUI/Atlas/Text/Text",
                "jujiuwu",
                240,
                298, 7);

            //close
            RgSprite sprClose = RgCreator.CreateSprite(
                shopContainer, 
                "externalNGUI/Atlas/Base/Base",
                "close_btn",
                425,
                288, 5);
            // The close button goes through CloseWin so the exit animations play before the window
            // is removed.
            UIEventListener l = sprClose.GetEventLis(true, true);
            l.onClick += this.CloseWin;

            //flag
            RgSprite sprFlag = RgCreator.CreateSprite(
                shopContainer,
                "externalNGUI/Atlas/Base/Base", 
                "flag_17",
                50,
                230, 2);

            RgSprite sprRefresh = RgCreator.CreateSprite(
                shopContainer, 
                "externalNGUI/Atlas/Base/Base", 
                "panel_bg_4",
                366,
                230, 3);

            sprRefresh.SetStyle(UIBasicSprite.Type.Sliced);
            sprRefresh.SetWH(176, 44);

            // The whole refresh background acts as the button. ReloadProduct decides between a
            // top-up prompt and a paid refresh.
            UIEventListener l2 = sprRefresh.GetEventLis(false, true);
            l2.onClick += this.ReloadProduct;

            RgSprite refreshMoney = RgCreator.CreateSprite(
                shopContainer, 
                "externalNGUI/Atlas/Base/Base", 
                "gem_icon",
                326,
                230, 4);

            refreshMoney.SetWHScale(0.57f);

            RgCreator.CreateText(
                shopContainer, 
                Lang.inst().Get(2,318), 
                418,
                230, 7, 25, UIWidget.Pivot.Center);

            RgCreator.CreateText(
                shopContainer, 
                Lang.inst().Get(2, 311), 
                80, 240, 24, 20, UIWidget.Pivot.Left);
        }


        /// <summary>
        /// Recreates the countdown and the refresh price label. The old timer container is removed
        /// only when a label was built before, so the first call just creates one. The countdown
        /// starts from time.
        /// </summary>
        private void UpdatePanelText()
        {
            //time
            if(this.mTimeLabel!=null)
            {
                UtilG.Destory(this.mTimeCont);
            }

            this.mTimeCont=RgCreator.CreateContainer(this.shopContainer, "TimeContainer", 0f, 0f);
            this.mTimeLabel=RgCreator.CreateText(
                mTimeCont,
                "NGUI/Font/num",
                string.Empty,
                80f,
                215f,
                24,
                20,
                UIWidget.Pivot.Left
                );

            UtilUI.CountDown(
                mTimeCont,
                this.time,
                mTimeLabel,
                ()=>{
                    // Sends the same request as a confirmed paid refresh in ReloadProduct.
                    RgNetwork.SendHttp(this.mRt, "action", "&key=j3");
                },
                true
                );

            //money
            this.moneyLabel = UtilG.Destory(moneyLabel);


            // Shows dMagicShop.g, the gem price that ReloadProduct checks and charges for a
            // refresh.
            this.moneyLabel = RgCreator.CreateText(
                shopContainer,
                "NGUI/Font/num",
                string.Empty,
                363f,
                228f,
                24,
                19,
                UIWidget.Pivot.Left);

            // Appending string.Empty turns the number into text; 50 becomes "50".
            this.moneyLabel.Text = Dt.inst.dMagicShop.g + string.Empty;
           
            moneyLabel.SetMaxLines(1);
            moneyLabel.SetMaxWidth(100);
            moneyLabel.SetOutline(255u, 1f, 1f);
        }


        /// <summary>
        /// When cub is known and cub.g is below the refresh price, shows an alert whose confirm
        /// action starts the SDK payment flow, then returns. Otherwise a confirmation panel shows
        /// the gem price, and confirming sends "&amp;key=j3". If cub is null the balance check is
        /// skipped and the confirmation appears directly.
        /// </summary>
        private void ReloadProduct(GameObject _go)
        {

            if (this.cub != null && this.cub.g < Dt.inst.dMagicShop.g) {
                
                string proStr = Lang.inst().Get(2, 103);

                UWinTool.ShowSubmitAlert(this.shopContainer, proStr , 10, () => { TheSDK.instance.ZalvaliaPayAction(); }, null, 5, false, true);
                return;
            }

            string content = Lang.inst().Get(2, 312); 

            UWinTool.SaleSurePanel(
                this.shopContainer,
                    Dt.inst.dMagicShop.g,
                    Cf.ItemKindEnum.Gem,
                    4,
                    11,
                    () => { RgNetwork.SendHttp(mRt, "action", "&key=j3"); }, 
                    null);
        }


        /// <summary>
        /// Handles a row click using the index string that GetProduct stored on the row's listener.
        /// A product not yet bought (flag other than 1) opens a detail view for its kind: 1 rune, 2
        /// unit, 3 item. Each kind needs its detail object to be non-null. An index past the
        /// products is an unlock slot.
        /// </summary>
        private void SelectProduct(GameObject _go)
        {
            string product = (string)RgView.GetListener(_go).parameter;
            // int.Parse succeeds because GetProduct writes the value as index + string.Empty.
            this.productIndex = int.Parse(product);

            // Only product rows change the highlight; unlock rows leave the previous one lit.
            if(this.magicProductList.Count>this.productIndex){

                //show fg and the buy button
                for(int i =0;i<this.fgList.Count;i++){
                    this.fgList[i].active = false;
                }
                this.fgList[this.productIndex].active = true;

                // The callbacks below capture this object, so a confirmation acts on this product
                // even if the lists are replaced before it is pressed.
                RDMagicProduct magicProduct = this.magicProductList[this.productIndex];

                //已购买
                if(magicProduct.flag==1){
                }
                else if (magicProduct.kind == 1 && magicProduct.rdcrb != null)
                {
                    
                    //显示该符文
                    if (this.alertContainer != null)
                    {
                        UtilG.Destory(this.alertContainer);
                    }
                    // Only one detail view exists at a time: the previous alertContainer is
                    // destroyed and a new one is made at depth 10 above the list.
                    this.alertContainer = RgCreator.CreateContainer(this.shopContainer, "alertContainer", 0f, 0f, 10);


                    UWinTool.ShowRune(
                        this.alertContainer,
                        () => {
                            
                            // ctype 1 compares cub.s and uses the Lang (1,2) text; any other ctype
                            // compares cub.g and uses (1,1). costsilver is the price in either
                            // currency. Example: ctype 2, costsilver 80 and cub.g 50 gives the
                            // shortage alert instead of the confirmation.
                            string costeType = string.Empty;
                            int money = 0;
                            if(magicProduct.ctype == 1)
                            {
                                costeType = Lang.inst().Get(1, 2);
                                money = this.cub.s;
                            }
                            else
                            {
                                costeType = Lang.inst().Get(1, 1);
                                money = this.cub.g;
                            }
                            if (this.cub != null && money < magicProduct.costsilver)
                            {
                                UWinTool.ShowSubmitAlert(this.shopContainer, costeType + Lang.inst().Get(2, 313), 11, null, null, 1, false, true);

                            }
                            else
                            {
                                UtilG.Log(magicProduct.costsilver + "=================" + costeType);
                                // Confirming sends "&key=j1" with a set to the product's i; i 7
                                // gives "&key=j1&a=7".
                                UWinTool.SaleSurePanel(
                                    this.shopContainer,
                                    magicProduct.costsilver,
                                    GetBuyType(magicProduct.ctype),
                                    2,
                                    10,
                                    () => { RgNetwork.SendHttp(this.mRt, "action", "&key=j1" + "&a=" + magicProduct.i); }, 
                                    null);
                            }

                            
                        }, 
                        null,
                        2,
                        2,
                        -225f,
                        24f,
                        10,
                        magicProduct.rdcrb);
                }
                else if (magicProduct.kind == 2 && magicProduct.rdccb != null)
                {
                    //显示该英雄
                    if (this.alertContainer != null)
                    {
                        UtilG.Destory(this.alertContainer);
                    }
                    this.alertContainer = RgCreator.CreateContainer(this.shopContainer, "alertContainer", 0f, 0f, 10);


                    // The unit's base data picks the card: Material units get a material card, all
                    // others a monster card. Both use the same buy logic.
                    RDUnit unitBase = RDUnit.GetBaseByKindId(magicProduct.rdccb.kindId);
                    if(unitBase.kindFunc == Cf.AtkOrDef.Material)
                    {
                        UWinTool.ShowMaterialCard(
                            this.alertContainer,
                            unitBase,
                            -225f,
                            24f,
                            10,
                            () => {

                                // Same currency check and purchase request as the rune branch.
                                string costeType = string.Empty;
                                int money = 0;
                                if (magicProduct.ctype == 1)
                                {
                                    costeType = Lang.inst().Get(1,2);
                                    money = this.cub.s;
                                }
                                else
                                {
                                    costeType = Lang.inst().Get(1, 1);
                                    money = this.cub.g;
                                }
                                if (this.cub != null && money < magicProduct.costsilver)
                                {
                                    UWinTool.ShowSubmitAlert(this.shopContainer, costeType + Lang.inst().Get(2, 313), 11, null, null, 1, false, true);

                                }
                                else
                                {
                                    UWinTool.SaleSurePanel(
                                        this.shopContainer,
                                        magicProduct.costsilver,
                                        this.GetBuyType(magicProduct.ctype),
                                        2,
                                        10,
                                        () => { RgNetwork.SendHttp(this.mRt, "action", "&key=j1" + "&a=" + magicProduct.i); }, 
                                        null);
                                }

                            }, 
                            null,
                            0f,
                            2,
                            2
                            );
                    }
                    else
                    {
                        UWinTool.ShowMonsterCard(
                            this.alertContainer,
                            () => { 

                                // Same currency check and purchase request as the rune branch.
                                string costeType = string.Empty;
                                int money = 0;
                                if (magicProduct.ctype == 1)
                                {
                                    costeType = Lang.inst().Get(1, 2);
                                    money = this.cub.s;
                                }
                                else
                                {
                                    costeType = Lang.inst().Get(1, 1);
                                    money = this.cub.g;
                                }
                                if (this.cub != null && money < magicProduct.costsilver)
                                {
                                    UWinTool.ShowSubmitAlert(this.shopContainer, costeType + Lang.inst().Get(2, 313), 11, null, null, 1, false, true);

                                }
                                else
                                {
                                    UWinTool.SaleSurePanel(
                                        this.shopContainer,
                                        magicProduct.costsilver,
                                        this.GetBuyType(magicProduct.ctype),
                                        2,
                                        10,
                                        () => { RgNetwork.SendHttp(this.mRt, "action", "&key=j1" + "&a=" + magicProduct.i); }, 
                                        null);
                                }

                            }, 
                            null,
                            2,
                            2,
                            -225f,
                            24f,
                            10,
                            unitBase
                            );
                    }
                }
                else if (magicProduct.kind == 3 && magicProduct.reelIconItem != null)
                {
                    //显示该物品
                    if (this.alertContainer != null)
                    {
                        UtilG.Destory(this.alertContainer);
                    }
                    this.alertContainer = RgCreator.CreateContainer(this.shopContainer, "alertContainer", 0f, 0f, 10);
                    UWinTool.ShowItem(
                        this.alertContainer,
                        () => {

                            // Same currency check and purchase request as the rune branch.
                            string costeType = string.Empty;
                            int money = 0;
                            if (magicProduct.ctype == 1)
                            {
                                costeType = Lang.inst().Get(1, 2);
                                money = this.cub.s;
                            }
                            else
                            {
                                costeType = Lang.inst().Get(1, 1);
                                money = this.cub.g;
                            }
                            if (this.cub != null && money < magicProduct.costsilver)
                            {
                                UWinTool.ShowSubmitAlert(this.shopContainer, costeType + Lang.inst().Get(2, 313), 11, null, null, 1, false, true);

                            }
                            else
                            {
                                UWinTool.SaleSurePanel(
                                    this.shopContainer,
                                    magicProduct.costsilver,
                                    this.GetBuyType(magicProduct.ctype),
                                    2,
                                    10,
                                    () => { RgNetwork.SendHttp(this.mRt, "action", "&key=j1" + "&a=" + magicProduct.i); }, 
                                    null);
                            }

                        }, 
                        null,
                        2,
                        2,
                        -225f,
                        24f,
                        10,
                        magicProduct.reelIconItem);
                }
            }
            else{
                
                // Offset into unlockList. Only offset 0, the first locked slot, opens anything;
                // later locked slots only reach the log line below.
                int num = this.productIndex - this.magicProductList.Count;
                
                if(num==0){
                    if(this.unlockList.Count>0){
                        RDUnlock unlock = this.unlockList[num];



                        string unlockStr = string.Empty;
                        // An s price takes precedence over a g price in the message. If neither is
                        // positive, unlockStr stays empty.
                        if (unlock.s > 0)
                        {
                            unlockStr = Lang.inst().Get(2, 315, new object[] {unlock.s});
                        }
                        else if (unlock.g > 0)
                        {
                            unlockStr = Lang.inst().Get(2, 316, new object[] { unlock.g });
                        }

                        //显示确认框
                        if (this.alertContainer != null)
                        {
                            UtilG.Destory(this.alertContainer);
                        }
                        this.alertContainer = RgCreator.CreateContainer(this.shopContainer, "alertContainer", 0f, 0f, 10);

                        // The confirm action re-checks balances only when cub is known. Lacking s
                        // shows a plain alert, and lacking g offers the SDK payment flow.
                        // Otherwise "&key=j2" is sent, and with cub null it is sent unchecked.
                        UWinTool.ShowSubmitAlert(
                            this.alertContainer,
                            unlockStr,
                            10,
                            () => {

                                //通知服务器
                                if (this.cub != null)
                                {
                                    if (unlock.s > 0 && this.cub.s < unlock.s)
                                    {
                                        UWinTool.ShowSubmitAlert(this.shopContainer, Lang.inst().Get(2, 212), 11, null, null, 1, false, true);

                                    }
                                    else if (unlock.g > 0 && this.cub.g < unlock.g)
                                    {
                                        string proStr = Lang.inst().Get(2, 103); 

                                        UWinTool.ShowSubmitAlert(this.shopContainer, proStr, 10, () => { TheSDK.instance.ZalvaliaPayAction(); }, null, 5, false, true);

                                    }
                                    else
                                    {
                                        RgNetwork.SendHttp(this.mRt, "action", "&key=j2");
                                    }
                                }
                                else
                                {
                                    RgNetwork.SendHttp(this.mRt, "action", "&key=j2");
                                }
                            }, 
                            null,
                            2,
                            false,
                            true);
                    }
                }
            }

            UtilG.Log("this.productIndex:" + this.productIndex);
        }

        /// <summary>
        /// Maps ctype to a currency kind: 1 is Gold, every other value (including 0) is Gem. This
        /// matches the cub.s / cub.g choice in the buy callbacks and the icon choice in GetProduct.
        /// </summary>
        private Cf.ItemKindEnum GetBuyType(int _type)
        {
            Cf.ItemKindEnum ret = Cf.ItemKindEnum.Gold;
            if (_type == 1)
            {
                ret = Cf.ItemKindEnum.Gold;
            }
            else
            {
                ret = Cf.ItemKindEnum.Gem;
            }

            return ret;
        }


        /// <summary>
        /// Builds one 406x107 row at (x, y) under parent. Index below the product count gives a
        /// product row; otherwise it gives unlock entry index - product count. With 6 products and
        /// 2 unlocks, index 7 reads unlockList[1]. Every row appends one hidden highlight to
        /// fgList. An index beyond products plus unlocks makes the unlockList lookup throw.
        /// </summary>
        private RgContainer GetProduct(RgContainer parent, float x = 0, float y = 0, int depth = 1, int index = 0)
        {
            RDMagicProduct product=null;
            RDUnlock unlock = null;
            if (this.magicProductList.Count> index) {
                product = this.magicProductList[index];
            }
            else
            {
                unlock = this.unlockList[index - this.magicProductList.Count];
            }


            RgContainer ret = RgCreator.CreateContainer(parent, "mItem", x, y, depth);

            RgSprite sprBg = null;

            RgTexture fgTexture = RgCreator.CreateTexture(
                ret,
                "externalNGUI/Textures/panel_15",
                "panel_15",
                0,
                0,
                2);
            // Starts hidden; SelectProduct turns on the one for the clicked row.
            fgTexture.active = false;
            this.fgList.Add(fgTexture);


            if (product != null)
            {
                // Bought products get a different background plus an extra text sprite and show
                // only the icon, with no name, price or count label.
                if (product.flag == 1)
                {
                    RgCreator.CreateSprite(ret, "externalNGUI/Atlas/Text/Text", "yigoumai", -21f, 0f, 4);
                    sprBg = RgCreator.CreateSprite(
                    ret,
                    "externalNGUI/Atlas/Base/Base",
                    "panel_bg_1",
                    0,
                    0, 0);
                    sprBg.SetStyle(UIBasicSprite.Type.Sliced);
                    sprBg.SetWH(406f, 107f);

                    string nameStr = string.Empty;
                    string atlasName = string.Empty;
                    string spriteName = string.Empty;
                    RgContainer iconCon = null;

                    if (product.kind == 1 && product.rdcrb != null)
                    {
                        nameStr = UtilText.RuneName(product.rdcrb, false, false);
                        if (product.rdcrb.quality == RDRune.RuneQuality.Legend)
                        {
                            // Legend-quality rune names are wrapped in NGUI colour markup,
                            // "[rrggbb]" before and "[-]" after.
                            nameStr = "[f6e71d]" + nameStr + "[-]";
                        }

                        iconCon = UtilIcon.GetRuneItem2(ret, product.rdcrb, -148f, 0f);
                        iconCon.RemoveCollider();
                    }
                    else if (product.kind == 2 && product.rdccb != null)
                    {
                        KeyValuePair<string, string> infoAtlas = UtilItem.GetUnitIconInfo(product.rdccb);
                        atlasName = infoAtlas.Value;
                        spriteName = infoAtlas.Key;

                        nameStr = product.rdccb.name;

                        iconCon = UtilIcon.GetUnitIcon(product.rdccb, ret, -148f, 0f, 10, 1f);
                        iconCon.RemoveCollider();
                    }
                    else if (product.kind == 3 && product.reelIconItem != null)
                    {
                        nameStr = product.reelIconItem.name;
                        atlasName = "externalNGUI/Atlas/IconItem/IconItem";
                        // Item icons come from the IconItem atlas by id; id 12 uses sprite
                        // "icon_award_12".
                        spriteName = "icon_award_" + product.reelIconItem.id;

                        RgSprite spriteIcon = RgCreator.CreateSprite(ret, atlasName, spriteName, -148f, 0f, 4);
                        RgSprite spriteFrame = RgCreator.CreateSprite(ret, "externalNGUI/Atlas/Base/Base", "frame_1", -148f, 0f, 5);
                        spriteFrame.SetWH(94,94);
                    }
                }
                else
                {

                    Cf.ItemKindEnum buyType = GetBuyType(product.ctype);


                    sprBg = RgCreator.CreateSprite(
                    ret,
                    "externalNGUI/Atlas/Base/Base",
                    "panel_bg_10",
                    0,
                    0, 0);
                    sprBg.SetStyle(UIBasicSprite.Type.Sliced);
                    sprBg.SetWH(406f, 107f);





                    string nameStr = string.Empty;
                    string atlasName = string.Empty;
                    string spriteName = string.Empty;

                    RgContainer iconCon = null;

                    if (product.kind == 1 && product.rdcrb != null)
                    {
                        nameStr = UtilText.RuneName(product.rdcrb, false, false);
                        if (product.rdcrb.quality == RDRune.RuneQuality.Legend)
                        {
                            nameStr = "[f6e71d]" + nameStr + "[-]";
                        }

                        iconCon = UtilIcon.GetRuneItem2(ret, product.rdcrb, -148f, 0f);
                        iconCon.RemoveCollider();
                    }
                    else if (product.kind == 2 && product.rdccb != null)
                    {
                        KeyValuePair<string, string> infoAtlas = UtilItem.GetUnitIconInfo(product.rdccb);

                        atlasName = infoAtlas.Value;
                        spriteName = infoAtlas.Key;

                        nameStr = product.rdccb.name;

                        iconCon = UtilIcon.GetUnitIcon(product.rdccb, ret, -148f, 0f, 10, 1f);
                        iconCon.RemoveCollider();
                    }
                    else if (product.kind == 3 && product.reelIconItem != null)
                    {
                        nameStr = product.reelIconItem.name;
                        atlasName = "externalNGUI/Atlas/IconItem/IconItem";
                        spriteName = "icon_award_" + product.reelIconItem.id;

                        RgSprite spriteIcon = RgCreator.CreateSprite(ret, atlasName, spriteName, -148f, 0f, 4);
                        RgSprite spriteFrame = RgCreator.CreateSprite(ret, "externalNGUI/Atlas/Base/Base", "frame_1", -148f, 0f, 5);
                        spriteFrame.SetWH(94,94);
                        // Writes the product's num onto the item object so the label below shows
                        // the bundle size; num 5 gives "x5".
                        product.reelIconItem.count = product.num;
                        RgLabel labelNum = RgCreator.CreateText(
                            ret,
                            "NGUI/Font/num",
                            "x" + product.reelIconItem.count,
                            -115.6f,
                            -25f,
                            6,
                            25,
                            UIWidget.Pivot.Right);
                    }

                    RgLabel labelName = RgCreator.CreateText(ret, string.Empty, -98, 20, 26, 25, UIWidget.Pivot.Left);
                    labelName.Text = nameStr;

                    labelName.SetMaxLines(1);
                    labelName.SetMaxWidth(290);
                    labelName.SetOutline(1143543215u, 1f, 1f);

                    string moneyFont = string.Empty;
                    // The icon follows the same ctype rule as GetBuyType: 1 gold, anything else
                    // gem.
                    if (product.ctype == 1)
                    {
                        moneyFont = "gold_icon";
                    }
                    else
                    {
                        moneyFont = "gem_icon";
                    }

                    RgSprite spriteMoney = RgCreator.CreateSprite(
                        ret, 
                        "externalNGUI/Atlas/Base/Base", 
                        moneyFont,
                        -80, -20, 6);
                    spriteMoney.SetWHScale(0.5f);

                    RgLabel productMoney = RgCreator.CreateText(ret, "NGUI/Font/num", string.Empty, -55, -25, 25, 22, UIWidget.Pivot.Left);
                    // The price is costsilver whichever currency ctype selects.
                    productMoney.Text = product.costsilver + string.Empty;
                    productMoney.SetMaxLines(1);
                    productMoney.SetMaxWidth(240);
                    productMoney.SetOutline(255u, 1f, 1f);
                }
            }
            else
            { 
                //lock
                sprBg = RgCreator.CreateSprite(
                ret,
                "externalNGUI/Atlas/Base/Base",
                "panel_bg_1",
                0,
                0, 0);
                sprBg.SetStyle(UIBasicSprite.Type.Sliced);
                sprBg.SetWH(406f, 107f);
                // Locked slot: lock art in the icon position, a text sprite, and the unlock price
                // with its currency icon.
                RgSprite spriteLockBg = RgCreator.CreateSprite(ret, "externalNGUI/Atlas/Base/Base", "lock_1", -148f, 0f, 2);
                RgSprite spriteLock = RgCreator.CreateSprite(ret, "externalNGUI/Atlas/Base/Base", "frame_1", -148f, 0f, 3);
                spriteLock.SetWH(94,94);
                RgSprite spriteLockC = RgCreator.CreateSprite(ret, "externalNGUI/Atlas/Base/Base", "locked", -21f, 20f, 4);

                RgLabel labelName = RgCreator.CreateText(ret, "NGUI/Font/num", string.Empty, -55, -20, 25, 19, UIWidget.Pivot.Left);
                labelName.SetMaxLines(1);
                labelName.SetMaxWidth(240);
                labelName.SetOutline(255u, 1f, 1f);

                string moneyFont = string.Empty;
                // If both s and g are positive, the g branch runs last and wins, so the row shows
                // the gem icon and g. If neither is positive, the icon name stays empty and the
                // label keeps its empty text.
                if (unlock.s > 0)
                {
                    moneyFont = "gold_icon";
                    labelName.Text = unlock.s + string.Empty;
                }
                if (unlock.g > 0)
                {
                    moneyFont = "gem_icon";
                    labelName.Text = unlock.g + string.Empty;
                }

                RgSprite spriteMoney = RgCreator.CreateSprite(
                    ret,
                    "externalNGUI/Atlas/Base/Base", 
                    moneyFont,
                     -80, -20, 4);
                spriteMoney.SetWHScale(0.5f);
            }


            // Every row with a background gets the click listener, whatever the product's flag.
            if (sprBg != null)
            {

                bool have = false;
                if (product != null && product.flag == 0)
                {
                    have = true;
                }
                else
                {
                    have = true;
                }
               

                if (have)
                {
                    UIEventListener l = sprBg.GetEventLis(false, true);
                    // Stored as a string; SelectProduct parses it back with int.Parse.
                    l.parameter = index + string.Empty;
                    l.onClick += this.SelectProduct;
                }

                
                // Hands the row's drag to the transform two levels above parent, moving
                // vertically.
                sprBg.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical, 100f);
            }
            
            return ret;
        }

        /// <summary>
        /// Rebuilds the scrolling list. The mask position is saved into pos1 before the old
        /// container is destroyed, then restored on the new mask, so a redraw after a purchase
        /// keeps the list scrolled where it was.
        /// </summary>
        private void LoadShopMask()
        {
            if (productMask != null)
            {
                pos1 = this.productMask.tf.position;
            }

            if (this.shopMaskContainer != null)
            {
                UtilG.Destory(shopMaskContainer);
            }
            this.shopMaskContainer = RgCreator.CreateContainer(shopContainer, "shopMaskContainer", 0, 0);
            this.productMask = UtilUI.CreateMask(
                this.shopMaskContainer, 
                new Vector3(240f, -47f, 0f),
                new Vector4(0f, 0f, 418, 478), 
                3);
            // A saved position of exactly zero is treated as none, leaving the new mask at its
            // created position.
            if(!pos1.Equals(Vector3.zero))
            {
                this.productMask.tf.position = pos1;
            }

            int startY = 183;


            // Cleared before GetProduct appends, so fgList positions line up with row indices 0 to
            // max-1.
            fgList.Clear();
            int count = this.magicProductList.Count;
            int count2 = this.unlockList.Count;
            for (int i = 0,max= count+ count2; i<max; i++)
            {

                // Row i sits at 183 - 115 * i: row 0 at 183, row 2 at -47, row 4 at -277.
                RgContainer cont = this.GetProduct(this.productMask, 0f, startY - 115  * i, 1, i);
            }
        }

        /// <summary>
        /// Builds the window in this order: colour cover, building icon update with false, data
        /// request, then the container tree. bgContainer (depth 1) sits behind mMagicShopMain
        /// (depth 2), followed by the frame, list, counters and guide check.
        /// </summary>
        void AddStatic()
        {
            UtilUI.CreateColorCoverLayer(this);
            EHomeScene.instance.mBuildDic[Cf.BuildEnum.MagicShop].MagicShopUpdateIcon(false);

            LoadData();

            mCont = RgCreator.CreateContainer(this, "mCont", 0f, 0f, 0);

            bgContainer = RgCreator.CreateContainer(mCont, "bgContainer", 0f, 0f, 1);

            mMagicShopMain = RgCreator.CreateContainer(mCont, "mMagicShopMain", 0f, 0f, 2);
            // LoadShop and LoadShopMask below destroy these two and create their own right after.
            shopContainer = RgCreator.CreateContainer(mMagicShopMain, "shopContainer", 0f, 0f);
            shopMaskContainer = RgCreator.CreateContainer(shopContainer, "shopMaskContainer", 0f, 0f);

          
            this.LoadBG();
            this.LoadShop();
            this.LoadShopMask();

            // Seeding with the current balances makes the counters start at the real values.
            // AddMoneyMessage then creates the icons, since they are still null.
            goldNum = Dt.inst.dCub.s;
            gemNum = Dt.inst.dCub.g;
            //money
            this.AddMoneyMessage();

            InitGuide();
        }


        /// <summary>
        /// Advances the tutorial only when guides are on, step eighteen exists and is the current
        /// step, and its sub-step index is 3. Otherwise it does nothing.
        /// </summary>
        private void InitGuide()
        {
            if (Cf.IS_GUIDE)
            {
                if (Cf.IsHaveGuide(Cf.GuideStep.Step_eighteen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eighteen)
                {
                    if (Cf.GUIDE_STEP_IDX == 3)
                    {
                        UI.instance.uMain.UpdateGuide();
                    }
                }

            }
        }

        //UI===============================================================================================================

        public override void CloseWin(GameObject _go)
        {
            // Slides the background out and plays the window exit effect. Only when that effect
            // calls back are the base close, the window and UBg removal and UpdateInitial(false)
            // run, in that order.
            UtilUI.ContLeftOutEffect(mBgCont, -1000, 0.35f);
            UtilUI.SetWinNewEffect3(this.mCont,
                                    ()=>{
                                        base.CloseWin(_go);
		                                this.mRt.RemoveWinMagicShop();
		                                this.mRt.RemoveUBg();
		                                this.mRt.UpdateInitial(false);
                                    }
                                    );
        }
    }
}
