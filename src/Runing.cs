/*
 * RDRunning defines the record type rs with one string field c and has an empty CombineNet, while
 * DNetRunning carries two ids and two lists of rs.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor {

    public class RDRunning : RD {
        public class rs {
            public string c;
        }

        public override void CombineNet (DNet _data) {
        }
    }

    public class DNetRunning : DNet {
        public int gid;
        public List<RDRunning.rs> gs;
        public int sid;
        public List<RDRunning.rs> ss;
    }
}
