/*
 * RDScroll mirrors DNetScroll: CombineNet copies e and the ts and cs list references from the
 * payload, so both objects share the same lists. The nested Ts and As classes are the entry shapes
 * that both types use.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor {

    public class RDScroll : RD {
        public class Ts {
            public int i;
            public int t;
            public string u;
            public string n;
            public int l;
            public int m;
            public string c;
            public int leader;
            public int lstar;
            public int wake;
            public int chg;
            public int mystar;
            public string e;
        }
        public class As {
            public int i;
            public string t;
            public string c;
        }

        public int e;
        public List<Ts> ts;
        public List<As> cs;

        public override void CombineNet (DNet _data) {
            if (_data == null) return;
            var d = (DNetScroll) _data;
            e = d.e;
            // Assigning the lists shares them with the payload, and a null payload list leaves the
            // field null.
            ts = d.ts;
            cs = d.cs;
        }
    }

    public class DNetScroll : DNet {
        public int e;
        public List<RDScroll.Ts> ts;
        public List<RDScroll.As> cs;
    }
}
