/*
 * Tower record deriving from RD; its CombineNet returns early on a null payload.
 */
using Mono.Data.Sqlite;


namespace com.rg.VeldeTor {
public class RDTower : RD {
    public RDTower() 
    {

    }

    public override void CombineNet(DNet _data) {
        if (_data == null) {
            return;
        }
        DNetOnline data = (DNetOnline)_data;
    }
}
}
