using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDGwardek : RD
    {
        public RDGwardek()
        {
        }

        public override void CombineNet(DNet _data)
        {

            if (_data == null)
                return;

        }

        public class gs
        {
            public int gdekimg;//进攻公会图片
            public string gdekname;//进攻公会名字
            public int gdefimg;//被进攻公会图片
            public string gdefname;//被进攻公会名字

            public List<RDGwardek.ts> ts;
        }

        public class ts
        {
            public int udefimg;//被进攻者防守阵容头像
            public int udeflvl;//被进攻者防守阵容等级
            public string udefname;//被进攻者防守阵容名字
            public int udekimg;//进攻者防守阵容头像
            public int udeklvl;//进攻者防守阵容等级
            public string udekname;//进攻者防守阵容名字
            public string dektime; //进攻时刻
            public int dekres; //对战结果,0:失败 1:成功
        }


        public class gwarrecordTS
        {
            public int limg;//公会标识名
            public string gname;//公会名
            public int d;//攻城数量
            public int f;//防守数量
            public string t;//战报时间
            public int s;//排名分数
        }

        public class gwarcontTS
        {
            public string u;//玩家ID
            public string n;//昵称
            public int i;//头像
            public int l;//等级
            public int m;//职位
            public int s;//状态
            public int uscore;//分数
            public string cont;//贡献
            public int contrank;
        }

        public class guildrankingTS
        {
            public string gid;//公会ID
            public string gname;//公会名字
            public int i;//公会图片编号
            public string s;//星级
            public int uscore;//公会积分
            public int ranking;//公会排名
        }

        public class gwarweekawdTS
        {
            public string sec;//奖励区间段
            public string awd;//奖励描述
            public int ranking;//区间排名
            public string name;//公会名字
        }
    }
}
