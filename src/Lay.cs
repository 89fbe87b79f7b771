namespace com.rg.VeldeTor
{
	// Depth bases of the UI layers (added to a parent's depth).
	public class Lay
	{
		public const int Uiwindow = 0;
	}
}
