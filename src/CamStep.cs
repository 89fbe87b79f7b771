namespace com.rg.VeldeTor
{
	// 场景引导镜头的步骤
	public enum CamStep
	{
		Step_1,
		Step_2,
		Step_3,
		Step_4,
		Step_5,
		Step_6,
		Step_7,
	}
}
