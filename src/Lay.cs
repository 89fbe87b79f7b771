namespace com.rg.VeldeTor
{
	/// <summary>Depth bases of the UI layers (added to a parent's depth).</summary>
	public class Lay
	{
		public const int Uiwindow = 0;
	}
}
