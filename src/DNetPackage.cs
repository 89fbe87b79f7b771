/*
 * Network record of one item reward: its name, type code, item id and quantity.
 */
namespace com.rg.VeldeTor
{
	public class DNetPackage :DNet{
		public string name;
		public int type;      // 1.宝石 2.物品 3.皮肤 
		public int iid;
		public int num;
	}
}
