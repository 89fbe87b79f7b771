/*
 * Extends DNet with three integer payment fields: gold, month and sVip.
 */
namespace com.rg.VeldeTor
{
    public class DNetPayInfo : DNet
    {
        public int  gold;
        public int month;
        public int sVip ;
    }
}
