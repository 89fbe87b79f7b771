namespace com.rg.VeldeTor
{
	/// <summary>Texture paths named by the shop screen.</summary>
	public class TexPath
	{
		public const string panelTexturePath = "externalNGUI/Textures/panel_33";
	}
}
