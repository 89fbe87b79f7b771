namespace netAccount
{
	// 奖励种类 (RDMail.Award.flag)
	public class award
	{
		public enum Mtype
		{
			Gold = 1,
			Luck = 2,
			Star = 3,
			Jinbi = 4,
			Zhanbi = 5,
			MythBox = 6,
			Unit = 7,
			Item = 8,
			Rune = 9,
			HpSave = 10,
			VIP = 11,
		}
	}
}
