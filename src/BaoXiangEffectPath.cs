namespace com.rg.VeldeTor
{
	// The treasure box textures (closed and open) of the shop screen.
	public class BaoXiangEffectPath
	{
		public const string baoxiangClose = "rune_box_50001_close";
		public const string baoxiangCloseAtlasPath = "externalNGUI/Textures/" + baoxiangClose;
		public const string baoxiangOpen = "rune_box_50001_open";
		public const string baoxiangOpenAtlasPath = "externalNGUI/Textures/" + baoxiangOpen;
	}
}
