namespace com.rg.VeldeTor
{
	// Text groups (see Lang.Get) named by the update screen.
	public class LangType
	{
		public const int Other = 2;
	}
}
