/*
 * Defines guild data types: RDGuild, with a nested per-member row type Ts, and DNetGuild, a
 * network payload of guild fields plus a list of those rows. RDGuild.CombineNet returns early on
 * null and copies nothing.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDGuild : RD
    {
        public RDGuild()
        {
        }

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
                return;
        }

        /// <summary>
        /// 每个玩家
        /// </summary>
        public class Ts
        {
            public string u;        // 用户标识
            public string n;        // 昵称
            public int i;			// 头像ID
            public int l;			// 当前等级
            public int m;          // 职位 1 8 9
            public int s;           // 在线状态 0：离线，1：在线
            public int score;       // 个人公会经验
            public int rank;        // 玩家排名
            public string d;          // bind_facebook 非空时表示绑定，供客户端做分享入口用
        }
    }

    // 公会信息
    public class DNetGuild : DNet
    {
        public int gi;
        public string gn;
        public string gd;
        public string gnotice;
        public int hc;
        public int tc;
        public string pn;
        public int plv;
        public int gscore;
        public int glvl;

        /// <summary>
        /// The member list holds one RDGuild.Ts per player.
        /// </summary>
        public List<RDGuild.Ts> ts;
    }
}
