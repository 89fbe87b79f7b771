/*
 * Turns a DNetGuildpkres battle report into an RDGuildpkres: CombineNet copies win and appends the
 * payload's non-null Ts rows to its own ts list.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    // 战报
    public class RDGuildpkres : RD
    {
        public int win;

        /// <summary>
        /// CombineNet never clears this list, so each call adds to the rows already held.
        /// </summary>
        public List<DNetGuildpkres.Ts> ts = new List<DNetGuildpkres.Ts>();

        public RDGuildpkres()
        {
        }

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
                return;

            DNetGuildpkres dao_Com = (DNetGuildpkres)_data;
            win = dao_Com.win;
            if (dao_Com.ts == null)
                return;
            foreach (DNetGuildpkres.Ts cur in dao_Com.ts)
            {
                // Rows are added by reference, so they are the same objects as the ones in the
                // payload.
                if (cur != null)
                    ts.Add(cur);
            }
        }
    }

    public class DNetGuildpkres : DNet
    {
        public int win;
        public List<Ts> ts;

        /// <summary>
        /// 我方被杀死亡的人不返回
        /// </summary>
        public class Ts
        {
            public int i;  // 伙伴图片
            public int r;  // 对战结果，1：胜利，0：失败
            public int s;  // 当前防守对应的公会人员积分
            public int w;  // 当前人员胜负积分
        }
    }
}
