namespace com.rg.VeldeTor
{
	/// <summary>Font paths named by the limited-time activity screen.</summary>
	public class Rc
	{
		public const string num = "NGUI/Font/num";
	}
}
