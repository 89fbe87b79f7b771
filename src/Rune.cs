/*
 * Models runes. RDRune joins data from the config_rune table with per-rune network state, RDNRune
 * keeps a collection of runes, DNetRune and DNetNRune are the payload shapes, and RDRuneProp is
 * one property type and value pair. RDRune.GetById caches table rows by id in a static dictionary
 * and parses property columns written as "propId,value". RDRune.CombineNet copies the payload
 * fields, converts each Prop with Change, and then takes name and desc from the config row with
 * the same id. RDNRune.CombineNewRune merges an incoming list by id.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor {
    [System.Serializable]
    public class RDRune : RD {
        /// <summary>
        /// Ints from the table and the payload are cast straight to this enum: Common is 1 and each
        /// next value adds one up to Legend at 6, with Random at 0.
        /// </summary>
        public enum RuneQuality {
            Common = 1,
            Magic,
            Good,
            Hero,
            Epic,
            Legend,
            Random = 0
        }

        /// <summary>
        /// Set ids run from YongSheng at 1 to ShiXue at 10, with RANDOM at 0; a cast from an int
        /// outside that range gives an unnamed value and no error.
        /// </summary>
        public enum RuneSet {
            YongSheng = 1, //恒之咏咻-永生之恒符
            MengXi, //桂之印-梦息之桂符
            KuangBao, //炜之印-狂暴之炜符
            ShaLu, //夙之印-杀戮之夙符
            XunMeng, //夭之印-殉猛之夭符
            YingYan, //苋之印-影魇之苋符
            JianGu, //愆之印-坚固之愆符
            DiYu, //洌之印-敌隅之洌符
            HuanYing, //苑之印-幻英之苑符
            ShiXue, //扈之印-噬穴之扈符
            RANDOM = 0
        }

        /// <summary>
        /// Slot positions 1 to 6. TopRight, Right, Left and TopLeft are aliases that share the
        /// values 1, 2, 4 and 6, so ToString on those values may return either name.
        /// </summary>
        public enum RuneIdx {
            Up = 1,
            UpRight, //右上
            BottomRight, //右下
            Bottom, //下
            BottomLeft, //左下
            UpLeft, //左上
            TopRight = Up,
            Right = UpRight,
            Left = Bottom,
            TopLeft = UpLeft

        }
        /// <summary>
        /// Static per-id cache of table runes, which CombineNet uses only to look up name and desc.
        /// </summary>
        private static Dictionary<int, RDRune> dbDic = new Dictionary<int, RDRune>();
        public int id;
        public string name;
        public string desc;
        public int kindId; //种类
        public RuneSet runeSet = RuneSet.YongSheng;
        public RuneIdx runeIdx = RuneIdx.Up;
        public int strenLv; //等级
        public int star; //升星等级
        public RuneQuality quality = RuneQuality.Common;
        public int removePrice; //拆卸价格
        public int salePrice;
        /// <summary>
        /// mainProp, nextProp and prefProp can be null, either when the table column is empty or
        /// when the payload carries no such property.
        /// </summary>
        public RDRuneProp mainProp;
        public RDRuneProp nextProp; //强化后的数值
        public int nextEx; //强化后的额外数值
        public int nextCost; //强化后的费用
        public RDRuneProp prefProp;
        /// <summary>
        /// Runes loaded from the table always get four entries here, and some may be null;
        /// CombineNet appends to this list without clearing it.
        /// </summary>
        public List<RDRuneProp> extProp = new List<RDRuneProp>(); //附加属性
        /// <summary>
        /// Column positions for config_rune. The keys setId and idx fill the fields runeSet and
        /// runeIdx.
        /// </summary>
        private static Dictionary<string, int> ModelPVPSys = new Dictionary<string, int>
        {
            { "id", 0 },
            { "name", 1 },
            { "desc", 2 },
            { "kindId", 3 },
            { "setId", 4 },
            { "idx", 5 },
            { "strenLv", 6 },
            { "star", 7 },
            { "quality", 8 },
            { "removePrice", 9 },
            { "salePrice", 10 },
            { "mainProp", 11 },
            { "prefProp", 12 },
            { "extProp1", 13 },
            { "extProp2", 14 },
            { "extProp3", 15 },
            { "extProp4", 16 },
        }; //对应表的字段

        public override void CombineNet (DNet _data) {
            if (_data == null) return;
            var d = (DNetRune) _data;
            // The id is set first because it also selects the config row whose name and desc are
            // copied at the end.
            id = d.id;
            runeSet = (RuneSet) d.setid;
            runeIdx = (RuneIdx) d.idx;
            strenLv = d.strenlv;
            star = d.star;
            quality = (RuneQuality) d.quality;
            removePrice = d.removePrice;
            salePrice = d.salePrice;
            nextEx = d.nextEx;
            nextCost = d.nextCost;
            // A null payload property leaves the current value unchanged instead of clearing it.
            if (d.mainProp != null)
                mainProp = d.mainProp.Change ();
            if (d.nextProp != null)
                nextProp = d.nextProp.Change ();
            if (d.prefProp != null)
                prefProp = d.prefProp.Change ();
            // Payload properties are appended after any that the list already holds.
            if (d.extProp != null) {
                foreach (var itm in d.extProp)
                    extProp.Add (itm.Change ());
            }

            // Only name and desc come from the config row; table values such as kindId are not
            // copied onto this instance.
            RDRune s = GetById (id);

            // With no config row, name and desc keep their earlier values, which are null on a
            // freshly created rune.
            if (s != null)
            {
                name = s.name;
                desc = s.desc;
            }

        }

        public static RDRune GetById (int id) {
            if (!dbDic.ContainsKey (id)) {
                string selectSql = "SELECT * FROM config_rune WHERE id =" + id;
                var q = DbAccessCommon.Instance ().ExecuteQuery (selectSql);
                while (q.Read ()) {
                    var d = new RDRune ();
                    d.id = UtilG.ConvertToInt32 (q[ModelPVPSys["id"]]);
                    d.name = UtilG.ConvertToString (q[ModelPVPSys["name"]]);
                    d.desc = UtilG.ConvertToString (q[ModelPVPSys["desc"]]);
                    d.kindId = UtilG.ConvertToInt32 (q[ModelPVPSys["kindId"]]);
                    d.runeSet = (RuneSet) UtilG.ConvertToInt32 (q[ModelPVPSys["setId"]]);
                    d.runeIdx = (RuneIdx) UtilG.ConvertToInt32 (q[ModelPVPSys["idx"]]);
                    d.strenLv = UtilG.ConvertToInt32 (q[ModelPVPSys["strenLv"]]);
                    d.star = UtilG.ConvertToInt32 (q[ModelPVPSys["star"]]);
                    d.quality = (RuneQuality) UtilG.ConvertToInt32 (q[ModelPVPSys["quality"]]);
                    d.removePrice = UtilG.ConvertToInt32 (q[ModelPVPSys["removePrice"]]);
                    d.salePrice = UtilG.ConvertToInt32 (q[ModelPVPSys["salePrice"]]);
                    d.mainProp = RDRuneProp.Create (UtilG.ConvertToString (q[ModelPVPSys["mainProp"]]));
                    d.prefProp = RDRuneProp.Create (UtilG.ConvertToString (q[ModelPVPSys["prefProp"]]));
                    // Each of the four extra columns is added even when empty, in which case
                    // Create returns null and a null entry is stored.
                    var ext1 = RDRuneProp.Create (UtilG.ConvertToString (q[ModelPVPSys["extProp1"]]));
                    d.extProp.Add (ext1);
                    var ext2 = RDRuneProp.Create (UtilG.ConvertToString (q[ModelPVPSys["extProp2"]]));
                    d.extProp.Add (ext2);
                    var ext3 = RDRuneProp.Create (UtilG.ConvertToString (q[ModelPVPSys["extProp3"]]));
                    d.extProp.Add (ext3);
                    var ext4 = RDRuneProp.Create (UtilG.ConvertToString (q[ModelPVPSys["extProp4"]]));
                    d.extProp.Add (ext4);
                    dbDic.Add (d.id, d);
                }
                q.Close ();
            }

            if (dbDic.ContainsKey (id)) {
                return dbDic[id];
            }
            return null;
        }
    }

    [System.Serializable]
    public class RDNRune : RD {
        public List<RDRune> runeList = new List<RDRune> ();
        public override void CombineNet (DNet _data) {
            if (_data == null) return;
            var d = (DNetNRune) _data;
            if (d.ts != null) {
                foreach (var i in d.ts)
                    runeList.Add (RD.Create<RDRune> (i));
            }

        }
        /// <summary>
        /// Each incoming rune replaces the existing rune with the same id at the same index; runes
        /// with unknown ids are gathered and appended only after the loop, so they are never
        /// matched against each other. Example: existing ids [1, 2] and incoming ids [2, 3] give
        /// [1, new 2, 3].
        /// </summary>
        public void CombineNewRune (List<RDRune> _runeList) {
            if (_runeList == null) return;
            List<RDRune> newRune = new List<RDRune>();
            for (int i = 0; i < _runeList.Count; i++)
            {
                bool isExist=false;
                for (int j = 0; j < runeList.Count; j++)
                {
                    if(runeList[j].id==_runeList[i].id){
                        runeList[j]=_runeList[i];
                        isExist=true;
                        break;
                    }
                }
                if(!isExist){
                    newRune.Add(_runeList[i]);
                }
            }
            runeList.AddRange(newRune);
        }
    }

    public class DNetRune : DNet {
        public class Prop {
            public int id;
            public double value;

            /// <summary>
            /// Casts the numeric id to Cf.PropEnum and copies the value into a new RDRuneProp.
            /// </summary>
            public RDRuneProp Change () {
                return new RDRuneProp { propEnum = (Cf.PropEnum) id, propValue = value };
            }
        }
        public int id;
        public int setid;

        public int idx;
        public int strenlv; //等级
        public int star; //升星等级
        public int quality;
        public int removePrice;
        public int salePrice;
        public Prop mainProp;
        public Prop nextProp; //强化后的数值
        public int nextEx; //强化后的额外数值
        public int nextCost; //强化后的费用
        public Prop prefProp;
        public List<Prop> extProp;
    }
    /// <summary>
    /// Payload for a list of runes; RDNRune.CombineNet turns each entry into an RDRune through
    /// RD.Create.
    /// </summary>
    public class DNetNRune : DNet {
        public List<DNetRune> ts;
    }

    [System.Serializable]
    public class RDRuneProp {
        public double propValue;
        public Cf.PropEnum propEnum = Cf.PropEnum.Power;

        /// <summary>
        /// Parses "propId,value", so "3,12.5" gives propEnum (Cf.PropEnum)3 and propValue 12.5. A
        /// null or empty string returns null, and text without a comma makes s1[1] throw.
        /// </summary>
        public static RDRuneProp Create (string _prop) {
            RDRuneProp prop = null;
            if (!string.IsNullOrEmpty (_prop)) {
                string[] s1 = _prop.Split (',');
                prop = new RDRuneProp ();
                prop.propEnum = (Cf.PropEnum) System.Convert.ToInt32 (s1[0]);
                // Parsing with the invariant culture makes '.' the decimal separator whatever the
                // device locale.
                prop.propValue = System.Convert.ToDouble (s1[1], System.Globalization.CultureInfo.InvariantCulture);
            }
            return prop;
        }
    }

}
