/*
 * DNet payload carrying a single string field, towertips.
 */
namespace com.rg.VeldeTor {
public class DNetTowertips : DNet {
    public string towertips;
    public DNetTowertips () {
    }
}
}
