namespace com.rg.VeldeTor
{
	// 公会战说明一条 (config_gf_help, DB)
	public class RDGFHelpItem
	{
		public int id;
		public string name;
		public string desc;
	}
}
