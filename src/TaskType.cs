namespace com.rg.VeldeTor
{
	// 任务种类 (config_task.kind, 领取时 key=k+种类)
	public enum TaskType
	{
		DayTask = 1,
		Challenge = 2,
		Achievement = 3,
	}
}
