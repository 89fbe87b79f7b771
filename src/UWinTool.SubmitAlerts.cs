/*
 * Builds modal confirmation dialogs with NGUI: a scrollable text alert, an alert showing a pet
 * unit icon, an alert showing an item icon, and a cost confirmation with a resource icon placed
 * after the price. All four methods share the static alertContainer field. Each one first destroys
 * whatever alert the field holds, checks the parent, and then builds a new container with its own
 * panel depth and sorting order, a cover layer, a sliced background and buttons. Every button
 * click destroys the alert held in that field before it invokes the caller's callback. Each method
 * returns the new container, or null when the parent or its transform is missing.
 */
using UnityEngine;
using System.Text;

namespace com.rg.VeldeTor
{
    public partial class UWinTool : Object
    {
        /// <summary>
        /// Shows a two-button alert whose message sits inside a clipped, vertically draggable area,
        /// so text longer than the box can be scrolled. The left button runs sulDelegate and the
        /// right button runs calDelegate. Either button closes the alert first. Unlike the other
        /// methods, the buttons here are placed straight on alertContainer, with no inner content
        /// container.
        /// </summary>
        public static RgContainer ShowInfoSubmitAlert(RgContainer _parent, string _message, int _depth = 10, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null)
        {
            // Only one alert lives in the shared field, so opening a new one tears down the
            // previous one, whichever of these methods created it.
            if (alertContainer != null)
            {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
            }
            // This check runs after the teardown, so a call with a missing parent still removes
            // the earlier alert and then returns null without building anything.
            if (_parent == null || _parent.tf == null)
            {
                UtilG.LogWarning("这是啥情况. UWinTool.ShowSubmitAlert的容器不存在");
                return null;
            }
            // The container gets its own panel, with both depth and sortingOrder set to _depth.
            // This lets the caller stack the alert above other panels; with the default of 10 it
            // draws at order 10.
            alertContainer = RgCreator.CreateContainer(_parent, "alertContainer", 0, 0, _depth, -1100f);
            alertContainer.SetPanel().depth = _depth;
            alertContainer.SetPanel().sortingOrder = _depth;
            UtilUI.WinScaleEffect2(alertContainer, alertContainer);

            // The cover layer sits under the dialog and fills the area behind it. In this method
            // nothing is attached to its click, so tapping outside the dialog does not close the
            // alert.
            RgSprite tCover = UtilUI.CreateCoverLayer(alertContainer, 153u);

            //内容框
            RgSprite dialog = RgCreator.CreateSprite(alertContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7");
            dialog.SetStyle(UIBasicSprite.Type.Sliced);
            dialog.SetWH(662, 391);

            // The mask clips the message to a 580 by 240 region raised 26.4 units. Its panel depth
            // is _depth + 1, so the clipped text draws above the alert's own panel at _depth. With
            // the default 10, the mask draws at 11.
            RgContainer tContainer = UtilUI.CreateMask(alertContainer, new Vector3(0, 0, 0), new Vector4(0, 0, 580, 240), 0, _depth + 1, false, new Vector2(0, 26.4f));
            // The mask's UIPanel is read from the parent of the returned container, and its depth
            // is set again here to the same _depth + 1 value.
            UIPanel temp_uiPanel = tContainer.tf.parent.GetComponent<UIPanel>();
            temp_uiPanel.depth = _depth + 1;

            // The label is pivoted at its top and placed at y 141, so a long message starts near
            // the top of the masked area and grows downward rather than spreading both ways from
            // the centre.
            RgLabel text = RgCreator.CreateText(tContainer, string.Empty, 0, 141, 23, 26, UIWidget.Pivot.Top);
            // A maximum width of 580 matches the mask width, so wrapped lines are not clipped at
            // the sides.
            text.SetMaxWidth(580);
            text.Text = _message;
            text.SpacingY = 5;
            // This makes the label draggable on the Y axis inside the mask, which is how text
            // taller than 240 units becomes readable.
            text.SetDragY();

            // Each button is a stack of three sprites at the same position: the background at
            // depth 3, a hidden pressed-state sprite at depth 4 and the caption sprite at depth 5.
            // The caption therefore stays visible when the pressed sprite shows over the
            // background.
            RgSprite leftButton = RgCreator.CreateSprite(alertContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -140, 3);
            RgCreator.CreateSprite(alertContainer, "externalNGUI/Atlas/Text/Text", "chongzhi_5", -108, -140, 5);
            RgSprite leftPress = RgCreator.CreateSprite(alertContainer, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -140, 4);
            // The pressed sprite starts hidden; only the onPress handler below shows it while the
            // button is held.
            leftPress.active = false;

            // The listener is taken from the background sprite, so clicks register on the
            // background's area even though the caption is drawn on top.
            UIEventListener leftLis = leftButton.GetEventLis(false, true);
            // The handler destroys the alert currently held in the shared field before it calls
            // sulDelegate. Because of this order, a callback that opens another alert stores the
            // new one in the field, and it is not then destroyed by this handler.
            leftLis.onClick += (GameObject go) => {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                if (sulDelegate != null)
                {
                    sulDelegate();
                }
            };
            // The press state mirrors the pointer: pressing down shows the pressed sprite and
            // releasing hides it, whether or not the release counts as a click.
            leftLis.onPress += (GameObject _obj, bool _press) => {
                if (_press)
                {
                    leftPress.active = true;
                }
                else
                {
                    leftPress.active = false;
                }
            };
            // This mirrors the left button at x 108. It has a different caption sprite, and its
            // click runs calDelegate.
            RgSprite rightButton = RgCreator.CreateSprite(alertContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 108, -140, 3);
            RgCreator.CreateSprite(alertContainer, "externalNGUI/Atlas/Text/Text", "guanbi", 108, -140, 5);
            RgSprite rightPress = RgCreator.CreateSprite(alertContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 108, -140, 4);
            rightPress.active = false;

            UIEventListener rightLis = rightButton.GetEventLis(false, true);
            // Same order as the left button: the alert is destroyed first, then calDelegate runs
            // if it was given.
            rightLis.onClick += (GameObject go) => {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                if (calDelegate != null)
                {
                    calDelegate();
                }
            };
            rightLis.onPress += (GameObject _obj, bool _press) => {
                if (_press)
                {
                    rightPress.active = true;
                }
                else
                {
                    rightPress.active = false;
                }
            };
            // Returns the container just built. Callers can keep it, but any button click also
            // replaces the shared field with the value returned by Destory.
            return alertContainer;
        }

        /// <summary>
        /// Shows a compact alert with an optional pet unit icon above the message. The button
        /// layout is chosen by type: 1 gives one centred button that runs sulDelegate; 2 and 3 give
        /// left and right buttons that run sulDelegate and calDelegate and differ only in the left
        /// caption sprite. _destory is read only when type is 1, where it lets a tap on the cover
        /// close the alert without any callback. Any other type value adds no buttons.
        /// </summary>
        public static RgContainer ShowSubmitAlertPetItem(RgContainer parent, RDUnit _unit, string message, int depth = 10, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null, int type = 2,bool _destory = false)
        {
            if (alertContainer != null)
            {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
            }
            if (parent == null || parent.tf == null)
            {
                UtilG.LogWarning("这是啥情况. UWinTool.ShowSubmitAlert的容器不存在");
                return null;
            }
            // The alert panel's depth and sortingOrder both take the depth argument, so this alert
            // draws above panels with lower values.
            alertContainer = RgCreator.CreateContainer(parent, "alertContainer", 0, 0, depth, -1100f);
            alertContainer.SetPanel().depth = depth;
            alertContainer.SetPanel().sortingOrder = depth;
            UtilUI.WinScaleEffect2(alertContainer, alertContainer);

            RgSprite tCover = UtilUI.CreateCoverLayer(alertContainer, 153u);
            
            // All visible parts go into this inner container at depth 2. The cover layer stays
            // directly on alertContainer, outside it.
            RgContainer submitContent = RgCreator.CreateContainer(alertContainer, "submitAlertContent", 0, 0, 2);

            //内容框
            RgSprite dialog = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "panel_bg_7");
            dialog.SetStyle(UIBasicSprite.Type.Sliced);
            // The dialog starts at 330 by 260, which fits the single centred button of type 1.
            // Types 2 and 3 widen it to 662 further down to fit two buttons.
            dialog.SetWH(330, 260);


            // With a null unit the icon is skipped and the text and buttons keep their places,
            // leaving an empty band where the icon would sit at y 62.
            if (_unit != null)
            {
                UtilIcon.GetUnitIconTwo(_unit, submitContent, 0, 62);
            }

            

            // The label is centred at y -7, between the icon at y 62 and the buttons at y -65. Its
            // width limit of 580 is wider than the 330 dialog used by type 1, so long text can
            // spill past the narrow box.
            RgLabel text = RgCreator.CreateText(submitContent, string.Empty, 0, -7, 23, 26, UIWidget.Pivot.Center);
            text.SetMaxWidth(580);
            text.Text = message;
            text.SpacingY = 5;


            // For type 1 one confirm button sits at x 0 and calls sulDelegate; calDelegate is
            // never used in this branch.
            if (type == 1)
            {
                RgSprite midButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "queren", 0, -65, 5);
                UIEventListener midLis = midButton.GetEventLis(false, true);
                // The alert is destroyed before sulDelegate runs, so a callback that opens a new
                // alert keeps it.
                midLis.onClick += (GameObject go) => {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (sulDelegate != null)
                    {
                        sulDelegate();
                    }
                };
                // When _destory is true, a click on the cover outside the dialog closes the alert.
                // No callback runs in that case.
                if (_destory)
                {
                    UIEventListener coverLis = tCover.GetEventLis(false, false);
                    coverLis.onClick += (GameObject _obj) => {
                        alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    };
                }
                // The pressed sprite is created after the listener is set up, but it still sits at
                // depth 4, between the background at 3 and the caption at 5.
                RgSprite tPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -65, 4);
                tPress.active = false;
                midLis.onPress += (GameObject _obj, bool _press) => {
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
            else if (type == 2)
            {
                // Two buttons at x -108 and 108 need the wider dialog, so the width changes from
                // 330 to 662 while the height stays 260.
                dialog.SetWH(662, 260);
                RgSprite leftButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "queren", -108, -65, 5);
                RgSprite leftPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -65, 4);
                leftPress.active = false;

                UIEventListener leftLis = leftButton.GetEventLis(false, true);
                // Confirm path: the alert is destroyed first, then sulDelegate runs if it was
                // given.
                leftLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (sulDelegate != null)
                    {
                        sulDelegate();
                    }
                };
                leftLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        leftPress.active = true;
                    }
                    else
                    {
                        leftPress.active = false;
                    }
                };

                RgSprite rightButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", 108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "quxiao", 108, -65, 5);
                RgSprite rightPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", 108, -65, 4);
                rightPress.active = false;

                UIEventListener rightLis = rightButton.GetEventLis(false, true);
                // Cancel path: the alert is destroyed first, then calDelegate runs if it was
                // given.
                rightLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (calDelegate != null)
                    {
                        calDelegate();
                    }
                };
                rightLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        rightPress.active = true;
                    }
                    else
                    {
                        rightPress.active = false;
                    }
                };
            }
            else if(type == 3)
            {
                // Type 3 builds the same two-button layout as type 2 and changes only the left
                // caption sprite.
                dialog.SetWH(662, 260);
                RgSprite leftButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "qianwang", -108, -65, 5);
                RgSprite leftPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -65, 4);
                leftPress.active = false;

                UIEventListener leftLis = leftButton.GetEventLis(false, true);
                leftLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (sulDelegate != null)
                    {
                        sulDelegate();
                    }
                };
                leftLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        leftPress.active = true;
                    }
                    else
                    {
                        leftPress.active = false;
                    }
                };

                RgSprite rightButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", 108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "quxiao", 108, -65, 5);
                RgSprite rightPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", 108, -65, 4);
                rightPress.active = false;

                UIEventListener rightLis = rightButton.GetEventLis(false, true);
                rightLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (calDelegate != null)
                    {
                        calDelegate();
                    }
                };
                rightLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        rightPress.active = true;
                    }
                    else
                    {
                        rightPress.active = false;
                    }
                };
            }
            // If parent was valid this returns the new container for every type value, including
            // values that added no buttons.
            return alertContainer;
        }

        /// <summary>
        /// Works like the pet unit variant, but the icon comes from an RDItem. The item's kind
        /// chooses the atlas, the sprite name and whether a 94 by 94 frame is shown around it. The
        /// type and _destory arguments select buttons in the same way: 1 gives one centred button,
        /// 2 and 3 give two buttons, and only type 1 honours _destory.
        /// </summary>
        public static RgContainer ShowSubmitAlertItem(RgContainer parent, RDItem _item, string message, int depth = 10, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null, int type = 2, bool _destory = false)
        {
            if (alertContainer != null)
            {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
            }
            if (parent == null || parent.tf == null)
            {
                UtilG.LogWarning("这是啥情况. UWinTool.ShowSubmitAlert的容器不存在");
                return null;
            }
            alertContainer = RgCreator.CreateContainer(parent, "alertContainer", 0, 0, depth, -1100f);
            alertContainer.SetPanel().depth = depth;
            alertContainer.SetPanel().sortingOrder = depth;
            UtilUI.WinScaleEffect2(alertContainer, alertContainer);

            RgSprite tCover = UtilUI.CreateCoverLayer(alertContainer, 153u);

            RgContainer submitContent = RgCreator.CreateContainer(alertContainer, "submitAlertContent", 0, 0, 2);

            //内容框
            RgSprite dialog = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "panel_bg_7");
            dialog.SetStyle(UIBasicSprite.Type.Sliced);
            dialog.SetWH(330, 260);

            if (_item != null)
            {
                // All item visuals go into a child container at y 62, so the background, icon and
                // frame share one centre above the message.
                RgContainer itemContainer = RgCreator.CreateContainer(submitContent, "tItemContainer",0,62);
                // These defaults, the IconItem atlas, an empty sprite name and a visible frame,
                // remain for Rune and for any kind that no case matches.
                string atlas = "externalNGUI/Atlas/IconItem/IconItem";
                string sprite = string.Empty;
                bool frameShow = true;
                switch (_item.kind)
                {
                    // Currency-like kinds use fixed sprites from the Base atlas and hide the
                    // frame. PVPPoint and PVPPower use the same sprite.
                    case Cf.ItemKindEnum.Power:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "physical_icon";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.Gold:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "gold_icon";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.Gem:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "gem_icon";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.PVPPoint:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "pvp_icon";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.FriendPoint:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "item_6";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.Rune:
                        break;
                    case Cf.ItemKindEnum.Book:
                        // Book is the only kind that adds a background sprite at depth 2, below
                        // the icon at depth 3 and the frame at depth 4. Its icon name comes from
                        // the id, so an id of 12 gives "icon_shop_12" in the default IconItem
                        // atlas.
                        RgSprite tBg = RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Rune/Rune", "fuwen_quality_4", 0, 0, 2); //底框
                        sprite = "icon_shop_" + _item.id;
                        break;
                    case Cf.ItemKindEnum.StrengthStone:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "rune_stone";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.Essence:
                        // Essence and the three material kinds build their name the same way with
                        // a different prefix; an id of 7 gives "icon_award_7".
                        sprite = "icon_award_" + _item.id;
                        break;
                    case Cf.ItemKindEnum.Honor:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "start_icon";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.PVPPower:
                        atlas = "externalNGUI/Atlas/Base/Base";
                        sprite = "pvp_icon";
                        frameShow = false;
                        break;
                    case Cf.ItemKindEnum.EvolveMaterial:
                        sprite = "icon_award_"+ _item.id;
                        break;
                    case Cf.ItemKindEnum.PropMaterial:
                        sprite = "icon_award_" + _item.id;
                        break;
                    case Cf.ItemKindEnum.WakeMaterial:
                        sprite = "icon_award_" + _item.id;
                        break;
                }
                // The icon is drawn 2.5 units below the container centre at depth 3, under the
                // frame at depth 4.
                RgSprite tItem = RgCreator.CreateSprite(itemContainer, atlas, sprite, 0, -2.5f, 3);
                // PropMaterial icons are scaled to 0.7 so they fit within the 94 by 94 frame.
                if (_item.kind == Cf.ItemKindEnum.PropMaterial)
                {
                    tItem.SetScale(0.70f);
                }
                RgSprite tItemFrame = RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Base/Base", "frame_1", 0, 0, 4);
                tItemFrame.SetWH(94, 94);
                // The frame is always created; for currency-like kinds it is only hidden through
                // frameShow, not left out.
                tItemFrame.active = frameShow;
            }

            RgLabel text = RgCreator.CreateText(submitContent, string.Empty, 0, -7, 23, 26, UIWidget.Pivot.Center);
            text.SetMaxWidth(580);
            text.Text = message;
            text.SpacingY = 5;


            // Single-button layout: only sulDelegate is reachable, and the dialog keeps its 330
            // width.
            if (type == 1)
            {

                RgSprite midButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "queren", 0, -65, 5);
                UIEventListener midLis = midButton.GetEventLis(false, true);
                midLis.onClick += (GameObject go) => {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (sulDelegate != null)
                    {
                        sulDelegate();
                    }
                };
                // The cover gets a click handler only here, so for types 2 and 3 tapping outside
                // does nothing.
                if (_destory)
                {
                    UIEventListener coverLis = tCover.GetEventLis(false, false);
                    coverLis.onClick += (GameObject _obj) => {
                        alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    };
                }
                RgSprite tPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -65, 4);
                tPress.active = false;
                midLis.onPress += (GameObject _obj, bool _press) => {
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
            else if (type == 2)
            {
                // Two-button layouts widen the dialog to 662 so buttons at x -108 and 108 fit
                // inside it.
                dialog.SetWH(662, 260);
                RgSprite leftButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "queren", -108, -65, 5);
                RgSprite leftPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -65, 4);
                leftPress.active = false;

                UIEventListener leftLis = leftButton.GetEventLis(false, true);
                leftLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (sulDelegate != null)
                    {
                        sulDelegate();
                    }
                };
                leftLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        leftPress.active = true;
                    }
                    else
                    {
                        leftPress.active = false;
                    }
                };

                RgSprite rightButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", 108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "quxiao", 108, -65, 5);
                RgSprite rightPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", 108, -65, 4);
                rightPress.active = false;

                UIEventListener rightLis = rightButton.GetEventLis(false, true);
                // Cancel closes the alert before calDelegate runs, in the same order as the
                // confirm handler.
                rightLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (calDelegate != null)
                    {
                        calDelegate();
                    }
                };
                rightLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        rightPress.active = true;
                    }
                    else
                    {
                        rightPress.active = false;
                    }
                };
            }
            else if (type == 3)
            {
                // Type 3 differs from type 2 only in the left caption sprite; the callbacks and
                // positions are the same.
                dialog.SetWH(662, 260);
                RgSprite leftButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "qianwang", -108, -65, 5);
                RgSprite leftPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -65, 4);
                leftPress.active = false;

                UIEventListener leftLis = leftButton.GetEventLis(false, true);
                leftLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (sulDelegate != null)
                    {
                        sulDelegate();
                    }
                };
                leftLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        leftPress.active = true;
                    }
                    else
                    {
                        leftPress.active = false;
                    }
                };

                RgSprite rightButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", 108, -65, 3);
                RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "quxiao", 108, -65, 5);
                RgSprite rightPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", 108, -65, 4);
                rightPress.active = false;

                UIEventListener rightLis = rightButton.GetEventLis(false, true);
                rightLis.onClick += (GameObject go) =>
                {
                    alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                    if (calDelegate != null)
                    {
                        calDelegate();
                    }
                };
                rightLis.onPress += (GameObject _obj, bool _press) =>
                {
                    if (_press)
                    {
                        rightPress.active = true;
                    }
                    else
                    {
                        rightPress.active = false;
                    }
                };
            }
            // Returns the newly built container, or null earlier when parent or its transform was
            // missing.
            return alertContainer;
        }
        /// <summary>
        /// Shows a confirm and cancel panel for spending _cost of a resource. _style selects a
        /// localized message, which is formatted with _cost, and an anchor for the resource icon.
        /// _costStyle selects the icon sprite: Gem, Gold or Honor. Any other _style, including the
        /// default 0, leaves the message empty, so no icon is drawn. Style 3 also adds a second
        /// gold icon. The buttons always run sulDelegate on confirm and calDelegate on cancel.
        /// </summary>
        public static RgContainer SaleSurePanel(RgContainer _parent, int _cost, Cf.ItemKindEnum _costStyle, int _style = 0, int _depth = 10, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null)
        {
            if (alertContainer != null)
            {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
            }
            if (_parent == null || _parent.tf == null)
            {
                UtilG.LogWarning("这是啥情况. UWinTool.ShowSubmitAlert的容器不存在");
                return null;
            }

            // The panel depth and sortingOrder both come from _depth, as in the other alerts, so
            // the caller controls stacking.
            alertContainer = RgCreator.CreateContainer(_parent, "alertContainer", 0, 0, _depth, -1100f);
            alertContainer.SetPanel().depth = _depth;
            alertContainer.SetPanel().sortingOrder = _depth;
            UtilUI.WinScaleEffect2(alertContainer, alertContainer);

            RgSprite tCover = UtilUI.CreateCoverLayer(alertContainer, 153u);

            // Content goes into a child container at depth 2, and the cover stays directly on
            // alertContainer.
            RgContainer submitContent = RgCreator.CreateContainer(alertContainer, "submitAlertContent", 0, 0, 2);

            //内容框
            RgSprite dialog = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "panel_bg_7");
            dialog.SetStyle(UIBasicSprite.Type.Sliced);
            // The width is fixed at 662 because this panel always has two buttons; its height of
            // 246 is slightly shorter than the item alerts.
            dialog.SetWH(662, 246);

            string message = string.Empty;
            Vector2 v2_Cost = Vector2.zero;
            Vector2 v2_CostIcon = Vector2.zero;
            bool haveSecond = false;
            Vector2 v2_Second = Vector2.zero;
            // The digit count of the cost shifts the icon right so it follows the number inside
            // the message. A minus sign in a negative cost is counted as one more character.
            int costLength = _cost.ToString().Length;
            string resIcon = string.Empty;
            string resIcon2 = string.Empty;


            if (_style==1)
            {
                message = Lang.inst().Get(2, 703, _cost);
                // Each extra digit moves the icon 8 units right. For example, _cost 250 has 3
                // digits, so x = 15 + (3 - 1) * 8 = 31 at y 28.
                v2_CostIcon = new Vector2(15 + (costLength-1) * 8, 28);
            }
            else if (_style == 2)
            {
                message = Lang.inst().Get(2, 704, _cost);
                v2_CostIcon = new Vector2(-36 + (costLength - 1) * 8, 28);
            }
            else if (_style == 3)
            {
                message = Lang.inst().Get(2, 705, _cost);
                v2_CostIcon = new Vector2(-78 + (costLength - 1) * 8, 23);
                // Only style 3 sets haveSecond. The second icon is always gold_icon, whatever
                // _costStyle is, and it moves with the digit count in the same way as the first
                // icon.
                haveSecond = true;
                v2_Second = new Vector2(92 + (costLength - 1) * 8, 23);
                resIcon2 = "gold_icon";
            }
            else if (_style == 4)
            {
                message = Lang.inst().Get(2, 706, _cost);
                v2_CostIcon = new Vector2(-51 + (costLength - 1) * 8, 28);
            }
            else if (_style == 5)
            {
                message = Lang.inst().Get(2, 707, _cost);
                v2_CostIcon = new Vector2(-50 + (costLength - 1) * 8, 23);
            }
            else if (_style == 6)
            {
                message = Lang.inst().Get(2, 708, _cost);
                v2_CostIcon = new Vector2(-90 + (costLength - 1) * 8, 38);
            }
            else if (_style == 7)
            {
                message = Lang.inst().Get(2, 709, _cost);
                v2_CostIcon = new Vector2(-75 + (costLength - 1) * 8, 28);
            }
            else if (_style == 8)
            {
                message = Lang.inst().Get(2, 710, _cost);
                v2_CostIcon = new Vector2(-76 + (costLength - 1) * 8, 28);
            }
            else if (_style == 9)
            {
                // Style 9 uses the same message key and icon offsets as style 8, so the two render
                // the same.
                message = Lang.inst().Get(2, 710, _cost);
                v2_CostIcon = new Vector2(-76 + (costLength - 1) * 8, 28);
            }
            RgLabel text = RgCreator.CreateText(submitContent, string.Empty, 0, 35, 23, 26, UIWidget.Pivot.Center);
            // ResizeFreely lets the label grow to fit its text without wrapping, which keeps the
            // message on one line so the fixed per-digit offsets line up with the number.
            text.Overflow = UILabel.Overflow.ResizeFreely;
            text.Text = message;
            text.SpacingY = 5;
            // This moves the label to (-24, 20), overriding the position it was created with. The
            // icon offsets computed above are measured against this placement.
            text.SetPos(new Vector3(-24, 20, 0), false);

            // Only Gem, Gold and Honor map to an icon. Any other kind leaves resIcon empty, and
            // the check below then draws no icons at all.
            if (_costStyle == Cf.ItemKindEnum.Gem)
            {
                resIcon = "gem_icon";
            }
            else if (_costStyle == Cf.ItemKindEnum.Gold)
            {
                resIcon = "gold_icon";
            }
            else if (_costStyle == Cf.ItemKindEnum.Honor)
            {
                resIcon = "start_icon";
            }
            // Icons are drawn only when both an icon name and a message exist. An unmatched _style
            // or an unmatched _costStyle therefore gives a panel with text or nothing at all, but
            // never a stray icon.
            if (!string.IsNullOrEmpty(resIcon) && !string.IsNullOrEmpty(message))
            {
                RgSprite separateIcon = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", resIcon, v2_CostIcon.x, v2_CostIcon.y, 5);
                // Icons are drawn at half scale so they fit within the line of text at depth 5.
                separateIcon.SetScale(0.5f);
                if (haveSecond)
                {
                    RgSprite separateSecond = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", resIcon2, v2_Second.x, v2_Second.y, 5);
                    separateSecond.SetScale(0.5f);
                }
            }

            // The button stacks use the same depth layering as the other alerts: background at 3,
            // pressed state at 4, caption at 5.
            RgSprite leftButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -65, 3);
            RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "queren", -108, -65, 5);
            RgSprite leftPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -65, 4);
            leftPress.active = false;

            UIEventListener leftLis = leftButton.GetEventLis(false, true);
            // Confirming destroys the alert before sulDelegate runs, so a callback that opens
            // another alert is not undone by this handler.
            leftLis.onClick += (GameObject go) =>
            {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                if (sulDelegate != null)
                {
                    sulDelegate();
                }
            };
            leftLis.onPress += (GameObject _obj, bool _press) =>
            {
                if (_press)
                {
                    leftPress.active = true;
                }
                else
                {
                    leftPress.active = false;
                }
            };

            RgSprite rightButton = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "bg_3", 108, -65, 3);
            RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Text/Text", "quxiao", 108, -65, 5);
            RgSprite rightPress = RgCreator.CreateSprite(submitContent, "externalNGUI/Atlas/Base/Base", "btn_3", 108, -65, 4);
            rightPress.active = false;

            UIEventListener rightLis = rightButton.GetEventLis(false, true);
            // Cancelling follows the same order: the alert is torn down first, then calDelegate
            // runs if it was given.
            rightLis.onClick += (GameObject go) =>
            {
                alertContainer = UtilG.Destory<RgContainer>(alertContainer);
                if (calDelegate != null)
                {
                    calDelegate();
                }
            };
            rightLis.onPress += (GameObject _obj, bool _press) =>
            {
                if (_press)
                {
                    rightPress.active = true;
                }
                else
                {
                    rightPress.active = false;
                }
            };
            // Returns the built panel. The caller does not need to destroy it, because either
            // button clears it from the shared field.
            return alertContainer;
        }
    }
}
