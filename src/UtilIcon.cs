/*
 * Static helpers that build small NGUI widget trees for the game's screens: rune icons, item
 * icons, unit portraits, resource counters with refill countdowns, fixed panel backgrounds and
 * skill icons. Each builder creates a child container through RgCreator, stacks sprites and labels
 * inside it at fixed depths, can attach drag-scrolling to an ancestor's scroll view and
 * UIEventListener handlers, and returns the container or the label. Unit icons pass an object list
 * as the listener parameter: the callback is at index 0, the timer host at 1 and the unit at 2.
 * UnitIconClick and OnLongPressed read that list by index. The static long-press fields are shared
 * by every icon, and so is the disappear flag that links GetPowerResource to ClickDisappear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor {

    public static class UtilIcon {
        /// <summary>
        /// Shared by every power panel. True means the countdown labels are visible. ClickDisappear
        /// flips it, and GetPowerResource reads it so that a newly built panel starts in the last
        /// toggled state.
        /// </summary>
        public static bool disappear = true;

        /// <summary>
        /// Container whose update loop drives TimedLongPressed. OnLongPressed sets it on each press
        /// or release from index 1 of the icon's parameter list.
        /// </summary>
        private static RgContainer mTimeCont;
        /// <summary>
        /// Unit whose card is shown when the press lasts long enough. TimedLongPressed clears it
        /// after the threshold is reached.
        /// </summary>
        private static RDUnit mLongClickRDUnit = null;
        /// <summary>
        /// Seconds accumulated since the press began. The card threshold is 0.4 s. OnLongPressed
        /// resets it on press and release, and TimedLongPressed resets it after firing.
        /// </summary>
        private static float mLongClickDelta = 0f;
        /// <summary>
        /// Set once the 0.4 s threshold has been handled, so the card logic runs at most once per
        /// press until OnLongPressed clears it.
        /// </summary>
        private static bool mLongClickInvalid = false;
        /// <summary>
        /// Set by OnDragHandle on any non-zero drag during a press. When set, the long-press card
        /// is not shown.
        /// </summary>
        private static bool mLongClickDraged = false;

        /// <summary>
        /// 符文的图标
        /// </summary>
        public static RgContainer GetRuneItem1(RgContainer _parent, RDRune _rune, float _x = 0, float _y = 0, int _depth = 0, bool drag = false, UIEventListener.VoidDelegate fun1 = null, object param = null, bool enable = true, UIEventListener.VoidDelegate fun2 = null, UIEventListener.BoolDelegate press = null, int dragDir = 0, UIScrollBar _uiScrollBar = null, bool _ishowStar = false, bool _showMaxStengLv = false) {
            // Every sprite and label below is parented to this container, which is returned to the
            // caller.
            RgContainer cont = RgCreator.CreateContainer(_parent, "mRuneItem", _x, _y, _depth);

            //符文底框
            RgSprite runeBg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/IconRune/IconRune", "rune_icon_quality_" + (int)_rune.quality, 0, 0, 3);
            // The set sprite name is built from the rune set's integer value plus the suffix "_1".
            // Depth 4 keeps it above the quality sprite at depth 3.
            RgSprite runeIcon = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/IconRune/IconRune", "rune_icon_set_" + (int)_rune.runeSet + "_1", 0, 0, 4);

            // One small star is drawn per quality level, 12 px apart. For example, quality 3 gives
            // stars at x 0, 12 and 24 inside a strip placed at (-42, 36).
            if (_ishowStar) {
                RgContainer tStarCont = RgCreator.CreateContainer(cont, "tStarCont", -42, 36, 0, 0);
                for (int i = 0; i < (int)_rune.quality; i++) {
                    RgSprite star = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_small_yellow", 0 + i * 12, 1, 5, UIWidget.Pivot.Center, 0);
                    star.SetScale(0.6f);
                }
            }

            // The label reads strenLv, a slash, and the maximum that UWinTool.GetStrengMaxLv
            // returns for the rune's quality.
            if (_showMaxStengLv) {
                //强化等级描述
                RgLabel mStrengthDesc = RgCreator.CreateText(cont, _rune.strenLv + "/" + UWinTool.GetStrengMaxLv(_rune.quality), 26, -38, 12);
                mStrengthDesc.SetColor(0xFFF799FF);
                mStrengthDesc.SetOutline(Color.black, 1f, 1f);
            }

            float offsetAngle = 0f;
            Vector3 posIcon = new Vector3(0, 0, 0);
            Vector3 posSprite = new Vector3(0, 0, 0);

            // Each of the six slot positions picks a rotation and two offsets. A runeIdx value not
            // listed here keeps angle 0 and both offsets at the origin. For example, TopRight
            // rotates the quality sprite 180 degrees, moves it to (6, 0), and puts the set sprite
            // at (-1, 7).
            switch (_rune.runeIdx) {
                case RDRune.RuneIdx.TopRight:
                    offsetAngle = 180f;
                    posSprite = new Vector3(-1, 7, 0);
                    posIcon = new Vector3(6, 0, 0);
                    break;
                case RDRune.RuneIdx.Right:
                    offsetAngle = 120f;
                    posSprite = new Vector3(4, 2, 0);
                    posIcon = new Vector3(0, -6, 0);
                    break;
                case RDRune.RuneIdx.BottomRight:
                    offsetAngle = 60f;
                    posSprite = new Vector3(3, 0, 0);
                    posIcon = new Vector3(-6, -4, 0);
                    break;
                case RDRune.RuneIdx.BottomLeft:
                    offsetAngle = 0f;
                    posSprite = new Vector3(-3, -7, 0);
                    posIcon = new Vector3(-10, 0, 0);
                    break;
                case RDRune.RuneIdx.Left:
                    offsetAngle = -60f;
                    posSprite = new Vector3(-2, -3, 0);
                    posIcon = new Vector3(0, 10, 0);
                    break;
                case RDRune.RuneIdx.TopLeft:
                    offsetAngle = -120f;
                    posSprite = new Vector3(-1, 2, 0);
                    posIcon = new Vector3(8, 4, 0);
                    break;
            }

            // Only the quality sprite is rotated. The set sprite stays upright.
            runeBg.tf.localEulerAngles = new Vector3(0f, 0f, offsetAngle);
            // posSprite moves the set sprite and posIcon moves the quality sprite.
            runeIcon.SetPos(posSprite);
            runeBg.SetPos(posIcon);

            // The scroll target is the caller's great-grandparent transform
            // (_parent.parent.parent), so _parent must sit at least three levels deep. dragDir 0
            // scrolls horizontally, and any other value scrolls vertically.
            if (drag) {
                if (dragDir == 0) {
                    runeBg.SetDragScroll(_parent.parent.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring, _uiScrollBar);
                }
                else {
                    runeBg.SetDragScroll(_parent.parent.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, _uiScrollBar);
                }
            }

            // A listener is attached only when at least one handler is supplied. Otherwise the
            // icon gets no event listener from this method.
            if ((null != fun1) || (null != fun2) || press != null) {
                UIEventListener eventListener = runeBg.GetEventLis(enable, true);
                // The parameter is assigned only when one is given. Handlers read it back from the
                // listener of the clicked object.
                if (null != param) {
                    eventListener.parameter = param;
                }
                // fun1 and fun2 are both added to onClick, so one click invokes both, fun1 first
                // because it was subscribed first.
                if (null != fun1) {
                    eventListener.onClick += fun1;
                }
                if (null != fun2) {
                    eventListener.onClick += fun2;
                }
                if (null != press) {
                    eventListener.onPress += press;
                }
            }

            return cont;
        }

        /// <summary>
        /// 符文图标类型2
        /// </summary>
        /// <param name="_drag">0: 不可拖动; 1: 可竖向拖动; 2: 可横向拖动</param>
        public static RgContainer GetRuneItem2(RgContainer _parent, RDRune _rune, float _x = 0, float _y = 0, int _depth = 0, UIEventListener.VoidDelegate func1 = null, object param = null, bool enable = true, int _drag = 0, Transform _dragParent = null, bool _showStrenLv = false) {
            // The stacking order by depth is: quality background 1, frame 2, quality icon 3, set
            // icon 4, stars 5, all under this returned container.
            RgContainer runeParent = RgCreator.CreateContainer(_parent, "mRuneItem", _x, _y, _depth);

            // The label is right-pivoted at (33, -27) and reads strenLv and the maximum from
            // UWinTool.GetStrengMaxLv for the rune's quality.
            if (_showStrenLv) {
                //强化等级描述
                RgLabel mStrengthDesc = RgCreator.CreateText(runeParent, _rune.strenLv + "/" + UWinTool.GetStrengMaxLv(_rune.quality), 33, -27, 5, 18, UIWidget.Pivot.Right, 0, 0xFAECBBFF);
                mStrengthDesc.SetColor(0xFFF799FF);
                mStrengthDesc.SetOutline(Color.black, 1f, 1f);
            }

            //符文底板
            RgSprite frame = RgCreator.CreateSprite(runeParent, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0, 2);

            //符文底框
            RgSprite runeBg = RgCreator.CreateSprite(runeParent, "externalNGUI/Atlas/IconRune/IconRune", "rune_bg_quality_" + (int)_rune.quality, 0, 0, 1);

            //符文图标
            RgSprite runeIcon = RgCreator.CreateSprite(runeParent, "externalNGUI/Atlas/IconRune/IconRune", "rune_icon_quality_" + (int)_rune.quality, 0, 0, 3);

            //符文套装图标
            RgSprite runeSetIcon = RgCreator.CreateSprite(runeParent, "externalNGUI/Atlas/IconRune/IconRune", "rune_icon_set_" + (int)_rune.runeSet + "_1", 0, 0, 4);

            // Unlike GetRuneItem1, stars are always drawn here: smaller (scale 0.4) and 8 px
            // apart. For example, quality 4 puts stars at x 0, 8, 16 and 24 from a strip at (-24,
            // 26).
            RgContainer tStarCont = RgCreator.CreateContainer(runeParent, "tStarCont", -24, 26, 0, 0);

            for (int i = 0; i < (int)_rune.quality; i++) {
                RgSprite star = RgCreator.CreateSprite(tStarCont, "externalNGUI/Atlas/Base/Base", "star_small_yellow", 0 + i * 8, 1, 5, UIWidget.Pivot.Center, 0);
                star.SetScale(0.4f);
            }

            float offsetAngle = 0f;
            Vector3 posIcon = new Vector3(0, 0, 0);
            Vector3 posSprite = new Vector3(0, 0, 0);

            // This uses the same six-slot mapping as GetRuneItem1 with smaller offsets. Here the
            // rotation and posIcon go to the quality icon and posSprite goes to the set icon, and
            // the background runeBg is not rotated. An unlisted runeIdx leaves angle 0 and zero
            // offsets.
            switch (_rune.runeIdx) {
                case RDRune.RuneIdx.TopRight:
                    offsetAngle = 180f;
                    posSprite = new Vector3(-1, 4, 0);
                    posIcon = new Vector3(3, 0, 0);
                    break;
                case RDRune.RuneIdx.Right:
                    offsetAngle = 120f;
                    posSprite = new Vector3(2, 0, 0);
                    posIcon = new Vector3(0, -6, 0);
                    break;
                case RDRune.RuneIdx.BottomRight:
                    offsetAngle = 60f;
                    posSprite = new Vector3(0.4f, -1.4f, 0);
                    posIcon = new Vector3(-5, -4, 0);
                    break;
                case RDRune.RuneIdx.BottomLeft:
                    offsetAngle = 0f;
                    posSprite = new Vector3(0, -6, 0);
                    posIcon = new Vector3(-5, -1, 0);
                    break;
                case RDRune.RuneIdx.Left:
                    offsetAngle = -60f;
                    posSprite = new Vector3(-4, -2, 0);
                    posIcon = new Vector3(-3, 2, 0);
                    break;
                case RDRune.RuneIdx.TopLeft:
                    offsetAngle = -120f;
                    posSprite = new Vector3(-3, 1, 0);
                    posIcon = new Vector3(2, 0, 0);
                    break;
            }

            // Both the quality and set sprites are drawn at 0.6 scale inside the frame before they
            // are positioned.
            runeIcon.SetScale(0.6f);
            runeSetIcon.SetScale(0.6f);
            runeSetIcon.SetPos(posSprite);
            runeIcon.tf.localEulerAngles = new Vector3(0f, 0f, offsetAngle);
            runeIcon.SetPos(posIcon);

            // Drag codes: 0 means none, 1 vertical, 2 horizontal, and any other value none. The
            // scroll target is _dragParent.parent, and drag is skipped when _dragParent is null.
            // This differs from GetRuneItem1, which walks the icon's own ancestors.
            if (_drag == 0) { }
            else if (_drag == 1) {
                if (null != _dragParent) {
                    runeBg.SetDragScroll(_dragParent.parent, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
                }
            }
            else if (_drag == 2) {
                if (null != _dragParent) {
                    runeBg.SetDragScroll(_dragParent.parent, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring);
                }
            }

            // Only the background sprite receives clicks, and only when func1 is given. enable is
            // passed for both GetEventLis arguments.
            if (func1 != null) {
                /* 符文点击事件 */
                UIEventListener runrBgListener = runeBg.GetEventLis(enable, enable);
                if (null != param) {
                    runrBgListener.parameter = param;
                }
                runrBgListener.onClick += func1;
            }

            return runeParent;
        }

        /// <summary>
        /// Shared click handler for icons whose listener parameter is a List&lt;object&gt; with an
        /// MCallback at index 0. It casts and invokes that callback, and a null entry is simply
        /// skipped. A parameter of any other shape makes the cast throw.
        /// </summary>
        private static void UnitIconClick(GameObject _go) {
            List<object> list = (List<object>)_go.GetListener().parameter;
            MDele.MCallback call = (MDele.MCallback)list[0];
            if (null != call) {
                call();
            }
        }

        /**
         * 道具的图标
         */
        public static RgContainer GetItemIcon(RgContainer _parent, 
                                              RDItem _item, 
                                              float _x = 0, 
                                              float _y = 0, 
                                              int _depth = 0, 
                                              bool _frame = true,
                                              float _scale = 1f,
                                              bool _colorBg = true) {
            // The whole item icon, frame included, is scaled by _scale through the container.
            RgContainer cont = RgCreator.CreateContainer(_parent, "mItem", _x, _y, _depth);
            cont.SetScale(_scale);
            // The frame sits at depth 2, above the item art at depth 1.
            if (_frame) {
                RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 2);
            }
            // _colorBg chooses between two sprite families for the same item id. For example, id
            // 10 gives "icon_award_10" when true and "icon_shop_10" when false.
            if (_colorBg) {
                RgCreator.CreateSprite(cont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _item.id, 0f, 0f, 1);
            } else {
                RgCreator.CreateSprite(cont, "externalNGUI/Atlas/IconItem/IconItem", "icon_shop_" + _item.id, 0f, 0f, 1);
            }
            return cont;
        }

        /**
         * 战士图标  (各种icon)
         */
        public static RgContainer GetUnitIcon(RDUnit unit, 
                                              RgContainer parent, 
                                              float x = 0, 
                                              float y = 0, 
                                              int depth = 1, 
                                              float scale = 1f, 
                                              int drag = 0, 
                                              MDele.MCallback _delegate = null,
                                              bool _lv = true,
                                              bool _click = true,
                                              bool _longPress = false,
                                              UIScrollBar _uiScrollBar = null) {
            // Layers by depth: background (default depth), portrait 1, frame 3, stars 5, level 4,
            // and max and type badges 12. All of them are scaled uniformly through the container.
            var cont = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            cont.SetScale(new Vector3(scale, scale, scale));

            RgSprite iconBg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0);

            // During guide step eleven at index 4, no drag-scroll is attached whatever drag says,
            // so drags on this icon stay on the icon.
            if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven && Cf.GUIDE_STEP_IDX == 4) {
            } else if (drag == 1) {
                //列表类型头像
                iconBg.SetDragScroll(parent.parent.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring, _uiScrollBar);
            } else if (drag == 2) {
                iconBg.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, _uiScrollBar);
            }

            // The 93x93 background is the hit area for clicks, long presses and drags.
            iconBg.SetWH(93, 93);
            if (_click) {
                // The order here is fixed. Index 0 is read by UnitIconClick, and indices 1 and 2
                // are cast by OnLongPressed to RgContainer and RDUnit. Inserting or reordering
                // entries breaks both handlers, and parent.parent must be an RgContainer when long
                // press is on.
                var li = new List<object>();
                li.Add(_delegate);
                li.Add(parent.parent);
                li.Add(unit);
                UIEventListener eventListener = iconBg.GetEventLis(false, true);
                eventListener.parameter = li;
                eventListener.onClick += UnitIconClick;

                // Long-press handlers share this listener and its parameter list, so they exist
                // only when clicking is enabled.
                if (_longPress) {
                    eventListener.onDrag += OnDragHandle;
                    eventListener.onPress += OnLongPressed;
                }
            }

            // With a null unit, only the empty background, and the listener if any, is built.
            if (null != unit) {
                KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(unit);
                // GetUnitIconInfo returns a pair whose Value is used as the atlas path and whose
                // Key as the sprite name.
                RgSprite icon = RgCreator.CreateSprite(cont, kvp.Value, kvp.Key, 0f, 0f, 1);
                icon.SetWH(79f, 79f);
                string myHeadFrame = "head_frame";
                // Material units get the white frame tinted with a fixed colour. All other kinds
                // use head_frame untinted.
                if (unit.kindFunc == Cf.AtkOrDef.Material) {
                    myHeadFrame = "frame_white";
                }

                RgSprite iconFrame = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", myHeadFrame, 0, 0, 3);
                if (unit.kindFunc == Cf.AtkOrDef.Material) {
                    iconFrame.SetColor(0x7DD632FF);
                }

                // The star strip is placed at (-28, 28). The returned container is not used
                // further here.
                RgContainer mStarCont = UWinTool.GetUnitStar(unit, cont, -28, 28, 5, 0, 22, false);

                if (_lv) {
                    // Below the level cap the level number is shown. At the cap a "max" sprite is
                    // shown instead, narrowed to 80% of its width.
                    if (unit.lv != unit.lvMax) {
                        RgLabel numFontLab = RgCreator.CreateText(cont, "NGUI/Font/num", unit.lv + string.Empty, 32, -22, 4, 25, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
                        numFontLab.Overflow = UILabel.Overflow.ResizeFreely;
                        numFontLab.SetOutline(0x000000FF, 1f, 1f);
                    } else {
                        RgSprite sprite = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "max", 37.3f, -22f, 12, UIWidget.Pivot.Right);
                        sprite.Width *= 0.8f;
                    }
                    
                }

                string bg = string.Empty;
                // The type badge name is "pet_type_" followed by the integer value of kindFunc. It
                // is placed at the top right at 0.9 scale.
                bg = "pet_type_" + (int)unit.kindFunc;
                RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", bg, 31f, 27.5f, 12).SetScale(0.9f);
            }

            return cont;
        }

        /// <summary>
        /// 战士图标
        /// </summary>
        public static RgContainer GetUnitIconTwo(RDUnit _unit,
                                              RgContainer _parent,
                                              float _x = 0,
                                              float _y = 0,
                                              int _depth = 1,
                                              float _scale = 1f, 
                                              int drag = 0, 
                                              UIEventListener.VoidDelegate _func = null,
                                              bool _lv = true,
                                              bool _click = true,
                                              bool _longPress = false, int _idx = 0) {
            // This builds the same portrait layers as GetUnitIcon. It differs in the drag codes
            // and in how clicks reach the caller.
            var cont = RgCreator.CreateContainer(_parent, "mItem", _x, _y, _depth);
            cont.SetScale(new Vector3(_scale, _scale, _scale));

            RgSprite iconBg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0);
            // The same guide-step exception as in GetUnitIcon suppresses any drag-scroll.
            if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_eleven && Cf.GUIDE_STEP_IDX == 4) {
            } else if (drag == 1) { //列表类型头像
                // Drag codes: 1 is horizontal and 2 is vertical on parent.parent, 3 is vertical
                // and 4 is horizontal on parent.parent.parent. Other values attach nothing.
                iconBg.SetDragScroll(_parent.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring);
            } else if (drag == 2) {
                iconBg.SetDragScroll(_parent.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
            } else if (drag == 3) {
                iconBg.SetDragScroll(_parent.parent.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
            } else if (drag == 4) {
                iconBg.SetDragScroll(_parent.parent.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring);
            }
            iconBg.SetWH(93, 93);
            if (_click) {
                // The list holds five entries: [0] _func, [1] parent.parent, [2] unit, [3] _idx,
                // [4] this container. Indices 1 and 2 keep the layout that OnLongPressed expects.
                var li = new List<object>();
                li.Add(_func);
                li.Add(_parent.parent);
                li.Add(_unit);
                li.Add(_idx);
                li.Add(cont);
                UIEventListener eventListener = iconBg.GetEventLis(false, true);
                eventListener.parameter = li;
                // _func is subscribed directly rather than through UnitIconClick, so it receives
                // the clicked GameObject and can read the index and container from the listener
                // parameter.
                eventListener.onClick += _func;
                
                if (_longPress) {
                    eventListener.onDrag += OnDragHandle;
                    eventListener.onPress += OnLongPressed;
                }
            }

            // Portrait, frame, stars, level and type badge follow the same rules as in
            // GetUnitIcon.
            if (null != _unit) {
                KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(_unit);
                RgSprite icon = RgCreator.CreateSprite(cont, kvp.Value, kvp.Key, 0f, 0f, 1);
                icon.SetWH(79f, 79f);
                string myHeadFrame = "head_frame";
                if (_unit.kindFunc == Cf.AtkOrDef.Material) {
                    myHeadFrame = "frame_white";
                }
                RgSprite iconFrame = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", myHeadFrame, 0, 0, 3);
                if (_unit.kindFunc == Cf.AtkOrDef.Material) {
                    iconFrame.SetColor(0x7DD632FF);
                }

                RgContainer mStarCont = UWinTool.GetUnitStar(_unit, cont, -28, 28, 5, 0, 22, false);
                if (_lv) {
                    // The number label is shown below the cap, and the narrowed "max" sprite at
                    // the cap.
                    if (_unit.lv != _unit.lvMax) {
                        RgLabel numFontLab = RgCreator.CreateText(cont, "NGUI/Font/num", _unit.lv + string.Empty, 32, -22, 4, 25, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
                        numFontLab.Overflow = UILabel.Overflow.ResizeFreely;
                        numFontLab.SetOutline(0x000000FF, 1f, 1f);
                    } else {
                        RgSprite sprite = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "max", 37.3f, -22f, 12, UIWidget.Pivot.Right);
                        sprite.Width *= 0.8f;
                    }
                }

                string bg = string.Empty;
                // The badge sprite name is derived from kindFunc's integer value.
                bg = "pet_type_" + (int)_unit.kindFunc;

                RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", bg, 31f, 27.5f, 12).SetScale(0.9f);
            }
            return cont;
        }

        /// <summary>
        /// 战士长按事件
        /// </summary>
        /// <param name="_go">引发该事件的实例</param>
        /// <param name="_pressed">true 按下; false 释放</param>
        private static void OnLongPressed(GameObject _go, bool _pressed) {
            // The parameter list must come from GetUnitIcon or GetUnitIconTwo: index 1 is the
            // timer host and index 2 is the unit.
            List<object> list = (List<object>)_go.GetListener().parameter;
            RgContainer timeCont = (RgContainer)list[1];
            RDUnit unit = (RDUnit)list[2];

            // Both press and release reset all shared state to this icon. Only one long press can
            // be tracked at a time across all icons.
            mLongClickInvalid = false;
            mLongClickDraged = false;
            mLongClickDelta = 0f;
            mLongClickRDUnit = unit;
            mTimeCont = timeCont;
            // On press, any earlier registration of TimedLongPressed is removed before adding it
            // again. On release it is removed, so letting go before 0.4 s means no card is shown.
            if (_pressed) {
                if (null != timeCont) {
                    timeCont.UnRegisterUpdate(TimedLongPressed);
                    timeCont.RegisterUpdate(TimedLongPressed);
                }
            } else {
                if (null != timeCont) {
                    timeCont.UnRegisterUpdate(TimedLongPressed);
                }
            }
        }

        /// <summary>
        /// Runs every frame while registered. Time.deltaTime accumulates until it reaches 0.4 s.
        /// For example, at 60 fps that takes 24 frames (24 × 0.0167 ≈ 0.40).
        /// </summary>
        private static void TimedLongPressed() {
            mLongClickDelta += Time.deltaTime;
            // mLongClickInvalid makes this block run once per press, even if the unregister below
            // is not reached on a later frame.
            if (mLongClickDelta >= 0.4f && !mLongClickInvalid) {
                mLongClickInvalid = true;
                // The card is shown only for a set unit with no drag during the press. It is
                // parented to the timer host's parent.
                if ((null != mLongClickRDUnit) && !mLongClickDraged) {
                    UWinTool.ShowMonsterCard(mTimeCont.parent, null, null, 1, 1, 0f, 46f, 10, mLongClickRDUnit, false);
                }
                // After firing, the unit and the timer are cleared and the update is removed. The
                // next press starts fresh through OnLongPressed.
                mLongClickRDUnit = null;
                mLongClickDelta = 0f;
                if (null != mTimeCont) {
                    mTimeCont.UnRegisterUpdate(TimedLongPressed);
                }
            }
        }

        /// <summary>
        /// Any non-zero drag delta marks the press as a drag, so pressing and scrolling a list does
        /// not pop the unit card. Zero deltas are ignored.
        /// </summary>
        private static void OnDragHandle(GameObject _go, Vector2 _delta) {
            if (_delta != Vector2.zero) {
                mLongClickDraged = true;
            }
        }

        /// <summary>
        /// 另一种头像
        /// </summary>
        public static RgContainer GetUserIconImage(RDUnit unit, 
                                                   RgContainer parent, 
                                                   float x = 0, 
                                                   float y = 0, 
                                                   int depth = 1, 
                                                   float scale = 1f, 
                                                   int drag = 0, 
                                                   MDele.MCallback _delegate = null) {
            // The container is sized with SetWHScale rather than SetScale as in the other portrait
            // builders.
            var cont = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            cont.SetWHScale(scale);


            RgSprite iconBg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0);
            // Drag codes: 1 is horizontal and 2 is vertical on parent.parent, 3 is vertical on
            // parent.parent.parent. Other values attach nothing.
            if (drag == 1) { //列表类型头像
                iconBg.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring);
            } else if (drag == 2) {
                iconBg.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
            } else if (drag == 3) {
                iconBg.SetDragScroll(parent.parent.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
            }
            iconBg.SetWH(93, 93);
            // A click listener is always attached. The list holds only the callback at index 0,
            // and UnitIconClick skips a null callback, so clicking without a delegate does
            // nothing.
            var li = new List<object>();
            li.Add(_delegate);
            UIEventListener eventListener = iconBg.GetEventLis(false, true);
            eventListener.parameter = li;
            eventListener.onClick += UnitIconClick;



            // This builds only the portrait and frame, with the frame at depth 2: no stars, level
            // or type badge.
            if (null != unit) {
                KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(unit);
                RgSprite icon = RgCreator.CreateSprite(cont, kvp.Value, kvp.Key, 0f, 0f, 1);
                icon.SetWH(79, 79);
                string myHeadFrame = "head_frame";
                if (unit.kindFunc == Cf.AtkOrDef.Material) {
                    myHeadFrame = "frame_white";
                }
                RgSprite iconFrame = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", myHeadFrame, 0, 0, 2);
                if (unit.kindFunc == Cf.AtkOrDef.Material) {
                    iconFrame.SetColor(0x7DD632FF);
                }
            }
            return cont;
        }

        /// <summary>
        /// 头像
        /// </summary>
        /// <param name="drag"> 0 ：不能拖动</param>
        public static RgContainer GetUnitIconImage(RDUnit unit,
                                                   RgContainer parent, 
                                                   float x = 0, 
                                                   float y = 0, 
                                                   int depth = 1,
                                                   float scale = 1f, 
                                                   int drag = 0, 
                                                   MDele.MCallback _delegate = null,
                                                   UIScrollBar _uiScrollBar = null,
                                                   bool _click = true,
                                                   bool colorType = true) {
            // Builds a portrait with optional type badge and no stars or level. It is scaled
            // uniformly through the container.
            var cont = RgCreator.CreateContainer(parent, "mItem", x, y, depth);
            cont.SetScale(new Vector3(scale, scale, scale));


            RgSprite iconBg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0);
            // Both drag codes scroll the view found at parent.parent.parent and may drive
            // _uiScrollBar. Any other value attaches nothing.
            if (drag == 1) { // ScrollView 水平移动
                iconBg.SetDragScroll(parent.parent.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring, _uiScrollBar);
            } else if (drag == 2) { // ScrollView 垂直移动
                iconBg.SetDragScroll(parent.parent.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, _uiScrollBar);
            }
            // No listener is attached without a delegate, so a null _delegate gives a
            // non-clickable icon.
            if (null != _delegate) {
                var li = new List<object>();
                li.Add(_delegate);
                UIEventListener eventListener = iconBg.GetEventLis(false, true);
                eventListener.parameter = li;
                eventListener.onClick += UnitIconClick;
            }

            if (null != unit) {
                KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(unit);
                RgSprite icon = RgCreator.CreateSprite(cont, kvp.Value, kvp.Key, 0f, 0f, 1);
                icon.SetWH(79, 79);
                string myHeadFrame = "head_frame";
                if (unit.kindFunc == Cf.AtkOrDef.Material) {
                    myHeadFrame = "frame_white";
                }
                RgSprite iconFrame = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", myHeadFrame, 0, 0, 2);
                if (unit.kindFunc == Cf.AtkOrDef.Material) {
                    iconFrame.SetColor(0x7DD632FF);
                }

                string bg = string.Empty;
                bg = "pet_type_" + (int)unit.kindFunc;

                // bg always has the "pet_type_" prefix and so is never empty. Only colorType
                // decides whether the badge appears.
                if (colorType && !string.IsNullOrEmpty(bg)) {
                    RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", bg, 31f, 27.5f, 12).SetScale(0.9f);
                }
            }

            return cont;
        }

        public static RgLabel GetResourceIcon(RgContainer _parent, float _x, float _y, int _depth, Cf.ItemKindEnum _kind, Vector3 _worldPos = default(Vector3), bool _anim = false) {
            // dCub.p and dCub.pp are "current/max" strings, for example "40/120" becomes 40 and
            // 120. Both are parsed on every call, whatever _kind is, so a string without a slash
            // or with a non-integer part throws for any kind.
            var _v1 = Dt.inst.dCub.p.Split('/');
            int power = int.Parse(_v1[0]);
            int maxPower = int.Parse(_v1[1]);

            var _v2 = Dt.inst.dCub.pp.Split('/');
            int pvppower = int.Parse(_v2[0]);
            int maxPvpPower = int.Parse(_v2[1]);

            int _id = 0;
            string _name = string.Empty;

            // Each kind selects an icon id for UtilUI.GetPngByIdSmall and a display text. Kinds
            // not listed fall to default, keeping id 0 and empty text.
            switch (_kind) {
                case Cf.ItemKindEnum.Gem:
                    _id = 2001;
                    _name = Dt.inst.dCub.g + string.Empty;
                    break;
                case Cf.ItemKindEnum.Gold:
                    _id = 2002;
                    _name = Dt.inst.dCub.s + string.Empty;
                    break;
                case Cf.ItemKindEnum.Power:
                    _id = 2003;
                    _name = power + "/" + maxPower;
                    break;
                case Cf.ItemKindEnum.PVPPower:
                    _id = 2004;
                    _name = pvppower + "/" + maxPvpPower;
                    break;
                case Cf.ItemKindEnum.Honor:
                    _id = 2006;
                    _name = Dt.inst.dCub.aglory + string.Empty;
                    break;
                case Cf.ItemKindEnum.GuildAwardPoint:
                    _id = 2007;
                    // Without guild war data the score shows "0".
                    if (Dt.inst.dGuildWar != null) {
                        _name = Dt.inst.dGuildWar.uscore + string.Empty;
                    } else {
                        _name = "0";
                    }
                    break;
                case Cf.ItemKindEnum.GuildWarPower:
                    _id = 2008;
                    // A missing guild war record or an empty gpknum both show "0/0". Otherwise the
                    // string is shown as stored.
                    if (Dt.inst.dGuildWar != null) {
                        if (string.IsNullOrEmpty(Dt.inst.dGuildWar.gpknum)) {
                            _name = "0/0";
                        } else {
                            _name = Dt.inst.dGuildWar.gpknum + string.Empty;
                        }
                    } else {
                        _name = "0/0";
                    }
                    
                    break;
                default:
                    break;
            }
            var cont = RgCreator.CreateContainer(_parent, "tCont", _x, _y, _depth);
            RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "status_bg", 0f, 0f, 1);
            // The icon is drawn at half scale at (-60, 2), left of the right-pivoted number at x
            // 63.
            var icon = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(_id), -60, 2, 2);
            icon.SetScale(0.5f);
            var numLbl = RgCreator.CreateText(cont, "NGUI/Font/num", _name, 63, 0, 2, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
            numLbl.SetOutline(Color.black, 1f, 1f);
            // With a width cap of 98 and ShrinkContent, long numbers shrink to fit instead of
            // spilling past the status background.
            numLbl.SetMaxWidth(98);
            numLbl.Overflow = UILabel.Overflow.ShrinkContent;

            // The label, not the container, is returned so callers can update the number later,
            // for example through ShowAddDrop.
            return numLbl;
        }

        /* 资源加号动画效果 */
        public static void ShowAddDrop(RgContainer _parent, RgContainer _cont, RgSprite _toSprite, RgLabel _numLabel, Vector3 _worldPos, string dropIconName, int addNum) {

            // The world point is projected through the scene camera to screen space, then into
            // _parent's pixel space, so the drop sprite appears over that world position.
            Vector2 screenPos = Cam.instance.cameraScene.WorldToScreenPoint(_worldPos);
            Vector2 ps = NGUIMath.ScreenToPixels(screenPos, _parent.tf);

            RgSprite dropIcon = RgCreator.CreateSprite(_parent, "externalNGUI/Atlas/Base/Base", dropIconName, ps.x, ps.y);
            dropIcon.SetWH(32f, 32f);
            // The sprite flies for 1 s with ease-in to a point 70 px left of _cont's position.
            var tween = dropIcon.SetTweenTowardPos(_cont.X - 70, _cont.Y, 1f, UITweener.Style.Once);
            RgView.SetTweenMethod(tween, UITweener.Method.EaseIn);

            // NGUI's oneShot flag (true) removes this handler after the first finish. The handler
            // destroys the drop sprite, pulses the target icon and label, and adds addNum to the
            // label.
            EventDelegate.Add(tween.onFinished, () => {
                dropIcon = dropIcon.Destory();
                _toSprite.ScalePingPangOnce(1.4f, 0.1f, 0.2f, 0.4f);
                // The label text must parse as a plain integer. For example, "120" with addNum 5
                // becomes "125". A "current/max" text such as the power counter would make
                // int.Parse throw.
                _numLabel.Text = ((int.Parse(_numLabel.Text) + addNum) + string.Empty);
                _numLabel.ScalePingPangOnce(1.8f, 0.1f, 0.2f, 1f);
            }, true);
        }

        public static RgContainer GetPowerResource(RgContainer _parent, float _x, float _y, int _depth, bool _postion = true) {
            // Power and PVP power are parsed from "current/max" strings. dCub.t and dCub.pt are
            // passed to CountDown as the remaining seconds before the next point.
            var _v1 = Dt.inst.dCub.p.Split('/');
            int power = int.Parse(_v1[0]);
            int maxPower = int.Parse(_v1[1]);
            int powerFresh = Dt.inst.dCub.t;
            var _v2 = Dt.inst.dCub.pp.Split('/');
            int pvppower = int.Parse(_v2[0]);
            int maxPvpPower = int.Parse(_v2[1]);
            int pvpPowerFresh = Dt.inst.dCub.pt;
            RgSprite bg = null;
            var cont = RgCreator.CreateContainer(_parent, "tCont", _x, _y, _depth);
            // cont2 holds only the two countdown labels, so ClickDisappear can hide or show both
            // by toggling this one container.
            var cont2 = RgCreator.CreateContainer(cont, "tCont", 0f, 0f, 0);
            int initDuang = 0;
            int powerY = 0;
            int PkDuang = 0;
            int pkY = 0;
            int initDuangTime = 0;
            int initY = 0;
            int pvpInitDuang = 0;
            int pvpInitY = 0;


            // With _postion true, the two rows sit side by side at (0, 20) and (-92, 20) over a
            // 165x70 hit area, and both timers stay at cont2's origin. With false, they stack at x
            // -80 (y 0 and -45), the timers move to x 70, and a 163x147 hit area also covers the
            // third row.
            if (_postion) {
                initDuang = 0;
                powerY = 20;
                PkDuang = -92;
                pkY = 20;
                // The near-transparent white sprite (alpha 0.01) is the object that carries the
                // click listener set below.
                bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 0, UIWidget.Pivot.Center);
                bg.SetWH(165, 70);
                bg.SetAlpha(0.01f);
            } else {
                initDuang = -80;
                powerY = 0;
                PkDuang = -80;
                pkY = -45;
                initDuangTime = 70;
                initY = 0;
                pvpInitDuang = 70;
                pvpInitY = -45;
                bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "bg_white", -85F, -45f, 0, UIWidget.Pivot.Center);
                bg.SetWH(163, 147);
                bg.SetAlpha(0.01f);
            }
            var powerCont = RgCreator.CreateContainer(cont, "tPower", initDuang, powerY, 0);
            var bg1 = RgCreator.CreateSprite(powerCont, "externalNGUI/Atlas/Base/Base", "status_bg", 0f, 0f, 0, UIWidget.Pivot.Center);
            var icon = RgCreator.CreateSprite(powerCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2003), -64f, 0, 1);
            icon.SetWHScale(0.65f);
            var numLbl = RgCreator.CreateText(powerCont, "NGUI/Font/num", power + "/" + maxPower, 54f, -2f, 2, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
            numLbl.SetOutline(Color.black, 1f, 1f);
            var timeLabel = RgCreator.CreateText(cont2, "NGUI/Font/num", "00:00", initDuangTime, initY, 2, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
            timeLabel.SetColor(0xFFEF03FF);
            timeLabel.SetOutline(Color.black, 1f, 1f);
            // _maxTime is 5, so after each refill CountDown restarts the timer at 04:59. The
            // returned callback is discarded, and the countdown lives in _parent's timed updates.
            CountDown(_parent, powerFresh, 5, power, maxPower, timeLabel, numLbl, Cf.ItemKindEnum.Power);


            var pkCont = RgCreator.CreateContainer(cont, "tPk", PkDuang, pkY, 0);
            var bg2 = RgCreator.CreateSprite(pkCont, "externalNGUI/Atlas/Base/Base", "status_bg", 0f, 0f, 0, UIWidget.Pivot.Center);
            var icon2 = RgCreator.CreateSprite(pkCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2004), -64f, 0, 1);
            icon2.SetWHScale(0.65f);
            var numLbl2 = RgCreator.CreateText(pkCont, "NGUI/Font/num", pvppower + "/" + maxPvpPower, 54f, -2f, 2, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
            numLbl2.SetOutline(Color.black, 1f, 1f);
            var timeLabel2 = RgCreator.CreateText(cont2, "NGUI/Font/num", "00:00", pvpInitDuang, pvpInitY, 2, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
            timeLabel2.SetColor(0xFFEF03FF);
            timeLabel2.SetOutline(Color.black, 1f, 1f);
            CountDown(_parent, pvpPowerFresh, 5, pvppower, maxPvpPower, timeLabel2, numLbl2, Cf.ItemKindEnum.PVPPower);

            // The third row appears only in the stacked layout. It shows dCub.clean beside a fixed
            // item icon, and the value is set once with no countdown.
            if (_postion == false) {
                RgContainer saodangCont = RgCreator.CreateContainer(cont, "tSaodangCont", -80, -90, 0);
                RgSprite bg3 = RgCreator.CreateSprite(saodangCont, "externalNGUI/Atlas/Base/Base", "status_bg", 0f, 0f, 0, UIWidget.Pivot.Center);
                RgSprite icon3 = RgCreator.CreateSprite(saodangCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_40004", -64f, 0, 1);
                icon3.SetScale(0.6f);
                RgLabel numLabel = RgCreator.CreateText(saodangCont, "NGUI/Font/num", string.Empty + Dt.inst.dCub.clean, 54f, 0f, 2, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);


            }

            // Clicking the hit area passes cont2 to ClickDisappear, which toggles the timers'
            // visibility.
            var eventLis = bg.GetEventLis(false, false);
            eventLis.parameter = cont2;
            eventLis.onClick += ClickDisappear;

            // Both branches leave disappear unchanged. They only apply the current flag to the new
            // panel's timer container.
            if (disappear) {
                cont2.active = true;
                disappear = true;
            } else {
                cont2.active = false;
                disappear = false;
            }

            return cont;
        }

        //点击
        public static void ClickDisappear(GameObject _obj) {
            // The parameter must be the timer container set by GetPowerResource.
            RgContainer cont = (RgContainer)_obj.GetListener().parameter;
            // Each click inverts both the container's visibility and the shared flag. The flag
            // flips even when the container is null, so later panels follow the new state.
            if (disappear) {
                if (null != cont) {
                    cont.active = false;
                }
                if (null != cont) {
                    cont.active = false;
                }
                disappear = false;
            } else {
                if (null != cont) {
                    cont.active = true;
                }
                if (null != cont) {
                    cont.active = true;
                }
                disappear = true;
            }
        }

        /// <summary>
        /// 每次倒计时结束增加数值，要求一定时间增加
        /// </summary>
        /// <param name="_curTime">剩余时间</param>
        /// <param name="_maxTime">总时间</param>
        /// <param name="_curNum">当前数值</param>
        /// <param name="_maxNum">最大数值</param>
        /// <param name="_timeLabel">倒计时</param>
        /// <param name="_numLabel">当前数量Label</param>
        public static MDele.MCallback CountDown(RgContainer _parent, 
                                                int _curTime, 
                                                int _maxTime, 
                                                int _curNum, 
                                                int _maxNum, 
                                                RgLabel _timeLabel,
                                                RgLabel _numLabel,
                                                 Cf.ItemKindEnum _kind) {
            // Returns null when _curTime is 0, after clearing the time label. Otherwise it returns
            // the tick callback, whether or not it was registered.
            MDele.MCallback call = null;
            if (_curTime == 0) {
                if (_timeLabel != null) {
                    _timeLabel.Text = string.Empty;
                }
            } else {
                // The remaining seconds are split into minutes and seconds. For example, 125 gives
                // m = 2 and s = 5. The closure captures m, s and _curNum and changes them on each
                // tick.
                int m = _curTime / 60;
                int s = _curTime % 60;
                string mStr = "00";
                string sStr = "00";
                // Runs once per second. Each tick displays m:s and then decrements s. For example,
                // with 2 s left the ticks show 00:02, 00:01, then 00:00 with _curNum raised by
                // one, then 04:59 when _maxTime is 5.
                call = () => {
                    // Without a time label the callback removes itself from _parent's timed
                    // updates.
                    if (_timeLabel == null) {
                        _parent.UnRegisterTimedUpdate(call);
                    }
                    // Reaching 00:00 is the moment a point is granted and the count label is
                    // refreshed.
                    if ((m == 0) && (s == 0)) {
                        _curNum++;
                        if (_numLabel != null) {
                            _numLabel.Text = _curNum + "/" + _maxNum;
                        }
                    } else if (m == 0 && s < 0) {
                        m = _maxTime - 1;
                        s = 59;
                    }

                    // This is the normal minute borrow. For example, 01:00 followed by a decrement
                    // gives 00:59 on the next tick.
                    if (s < 0) {
                        m--;
                        s = 59;
                    }

                    // Minutes and seconds are zero-padded to two digits. Minutes of 100 or more
                    // print in full.
                    if (s < 10) {
                        sStr = "0" + s;
                    } else {
                        sStr = string.Empty + s;
                    }
                    if (m < 10) {
                        mStr = "0" + m;
                    } else {
                        mStr = string.Empty + m;
                    }
                    if (_timeLabel != null) {
                        _timeLabel.Text = mStr + ":" + sStr;
                    }
                    s--;
                    // When the count reaches its maximum, the timer text is cleared and the
                    // callback unregisters. Both labels must still exist at that point.
                    if (_curNum >= _maxNum) {
                        _timeLabel.Text = string.Empty;
                        _parent.UnRegisterTimedUpdate(call);
                    }
                };
                // The callback is registered only while below the maximum. At or above it, nothing
                // ticks and the label keeps whatever text it had.
                if (_curNum < _maxNum) {
                    _parent.RegisterTimedUpdate(call, 1f);
                }
            }
            return call;
        }

        /// <summary>
        /// 倒计时(不增加数值，直接缩短时间)
        /// </summary>
        /// <param name="_curTime">当前时间（秒）</param>
        /// <param name="_maxTime">最大时间（秒）</param>
        /// <param name="_curNum">当前数值</param>
        /// <param name="_maxNum">最大数值</param>
        /// <param name="_timeLabel">时间text</param>
        /// <param name="_numLabel">数值text</param>
        public static void CountDown(RgContainer _parent, int _curTime, int _maxTime, int _curNum, int _maxNum, RgLabel _timeLabel, RgLabel _numLabel) {
            // The first tick decrements before anything is shown. For example, _curTime 10
            // displays 00:00:09 after one second.
            MDele.MCallback timeCount = null;
            timeCount = () => {
                _curTime--;
                // The do/while(false) runs the body exactly once per tick.
                do {
                    bool setFresh = false;
                    // At zero below the maximum, the count rises by one and the timer restarts
                    // from _maxTime. At the maximum the callback unregisters without changing
                    // either label.
                    if (_curTime <= 0) {
                        if (_curNum < _maxNum) {
                            _curNum++;
                            _numLabel.Text = _curNum + "/" + _maxNum;
                            _curTime = _maxTime;
                            setFresh = true;
                        } else {
                            _parent.UnRegisterTimedUpdate(timeCount);
                        }
                    } else {
                        setFresh = true;
                    }
                    if (setFresh) {
                        // Displayed as hh:mm:ss through TimeSpan. For example, 3725 s shows
                        // 01:02:05. TimeSpan.Hours only runs 0–23, so 90000 s shows 01:00:00
                        // because the whole day is dropped.
                        TimeSpan timeSpan = new TimeSpan(0, 0, _curTime);

                        string h = timeSpan.Hours + string.Empty;
                        string m = timeSpan.Minutes + string.Empty;
                        string s = timeSpan.Seconds + string.Empty;

                        if (timeSpan.Hours < 10) {
                            h = h.Insert(0, "0");
                        }
                        if (timeSpan.Minutes < 10) {
                            m = m.Insert(0, "0");
                        }
                        if (timeSpan.Seconds < 10) {
                            s = s.Insert(0, "0");
                        }

                        // _timeLabel and _numLabel are used without null checks, so callers must
                        // pass both.
                        _timeLabel.Text = h + ":" + m + ":" + s;
                    }
                } while (false);
            };

            _parent.RegisterTimedUpdate(timeCount, 1f, true);
        }

        public static RgContainer CreatePanelBg(RgContainer _parent, float _x, float _y, int _depth) {
            // Fixed decorative layout: a centred texture, two background plates at (-59.3, 235)
            // and (261.7, -78), and a text sprite on the second plate.
            RgContainer myCont = RgCreator.CreateContainer(_parent, "tBg", _x, _y, _depth);
            RgTexture tgeCh = RgCreator.CreateTexture(myCont, "internalNGUI/Textures/pingchenglisansi", "pingchenglisansi", 0, 0, 0, UIWidget.Pivot.Center);
            RgSprite bgLeft = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_55", -59.30f, 235f, 1);
            RgSprite bgRight = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, 1);
            RgSprite bgText = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Text/Text", "pingchenglisansi", 261.7f, -78f, 4);

            // The fixed text is split across two labels. Each is limited to a width of 25, the
            // same as the font size given, and the second starts higher up at (-95, 310).
            RgLabel nameLab = RgCreator.CreateText(myCont, "大丈夫です，壊れませ", -59f, 235f, 3, 25, UIWidget.Pivot.Center);
            nameLab.SetMaxWidth(25);
            RgLabel nameLab2 = RgCreator.CreateText(myCont, "んから。", -95, 310f, 3, 25, UIWidget.Pivot.Center);
            nameLab2.SetMaxWidth(25);
            return myCont;
        }

        public static RgContainer CreatePanelBgLiuli(RgContainer _parent, float _x, float _y, int _depth) {
            // Same layout as the other panel backgrounds: a texture offset to (80, 70), plus a
            // single plate and text sprite at (261.7, -78).
            RgContainer myCont = RgCreator.CreateContainer(_parent, "tBg", _x, _y, _depth);
            RgTexture mBg = RgCreator.CreateTexture(myCont, "internalNGUI/Textures/liuli", "liuli", 80, 70, 0, UIWidget.Pivot.Center);
            RgSprite bgRight = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, 1);
            RgSprite bgText = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Text/Text", "liuli", 261.7f, -78f, 4);
            return myCont;
        }

        public static RgContainer CreatePanelBgWomen(RgContainer _parent, float _x, float _y, int _depth) {
            // The texture and the text sprite use different asset names. Positions match the other
            // single-plate backgrounds.
            RgContainer myCont = RgCreator.CreateContainer(_parent, "tBg", _x, _y, _depth);
            RgTexture tex = RgCreator.CreateTexture(myCont, "internalNGUI/Textures/jujiuwulaobanniang", "jujiuwulaobanniang", 80, 70, 0, UIWidget.Pivot.Center);
            RgSprite bgRight = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, 1);
            RgSprite bgText = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Text/Text", "hezi", 261.7f, -78f, 4);
            return myCont;
        }

        public static RgContainer CreatePanelBgBeimihu(RgContainer _parent, float _x, float _y, int _depth) {
            // Single-plate background: the texture is at (80, 70), and the plate and text sprite
            // are at (261.7, -78).
            RgContainer myCont = RgCreator.CreateContainer(_parent, "tBg", _x, _y, _depth);
            RgTexture tex = RgCreator.CreateTexture(myCont, "internalNGUI/Textures/xuyuanchinvshen", "xuyuanchinvshen", 80, 70, 0, UIWidget.Pivot.Center);
            RgSprite bgRight = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, 1);
            RgSprite bgText = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Text/Text", "beimihu", 261.7f, -78f, 4);
            return myCont;
        }

        public static RgContainer CreatePanelBgLingyin(RgContainer _parent, float _x, float _y, int _depth) {
            // Single-plate background with the same asset name used for both the texture and the
            // text sprite.
            RgContainer myCont = RgCreator.CreateContainer(_parent, "tBg", _x, _y, _depth);
            RgTexture tex = RgCreator.CreateTexture(myCont, "internalNGUI/Textures/yushenzilingyin", "yushenzilingyin", 80, 70, 0, UIWidget.Pivot.Center);
            RgSprite bgRight = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, 1);
            RgSprite bgText = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Text/Text", "yushenzilingyin", 261.7f, -78f, 4);
            return myCont;
        }

        public static RgContainer CreatePanelBgJingyin(RgContainer _parent, float _x, float _y, int _depth) {
            // Single-plate background, laid out identically to the one built just above.
            RgContainer myCont = RgCreator.CreateContainer(_parent, "tBg", _x, _y, _depth);
            RgTexture tex = RgCreator.CreateTexture(myCont, "internalNGUI/Textures/yushenzijingyin", "yushenzijingyin", 80, 70, 0, UIWidget.Pivot.Center);
            RgSprite bgRight = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, 1);
            RgSprite bgText = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Text/Text", "yushenzijingyin", 261.7f, -78f, 4);
            return myCont;
        }

        public static RgContainer CreatePanelBgShuangzi(RgContainer _parent, float _x, float _y, int _depth) {
            // Loads its texture from externalNGUI, whereas the other panel backgrounds use
            // internalNGUI. It has two plates with white text labels instead of text sprites.
            RgContainer myCont = RgCreator.CreateContainer(_parent, "tBg", _x, _y, _depth);
            RgTexture tex1 = RgCreator.CreateTexture(myCont, "externalNGUI/Textures/julingtashuangzi", "julingtashuangzi", 80, 70, 0, UIWidget.Pivot.Center);
            RgSprite bgRight1 = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", -121f, 273f, 1);
            // Each name label is limited to a width of 25 with 5 px line spacing, matching its
            // plate's position.
            RgLabel nameText1 = RgCreator.CreateText(myCont, "御神子鏡音", -121, 273f, 4, 25, UIWidget.Pivot.Center);
            nameText1.SetMaxWidth(25);
            nameText1.SpacingY = 5;
            nameText1.SetColor(Color.white);

            RgSprite bgRight = RgCreator.CreateSprite(myCont, "externalNGUI/Atlas/Base/Base", "bg_54", 261.7f, -78f, 1);

            RgLabel nameText2 = RgCreator.CreateText(myCont, "御神子鈴音", 261.7f, -78f, 4, 25, UIWidget.Pivot.Center);
            nameText2.SetMaxWidth(25);
            nameText2.SpacingY = 5;
            nameText2.SetColor(Color.white);
            return myCont;
        }

        public static RgContainer SkillFightCont2(RDSkill _skill, 
                                                  RgContainer _parent, 
                                                  float _x, 
                                                  float _y, 
                                                  int depth = 0, 
                                                  UIEventListener.BoolDelegate func1 = null, 
                                                  object _param = null, 
                                                  bool _flag = true,
                                                  float _skillDescY = -62,
                                                  bool _lv = true) {
            // The level label reads "Lv. " followed by the skill level, right-pivoted at (31,
            // -27).
            var cont = RgCreator.CreateContainer(_parent, "tSkill", _x, _y, depth);
            var lvLbl = RgCreator.CreateText(cont, "Lv. " + _skill.lv + string.Empty, 31, -27, 3, 20, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
            lvLbl.SetOutline(Color.black, 1f, 1f);
            // Leader skills, or calls with _lv false, show no level. A level below 1 is shown as
            // "Lv. 1".
            if (_skill.kind == RDSkill.Kind.Leader || !_lv) {
                lvLbl.Text = string.Empty;
            } else if (_skill.lv < 1) {
                lvLbl.Text = "Lv. 1";
            }

            // Only Passivity and Leader skills get a subtitle, taken from Lang table 2 entries
            // 1301 and 1302. Other kinds leave typ empty and get no label.
            if (_flag) {
                string typ = string.Empty;
                if (_skill.kind == RDSkill.Kind.Passivity) {
                    typ = Lang.inst().Get(2, 1301);
                } else if (_skill.kind == RDSkill.Kind.Leader) {
                    typ = Lang.inst().Get(2, 1302);
                }
                if (!string.IsNullOrEmpty(typ)) {
                    RgCreator.CreateText(cont, typ, 0f, _skillDescY, 2, 18, UIWidget.Pivot.Center, 0f, 0xFFFFFFFF);
                }
            }


            RgSprite iconBg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 2);
            // The skill art is loaded as a texture whose path and name come from the skill id. If
            // creation returns null, the container is returned without a listener.
            RgTexture skillBg = RgCreator.CreateTexture(cont, "externalNGUI/Textures/Skill/icon_" + _skill.id, "icon_" + _skill.id, 0f, 0f, 1, UIWidget.Pivot.Center);
            if (null == skillBg) { return cont; }

            UIEventListener eventLis = skillBg.GetEventLis(false, true);
            if (null != _param) {
                eventLis.parameter = _param;
            }
            // Press, not click, is forwarded. Adding a null func1 to a delegate leaves it
            // unchanged.
            eventLis.onPress += func1;
            return cont;
        }

        public static RgContainer SkillCont(RgContainer _parent, RDSkill _skill, float _x, float _y, int _depth = 0, UIEventListener.VoidDelegate _func = null, object _param = null, bool _lv = true, bool _flag = true) {
            // Like SkillFightCont2 but with a click handler, a bare level number in the num font,
            // and the frame at depth 3.
            var cont = RgCreator.CreateContainer(_parent, "tSkillCont", _x, _y, _depth);
            if (_lv) {
                var lvLbl = RgCreator.CreateText(cont, "NGUI/Font/num", string.Empty + _skill.lv, 31, -27, 3, 20, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
                lvLbl.SetOutline(Color.black, 1f, 1f);
                // A level below 1 is shown as "1".
                if (_skill.lv < 1) {
                    lvLbl.Text = "1";
                }
            }
            if (_flag) {
                string typ = string.Empty;
                if (_skill.kind == RDSkill.Kind.Passivity) {
                    typ = Lang.inst().Get(2, 1301);
                } else if (_skill.kind == RDSkill.Kind.Leader) {
                    typ = Lang.inst().Get(2, 1302);
                }
                if (!string.IsNullOrEmpty(typ)) {
                    // 4294967295u equals 0xFFFFFFFF, the same colour SkillFightCont2 passes for
                    // its subtitle. The subtitle here is also limited to a width of 90.
                    RgLabel itemName = RgCreator.CreateText(cont, typ, 0f, -60, 2, 18, UIWidget.Pivot.Center, 0f, 4294967295u);
                    itemName.SetMaxWidth(90);
                }
            }

            RgSprite iconBg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 3);
            RgTexture skillBg = RgCreator.CreateTexture(cont, "externalNGUI/Textures/Skill/icon_" + _skill.id, "icon_" + _skill.id, 0f, 0f, 1, UIWidget.Pivot.Center);
            // If the texture could not be created, the icon has no listener and _func is never
            // attached.
            if (null == skillBg) {
                return cont;
            }
            UIEventListener eventLis = skillBg.GetEventLis(false, false);
            if (null != _param) {
                eventLis.parameter = _param;
            }
            // _func is added to onClick. A null _func leaves the delegate unchanged.
            eventLis.onClick += _func;

            return cont;
        }

    }
}
