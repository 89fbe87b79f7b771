namespace com.rg.VeldeTor
{
	// Font paths named by the shop screen.
	public class FontPath
	{
		public const string num = "NGUI/Font/num";
	}
}
