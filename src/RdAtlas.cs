namespace com.rg.VeldeTor
{
	/// <summary>Atlas paths named by the limited-time activity screen (sprites in RdSpr).</summary>
	public class RdAtlas
	{
		public const string Base_Base = "externalNGUI/Atlas/Base/Base";
		public const string Base_Text = "externalNGUI/Atlas/Text/Text";
	}
}
