/*
 * Builds several UI pop-ups out of containers, sprites, textures and labels: a purchase or confirm
 * dialog with an item icon and buttons, a small mirrored info bubble, an animated panel that
 * reveals a list of reward items one by one, and a short-lived single reward banner. Each method
 * creates a container under the caller's parent and builds its widgets inside it. The animated
 * pop-ups chain their steps through tween finish callbacks and RegisterDelay timers, so later
 * widgets exist only after earlier steps complete. Static fields are shared across calls:
 * maskContainer holds one purchase dialog, and three slots track the visible single reward
 * banners.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
namespace com.rg.VeldeTor
{
    //--------------------杂项弹窗合集-------------------------
    public partial class UWinTool : UnityEngine.Object
    {
        #region 底部购买界面:ShowShopGem
        /// <summary>
        /// 底部购买界面
        /// </summary>
        /// <param name="parent">父容器</param>
        /// <param name="sulDelegate">确认代理</param>
        /// <param name="calDelegate">取消代理</param>
        /// <param name="type">确认界面弹出1,购买界面为2</param>
        /// <param name="mode">0可点击关闭1不可点击关闭</param>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        /// <param name="depth">深度</param>
        public static void ShowShopGem(RgContainer parent, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null, int type = 1, int mode = 1, float x = 0, float y = 0, int depth = 1, RDShopGem shopgem = null)
        {
            // The shared maskContainer field holds one purchase dialog at a time; any earlier one
            // is destroyed before the new one is built, so repeated calls replace the dialog
            // rather than stack it.
            if (maskContainer != null)
                UtilG.Destory(maskContainer);
            maskContainer = RgCreator.CreateContainer(parent, "maskContainer");
            UtilUI.WinScaleEffect2(maskContainer, maskContainer);
            // The backdrop is sized at twice the screen-to-app width and height, and it uses the
            // depth the caller passes in.
            RgContainer maskCont = UtilUI.CreateMask(maskContainer, new Vector3(0f, 0f), new Vector4(0f, 0f, Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2), depth, 0, true);
            RgSprite tMask = RgCreator.CreateSprite(maskCont, "externalNGUI/Atlas/Base/Base", "bg_white");
            // GetCollider is called on the full-screen backdrop only when mode is 1; with mode 0
            // the backdrop gets no collider request.
            if (mode == 1)
                tMask.GetCollider();
            tMask.SetStyle(UIBasicSprite.Type.Sliced);
            tMask.SetColor(1u);
            tMask.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);

            RgContainer contCont = RgCreator.CreateContainer(maskCont, "contentContainer", x, y);
            RgSprite tBg = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0);
            tBg.SetStyle(UIBasicSprite.Type.Sliced);
            tBg.SetWH(464, 508);
            tBg.GetCollider();
            RgSprite tClose = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "close_btn", 180, 236, 2);
            UIEventListener eleClose = tClose.GetEventLis();
            // The cancel callback is attached as the listener's parameter, and CalToolDelegate is
            // hooked to onClick. Every button in this method uses the same pairing, with
            // SubToolDelegate for confirm.
            eleClose.parameter = calDelegate;
            eleClose.onClick += CalToolDelegate;
            //初始化
            //物品名字
            string nameText = string.Empty;
            //物品Icon以及Icon背景的名字
            string bgName = string.Empty;
            string iconName = string.Empty;
            //物品简介
            string descriptionText = string.Empty;
            //图标缩放
            float scale = 1f;

            // xValue moves the icon right from its base x of -170; only typeId 3 sets it, to 5.
            float xValue = 0f;

            // isIconName chooses how the icon is drawn: true builds an atlas sprite, false builds
            // a standalone texture. Only typeId 3 turns it off.
            bool isIconName = true;

            // When shopgem is null, the name, description, atlas and icon strings all stay empty,
            // and the sprite path below runs with those empty names at scale 1.
            if (shopgem != null)
            {
                nameText = shopgem.typeName;
                bgName = "externalNGUI/Atlas/Base/Base";
                // A typeId other than 1 to 4 keeps the Base atlas with an empty icon name and a
                // scale of 1.
                iconName = string.Empty;

                //体力购买缩放
                if (shopgem.typeId == 1)
                {
                    iconName = "physical_icon";
                    scale = 0.8f;
                }
                //竞技石购买缩放
                else if (shopgem.typeId == 2)
                {
                    iconName = "pvp_icon";
                    scale = 0.8f;
                }
                //金币、钻石购买缩放
                else if (shopgem.typeId == 3)
                {
                    isIconName = false;
                    // For typeId 3, bgName holds a texture path rather than an atlas path, which
                    // is why isIconName sends it to the texture branch.
                    bgName = "externalNGUI/Textures/rune_box_50001_close";
                    iconName = "rune_box_50001_close";
                    scale = 0.15f;
                    xValue = 5f;
                }
                else if (shopgem.typeId == 4)
                {
                    bgName = "externalNGUI/Atlas/IconItem/IconItem";
                    iconName = "icon_award_40010";
                    scale = 0.7f;
                }

                descriptionText = shopgem.itemName;

            }
            RgSprite item = null;
            if (isIconName)
            {
                // Both branches place the icon at x = -170 + xValue, y = 170 with a center pivot.
                // That is the same point the frame and the backing panel use below.
                item = RgCreator.CreateSprite(contCont, bgName, iconName, -170 + xValue, 170, 3, UIWidget.Pivot.Center);
                if (item != null)
                {
                    // Forces the width to 73 and keeps the aspect ratio, so a 146x100 sprite
                    // becomes 73x50. A sprite reporting height 0 becomes a 73x73 square. The scale
                    // is applied after sizing, so typeId 1 ends at 0.8 of that size.
                    if (item.Height != 0)
                    {
                        item.SetWH(73f, item.Height * (73f / item.Width));
                    }
                    else
                        item.SetWH(73f, 73f);
                    item.SetScale(scale);
                }
            }
            else
            {
                RgTexture titem = RgCreator.CreateTexture(contCont, bgName, iconName, -170 + xValue, 170, 3, UIWidget.Pivot.Center);
                // On the texture path the scale goes through SetWHScale instead; typeId 3 uses
                // 0.15 here.
                titem.SetWHScale(scale);
            }
            // The frame at depth 4 sits over the icon at depth 3, and panel_bg_10 at depth 1 sits
            // behind it. All three share the icon's center.
            RgSprite tFrame = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "frame_1", -170, 170, 4, UIWidget.Pivot.Center);
            tFrame.SetWH(94f, 94f);
            RgSprite tBigBg = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", -170, 170, 1, UIWidget.Pivot.Center);

            RgLabel tName = RgCreator.CreateText(contCont, string.Empty, -90, 186, 24, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
            tName.Text = nameText;
            // The width is capped at 200 only after the text is set and measures wider than that;
            // shorter names keep their natural width.
            if (tName.Width > 200)
                tName.SetMaxWidth(200);
            RgLabel tDescription = RgCreator.CreateText(contCont, string.Empty, -205, 100, 24, 20, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
            // The description wraps at a width of 415 and at most 12 lines, growing down from its
            // top-left anchor at (-205, 100).
            tDescription.SetMaxLines(12);
            tDescription.SetMaxWidth(415);
            tDescription.Text = descriptionText;
            tDescription.SetColor(4294416895u);
            //兑换界面
            if (type == 1)
            {
                // Type 1 shows a single centered confirm button whose click hands sulDelegate to
                // SubToolDelegate; cancelling is left to the corner close button.
                RgSprite tSub = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -200, 3);
                RgSprite tSubWord = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Text/Text", "queren", 0, -200, 5);
                UIEventListener eleSub = tSub.GetEventLis(false);
                eleSub.parameter = sulDelegate;
                eleSub.onClick += SubToolDelegate;

                // A btn_3 overlay sits one depth above the button and starts hidden. The onPress
                // handler shows it while the button is held and hides it on release. Every button
                // in this file uses this pattern.
                RgSprite tPress = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -200, 4);
                tPress.active = false;
                eleSub.onPress += delegate (GameObject _obj, bool _press)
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
            //挑战界面
            else if (type == 2)
            {
                // Type 2 puts confirm at x -108 and cancel at +108, each with its own press
                // overlay. Any type other than 1 or 2 creates no bottom buttons, leaving only the
                // corner close button.
                RgSprite tSub = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -200, 3);
                RgSprite tSubWord = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Text/Text", "goumai", -108, -200, 5);
                UIEventListener eleSub = tSub.GetEventLis(false);
                eleSub.parameter = sulDelegate;
                eleSub.onClick += SubToolDelegate;

                RgSprite tCal = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "bg_3", +108, -200, 3);
                RgSprite tCalCord = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Text/Text", "quxiao", +108, -200, 5);
                UIEventListener eleCal = tCal.GetEventLis(false);
                eleCal.parameter = calDelegate;
                eleCal.onClick += CalToolDelegate;

                RgSprite tPress = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -200, 4);
                tPress.active = false;
                eleSub.onPress += delegate (GameObject _obj, bool _press)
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

                RgSprite tPress1 = RgCreator.CreateSprite(contCont, "externalNGUI/Atlas/Base/Base", "btn_3", +108, -200, 4);
                tPress1.active = false;
                eleCal.onPress += delegate (GameObject _obj, bool _press)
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
        #endregion

        #region 获取物品升级界面展示:GetAwardInfo
        /// <summary>
        /// 获取物品升级界面
        /// </summary>
        /// <param name="_parent"></param>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <param name="_depth"></param>
        /// <param name="_type"></param>
        public static void GetAwardInfo(RgContainer _parent, float _x, float _y, int _depth = 0, int _type = 1)
        {
            //BG_Container
            RgContainer bgCont = RgCreator.CreateContainer(_parent, "tCont", _x, _y, _depth);

            // Only _type 1 and 2 draw anything; any other value leaves an empty container at (_x,
            // _y).
            RgSprite bg = null;
            RgLabel tInfo = null;
            if (_type == 1)
            {
                bg = RgCreator.CreateSprite(bgCont, "externalNGUI/Atlas/Base/Base", "panel_bg_18", 0f, 0f);
                bg.SetStyle(UIBasicSprite.Type.Sliced);
                bg.SetWH(140, 80);
                tInfo = RgCreator.CreateText(bgCont, Lang.inst().Get(2, 701), 13, 0);
                tInfo.SetMaxWidth(90);
            }
            else if (_type == 2)
            {
                // Type 2 mirrors type 1. The background shifts 70 to the left and is rotated 180
                // degrees around Y so it faces the other way, and the text moves from x 13 to -82
                // to stay over it.
                bg = RgCreator.CreateSprite(bgCont, "externalNGUI/Atlas/Base/Base", "panel_bg_18", -70, 0f);
                bg.SetStyle(UIBasicSprite.Type.Sliced);
                bg.SetWH(140, 80);
                bg.tf.eulerAngles = new Vector3(0, 180, 0);
                tInfo = RgCreator.CreateText(bgCont, Lang.inst().Get(2, 701), -82, 0);
                tInfo.SetMaxWidth(90);
            }
        }
        #endregion
        #region 获取特殊物品弹窗:GetSpeacialAward
        /// <summary>
        /// 获取特殊物品:功能一:背包领取物品后出现
        /// </summary>
        /// <param name="_awardEnum">哪个模块获取的物品</param>
        /// <param name="_parmas">物品列表</param>
        /// <param name="_parent"></param>
        /// <param name="_closeCallback">关闭回调</param>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <param name="_depth"></param>
        /// <param name="_z"></param>
        public static RgContainer GetSpeacialAward(SpeacialAward _awardEnum, List<object> _parmas, RgContainer _parent, MDele.MCallback _closeCallback = null, float _x = 0f, float _y = 0f, int _depth = 0, float _z = 0f, int _order = 1)
        {
            //背景层容器
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont", _x, _y + 30f, _depth, _z);
            // Gives the popup its own panel at the next unused depth, with the caller's sorting
            // order.
            tCont.SetPanel(false).depth = UIPanel.nextUnusedDepth;
            tCont.SetPanel(false).sortingOrder = _order;
            UtilUI.CreateCoverLayer(tCont, 51u);
            // The title glow plays at a fixed local offset, and its whole child tree is moved to
            // Layer_UI.
            GameObject particelAnim = Util3D.PlayParticleEffect(tCont.tf, "Effect/Rg/Prefab/ui_effcts_title_light", new Vector3(24.2f, 158, 0), -1, -1, true);
            UtilG.SetTreeLayer(particelAnim.transform, "Layer_UI");
            ESound.Create(tCont.go, "externalSound/Effect/tanban_huode", null, false);
            //主题
            string tTitle = string.Empty;
            string tInfoName = string.Empty;
            // Map, PVP and Tower each pick their own title texture and caption sprite; NewItem and
            // any unlisted value share the default pair.
            switch (_awardEnum)
            {
                case SpeacialAward.Map:
                    tTitle = "award_ll";
                    tInfoName = "award_title_map";
                    break;
                case SpeacialAward.PVP:
                    tTitle = "award_wzmy";
                    tInfoName = "award_title_pvp";
                    break;
                case SpeacialAward.Tower:
                    tTitle = "award_xz";
                    tInfoName = "award_tower";
                    break;
                case SpeacialAward.NewItem:
                default:
                    tTitle = "award_bnh";
                    tInfoName = "award_title_item";
                    break;
            }
            //内容层容器
            RgContainer tSubCont = RgCreator.CreateContainer(tCont, "SubCont", 0f, 0f, 0);
            RgSprite tSubBg = RgCreator.CreateSprite(tSubCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 2, UIWidget.Pivot.Top);
            tSubBg.SetStyle(UIBasicSprite.Type.Sliced);
            tSubBg.SetWH(570, 320);

            RgSprite tSubSML = RgCreator.CreateSprite(tSubCont, "externalNGUI/Atlas/Base/Base", "flag_130", 283, -52, 5);
            tSubSML.RY = -180;
            RgSprite tSubSMR = RgCreator.CreateSprite(tSubCont, "externalNGUI/Atlas/Base/Base", "flag_130", -283, -52, 5);
            //获取文本
            RgSprite tSubInfoBg = RgCreator.CreateSprite(tSubCont, "externalNGUI/Atlas/Base/Base", "bg_36", 0, -33, 3, UIWidget.Pivot.Top);
            tSubInfoBg.SetStyle(UIBasicSprite.Type.Sliced);
            tSubInfoBg.SetWH(487, 199);
            // The info text is created at 0.01 scale, which keeps it practically invisible. It
            // grows to full size only after the last item icon finishes its pop-in below.
            RgLabel tSubInfoTxt = RgCreator.CreateText(tSubCont, Lang.inst().Get(2, 205), 0, -50, 4, 27, UIWidget.Pivot.Top, 0f, 4209818623u);
            tSubInfoTxt.SetScale(0.01f);

            // The texture path is the folder plus the same name used for the texture, so each
            // tTitle value needs a file of that name.
            RgTexture tTitleIcon = RgCreator.CreateTexture(tSubCont, "externalNGUI/Textures/" + tTitle, tTitle, 0, -13, 1, UIWidget.Pivot.Bottom);
            // The content scales from 0.1 to 1.2 in 0.1s, then back to 1. About 0.1s later the
            // title block appears at scale 3 and shrinks to 0.8 over 0.3s. The content then
            // shakes, the title settles to 1, and the item row is built. Each step starts from the
            // previous tween's onFinished or a RegisterDelay.
            tSubCont.SetScale(0.1f);
            TweenScale tTween = tSubCont.SetTweenTowardScale(1.2f, 0.1f);
            RgView.SetTweenMethod(tTween);
            //大小变更
            EventDelegate.Add(tTween.onFinished, delegate ()
            {
                tTween = tSubCont.SetTweenTowardScale(1f, 0.1f);
                tCont.RegisterDelay(delegate ()
                {
                    //标题
                    RgContainer tTitleSubCont = RgCreator.CreateContainer(tCont, "TitleSubCont", 0, 0, 0, 0);
                    RgSprite tSubTitleInfoBg = RgCreator.CreateSprite(tTitleSubCont, "externalNGUI/Atlas/Base/Base", "award_title_bg", 0f, 0f, 3);
                    RgSprite tSubTitleInfo = RgCreator.CreateSprite(tTitleSubCont, "externalNGUI/Atlas/Base/Base", tInfoName, 0, 26f, 4); //从title中获取Icon
                    tTitleSubCont.SetScale(3);
                    TweenScale tTitleTween = tTitleSubCont.SetTweenTowardScale(0.8f, 0.3f);
                    RgView.SetTweenMethod(tTitleTween);
                    //获取Icon
                    EventDelegate.Add(tTitleTween.onFinished, delegate ()
                    {
                        UtilUI.SetShakeEffectWithAtten(tSubCont);
                        tTitleTween = tTitleSubCont.SetTweenTowardScale(1f, 0.2f);
                        //传数量
                        RgContainer tIconMask = UtilUI.CreateMask(tCont, new Vector3(0, -143, 0), new Vector4(0, 0, 450, 150), UIPanel.nextUnusedDepth, UIPanel.nextUnusedDepth);
                        int tIconLen = _parmas.Count;
                        // tLeft counts icons still animating. Each icon's finish callback
                        // decrements it, and the one that brings it to 0 reveals the info text.
                        // With an empty _parmas the loop never runs, tLeft stays 0, and the text
                        // stays at 0.01 scale.
                        int tLeft = tIconLen;
                        for (int i = 0; i < tIconLen; i++)
                        {
                            // Each icon is scheduled 0.1*i seconds later and receives its index as
                            // a delay argument instead of capturing i. A C# for-loop variable is
                            // shared across iterations, so a captured i would read tIconLen in
                            // every callback.
                            tCont.RegisterDelay(delegate (object[] _params)
                            {
                                //单个物品容器
                                int p = (int)_params[0];
                                // Up to four icons are centered with a spacing of 105; for 3
                                // icons, (p - 1) * 105 gives -105, 0 and 105. With more than four,
                                // the row starts at -160 and runs right, putting p = 5 at 365.
                                // Each icon also gets a horizontal drag scroll later.
                                float tTweenTowardXToTow = (((float)p) - ((float)(tIconLen - 1) / 2f)) * 105f;
                                if (tIconLen > 4)
                                {
                                    tTweenTowardXToTow = -160 + p * 105;
                                }
                                float tTweenTowardYToTow = 0;
                                RgContainer tIconCont = null;
                                object _obj = _parmas[p];
                                RgLabel tText = null;
                                // Matching compares exact full type names, so an instance of a
                                // type derived from RDItem, RDUnit or RDRune falls to the else
                                // branch. Items also get an "x" count label at their lower right,
                                // while units and runes show only a name capped at 100x20.
                                if (_obj.GetType().FullName.Equals(typeof(RDItem).FullName))
                                {
                                    RDItem tItem = (RDItem)_obj;
                                    tIconCont = UtilIcon.GetItemIcon(tIconMask, tItem, tTweenTowardXToTow, tTweenTowardYToTow, 10, true);
                                    //数量
                                    RgLabel tIconNum = RgCreator.CreateText(tIconCont, "NGUI/Font/num", "x" + tItem.count, 34.6f, -28.4f, 5, 20, UIWidget.Pivot.Right, 0f, 4209818623u);
                                    tIconNum.SetMaxWidthAndHeight(70, 20);

                                    tText = RgCreator.CreateText(tIconCont, tItem.name, 0, -56, 5, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
                                    tText.SetMaxWidthAndHeight(100, 20);
                                }
                                else if (_obj.GetType().FullName.Equals(typeof(RDUnit).FullName))
                                {
                                    RDUnit tUnit = (RDUnit)_obj;
                                    tIconCont = UtilIcon.GetUnitIconImage(tUnit, tIconMask, tTweenTowardXToTow, tTweenTowardYToTow, 10);

                                    tText = RgCreator.CreateText(tIconCont, tUnit.name, 0, -56, 5, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
                                    tText.SetMaxWidthAndHeight(100, 20);
                                }
                                else if (_obj.GetType().FullName.Equals(typeof(RDRune).FullName))
                                {
                                    RDRune tRune = (RDRune)_obj;
                                    tIconCont = UtilIcon.GetRuneItem2(tIconMask, tRune, tTweenTowardXToTow, tTweenTowardYToTow, 10);
                                    tText = RgCreator.CreateText(tIconCont, UtilText.RuneName(tRune), 0, -56, 5, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
                                    tText.SetMaxWidthAndHeight(100, 20);
                                }
                                else
                                {
                                    // An unrecognized object still gets an empty container in its
                                    // slot, so the scale tween, particles and tLeft countdown
                                    // below proceed the same way; a warning logs the object.
                                    tIconCont = RgCreator.CreateContainer(tIconMask, "IconCont", tTweenTowardXToTow, tTweenTowardYToTow, 10);
                                    UtilG.LogWarning("获得了目前显示不出的东西 _obj = " + _obj);
                                }

                                // Each icon starts at scale 0.1, pops to 1.2 over 0.3s, then
                                // settles to 1 in 0.2s, while the hecheng particle plays at the
                                // same position.
                                tIconCont.SetScale(0.1f);
                                //物品出现吸入光效果
                                string tPath = "Effect/Rg/Prefab/hecheng";
                                GameObject tAnimation = Util3D.PlayParticleEffect(tIconMask.tf, tPath, new Vector3(tTweenTowardXToTow, tTweenTowardYToTow, 0), 3, 3, false);
                                tAnimation.transform.localScale = new Vector3(1f, 1f, 1f);
                                UtilG.SetTreeLayer(tAnimation.transform, "Layer_UI");

                                TweenScale tIconTween = tIconCont.SetTweenTowardScale(1.2f, 0.3f);
                                RgView.SetTweenMethod(tIconTween);
                                EventDelegate.Add(tIconTween.onFinished, delegate ()
                                {
                                    tIconTween = tIconCont.SetTweenTowardScale(1f, 0.2f);
                                    //添加拖动框架
                                    UIDragScrollView tScrollView = tIconCont.SetDragScroll(tIconMask.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);
                                    // A select square over the icon scales to 1.3 and fades to
                                    // alpha 0 in 0.2s, giving a one-time flash.
                                    RgSprite tSquare = RgCreator.CreateSprite(tIconCont, "externalNGUI/Atlas/Base/Base", "btn_select_1", 0f, 0f, 6);
                                    tSquare.SetStyle(UIBasicSprite.Type.Sliced);
                                    tSquare.SetWH(104, 104);
                                    tSquare.SetTweenTowardScale(1.3f, 0.2f);
                                    tSquare.SetTweenTowardAlpha(0f, 0.2f);
                                    tLeft--;
                                    if (tLeft == 0)
                                    {
                                        tSubInfoTxt.SetTweenTowardScale(1f, 0.1f);
                                    }
                                }, true);

                            }, 0.1f * i, i);
                        }
                    }, true);
                }, 0.1f);
            }, true);

            //添加关闭按键
            tCont.RegisterDelay(delegate ()
            {
                // The confirm button is scheduled 1s after the call, separately from the reward
                // chain, so its timing does not wait for the icons.
                RgContainer tBtnCont = RgCreator.CreateContainer(tCont, "BtnCont", 0, -267f, 0);
                RgSprite tBtn = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 3);
                RgSprite tWords = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "queren", 0, 0, 5);
                UIEventListener tLis = tBtn.GetEventLis(false);
                tLis.onClick += delegate (GameObject _go)
                {
                    // Clicking plays the closing effect first. Only in that effect's completion
                    // callback is the popup destroyed and _closeCallback invoked, so the callback
                    // runs after the popup is gone.
                    UtilUI.SetWinNewEffect3(tCont, delegate ()
                    {
                        tCont = UtilG.Destory(tCont);
                        if (_closeCallback != null)
                            _closeCallback();
                    });
                };
                RgSprite tPress = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 4);
                tPress.active = false;
                tLis.onPress += delegate (GameObject _pressObj, bool _press)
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
                tBtnCont.SetScale(0.1f);
                tBtnCont.SetTweenTowardScale(1, 0.2f);
            }, 1f);

            // Returned at once, before any animation step or the button exists. The caller
            // receives the root container that the button later destroys.
            return tCont;
        }
        #endregion

        #region 获得物品弹窗:GetSingleAward
        /// <summary>
        /// 获取单件物品弹窗:_builder有值的情况下用
        /// </summary>
        public static RgContainer GetSingleAward(RDMail.Award _award, RgContainer _parent)
        {
            // A null award returns null without touching the banner slots.
            if (_award == null)
                return null;
            //如果先前筛选进了又有新进入的界面,依次挤出最早进入下层:最多留2界面
            if (mSingleAwardMiddle != null && mSingleAwardMiddle.tf != null)
            {
                // Three static slots hold banners: Middle is the newest, Top sits at y +130 and
                // Bottom at y -130. A slot counts as empty when it is null or its tf is null. A
                // live Middle is dimmed to alpha 0.9 only if it has no RgTweenUIPanel yet; this
                // method adds that component when a banner starts its fade.
                RgTweenUIPanel tween = mSingleAwardMiddle.go.GetComponent<RgTweenUIPanel>();
                if (tween == null)
                    mSingleAwardMiddle.SetPanel(false).alpha = 0.9f;
                // Middle moves to Top when Top is free, otherwise to Bottom. When both are
                // occupied, one of them is destroyed and Middle takes its place.
                if (mSingleAwardTop == null || mSingleAwardTop.tf == null)
                {
                    mSingleAwardMiddle.SetTweenPos(0f, 130f, 0.2f); //TweenPosY
                    mSingleAwardTop = mSingleAwardMiddle;
                }
                else if (mSingleAwardBottom == null || mSingleAwardBottom.tf == null)
                {
                    mSingleAwardMiddle.SetTweenPos(0f, -130f, 0.2f); //TweenPosY
                    mSingleAwardBottom = mSingleAwardMiddle;
                }
                else
                {
                    //随机交换上与下
                    if (Random.Range(1, 101) > 50)
                    {
                        // The integer Random.Range excludes its upper bound, giving 1 to 100.
                        // Values 51 to 100 replace Top and 1 to 50 replace Bottom, an even split.
                        mSingleAwardTop = UtilG.Destory(mSingleAwardTop);
                        mSingleAwardMiddle.SetTweenPos(0f, 130f, 0.2f);
                        mSingleAwardTop = mSingleAwardMiddle;
                    }
                    else
                    {
                        mSingleAwardBottom = UtilG.Destory(mSingleAwardBottom);
                        mSingleAwardMiddle.SetTweenPos(0f, -130f, 0.2f);
                        mSingleAwardBottom = mSingleAwardMiddle;
                    }
                }
                mSingleAwardMiddle = null;
            }
            else
            {
                mSingleAwardMiddle = null;
            }

            //主框
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont", 0, + 30, 10);
            // The new banner always becomes Middle, placed at y 30 in the parent, so at most three
            // banners are tracked at once.
            mSingleAwardMiddle = tCont;
            ESound.Create(tCont.go, "externalSound/Effect/click_shouqu", null);
            tCont.SetPanel(false).depth = UIPanel.nextUnusedDepth;

            //背景
            RgSprite bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "award_single_bg", 0f, 0f, 0);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(600f, 140f);

            RgLabel info = RgCreator.CreateText(tCont, Lang.inst().Get(2, 206), -210f, 0, 1, 40);
            info.SetMaxWidth(108);

            //缩放容器
            RgContainer _scaleCont = RgCreator.CreateContainer(tCont, "IconCont", -96, 0, 0);

            RgSprite icon = null;
            string tSymbol = "+";
            // The flag picks the icon. Gold, Luck, Star, Jinbi, Zhanbi, MythBox, HpSave and VIP
            // use a single sprite and keep "+" before the amount. Unit, Item and Rune build fuller
            // icons and switch the symbol to "X". An unlisted flag draws no icon but still shows
            // the amount.
            switch (_award.flag)
            {
                //货币:目前支持金币,战幣
                case (int)netAccount.award.Mtype.Gold:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", "flag_21", 0, 0, 4);
                    icon.SetScale(1.4f);
                    break;
                case (int)netAccount.award.Mtype.Luck:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2004), 0, 0, 4);
                    break;
                case (int)netAccount.award.Mtype.Star:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", "start_icon", 0, 0, 4);
                    icon.SetScale(1.4f);
                    break;
                case (int)netAccount.award.Mtype.Jinbi:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2003), 0, 0, 4);
                    icon.SetWHScale(1.4f);
                    break;
                case (int)netAccount.award.Mtype.Zhanbi:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2001), 0, 0, 4);
                    icon.SetWHScale(1.4f);
                    break;
                case (int)netAccount.award.Mtype.MythBox:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2002), 0, 0, 4);
                    icon.SetWHScale(1.4f);
                    break;
                //物品:单位,物品,符文
                case (int)netAccount.award.Mtype.Unit:
                    RDUnit _unit = new RDUnit();
                    _unit = RDUnit.GetBaseByKindId(_award.cid);
                    KeyValuePair<string, string> _pair = UtilItem.GetUnitIconInfo(_unit);
                    icon = RgCreator.CreateSprite(_scaleCont, _pair.Value, _pair.Key, 0, 0, 4);
                    icon.SetScale(1.2f);
                    RgSprite frame = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0, 5);//款式
                    frame.SetScale(1.2f);

                    tSymbol = "X";
                    break;
                case (int)netAccount.award.Mtype.Item:
                    RDItem _item = RDItem.GetById(_award.cid);
                    RgContainer tIcon = UtilIcon.GetItemIcon(_scaleCont, _item, 0, 0, 4, false);
                    tIcon.SetScale(1.4f);
                    tSymbol = "X";
                    break;
                case (int)netAccount.award.Mtype.Rune:
                    int tSet = _award.cid;
                    // The rune cid packs set and index together. The set is the two digits above
                    // the last two, and the index is the last two digits; for example cid 30412
                    // gives set 304 % 100 = 4 and index 12. Quality is taken from _award.num.
                    RDRune.RuneSet rSet = (RDRune.RuneSet)((tSet / 100) % 100);
                    RDRune.RuneIdx rIdx = (RDRune.RuneIdx)(tSet % 100);
                    RDRune mRune = new RDRune();
                    mRune.runeSet = rSet;
                    mRune.runeIdx = rIdx;
                    mRune.quality = (RDRune.RuneQuality)_award.num;
                    RgContainer tRune = UtilIcon.GetRuneItem2(_scaleCont, mRune, 0, 0, 4);
                    tRune.SetScale(1.2f);
                    tSymbol = "X";
                    break;
                case (int)netAccount.award.Mtype.HpSave:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2005), 0, 0, 4);
                    icon.SetWHScale(1.4f);
                    break;
                case (int)netAccount.award.Mtype.VIP:
                    icon = RgCreator.CreateSprite(_scaleCont, "externalNGUI/Atlas/Text/Text", "vip", 0, 0, 4);
                    icon.SetWHScale(1.4f);
                    break;
                default:
                    break;
            }

            // A rune's num holds its quality, so its label always reads "X 1" instead of that
            // number.
            if (_award.flag == (int)netAccount.award.Mtype.Rune)
            {
                RgLabel num = RgCreator.CreateText(tCont, "NGUI/Font/num", tSymbol + " " + 1, 104f, 0f, 1, 60, UIWidget.Pivot.Center, 0f, 4209818623u);
                num.SetColor(uint.MaxValue);
            }
            else
            {
                RgLabel num = RgCreator.CreateText(tCont, "NGUI/Font/num", tSymbol + " " + _award.num, 104f, 0f, 1, 60, UIWidget.Pivot.Center, 0f, 4209818623u);
                num.SetColor(uint.MaxValue);
            }


            // Over its lifetime the banner pops from 0.1 to 1.2 in 0.1s and shrinks to 0.8 in
            // 0.1s. It then waits 0.8s and runs a 0.5s RgTweenUIPanel before destroying itself.
            tCont.SetScale(0.1f);
            TweenScale tTweenScale = tCont.SetTweenTowardScale(1.2f, 0.1f);
            RgView.SetTweenMethod(tTweenScale);

            //大小变更
            EventDelegate.Add(tTweenScale.onFinished, delegate ()
            {
                tTweenScale = tCont.SetTweenTowardScale(0.8f, 0.1f);
                tCont.RegisterDelay(delegate ()
                {
                    RgTweenUIPanel tw = RgTweenUIPanel.Begin(tCont.go, 0.5f);
                    RgView.SetTweenMethod(tw);
                    EventDelegate.Add(tw.onFinished, delegate ()
                    {
                        // The banner destroys itself here whether it is still Middle or has been
                        // moved to Top or Bottom; the returned value replaces the local reference.
                        tCont = UtilG.Destory(tCont);
                    }, true);
                }, 0.8f);
            }, true);
            // Returned while still animating; this is the same container just stored as Middle.
            return tCont;
        }
        #endregion
    }
}
