using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDGuildWarMember : RD
    {
        public RDGuildWarMember()
        {
        }

        public override void CombineNet(DNet _obj)
        {
        }

        public class DNetGuildWarMember : DNet
        {
            public int isapply;
            public int isbeginwar;

            public int totalnum; // 当前公会成员总人数
            public int surnum;   // 公会生存成员数
            public int tdeknum;  // 公会团防守固定次数

            public List<DNetGuildWarMemberItem> ts;
        }

        public class DNetGuildWarMemberItem
        {
            public string u;        // 用户标识
            public string n;        // 昵称
            public int i;			// 头像ID
            public int l;			// 当前等级
            public int m;           // 职位(1:会长, 6:副会, 7:精英, 8:谋士)

            public int s;           // 公会状态(0:生存, 2:死亡)

            public int score;		// 公会个人排名积分
            public int rank;		// 公会个人排名

            public int defflag;	// 防守类型 1:个人防守 2:公会防守
            public int isdek;		// 是否派遣某个防守, glove是个人防，glovetuan是团防
            public int isdefense;	// 个人防守阵容是否已设置 0未设置 1:已设置
            public int udeknum;	// 自己防守的固定次数
        }
    }
}
