/*
 * Builds NGUI widgets for a skill detail popup and for item icons, and forwards tutorial-guide
 * requests to the main UI's guide window. SkillInfoWin stacks background boxes, the skill icon and
 * text labels inside a single container, and the close callback of its background destroys that
 * container. The two icon builders draw a frame and a box, then choose what goes inside from the
 * numeric range of the id, and return the frame sprite. GuideManager methods work only when
 * UI.instance.uMain (or the passed UMain) is present, and DoGuide and DoCompulsionGuide also need
 * Cf.IS_GUIDE to be true. IsChoosePet reads a saved team list from PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    public partial class UWinTool : UnityEngine.Object
    {
        //技能窗口
        public static void SkillInfoWin(RgContainer _parent, RDSkill _skill, float _x, float _y, Int32 _depth = 0, float _z = 0)
        {
            RgContainer tSkillInfoWin = RgCreator.CreateContainer(_parent, "tSkillInfoWin", 0, 0, 0, _z);
            UtilUI.CreateCoverLayer(tSkillInfoWin);

            // NGUI depth and renderer sortingOrder both come from _depth, so the popup is layered
            // the same way by both sorting systems.
            tSkillInfoWin.SetPanel(false).depth = _depth;
            tSkillInfoWin.SetPanel(false).sortingOrder = _depth;
            // The close callback destroys the whole window container, taking every child built
            // below with it.
            AddWinBg2(tSkillInfoWin, (_obj) => { tSkillInfoWin = UtilG.Destory(tSkillInfoWin); });

            // Upper box at y 125, at the same height as the skill icon, which holds the icon, name
            // and short description.
            RgSprite bg0 = RgCreator.CreateSprite(tSkillInfoWin, "externalNGUI/Atlas/Base/Base", "bg_85", 0, 125, 2);
            bg0.SetStyle(UIBasicSprite.Type.Sliced);
            bg0.SetWH(410, 110);

            // Lower box is centred at -76.5 and is 280 high, so it spans from 63.5 down to -216.5
            // and covers both desc2 (top at 45) and the cost bar at -185.
            RgSprite bg1 = RgCreator.CreateSprite(tSkillInfoWin, "externalNGUI/Atlas/Base/Base", "bg_85", 0,  - 76.5f, 2);
            bg1.SetStyle(UIBasicSprite.Type.Sliced);
            bg1.SetWH(410, 280);

            RgSprite bg4 = RgCreator.CreateSprite(tSkillInfoWin, "externalNGUI/Atlas/Base/Base", "bg_88", 0, - 185, 2);
            bg4.SetStyle(UIBasicSprite.Type.Sliced);
            bg4.SetWH(380, 34);
            // Cost text is the localized string at Lang entry (2, 219) followed directly by
            // _skill.consumption.
            RgCreator.CreateText(tSkillInfoWin, Lang.inst().Get(2, 219) + _skill.consumption, -11, -187.2f, 3, 18);

            //技能图标
            UtilIcon.SkillCont(tSkillInfoWin, _skill, -150, 125, 4);
            // Name and description are left-aligned at x -97, just right of the icon at x -150.
            RgLabel lbName = RgCreator.CreateText(tSkillInfoWin, _skill.name, -97, 150, 4, 25, UIWidget.Pivot.Left);
            lbName.SetColor(Color.white);

            RgLabel lbDesc = RgCreator.CreateText(tSkillInfoWin, _skill.desc, -97, 133, 4, 18, UIWidget.Pivot.TopLeft);
            lbDesc.SetMaxWidth(290);

            // Created with empty text; the text is set once the wrap width is in place, so it
            // wraps at 360.
            RgLabel lbDesc2 = RgCreator.CreateText(tSkillInfoWin, string.Empty, -180, 45, 5, 20, UIWidget.Pivot.TopLeft);
            lbDesc2.SetMaxWidth(360);
            lbDesc2.Text = _skill.desc2;
            // Colour is passed as a packed RGBA hex value.
            lbDesc2.SetColor(0xFDD395FF);
        }

        //抽卡掉落信息
        public static RgSprite CreateGachaItemIcon(RgContainer _parent, int _type, int _id, int _num, int star, float _x, float _y, int _depth = 0, float _scale = 1.0f)
        {
            // Children are placed relative to this container, so _scale resizes the whole icon at
            // once.
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont", _x, _y, _depth);
            tCont.SetScale(_scale);
            // The frame uses depth 4, above the box (1) and the content sprites (2 and 3), so it
            // outlines whatever is drawn inside.
            RgSprite bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_1", 0, 0, 4);
            bg.SetWH(92, 92);
            RgSprite sp = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0, 0, 1);
            sp.SetStyle(UIBasicSprite.Type.Sliced);
            sp.SetWH(84, 84);
            RgLabel lb = RgCreator.CreateText(tCont, "NGUI/Font/num", "" + _num, 22, -18, 4, 14, UIWidget.Pivot.Right);
            // A count of 1 or less hides the label, so single items show no number.
            if (_num <= 1)
            {
                lb.active = false;
            }
            // The id range picks the content: 0 is a box, 1000–9999 a resource, 10000–89999 an
            // item, 90000–99999 a rune, and 100000–999999 a unit. The ranges do not overlap, so
            // the order of the checks does not matter.
            if (_id == 0)
            {
                RgSprite spBox = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "magicshop_sence", 1, 0, 2);
            }
            else if (_id >= 1000 && _id <= 9999)
            {
                //资源道具的情况
                String name = "";
                // Ids in this range with no case here get no mapped sprite name.
                switch (_id)
                {
                    case 1001: name = "physical_icon"; break;  //体力
                    case 1002: name = "gold_icon"; break;    //魂魄
                    case 1003: name = "gem_icon"; break; //源力
                    case 1004: name = "pvp_icon"; break; //荣誉
                    case 1005: name = "flag_21"; break;  //活跃点
                    case 1007: name = "start_icon"; break;  //神魂
                }
                RgSprite spBox = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", name, 1, 0, 2);
            }
            else if (_id >= 10000 && _id <= 89999)
            {
                //道具宝箱的类型
                RgSprite spIcon = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _id, 0, 0, 3);
            }
            else if (_id >= 100000 && _id <= 999999)
            {
                // The unit base is looked up by kind id, and its icon is drawn at 0.9 scale inside
                // the 84px box.
                RDUnit curUnitBase = RDUnit.GetBaseByKindId(_id);
                UtilIcon.GetUnitIcon(curUnitBase, tCont, 0, 0, 1, 0.9f);
            }
            else if (_id >= 90000 && _id <= 99999)
            {
                RDRune curRune = new RDRune();

                // The rune id is split into digits. For 90312, 90312 % 100 gives runeIdx 12, and
                // 90312 / 100 % 100 = 903 % 100 gives runeSet 3. The quality comes from star.
                curRune.runeIdx = (RDRune.RuneIdx)(_id % 100);
                curRune.runeSet = (RDRune.RuneSet)(_id / 100 % 100);
                curRune.quality = (RDRune.RuneQuality)star;
                RgContainer contRune = UtilIcon.GetRuneItem2(tCont, curRune, 0, 0, 1);
                // Runes always hide the count label, whatever _num is.
                lb.active = false;
            }
            else
            {
                //不存在的道具情况
                UtilG.LogWarning("The Type and id of Item is not exist ----- Type = " + _type + "id = " + _id);
            }

            // The caller gets the frame sprite, not the container tCont.
            return bg;
        }

        /// <summary>
        /// A smaller 66px variant with no scale parameter. Each content sprite is scaled on its own
        /// (0.6, or 0.7 for runes).
        /// </summary>
        public static RgSprite CreateItemIconSmall(RgContainer _parent, int _type, int _id, int _num, int star, float _x, float _y, int _depth)
        {
            RgContainer tCont = RgCreator.CreateContainer(_parent, "tCont", _x, _y, _depth);
            RgSprite bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_1", 0, 0, 4);
            bg.SetWH(66, 66);
            RgSprite sp = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0, 0, 1);
            sp.SetStyle(UIBasicSprite.Type.Sliced);
            sp.SetWH(60, 60);
            // The count is prefixed with "+". ShrinkContent with a 50px width shrinks long numbers
            // to fit inside the frame.
            RgLabel lb = RgCreator.CreateText(tCont, "NGUI/Font/num", "+" + _num, 22, -18, 3, 14, UIWidget.Pivot.Right);
            lb.Overflow = UILabel.Overflow.ShrinkContent;
            lb.SetWH(50, 14);
            if (_num <= 1)
            {
                lb.active = false;
            }
            if (_id == 0)
            {
                RgSprite spBox = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "magicshop_sence", 1, 0, 2);
                spBox.SetScale(0.6f);
            }
            else if (_id >= 1000 && _id <= 9999)
            {
                //资源道具的情况
                String name = "";
                switch (_id)
                {
                    case 1001: name = "physical_icon"; break;  //体力
                    case 1002: name = "gold_icon"; break;    //魂魄
                    case 1003: name = "gem_icon"; break; //源力
                    case 1004: name = "pvp_icon"; break; //荣誉
                    case 1005: name = "flag_21"; break;  //活跃点
                    case 1007: name = "start_icon"; break;  //神魂
                }
                RgSprite spBox = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", name, 1, 0, 2);
                spBox.SetScale(0.6f);
            }
            else if (_id >= 10000 && _id <= 89999)
            {
                //道具宝箱的类型
                RgSprite spIcon = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _id, 0, 0, 3);
                spIcon.SetScale(0.6f);
            }
            else if (_id >= 100000 && _id <= 999999)
            {
                RDUnit curUnitBase = RDUnit.GetBaseByKindId(_id);
                UtilIcon.GetUnitIcon(curUnitBase, tCont, 0, 0, 1, 0.6f);
            }
            else if (_id >= 90000 && _id <= 99999)
            {
                RDRune curRune = new RDRune();

                curRune.runeIdx = (RDRune.RuneIdx)(_id % 100);
                curRune.runeSet = (RDRune.RuneSet)(_id / 100 % 100);
                curRune.quality = (RDRune.RuneQuality)star;
                RgContainer contRune = UtilIcon.GetRuneItem2(tCont, curRune, 0, 0, 1);
                // Unlike the larger builder, the count label stays visible for runes when _num is
                // above 1.
                contRune.SetScale(0.7f);
            }
            else
            {
                //不存在的道具情况
                UtilG.LogWarning("The Type and id of Item is not exist ----- Type = " + _type + "id = " + _id);
            }
            return bg;
        }
    }

    /*************** 引导管理类 *****************/
    /// <summary>
    /// 指引管理器
    /// </summary>
    public class GuideManager
    {
        /// <summary>
        /// 执行引导
        /// </summary>
        /// <param name="obj">需要执行引导的对象</param>
        public static void DoGuide(object obj, UMain mRt = null, Cf.GuideStep index = Cf.GuideStep.Step_defined)
        {
            // Global switch: when guides are off, no guide call reaches the window.
            if (Cf.IS_GUIDE == false)
            {
                return;
            }
            // Both arguments must be non-null. UpdateUWinGuide is called before uWinGuide is used.
            if (mRt != null && obj != null)
            {
                mRt.UpdateUWinGuide();
                mRt.uWinGuide.SetParentObject(obj, index);
            }
        }

        /// <summary>
        /// 执行非强制引导
        /// 点击，按钮，界面穿透效果
        /// </summary>
        /// <param name="_obj"></param>
        public static void DoCompulsionGuide(object _obj, UMain _mRt = null)
        {

            if (Cf.IS_GUIDE == false)
            {
                return;
            }

            // Logs the target object and the UMain before the null check, so null arguments are
            // logged too.
            UtilG.Log("obj====DoCompulsionGuide=====执行非强制引导====="+_obj);
            UtilG.Log("mRt====DoCompulsionGuide=====执行非强制引导=====" + _mRt);
            if (_mRt != null && _obj != null)
            {
                _mRt.UpdateUWinGuide();
                _mRt.uWinGuide.SetNoCompulsionGuide(_obj);
            }
        }

        /// <summary>
        /// 系统异常导致引到缺失时，使用遮罩进行屏蔽
        /// </summary>
        public static void ShelterGuide()
        {
            // This method does not check Cf.IS_GUIDE, so the mask is applied even when guides are
            // turned off.
            if (UI.instance.uMain != null)
            {
                if (UI.instance.uMain.uWinGuide != null)
                {
                    UI.instance.uMain.uWinGuide.ShelterGuide();
                }
                else
                {
                    // When no guide window exists, this depends on UpdateUWinGuide setting
                    // uWinGuide before ShelterGuide is called on it.
                    UI.instance.uMain.UpdateUWinGuide();
                    UI.instance.uMain.uWinGuide.ShelterGuide();
                }
            }
        }

        /// <summary>
        /// 移除引导相关UI
        /// </summary>
        public static void RemoveGuideCont()
        {
            // Does nothing when uMain or its guide window is missing; it never creates a window.
            if (UI.instance.uMain != null && UI.instance.uMain.uWinGuide != null)
            {
                UI.instance.uMain.uWinGuide.RemoveGuideCont();
            }
        }

        /// <summary>
        /// 指定系统开启 - 选择灵将
        /// </summary>
        /// <param name="tCurId"></param>
        /// <returns></returns>
        public static List<int> IsChoosePet(int tCurId)
        {
            //指定模式下允许选择的灵将
            List<int> list = new List<int>();

            // The key is the value of Dt.inst.dCub.i joined with "kDataTeamList_block", so each
            // such value has its own saved list.
            String str1 = PlayerPrefs.GetString(Dt.inst.dCub.i + "kDataTeamList_block");
            // A missing or empty pref returns an empty list.
            if (!String.IsNullOrEmpty(str1))
            {
                // Entries are separated by ';' and fields by ','. For example, "5,a;7,b" gives [1,
                // 5, 7]. A first field that is not a number makes Int32.Parse throw
                // FormatException.
                String[] cubes = str1.Split(';');
                if (cubes != null && cubes.Length > 0)
                {
                    // When any data exists, 1 is always put first, ahead of the parsed entries.
                    list.Add(1);
                    for (Int32 j = 0; j < cubes.Length; j++)
                    {   
                        String[] cubeData = cubes[j].Split(',');
                        Int32 index = Int32.Parse(cubeData[0]);
                        list.Add(index);
                    }
                }
            }
            return list;
        }
    }
}
