namespace com.rg.VeldeTor
{
	// Numbers of the update screen's texts in their group (LangType.Other).
	public class L
	{
		public class K
		{
			public const int ASSET_UPDATE_TIP = 561;		// "Loading…"
			public const int ASSET_UPDATE_FIRST_TIP = 563;	// the first start takes a while
			public const int UPDATING = 564;				// "Downloading："
			public const int FIRST_OPEN = 565;				// "Loading："
			public const int MAP = 566;
			public const int CHAR = 567;
			public const int SOUND = 568;
			public const int EFFECT = 569;
			public const int OTHER = 571;
		}
	}
}
