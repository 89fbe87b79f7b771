/*
 * Guild search types. RDGuildSearch holds no data and its CombineNet does nothing beyond a null
 * check. Its nested Ts describes one guild. DNetGuildSearch carries the result list plus a filler
 * list of the same row type.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDGuildSearch : RD
    {

        public RDGuildSearch()
        {
        }

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
                return;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        public class Ts
        {
            public int gi;		// 公会标识
            public string gn;    // 公会名称
            public string gd;    // 公会宣言
            public int hc;		// 成员个数

            public int tc;       // 总成员个数

            public string pn;    // 会长昵称
            public int plv;       // 会长等级
        }
    }

    // 公会搜索
    public class DNetGuildSearch : DNet
    {
        public List<RDGuildSearch.Ts> ts; // 公会列表
        public List<RDGuildSearch.Ts> ns; // 不足10个公会，随机出10个公会补充
    }
}
