namespace com.rg.VeldeTor
{
	// 服务端精华 {id, num}
	public class DNetEssence : DNet
	{
		public int id;
		public int num;
	}
}
