/*
 * Describes two sale activities, paycnt and costcnt. Each one is an STs holding a type, begin and
 * end time strings, a count and a list of PTs entries. RDSaleact.CombineNet copies both references
 * from DNetSaleact. DNetDailypay is a separate payload shape with its own time range and list of
 * Ts entries.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor {

    public class RDSaleact : RD {

        public class Ts {
            public STs paycnt;
            public STs costcnt;
        }

        public class STs {
            public int type;
            public string btime;
            public string etime;
            public int cnt;
            public List<PTs> ps;
        }

        public class PTs {
            public int i;
            public int n;
            public int f;
            public string info;
        }

        public STs paycnt;
        public STs costcnt;

        public override void CombineNet (DNet _data) {
            if (_data == null) return;
            var d = (DNetSaleact) _data;
            // References are assigned rather than copied, so this object and the payload share the
            // same STs instances and their ps lists.
            paycnt = d.paycnt;
            costcnt = d.costcnt;
        }
    }

    // DNet ------------------------------ 
    public class DNetSaleact : DNet {
        public RDSaleact.STs paycnt;
        public RDSaleact.STs costcnt;
    }

    /// <summary>
    /// Payload shape only; nothing shown here reads it.
    /// </summary>
    public class DNetDailypay : DNet {
        public class Ts {
            public int d;
            public int m;
            public int f;
            public string c;
        }
        public string btime;
        public string etime;
        public List<Ts> ts;
    }
}
