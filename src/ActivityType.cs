namespace com.rg.VeldeTor
{
	// 召唤活动种类 (服务端 summon.ts 的 type)
	public enum ActivityType
	{
		RankGacha = 1,
		FeverGacha = 2,
		StageGacha = 3,
		PlusGacha = 4,
	}
}
