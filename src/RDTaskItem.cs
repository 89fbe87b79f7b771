/*
 * Plain data record for one task. It holds config text and reward amounts read from config_task,
 * plus num and flag taken from the server in RDTask.CombineNet.
 */
namespace com.rg.VeldeTor
{
    public class RDTaskItem
    {
        public int id;
        public string name;
        public string desc;
        public int awardXp;
        public int awardVipXp;
        public int awardPower;
        public int awardSilver;
        public int awardGold;
        public int awardJJCPower;
        public int num;
        public int needNum;
        public string url;
        /// <summary>
        /// 现在最多三个
        /// </summary>
        public string awardItem;
        public int flag;

        public TaskType kind;
    }
}
