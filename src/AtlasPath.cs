namespace com.rg.VeldeTor
{
	// Atlas paths named by the shop screen.
	public class AtlasPath
	{
		public const string baseAtlasPath = "externalNGUI/Atlas/Base/Base";
		public const string TextRF = "externalNGUI/Atlas/Text/Text";
	}
}
