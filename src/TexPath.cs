namespace com.rg.VeldeTor
{
	// Texture paths named by the shop screen.
	public class TexPath
	{
		public const string panelTexturePath = "externalNGUI/Textures/panel_33";
	}
}
