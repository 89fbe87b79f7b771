/*
 * Stores the guide string received from the network: CombineNet casts the DNet to DNetGuide and
 * copies guides, and does nothing on null.
 */
namespace com.rg.VeldeTor
{
    public class RDGuide : RD
    {
        public string guides;

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
                return;

            // Passing any other DNet type throws InvalidCastException.
            DNetGuide dao_Com = (DNetGuide)_data;
            guides = dao_Com.guides;
        }
    }

    public class DNetGuide : DNet
    {
        public string guides;
    }

    /// <summary>
    /// 新手引导
    /// </summary>
    public class GuideInfo
    {
        public int id;
        public int condition;
    }
}
