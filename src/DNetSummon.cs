using System;
using System.Collections.Generic;
namespace com.rg.VeldeTor
{
    [Serializable]
   public class DNetSummon:DNet
   {
       // 风铃草召唤时长等级int
       public int timejesu;
       // 风铃草召唤时长等级
       public string lvjesu;
       // 风铃草召唤消耗对应int
       public int numjesu;
       public int ngold;
       public int costgold;
       // 金币召唤时长等级
       public string lvgold;
       // 金币召唤消耗对应int
       public int numgold;

       // 高级召唤剩余免费次数
       public int numfrd;
       // 高级召唤每次召唤消耗金币
       public int costfrd;
       // 高级召唤计时
       public string lvfrd;

       public List<SummonBookPart> book;
       public List<SummonBookScroll> scroll;

       public List<SummonGacha> gacha;

        public DNetSummon()
       {
       }
   }

   [Serializable]
   public class SummonBookPart 
   {
       /// <summary>
       /// 召唤卡id
       /// </summary>
       public int id;
       /// <summary>
       /// 召唤卡片数量
       /// </summary>
       public int num;

       public SummonBookPart()
       { 
       }
   }

   [Serializable]
   public class SummonBookScroll : Object
   {
        /// <summary>
        /// id
        /// </summary>
        public int id;
        /// <summary>
        /// 拥有召唤卷轴数量
        /// </summary>
        public int num;
        /// <summary>
        /// 每次召唤消耗
        /// </summary>
        public int cost;
        /// <summary>
        /// 每次召唤获取卡数目
        /// </summary>
        public int count;
        #region 2015/4/20
        /// <summary>
        /// 施放卷轴等级信息
        /// </summary>
        public string lv;
        #endregion

        public SummonBookScroll()
        {
        }
    }

    [Serializable]
    /// <summary>
    /// 召唤获得的物品和名字
    /// </summary>
    public class SummonGacha
    {
        /// <summary>
        /// 召唤获得的物品
        /// </summary>
        public string name;
        /// <summary>
        /// 1为单位 2为道具 3为装备 4为武魂
        /// </summary>
        public int type;

        public SummonGacha()
        {
        }
    }

}
