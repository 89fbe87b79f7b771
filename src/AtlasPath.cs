namespace com.rg.VeldeTor
{
	/// <summary>Atlas paths named by the shop screen.</summary>
	public class AtlasPath
	{
		public const string baseAtlasPath = "externalNGUI/Atlas/Base/Base";
		public const string TextRF = "externalNGUI/Atlas/Text/Text";
	}
}
