namespace com.rg.VeldeTor
{
	/// <summary>Font paths named by the shop screen.</summary>
	public class FontPath
	{
		public const string num = "NGUI/Font/num";
	}
}
