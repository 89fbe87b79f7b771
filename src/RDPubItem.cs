namespace com.rg.VeldeTor
{
	// 酒馆奖池一项 (config_pub, DB)
	public class RDPubItem
	{
		public int id;
		public string name;
		public string desc;
		public string atlasName;
		public string iconName;
		public string cntStr;
	}
}
