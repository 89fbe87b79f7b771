using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 单位消息: Create 生成, Send 立即或延时派发给单位的状态机和 AUnit
	public class MessageMgr : MonoBehaviour
	{
		public class Message
		{
			public MessageMgr mgr;
			public MessageEnum messageEnum;
			public float delay;
			public object param;

			public void Send()
			{
				if (delay <= 0f) {
					mgr.Dispatch(this);
				} else {
					mgr.mDelayedList.Add(this);
				}
			}
		}

		private Unit mUnit;
		private List<Message> mDelayedList = new List<Message>();

		public void Init()
		{
			mUnit = GetComponent<Unit>();
			mDelayedList.Clear();
		}

		public Message Create(MessageEnum _enum, float _delay = 0f, object _param = null)
		{
			return new Message { mgr = this, messageEnum = _enum, delay = _delay, param = _param };
		}

		void Update()
		{
			for (int i = 0; i < mDelayedList.Count; i++) {
				Message tMsg = mDelayedList[i];
				tMsg.delay -= Time.deltaTime;
				if (tMsg.delay <= 0f) {
					mDelayedList.RemoveAt(i);
					i--;
					Dispatch(tMsg);
				}
			}
		}

		private void Dispatch(Message _msg)
		{
			if (mUnit == null || mUnit.stateMachine == null) {
				return;
			}
			if (_msg.messageEnum == MessageEnum.Death) {
				mUnit.aUnit.OnDeath();
				return;
			}
			if (!mUnit.aUnit.ChkAlive()) {
				return;
			}
			StateMachine tSM = mUnit.stateMachine;
			switch (_msg.messageEnum) {
				case MessageEnum.Dizz:
				tSM.ChangeState(StateEnum.STA_DIZZ);
				mUnit.mUnit.PlayAnim(Cf.Anim.DIZZ);
				break;
				case MessageEnum.UnDizz:
				if (tSM.currentState.stateEnum == StateEnum.STA_DIZZ) {
					tSM.ChangeState(StateEnum.STA_IDLE);
					mUnit.mUnit.PlayAnim(Cf.Anim.ATTACK_IDLE);
				}
				break;
				case MessageEnum.MoveTowardPos:
				StateMove.Move tMove = _msg.param as StateMove.Move;
				if (tMove != null) {
					tSM.ChangeState(StateMove.Create(tMove));
				}
				break;
			}
		}
	}
}
