/*
 * Builds timed pop-ups for reward chests and unit info cards on the project's container and sprite
 * wrappers. All timing is done with container-owned delays and NGUI tween finish callbacks, so
 * each step runs only while its container still exists. The chest methods animate a chest and then
 * either show one reward icon or hand a reward list to GetSpeacialAward. ShowMonsterCard and
 * ShowMaterialCard both write the shared static maskContainer. Each destroys the previous card
 * before building its own, so only one card is open at a time. ShowMonsterCard hands certain
 * material units to ShowMaterialCard.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// 通用弹出界面
    /// </summary> 
    public partial class UWinTool : UnityEngine.Object
    {
        /// <summary>
        /// 宝箱跳出道具效果
        /// </summary>
        /// <param name="_parent">父级.</param>
        /// <param name="_item">奖励物品.</param>
        public static void BaoxiangOpenEffect(RgContainer _parent, object _item, int _id)
        {
            // Root of the whole effect. The cover, the chest, the sound owner and the reward icon
            // all hang below it, so destroying it at the end removes everything at once.
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tBaoxiangCont", 0, 0, 10);
            // The cover stays inert until the reward has finished rising. Only then is a click
            // handler attached that closes the effect.
            RgSprite tBg = UtilUI.CreateCoverLayer(tCont, 96);
            // The panel is created on the root so its depth of 5 applies to every child widget.
            tCont.SetPanel().depth = 5;

            RgContainer tBaoxiangCloseCont = RgCreator.CreateContainer(tCont, "tBaoxiangCloseCont");
            // The texture path is built from _id. For example, _id 3 loads
            // "externalNGUI/Textures/rune_box_3_close".
            RgTexture tBaoxiangClose = RgCreator.CreateTexture(tBaoxiangCloseCont, "externalNGUI/Textures/rune_box_" + _id + "_close", "rune_box_" + _id + "_close", 0, 0, 2);
            // The sound is kept in a variable so the delayed step can dispose it before playing
            // the opening sound.
            ESound tESound = ESound.Create(tCont.go, "internalSound/Sound/UIPage");
            // Shakes the closed chest every 0.05 s. The delayed step below calls RemoveMono on
            // this same container before it swaps the textures.
            tBaoxiangCloseCont.RegisterTimedUpdate(() => {
                UtilUI.SetShakeEffectWithAtten(tBaoxiangCloseCont, 5f, 8f, 10f, 12f);
            }, 0.05f);
            // After 0.5 s the closed chest is replaced by the open one and the reward icon is
            // built as a child of tBaoxiangCloseCont. Because of that, shrinking this container
            // later also shrinks the icon.
            tCont.RegisterDelay(() => {
                if(tESound != null)
                {
                    tESound.Dispose();
                }
                ESound.Create(tCont.go, "externalSound/Effect/tanban_huode", null, false);
                tBaoxiangCloseCont.RemoveMono();
                tBaoxiangClose = tBaoxiangClose.Destory();
                // The open chest sits 50 units higher than the closed one, which was placed at 0.
                RgTexture tOpen = RgCreator.CreateTexture(tBaoxiangCloseCont, "externalNGUI/Textures/rune_box_" + _id + "_open", "rune_box_" + _id + "_open", 0, 50, 2);
                RgContainer tItemCont = null;
                // The icon builder is chosen by comparing the exact runtime type name. A subclass
                // of these types does not match and falls to the empty container. _item must be
                // non-null, because GetType is called on it.
                if(_item.GetType().FullName.Equals("com.rg.VeldeTor.RDItem")) {
                    RDItem tDItem = (RDItem)_item;
                    tItemCont = UtilIcon.GetItemIcon(tBaoxiangCloseCont, tDItem, 0, 15, 10);
                    // The count label reads "x" plus the count, so a count of 5 shows "x5". It is
                    // right-pivoted and clamped to 70 by 20.
                    RgLabel num = RgCreator.CreateText(tItemCont, "NGUI/Font/num", "x" + tDItem.count, 34.6f, -28.4f, 5, 20, UIWidget.Pivot.Right);
                    num.SetMaxWidthAndHeight(70, 20);
                }
                else if(_item.GetType().FullName.Equals("com.rg.VeldeTor.RDUnit")) {
                    RDUnit tDUnit = (RDUnit)_item;
                    tItemCont = UtilIcon.GetUnitIconImage(tDUnit, tBaoxiangCloseCont, 0, 15, 10);
                    RgCreator.CreateText(tItemCont, tDUnit.name, 0, -60, 5);
                }
                else if(_item.GetType().FullName.Equals("com.rg.VeldeTor.RDRune")) {
                    RDRune tDRune = (RDRune)_item;
                    tItemCont = UtilIcon.GetRuneItem1(tBaoxiangCloseCont, tDRune, 0, 15, 10);
                    RgCreator.CreateText(tItemCont, UtilText.RuneName(tDRune, true), 0, -60, 5);
                }
                else {
                    // Unknown reward types still get an empty container, so the tweens below
                    // always have a target.
                    tItemCont = RgCreator.CreateContainer(tBaoxiangCloseCont, "IconCont", 0, 15, 10);
                }
                // Fades the icon's children in from alpha 0 to 1 over 0.1 s, at the same time as
                // the scale and move tweens.
                SetTweenContChildAlpha(tItemCont, 1, 0.1f);
                tItemCont.SetScale(0.1f);
                // The icon starts 50 units below where it was created (15 becomes -35). It then
                // grows from 0.1 to 1.5 and rises to (0, 100), all over 0.2 s with ease-in.
                tItemCont.Y = tItemCont.Y - 50;
                tItemCont.SetTweenTowardScale(1.5f, 0.2f);
                TweenPosition tAffectAfter = tItemCont.SetTweenTowardPos(0, 100, 0.2f);
                RgView.SetTweenMethod(tAffectAfter, UITweener.Method.EaseIn);
                // Fires once, when the rise ends. It arms two ways to close: an automatic close
                // after 3 s, or a click on the cover. Both shrink the chest container to 0.1 over
                // 0.1 s and then destroy the root.
                EventDelegate.Add(tAffectAfter.onFinished, () => { 
                    tBaoxiangCloseCont.RegisterDelay(() => {
                        TweenScale tCoverScale = tBaoxiangCloseCont.SetTweenTowardScale(0.1f, 0.1f);
                        EventDelegate.Add(tCoverScale.onFinished, () => {
                            tCont = tCont.Destory();
                        }, true);
                    }, 3);
                    // The handler is added to the cover only after the rise. A click during the
                    // opening animation therefore does nothing.
                    tBg.GetEventLis().onClick += (UnityEngine.GameObject _obj) => {
                        TweenScale tCoverScale = tBaoxiangCloseCont.SetTweenTowardScale(0.1f, 0.1f);
                        EventDelegate.Add(tCoverScale.onFinished, () => {
                            tCont = tCont.Destory();
                        }, true);
                    };
                }, true);
            }, 0.5f);
        }

        /// <summary>
        /// 魔神挑战属性
        /// </summary> 
        public static void MoShenShowAwardBox(RgContainer _cont, bool _receive = false, List<object> _receivelist = null)
        {
            // The panel depth and sortingOrder are both set to 4. The cover layer is created after
            // the panel.
            RgContainer mMoShenBoxCont = RgCreator.CreateContainer(_cont, "tBaoxiangCont", 0, 0, 10);
            mMoShenBoxCont.SetPanel().depth = 4;
            mMoShenBoxCont.SetPanel().sortingOrder = 4;
            RgSprite tBg = UtilUI.CreateCoverLayer(mMoShenBoxCont, 101);

            // Only a receive call shows anything. Otherwise the root is destroyed at once, and the
            // call leaves nothing on screen.
            if(_receive) {
                RgContainer tBaoxiangCont_ = RgCreator.CreateContainer(mMoShenBoxCont, "tBaoxiangCont", 0, 0, 50);
                // Sequence: after 0.1 s, the particle effect and the opened chest appear. After
                // 0.4 s more, and then 0.1 s more, the rewards are shown and both containers are
                // destroyed. The total is about 0.6 s.
                tBaoxiangCont_.RegisterDelay(() => {
                    UnityEngine.GameObject tBaoxiang = Util3D.PlayParticleEffect(tBaoxiangCont_.tf, "Effect/Rg/Prefab/_Xinzengchangjingtexiao20150513/baoxiangtexiao", new UnityEngine.Vector3(), -1, -1, true);
                    // Moves the whole particle hierarchy onto the Layer_UI layer, the layer this
                    // UI draws on.
                    UtilG.SetTreeLayer(tBaoxiang.transform, "Layer_UI");
                    RgTexture tOpen = RgCreator.CreateTexture(tBaoxiangCont_, "externalNGUI/Textures/victory_baoxiang_3", "victory_baoxiang_3", 0, 0, 3);
                    tBaoxiangCont_.RegisterDelay(() => {
                        tBaoxiangCont_.RegisterDelay(() =>{
                            // The award display is parented to the caller's _cont, not to this
                            // pop-up. This lets it remain after the two containers are destroyed
                            // on the next lines.
                            GetSpeacialAward(SpeacialAward.Tower, _receivelist, _cont, null);
                            tBaoxiangCont_ = tBaoxiangCont_.Destory();
                            mMoShenBoxCont = mMoShenBoxCont.Destory();
                        }, 0.1f);
                    }, 0.4f);
                }, 0.1f);
            }
            else {
                mMoShenBoxCont = mMoShenBoxCont.Destory();
            }
        }

        /// <summary>
        /// 设置容器子物体alpha值
        /// </summary>
        /// <param name="_cont">父级.</param>
        /// <param name="_toAlpha">透明度目标.</param>
        /// <param name="duration">缓动时间.</param>
        /// <param name="tweenStyle">Tween style.</param>
        private static void SetTweenContChildAlpha(RgContainer _cont, float _toAlpha, float duration = 1f, UITweener.Style tweenStyle = UITweener.Style.Once, MDele.MCallback _finish = null)
        {
            // Two passes over the listed children. The first sets every child to alpha 0 so each
            // fade starts from invisible. The second starts a tween on each child toward _toAlpha.
            foreach(RgView item in _cont.mChidrenList) {
                item.SetAlpha(0);
            }

            foreach(RgView item in _cont.mChidrenList) {
                TweenColor tween = item.SetTweenTowardAlpha(_toAlpha, duration, tweenStyle);
            }

            // _finish is timed by a container delay of the same duration, not by the tweens' own
            // finish events. It runs only if a callback was given.
            _cont.RegisterDelay(() => {
                if(_finish != null) {
                    _finish();
                }
            }, duration);
        }

        /// <summary>
        /// 显示怪物卡片
        /// </summary>
        /// <param name="type">1:一个按键，2：两个按键(确定，取消)</param>
        /// <param name="mode">1:显示遮罩；2：不显示</param>
        public static RgContainer ShowMonsterCard(RgContainer parent, MDele.MCallback sulDelegate = null, MDele.MCallback calDelegate = null
            , int type = 1, int mode = 1, float x = 0, float y = 0, int depth = 1, RDUnit monster = null, bool _fightResult = false, float z = 0)
        {
            //引导用到的邀请码卡片
            if(Cf.IS_GUIDE) {
                if(!Cf.IsHaveGuide(Cf.GuideStep.Step_seven) && Cf.IsHaveGuide(Cf.GuideStep.Step_eight)) {
                    if(Cf.GUIDE_STEP == Cf.GuideStep.Step_eight && Cf.GUIDE_STEP_IDX == 7) {
                        Cf.GUIDE_STEP_IDX = 8;
                        GuideManager.DoCompulsionGuide(UI.instance.uMain, UI.instance.uMain);
                    }
                }
                else if(!Cf.IsHaveGuide(Cf.GuideStep.Step_eight) && Cf.IsHaveGuide(Cf.GuideStep.Step_nine)) {
                    if(Cf.GUIDE_STEP == Cf.GuideStep.Step_nine && Cf.GUIDE_STEP_IDX == 7) {
                        Cf.GUIDE_STEP_IDX = 8;
                        GuideManager.DoCompulsionGuide(UI.instance.uMain, UI.instance.uMain);
                    }
                }
            }

            // A material unit whose id appears in the pet test unit list gets the material card
            // instead. Position, depth, callbacks and z are forwarded, but type, mode and
            // _fightResult are not, so that card uses its defaults. Material units not in the list
            // fall through to the normal card.
            if(monster != null && monster.kindFunc == Cf.AtkOrDef.Material) {
                for(int i = 0; i < Dt.inst.dPetTest.unitList.Count; i++) {
                    if(monster.id == Dt.inst.dPetTest.unitList[i].id) {
                        return ShowMaterialCard(parent, monster, x, y, depth, sulDelegate, calDelegate, z);
                    }
                }
            }
            // Every display field starts empty. With a null monster the layout is still built,
            // only with blank values and no icon or skills.
            string name = string.Empty;
            string lv = string.Empty;
            string lvMax = string.Empty;
            int star = 0;
            string kind = string.Empty;
            string desc = string.Empty;
            string hp = string.Empty;
            string atk = string.Empty;
            string def = string.Empty;
            string atkSpeed = string.Empty;
            string elementName = string.Empty;
            List<RDSkill> tSkillAndCaptein = null;
            if(monster != null) {
                kind = FunType(monster.kindFunc);
                star = monster.star;
                lv = monster.lv + "";
                lvMax = monster.lvMax + "";
                // A missing or zero level cap is derived from the star count as 10 + star × 5. For
                // example, 3 stars gives "25".
                if(UtilG.Int(lvMax) == 0) {
                    lvMax = "" + (10 + monster.star * 5);
                }
                name = monster.name;
                desc = monster.desc;
                hp = monster.hp + "";
                atk = monster.atk + "";
                def = monster.def + "";
                atkSpeed = monster.atkSpeed + "";
                // The shown speed is the base value divided by 1000, then divided by (1 + ext /
                // 100), then rounded to two places with banker's rounding. For base 1500 and ext
                // 20: 1.5 / 1.2 = 1.25. When the base is 0, atkSpeed is used as the base instead.
                // This overwrites the raw value set just above.
                float tAtkSpeedBase = (monster.atkSpeedBase / 1000f);
                if(monster.atkSpeedBase == 0) {
                    tAtkSpeedBase = monster.atkSpeed / 1000f;
                }
                float tAtkSpeedBaseExt = (1 + monster.atkSpeedExt / 100f);
                atkSpeed = (System.Math.Round(tAtkSpeedBase / tAtkSpeedBaseExt, 2, MidpointRounding.ToEven)) + "";
                // Normal skills come first, and the leader skill, if present, is appended last.
                // This sets the left-to-right order of the icons.
                tSkillAndCaptein = new List<RDSkill>();
                tSkillAndCaptein.AddRange(monster.skillList);
                if(monster.leaderSkill != null) {
                    tSkillAndCaptein.Add(monster.leaderSkill);
                }
                // Common, and any value not listed, leaves elementName empty. That skips the
                // element icon further down.
                switch(monster.element) {
                    case Cf.ElementEnum.Common:
                        break;
                    case Cf.ElementEnum.Dark:
                        elementName = "element_dark";
                        break;
                    case Cf.ElementEnum.Fire:
                        elementName = "element_fire";
                        break;
                    case Cf.ElementEnum.Light:
                        elementName = "element_light";
                        break;
                    case Cf.ElementEnum.Water:
                        elementName = "element_water";
                        break;
                    case Cf.ElementEnum.Wind:
                        elementName = "element_wind";
                        break;
                }
            }

            //初始化容器
            if(maskContainer != null) {
                // Enforces the single-card rule shared with ShowMaterialCard. Any card still open
                // is destroyed before the new one replaces it in the field.
                maskContainer.Destory();
            }
            // Only the inner content container takes x and y. The mask container stays at the
            // origin of parent, at depth z.
            maskContainer = RgCreator.CreateContainer(parent, "maskContainer", 0, 0, 1, z);

            maskContainer.SetPanel().depth = depth;
            maskContainer.SetPanel().sortingOrder = depth;

            UtilUI.WinScaleEffect2(maskContainer, maskContainer);
            // Mode 1 adds a cover layer and calls GetCollider on it. Any other mode leaves no
            // cover.
            if(mode == 1) {
                RgSprite tCover = UtilUI.CreateCoverLayer(maskContainer, 1);
                tCover.GetCollider();
            }

            RgContainer tMask = RgCreator.CreateContainer(maskContainer, "ContentMask");
            RgContainer tContainer = RgCreator.CreateContainer(tMask, "contentContainer", x, y, 1);


            // The background is centered 55 units below the content origin, at 464 by 508.
            // GetCollider is also called on it.
            RgSprite bg = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -55);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(464, 508);
            bg.GetCollider();
            //关闭按钮
            if(!_fightResult) {
                RgSprite close = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 194, 176, 2);
                UIEventListener closeLis = close.GetEventLis(true, true, null);
                closeLis.parameter = calDelegate;
                closeLis.onClick += CalToolDelegate;
            }
            else {
                RgLabel num = RgCreator.CreateText(tContainer, Lang.inst().Get(2, 227, monster.sell), -205, -202, 22, 22, UIWidget.Pivot.Left);
            }
            //图标
            if(monster != null) {
                UtilIcon.GetUnitIcon(monster, tContainer, -157, 127, 10);
            }
            //技能
            int skillFirstX = -170;
            int skillFirstX2 = 85;
            int skillCount2 = 0;
            RgContainer info = RgCreator.CreateContainer(tContainer, "contentContainer", 4, -47, 3);
            if(tSkillAndCaptein != null && tSkillAndCaptein.Count > 0) {
                skillCount2 = tSkillAndCaptein.Count;
                int skillIndex = 0;
                for(int i = 0; i < tSkillAndCaptein.Count; i++) {
                    RDSkill dSkill = tSkillAndCaptein[i];
                    if(dSkill.lv > 0) {
                        UtilIcon.SkillFightCont2(dSkill, info, skillFirstX + skillIndex * 100, -80, 5, PressItem, depth + "/" + x + "/" + (y + 20) + "/" + dSkill.name + "/" + dSkill.desc, true, -62);
                        skillIndex++;
                    }
                }
            }
            // The element icon is drawn only when a non-Common element gave it a sprite name.
            if(!string.Empty.Equals(elementName)) {
                RgSprite element = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "" + elementName, -99, 127, 4, UIWidget.Pivot.Left);
                element.SetWH(40, 40);
            }

            RgLabel tName = RgCreator.CreateText(tContainer, string.Empty, -52, 127, 24, 25, UIWidget.Pivot.Left);
            tName.Text = name;
            // Long names are clamped to 200 wide. The star row below is placed from the resulting
            // width.
            if(tName.Width > 200) {
                tName.SetMaxWidth(200);
            }

            RgSprite tGrayBg = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 10, 163 - 95, 4, UIWidget.Pivot.Center);
            tGrayBg.SetStyle(UIBasicSprite.Type.Sliced);
            tGrayBg.SetWH(425, 6);
            //星级
            GetUnitStar(monster, tContainer, (int)(-65 + tName.Width + 43), 127, 4, 0, 22);
            //单个属性
            int cellOffY = 19;//左右属性间距

            RgContainer mInfoCont_ = RgCreator.CreateContainer(tContainer, "contentContainer", 12, -45, 3);
            //----------左------------
            RgLabel tLvTitle = RgCreator.CreateText(mInfoCont_, string.Empty, -205, 85, 24, cellOffY, UIWidget.Pivot.Left);
            tLvTitle.SetColor(0xFFFF00FF);
            tLvTitle.Overflow = UILabel.Overflow.ResizeFreely;
            tLvTitle.Text = "Lv.";

            RgLabel tStarTitle = RgCreator.CreateText(mInfoCont_, string.Empty, 10, 85, 24, cellOffY, UIWidget.Pivot.Left);
            tStarTitle.SetColor(0xFFFF00FF);
            tStarTitle.Overflow = UILabel.Overflow.ResizeFreely;
            tStarTitle.Text = Lang.inst().Get(2, 702);

            RgLabel tElementTitle = RgCreator.CreateText(mInfoCont_, string.Empty, -205, 60, 24, cellOffY, UIWidget.Pivot.Left);
            tElementTitle.SetColor(0xFFFF00FF);
            tElementTitle.Overflow = UILabel.Overflow.ResizeFreely;
            tElementTitle.Text = Lang.inst().Get(1, 11);

            RgLabel tTypeTitle = RgCreator.CreateText(mInfoCont_, string.Empty, 10, 60, 24, cellOffY, UIWidget.Pivot.Left);
            tTypeTitle.SetColor(0xFFFF00FF);
            tTypeTitle.Overflow = UILabel.Overflow.ResizeFreely;
            tTypeTitle.Text = Lang.inst().Get(1, 12);

            RgLabel tAtkTitle = RgCreator.CreateText(mInfoCont_, string.Empty, -206, 35, 24, cellOffY, UIWidget.Pivot.Left);
            tAtkTitle.SetColor(0xFFFF00FF);
            tAtkTitle.Overflow = UILabel.Overflow.ResizeFreely;
            tAtkTitle.Text = Lang.inst().Get(1, 13);

            RgLabel tSpeedTitle = RgCreator.CreateText(mInfoCont_, string.Empty, 10, 35, 24, cellOffY, UIWidget.Pivot.Left);
            tSpeedTitle.SetColor(0xFFFF00FF);
            tSpeedTitle.Overflow = UILabel.Overflow.ResizeFreely;
            tSpeedTitle.Text = Lang.inst().Get(1, 14);

            //------------右-----------

            RgLabel tLv = RgCreator.CreateText(mInfoCont_, "NGUI/Font/num", string.Empty, -60, 85, 24, cellOffY, UIWidget.Pivot.Right);
            tLv.SetColor(0xFFFFEAFF);
            tLv.Overflow = UILabel.Overflow.ResizeFreely;
            // A level above the cap is wrapped in NGUI color tags to show it in red. Level 30 with
            // cap 25 shows "[ff0000]30/25[-]".
            if(UtilG.Int(lv) <= UtilG.Int(lvMax)) {
                tLv.Text = lv + "/" + lvMax;
            }
            else {
                tLv.Text = "[ff0000]" + lv + "/" + lvMax + "[-]";
            }

            tLv.SetMaxWidth(100);

            RgLabel tStar = RgCreator.CreateText(mInfoCont_, string.Empty, 200, 85, 24, cellOffY, UIWidget.Pivot.Right);
            tStar.SetColor(0xFFFFEAFF);
            tStar.Overflow = UILabel.Overflow.ResizeFreely;
            // Row 85 shows the level and the type text from FunType. Row 60 shows hp and atk. Row
            // 35 shows def and speed.
            tStar.Text = kind;
            tStar.SetMaxWidth(100);

            RgLabel tElement = RgCreator.CreateText(mInfoCont_, "NGUI/Font/num", string.Empty, -60, 60, 24, cellOffY, UIWidget.Pivot.Right);
            tElement.SetColor(0xFFFFEAFF);
            tElement.Overflow = UILabel.Overflow.ResizeFreely;
            tElement.Text = hp;
            tElement.SetMaxWidth(100);

            RgLabel tType = RgCreator.CreateText(mInfoCont_, "NGUI/Font/num", string.Empty, 200, 60, 24, cellOffY, UIWidget.Pivot.Right);
            tType.SetColor(0xFFFFEAFF);
            tType.Overflow = UILabel.Overflow.ResizeFreely;
            tType.Text = atk;
            tType.SetMaxWidth(100);

            RgLabel tAtk = RgCreator.CreateText(mInfoCont_, "NGUI/Font/num", string.Empty, -60, 35, 24, cellOffY, UIWidget.Pivot.Right);
            tAtk.SetColor(0xFFFFEAFF);
            tAtk.Overflow = UILabel.Overflow.ResizeFreely;
            tAtk.Text = def;
            tAtk.SetMaxWidth(100);

            RgLabel tSpeed = RgCreator.CreateText(mInfoCont_, string.Empty, 200, 35, 24, cellOffY, UIWidget.Pivot.Right);
            tSpeed.SetColor(0xFFFFEAFF);
            tSpeed.Overflow = UILabel.Overflow.ResizeFreely;
            tSpeed.Text = atkSpeed + Lang.inst().Get(2, 348);
            tSpeed.SetMaxWidth(100);
            // The speed turns green whenever atkSpeedExt is not zero, positive or negative.
            if(monster != null && monster.atkSpeedExt != 0) {
                tSpeed.SetColor(0x8FC31FFF);
            }
            // Type 1 draws one confirm button that passes sulDelegate to SubToolDelegate. Type 2
            // draws two buttons. Any other type draws no bottom buttons. In each case the pressed
            // sprite sits at layer 4, between the background (3) and the text (5), and is shown
            // only while the button is held.
            if(type == 1) {
                RgSprite subBtnBg = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -255, 3);
                RgSprite subBtn = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Text/Text", "queren", 0, -255, 5);
                UIEventListener subBtnLis = subBtnBg.GetEventLis(false, true, null);
                subBtnLis.parameter = sulDelegate;
                subBtnLis.onClick += SubToolDelegate;

                RgSprite tPress = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -255, 4);
                tPress.active = false;
                subBtnLis.onPress += (UnityEngine.GameObject _obj, bool _press) => {
                    if(_press) {
                        tPress.active = true;
                    }
                    else {
                        tPress.active = false;
                    }
                };
            }
            else if(type == 2) {

                string tStr = "goumai";
                string tStr1 = "quxiao";
                // A fight-result card uses different text sprites on the same two buttons. The
                // callbacks stay the same.
                if(_fightResult) {
                    tStr = "chushou";
                    tStr1 = "shouqu";
                }
                RgSprite subBtnBg = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -100, -255, 3);
                RgSprite subBtn = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Text/Text", tStr, -100, -255, 5);
                UIEventListener subBtnLis = subBtnBg.GetEventLis(false, true, null);
                subBtnLis.parameter = sulDelegate;
                subBtnLis.onClick += SubToolDelegate;

                RgSprite calBtnBg = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 100, -255, 3);
                RgSprite calBtn = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Text/Text", tStr1, 100, -255, 5);
                UIEventListener calBtnLis = calBtnBg.GetEventLis(false, true, null);
                calBtnLis.parameter = calDelegate;
                calBtnLis.onClick += CalToolDelegate;

                RgSprite tPress = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "btn_3", -100, -255, 4);
                tPress.active = false;
                subBtnLis.onPress += (UnityEngine.GameObject _obj, bool _press) => {
                    if(_press) {
                        tPress.active = true;
                    }
                    else {
                        tPress.active = false;
                    }
                };

                RgSprite tPress1 = RgCreator.CreateSprite(tContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 100, -255, 4);
                tPress1.active = false;
                calBtnLis.onPress += (UnityEngine.GameObject _obj, bool _press) => {
                    if(_press) {
                        tPress1.active = true;
                    }
                    else {
                        tPress1.active = false;
                    }
                };
            }
            // Returns the shared field. A later card or a destroy may replace it after this call.
            return maskContainer;
        }

        /// <summary>
        /// 显示材料卡片
        /// </summary>
        /// <returns>The material card.</returns>
        /// <param name="_unit">材料卡片的数据参数.</param>
        /// <param name="_x">材料卡片的坐标X.</param>
        /// <param name="_y">材料卡片的坐标Y.</param>
        /// <param name="_depth">材料卡片的深度.</param>
        /// <param name="_sure">材料卡片的确定按钮的回调.</param>
        /// <param name="_cancel">材料卡片的取消按钮的回调.</param>
        /// <param name="_z">Z.</param>
        /// <param name="_btnCount">按键个数.</param>
        /// <param name="mode">是否显示遮罩.</param>
        public static RgContainer ShowMaterialCard(RgContainer _parent, RDUnit _unit, float _x, float _y, int _depth, MDele.MCallback _sure = null, MDele.MCallback _cancel = null, float _z = 0,int _btnCount = 1, int mode = 1)
        {
            // A non-material unit returns null before anything is created, and any open card is
            // left as it is.
            if(_unit.kindFunc != Cf.AtkOrDef.Material) {
                return null;
            }

            // Same single-card rule as ShowMonsterCard, and it uses the same field.
            if(maskContainer != null) {
                maskContainer.Destory();
            }
            // Unlike ShowMonsterCard, the position is applied to maskContainer itself, and every
            // widget below is placed relative to it.
            maskContainer = RgCreator.CreateContainer(_parent, "maskContainer", _x, _y, 1, _z);
            maskContainer.SetPanel().depth = _depth;
            maskContainer.SetPanel().sortingOrder = _depth;

            if(mode == 1)UtilUI.CreateCoverLayer(maskContainer, 1);
            UtilUI.WinScaleEffect2(maskContainer, maskContainer);

            RgSprite bg = RgCreator.CreateSprite(maskContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(464, 330);

            RgSprite tGrayBg = RgCreator.CreateSprite(maskContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0, 135 - 95, 4, UIWidget.Pivot.Center);
            tGrayBg.SetStyle(UIBasicSprite.Type.Sliced);
            tGrayBg.SetWH(425, 6);

            //图标、名称、元素
            string name = _unit.name;
            string elementName = string.Empty;
            // The element sprite below is created even for Common, with an empty sprite name.
            switch(_unit.element) {
                case Cf.ElementEnum.Common:
                    break;
                case Cf.ElementEnum.Dark:
                    elementName = "element_dark";
                    break;
                case Cf.ElementEnum.Fire:
                    elementName = "element_fire";
                    break;
                case Cf.ElementEnum.Light:
                    elementName = "element_light";
                    break;
                case Cf.ElementEnum.Water:
                    elementName = "element_water";
                    break;
                case Cf.ElementEnum.Wind:
                    elementName = "element_wind";
                    break;
            }
            UtilIcon.GetUnitIcon(_unit, maskContainer, -157, 95, 10);
            RgSprite element = RgCreator.CreateSprite(maskContainer, "externalNGUI/Atlas/Base/Base", "" + elementName, -99, 95, 4, UIWidget.Pivot.Left);
            element.SetWH(40, 40);
            RgLabel tName = RgCreator.CreateText(maskContainer, string.Empty, -52, 95, 24, 25, UIWidget.Pivot.Left);
            tName.Text = name;


            RgLabel tTipTitle = RgCreator.CreateText(maskContainer, Lang.inst().Get(2, 711), 0, 12, 24, 22);

            RgLabel tTip = RgCreator.CreateText(maskContainer, string.Empty, 0, -20, 24, 22, UIWidget.Pivot.Top);
            tTip.SetColor(0xE85A1EFF);
            tTip.SetMaxWidth(360);
            // The tip text depends on the model id. Ids other than the three handled here leave
            // the tip empty.
            if(_unit.model.modelId == 109) {
                tTip.Text = Lang.inst().Get(2, 712);
            }
            else if(_unit.model.modelId == 110) {
                tTip.Text = Lang.inst().Get(2, 713);
            }
            else if(_unit.model.modelId == 111) {
                tTip.Text = Lang.inst().Get(2, 714);
            }
            //出售卖出
            if(_btnCount == 1) {
                RgContainer tBtnCont = RgCreator.CreateContainer(maskContainer, "tBtnCont", 0, -110);
                RgSprite subBtnBg = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 10);

                if(_unit.model.modelId == 110) {
                    RgSprite subBtn = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "chushou", 0, 0, 15);
                }
                else {
                    RgSprite subBtn = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Text/Text", "queren", 0, 0, 15);
                }

                RgSprite tBtnPress = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 12);
                tBtnPress.active = false;

                UIEventListener subBtnLis = subBtnBg.GetEventLis();
                subBtnLis.onPress += (UnityEngine.GameObject _obj, bool _press) => {
                    tBtnPress.active = _press;
                };
                subBtnLis.onClick += (UnityEngine.GameObject _obj) => {
                    if(_sure != null) {
                        _sure();
                    }

                    if(_unit.model.modelId == 110) {
                        SaleSurePanel(UI.instance.uMain, _unit.sell, Cf.ItemKindEnum.Gold, 6, 10, () => {
                            RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=d2&a=" + _unit.id, _unit.sell);
                        });
                    }
                    maskContainer = maskContainer.Destory();
                };
            }
            else if(_btnCount == 2) { 
                //取消+购买
                RgContainer tBtnCont1 = RgCreator.CreateContainer(maskContainer, "tBtnCont1", -100, -110);
                RgSprite subBtnBg1 = RgCreator.CreateSprite(tBtnCont1, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 10);
                RgSprite subBtn1 = RgCreator.CreateSprite(tBtnCont1, "externalNGUI/Atlas/Text/Text", "goumai", 0, 0, 15);
                RgSprite tBtnPress1 = RgCreator.CreateSprite(tBtnCont1, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 12);
                tBtnPress1.active = false;
                UIEventListener subBtnLis1 = subBtnBg1.GetEventLis();
                subBtnLis1.onPress += (UnityEngine.GameObject _obj, bool _press) => {
                    tBtnPress1.active = _press;
                };
                subBtnLis1.onClick += (UnityEngine.GameObject _obj) => {
                    if(_sure != null) {
                        _sure();
                    }
                    maskContainer = maskContainer.Destory();
                };

                RgContainer tBtnCont2 = RgCreator.CreateContainer(maskContainer, "tBtnCont2", 100, -110);
                RgSprite subBtnBg2 = RgCreator.CreateSprite(tBtnCont2, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 10);
                RgSprite subBtn2 = RgCreator.CreateSprite(tBtnCont2, "externalNGUI/Atlas/Text/Text", "quxiao", 0, 0, 15);
                RgSprite tBtnPress2 = RgCreator.CreateSprite(tBtnCont2, "externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 12);
                tBtnPress2.active = false;
                UIEventListener subBtnLis2 = subBtnBg2.GetEventLis();
                subBtnLis2.onPress += (UnityEngine.GameObject _obj, bool _press) => {
                    tBtnPress2.active = _press;
                };
                subBtnLis2.onClick += (UnityEngine.GameObject _obj) => {
                    if(_cancel != null) {
                        _cancel();
                    }
                    maskContainer = maskContainer.Destory();
                };
            }

            //关闭按钮
            RgSprite close = RgCreator.CreateSprite(maskContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 180, 145, 2);
            UIEventListener closeLis = close.GetEventLis(true, true, null);
            closeLis.onClick += (UnityEngine.GameObject _obj) => {
                if(_cancel != null) {
                    _cancel();
                }
                maskContainer = maskContainer.Destory();
            };
            // The click handlers reassign maskContainer when they destroy the card. The value
            // returned here is the card as it was built.
            return maskContainer;
        }
    }
}
