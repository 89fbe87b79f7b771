/*
 * Holds guild war state. RDGuildWar itself carries no data and its CombineNet does nothing, while
 * the nested DNetGuildWar payload keeps timers, scores and a list of player map entries.
 * GetGuideWarMapItemInfo looks up a player in that list by user id.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDGuildWar : RD
    {
        public RDGuildWar()
        {
        }

        public override void CombineNet(DNet _data)
        {

        }

        public class DNetGuildWar : DNet
        {
            public int applytime;// 报名时间，已过时
            public int isapply; // 是否已报名 1：已报名 0：未报名

            public int wtime;// 距离战斗还剩多少秒
            public string deadids;// 当前敌对阵营被杀死user_fb|user_fb2..这里是已经亡者的uid拼接字符 客户端要对比

            public int bid;// 我方阵营会长id
            public string bname;// 我方阵营会长名字
            public int bgscore;// 我方阵营分数
            public int blom;// 0,1代表已发起公会战 为0则为开始跑数据，为1 联盟已开始
            public int blo;// 零点时间
            public int blot;// 联盟开始时间点

            public string gpknum;// 个人pk次数
            public int gpktime;//个人开始pk时间
            public string pknum;// 联盟pk次数
            public int uscore;// 个人分数

            public List<DNetGuildWarMapItem> ts;
            public int rank; // 个人排名(不足5个人为0)

            /// <summary>
            /// Scans linearly and returns the first ts entry whose u equals _fid. It returns null
            /// when ts is null or empty or nothing matches. _fid must not be null once ts has
            /// entries, since Equals is called on it.
            /// </summary>
            public RDGuildWar.DNetGuildWar.DNetGuildWarMapItem GetGuideWarMapItemInfo(string _fid)
            {
                RDGuildWar.DNetGuildWar.DNetGuildWarMapItem mapInfo = null;
                if (ts != null && ts.Count != 0)
                {
                    for (int i = 0; i < ts.Count; i++)
                    {
                        // string.Equals compares ordinally and is case-sensitive, so ids must
                        // match exactly.
                        if (_fid.Equals(ts[i].u))
                        {
                            mapInfo = ts[i];
                            break;
                        }
                    }
                }
                return mapInfo;
            }

            public class DNetGuildWarMapItem
            {
                public string u; // 用户ID
                public string n; // 昵称
                public int i;    // 头像ID
                public int l;    // 玩家头像

                public int flag; // 标记是否是自己(0:不是自己; 1:自己)

                public int m; //我方会长公会职位
                public int s; // 公会状态

                public int ublom; // 玩家pk状态的时间，未对战则为0
                public int ublo; // 玩家pk对战的时间
            }
        }
    }
}
