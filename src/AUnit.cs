using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 单位行为: 找目标, 按技能顺序施放 (卡牌技能排在普通攻击前), 定时结算伤害, 被动技能触发, 死亡
	public class AUnit : MonoBehaviour
	{
		// 公共冷却: 任何技能放完后 (Reset) 隔一小段时间才能放下一个
		public class CdPublic
		{
			public enum StateEnum
			{
				Reset,
				Running,
				Ready,
			}

			public const float CD_TIME = 0.5f;
			private StateEnum mStateEnum = StateEnum.Ready;
			private float mLeft;

			public StateEnum stateEnum
			{
				get { return mStateEnum; }
				set {
					mStateEnum = value;
					if (value == StateEnum.Reset) {
						mLeft = CD_TIME;
						mStateEnum = StateEnum.Running;
					}
				}
			}

			public void Update(float _deltaTime)
			{
				if (mStateEnum == StateEnum.Running) {
					mLeft -= _deltaTime;
					if (mLeft <= 0f) {
						mStateEnum = StateEnum.Ready;
					}
				}
			}
		}

		public Unit unit;
		public CdPublic mCdPublic = new CdPublic();
		public MDele.MCallbackObj onDeath;
		public Atk atk;		// 正在施放的技能
		private Dictionary<Skill, UCard> mCardDic = new Dictionary<Skill, UCard>();
		private Dictionary<SkillEvent, float> mPassiveTimeDic = new Dictionary<SkillEvent, float>();
		private bool mDead;
		private bool mDeathPending;
		private int mCastDepth;

		public DUnit dUnit
		{
			get { return unit != null ? unit.dUnit : null; }
		}

		void Awake()
		{
			unit = GetComponent<Unit>();
		}

		public bool ChkAlive()
		{
			return !mDead && unit != null && unit.dUnit != null && unit.dUnit.hpLeft > 0f;
		}

		public bool ChkTarget(Unit _unit)
		{
			return _unit != null && _unit.aUnit != null && _unit.aUnit.ChkAlive();
		}

		public void ReceiveCommand(PolicyCenter.Command _command)
		{
			switch (_command.commandEnum) {
				case PolicyCenter.CommandEnum.EnterBattle:
				UpdateTarget();
				break;
				case PolicyCenter.CommandEnum.LeaveBattle:
				case PolicyCenter.CommandEnum.LeaveBattleCompletely:
				atk = null;
				StopMove();
				if (unit.mUnit != null) {
					unit.mUnit.SetTarget(null);
				}
				break;
				case PolicyCenter.CommandEnum.StopMove:
				StopMove();
				break;
			}
		}

		private void StopMove()
		{
			if (unit.stateMachine != null && unit.stateMachine.currentState.stateEnum == StateEnum.STA_MOVE) {
				unit.stateMachine.ChangeState(StateEnum.STA_IDLE);
			}
		}

		// 卡牌打出后把技能排进施放队列
		public void AddCardSkill(UCard _card)
		{
			mCardDic[_card.dSkill] = _card;
			_card.dSkill.canUseTimes = Mathf.Max(1, _card.dSkill.canUseTimes);
			dUnit.CopySkillFromLibToUse(_card.dSkill);
		}

		void Update()
		{
			if (unit == null || unit.stateMachine == null) {
				return;
			}
			if (mDeathPending) {
				mDeathPending = false;
				ProcessDeath();
			}
			float tDelta = Time.deltaTime;
			dUnit.Update(tDelta);	// 死后也走一次, 让身上的定时效果失效
			if (!ChkAlive()) {
				return;
			}
			mCdPublic.Update(tDelta);
			List<Skill> tSkills = dUnit.skillList;
			for (int i = 0; i < tSkills.Count; i++) {
				Skill tSkill = tSkills[i];
				if (tSkill.stateEnum == Skill.StateEnum.CD) {
					tSkill.remindingCd -= tDelta;
					if (tSkill.remindingCd <= 0f) {
						tSkill.stateEnum = Skill.StateEnum.Reset;
					}
				}
			}
			if (atk != null || unit.policyCenter == null || unit.policyCenter.teamState != PolicyCenter.TeamState.InBattle) {
				return;
			}
			if (unit.stateMachine.currentState.stateEnum != StateEnum.STA_IDLE || dUnit.beenFrozenPoint > 0 || dUnit.beenVertigoPoint > 0) {
				return;
			}
			UpdateTarget();
			if (unit.target == null || mCdPublic.stateEnum != CdPublic.StateEnum.Ready) {
				return;
			}
			for (int i = 0; i < tSkills.Count; i++) {
				Skill tSkill = tSkills[i];
				if (tSkill.stateEnum == Skill.StateEnum.CD || tSkill.canUseTimes <= 0) {
					continue;
				}
				if (tSkill.CheckCanCast() == Skill.CastCheckResult.Yes) {
					Cast(tSkill);
					break;
				}
				if (tSkill.stateEnum == Skill.StateEnum.Adjusting || unit.stateMachine.currentState.stateEnum == StateEnum.STA_MOVE) {
					break;
				}
			}
		}

		private void UpdateTarget()
		{
			if (unit.target != null && ChkTarget(unit.target.unit)) {
				unit.target.Update();
				return;
			}
			unit.mUnit.SetTarget(unit.policyCenter.GetUnitByNearest(unit));
		}

		#region 施放
		private void Cast(Skill _skill)
		{
			Atk tAtk = Atk.Create(unit, _skill);
			atk = tAtk;
			_skill.stateEnum = Skill.StateEnum.Locked;
			RDSkill tRD = _skill.rdSkill;
			float tLen = (_skill.rdUnitAnim != null && _skill.rdUnitAnim.length > 0f) ? _skill.rdUnitAnim.length : 1f;
			float tTotal = Mathf.Max(0.2f, tLen / Mathf.Max(0.1f, tAtk.animSpeed));
			tAtk.estimateTime = tTotal;
			if (tRD.kind == RDSkill.Kind.Initiative) {
				unit.policyCenter.policyCard.UpdateLockedBySameUnit(unit, tAtk);	// 放卡牌技能时同主人的其它卡暂不可用
			}
			if (_skill.rdUnitAnim != null) {
				unit.mUnit.PlayAnim(Cf.Anim.ATTACK, _skill.rdUnitAnim.name, tLen / tTotal);
			} else {
				unit.mUnit.PlayAnim(Cf.Anim.ATTACK, tLen / tTotal);
			}
			if (tRD.effectCaster != null) {
				Util3D.PlayParticleEffectRg(unit.tf, "internal" + tRD.effectCaster.path, Vector3.zero, tTotal);
			}
			if (tRD.soundCaster != null && Sound.instance != null) {
				Sound.instance.Play("internalSound/" + tRD.soundCaster.path);
			}
			foreach (Atk.Round tRound in tAtk.subList) {
				unit.mUnit.RegisterDelay(tRound.timeRate * tTotal, tAtk.effectedByPause, delegate (object[] _params) {
					ProcessRound(tAtk, (Atk.Round)_params[0]);
				}, tRound);
			}
			unit.mUnit.RegisterDelay(tTotal, tAtk.effectedByPause, delegate (object[] _params) {
				FinishCast(tAtk);
			});
		}

		private void ProcessRound(Atk _atk, Atk.Round _round)
		{
			if (atk != _atk || !ChkAlive()) {
				return;
			}
			RDSkill tRD = _atk.skill.rdSkill;
			foreach (KeyValuePair<Unit, Atk.Round.Result> tItem in _round.resultDic) {
				Atk.Round.Result tResult = tItem.Value;
				if (!ChkTarget(tItem.Key)) {
					continue;
				}
				if (tRD.effectBarrage != null) {
					GameObject tGo = new GameObject("Barrage");
					tGo.transform.parent = unit.tf.parent;
					tGo.transform.position = unit.mUnit.GetPositionByBlindingPos(tRD.effectBarrageBlindPoint);
					Util3D.PlayParticleEffectRg(tGo.transform, "internal" + tRD.effectBarrage.path, Vector3.zero);
					ESkillPath tPath = ESkillPath.Create(tGo, unit, tItem.Key, tRD.effectBarrageMoveSpd, _atk.effectedByPause, delegate (object _obj) {
						HitResult(tResult);
						Destroy(tGo);
					});
					tPath.beenAttackedInfo = tResult;
				} else {
					HitResult(tResult);
				}
			}
		}

		private void HitResult(Atk.Round.Result _result)
		{
			Unit tTarget = _result.target;
			if (!ChkTarget(tTarget)) {
				return;
			}
			_result.Process();
			RDSkill tRD = _result.skill.rdSkill;
			if (tRD.effectTaker != null) {
				Util3D.PlayParticleEffectRg(tTarget.tf, "internal" + tRD.effectTaker.path, Vector3.zero, 2f);
			}
			if (tRD.soundTaker != null && Sound.instance != null) {
				Sound.instance.Play("internalSound/" + tRD.soundTaker.path);
			}
			// 只在暴击时硬直, 以免被围攻的单位一直处在受击动作里放不出技能
			if (_result.isHit && _result.isCrit && !_result.isCure && tTarget.aUnit.ChkAlive() && tTarget.aUnit.atk == null
				&& tTarget.stateMachine.currentState.stateEnum == StateEnum.STA_IDLE) {
				tTarget.mUnit.PlayAnimAndAfter(Cf.Anim.BEENATTACKED, Cf.Anim.ATTACK_IDLE);
			}
		}

		private void FinishCast(Atk _atk)
		{
			if (atk != _atk) {
				return;
			}
			atk = null;
			Skill tSkill = _atk.skill;
			bool tAlive = ChkAlive();
			tSkill.ProcessWhenCastHasResult(unit, tAlive ? Skill.CastResult.Success : Skill.CastResult.Interrupted);
			if (tSkill.rdSkill.kind == RDSkill.Kind.Initiative) {
				if (tSkill.canUseTimes <= 0 || !tAlive) {
					RecycleCard(tSkill);
				}
			} else {
				tSkill.stateEnum = Skill.StateEnum.CD;
			}
			if (tAlive) {
				unit.mUnit.PlayAnim(Cf.Anim.ATTACK_IDLE);
			}
		}

		// 卡牌技能放完: 移出施放队列, 卡牌回库, 再发牌
		private void RecycleCard(Skill _skill)
		{
			dUnit.skillList.Remove(_skill);
			UCard tCard;
			if (!mCardDic.TryGetValue(_skill, out tCard)) {
				return;
			}
			mCardDic.Remove(_skill);
			unit.mUnit.SetCachedCardCont(tCard, false);
			PolicyCardUser tUser = tCard.policyCardUser;
			if (tUser != null && tUser.cardInUseArr != null) {
				tUser.OnCardAfterUse(tCard);
				tUser.SendCardFromLib();
			}
		}
		#endregion

		#region 被动与首领技能
		public void CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid _condition, Atk.Round.Result _result = null)
		{
			if (dUnit == null || mCastDepth > 2 || (!ChkAlive() && _condition != RDSkillEvent.ConditionValid.Dead)) {
				return;
			}
			mCastDepth++;
			foreach (Skill tSkill in dUnit.passivitySkillList) {
				if (tSkill.sub == null) {
					continue;
				}
				foreach (SkillEvent tEvent in tSkill.sub.skillEventList) {
					if (tEvent.rdSkillEvent.conditionValid != _condition || !ChkCondition(tEvent, _result)) {
						continue;
					}
					float tLast;
					bool tOnce = _condition == RDSkillEvent.ConditionValid.Common || _condition == RDSkillEvent.ConditionValid.GloballyForEnemy;
					if (mPassiveTimeDic.TryGetValue(tEvent, out tLast) && (tOnce || Time.time - tLast < 1f)) {
						continue;
					}
					mPassiveTimeDic[tEvent] = Time.time;
					foreach (Unit tTarget in tEvent.GetTargetList()) {
						SkillProperty tProp = SkillProperty.Create(tEvent, tTarget);
						tProp.result = _result;
						tProp.Enter();
						if (tEvent.timeTotal == 0f) {
							tProp.Leave();
						}
					}
				}
			}
			mCastDepth--;
		}

		// factorProperty 为阈值 (血量百分比, 单位数, 能量数)
		private bool ChkCondition(SkillEvent _event, Atk.Round.Result _result)
		{
			float tLimit = SkillEvent.GetFactor(_event.rdSkillEvent.factorProperty, _event.skill.rdSkill.lv, 0f);
			if (tLimit <= 0f) {
				return true;
			}
			switch (_event.rdSkillEvent.conditionValid) {
				case RDSkillEvent.ConditionValid.HpLowerThanXXX:
				return dUnit.hpLeft * 100f / Mathf.Max(1f, dUnit.hpBase) < tLimit;
				case RDSkillEvent.ConditionValid.UnitCountLessThanXXX:
				return unit.policyCenter != null && unit.policyCenter.unitList.Count < tLimit;
				case RDSkillEvent.ConditionValid.ConsumeCampPowerMoreThanXXX:
				return _result != null && _result.consumpPowerCnt > tLimit;
			}
			return true;
		}

		public void LeftSkillPropertyOfInUsing(RDSkillEvent.ConditionDispose _condition)
		{
			if (dUnit == null) {
				return;
			}
			List<SkillProperty> tList = new List<SkillProperty>(dUnit.timedSkillPropertyList);
			foreach (SkillProperty tProp in tList) {
				if (!tProp.active || tProp.rdSkillEvent.conditionDispose != _condition) {
					continue;
				}
				if (_condition == RDSkillEvent.ConditionDispose.HpNotLessThanXXX) {
					float tLimit = SkillEvent.GetFactor(tProp.rdSkillEvent.factorLeaveValue, 1, 0f);
					if (dUnit.hpLeft * 100f / Mathf.Max(1f, dUnit.hpBase) < tLimit) {
						continue;
					}
				}
				tProp.Leave();
			}
		}
		#endregion

		#region 死亡
		public void OnDeath()
		{
			if (mDead) {
				return;
			}
			mDead = true;
			atk = null;
			unit.stateMachine.ChangeState(StateEnum.STA_DEATH);
			MUnit tMUnit = unit.mUnit;
			tMUnit.SetMoveStop();
			tMUnit.RemoveEffectWhenDead();
			tMUnit.SetTarget(null);
			unit.beenAttackedList.Clear();
			float tTime = tMUnit.PlayAnim(Cf.Anim.DEATH);
			if (dUnit.campEnum == DCamp.CampEnum.We) {
				tMUnit.SetDeathWarning(false);
			}
			if (dUnit.skillCurseDeath != null) {
				dUnit.skillCurseDeath.ProcessDeath();
			}
			mDeathPending = true;
			tMUnit.RegisterDelay(Mathf.Max(1f, tTime) + 0.5f, true, delegate (object[] _params) {
				tMUnit.SetHUDShow(false);
				tMUnit.SetCorpseEffect();
			});
		}

		// 下一帧再改队伍列表, 以免正在遍历列表的代码出错
		private void ProcessDeath()
		{
			PolicyCenter tCenter = unit.policyCenter;
			CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.Dead);
			foreach (KeyValuePair<Skill, UCard> tItem in mCardDic) {
				dUnit.skillList.Remove(tItem.Key);
				unit.mUnit.SetCachedCardCont(tItem.Value, false);
			}
			mCardDic.Clear();
			tCenter.unitList.Remove(unit);
			if (!tCenter.deathList.Contains(unit)) {
				tCenter.deathList.Add(unit);
			}
			if (tCenter.campEnum == DCamp.CampEnum.We && Dt.inst.mapOrCity == Cf.MapOrCityEnum.GuildWar) {
				Cf.weDeathUnitList.Add(dUnit.rdunit);
			}
			foreach (Unit tItem in new List<Unit>(tCenter.unitList)) {
				tItem.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.DeathByWeTeam);
				tItem.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.DeathByAnyOne);
				tItem.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.UnitCountLessThanXXX);
			}
			if (tCenter.opponentPolicyCenter != null) {
				foreach (Unit tItem in new List<Unit>(tCenter.opponentPolicyCenter.unitList)) {
					tItem.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.DeathByEnemyTeam);
					tItem.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.DeathByAnyOne);
				}
			}
			if (onDeath != null) {
				onDeath(unit);
			}
		}
		#endregion
	}
}
