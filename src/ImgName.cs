namespace com.rg.VeldeTor
{
	// Sprite names (in AtlasPath.baseAtlasPath) named by the shop screen.
	public class ImgName
	{
		public const string close_btn = "close_btn";
		public const string lock_1 = "lock_1";
		public const string panel_bg_6 = "panel_bg_6";
		public const string panel_name_bg = "panel_name_bg";
		public const string status_bg = "status_bg";
	}
}
