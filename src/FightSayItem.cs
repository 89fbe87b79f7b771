/*
 * Plain holder for one kind's name, three skill lines and three death lines.
 */
namespace com.rg.VeldeTor
{
	public class FightSayItem
	{
		public int kindId;

		public string name;

		public string skillSay1;

		public string skillSay2;

		public string skillSay3;

		public string deathSay1;

		public string deathSay2;

		public string deathSay3;
	}
}
