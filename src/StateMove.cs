using UnityEngine;

namespace com.rg.VeldeTor
{
	// 移动状态: 按单位移动速度走向目标点, 到达后回调并回到待机
	public class StateMove : StateMachine.State
	{
		public enum MoveKindEnum
		{
			MoveTowardPos,
		}

		public class Move
		{
			public Unit unit;
			public MoveKindEnum kind;
			public Vector3 targetPos;
			public MDele.MCallbackParams callback;

			public static Move Create(Unit _unit, MoveKindEnum _kind, Vector3 _pos, MDele.MCallbackParams _callback)
			{
				return new Move { unit = _unit, kind = _kind, targetPos = _pos, callback = _callback };
			}
		}

		public Move move;

		public static StateMove Create(Move _move)
		{
			return new StateMove { move = _move, unit = _move.unit, stateEnum = StateEnum.STA_MOVE };
		}

		public override void Enter()
		{
			unit.mUnit.PlayAnim(Cf.Anim.RUN);
		}

		public override void Update(float _deltaTime)
		{
			if (unit.dUnit.beenFrozenPoint > 0 || unit.dUnit.beenVertigoPoint > 0) {
				return;
			}
			Vector3 tPos = unit.tf.position;
			Vector3 tDest = move.targetPos;
			tDest.y = tPos.y;
			float tSpeed = Mathf.Max(1f, unit.dUnit.rdunit.moveSpeed);
			Vector3 tNext = Vector3.MoveTowards(tPos, tDest, tSpeed * _deltaTime);
			if (Vector3.SqrMagnitude(tDest - tPos) > 0.0001f) {
				unit.tf.LookAt(tDest);
			}
			unit.mUnit.SetPosition(tNext);
			// 目标也在走近时, 够得着就停下, 以免双方擦身而过
			Unit tTarget = unit.target != null ? unit.target.unit : null;
			bool tInReach = unit.aUnit.ChkTarget(tTarget) && UnitBox.GetNeedMoveDist(unit, tTarget) == 0;
			if (tInReach || Vector3.Distance(tNext, tDest) < 0.01f) {
				unit.stateMachine.ChangeState(StateEnum.STA_IDLE);
			}
		}

		// 到达或被打断 (眩晕, 死亡, 停止命令) 都回调一次, 以免技能一直停在校正中
		public override void Leave()
		{
			unit.mUnit.PlayAnim(Cf.Anim.ATTACK_IDLE);
			MDele.MCallbackParams tCallback = move.callback;
			move.callback = null;
			if (tCallback != null) {
				tCallback(move);
			}
		}
	}
}
