namespace com.rg.VeldeTor
{
	/// <summary>Text groups (see Lang.Get) named by the update screen.</summary>
	public class LangType
	{
		public const int Other = 2;
	}
}
