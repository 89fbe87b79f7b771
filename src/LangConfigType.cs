namespace com.rg.VeldeTor
{
	// Text groups (see Lang.Get) used for rune texts: names in group 1, words in group 2.
	public class LangConfigType
	{
		public const int R_Rune = 1;
		public const int R_Common = 2;
	}
}
