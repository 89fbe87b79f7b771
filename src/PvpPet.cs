/*
 * Merges a DNetPvpPet payload into a unitList that persists across calls: each payload entry
 * becomes an RDUnit that either replaces the unit with the same id in place or is appended, and a
 * fixed message is logged at the end.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor {
    public class RDPvpPet : RD {
        public List<RDUnit> unitList = new List<RDUnit>();

        public override void CombineNet (DNet _data) {
            if (_data == null) return;
            var _d = (DNetPvpPet) _data;
            if (_d.ts == null) return;
            foreach (var item in _d.ts) {
                var u = RD.Create<RDUnit> (item);
                var isExist = false;
                for (int i = 0; i < unitList.Count; i++) {
                    var unit = unitList[i];
                    // Payload entries carry their id in field i; the first match is replaced and
                    // the search stops.
                    if (unit.id == item.i) {
                        isExist = true;
                        unitList[i] = u;
                        break;
                    }
                }
                if (!isExist) unitList.Add (u);
            }
            UtilG.Log ("加载完毕");
        }
    }

    public class DNetPvpPet : DNet {
        public List<DNetUnit> ts;
    }
}
