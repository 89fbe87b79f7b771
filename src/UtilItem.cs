/*
 * Turns game data into the sprite or texture names that NGUI widgets display. Each method builds a
 * KeyValuePair whose Key is the sprite or texture name and whose Value is a resource path. That
 * path is either an atlas prefab shared by many sprites or a texture path ending in the name
 * itself. Unit methods pick a model id, switching to the earlier unit's model when wakeFromID is
 * set, and most append the element as an int. Item, city and element methods build names from ids
 * or enum cases. SearchSpriteList checks a chosen name against a loaded atlas and falls back to
 * the atlas's first sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /**
     * 道具工具类(通过道具ID得到图片名称和路径)
     */
    public static class UtilItem
    {
        /// <summary>
        /// 得到一个RDUnit 1002的贴图ID(转职后用转职前的ID 比如1002贴图为1001_2)
        /// </summary>
        public static KeyValuePair<string, string> GetUnitOrigInfo(RDUnit _rdUnit)
        {
            // The Key is the bare model name and the Value is a texture path ending in that same
            // name; unlike the other unit methods, no element suffix is added here.
            int modelIdNow = _rdUnit.modelId;
            // A nonzero wakeFromID means the unit came from another unit, so that earlier unit's
            // modelId picks the art; wakeFromData is read only in this case.
            if (_rdUnit.wakeFromID != 0)
            {
                modelIdNow = _rdUnit.wakeFromData.modelId;
            }
            string path = "externalNGUI/Textures/Unit/Orig/" + "model_" + modelIdNow;
            string name = "model_" + modelIdNow;


            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 得到一个RDUnit 1002的小头像ModelID(转职后用转职前的ID 比如1002贴图为1001_2)
        /// </summary>
        public static KeyValuePair<string, string> GetUnitIconInfo(RDUnit _rdUnit)
        {
            int modelIdNow = _rdUnit.modelId;
            if (_rdUnit.wakeFromID != 0)
            {
                modelIdNow = _rdUnit.wakeFromData.modelId;
            }
            // For modelId 1002 coming from a unit whose modelId is 1001, with element casting to
            // 2, the name is model_1001_2; with wakeFromID of 0 it would be model_1002_2.
            string name = "model_" + modelIdNow+"_"+ (int)_rdUnit.element;
            // The Value is an atlas path, so the name selects a sprite inside the IconHeadSmall
            // atlas rather than a separate file.
            string path = "externalNGUI/Atlas/IconHeadSmall/IconHeadSmall";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;

        }

        /// <summary>
        /// 得到战斗单位头像
        /// </summary>
        public static KeyValuePair<string, string> GetFightUnitIconInfo(RDUnit _rdUnit)
        {
            int modelIdNow = _rdUnit.modelId;
            if (_rdUnit.wakeFromID != 0)
            {
                modelIdNow = _rdUnit.wakeFromData.modelId;
            }
            string name = "model_" + modelIdNow + "_" + (int)_rdUnit.element;
            // Builds the same name and texture path as GetUIHeadInfo, so the two return equal
            // pairs for the same unit.
            string path = "externalNGUI/Textures/Unit/IconHeadSmallCircle/" + name;
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 得到单位队伍准备图片 
        /// </summary>
        public static KeyValuePair<string, string> GetUnitTeamImgInfo(RDUnit _rdUnit)
        {
            int modelIdNow = _rdUnit.modelId;
            // The modelId 134 check keeps that unit's own model even when wakeFromID is set, so
            // its team image name is built from 134.
            if (_rdUnit.wakeFromID != 0&& _rdUnit.modelId!=134)     //电姬觉醒不去上一职业
            {
                modelIdNow = _rdUnit.wakeFromData.modelId;
            }
            string name = "model_" + modelIdNow + "_" + (int)_rdUnit.element;
            string path = "externalNGUI/Textures/Unit/ReadyFight/" + name;
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 得到UI界面头像
        /// </summary>
        public static KeyValuePair<string, string> GetUIHeadInfo(RDUnit _rdUnit)
        {
            int modelIdNow = _rdUnit.modelId;
            if (_rdUnit.wakeFromID != 0)
            {
                modelIdNow = _rdUnit.wakeFromData.modelId;
            }
            string name = "model_" + modelIdNow + "_" + (int)_rdUnit.element;            
            string path = "externalNGUI/Textures/Unit/IconHeadSmallCircle/" + name;
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 得到一个RDItem的奖励头像ID
        /// </summary>
        public static KeyValuePair<string, string> GetAwardItemIconInfo(RDItem _rdItem)
        {
            // The three item icon methods differ only by prefix (icon_award_, icon_pub_,
            // icon_shop_) and all point at the IconItem atlas, so an item needs a sprite with each
            // matching prefix there to show in each place.
            string name = "icon_award_" + _rdItem.id;
            string path = "externalNGUI/Atlas/IconItem/IconItem";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 得到一个RDItem的酒馆图标ID
        /// </summary>
        public static KeyValuePair<string, string> GetPubItemIconInfo(RDItem _rdItem)
        {
            string name = "icon_pub_" + _rdItem.id;
            string path = "externalNGUI/Atlas/IconItem/IconItem";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 得到一个RDItem的商店图标ID
        /// </summary>
        public static KeyValuePair<string, string> GetShopItemIconInfo(RDItem _rdItem)
        {
            string name = "icon_shop_" + _rdItem.id;
            string path = "externalNGUI/Atlas/IconItem/IconItem";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 得到一个城市头像图片ID
        /// </summary>
        public static KeyValuePair<string, string> GetCityHeadInfo(int _region, int _level = 0)
        {
            // With the default _level of 0, region 3 gives city_3_0.
            string name = "city_" + _region + "_" +_level;
            string path = "externalNGUI/Atlas/IconHeadCity/IconHeadCity";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }


        /// <summary>
        /// 得到邮件信息Icon图标或者是头像(如果ID没有找到单位对应的模型名则为 mail_head_100001)
        /// </summary>
        public static KeyValuePair<string, string> GetMailHeadInfo(int _id)
        {
            // Looks up the base unit by kind id; when none is found the name stays at the
            // mail_head_100001 default.
            RDUnit rdUnit = RDUnit.GetBaseByKindId(_id);
            string name = "mail_head_100001";
            if (rdUnit != null)
            {
                // Uses the model's modelName rather than modelId, with no switch to an earlier
                // unit and no element suffix; the path is also under internalNGUI rather than
                // externalNGUI.
                name = "model_" + rdUnit.model.modelName;
            }
            string path = "internalNGUI/Atlas/IconHeadMail/IconHeadMail";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 获取好友模块头像
        /// </summary>
        public static KeyValuePair<string, string> GetFriendHeadInfo(int _id)
        {
            RDUnit rdUnit = RDUnit.GetBaseByKindId(_id);
            // model_1 is the name returned when no base unit matches _id.
            string name = "model_1";
            if (rdUnit != null)
            {
                int modelIdNow = rdUnit.modelId;
                if (rdUnit.wakeFromID != 0)
                {
                    modelIdNow = rdUnit.wakeFromData.modelId;
                }
                name = "model_" + modelIdNow + "_" + (int)rdUnit.element;  
            }
            string path = "externalNGUI/Atlas/IconHeadSmall/IconHeadSmall";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;

        }

        /// <summary>
        /// Both skill icon getters only hand a size string to SearchPro and return its pair.
        /// </summary>
        public static KeyValuePair<string, string> GetSkillBigIconInfo(RDSkill _rdSkill) {
            KeyValuePair<string, string> res = new KeyValuePair<string, string>();
            res = SearchPro(_rdSkill,"big");
            return res;
        }

        public static KeyValuePair<string, string> GetSkillSmallIconInfo(RDSkill _rdSkill)
        {
            KeyValuePair<string, string> res = new KeyValuePair<string, string>();
            res = SearchPro(_rdSkill, "small");
            return res;
        }

        public static KeyValuePair<string, string> getSkillElementIconSmall(RDSkill _rdSkill)
        {
            string name = string.Empty;
            // Any element outside the five listed cases leaves the name empty, while the Base
            // atlas path is still returned.
            switch (_rdSkill.element) {
                case Cf.ElementEnum.Wind:
                    name = "element_wind";
                    break;
                case Cf.ElementEnum.Dark:
                    name = "element_dark";
                    break;
                case Cf.ElementEnum.Fire:
                    name = "element_fire";
                    break;
                case Cf.ElementEnum.Light:
                    name = "element_light";
                    break;
                case Cf.ElementEnum.Water:
                    name = "element_water";
                    break;
            }
            string path = "externalNGUI/Atlas/Base/Base";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// Same mapping as getSkillElementIconSmall but from an enum value; with _big set, Fire
        /// gives element_fire_big, and an unlisted element gives just _big.
        /// </summary>
        public static KeyValuePair<string, string> GetElementIconSmallNew(Cf.ElementEnum _enum, bool _big = false)
        {
            string name = string.Empty;
            switch (_enum)
            {
                case Cf.ElementEnum.Wind:
                    name = "element_wind";
                    break;
                case Cf.ElementEnum.Dark:
                    name = "element_dark";
                    break;
                case Cf.ElementEnum.Fire:
                    name = "element_fire";
                    break;
                case Cf.ElementEnum.Light:
                    name = "element_light";
                    break;
                case Cf.ElementEnum.Water:
                    name = "element_water";
                    break;
            }
            if (_big) {
                name += "_big";
            }
            string path = "externalNGUI/Atlas/Base/Base";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }


        public static KeyValuePair<string, string> SearchPro(RDSkill _rdSkill,string size) {
            string name = "icon_skill_small_2115";
            string path = "externalNGUI/Atlas/IconSmallSkill/IconSmallSkill";
            KeyValuePair<string, string> res = new KeyValuePair<string, string>(name, path);
            return res;
        }

        /// <summary>
        /// 如果RD配的名称在AtlasList中不存在 返回第0个 否则返回参数名称
        /// </summary>
        public static string SearchSpriteList(GameObject _obj,string _name) {
            // Returns _name when a sprite of that name exists in the object's UIAtlas, otherwise
            // the first sprite's name; with no UIAtlas component on _obj the result is an empty
            // string.
            UIAtlas atlas = _obj.GetComponent<UIAtlas>();
            string res = string.Empty;
            bool IsHave = false;
            if (atlas != null) {
                // Linear scan over the atlas sprites that stops at the first match; string ==
                // compares ordinally, so letter case must match.
                for (int i = 0; i < atlas.spriteList.Count; i++) {
                    if (_name == atlas.spriteList[i].name) {
                        IsHave = true;
                        break;
                    }
                }
            }
            int Index = 0;
            if (IsHave) {
                res = _name;
            }else if (atlas != null){
                res = atlas.spriteList[Index].name;
            }
            return res;
        }

    }
}
