/*
 * Builds a popup that lists one reward row per entry of Dt.inst.dDayline and lets the player claim
 * rows. Init keeps the UMain reference, builds the fixed frame, day label and close button, and
 * sends a "dayline" HTTP request. ServerAwardContent can be called again and again: each call
 * tears down the old scroll mask and rebuilds every row, spread over frames. A claim click stores
 * the current scroll position in mMaskY and mMaskOffsetY before sending its request, so the next
 * rebuild opens at the same spot. ItemShow shows the items held in mReceiveItemList, and CloseWin
 * asks UMain to drop the window.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor {

    public class UWinServerAward : UWin {
        public UMain mRt;
        public RgContainer mWinServerAward;
        // 登陆奖励处理
        private RgContainer mServerAwardMaskContent;
        private RgLabel mDayLabel;
        private RgLabel mStarLabel;
        private RgLabel mUnitNameLabel;
        private RgSprite mUnitElement;
        /// <summary>
        /// float.MaxValue means "not set yet". The first ServerAwardContent call computes it from
        /// the current row, and a claim click overwrites it with the panel's live Y.
        /// </summary>
        private float mMaskY = float.MaxValue;
        /// <summary>
        /// Uses the same "not set" marker as mMaskY. It holds the scroll panel's clip offset Y,
        /// stored together with mMaskY so the rebuilt mask restores both.
        /// </summary>
        private float mMaskOffsetY = float.MaxValue;
        private Vector4 mClipRegion = new Vector4(0f, 0f, 770f, 400f);
        /// <summary>
        /// ItemShow reads this list. When it is null or empty, no items are shown and a log line is
        /// written instead.
        /// </summary>
        public List<object> mReceiveItemList = new List<object>();

        public UWinServerAward() {
        }

        public override void Init(UMain _uMain) {
            mRt = _uMain;
            AddStatic();
            // The scale effect is applied only when the container and its transform both exist.
            if (mWinServerAward != null && mWinServerAward.tf != null) {
                UtilUI.SetWinScaleEffect(mWinServerAward, null);
            }
        }

        // 添加静态元素
        private void AddStatic() {
            mWinServerAward = RgCreator.CreateContainer(this, "mWinServerAward");
            RgTexture mWinServerAwardBg = RgCreator.CreateTexture(mWinServerAward, "externalNGUI/Textures/Bg/Bg_Arena01", "Bg_Arena01");
            mWinServerAwardBg.GetCollider();
            string tBg1 = "activity_server_bg_1";
            // When cbfa is 1 the second background texture is used, and the day label is hidden
            // further down.
            if (Dt.inst.dCub != null && Dt.inst.dCub.cbfa == 1) {
                tBg1 = "activity_server_bg_2";
            }
            RgTexture tBg = RgCreator.CreateTexture(mWinServerAward, "externalNGUI/Textures/" + tBg1, tBg1, 20f, 260f, 1);
            // 边框
            RgTexture tBgUp = RgCreator.CreateTexture(mWinServerAward, "internalNGUI/Textures/panel_0", "panel_0", 0f, -85f, 3);
            tBgUp.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
            tBgUp.SetWH(845f, 470f);
            // 黄板子
            RgSprite tBgCont = RgCreator.CreateSprite(mWinServerAward, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, -92f, 4);
            tBgCont.SetStyle(UIBasicSprite.Type.Sliced);
            tBgCont.SetWH(800f, 420f);
            // 旗帜
            RgSprite tTag = RgCreator.CreateSprite(mWinServerAward, "externalNGUI/Atlas/Base/Base", "flag_130", -414f, -280f, 4);
            RgSprite tTag1 = RgCreator.CreateSprite(mWinServerAward, "externalNGUI/Atlas/Base/Base", "flag_130", 414f, -280f, 4);
            // A 180° turn around Y mirrors the flag, so the two flags face each other.
            tTag1.tf.localEulerAngles = new Vector3(0, 180f, 0);
            // Starts empty. ServerAwardContent fills it from the first comma field of the data's g
            // value.
            mDayLabel = RgCreator.CreateText(mWinServerAward, string.Empty, -26f, 199f, 4, 50, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);
            mDayLabel.SetColor(Color.green);
            mDayLabel.SetOutline(Color.black, 1f, 1f);
            if (Dt.inst.dCub != null && Dt.inst.dCub.cbfa == 1) {
                mDayLabel.active = false;
            }
            RgSprite closeBtn = RgCreator.CreateSprite(mWinServerAward, "externalNGUI/Atlas/Base/Base", "close_btn", 435f, 280f, 10);
            UIEventListener listenerClose = closeBtn.GetEventLis(false, true, null);
            listenerClose.onClick += this.CloseWin;
            // 请求数据
            RgNetwork.SendHttp(mRt, "dayline", string.Empty, 0);
        }

        // 开服奖励内容
        public void ServerAwardContent() {
            // With no data this returns early, and any rows already built stay as they are.
            if (Dt.inst.dDayline == null) {
                return;
            }
            DNetLevelup tData = Dt.inst.dDayline;
            // Destroys the scroll panel that CreateMask put around the old content, then the
            // content itself. Destory's return value replaces the field.
            if (mServerAwardMaskContent != null && mServerAwardMaskContent.parent != null) {
                UtilG.Destory(mServerAwardMaskContent.parent);
            }
            mServerAwardMaskContent = UtilG.Destory(mServerAwardMaskContent);
            int tCurrentIndex = 0;
            // Picks the row to scroll to. The first entry with f == 1 selects itself. The first
            // entry with f == 0 selects the row before it, clamped to 0. Entries with any other f
            // are passed over, and if none match the index stays 0. For example, flags 2,2,0,…
            // give index 1.
            for (int i = 0; i < tData.ts.Count; i++) {
                DNetLevelup.Ts singleData = tData.ts[i];
                if (singleData.f == 1) {                                // 已领取
                    tCurrentIndex = i;
                    break;
                } else if (singleData.f == 0) {                         // 可领取
                    tCurrentIndex = Mathf.Max(0, i - 1);
                    break;
                }
            }
            // Runs only while the sentinel is set. For example, index 3 gives mMaskY = -90 + 510 =
            // 420 and mMaskOffsetY = -510, so the panel moves up and its clip moves down by 170
            // per row.
            if (mMaskY == float.MaxValue) {
                mMaskY = -90 + (tCurrentIndex * 170);
            }
            if (mMaskOffsetY == float.MaxValue) {
                mMaskOffsetY = 0 - (tCurrentIndex * 170);
            }
            // 创建mask
            mServerAwardMaskContent = UtilUI.CreateMask(mWinServerAward, new Vector3(-7f, mMaskY, 0f), new Vector4(0f, 0f, 790f, 400f), 1, 0, false, new Vector2(0f, mMaskOffsetY));
            // The label changes only when g has at least two comma parts, for example "7,x" shows
            // "7".
            if (!string.IsNullOrEmpty(tData.g)) {
                string[] tBig = tData.g.Split(',');
                if (tBig.Length > 1) {
                    mDayLabel.Text = tBig[0];
                }
            }
            // Each row is built through RegisterFrameDelay with a delay of i, which spreads the
            // row creation out. The index is passed through the params array because a lambda in a
            // C# for loop shares one i, and that i would equal iMax by the time the delayed calls
            // run.
            for (int i = 0, iMax = tData.ts.Count; i < iMax; i++) {
                mServerAwardMaskContent.RegisterFrameDelay((_params) => {
                    int i1 = (int)_params[0];
                    DNetLevelup.Ts tSingleData = tData.ts[i1];
                    // Rows are spaced 176 apart: row 0 sits at y 116 and row 1 at -60.
                    RgContainer tContentCont = RgCreator.CreateContainer(mServerAwardMaskContent, "tContentCont", 0f, 116 - i1 * 176, 5);
                    RgSprite tOneBgCont = RgCreator.CreateSprite(tContentCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0);
                    tOneBgCont.SetStyle(UIBasicSprite.Type.Sliced);
                    tOneBgCont.SetWH(760f, 175f);
                    // Dragging on a row's background scrolls the enclosing panel.
                    tOneBgCont.SetDragScroll(mServerAwardMaskContent.parent.tf);
                    RgSprite tTag = RgCreator.CreateSprite(tContentCont, "externalNGUI/Atlas/Base/Base", "flag_130", 380.3f, -44.4f, 2);
                    tTag.tf.localEulerAngles = new Vector3(0, 180f, 0);
                    // 分割线
                    RgSprite tLine = RgCreator.CreateSprite(tContentCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 0f, 25f, 3);
                    tLine.tf.localEulerAngles = new Vector3(0f, 0f, 90f);
                    tLine.SetStyle(UIBasicSprite.Type.Sliced);
                    tLine.SetWH(3f, 744f);
                    // 大小文字
                    RgLabel tBigLabel = RgCreator.CreateText(tContentCont, Lang.inst().Get(2, 491), -355f, 44f, 3, 25, UIWidget.Pivot.Left, 0f, 0xFAECBBFFu);
                    // The title is white unless the entry's f is 2.
                    if (tSingleData.f != 2) {
                        tBigLabel.SetColor(Color.white);
                    }
                    RgLabel tSmallLabel = RgCreator.CreateText(tContentCont, "" + tSingleData.i, -267f, 44f, 3, 25, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);
                    tSmallLabel.SetColor(Color.yellow);
                    // 领取按钮
                    RgContainer tBtnCont = RgCreator.CreateContainer(tContentCont, "tBtnCont", 265f, -25f);
                    RgSprite tBtnBg = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 2);
                    // For f == 0, an extra bg_3 at higher depth is tinted semi-transparent black
                    // and given a collider, and no click handler is attached.
                    if (tSingleData.f == 0) {
                        RgSprite tNum = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, 0f, 4);
                        RgSprite tBtnBgDis = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 5);
                        tBtnBgDis.SetColor(0x00000060u);
                        tBtnBgDis.GetCollider();
                    } else if (tSingleData.f == 1) {
                        RgSprite tBtnBgPress = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, 0f, 3);
                        tBtnBgPress.active = false;
                        RgSprite tNum = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, 0f, 4);
                        // For f == 1, the btn_3 sprite shows only while the button is held down,
                        // and a click sends the claim request.
                        UIEventListener listenerBtn = tBtnBg.GetEventLis(false, false);
                        listenerBtn.onPress += (_go, _press) => {
                            tBtnBgPress.active = _press;
                        };
                        listenerBtn.onClick += (_go) => {
                            // Saves the live scroll position. Because this replaces the sentinels,
                            // the next rebuild skips its own index-based placement.
                            mMaskY = mServerAwardMaskContent.parent.Y;
                            if (mServerAwardMaskContent.parent.uiPanel != null) {
                                mMaskOffsetY = mServerAwardMaskContent.parent.uiPanel.clipOffset.y;
                            }
                            // Sends action key o5 with the entry's i value, which is the same
                            // number shown in the row's small label.
                            RgNetwork.SendHttp(mRt, "action", "&key=o5&a=" + tSingleData.i, 9);
                        };
                    } else if (tSingleData.f == 2) {
                        // For f == 2, the button background is hidden and a different text sprite
                        // is shown.
                        tBtnBg.active = false;
                        RgSprite tNum = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "yilingqu", 0f, 0f, 4);
                    }
                    // 物品
                    if (!string.IsNullOrEmpty(tSingleData.id)) {
                        // The id field is parsed as "id,num;id,num". Parts with fewer than two
                        // comma fields are skipped and don't move the next icon's slot.
                        string[] tItem = tSingleData.id.Split(';');
                        if (tItem.Length >= 1) {
                            int count = 0;
                            RgContainer tMaskItem = UtilUI.CreateMask(tContentCont, new Vector3(-90f, -26f, 0f), new Vector4(0f, 0f, 540f, 100f), 2);
                            RgSprite tItemBg = RgCreator.CreateSprite(tMaskItem, "externalNGUI/Atlas/Base/Base", "bg_white", -265f, 0f, 10, UIWidget.Pivot.Left);
                            tItemBg.SetColor(1);
                            // Allows 90 units per part, with a floor of 540: 8 parts give 720, and
                            // 4 parts give 540.
                            int tItemBgWidth = tItem.Length * 90;
                            if (tItemBgWidth < 540) {
                                tItemBgWidth = 540;
                            }
                            tItemBg.SetWH(tItemBgWidth, 100f);
                            // Horizontal dragging is turned on only above six parts.
                            if (tItem.Length > 6) { // 物品数量大于6则拖动
                                tItemBg.SetDragScroll(tMaskItem.parent.tf, UIScrollView.Movement.Horizontal);
                            }
                            for (int i2 = 0; i2 < tItem.Length; i2++) {
                                string[] tItemOne = tItem[i2].Split(',');
                                if (tItemOne.Length > 1) {
                                    int tId = UtilG.ConvertToInt32(tItemOne[0]);
                                    int tNum = UtilG.ConvertToInt32(tItemOne[1]);
                                    // Icons sit 88 apart starting at -220, so the third placed
                                    // icon lands at -44.
                                    ItemIcon(tMaskItem, tId, tNum, -220 + 88 * count, 0f, 5);
                                    count++;
                                }
                            }
                        }
                    }
                }, i, new object[] { i });
            }
            // This local copy lets the delayed callback act on this mask even if a later rebuild
            // has already replaced the field.
            RgContainer tMaskContent = mServerAwardMaskContent;
            // Runs one frame after the last row's delay, so it sees every row. It recomputes the
            // scroll view's bounds and pulls a restored offset back inside them.
            tMaskContent.RegisterFrameDelay(() => {
                UIScrollView tSV = tMaskContent.parent.go.GetComponent<UIScrollView>();
                if (tSV != null) {
                    tSV.InvalidateBounds();
                    tSV.RestrictWithinBounds(false);
                }
            }, tData.ts.Count + 1);
        }

        // Item图标
        private void ItemIcon(RgContainer _parent, int _id, int _num, float _x, float _y, int _depth) {
            // The id range selects the icon kind. Ids outside every range get only the frame.
            RgContainer tItemIconCont = RgCreator.CreateContainer(_parent, "tItemIconCont", _x, _y);
            RgSprite tItemIcon = RgCreator.CreateSprite(tItemIconCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 1);
            RgSprite tPower;
            RgLabel tNum;
            if (_id >= 1000 && _id <= 9999) {
                string tImgItemName = string.Empty;
                // Only 1001 to 1005 have a sprite name. Other ids in 1000 to 9999 pass an empty
                // name.
                switch (_id) {
                    case 1001:
                        tImgItemName = "physical_icon";
                        break;
                    case 1002:
                        tImgItemName = "gold_icon";
                        break;
                    case 1003:
                        tImgItemName = "gem_icon";
                        break;
                    case 1004:
                        tImgItemName = "pvp_icon";
                        break;
                    case 1005:
                        tImgItemName = "flag_21";
                        break;
                }
                tPower = RgCreator.CreateSprite(tItemIconCont, "externalNGUI/Atlas/Base/Base", tImgItemName, 0f, 0f, 2);
                tPower.SetScale(0.8f);
                // Currency-style items show a bare count centred below the icon. The two other
                // item kinds use a right-aligned "x" count.
                tNum = RgCreator.CreateText(tItemIconCont, "NGUI/Font/num", _num + string.Empty, 0f, -25f, 9, 18, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);
            } else if (_id >= 10000 && _id <= 89999) { // 物品多已经合并，有品质了
                tPower = RgCreator.CreateSprite(tItemIconCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _id, 0f, 0f, 2);
                tPower.SetScale(0.92f);
                tNum = RgCreator.CreateText(tItemIconCont, "NGUI/Font/num", "x" + _num, 30f, -26f, 9, 18, UIWidget.Pivot.Right, 0f, 0xFAECBBFFu);
            } else if (_id >= 90000 && _id <= 99999) { // 符文
                // The last two digits are the rune index and the two before them are the set,
                // while _num is used as the quality and no count is drawn. For example, 90512
                // gives index 12, set 5.
                RDRune tRune = new RDRune();
                tRune.runeIdx = (RDRune.RuneIdx)(_id % 100);
                tRune.runeSet = (RDRune.RuneSet)((_id / 100) % 100);
                tRune.quality = (RDRune.RuneQuality)(_num);
                UtilIcon.GetRuneItem2(tItemIconCont, tRune);
            } else if (_id >= 100000 && _id <= 999999) {          // 英雄
                // The unit id itself is the kind id that is looked up.
                RDUnit tBase = RDUnit.GetBaseByKindId(_id);
                UtilIcon.GetUnitIcon(tBase, tItemIconCont);
                tNum = RgCreator.CreateText(tItemIconCont, "NGUI/Font/num", "x" + _num, 30f, -26f, 9, 18, UIWidget.Pivot.Right, 0f, 0xFAECBBFFu);
            }
        }

        // 物品展示
        public void ItemShow() {
            if (mReceiveItemList != null && mReceiveItemList.Count > 0) {
                UWinTool.GetSpeacialAward(SpeacialAward.NewItem, mReceiveItemList, mWinServerAward, null);
            } else {
                UtilG.Log("东西去哪了？？？？？？？");
            }
        }

        public override void CloseWin(GameObject _go) {
            // After the base close, UMain drops its reference to this window and UpdateInitial
            // runs with false.
            base.CloseWin(_go);
            mRt.RemoveWinServerAward(); // 删除关闭后不打开
            mRt.UpdateInitial(false);
        }
    }
}
