/*
 * Guild shop types: RDGuildShop's CombineNet copies nothing, its nested Ts describes one shop
 * entry, and DNetGuildShop carries a value f and two lists of those entries, ts and gs.
 */
using System.Collections.Generic;

// 公会商店

namespace com.rg.VeldeTor
{
    public class RDGuildShop : RD
    {
        public RDGuildShop()
        {
        }

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
                return;
        }

        /// <summary>
        /// 商店
        /// </summary>
        public class Ts
        {
            public int id;			// 商品id号
            public int kind;		// 类型  1：物品 2：伙伴 3：礼包 4：宝石城礼包
            public int iid;			// iid 类型
            public int num;         // 数量
            public int price;		// 货币(公会经验或会员币)
            public int buymax;		// 个人限购数量
            public int leftcnt;		// 剩余数量
            public int cdday;		// 冷却时间
            public int btime;		// 买到的时间
            public int lvl;			// 公会等级

            // 仙境宝库
            public string gain;
            public string nowgain;
            public int nowlvl;
            public int maxlvl;
        }
    }

    public class DNetGuildShop : DNet
    {
        public int f;
        public List<RDGuildShop.Ts> ts;
        public List<RDGuildShop.Ts> gs;
    }
}
