/*
 * Builds and runs the essence compound window: a list of essences grouped by kind with their owned
 * counts, and a panel that turns a picked lower essence into the next one. AddStatic builds the
 * frame once, asks the server for essence data, then runs AddMessage, AddData and AddItem in that
 * order, because AddItem draws only from the tDic grouping that AddData fills. Clicking a level 1
 * or 2 icon hands its RDEssence record through listener parameters into AddCompoundWin and then
 * ClickCompound, which checks gold and count, asks for confirmation, plays two timed effects and
 * sends the compound request. UpdateEssenseNum reruns the three build steps and marks the last
 * compounded essence, using mHookList and essenceTextDic, both keyed by essence id, to reach each
 * row's check mark and count label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Window closing comes from UWin; CloseWin below wraps the base close in an exit animation and
    /// then tells the owning UMain to drop this window.
    /// </summary>
    public class UWinCompound : UWin
    {
        /// <summary>
        /// Owning main UI, set in Init; it is passed to every HTTP request and notified when the
        /// window closes.
        /// </summary>
        public UMain mRt;
        public RgContainer mCompoundMain;
        /// <summary>
        /// Holds the essence rows under a mask; every AddItem call destroys it and creates a new
        /// one, so sprites from an earlier build are gone afterwards.
        /// </summary>
        public RgContainer mItemCont;
        public RgContainer mMask;
        /// <summary>
        /// Compound panel with source slot, target slot, price and button; each AddCompoundWin call
        /// destroys and recreates it.
        /// </summary>
        public RgContainer mCompoudCont;

        /// <summary>
        /// Click blocker over the compound button, created on confirm and destroyed once the second
        /// effect's delay has passed.
        /// </summary>
        private RgSprite mHechengMask;                              //合成遮罩
        private RgLabel mGemText;               //砖石数字
        private RgLabel mGoldText;              //金钱的数字

        /// <summary>
        /// Gold amount last shown, kept so AddMessage can scroll the label from the old value to
        /// the new one.
        /// </summary>
        private int goldNum; //记录玩家此时的金币数
        /// <summary>
        /// Record of the last compound attempt, set in ClickCompound before the gold and count
        /// checks; UpdateEssenseNum uses its id and toId to find the consumed and produced rows.
        /// </summary>
        private RDEssence selectEssence;

        /// <summary>
        /// Horizontal offset added to every row element; with 240 the first item sits at -406 + 240
        /// = -166.
        /// </summary>
        private float mWinX = 240f;
        private float mCompoudWinX = -200f;

        /// <summary>
        /// Essence id to its hidden check-mark sprite, refilled by AddItem; ClickLv and
        /// UpdateEssenseNum index it with ids taken from essenceTextDic, so both maps must hold the
        /// same keys.
        /// </summary>
        Dictionary<int, RgSprite> mHookList = new Dictionary<int, RgSprite>();
        /// <summary>
        /// Essence id to its "x" count label, refilled by AddItem together with mHookList.
        /// </summary>
        Dictionary<int, RgLabel> essenceTextDic = new Dictionary<int, RgLabel>();
        /// <summary>
        /// Essence kind to the records of that kind, built by AddData and sorted in place by id
        /// inside AddItem.
        /// </summary>
        Dictionary<Cf.EssenceEnum, List<RDEssence>> tDic = new Dictionary<Cf.EssenceEnum, List<RDEssence>>();

        /// <summary>
        /// Multiplier applied to compMny for the shown price; AddStatic resets it to 1, so the
        /// shown price is compMny rounded.
        /// </summary>
        private float priceRatio = 1f;

        /// <summary>
        /// Stores the main UI before AddStatic because AddStatic sends the essence request through
        /// mRt.
        /// </summary>
        public override void Init(UMain _uMain)
        {
            mRt = _uMain;
            AddStatic();

            // AddStatic has just created mCompoundMain, so the opening effect runs once the
            // container and its transform exist.
            if (mCompoundMain != null && mCompoundMain.tf != null)
            {
                UtilUI.SetWinNewEffect2(mCompoundMain, null);             
            }
        }

        RgContainer mBgCont = null; //背景
        /// <summary>
        /// Creates the background creature art at x -1000 and slides it in; CloseWin slides the
        /// same container back toward -1000.
        /// </summary>
        private void LoadHelp()
        {
            //生物素材
            mBgCont = UWinTool.CreatPetPainted(this, -1000, -86, 5, 1, 2, true);

            //背景左移特效   3层的
            UtilUI.ContLeftShowEffect(mBgCont, -469 + 146, 0.35f, -800, 35, null);
        }

        /// <summary>
        /// 创建静态元素
        /// </summary>
        private void AddStatic()
        {
            // The color cover is the first child, so it lies under everything built afterwards.
            UtilUI.CreateColorCoverLayer(this, 1f);
            priceRatio = 1f;

            mCompoundMain = RgCreator.CreateContainer(this, "mCompoundMain", 0, 0, 0);
            // Depth 3 keeps this panel under the compound panel, which AddCompoundWin sets to
            // depth 6.
            mCompoundMain.SetPanel(false).depth = 3;


            //背景素材
            LoadHelp();

            //黑色的透明遮罩  使用16切片
            RgContainer iconCont = UtilUI.CreateMask(mCompoundMain, new Vector3(0, 0, 0), new Vector4(0, 0, 960, 640), 4, 0);

            UtilG.Log("打开了精髓合成！！！！");

            // The collider makes the panel background take clicks, so touches on it do not reach
            // what lies behind the window.
            RgSprite mCompoundBg = RgCreator.CreateSprite(mCompoundMain, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 240,  -5, 1);
            mCompoundBg.SetStyle(UIBasicSprite.Type.Sliced);
            mCompoundBg.SetWH(464, 626);
            mCompoundBg.GetCollider();

            RgCreator.CreateSprite(mCompoundMain, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 240, 295, 4);
            RgSprite barLeft = RgCreator.CreateSprite(mCompoundMain, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 240, 131, 2);
            barLeft.SetStyle(UIBasicSprite.Type.Sliced);
            barLeft.SetWH(3, 452);
            barLeft.tf.localEulerAngles = new Vector3(0, 0, 90);
            RgSprite barRight = RgCreator.CreateSprite(mCompoundMain, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 240, 200, 2);
            barRight.SetStyle(UIBasicSprite.Type.Sliced);
            barRight.SetWH(3, 452);
            barRight.tf.localEulerAngles = new Vector3(0, 0, 90);

            RgSprite closeBtn = RgCreator.CreateSprite(mCompoundMain, "externalNGUI/Atlas/Base/Base", "close_btn", 425, 288, 5);
            UIEventListener closelis = closeBtn.GetEventLis(true, true);
            closelis.onClick += CloseWin;

            RgSprite mName = RgCreator.CreateSprite(mCompoundMain, "externalNGUI/Atlas/Text/Text", "gouyuqianghua", 240, 298, 7);

            //请求服务器发送精髓信息
            RgNetwork.SendHttp(mRt, "essence", string.Empty, 0);

            // Draws the empty compound panel so its frames show before any icon is picked; with
            // null, no handler is attached to the button and the price reads 0.
            AddCompoundWin(null);

            // Set before AddMessage so later calls have a starting value to scroll from; on this
            // first call both labels are created instead.
            goldNum = Dt.inst.dCub.s;
            AddMessage();
            AddData();
            AddItem();
        }

        /// <summary>
        /// 添加信息界面
        /// </summary>
        public void AddMessage()
        {
            // The first call creates the gold and gem icons; later calls only update the existing
            // labels.
            if (mGoldText == null)
                mGoldText = UtilIcon.GetResourceIcon(mCompoundMain, -75, 273, 3, Cf.ItemKindEnum.Gold, Vector3.zero);
            else
            {
                mGoldText.Text = Dt.inst.dCub.s + string.Empty;
                // Scrolls from the previously recorded amount to the current one, for example from
                // 500 down to 300 after spending 200 gold.
                UtilUI.NumScroll(mGoldText, goldNum, Dt.inst.dCub.s, Cf.ItemKindEnum.Gold);
            }
            if (mGemText == null)
                mGemText = UtilIcon.GetResourceIcon(mCompoundMain, -75, 231, 3, Cf.ItemKindEnum.Gem, Vector3.zero);
            else
                mGemText.Text = Dt.inst.dCub.g + string.Empty;

            // Recorded last so the next call scrolls from what is shown now.
            goldNum = Dt.inst.dCub.s;
        }

        /// <summary>
        /// 更新精髓数据
        /// </summary>
        public void AddData()
        {
            // Rebuilds tDic from every essence definition, using the player's owned record from
            // dEssenceTest wherever the ids match, so essences the player lacks still appear with
            // a count of 0.
            RDNEssence testEssence = Dt.inst.dEssenceTest;
            
            tDic.Clear();
            tDic = new Dictionary<Cf.EssenceEnum, List<RDEssence>>();
            Dictionary<int, RDEssence> dic = RDEssence.GetAll();
            foreach (KeyValuePair<int, RDEssence> kvp in dic)
            {
                RDEssence tData = kvp.Value;
                // Zeroes the definition's count first; when no owned record matches, this zero is
                // what the row shows.
                tData.num = 0;
                // Linear search per definition; on a match the owned record, with its num, takes
                // the definition's place in the list.
                foreach (RDEssence tEssence in testEssence.essenceList)
                {
                    if (tEssence.id == tData.id)
                    {
                        tData = tEssence;
                        break;
                    }
                }
                // The first record of each kind creates that kind's list; later ones are appended
                // to it.
                if (tDic.ContainsKey(tData.kind))
                {
                    (tDic[kvp.Value.kind] as List<RDEssence>).Add(tData);
                }
                else
                {
                    List<RDEssence> tList = new List<RDEssence>();
                    tList.Add(tData);
                    tDic.Add(tData.kind, tList);
                }
            }
        }

        /// <summary>
        /// 添加items
        /// </summary>
        public void AddItem()
        {
            // Both maps are cleared before the rows are rebuilt, because Dictionary.Add below
            // throws on a key that is already present.
            mHookList.Clear();
            essenceTextDic.Clear();

            // Drops the old row container, with all its sprites and listeners, before building a
            // fresh one.
            mItemCont = UtilG.Destory(mItemCont);
            mItemCont = RgCreator.CreateContainer(mCompoundMain, "mItemCont", 0, 0, 0);

            //黑色的透明遮罩  使用16切片
            mMask = UtilUI.CreateMask(mItemCont, new Vector3(240, -42, 0), new Vector4(0, 0, 440, 333), 4, 0);

            int index = 0;

            // One row per kind, in tDic's enumeration order; index counts rows to place them
            // vertically.
            foreach (KeyValuePair<Cf.EssenceEnum, List<RDEssence>> vp in tDic)
            {
                string tEssenceKindName = string.Empty;
                string tEssenceIconName = string.Empty;
                // A kind not listed here keeps an empty name and icon name, so its row shows no
                // kind title or icon sprite name.
                switch (vp.Key)
                {
                    case Cf.EssenceEnum.Water:
                        tEssenceKindName = Lang.inst().Get(1, 53); ;
                        tEssenceIconName = "element_water";
                        break;
                    case Cf.EssenceEnum.Fire:
                        tEssenceKindName = Lang.inst().Get(1, 52);
                        tEssenceIconName = "element_fire";
                        break;
                    case Cf.EssenceEnum.Wind:
                        tEssenceKindName = Lang.inst().Get(1,54);
                        tEssenceIconName = "element_wind";
                        break;
                    case Cf.EssenceEnum.Light:
                        tEssenceKindName = Lang.inst().Get(1,55);
                        tEssenceIconName = "element_light";
                        break;
                    case Cf.EssenceEnum.Dark:
                        tEssenceKindName = Lang.inst().Get(1, 56);
                        tEssenceIconName = "element_dark";
                        break;
                    case Cf.EssenceEnum.Magic:
                        tEssenceKindName = Lang.inst().Get(1, 51);
                        tEssenceIconName = "essence_magic_icon";
                        break;
                    default:
                        break;
                }

                // Rows step down 120 units: index 0 at y 110, index 1 at -10, index 2 at -130.
                RgContainer tSubItemCont = RgCreator.CreateContainer(mMask, "tItemCont", 0, 110 - index * 120, 0);

                RgSprite tBg = RgCreator.CreateSprite(tSubItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, 0, 0);
                tBg.SetStyle(UIBasicSprite.Type.Sliced);
                tBg.SetWH(432, 118);
                // While guide step twenty-three is at sub-step 4 or lower, rows get no
                // drag-scroll, so the list stays put under the guide's pointer.
                if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX <= 4)
                {
                }
                else
                {
                    tBg.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);
                }
               
                RgSprite tBgIn = RgCreator.CreateSprite(tSubItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 0, -19, 0);
                tBgIn.SetStyle(UIBasicSprite.Type.Sliced);
                tBgIn.SetWH(407, 64);

                RgCreator.CreateSprite(tSubItemCont, "externalNGUI/Atlas/Base/Base", tEssenceIconName, -425 + mWinX, 33, 4);
                RgLabel tEssenceName = RgCreator.CreateText(tSubItemCont, tEssenceKindName, -406 + mWinX, 34, 7,25, UIWidget.Pivot.Left, 0, 0xfaf5e3ff);
                tEssenceName.SetShadow(0x35271fff, 1, 1);

                //按等级排序
                RDEssence tSortID = null;
                // Pairwise swap sort into ascending id order, done in place on the tDic list; ids
                // 3, 1, 2 become 1, 3, 2 after i = 0 and 1, 2, 3 after i = 1.
                for (int i = 0; i < vp.Value.Count; i++)
                {
                    for (int j = i + 1; j < vp.Value.Count; j++)
                    {
                        if (vp.Value[i].id > vp.Value[j].id)
                        {
                            tSortID = vp.Value[i];

                            vp.Value[i] = vp.Value[j];
                            vp.Value[j] = tSortID;
                        }
                    }
                }

                RDEssence tEssenseIds = null;
                for (int i = 0; i < vp.Value.Count; i++)
                {
                    RDEssence tData = vp.Value[i];

                    // Items step 140 units right: with mWinX 240, item 0 sits at x -166, item 1 at
                    // -26, item 2 at 114.
                    RgSprite tFrame1 = RgCreator.CreateSprite(tSubItemCont, "externalNGUI/Atlas/Base/Base", "frame_1", -406 + mWinX + i * 140, -18, 4);
                    tFrame1.SetWH(65, 65);
                    RgSprite tFrame3 = RgCreator.CreateSprite(tSubItemCont, "externalNGUI/Atlas/Base/Base", "frame_3", -406 + mWinX + i * 140, -18, 5);
                    tFrame3.SetWH(65, 65);

                    RgSprite mHook = RgCreator.CreateSprite(tSubItemCont, "externalNGUI/Atlas/Base/Base", "hook_1", -390 + mWinX + i * 140, -26, 7);
                    // Hidden until the item is picked in ClickLv or marked as consumed in
                    // UpdateEssenseNum.
                    mHook.active = false;
                    // Keyed by essence id; an id that appears twice across kinds would make Add
                    // throw.
                    mHookList.Add(tData.id, mHook);


                    // Icon name is built from the kind's integer value and the level, for example
                    // kind 2 level 1 gives "icon_ess_2_1".
                    RgSprite tEssenceIcon = RgCreator.CreateSprite(tSubItemCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_ess_" + (int)tData.kind + "_" + tData.lv, -406 + mWinX + i * 140, -18, 6);
                    if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX <= 4)
                    {
                    }
                    else
                    {
                        tEssenceIcon.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100);
                    }
                    //新手引导9
                    if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX <= 4 && vp.Key == Cf.EssenceEnum.Water &&
                        i == 0 && tData.num < 10)
                    {
                        // During the guide's early sub-steps, the first water essence is raised by
                        // 10 when under 10, so the player has enough to compound; the label below
                        // shows the raised count.
                        tData.num += 10;
                    } 

                    RgLabel tEssenceNum = RgCreator.CreateText(tSubItemCont, "NGUI/Font/num", "x" + tData.num, -375 + mWinX + i * 140, -39, 7,18, UIWidget.Pivot.Left, 0, 0xfaf5e3ff);
                    tEssenceIcon.SetWH(49, 49);
                    essenceTextDic.Add(tData.id, tEssenceNum);
                    //初级精髓可以合成 
                    if (tEssenceIcon != null)
                    {
                        // Compares lv with the integer values of the Lv1 and Lv2 enum members;
                        // only these levels open the compound panel.
                        if (tData.lv == Cf.EssenceLvEnum.Lv1.GetHashCode() || tData.lv == Cf.EssenceLvEnum.Lv2.GetHashCode())
                        {
                            UIEventListener tMaskClick = tEssenceIcon.GetEventLis(false, true);
                            // The record travels as the listener parameter; ClickLv and
                            // AddCompoundWin read it back from the clicked object.
                            tMaskClick.parameter = tData;
                            tMaskClick.onClick += ClickLv;
                        }
                        else
                        {
                            // Any other level gets a handler that only shows an info message.
                            UIEventListener tMaskClick = tEssenceIcon.GetEventLis(false, true);
                            tMaskClick.onClick += ClickLv3;
                        }
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// 更新精髓数量
        /// </summary>
        public void UpdateEssenseNum()
        {
            // Rebuilds gold, data and rows from the current stored data, so every label and hook
            // is reset before the last compounded essence is marked again.
            AddMessage();
            AddData();
            AddItem();

            if (selectEssence != null)
            {
                //找到选中精髓的id
                int curID = 0;
                int toID = 0;
                
                // Takes the id and toId of selectEssence only if its id is still present in its
                // kind's rebuilt list; otherwise both stay 0.
                foreach (Cf.EssenceEnum keys in tDic.Keys)
                {
                    if (selectEssence.kind == keys)
                    {
                        for (int i = 0; i < tDic[keys].Count; i++)
                        {
                            if (selectEssence.id == tDic[keys][i].id)
                            {
                                curID = selectEssence.id;
                                toID = selectEssence.toId;
                                break;
                            }
                        }
                    }
                }

                // Looks up the fresh records for both ids, since the rebuilt lists may hold
                // different objects with updated counts.
                RDEssence curEssense = null;
                RDEssence toEssense = null;

                //根据ID找到 选择的精髓数据
                foreach (Cf.EssenceEnum keys in tDic.Keys)
                {
                    if (selectEssence.kind == keys)
                    {
                        for (int i = 0; i < tDic[keys].Count; i++)
                        {
                            if (curID == tDic[keys][i].id)
                            {
                                curEssense = tDic[keys][i];
                                UtilG.Log("curEssense.num========111111111111111111111========" + curEssense.num);
                            }
                            if (toID == tDic[keys][i].id)
                            {
                                toEssense = tDic[keys][i];
                                UtilG.Log("toEssense.num========111111111111111111111========" + toEssense.num);
                            }
                            if (curEssense != null && toEssense != null)
                                break;
                        }
                    }
                }

                UtilG.Log("curID===========" + curID);
                UtilG.Log("toID===========" + toID);

                // The consumed row gets its new count and a visible check mark; the produced row
                // gets only its new count.
                foreach (int id in essenceTextDic.Keys)
                {
                    if (curID == id)
                    {//消耗的
                        UtilG.Log("curEssense.num================" + curEssense.num);
                        essenceTextDic[id].Text = "x" + curEssense.num;
                        mHookList[id].active = true;
                        UtilG.Log("id===========" + id);
                        UtilG.Log("mHookList[id]===========" + mHookList[id]);
                    }
                    if (toID == id)
                    {
                        UtilG.Log("toEssense.num================" + toEssense.num);
                        essenceTextDic[id].Text = "x" + toEssense.num;
                       
                    }
                }
                //新手引导 15
                if (Cf.IS_GUIDE &&Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_three)&& Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three)
                {
                    // During guide step twenty-three the rows are rebuilt once more from tDic, and
                    // the new rows start with every hook hidden.
                    AddItem();
                }
            }
        }

        /// <summary>
        /// 判断传入的数据认识有选中
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public bool IsHaveHookId(int _id)
        {
            // Linear scan of the displayed ids; returns true only if _id has a row built by the
            // last AddItem call.
            bool isHave = false;
            foreach (int id in essenceTextDic.Keys)
            {
                if (_id == id)
                {
                    isHave = true;
                    break;
                }
            }
            return isHave;
        }

        /// <summary>
        /// Handles a click on a level 1 or 2 icon: rebuilds the compound panel for it, then shows
        /// the check mark on that item only.
        /// </summary>
        private void ClickLv(GameObject _obj)
        {
            // The panel is rebuilt before the hooks change, and with the clicked icon, so the
            // button's listener carries the same record.
            AddCompoundWin(_obj);
            if (_obj != null)
            {
                RDEssence tData = (RDEssence)RgView.GetListener(_obj).parameter;
                int tCurID = tData.id;
                UtilG.Log("tCurID===========" + tCurID);
                // Every displayed id is visited, so exactly the clicked item's hook ends up
                // visible.
                foreach (int id in essenceTextDic.Keys)
                {
                    if (tCurID == id)
                    {
                        mHookList[id].active = true;
                        UtilG.Log("id===========" + id);
                    }
                    else
                    {
                        mHookList[id].active = false;
                    }
                } 
            }
            //新手引导
            if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX == 3)
            {
                // Moves the guide from sub-step 3 to 4 and redraws the forced guide, which
                // ClickCompound expects at sub-step 4.
                Cf.GUIDE_STEP_IDX = 4;
                GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
            }
        }

        /// <summary>
        /// Handles clicks on essences of any level other than 1 or 2; it only shows a localized
        /// info message and leaves the panel unchanged.
        /// </summary>
        private void ClickLv3(GameObject _obj)
        {
            UtilG.Log("高级精髓");
            UtilUI.CreateInfo(mCompoundMain, Lang.inst().Get(2, 301), 0, 0);
        }

        /// <summary>
        /// 添加合成窗口
        /// </summary>
        private void AddCompoundWin(GameObject _obj)
        {
            // Destroys the previous panel first, so repeated clicks never stack panels.
            mCompoudCont = UtilG.Destory(mCompoudCont);
            mCompoudCont = RgCreator.CreateContainer(mCompoundMain, "mCompoudCont", 0, 0, 9);
            mCompoudCont.SetPanel(false).depth = 6;

            //第一个父级容器 
            RgSprite mBg1 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 130, 220, 3);
            mBg1.SetStyle(UIBasicSprite.Type.Sliced);
            mBg1.SetWH(80, 80);

            RgSprite mPing1 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "frame_3", 130, 220, 4);
            mPing1.SetWH(82, 82);

            RgSprite mBgName1 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 130, 156, 3);
            mBgName1.SetStyle(UIBasicSprite.Type.Sliced);
            mBgName1.SetWH(150, 32);

            RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "flag_22", 240, 225, 4);

            //第二个父级容器
            RgSprite mBg2 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 360, 220, 3);
            mBg2.SetStyle(UIBasicSprite.Type.Sliced);
            mBg2.SetWH(80, 80);

            RgSprite mPing2 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "frame_3", 360, 220, 4);
            mPing2.SetWH(82, 82);

            RgSprite mBgName2 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 360, 156, 3);
            mBgName2.SetStyle(UIBasicSprite.Type.Sliced);
            mBgName2.SetWH(150, 32);

            RgSprite qianghuaBg = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "bg_5", 240, -255, 4);
            RgSprite tPress = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "bg_1", 240, -255, 5);
            // Pressed-state overlay for the button, shown while it is held by the press handler
            // below.
            tPress.active = false;
            RgSprite mbg1 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Text/Text", "qianghua", 240, -240, 10);

            RgLabel compoundPrice = RgCreator.CreateText(mCompoudCont, "NGUI/Font/num", "0", 230, -278, 7,20, UIWidget.Pivot.Left, 0, 0xfaf5e3ff);
            compoundPrice.SetOutline(0xff,1,1);
            RgSprite mGoldIcon = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "gold_icon", 205, -275, 6);
            mGoldIcon.SetWHScale(0.6f);

            // With null only the empty frames, arrow, button and a price of 0 are drawn; source,
            // target and click handling need a record.
            if (_obj != null)
            {
                RDEssence tData = (RDEssence)RgView.GetListener(_obj).parameter;

                RgSprite mCompoundIcon1 = null;
                RgLabel mCompoundNum1 = null;
                RgLabel mCompoundIconName1 = null;

                RgSprite mCompoundIcon2 = null;
                RgLabel mCompoundNum2 = null;
                RgLabel mCompoundIconName2 = null;

                // Source and target icons share the kind and differ by one level, for example
                // "icon_ess_1_2" and "icon_ess_1_3".
                string srcIconName = "icon_ess_" + (int)tData.kind + "_" + tData.lv;
                string targIconName = "icon_ess_" + (int)tData.kind + "_" + (tData.lv + 1);

                // The target's name comes from the definition looked up by toId, while its icon
                // comes from lv + 1.
                RDEssence targdata = RDEssence.GetById(tData.toId);

                mCompoundIcon1 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/IconItem/IconItem", srcIconName, 130, 220, 6);
                mCompoundIcon1.SetWH(65, 65);
                // Shows compCnt, the number of source essences one compound consumes; the target
                // side always shows 1.
                mCompoundNum1 = RgCreator.CreateText(mCompoudCont, "NGUI/Font/num", string.Empty + tData.compCnt, 160, 188, 7,18, UIWidget.Pivot.BottomRight, 0, 0xfaf5e3ff);
                mCompoundNum1.SetOutline(0xff,1,1);
                mCompoundIconName1 = RgCreator.CreateText(mCompoudCont, tData.name, 130, 156, 7,18 , UIWidget.Pivot.Center, 0, 0xfaf5e3ff);

                mCompoundIcon2 = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/IconItem/IconItem", targIconName, 360, 220, 6);
                mCompoundIcon2.SetWH(65, 65);
                mCompoundNum2 = RgCreator.CreateText(mCompoudCont, "NGUI/Font/num", string.Empty + 1, 390, 188, 7,18, UIWidget.Pivot.BottomRight, 0, 0xfaf5e3ff);
                mCompoundNum2.SetOutline(0xff, 1, 1);
                mCompoundIconName2 = RgCreator.CreateText(mCompoudCont, targdata.name, 360, 156, 7,18, UIWidget.Pivot.Center, 0, 0xfaf5e3ff);

                // Rounds priceRatio × compMny, for example 1 × 250 gives "250".
                compoundPrice.Text = Mathf.RoundToInt(priceRatio * tData.compMny) + string.Empty;

                UIEventListener tPressLis = qianghuaBg.GetEventLis(false, true);
                // Shows the pressed overlay while the button is held and hides it on release.
                tPressLis.onPress += delegate(GameObject _go, bool _press)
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


                UIEventListener tMaskClick = qianghuaBg.GetEventLis(false, true);
                // The same record is handed on to ClickCompound through this parameter.
                tMaskClick.parameter = tData;
                tMaskClick.onClick += ClickCompound;
            }

        }

        /// <summary>
        /// 点击合成
        /// </summary>
        /// <param name="_obj"></param>
        private void ClickCompound(GameObject _obj)
        {
            // Record from the button's listener, set by AddCompoundWin from the icon that was
            // clicked.
            RDEssence tData = (RDEssence)RgView.GetListener(_obj).parameter;
            //新手引导给10个，省的跑图搜了
            if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_three) && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX <= 4 && tData.num < 10)
            {
                // Guide top-up matching the one in AddItem, so the count check below passes during
                // the guide.
                tData.num += 10;
            }
            selectEssence = tData;
            // Checked in order: not enough gold first, then too few source essences, and only then
            // the confirmation dialog.
            if (tData.compMny > Dt.inst.dCub.s)
            {
                UWinTool.ShowSubmitAlert(mCompoudCont, Lang.inst().Get(2, 116), 16, null);
                return;
            }
            else if (tData.compCnt > tData.num)
            {
                UWinTool.ShowSubmitAlert(mCompoudCont, Lang.inst().Get(2, 302), 10, null);

                return;
            }
            else
            {
                // On confirm the first effect plays over the source slot and a blocker covers the
                // button until the request is sent.
                UWinTool.ShowSubmitAlert(mCompoudCont, Lang.inst().Get(2, 303), 10, delegate() {
                    UtilG.Log("确定合成");
                    //新手引导16
                    if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX == 5)
                    {
                        GuideManager.ShelterGuide();
                    }

                    // The particle object is moved onto the UI layer so it is drawn with the
                    // window.
                    GameObject obj1 = Util3D.PlayParticleEffect(mCompoudCont.tf, "Effect/Rg/Prefab/hecheng", new Vector3(126, 217, 0), -1f, -1, true);
                    UtilG.SetTreeLayer(obj1.transform, "Layer_UI");

                    //播放完成后销毁
                    mHechengMask = UtilG.Destory(mHechengMask);
                    // The collider on the blocker takes clicks on the button while the effects
                    // play.
                    mHechengMask = RgCreator.CreateSprite(mCompoudCont, "externalNGUI/Atlas/Base/Base", "bg_19", 239, -255, 10, UIWidget.Pivot.Center);
                    mHechengMask.GetCollider();
                    // Second effect over the target slot after 1.3 s; the request follows 1.3 s
                    // after that, 2.6 s after confirm.
                    RegisterDelay(delegate() {
                        GameObject obj2 = Util3D.PlayParticleEffect(mCompoudCont.tf, "Effect/Rg/Prefab/hecheng", new Vector3(361, 216, 0), -1f, -1, true);
                        UtilG.SetTreeLayer(obj2.transform, "Layer_UI");
                        RegisterDelay(delegate()
                        {
                            // The blocker is removed right before the request that names the
                            // target essence by toId.
                            mHechengMask = UtilG.Destory(mHechengMask);
                            //向服务器发送请求
                            RgNetwork.SendHttp(mRt, "action", "&key=h1&a=" + tData.toId, 0);

                            //新手引导17
                            if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX == 5)
                            {
                                // At guide sub-step 5 the guide overlay is removed and the main UI
                                // refreshes its guide state after the request is sent.
                                GuideManager.RemoveGuideCont();
                                UI.instance.uMain.UpdateGuide();
                            }
                        }, 1.3f);
                    }, 1.3f);
                }, delegate() {
                    UtilG.Log("取消合成");
                }, 2, false) ;

                UtilG.Log("Cf.GUIDE_STEP_IDX========点击合成======" + Cf.GUIDE_STEP_IDX);
                //新手引导
                if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_twenty_three && Cf.GUIDE_STEP_IDX == 4)
                {
                    // Moves the guide from sub-step 4 to 5 right after the confirm dialog is
                    // shown, so the confirm handler's sub-step 5 checks apply.
                    Cf.GUIDE_STEP_IDX = 5;
                    GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
                }
            }
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="_go"></param>
        public override void CloseWin(GameObject _go)
        {
            // Slides the background art back out toward x -1000 at the same time as the main
            // panel's closing effect.
            UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35, null);

            // The base close, UMain removal and UpdateInitial run only when the closing effect
            // calls back, in that order.
            UtilUI.SetWinNewEffect3(mCompoundMain, delegate
            {
                base.CloseWin(_go);
                mRt.RemoveWinCompound();
                mRt.UpdateInitial(false);
            });            
        }
    }
}
