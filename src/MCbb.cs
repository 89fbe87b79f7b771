/*
 * Holds ms and fs stat percentages that Dt.AddUnitCbb applies.
 */
namespace com.rg.VeldeTor
{
	public class MCbb
	{
		public MCbb.Ts ms;
		public MCbb.Ts fs;

		public class Ts
		{
			public int atk;
			public int def;
			public int hp;
		}

	}
}
