/*
 * Runs a wishing-pool lottery window: twelve award slots in a ring, a spin button with its price
 * label, the player's gem and gold counters and a refresh countdown, all read from Dt.inst.dPub
 * and Dt.inst.dCub. AddStatic builds the frame and requests "pub" data over HTTP, and AddMessage,
 * AddAwardItems and AddIGoBtn lay out the counters, slots and button from that data. ClickGoBtn
 * starts a free spin or asks the player to confirm the gem cost, then sends the "h2" action and
 * masks the screen. TavernFinish registers BeginRound per frame, which steps a highlight around
 * the ring until it stops on the award whose id equals dPub.i. Timed delays then run AddAwardEffen
 * and AddAwardDelayItem, which play effects, scroll the counters from cached before-spin totals
 * and show the won item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.rg.VeldeTor;

namespace com.rg.VeldeTor
{
    public class UWinTavern : UWin
    {
        /// <summary>
        /// Owning main UI; used as the target of HTTP requests and told to remove this window and
        /// its background on close.
        /// </summary>
        public UMain mRt;

        public RgContainer mTavernMain;
        public RgContainer mAwardItems;
        /// <summary>
        /// Holds the spin button, its price label and the input mask, so AddIGoBtn must run before
        /// TavernFinish or AddAwardItems create labels inside it.
        /// </summary>
        public RgContainer mGoBtnCont;
        /// <summary>
        /// Recreated on every button click; holds either the low-gem alert or the price
        /// confirmation panel.
        /// </summary>
        public RgContainer mSubmitAlertCont;
        public RgContainer mAwardEffeCont;

        private RgContainer mAwardContainer;
        private RgLabel mGemText = null; //拥有宝石
        private RgLabel mGoldText = null;
        /// <summary>
        /// Highlight frame that BeginRound moves from slot to slot; it is created in AddAwardItems,
        /// which must run before a spin.
        /// </summary>
        private RgSprite mThisAward;
        /// <summary>
        /// Nearly transparent sprite three screens wide and tall with a collider, laid over
        /// everything during a spin so no other input gets through; destroyed when the award
        /// display ends.
        /// </summary>
        private RgSprite mGoBtnMask;
        /// <summary>
        /// Destroyed and recreated on each label refresh; the paired icon only exists while the
        /// spin costs gems.
        /// </summary>
        private RgLabel mPayTxt1 = null;
        private RgSprite mPayIcon1 = null;
        private RgLabel mTimeTxt;
        private MDele.MCallback _addBack;
        private MDele.MCallback mEffeBack;

        private float mRoundCounter;//启动时间累加器
        private int mRoundTotal;//总共旋转次数
        /// <summary>
        /// Index in dPub.list of the won award, which is also its ring slot because entry i is
        /// drawn at slot i.
        /// </summary>
        private int mAwardIdx; //奖励的Idx
        private int mAwardId;   //宝物的id

        private RgContainer mAwardInfoCont;

        /// <summary>
        /// Twelve slot positions forming a clockwise ring: 0 to 3 along the top row at y 92, 4 to 6
        /// down the right column, 7 to 9 back along the bottom row and 10 to 11 up the left column;
        /// both arrays must keep the same length.
        /// </summary>
        private float[] mAwardX = { -150, -53, 45, 146, 146, 146, 146, 45, -53, -150, -150, -150 };
        private float[] mAwardY = { 92, 92, 92, 92, -1, -98, -198, -198, -198, -198, -98, -1 };

        /// <summary>
        /// Added to the x of the button, the award container and the counters so they sit over the
        /// panel background drawn at x 240.
        /// </summary>
        private float mWinX = 240; //整体偏移

        /// <summary>
        /// Grows by 0.05 per step during the slowdown and is reset to 0.1 on each click.
        /// </summary>
        private float mRoundDeltaTime = 0.1f;//抽奖跳转间隔
        /// <summary>
        /// Starts at -1 so the first pre-increment lands on slot 0, and wraps back to -1 after slot
        /// 11.
        /// </summary>
        private int mRoundIdx = -1; //当前旋转元素的下表索引

        private RgContainer mBgCont; //背景容器。
        /// <summary>
        /// Gem value the counter shows before the award is added: taken from dCub.g in AddMessage
        /// and after each award, and lowered by the price in TavernFinish for paid spins.
        /// </summary>
        private int mCacheGemNum;
        /// <summary>
        /// Totals from before the latest spin, used as start values when the counters scroll.
        /// </summary>
        private int goldNum, gemNum;
        /// <summary>
        /// Unit shown for award id 16; when null, that award produces no popup.
        /// </summary>
        public RDUnit mReceiveUnit;
        /// <summary>
        /// Set on each click; TavernFinish reads it to decide whether to deduct the price from the
        /// shown gems.
        /// </summary>
        private bool Is_Free;

        public UWinTavern()
        {
        }

        public override void Init(UMain _uMain)
        {
            // During guide step twenty at index 4, the guide is advanced once the window is built.
            mRt = _uMain;
            AddStatic();
            if (mTavernMain != null && mTavernMain.tf != null)
            {
                UtilUI.SetWinNewEffect2(mTavernMain, null);
            }
			if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty && Cf.GUIDE_STEP_IDX == 4) {
                UI.instance.uMain.UpdateGuide();
			}
        }

        private void AddStatic()
        {
            // Lays the cover layer and the sliding pet picture, then the panel with its title,
            // frame, divider bars and close button; it ends by requesting "pub" data, which the
            // other builders read from Dt.inst.dPub.
            UtilUI.CreateColorCoverLayer(this, 1.0f);
            mTavernMain = RgCreator.CreateContainer(this, "mTavernMain", 0, 0);
            mTavernMain.SetPanel(false).depth = 3;
            mBgCont = UWinTool.CreatPetPainted(this, -1000f, -86f, 5, 11, 2, true, 2);
            UtilUI.ContLeftShowEffect(mBgCont, -323f, 0.35f, -800f, 35f);

            RgSprite BgImg = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 240, -5, 1);
            BgImg.SetStyle(UIBasicSprite.Type.Sliced);
            BgImg.SetWH(464, 620);
            Collider BgImgCollider = BgImg.GetCollider();

            RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 240, 292, 4);

            //方形边框
            RgSprite tavernBlackBg = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 240, -42, 2);
            tavernBlackBg.SetStyle(UIBasicSprite.Type.Sliced);
            tavernBlackBg.SetWH(442, 424);

            //格子横线
            RgSprite hengTip3 = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 240, -267, 3);
            hengTip3.SetStyle(UIBasicSprite.Type.Sliced);
            hengTip3.SetWH(3, 452);
            // Each bar is drawn 3 wide by 452 tall and rotated 90 degrees to lie horizontal.
            hengTip3.tf.localEulerAngles = new Vector3(0, 0, 90);

            RgSprite hengTip1 = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 240, 182, 3);
            hengTip1.SetStyle(UIBasicSprite.Type.Sliced);
            hengTip1.SetWH(3, 452);
            hengTip1.tf.localEulerAngles = new Vector3(0, 0, 90);

            RgSprite hengTip2 = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 240, 241, 3);
            hengTip2.SetStyle(UIBasicSprite.Type.Sliced);
            hengTip2.SetWH(3, 452);
            hengTip2.tf.localEulerAngles = new Vector3(0, 0, 90);

            RgSprite awardInBg = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 240, -42, 4);
            awardInBg.SetStyle(UIBasicSprite.Type.Sliced);
            awardInBg.SetWH(416, 400);
            awardInBg.SetColor(0x907E4DFF);

            RgSprite txt3 = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Text/Text", "xuyuanchi", 240, 296, 7);

            RgSprite closeBtn = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "close_btn", 425, 288, 5);
            UIEventListener closeBtnLis = closeBtn.GetEventLis(false, true, null);
            closeBtnLis.onClick += CloseWin;

            RgNetwork.SendHttp(mRt, "pub");
        }

        public void AddIGoBtn()
        {
            // Shows a placeholder label first; after a delay of 1 it is replaced by the free-spin
            // count when dPub.num is above zero, or the gem price with a half-size gem icon
            // otherwise.
            mGoBtnCont = RgCreator.CreateContainer(mTavernMain, "mGoBtnCont", mWinX + 0, 11, 5);
            RgTexture goBtn = RgCreator.CreateTexture(mGoBtnCont, "internalNGUI/Textures/btn_4", "btn_4", 0, -54, 2, UIWidget.Pivot.Center);
            UIEventListener goBtnLis = goBtn.GetEventLis(true, true, null);
            goBtnLis.onClick += ClickGoBtn;
            mPayTxt1 = RgCreator.CreateText(mGoBtnCont, Lang.inst().Get(2, 161), 0, -95, 10, 25, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
            mPayTxt1.SetColor(0xffffffff);

            mGoBtnCont.RegisterDelay(() =>
            {
                mPayTxt1 = UtilG.Destory(mPayTxt1);
                mPayIcon1 = UtilG.Destory(mPayIcon1);

                if (Dt.inst.dPub.num > 0)
                {
                    mPayTxt1 = RgCreator.CreateText(mGoBtnCont, Lang.inst().Get(2, 162, Dt.inst.dPub.num), 0, -95, 10, 25, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
                    mPayTxt1.SetColor(0xffffffff);
                }
                else
                {
                    mPayTxt1 = RgCreator.CreateText(mGoBtnCont, Lang.inst().Get(2, 166) + "[ffff00]" + Dt.inst.dPub.g + "[-]", 20, -95, 10, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
                    mPayTxt1.SetColor(0xffffffff);
                    mPayIcon1 = RgCreator.CreateSprite(mGoBtnCont, "externalNGUI/Atlas/Base/Base", "gem_icon", 40, -95, 5);
                    mPayIcon1.SetWHScale(0.5f);
                }
            }, 1);
        }
        //免费不需要弹出确认窗口
        public void ClickGoBtn(GameObject _obj)
        {
            // Any previous alert is destroyed first so repeated clicks leave one. Free spins start
            // at once; a paid spin shows a top-up alert when dCub.g is below the price dPub.g (80
            // gems against 100, say), otherwise a confirmation panel.
            mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
            mSubmitAlertCont = RgCreator.CreateContainer(this, "mSubmitAlertCont", 0, 0, 5);
            if (Dt.inst.dPub.num > 0)
            {
                Is_Free = true;
                // Both start paths reset the step state so BeginRound begins at slot 0 with 0.1 s
                // steps, then send the "h2" action and lay the input mask.
                mRoundCounter = 0;
                mRoundDeltaTime = 0.1f;//抽奖跳转间隔
                mRoundTotal = 0;
                mRoundIdx = -1;//当启动的时候为-1，和一开始动画操作一样。
                RgNetwork.SendHttp(mRt, "action", "&key=h2", 2);
                mGoBtnMask = RgCreator.CreateSprite(mGoBtnCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, -54, 15);
                mGoBtnMask.SetStyle(UIBasicSprite.Type.Sliced);
                mGoBtnMask.SetWH(Cf.screenToAppWidth * 3, Cf.screenToAppHeight * 3);
                mGoBtnMask.SetColor((uint)0x00000008);
                Collider mGoBtnMaskCollider = mGoBtnMask.GetCollider();
            }
            else
            {
                Is_Free = false;
                if (Dt.inst.dCub.g < Dt.inst.dPub.g)
                {
                    UWinTool.ShowSubmitAlert(mSubmitAlertCont, Lang.inst().Get(2, 103), 10, () =>
                    {
                        // Confirming the low-gem alert opens the SDK payment action.
                        TheSDK.instance.ZalvaliaPayAction();
                    }, null, 5, false, true);
                }
                else
                {
                    UWinTool.SaleSurePanel(mSubmitAlertCont, Dt.inst.dPub.g, Cf.ItemKindEnum.Gem, 5, 10, () =>
                    {
                        UtilG.Log("开始摇奖了啊    ");
                        // Reset here; BeginRound overwrites it when it finds the list entry
                        // matching dPub.i.
                        mAwardIdx = 0;
                        mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                        mGoBtnMask = RgCreator.CreateSprite(mGoBtnCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, -54, 15);
                        mGoBtnMask.SetStyle(UIBasicSprite.Type.Sliced);
                        mGoBtnMask.SetWH(Cf.screenToAppWidth * 3, Cf.screenToAppHeight * 3);
                        mGoBtnMask.SetColor((uint)0x00000008);
                        Collider mGoBtnMaskCollider = mGoBtnMask.GetCollider();
                        mRoundCounter = 0;
                        mRoundDeltaTime = 0.1f;//抽奖跳转间隔
                        mRoundTotal = 0;
                        mRoundIdx = -1;//当启动的时候为-1，和一开始动画操作一样。
                        RgNetwork.SendHttp(mRt, "action", "&key=h2", 2);
                    }, () =>
                    {
                        // Cancel only removes the panel: no request is sent and no mask is laid.
                        mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                    });
                }			
            }			
        }

        public void TavernFinish()
        {
            RDPub tPub = Dt.inst.dPub;
            if (!Is_Free) {
                // For a paid spin the shown gems drop by the price: gemNum 500 and price 100 give
                // 400, and the counter scrolls 500 to 400. Free spins keep the previous
                // mCacheGemNum.
                mCacheGemNum = gemNum - Dt.inst.dPub.g;
            }
            if (mGemText == null) {
                // Without an existing gem counter one is created at the panel position instead of
                // scrolling.
                mGemText = UtilIcon.GetResourceIcon(mTavernMain, 129f + mWinX, 179, 3, Cf.ItemKindEnum.Gem, Vector3.zero, false);
            } else {
                UtilUI.NumScroll(mGemText, gemNum, mCacheGemNum, Cf.ItemKindEnum.Gem, 1);
            }

            mPayTxt1 = UtilG.Destory(mPayTxt1);
            mPayIcon1 = UtilG.Destory(mPayIcon1);
            if (tPub.num > 0)
            {
                mPayTxt1 = RgCreator.CreateText(mGoBtnCont, Lang.inst().Get(2, 162, tPub.num), 0, -95, 10, 25, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
                mPayTxt1.SetColor(0xffffffff);
            }
            else
            {
                mPayTxt1 = RgCreator.CreateText(mGoBtnCont, Lang.inst().Get(2, 166) + "[ffff00]" + tPub.g + "[-]", 20, -95, 10, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
                mPayTxt1.SetColor(0xffffffff);
                mPayIcon1 = RgCreator.CreateSprite(mGoBtnCont, "externalNGUI/Atlas/Base/Base", "gem_icon", 40, -95, 5);
                mPayIcon1.SetWHScale(0.5f);
            }
            // BeginRound then runs every frame until it unregisters itself.
            RegisterUpdate(BeginRound);
        }

        public void BeginRound()
        {
            // Steps after which the highlight slows: 18 when the won award is in slots 0 to 5, 24
            // otherwise. With no id match, mAwardIdx keeps its previous value.
            int num = 24;
            RDPub tPub = Dt.inst.dPub;
            for (int i = 0, upperLimit = tPub.list.Count; i < upperLimit; i++)
            {
                if (tPub.list[i].id == tPub.i)
                {
                    mAwardIdx = i;
                    if (i < 6) {
                        num = 18;
                    }
                }
            }

            // Frame time accumulates, and subtracting the interval on each step carries the
            // leftover into the next one.
            mRoundCounter += Time.deltaTime;
            if (mRoundCounter > mRoundDeltaTime)
            {
                mRoundCounter -= mRoundDeltaTime;
                mRoundIdx++;
                mRoundTotal++;
                // The position is set before the wrap check, so slot 11 is shown before the index
                // goes back to -1.
                mThisAward.X = mAwardX[mRoundIdx];
                mThisAward.Y = mAwardY[mRoundIdx];

                if (mRoundIdx >= mAwardX.Length - 1)
                {
                    mRoundIdx = -1;
                }
                //旋转
                if (mRoundTotal > num)
                {
                    // After num steps each wait is 0.05 s longer: with num 18, the wait before
                    // step 20 is 0.15 s and before step 21 0.2 s.
                    mRoundDeltaTime += 0.05f;//间隔递进
                }

                //音效
                Sound.instance.Play("externalSound/Effect/xuyuanchi_zhuan_danyin");

                // Stops after step 25 + mAwardIdx, which lands on slot (24 + mAwardIdx) mod 12 =
                // mAwardIdx because 24 steps are two full laps; for mAwardIdx 3 it stops at step
                // 28 on slot 3.
                if (mRoundTotal > 24 + mAwardIdx)
                {
                    this.RegisterDelay(AddAwardDelay, 1.1f);
                    UnRegisterUpdate(BeginRound);
                    return;
                }
            }
        }


        private void AddAwardDelay()
        {
            // Plays the landing sound, starts the award effect, then drops itself from the timed
            // updates.
            Sound.instance.Play("externalSound/Effect/xuyuanchi_tanban");
            AddAwardEffen();
            UnRegisterTimedUpdate(AddAwardDelay);
        }

        public void AddMessage()
        {
            // Counters are created on the first call and only have their text updated later.
            if (mGemText == null) {
                mGemText = UtilIcon.GetResourceIcon(mTavernMain, -75f, 251, 4, Cf.ItemKindEnum.Gem, Vector3.zero, false);
            } else {
                mGemText.Text = Dt.inst.dCub.g + string.Empty;
            }
            if (mGoldText == null) {
                mGoldText = UtilIcon.GetResourceIcon(mTavernMain, -75f, 293, 4, Cf.ItemKindEnum.Gold, Vector3.zero, false);
            } else {
                mGoldText.Text = Dt.inst.dCub.s + string.Empty;
            }

            //当前换神时间
            RgSprite txt1 = RgCreator.CreateSprite(mTavernMain, "externalNGUI/Atlas/Base/Base", "flag_17", -192 + mWinX, 210, 3);
            RgLabel txt2 = RgCreator.CreateText(mTavernMain, Lang.inst().Get(2, 165), 74f, 210, 3, 25, UIWidget.Pivot.Left, 0f, 0xFAECBBFF);

            // Cooldown label that AddAwardItems passes to the countdown, so AddMessage must run
            // first.
            mTimeTxt = RgCreator.CreateText(mTavernMain, "NGUI/Font/num", string.Empty, 322f, 210, 10, 25, UIWidget.Pivot.Left, 0f, 0xFAECBBFF);
            // Current totals become the baselines that later spins scroll from.
            mCacheGemNum = Dt.inst.dCub.g;
            goldNum = Dt.inst.dCub.s;
            gemNum = Dt.inst.dCub.g;
        }

        public void AddAwardItems()
        {
            // The container is rebuilt on each call so a refresh does not stack duplicate slots,
            // and the highlight starts at slot 0.
            mAwardItems = UtilG.Destory(mAwardItems);
            mAwardItems = RgCreator.CreateContainer(mTavernMain, "mAwardItems", mWinX + 0, 11, 5);

            mThisAward = RgCreator.CreateSprite(mAwardItems, "externalNGUI/Atlas/Base/Base", "effect_1",
                mAwardX[0],
                mAwardY[0],
                2);

            mThisAward.SetStyle(UIBasicSprite.Type.Sliced);
            mThisAward.SetWH(104, 106);

            RDPub tPub = Dt.inst.dPub;
            mPayTxt1 = UtilG.Destory(mPayTxt1);
            mPayIcon1 = UtilG.Destory(mPayIcon1);
            if (tPub.num > 0)
            {
                mPayTxt1 = RgCreator.CreateText(mGoBtnCont, Lang.inst().Get(2, 162, Dt.inst.dPub.num), 0, -95, 10, 25, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
                mPayTxt1.SetColor(0xffffffff);
            }
            else
            {
                mPayTxt1 = RgCreator.CreateText(mGoBtnCont, Lang.inst().Get(2, 166) + "[ffff00]" + Dt.inst.dPub.g + "[-]", 20, -95, 10, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
                mPayTxt1.SetColor(0xffffffff);
                mPayIcon1 = RgCreator.CreateSprite(mGoBtnCont, "externalNGUI/Atlas/Base/Base", "gem_icon", 40, -95, 5);
                mPayIcon1.SetWHScale(0.5f);
            }

            // When the cooldown tPub.cd runs out, "pub" data is requested again.
            UtilUI.CountDown(mTavernMain, tPub.cd, mTimeTxt, () => {
                RgNetwork.SendHttp(mRt, "pub");
            }, true);

            // Entry i is drawn at slot i, so the list can hold at most twelve entries.
            for (int i = 0; i < tPub.list.Count; i++)
            {
                // Per-iteration copies, so each press handler uses its own slot position and item.
                float tAwardX = mAwardX[i];
                float tAwardY = mAwardY[i];

                RgSprite awardsBg = RgCreator.CreateSprite(mAwardItems, "externalNGUI/Atlas/Base/Base", "bg_4", mAwardX[i], mAwardY[i], 3);
                RDPubItem tAwardItem = tPub.list[i];
                string tAtlasPath = "externalNGUI/Atlas/Base/Base";
                RgSprite awardItem = null;
                // Ids 12, 14 and 15 load from an external atlas named by atlasName, "Base" in any
                // case uses the shared base atlas, and every other name loads from the internal
                // atlas folder.
                if (tPub.list[i].id == 12 || tPub.list[i].id == 14 || tPub.list[i].id == 15)
                {
                    tAtlasPath = "externalNGUI/Atlas/" + tPub.list[i].atlasName + "/" + tPub.list[i].atlasName;
                }
                else if (tPub.list[i].atlasName.Equals("Base", StringComparison.CurrentCultureIgnoreCase))
                {
                    tAtlasPath = "externalNGUI/Atlas/Base/Base";
                }
                else
                {
                    tAtlasPath = "internalNGUI/Atlas/" + tPub.list[i].atlasName + "/" + tPub.list[i].atlasName;
                }
                awardItem = RgCreator.CreateSprite(mAwardItems, tAtlasPath, tPub.list[i].iconName, mAwardX[i], mAwardY[i], 6);
				if (tPub.list[i].id == 15) {
                    awardItem.SetScale(0.6f);
				} else if (tPub.list[i].id == 16) {
                    awardItem.SetScale(1f);
				} else {
                    awardItem.SetScale(0.7f);
				}
                awardItem.GetEventLis(false, false, null).onPress += (GameObject _obj,bool _press) =>
                {
                    if (_press)
                    {
                        mAwardInfoCont = UtilG.Destory(mAwardInfoCont);
                        // While pressed, a tooltip with the item name and description sits 20 left
                        // and 70 above the slot; release destroys it.
                        mAwardInfoCont = RgCreator.CreateContainer(mTavernMain, "mStoneInfoCont", tAwardX - 20, tAwardY + 70, 10);

                        RgSprite bg = RgCreator.CreateSprite(mAwardInfoCont, "externalNGUI/Atlas/Base/Base", "bg_36", 0, 0, 20);
                        RgLabel nameLabel = RgCreator.CreateText(mAwardInfoCont, tAwardItem.name, 0, 38, 30, 20, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
                        RgLabel descLable = RgCreator.CreateText(mAwardInfoCont, tAwardItem.desc, 0, -22.2f, 30, 20, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
                        descLable.SpacingY = 5;
                    }
                    else
                    {
                        mAwardInfoCont = UtilG.Destory(mAwardInfoCont);
                    }
                };
                RgLabel awardNum = RgCreator.CreateText(mAwardItems, "NGUI/Font/num", tPub.list[i].cntStr,
                    mAwardX[i], mAwardY[i] - 28, 15, 18, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
                awardNum.SetOutline(0x000000ff, 1, 1);
                awardNum.SetColor(0xffffffff);
            }
        }

        public override void CloseWin(GameObject _go)
        {
            // The background slides out, and once the closing effect finishes the window is closed
            // and removed and the initial view refreshed.
            UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35f);
            UtilUI.SetWinNewEffect3(mTavernMain, () =>
            {
                base.CloseWin(_go);
                mRt.RemoveWinTavern();
                mRt.RemoveUBg();
                mRt.UpdateInitial(false);
            });
        }

        private void AddAwardEffen()
        {
            //按钮状态
            if (Dt.inst.dCub.GetTipNum(Cf.RedTipEnum.FreeDrawes) <= 0) {
                // When no free draws remain by the tip count, the pubs building is told to switch
                // off its free state.
                EHomeScene.instance.mBuildDic[Cf.BuildEnum.Pubs].FreePub(false);
            }

            mAwardEffeCont = UtilG.Destory(mAwardEffeCont);
            mAwardEffeCont = RgCreator.CreateContainer(this, "mAwardEffeCont", 0, 0, 5);
            // Effect layer at depth 20; 1.5 s later a particle effect plays on the UI layer and
            // the reward is shown.
            mAwardEffeCont.SetPanel(false).depth = 20;

            this.RegisterDelay(() =>
            {
                GameObject tParticleEffect = Util3D.PlayParticleEffect(mAwardEffeCont.tf, "Effect/Rg/Prefab/ui_effcts_title_light", new Vector3(24.2f, 158f, 0f));
                UtilG.SetTreeLayer(tParticleEffect.transform, "Layer_UI");
                AddAwardDelayItem();
            }, 1.5f);
        }

        private void AddAwardDelayItem()
        {
            mAwardContainer = UtilG.Destory(mAwardContainer);
            // Counters scroll from the before-spin baselines to the server totals: gold from
            // goldNum, gems from mCacheGemNum.
            UtilUI.NumScroll(mGoldText, goldNum, Dt.inst.dCub.s, Cf.ItemKindEnum.Gold, 1);
            UtilUI.NumScroll(mGemText, mCacheGemNum, Dt.inst.dCub.g, Cf.ItemKindEnum.Gem, 1);
            RDPub tPub = Dt.inst.dPub;
            mAwardContainer = RgCreator.CreateContainer(this, "tItemContainer", 0, 0);
            mAwardContainer.SetPanel(false).depth = 25;
            mAwardContainer.SetPanel(false).sortingOrder = 1;
            List<object> tmpList = new List<object>();

            // Only the first entry whose id equals dPub.i is turned into a reward; the break after
            // the switch ends the loop.
            for (int i = 0; i < tPub.list.Count; i++)
            {
                if (tPub.list[i].id == tPub.i)
                {
                    // Ids 1 to 5, 9 to 11, 13, 6 to 8, 12 and 14 become items with fixed ids and
                    // counts parsed from cntStr, so cntStr must be a plain integer there; 15 is a
                    // random rune.
                    switch (tPub.list[i].id)
                    {
                        //大招
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            RDItem tRDItem = new RDItem();
                            tRDItem.id = 1002;
                            tRDItem.count = int.Parse(tPub.list[i].cntStr);
                            tmpList.Add(tRDItem);
                            break;
                        case 9:
                        case 10:
                        case 11:
                            RDItem tRDItem1 = new RDItem();
                            tRDItem1.id = 1003;
                            tRDItem1.count = int.Parse(tPub.list[i].cntStr);
                        tmpList.Add(tRDItem1);
                            break;
                    case 13:
                            RDItem tRDItem2 = new RDItem();
                            tRDItem2.id = 1004;
                            tRDItem2.count = int.Parse(tPub.list[i].cntStr);
                        tmpList.Add(tRDItem2);
                            break;
                    // 小招
                    case 6:
                    case 7:
                    case 8:
                            RDItem tRDItem3 = new RDItem();
                            tRDItem3.id = 1001;
                            tRDItem3.count = int.Parse(tPub.list[i].cntStr);
                        tmpList.Add(tRDItem3);
                            break;
                    case 12:
                            RDItem tRDItem4 = new RDItem();
                            tRDItem4.id = 20001;
                            tRDItem4.count = int.Parse(tPub.list[i].cntStr);
                            tmpList.Add(tRDItem4);
                            break;
                    case 14:
                            RDItem tRDItem5 = new RDItem();
                            tRDItem5.id = 20002;
                            tRDItem5.count = int.Parse(tPub.list[i].cntStr);
                        tmpList.Add(tRDItem5);
                        break;
                    case 15:
                            RDRune tRandRune = new RDRune();
                            tRandRune.quality = RDRune.RuneQuality.Random;
                            tRandRune.runeSet = RDRune.RuneSet.RANDOM;
                            tmpList.Add(tRandRune);
                            break;
                    case 16:
                        // The shown unit copies kind, star and element from mReceiveUnit; its
                        // model comes from the base data when wakeFromData is set.
                        var dUnit = mReceiveUnit;
                            if (dUnit != null) {
                            RDUnit tmUunit = new RDUnit();
                                tmUunit.kindId = dUnit.kindId;
                                tmUunit.star = dUnit.star;
                                var baseunit = RDUnit.GetBaseByKindId(dUnit.kindId);
                                if (baseunit.wakeFromData != null) {
                                    tmUunit.modelId = baseunit.modelId;
                                } else {
                                    tmUunit.modelId = dUnit.modelId;
                                }
                            tmUunit.element = dUnit.element;
                            tmpList.Add(tmUunit);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                }
            }

            // Baselines move to the new totals so the next spin scrolls from here.
            mCacheGemNum = Dt.inst.dCub.g;
            goldNum = Dt.inst.dCub.s;
            gemNum = Dt.inst.dCub.g;
            // With no reward (no id match, unhandled id, or id 16 without a unit) the popup is
            // skipped and the layers are cleared at once.
            if (tmpList != null && tmpList.Count > 0)
            {
                UWinTool.GetSpeacialAward(SpeacialAward.NewItem, tmpList, mAwardContainer, () => {
                    mGoBtnMask = UtilG.Destory(mGoBtnMask);
                    mAwardEffeCont = UtilG.Destory(mAwardEffeCont);
                    mAwardContainer = UtilG.Destory(mAwardContainer);
                    // Closing the popup clears the mask and layers and, at guide step twenty index
                    // 5, advances the guide.
                    if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty && Cf.GUIDE_STEP_IDX == 5) {
                        UI.instance.uMain.UpdateGuide();
                    }
                }, 0f, 0f, 0, 0f, 1);
            }
            else
            {
                mGoBtnMask = UtilG.Destory(mGoBtnMask);
                mAwardEffeCont = UtilG.Destory(mAwardEffeCont);
                mAwardContainer = UtilG.Destory(mAwardContainer);
            }
        }
    }
}
