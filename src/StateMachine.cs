using UnityEngine;

namespace com.rg.VeldeTor
{
	// 单位状态机: 当前状态每帧更新, 切换时先 Leave 再 Enter
	public class StateMachine : MonoBehaviour
	{
		// 状态基类, 无行为的状态 (待机, 眩晕, 死亡) 直接用它
		public class State
		{
			public StateEnum stateEnum;
			public Unit unit;

			public static State Create(Unit _unit, StateEnum _enum)
			{
				return new State { unit = _unit, stateEnum = _enum };
			}
			public virtual void Enter() { }
			public virtual void Update(float _deltaTime) { }
			public virtual void Leave() { }
		}

		public State currentState;
		private Unit mUnit;

		void Awake()
		{
			mUnit = GetComponent<Unit>();
			currentState = State.Create(mUnit, StateEnum.STA_IDLE);
		}

		public void ChangeState(State _state)
		{
			if (currentState.stateEnum == StateEnum.STA_DEATH) {
				return;
			}
			currentState.Leave();
			currentState = _state;
			currentState.Enter();
		}

		public void ChangeState(StateEnum _enum)
		{
			ChangeState(State.Create(mUnit, _enum));
		}

		void Update()
		{
			currentState.Update(Time.deltaTime);
		}
	}
}
