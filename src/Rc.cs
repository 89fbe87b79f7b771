namespace com.rg.VeldeTor
{
	// Font paths named by the limited-time activity screen.
	public class Rc
	{
		public const string num = "NGUI/Font/num";
	}
}
