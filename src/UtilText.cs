/*
 * Turns rune data into display text for NGUI labels. Small lookup methods map a set, quality or
 * property enum to a localized string from Lang's R_Rune table, and RunePropValueChange formats a
 * value with a plus sign and, for percentage stats, a percent sign. The text builders compose
 * these: RuneName wraps the set name with quality color tags, strengthening level and slot index.
 * The prop text methods pair a property name with its formatted value, and RuneSetEffectText joins
 * the set piece count with the set bonus. Any enum case a switch does not list yields an empty
 * string.
 */
using System;
namespace com.rg.VeldeTor
{
    /// <summary>
    /// 处理一些文字显示
    /// </summary>
    public static class UtilText
    {
        /// <summary>
        /// 返回符文的套装名
        /// </summary>
        public static String RuneSetEnum(RDRune.RuneSet _style)
        {
            String _sytleString = string.Empty;
            // The ten sets map to R_Rune ids 21 through 30 in the order of the cases; any other
            // value returns an empty string.
            switch (_style)
            {
                case RDRune.RuneSet.YongSheng:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 21);
                    break;
                case RDRune.RuneSet.MengXi:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 22);
                    break;
                case RDRune.RuneSet.KuangBao:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 23);
                    break;
                case RDRune.RuneSet.ShaLu:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 24);
                    break;
                case RDRune.RuneSet.XunMeng:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 25);
                    break;
                case RDRune.RuneSet.YingYan:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 26);
                    break;
                case RDRune.RuneSet.JianGu:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 27);
                    break;
                case RDRune.RuneSet.DiYu:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 28);
                    break;
                case RDRune.RuneSet.HuanYing:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 29);
                    break;
                case RDRune.RuneSet.ShiXue:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 30);
                    break;

            }
            return _sytleString;
        }
        /// <summary>
        /// 返回符文品质
        /// </summary>
        public static String RuneQualityEnum(RDRune _rune)
        {
            String _sytleString = string.Empty;
            // Qualities map to R_Rune ids 31 to 35; Legend has no case here, so it returns an
            // empty string even though RuneName gives it a color.
            switch (_rune.quality)
            {
                case RDRune.RuneQuality.Common:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 31);
                    break;
                case RDRune.RuneQuality.Magic:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 32);
                    break;
                case RDRune.RuneQuality.Good:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 33);
                    break;
                case RDRune.RuneQuality.Hero:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 34);
                    break;
                case RDRune.RuneQuality.Epic:
                    _sytleString = Lang.inst().Get(LangConfigType.R_Rune, 35);
                    break;
            }
            return _sytleString;
        }
        /// <summary>
        /// 返回符文属性名称
        /// </summary>
        public static String RuneProp(Cf.PropEnum _prop)
        {
            String _propString = string.Empty;
            // A flat stat and its percentage variant share one text id (Power and PowerPer both
            // use 11), so the name alone doesn't tell them apart; the suffix from
            // RunePropValueChange does.
            switch (_prop)
            {
                case Cf.PropEnum.Power:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 11);
                    break;
                case Cf.PropEnum.PowerPer:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 11);
                    break;
                case Cf.PropEnum.Atk:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 12);
                    break;
                case Cf.PropEnum.AtkPer:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 12);
                    break;
                case Cf.PropEnum.Def:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 13);
                    break;
                case Cf.PropEnum.DefPer:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 13);
                    break;
                case Cf.PropEnum.Sped:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 14);
                    break;
                case Cf.PropEnum.Crt:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 15);
                    break;
                // Ids do not follow case order: CrtHurt uses 18, Hit 17 and HitOffset 16.
                case Cf.PropEnum.CrtHurt:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 18);
                    break;
                case Cf.PropEnum.Hit:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 17);
                    break;
                case Cf.PropEnum.HitOffset:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 16);
                    break;
                case Cf.PropEnum.Dodge:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 19);
                    break;

            }
            return _propString;
        }
        /// <summary>
        /// 返回符文固有
        /// </summary>
        public static String RunePref(Cf.PropEnum _prefProp)
        {
            String _propString = string.Empty;
            // Uses its own id range, 41 to 47; Crt and CrtHurt share 45, and Dodge has no case, so
            // it returns empty.
            switch (_prefProp)
            {
                case Cf.PropEnum.Power:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 41);
                    break;
                case Cf.PropEnum.PowerPer:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 41);
                    break;
                case Cf.PropEnum.Atk:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 42);
                    break;
                case Cf.PropEnum.AtkPer:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 42);
                    break;
                case Cf.PropEnum.Def:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 43);
                    break;
                case Cf.PropEnum.DefPer:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 43);
                    break;
                case Cf.PropEnum.Sped:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 44);
                    break;
                case Cf.PropEnum.Crt:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 45);
                    break;
                case Cf.PropEnum.CrtHurt:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 45);
                    break;
                case Cf.PropEnum.Hit:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 46);
                    break;
                case Cf.PropEnum.HitOffset:
                    _propString = Lang.inst().Get(LangConfigType.R_Rune, 47);
                    break;
            }
            return _propString;
        }
        /// <summary>
        /// 符文属性改变值计算
        /// </summary>
        public static String RunePropValueChange(RDRuneProp _prop)
        {
            String _propChange = string.Empty;
            // Only flat Atk, Def and Power values are shown without a percent sign; every other
            // listed stat, Sped included, gets one. For AtkPer with propValue 8 the result is +8%,
            // for Atk it is +8.
            switch (_prop.propEnum)
            {
                case Cf.PropEnum.Atk:
                    _propChange = "+" + _prop.propValue;
                    break;
                case Cf.PropEnum.AtkPer:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.Crt:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.CrtHurt:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.Def:
                    _propChange = "+" + _prop.propValue;
                    break;
                case Cf.PropEnum.DefPer:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.Hit:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.Power:
                    _propChange = "+" + _prop.propValue;
                    break;
                case Cf.PropEnum.PowerPer:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.Sped:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.HitOffset:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
                case Cf.PropEnum.Dodge:
                    _propChange = "+" + _prop.propValue + "%";
                    break;
            }
            return _propChange;
        }
        /// <summary>
        /// 按套装取值
        /// </summary>
        public static String RuneSetNum(RDRune.RuneSet _style)
        {
            String _styleNum = string.Empty;
            // Every listed set returns 2; an unlisted value returns empty, which RuneSetEffectText
            // then places before its label.
            switch (_style)
            {
                case RDRune.RuneSet.YongSheng:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.MengXi:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.KuangBao:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.ShaLu:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.XunMeng:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.YingYan:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.JianGu:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.DiYu:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.HuanYing:
                    _styleNum = "2";
                    break;
                case RDRune.RuneSet.ShiXue:
                    _styleNum = "2";
                    break;

            }
            return _styleNum;
        }
        /// <summary>
        /// 返回符文套装技能名称
        /// </summary>
        public static String RuneSetEffect(RDRune.RuneSet _style)
        {
            String _styleEffect = string.Empty;
            // Each bonus reuses a stat name id from RuneProp (11, 12, 13, 16, 17, 19) or an id
            // from 71 to 74, followed by a fixed percentage; MengXi, for example, gives the id 12
            // text plus " +15%".
            switch (_style)
            {
                case RDRune.RuneSet.YongSheng:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 11) + " +15%";
                    break;
                case RDRune.RuneSet.MengXi:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 12) + " +15%";
                    break;
                case RDRune.RuneSet.KuangBao:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 73) + " +12%";
                    break;
                case RDRune.RuneSet.ShaLu:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 71) + " +30%";
                    break;
                case RDRune.RuneSet.XunMeng:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 72) + " +15%";
                    break;
                case RDRune.RuneSet.YingYan:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 17) + " +15%";
                    break;
                case RDRune.RuneSet.JianGu:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 13) + " +15%";
                    break;
                case RDRune.RuneSet.DiYu:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 16) + " +20%";
                    break;
                case RDRune.RuneSet.HuanYing:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 19) + " +15%";
                    break;
                case RDRune.RuneSet.ShiXue:
                    _styleEffect = Lang.inst().Get(LangConfigType.R_Rune, 74) + " +15%";
                    break;

            }
            return _styleEffect;
        }
        /// <summary>
        /// 符文名称部分 品质颜色 + 符文套装 + 第几个
        /// </summary>
        public static String RuneName(RDRune _rune, bool _showColor = true, bool _showStrenLv = false)
        {
            String _strenString = string.Empty;
            String _colorString = string.Empty;
            String _endColorString = string.Empty;
            // When _showColor is false both tag strings stay empty, so the name comes out as plain
            // text.
            if (_showColor)
            {
                _endColorString = "[-]";
                // The [rrggbb] and [-] pairs are NGUI color markup opening and closing a colored
                // span; an unlisted quality gets no opening tag but still the [-] closer.
                switch (_rune.quality)
                {
                    case RDRune.RuneQuality.Common:
                        _colorString = "[ffffff]";
                        break;
                    case RDRune.RuneQuality.Magic:
                        _colorString = "[00fe00]";
                        break;
                    case RDRune.RuneQuality.Good:
                        _colorString = "[00ffff]";
                        break;
                    case RDRune.RuneQuality.Hero:
                        _colorString = "[f700fa]";
                        break;
                    case RDRune.RuneQuality.Epic:
                        _colorString = "[faf700]";
                        break;
                    case RDRune.RuneQuality.Legend:
                        _colorString = "[fa8700]";
                        break;
                }
            }
            // The level part appears whenever _showStrenLv is set or the rune has been
            // strengthened. Example: a Magic rune at level 3 in slot 2, where GetStrengMaxLv
            // returns 15, reads [00fe00]3/15, a space, the set name, R_Common text 456 and (2),
            // then [-].
            if (_showStrenLv)
            {
                _strenString = _colorString + "" + _rune.strenLv + "/" + UWinTool.GetStrengMaxLv(_rune.quality) + " " + RuneSetEnum(_rune.runeSet) + "" + Lang.inst().Get(LangConfigType.R_Common, 456) + "(" + (Int32)_rune.runeIdx + ")" + _endColorString;
            }
            else if (_rune.strenLv != 0)
            {
                _strenString = _colorString + "" + _rune.strenLv + "/" + UWinTool.GetStrengMaxLv(_rune.quality) + " " + RuneSetEnum(_rune.runeSet) + "" + Lang.inst().Get(LangConfigType.R_Common, 456) + "(" + (Int32)_rune.runeIdx + ")" + _endColorString;
            }
            else
            {
                // With level 0 and no flag, a single space follows the color tag in place of the
                // level text.
                _strenString = _colorString + " " + RuneSetEnum(_rune.runeSet) + "" + Lang.inst().Get(LangConfigType.R_Common, 456) + "(" + (Int32)_rune.runeIdx + ")" + _endColorString;
            }
            return _strenString;
        }

        /// <summary>
        /// 符文固有部分
        /// </summary>
        public static String RunePrePropText(RDRune _rune)
        {
            String _propString = string.Empty;
            // An absent prefProp gives an empty string; its name is looked up through RuneProp,
            // the same table used for main and extra props.
            if (_rune.prefProp != null)
            {
                _propString = RuneProp(_rune.prefProp.propEnum) + " " + RunePropValueChange(_rune.prefProp);
            }
            return _propString;
        }

        /// <summary>
        /// 符文主效果文字
        /// </summary>
        public static String RuneMainPropText(RDRune _rune)
        {
            String _propString = string.Empty;
            // mainProp is read without a null check, so the rune must have one.
            _propString = RuneProp(_rune.mainProp.propEnum) + " " + RunePropValueChange(_rune.mainProp);
            return _propString;
        }
        /// <summary>
        /// 符文附加效果文字
        /// </summary>
        public static String RuneExtPropText(RDRune _rune)
        {
            String _propString = string.Empty;
            if (_rune.extProp != null)
            {
                // Each extra prop becomes one line: the name in [fff799] color, two spaces, the
                // value and a newline, so the result ends with a newline; a null or empty list
                // gives an empty string.
                for (int i = 0; i < _rune.extProp.Count; i++)
                {
                    _propString = _propString + "[fff799]" + RuneProp(_rune.extProp[i].propEnum) + "[-]  " + RunePropValueChange(_rune.extProp[i]) + "\n";
                }
            }
            return _propString;
        }
        /// <summary>
        /// 符文套装效果文字
        /// </summary>
        public static String RuneSetEffectText(RDRune _rune, bool _color = true)
        {
            String _effectOfTheSuit = string.Empty;
            // Both branches give the piece count, a space, R_Common text 236, a newline and the
            // set bonus; _color only wraps all of it in a green [00ff00] span.
            if (_color)
            {
                _effectOfTheSuit = "[00ff00]" + RuneSetNum(_rune.runeSet) + " " + Lang.inst().Get(LangConfigType.R_Common, 236) + "\n" + RuneSetEffect(_rune.runeSet) + "[-]";
            }
            else
            {
                _effectOfTheSuit = RuneSetNum(_rune.runeSet) + " " + Lang.inst().Get(LangConfigType.R_Common, 236) + "\n" + RuneSetEffect(_rune.runeSet);
            }
            return _effectOfTheSuit;
        }
    }
}
