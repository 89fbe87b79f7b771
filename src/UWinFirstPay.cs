/*
 * Builds and runs a first-purchase recharge window. Init builds the static frame, picks a VIP or
 * non-VIP layout from Dt.inst.dCub.idfa, and sends a "payratio" HTTP request. UpdateFirstPayCont
 * draws purchase tiles from Dt.inst.dPayradio and, in the VIP layout, a VIP progress strip.
 * Clicking a tile stores its entry in mChousePay, may lay a pay mask over the window, and hands
 * off to the SDK; PayStart later sends that entry with an order id to the SDK. mWinCont parents
 * every later container, so AddStatic must run before the other builders, and mIsboolVip drives
 * sizes and positions throughout.
 */
using System;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public class UWinFirstPay : UWin
    {
        /// <summary>
        /// UMain that owns this window; used for the HTTP request and to remove this window or open
        /// others in its place.
        /// </summary>
        public UMain mRt;

        public RgContainer mWinCont;
        public RgContainer mAwardCont;
        public RgContainer mItemCont;
        public RgContainer mMask;
        public RgContainer mBtnCont;
        /// <summary>
        /// Selection highlight sprites made by AddTypeBtn and moved by ClickTypeBtn, so
        /// ClickTypeBtn needs AddTypeBtn to have run first.
        /// </summary>
        private RgSprite mBtnSelectBg;
        private RgSprite mBtnSelectBtn;
        public RgContainer mInfoContainer;

        //支付操作的遮罩层        
        private RgContainer mPayMaskCont;

        /// <summary>
        /// Index of the selected menu button; each step moves the highlight 60 units down, so type
        /// 0 sits at y 165 and type 1 at y 105.
        /// </summary>
        private int mType = 0;
        private RgLabel mGemLabel;

        private RgContainer mVipCont;

        /// <summary>
        /// Last gem count shown, kept so UpdateGemLabel can scroll the label from the old value to
        /// the new one.
        /// </summary>
        private int gemNum;

        /// <summary>
        /// True when idfa is not 1; selects the VIP layout with a shorter item area, the VIP strip
        /// above it and tiles scaled to 0.8.
        /// </summary>
        private bool mIsboolVip = false;

        /// <summary>
        /// Tile entry chosen in PayFunc and read by PayStart; stays null until a tile has been
        /// clicked.
        /// </summary>
        private DNetPayradio.Fs mChousePay;//选择支付的数据

        public UWinFirstPay()
        {
        }

        public override void Init(UMain _uMain)
        {
            base.Init(_uMain);
            mRt = _uMain;
            UtilG.Log("打开了首冲===============");
            // idfa equal to 1 hides the VIP part; any other value shows it.
            if (Dt.inst.dCub.idfa == 1)
                mIsboolVip = false;
            else
                mIsboolVip = true;
            // The frame is built before the request goes out, so mWinCont exists by the time
            // anything else is drawn into it.
            AddStatic();
            RgNetwork.SendHttp(mRt, "payratio", string.Empty, 0);
        }

        private void AddStatic()
        {
            // Any earlier container is destroyed first, so repeated calls replace the frame
            // instead of stacking copies.
            mWinCont = UtilG.Destory(mWinCont);
            mWinCont = RgCreator.CreateContainer(this, "mWinCont");
            UtilUI.CreateCoverLayerBg(mWinCont);
            // gemNum is seeded before UpdateGemLabel so the first label starts at the current
            // count.
            gemNum = Dt.inst.dCub.g;
            //宝石信息
            UpdateGemLabel();

            RgTexture rtbg1 = RgCreator.CreateTexture(mWinCont, "internalNGUI/Textures/panel_0", "panel_0", 0, -34, 1);
            // Sliced style with this border keeps the panel corners unstretched when it is resized
            // to 905 by 564.
            rtbg1.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
            rtbg1.SetWH(905, 564);
            rtbg1.GetCollider();

            UtilUI.WinScaleEffect(mWinCont, rtbg1);
            //人物立绘
            RgTexture lihui = RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/lihui_1", "lihui_1", 394, -193, 4);
            // VIP layout: the inner panel is 410 high at y -89, leaving room above for the VIP
            // strip; otherwise it is 500 high at y -44. AddItem sizes its mask to match these two
            // cases.
            if (mIsboolVip)
            {
                RgSprite rtbg2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -89, 2);
                rtbg2.SetStyle(UIBasicSprite.Type.Sliced);
                rtbg2.SetWH(860, 410);
            }
            else
            {
                RgSprite rtbg2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -44, 2);
                rtbg2.SetStyle(UIBasicSprite.Type.Sliced);
                rtbg2.SetWH(860, 500);
            }

            RgSprite titleBg1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "award_title_bg", 0, 251, 2);

            //标题
            RgTexture title = RgCreator.CreateTexture(mWinCont,
               "externalNGUI/Textures/activity_chongzhi", "activity_chongzhi", 0, 268, 3);

            RgSprite closeBtn = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 400, 280, 10);
            UIEventListener closeBtnLis = closeBtn.GetEventLis();
            // The close button goes through the overridden CloseWin, so closing also restores the
            // main screen.
            UIEventListener.VoidDelegate onClick = delegate(GameObject _go)
            {
                CloseWin(_go);
            };
            closeBtnLis.onClick += onClick;

        }

        //更新首充
        public void UpdateFirstPayCont()
        {
            // A pending pay mask is faded out before the tiles are rebuilt.
            RemovePayMask();
            //增加充值
            AddItem();
            if (mIsboolVip)
            {
                //增加vip
                UpdateVipCont();
            }
        }

        //vip格子内容
        public void UpdateVipCont()
        {
            // The VIP strip is destroyed and rebuilt from scratch on each call.
            if (mVipCont != null)
                mVipCont = UtilG.Destory(mVipCont);

            mVipCont = RgCreator.CreateContainer(mWinCont, "mVipCont", 0, 0, 5);


            // Badge for the current VIP level, with the sprite name built from the level, for
            // example "vip_3".
            RgCreator.CreateSprite(mVipCont, "externalNGUI/Atlas/Text/Text", "vip_" + Dt.inst.dPayradio.vip, -390, 196, 3);
            //vip是否升级信息
            string vipUpTips = string.Empty;
            int linght = 0;
            //显示信息的位置
            Vector2 vipMsgV = Vector2.zero;
            bool vipMaxLevel = true;
            // When dPayradio.gold is 0 and dCub.l is below 20, the hint shows the openGold needed
            // for VIP 1.
            if (Dt.inst.dPayradio.gold == 0 && Dt.inst.dCub.l < 20)
            {
                //小于开放vip等级，显示提示信息
                vipUpTips = Lang.inst().Get(2, 614, RDVIP.GetVIPInfo(1).openGold);
                //宽度计算
                linght = RDVIP.GetVIPInfo(1).openGold.ToString().Length;
                int apdt3 = 0;
                if (linght >= 2)
                {
                    // Each digit beyond two moves the gem icon 6 units right: an openGold of 1000
                    // has 4 digits, so apdt3 is 12 and x is -242.
                    apdt3 = (linght - 2) * 6;
                }
                vipMsgV = new Vector2(-254 + apdt3, 196);
            }
            else
            {
                //显示区间信息                                
                if (Dt.inst.dPayradio.vip >= Dt.inst.dPayradio.vipmax)
                {
                    // At or above vipmax, vipUpTips stays empty; only the digit count is used, for
                    // the position.
                    linght = RDVIP.GetVIPInfo(Dt.inst.dPayradio.vipmax).openGold.ToString().Length;
                }
                else
                {
                    vipMaxLevel = false;
                    //显示下阶段信息
                    vipUpTips = Lang.inst().Get(2, 613, RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip + 1).openGold - Dt.inst.dPayradio.gold);
                    linght = (RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip + 1).openGold - Dt.inst.dPayradio.gold).ToString().Length;
                }
                int apdt4 = 0;
                if (linght >= 2)
                {
                    apdt4 = (linght - 2) * 6;
                }
                vipMsgV = new Vector2(-136.2f + apdt4, 196);
            }
            // The gem icon is drawn only when there is hint text to go with it.
            if (!string.IsNullOrEmpty(vipUpTips))
            {
                RgSprite rt1 = RgCreator.CreateSprite(mVipCont, "externalNGUI/Atlas/Base/Base", "gem_icon", vipMsgV.x, vipMsgV.y, 5);
                rt1.SetScale(0.5f);
            }
            // The hint label and the next-level badge appear only below vipmax.
            if (Dt.inst.dPayradio.vip < Dt.inst.dPayradio.vipmax)
            {
                RgLabel label1 = RgCreator.CreateText(mVipCont, vipUpTips, -142, 196, 20, 20);
                label1.SetColor(uint.MaxValue);
                // vipMaxLevel turns false only in the below-max branch, so the font size 22
                // applies there and the first-branch hint keeps the default size.
                if (!vipMaxLevel)
                {
                    label1.FontSize = 22;
                }
                RgCreator.CreateSprite(mVipCont, "externalNGUI/Atlas/Text/Text", "vip_" + (Dt.inst.dPayradio.vip + 1), 106, 196, 3);
            }

            //vip等级提升进度条
            RgContainer tContBar = RgCreator.CreateContainer(mVipCont, "tContBar", 0, 0, 5);

            // The bar is built from a frame, two end flags, a track and a fill.
            RgSprite rt2 = RgCreator.CreateSprite(tContBar, "externalNGUI/Atlas/Base/Base", "panel_box_3", -150, 148, 0);
            rt2.SetStyle(UIBasicSprite.Type.Sliced);
            rt2.SetWH(516, 50);

            RgCreator.CreateSprite(tContBar, "externalNGUI/Atlas/Base/Base", "flag_130", -404, 148, 3);

            RgSprite rt3 = RgCreator.CreateSprite(tContBar, "externalNGUI/Atlas/Base/Base", "flag_130", 108, 148, 3);
            // Rotating 180 degrees about Y mirrors the right end flag against the left one.
            rt3.tf.localEulerAngles = new Vector3(0, 180, 0);

            RgSprite rtq = RgCreator.CreateSprite(tContBar, "externalNGUI/Atlas/Base/Base", "flag_94", -388, 148, 3, UIWidget.Pivot.Left);
            rtq.SetStyle(UIBasicSprite.Type.Sliced);
            rtq.SetWH(480, 25);

            RgSprite rtq2 = RgCreator.CreateSprite(tContBar, "externalNGUI/Atlas/Base/Base", "flag_92", -388, 148, 7, UIWidget.Pivot.Left);
            rtq2.SetStyle(UIBasicSprite.Type.Sliced);
            rtq2.SetWH(480, 25);

            // The count label is parented to mVipCont rather than tContBar but sits at the bar's
            // centre.
            RgLabel labelNum = RgCreator.CreateText(mVipCont, "NGUI/Font/num", "0/0", -150, 148, 20, 20);
            labelNum.SetColor(uint.MaxValue);
            labelNum.SetOutline(255u, 1, 1);

            RgSprite rtq3 = RgCreator.CreateSprite(tContBar, "externalNGUI/Atlas/Base/Base", "flag_129", -391, 148, 4, UIWidget.Pivot.Left);
            rtq3.SetStyle(UIBasicSprite.Type.Sliced);


            float barscale = 0;
            // At max level the bar is full and the text reads openGold/openGold.
            if (Dt.inst.dPayradio.vip >= Dt.inst.dPayradio.vipmax)
            {
                barscale = 1;
                labelNum.Text = RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip).openGold + "/" + RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip).openGold;
            }
            else
            {
                labelNum.Text = Dt.inst.dPayradio.gold + "/" + RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip + 1).openGold;


                // Fill ratio is gold over the next level's openGold: 120 over 500 gives 0.24,
                // which is about 116 units of the 485 full width.
                barscale = UtilG.Float(Dt.inst.dPayradio.gold) / UtilG.Float(RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip + 1).openGold);
            }
            float width = barscale * 485;
            rtq3.SetWH(width, 27);


            //vip的特权按钮
            RgSprite vipBtn = RgCreator.CreateSprite(mVipCont, "externalNGUI/Atlas/Base/Base", "home_btn_firstpay", 195, 163, 7);
            UIEventListener vLis = vipBtn.GetEventLis();
            // Privileges button: sets ActKind before calling UpdateWinActivity, so the value is in
            // place when that call runs.
            UIEventListener.VoidDelegate list = delegate(GameObject _go)
            {
                // base.CloseWin is used rather than the override, so the main screen is not
                // restored when another window takes over.
                base.CloseWin(_go);
                mRt.RemoveWinFirstPay();

                UWinActivity.ActKind = UWinActivity.Kind.AwardFirstCharge;                
                mRt.UpdateWinActivity();
            };
            vLis.onClick += list;

            //vip的信息详情
            RgSprite vipbtn2 = RgCreator.CreateSprite(mVipCont, "externalNGUI/Atlas/Base/Base", "bg_3", 340, 160, 7);
            RgCreator.CreateSprite(mVipCont, "externalNGUI/Atlas/Text/Text", "vip", 340, 160, 8);

            UIEventListener vLis2 = vipbtn2.GetEventLis();
            // The VIP details button closes this window the same way, then opens the VIP window.
            UIEventListener.VoidDelegate list1 = delegate(GameObject _go)
            {
                base.CloseWin(_go);
                mRt.RemoveWinFirstPay();
                mRt.UpdateWinVip();
            };
            vLis2.onClick += list1;
        }

        //更新宝石信息
        public void UpdateGemLabel()
        {
            // The first call creates the gem label at the top left; later calls scroll it from the
            // stored gemNum to the current dCub.g.
            if (mGemLabel == null)
                mGemLabel = UtilIcon.GetResourceIcon(mWinCont, -383, 280, 1, Cf.ItemKindEnum.Gem, Vector3.zero);
            else
                UtilUI.NumScroll(mGemLabel, (int)gemNum, Dt.inst.dCub.g, Cf.ItemKindEnum.Gem);
            gemNum = Dt.inst.dCub.g;
        }

        public void AddAwrd()
        {
            // Replaces any previous award container under mWinCont.
            mAwardCont = UtilG.Destory(mAwardCont);
            mAwardCont = RgCreator.CreateContainer(mWinCont, "mAwardCont", 0, 0, 8);



            DNetPayradio net = Dt.inst.dPayradio;
            float intX = 0;
        }

        /// <summary>获取奖励</summary>
        public void GetAward(GameObject _go)
        {
        }

        //显示为显示信息

        public void ShowInfo(GameObject _go, bool _isPress)
        {
        }

        #region 购买

        /// <summary>购买菜单按钮组</summary>
        public void AddTypeBtn()
        {
            // Rebuilds the menu container and places both highlight sprites at the row for the
            // current mType.
            mBtnCont = UtilG.Destory(mBtnCont);
            mBtnCont = RgCreator.CreateContainer(mWinCont, "mBtnCont", 0, 0, 3);

            mBtnSelectBg = RgCreator.CreateSprite(mBtnCont, "externalNGUI/Atlas/Base/Base", "panel_bg_5", 348, 165 - (mType * 60), 0);
            mBtnSelectBg.RY = 180;
            mBtnSelectBtn = RgCreator.CreateSprite(mBtnCont, "externalNGUI/Atlas/Base/Base", "bg_75", 350, 165 - (mType * 60), 3);

            int num = 0;
            // One button when idfa is 1, otherwise two: row 0 uses sprite chongzhi_2 and row 1
            // uses yueka.
            if (Dt.inst.dCub.idfa == 1)
                num = 1;
            else
                num = 2;

            for (int i = 0; i < num; i++)
            {
                string sname = string.Empty;
                if (i == 0)
                    sname = "chongzhi_2";
                else
                    sname = "yueka";
                // Text sprite and clickable background share a y, with rows 60 units apart.
                RgSprite sp = RgCreator.CreateSprite(mBtnCont, "externalNGUI/Atlas/Text/Text", sname, 348, 165 - i * 60, 5, UIWidget.Pivot.Center);
                RgSprite btn = RgCreator.CreateSprite(mBtnCont, "externalNGUI/Atlas/Base/Base", "bg_76", 350, 165 - i * 60,2);
                UIEventListener lis = btn.GetEventLis(false, false);
                // The row index is stored on the listener; ClickTypeBtn reads it back into mType.
                lis.parameter = i;
                lis.onClick += ClickTypeBtn;
            }
        }

        /// <summary>点击菜单按钮</summary>
        private void ClickTypeBtn(GameObject _go)
        {
            // Cast back from the int parameter set in AddTypeBtn.
            int num1 = (int)RgView.GetListener(_go).parameter;
            mType = num1;
            AddItem();
            // The background slides to the new row over 0.5 while the button snaps there at once.
            mBtnSelectBg.SetTweenTowardPos(348f, 165 - 60 * mType, 0.5f);
            mBtnSelectBtn.Y = 165 - 60 * mType;
        }

        /// <summary>创建购买按钮</summary>
        public void AddItem()
        {
            mItemCont = UtilG.Destory(mItemCont);
            mItemCont = RgCreator.CreateContainer(mWinCont, "mItemCont", 0, 0, 3);
            if (mIsboolVip)
            {
                // The mask viewport matches the inner panel of the chosen layout: 730 by 390 at y
                // -89, or 730 by 480 at y -44.
                mMask = UtilUI.CreateMask(mItemCont, new Vector3(-55, -89, 0f), new Vector4(0f, 0f, 730, 390), 4);
            }
            else
            {
                mMask = UtilUI.CreateMask(mItemCont, new Vector3(-55, -44, 0f), new Vector4(0f, 0f, 730, 480), 4);
            }
            DNetPayradio payradio = Dt.inst.dPayradio;
            // 获取充值表长度
            int count = payradio.fs.Count;
            // With no entries, only the empty mask is left.
            if (count == 0)
            {
                return;
            }

            int SP_X = -260;
            int SP_Y = 94;

            int ADD_X = 208;
            int ADD_Y = 196;

            int TD = 3;

            if (!mIsboolVip)
            {
                SP_X = -238;
                SP_Y = 128;

                ADD_X = 244;
                ADD_Y = 230;

                TD = 3;
            }

            // Three columns: the column is i % TD and the row is i / TD. In the VIP layout i = 4
            // sits at x -52, y -102; in the other layout at x 6, y -102.
            for (int i = 0; i < count; i++)
            {
                //鱼背景
                RgContainer container = RgCreator.CreateContainer(mMask, "tItemCont",
                    SP_X + i % TD * ADD_X, SP_Y - i / TD * ADD_Y, 0);
                RgTexture rt = RgCreator.CreateTexture(container, "externalNGUI/Textures/panel_item_bg_4", "panel_item_bg_4", 0, 0, 0);
                // Dragging a tile scrolls the mask's parent vertically.
                rt.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, null);
                UIEventListener lis = rt.GetEventLis();
                // The entry itself is stored so PayFunc knows which item was clicked.
                lis.parameter = payradio.fs[i];
                lis.onClick += PayFunc;
                //宝石
                string icon = string.Empty;
                string sname = string.Empty;
                // t 1 is a gem pack whose icon tier follows g, for example 300 gives gem_icon_3; t
                // 2 and t 3 show the title. Any other t leaves icon and text empty.
                if (payradio.fs[i].t == 1)
                {
                    if (payradio.fs[i].g <= 30)
                        icon = "gem_icon";
                    else if (payradio.fs[i].g > 30 && payradio.fs[i].g <= 200)
                        icon = "gem_icon_2";
                    else if (payradio.fs[i].g > 200 && payradio.fs[i].g <= 400)
                        icon = "gem_icon_3";
                    else if (payradio.fs[i].g > 400 && payradio.fs[i].g <= 800)
                        icon = "gem_icon_4";
                    else if (payradio.fs[i].g > 800 && payradio.fs[i].g <= 1500)
                        icon = "gem_icon_5";
                    else
                        icon = "gem_icon_6";

                    sname = payradio.fs[i].g.ToString();
                }
                else if (payradio.fs[i].t == 2)
                {
                    if (Dt.inst.dCub.idfa == 1)
                        icon = "flag_136";
                    else
                        icon = "month_icon";
                    sname = payradio.fs[i].title;
                }
                else if (payradio.fs[i].t == 3)
                {
                    icon = "season_icon";
                    sname = payradio.fs[i].title;
                }

                RgSprite spFish = RgCreator.CreateSprite(container, "externalNGUI/Atlas/Base/Base", icon, 0, 10, 2);

                RgSprite gemIcon = RgCreator.CreateSprite(container, "externalNGUI/Atlas/Base/Base", "gem_icon", 0, 88, 4, UIWidget.Pivot.Left);

                RgLabel gemNum = null;
                gemNum = RgCreator.CreateText(container, sname, 0, 88, 20, 20, UIWidget.Pivot.Right);

                gemNum.SetOutline(839189435, 1, 1);

                if (payradio.fs[i].t == 1)
                {
                    // Centres the icon and text pair: an icon 40 wide and text 60 wide give gemsp
                    // 42, so the icon goes to 22 and the right-pivoted text to 18.
                    float gemsp = (gemIcon.Width / 2 + gemNum.Width + 4f) / 2;
                    gemIcon.SetPos(gemsp - gemIcon.Width / 2, 88);
                    gemNum.SetPos(gemNum.Width - gemsp, 88);
                }
                else
                {
                    // Without the icon, the right-pivoted text placed at half its width ends up
                    // centred.
                    gemIcon.active = false;
                    gemNum.SetPos(gemNum.Width / 2, 88);
                }
                RgSprite flagS = null;
                RgLabel flagNum = null;
                //每日可购买
                if (payradio.fs[i].f == 1 && payradio.fs[i].b != 1)
                {
                    flagS = RgCreator.CreateSprite(container, "externalNGUI/Atlas/Base/Base", "flag_102", -120, 88, 4, UIWidget.Pivot.Left);
                }

                if (payradio.fs[i].b == 1)
                {
                    flagS = RgCreator.CreateSprite(container, "externalNGUI/Atlas/Base/Base", "flag_135", -120, 88, 4, UIWidget.Pivot.Left);
                   
                }

                flagNum = RgCreator.CreateText(container, payradio.fs[i].des, 0, -25, 20, 20, UIWidget.Pivot.Center);
                flagNum.SetMaxWidth(170);
                flagNum.SetOutline(839189435, 1, 1);
                flagNum.SetColor(uint.MaxValue);

                //人民币
                RgLabel lbPrice = RgCreator.CreateText(container, "NGUI/Font/num",
                    "[ffff00]￥ [-]" + payradio.fs[i].r, 0, -78, 20, 25);
                
                lbPrice.SetOutline(839189435, 1.5f, 1.5f);
                lbPrice.SetColor(uint.MaxValue);
                // The VIP layout shrinks the tile and replaces the centred positions above with
                // fixed ones; the gem icon is halved in both layouts.
                if(mIsboolVip)
                {
                    rt.SetWHScale(0.8f);
                    spFish.SetScale(0.8f);


                    gemIcon.SetScale(0.5f);
                    gemIcon.SetPos(new Vector3(16f,71,0));
                    gemNum.SetPos(new Vector3(12,70,0));

                    lbPrice.FontSize = 23;
                    lbPrice.SetPos(new Vector3(0, -60, 0));
                    if (flagS != null)
                    {                       
                        flagS.SetScale(0.8f);
                        flagS.SetPos(new Vector3(-100, 70, 0));
                    }
                }
                else
                {
                    gemIcon.SetScale(0.5f);
                }
            }
        }


        public void PayFunc(GameObject _go)
        {
            // Reads the entry stored on the tile by AddItem.
            RgView listener = RgView.GetListener(_go);
            DNetPayradio.Fs data = (DNetPayradio.Fs)listener.parameter;

            // The mask goes up before the SDK hand-off; it appears only for the iOS SDK.
            AddPayMask();

            // Kept for PayStart, which sends this entry once an order id is known.
            mChousePay = data;

            string payname = string.Empty;
            string payDesc = string.Empty;

            if (data.t == 1)
            {
                payname = Lang.inst().Get(1, 1);
                payDesc = Lang.inst().Get(1, 1);
            }
            else
            {
                payname = Lang.inst().Get(1, 7);
                payDesc = Lang.inst().Get(1, 7);
            }

            TheSDK.instance.ZalvaliaPayAction();
        }

        //正式请求订单号
        public void PayStart(string _ordid = "")
        {
            string payname = string.Empty;
            string payDesc = string.Empty;

            if (mChousePay.t == 1)
            {
                payname = Lang.inst().Get(1, 1);
                payDesc = Lang.inst().Get(1, 1);
            }
            else
            {
                payname = Lang.inst().Get(1, 7);
                payDesc = Lang.inst().Get(1, 7);
            }

            // Numbers are turned into strings by concatenating them with string.Empty, as the SDK
            // call takes strings for these fields.
            VeldeTor.instance.theSDK.PayStart
            (Dt.inst.dUid,
              Dt.inst.dPlayerName,
              Dt.inst.dCub.l + string.Empty,
              Dt.inst.dCub.s + string.Empty,
              "0",
              string.Empty,
              Dt.inst.dServerName,
              payDesc,
              _ordid,//订单号
              mChousePay.s,
              mChousePay.r + string.Empty,
              payname,
              Dt.inst.dServerID + string.Empty,
              mChousePay.g
             );
        }

        /// <summary>IOS支付开始</summary>
        private void PayStartForIOS(DNetPayradio.Fs _data, string _name, string _desc)
        {
            string _tips = "";
            // Confirmation text: t 2 uses the title; otherwise it shows g with the gem word.
            if (_data.t == 2)
            {
                _tips = Lang.inst().Get(2, 610, _data.title, string.Empty);
            }
            else
            {
                _tips = Lang.inst().Get(2, 610, _data.g, Lang.inst().Get(1, 1));
            }

            UWinTool.ShowSubmitAlert(mWinCont, _tips, 30, delegate
            {
                // On confirm, _data.s is passed both as the order id and in the product slot;
                // cancelling removes the mask at once.
                VeldeTor.instance.theSDK.PayStart(Dt.inst.dUid, Dt.inst.dPlayerName, Dt.inst.dCub.l + string.Empty, Dt.inst.dCub.s + string.Empty, "0", string.Empty, Dt.inst.dServerName, _desc, _data.s.ToString(), _data.s.ToString(), _data.r + string.Empty, _name, (Dt.inst.dServerID + string.Empty), _data.g);
            }, delegate
            {
                RemovePayMaskForCancel();
            }, 2, true);
        }


        //充值遮罩层
        public void AddPayMask()
        {
            // Only for the iOS SDK. The mask fades toward alpha 0.01 over 20 seconds and is
            // destroyed after 20 seconds, so a payment that never reports back still frees the
            // window.
            if (VeldeTor.instance.theSDK is BaseIOS)
            {
                mPayMaskCont = UtilG.Destory(mPayMaskCont);
                mPayMaskCont = RgCreator.CreateContainer(this, "mPayMaskCont");
                mPayMaskCont.SetPanel(false).depth = 5;
                mPayMaskCont.SetTweenTowardAlpha(0.01f, 20f);
                RegisterDelay(delegate
                {
                    mPayMaskCont = UtilG.Destory(mPayMaskCont);
                }, 20f);


                // A cover at 0.7 alpha with a collider catches taps meant for the window
                // underneath.
                RgSprite cover = UtilUI.CreateCoverLayer(mPayMaskCont, 255u);
                cover.SetAlpha(0.7f);

                cover.GetCollider();
            }
        }

        //去掉遮罩层
        public void RemovePayMask()
        {
            UtilG.Log("去掉支付遮罩层=====================");
            if (mPayMaskCont != null)
            {
                // Fades the mask over 4 seconds, then destroys it after 5, once the fade has
                // finished.
                mPayMaskCont.SetTweenTowardAlpha(0.01f, 4f);
                RegisterDelay(delegate
                {
                    mPayMaskCont = UtilG.Destory(mPayMaskCont);
                }, 5f);
            }
        }

        /// <summary>
        /// Cancel path: the mask is destroyed at once with no fade.
        /// </summary>
        public void RemovePayMaskForCancel()
        {
            UtilG.Log("去掉支付遮罩层=========222============");
            if (mPayMaskCont != null)
            {
                mPayMaskCont = UtilG.Destory(mPayMaskCont);
            }
        }

        #endregion

        /// <summary>
        /// Besides closing, removes this window from UMain, restores the main screen and
        /// background, and moves the camera out of the scene.
        /// </summary>
        public override void CloseWin(GameObject _go)
        {
            base.CloseWin(_go);

            mRt.RemoveWinFirstPay();

            mRt.UpdateInitial(false);
            mRt.RemoveUBg();
            Cam.instance.MoveOutCameraScene(true);
        }
    }
}
