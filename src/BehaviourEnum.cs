namespace com.rg.VeldeTor
{
	// 场景引导镜头的行为
	public enum BehaviourEnum
	{
		MoveToward,
		MoveDirection,
		RotatePoint,
		AroundLocal,
		MoveUp,
	}
}
