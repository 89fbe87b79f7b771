/*
 * Plain record for one config_tech row, filled column by column in RDTech.GetById. It holds names
 * and intro texts, a level, five per-level texts, and three pairs of cost kind and count.
 */
namespace com.rg.VeldeTor
{
    public class RDTechItem
    {
        public int id;
        public int techid;                   //科技数据库索引
        public string techname;              //科技技能名称
        public string techintro;             //科技介绍1
        public string techintro2;           //科技介绍2
        public int techlv;                  //科技等级1-5
        public string techlv1text;           //1级科技相关属性及所得属性
        public string techlv2text;
        public string techlv3text;
        public string techlv4text;
        public string techlv5text;
        public string techcost1;             //花费天赋元素种类
        public int techcost1cnt;            //1级花费天赋元素种类数量
        public string techcost2;             //花费天赋元素种类
        public int techcost2cnt;            //1级花费天赋元素种类数量
        public string techcost3;             //花费天赋元素种类
        public int techcost3cnt;            //1级花费天赋元素种类数量
    }
}
