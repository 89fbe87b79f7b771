namespace com.rg.VeldeTor
{
	// 单位状态机的状态
	public enum StateEnum
	{
		STA_IDLE,
		STA_MOVE,
		STA_DIZZ,
		STA_DEATH,
	}
}
