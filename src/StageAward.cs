namespace com.rg.VeldeTor
{
	// 积分扭蛋的积分奖励
	public class StageAward
	{
		public int type;
		public int iid;
		public int num;
		public int pt;
	}
}
