using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 技能事件: 一条 RDSkillEvent 在某个技能上的实例, 负责选目标; 数值来自 factor 字段
	// factor 字段为按技能等级排列的数值 ("10,20,30"), 只有一个数时各等级通用
	public class SkillEvent
	{
		public Skill skill;
		public RDSkillEvent rdSkillEvent;
		public SkillEvent linkedParentSkillEvent;
		public float value;
		public float timeTotal;
		public float enterProbabilityRate = 100f;
		private Unit mUnit;

		public Unit unit
		{
			get { return mUnit != null ? mUnit : (skill != null ? skill.unit : null); }
			set { mUnit = value; }
		}

		public static SkillEvent Create(Skill _skill, RDSkillEvent _rdSkillEvent)
		{
			SkillEvent tEvent = new SkillEvent { skill = _skill, rdSkillEvent = _rdSkillEvent };
			int tLv = (_skill != null && _skill.rdSkill != null) ? _skill.rdSkill.lv : 1;
			if (_rdSkillEvent != null) {
				tEvent.value = GetFactor(_rdSkillEvent.factorEnterValue, tLv, 0f);
				tEvent.timeTotal = GetFactor(_rdSkillEvent.factorTime, tLv, 0f);
				tEvent.enterProbabilityRate = GetFactor(_rdSkillEvent.factorEnterProbability, tLv, 100f);
			}
			return tEvent;
		}

		public static float GetFactor(string _factor, int _lv, float _default)
		{
			if (string.IsNullOrEmpty(_factor)) {
				return _default;
			}
			string[] tArr = _factor.Split(new char[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
			if (tArr.Length == 0) {
				return _default;
			}
			int tIdx = Mathf.Min(tArr.Length - 1, Mathf.Max(0, _lv - 1));
			float tValue;
			return float.TryParse(tArr[tIdx], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tValue) ? tValue : _default;
		}

		public List<Unit> GetTargetList(bool _all = false)
		{
			List<Unit> tResult = new List<Unit>();
			Unit tCaster = unit;
			if (tCaster == null || tCaster.policyCenter == null || rdSkillEvent == null) {
				return tResult;
			}
			RDSkillEvent.TargetSelectCondition tCond = rdSkillEvent.targetSelectCondition;
			bool tSameCamp = rdSkillEvent.targetIsSameElement;
			PolicyCenter tCenter = tSameCamp ? tCaster.policyCenter : tCaster.policyCenter.opponentPolicyCenter;
			List<Unit> tPool = new List<Unit>();
			if (tCenter != null) {
				foreach (Unit tItem in tCenter.unitList) {
					if (tItem != null && tItem.aUnit.ChkAlive()) {
						tPool.Add(tItem);
					}
				}
			}
			if (tPool.Count == 0) {
				return tResult;
			}
			Unit tTarget = (tCaster.target != null && tPool.Contains(tCaster.target.unit)) ? tCaster.target.unit : null;
			if (tTarget == null && !tSameCamp) {
				tTarget = tCaster.policyCenter.GetUnitByNearest(tCaster);
			}
			Skill.Sub tSub = skill != null ? skill.sub : null;
			SkillEvent tParent = linkedParentSkillEvent != null ? linkedParentSkillEvent : (tSub != null && tSub.mainEvent != this ? tSub.mainEvent : null);
			int tCnt = rdSkillEvent.targetCnt;
			switch (tCond) {
				case RDSkillEvent.TargetSelectCondition.Commmon:
				case RDSkillEvent.TargetSelectCondition.Target:
				case RDSkillEvent.TargetSelectCondition.MeAttack:
				if (linkedParentSkillEvent != null) {
					return linkedParentSkillEvent.GetTargetList(_all);
				}
				if (tSameCamp) {
					tResult.Add(tPool.Contains(tCaster) ? tCaster : tPool[0]);
				} else if (tTarget != null) {
					tResult.Add(tTarget);
				}
				return tResult;
				case RDSkillEvent.TargetSelectCondition.InheritPrevSingleTarget:
				case RDSkillEvent.TargetSelectCondition.SameWithMainEvent:
				if (tParent != null) {
					foreach (Unit tItem in tParent.GetTargetList(_all)) {
						if (tPool.Contains(tItem)) {
							tResult.Add(tItem);
						}
					}
				} else if (tTarget != null) {
					tResult.Add(tTarget);
				}
				return tResult;
				case RDSkillEvent.TargetSelectCondition.AttackMe:
				foreach (Unit tItem in tCaster.beenAttackedList) {
					if (tPool.Contains(tItem)) {
						tResult.Add(tItem);
					}
				}
				if (tResult.Count == 0 && tTarget != null) {
					tResult.Add(tTarget);
				}
				break;
				case RDSkillEvent.TargetSelectCondition.DistMax:
				case RDSkillEvent.TargetSelectCondition.DistMin:
				tPool.Sort((a, b) => Vector3.SqrMagnitude(a.tf.position - tCaster.tf.position).CompareTo(Vector3.SqrMagnitude(b.tf.position - tCaster.tf.position)));
				if (tCond == RDSkillEvent.TargetSelectCondition.DistMax) {
					tPool.Reverse();
				}
				tResult.AddRange(tPool);
				break;
				case RDSkillEvent.TargetSelectCondition.HpMax:
				case RDSkillEvent.TargetSelectCondition.HpMin:
				case RDSkillEvent.TargetSelectCondition.AllButHpMax:
				tPool.Sort((a, b) => (a.dUnit.hpLeft / Mathf.Max(1f, a.dUnit.hpBase)).CompareTo(b.dUnit.hpLeft / Mathf.Max(1f, b.dUnit.hpBase)));
				if (tCond != RDSkillEvent.TargetSelectCondition.HpMin) {
					tPool.Reverse();
				}
				if (tCond == RDSkillEvent.TargetSelectCondition.AllButHpMax) {
					tPool.RemoveAt(0);
					tCnt = 0;
				}
				tResult.AddRange(tPool);
				break;
				case RDSkillEvent.TargetSelectCondition.Random:
				case RDSkillEvent.TargetSelectCondition.CompletelyRandom:
				while (tPool.Count > 0) {
					int tIdx = UnityEngine.Random.Range(0, tPool.Count);
					tResult.Add(tPool[tIdx]);
					tPool.RemoveAt(tIdx);
				}
				break;
				case RDSkillEvent.TargetSelectCondition.ParterOfTarget:
				foreach (Unit tItem in tPool) {
					if (tItem != tTarget) {
						tResult.Add(tItem);
					}
				}
				break;
				case RDSkillEvent.TargetSelectCondition.SameElement:
				foreach (Unit tItem in tPool) {
					if (tItem.dUnit.rdunit.element == tCaster.dUnit.rdunit.element) {
						tResult.Add(tItem);
					}
				}
				break;
				default:
				tResult.AddRange(tPool);
				tCnt = 0;
				break;
			}
			if (tCnt > 0 && tResult.Count > tCnt) {
				tResult.RemoveRange(tCnt, tResult.Count - tCnt);
			}
			return tResult;
		}
	}
}
