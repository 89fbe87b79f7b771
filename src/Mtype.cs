namespace netAccount
{
	// 奖励种类 (RDMail.Award.flag)
	public class award
	{
		public enum Mtype
		{
			Luck = 1,
			Zhanbi = 2,
			MythBox = 3,
			HpSave = 4,
			Gold = 5,
			Jinbi = 6,
			Unit = 7,
			Item = 8,
			Rune = 9,
			Star = 10,
			VIP = 11,
		}
	}
}
