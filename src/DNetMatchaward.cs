/*
 * Data payload deriving from DNet: two integers plus a list of Ts entries, each holding a string
 * and a list of three-integer Ms records.
 */
using System.Collections.Generic;
namespace com.rg.VeldeTor {
public class DNetMatchaward : DNet {
    public int p;
    public int t;
    public List < Ts > ts  ;
    public DNetMatchaward () {
    }
    public class Ts {
        public string i ;
        public List < Ms > ms  ;
    }
    public class Ms {
        public int t ;
        public int i ;
        public int n ;
    }
}
}
