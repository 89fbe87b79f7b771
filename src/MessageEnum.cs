// 单位消息种类 (MessageMgr 发送, 全局命名空间)
public enum MessageEnum
{
	Death,
	Dizz,
	UnDizz,
	MoveTowardPos,
}
