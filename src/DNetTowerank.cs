/*
 * DNet payload with integer, string, integer and string fields at top level, and a list of Ts
 * entries repeating those same four fields.
 */
using System.Collections.Generic;
namespace com.rg.VeldeTor {
public class DNetTowerank : DNet {
    public int r; 
    public string n;
    public int l;
    public string t;
    public List < Ts > ts  ;
    public DNetTowerank () {
    }
    public class Ts {
        public int r ;
        public string n;
        public int l ;
        public string t;
    }
}
}
