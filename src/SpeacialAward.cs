namespace com.rg.VeldeTor
{
	// 特殊奖励弹窗种类
	public enum SpeacialAward
	{
		Map = 1,
		PVP = 2,
		Tower = 3,
		NewItem = 4,
	}
}
