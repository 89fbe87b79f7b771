using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDGuildApply : RD
    {
        public RDGuildApply()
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
            public int m;          // 职位 1会长 8副会长 9精英
            public int s;           // 在线状态 0：离线，1：在线
            public int score;       // 个人公会经验
            public int rank;        // 玩家排名
            public string d;          // bind_facebook 非空时表示绑定，供客户端做分享入口用
        }
    }

    // 公会审核申请
    public class DNetGuildApply : DNet
    {
        public int num;
        public List<RDGuildApply.Ts> ts;
    }
}
