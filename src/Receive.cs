/*
 * Turns a DNetReceive payload into reward data. It copies the counters g, s, p, h and pvp and
 * appends an object made by RD.Create for each pet, rune, essence and item entry. The lists are
 * appended to and never cleared, so calling CombineNet more than once on the same instance adds up
 * their contents while the counters are overwritten.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor {

    public class RDReceive : RD {

        public override void CombineNet (DNet _data) {
            if (_data == null) return;
            var d = (DNetReceive) _data;
            g = d.g; //金币
            s = d.s; //体力
            p = d.p; //晶石
            h = d.h; //荣誉点
            pvp = d.pvp;
            // Null and empty payload lists are both skipped, so the matching list keeps whatever
            // it already held.
            if (d.pet != null && d.pet.Count > 0) { 
                foreach (var n in d.pet)
                    unitList.Add (RD.Create<RDUnit> (n));
            }
            if (d.rune != null && d.rune.Count > 0) {
                foreach (var n in d.rune) {
                    runeList.Add (RD.Create<RDRune> (n));
                }
            }
            if (d.essence != null && d.essence.Count > 0) {
                foreach (var n in d.essence) {
                    essence.Add (RD.Create<RDEssence> (n));
                }
            }
            if(d.item != null && d.item.Count>0){
                foreach (var n in d.item) {
                    item.Add (RD.Create<RDItem> (n));
                }
            }
        }

        public int g; //金币
        public int s; //体力
        public int p; //晶体
        public int h; //荣誉点
        public int pvp; //pvp积分
        public List<RDUnit> unitList = new List<RDUnit> ();
        /// <summary>
        /// Not filled by CombineNet; its contents come from elsewhere.
        /// </summary>
        public List<RDUnit> addUnitList = new List<RDUnit> ();
        public List<RDRune> runeList = new List<RDRune> ();
        public List<RDEssence> essence = new List<RDEssence>();
        public List<RDItem> item = new List<RDItem>();
    }

    public class DNetReceive : DNet {
        public int g; //金币
        public int s; //体力
        public int p; //晶石
        public int h; //荣誉点
        public int pvp; //pvp积分
        public List<DNetUnit> pet;  //怪物
        public List<DNetRune> rune;
        public List<DNetEssence> essence; //精华
        public List<DNetItem> item; //道具
    }
}
