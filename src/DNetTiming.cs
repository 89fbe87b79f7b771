namespace com.rg.VeldeTor
{
	// 定时奖励 (timing): rtime = 距下次领取秒数
	public class DNetTiming
	{
		public int rtime;
	}
}
