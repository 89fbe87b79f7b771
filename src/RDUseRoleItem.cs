namespace com.rg.VeldeTor
{
	// 用户协议一节 (config_use_rule, DB)
	public class RDUseRoleItem
	{
		public int id;
		public string name;
		public string des;
	}
}
