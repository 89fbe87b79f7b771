namespace com.rg.VeldeTor
{
	// 扭蛋配置里的宠物
	public class PetId
	{
		public int cid;
	}
}
