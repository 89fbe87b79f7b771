namespace com.rg.VeldeTor
{
	// Atlas paths named by the limited-time activity screen (sprites in RdSpr).
	public class RdAtlas
	{
		public const string Base_Base = "externalNGUI/Atlas/Base/Base";
		public const string Base_Text = "externalNGUI/Atlas/Text/Text";
	}
}
