/*
 * Plain holder for one config_url row, filled by RDUrl.InitAll.
 */
namespace com.rg.VeldeTor
{
	public class RDUrlItem
	{
		public int id;

		public int type;

		public string name;

		public string icon;

		public string url;
	}
}
