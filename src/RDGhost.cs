using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	public class RDGhost : RD
	{
		public RDGhost ()
		{
		}

		public override void CombineNet(DNet _data){
			if(_data == null){
				return;	
			}
		}

        /// <summary>
        /// PT兑换的对象
        /// </summary>
        public class ExchangeAward
        {
            public int presentid;// 奖励ID（对应config_ghost_present.id）
            public string name;  // 奖励名字
            public int PT;       // 自己当前的PT值
                                 // 奖励物品
            public int type;     // 物品类型
            public int pid;      // 物品ID（碎片的ID）
            public int star;     // 物品星级
            public int num;      // 物品数量
            public int per;      // 碎片所需的PT数
        }
	}

    public class DNetGhost : DNet
    {
        public int stime;   // ghost_task.start的unix时间戳
        public int etime;   // ghost_task.end的unix时间戳
        public int dtime;   // 伙伴死亡的次数
        public int gattr;   // 伙伴本源
        public int cid3;    // 伙伴CID
        public int cid4;    // 伙伴CID
        public int cid5;    // 伙伴CID
        public int tPT;     // 用于兑换的PT
        public int sPT;     // 历史最高的杀戮PT（sum ghostHurt.cnt）
        public int ph;      // 派驻医院ID（对应hospital.id）
        public int ri;      // 派驻研究所ID（对应lab.id）
        public int ranking; // 杀戮PT的排名
        // PT兑换的列表
        public System.Collections.Generic.List<RDGhost.ExchangeAward> ts;
    }
}
