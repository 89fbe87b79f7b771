using UnityEngine;

namespace com.rg.VeldeTor
{
	// 技能效果: 一个技能事件作用在一个目标上. Enter 生效, Leave 失效 (定时或可回滚的效果会还原)
	public class SkillProperty
	{
		public enum Kind
		{
			Undefined = 0,
			Hp = 1,
			HpMax = 2,
			HpLeft = 3,
			Atk = 4,
			AtkBase = 5,
			Def = 6,
			DefBase = 7,
			AtkSpd = 8,
			Crit = 9,
			CritBase = 10,
			CritDamageRate = 11,
			Hit = 12,
			HitBase = 13,
			Dodge = 14,
			AdditionInjury = 15,
			AdditonAttackRate = 16,
			AgainstInjury = 17,
			AgainstInjuryRate = 18,
			BeenCuredRate = 19,
			VampireRate = 20,
			ResistanceBadRate = 21,
			Freeze = 22,
			Dizziness = 23,
			Buring = 24,
			Sunder = 25,
			Blinding = 26,
			Disperse = 27,
			ShareDamage = 28,
			CurseDeath = 29,
			CurseCrit = 30,
			TotalDamage = 31,
			NextCountAtk = 32,
			AdditionAtkTarget = 33,
			Frantic = 34,
		}

		public SkillEvent skillEvent;
		public RDSkillEvent rdSkillEvent;
		public Unit unit;		// 目标
		public Unit origUnit;	// 施放者
		public float value;
		public float timeTotal;	// 剩余时间, -1 为永久
		public bool active;
		public Atk.Round.Result result;
		private float mApplied;
		private float mTick;

		public static SkillProperty Create(SkillEvent _skillEvent, Unit _unit)
		{
			return new SkillProperty {
				skillEvent = _skillEvent,
				rdSkillEvent = _skillEvent.rdSkillEvent,
				unit = _unit,
				origUnit = _skillEvent.unit,
				value = _skillEvent.value,
				timeTotal = _skillEvent.timeTotal
			};
		}

		private bool timed
		{
			get { return skillEvent.timeTotal > 0f || skillEvent.timeTotal == -1f; }
		}

		private bool isStateKind
		{
			get {
				switch (rdSkillEvent.property) {
					case Kind.Freeze: case Kind.Dizziness: case Kind.Buring: case Kind.Sunder: case Kind.Blinding:
					case Kind.ShareDamage: case Kind.CurseDeath: case Kind.CurseCrit:
					return true;
				}
				return false;
			}
		}

		public void Enter()
		{
			if (active || unit == null || rdSkillEvent == null || !unit.aUnit.ChkAlive()) {
				return;
			}
			if (skillEvent.enterProbabilityRate < 100f && UnityEngine.Random.Range(0f, 100f) >= skillEvent.enterProbabilityRate) {
				return;
			}
			bool tHostile = origUnit == null || origUnit.policyCenter != unit.policyCenter;
			if (tHostile && rdSkillEvent.kindBuff == RDSkillEvent.KindBuff.Debuff
				&& (unit.dUnit.ignoreExceptionPoint > 0 || UnityEngine.Random.Range(0f, 100f) < unit.dUnit.resistanceBadRate)) {
				return;
			}
			timeTotal = skillEvent.timeTotal;
			if (timed) {
				SkillProperty tSame = unit.dUnit.GetSameTimedSkillProperty(this);
				if (tSame != null) {
					tSame.Leave();
				}
			}
			active = true;
			mApplied = GetAmount();
			Apply(true);
			if (timed) {
				unit.dUnit.AddTimedSkillProperty(this);
			}
		}

		public void Leave()
		{
			if (!active) {
				return;
			}
			active = false;
			if (timed || rdSkillEvent.rollBack || isStateKind) {
				Apply(false);
			}
		}

		public void Update(float _deltaTime, bool _dead = false)
		{
			if (!active) {
				return;
			}
			if (_dead) {
				Leave();
				return;
			}
			if (timeTotal <= 0f) {
				return;
			}
			timeTotal -= _deltaTime;
			mTick += _deltaTime;
			if (mTick >= 1f) {
				mTick -= 1f;
				Kind tKind = rdSkillEvent.property;
				if (tKind == Kind.Hp || tKind == Kind.Buring) {
					ApplyHp(true);
				}
			}
			if (timeTotal <= 0f) {
				timeTotal = 0f;
				Leave();
			}
		}

		// 比例型以 rateBaseKind 的属性为基数, rateIsMe 时取施放者
		private float GetAmount()
		{
			if (!rdSkillEvent.isRate) {
				return value;
			}
			Unit tBaseUnit = (rdSkillEvent.rateIsMe && origUnit != null) ? origUnit : unit;
			return GetBase(rdSkillEvent.rateBaseKind, tBaseUnit.dUnit) * value / 100f;
		}

		private static float GetBase(Kind _kind, DUnit _d)
		{
			switch (_kind) {
				case Kind.Hp: case Kind.HpMax: return _d.hpBase;
				case Kind.HpLeft: return _d.hpLeft;
				case Kind.Def: case Kind.DefBase: return _d.def;
				case Kind.Crit: case Kind.CritBase: return _d.crit;
				case Kind.Hit: case Kind.HitBase: return _d.hit;
				case Kind.Dodge: return _d.dodge;
			}
			return _d.atk;
		}

		private void ApplyHp(bool _tick)
		{
			DUnit tAtker = origUnit != null ? origUnit.dUnit : null;
			if (rdSkillEvent.addValue) {
				DUnit.ProcessCure(this, tAtker, unit, mApplied, _tick, string.Empty);
				return;
			}
			float tDamage = mApplied;
			if (!_tick && rdSkillEvent.isRate && tAtker != null && rdSkillEvent.rateBaseKind != Kind.HpLeft && rdSkillEvent.rateBaseKind != Kind.Hp) {
				tDamage = DUnit.CalculateBaseDamage(origUnit, unit) * value / 100f;
			}
			if (!_tick && tAtker != null && tAtker.nextAtkAdditionCount > 0) {
				tAtker.nextAtkAdditionCount--;
				tDamage *= 1f + tAtker.nextAtkAdditionDamageRate / 100f;
			}
			DUnit.ProcessDamage(this, tAtker, unit, tDamage, _tick, string.Empty, true, false);
			if (!_tick && origUnit != null && unit.target == null && unit.aUnit.ChkAlive()) {
				unit.policyCenter.ProcessAttackedWhenNonTarget(unit, origUnit);
			}
		}

		private void Apply(bool _on)
		{
			DUnit tD = unit.dUnit;
			float tSign = (_on ? 1f : -1f) * (rdSkillEvent.addValue ? 1f : -1f);
			float tAmount = tSign * mApplied;
			int tPoint = _on ? 1 : -1;
			Kind tKind = rdSkillEvent.property;
			bool tParticle = timed;
			switch (tKind) {
				case Kind.Hp: case Kind.HpLeft: case Kind.TotalDamage:
				if (_on && !(timed && tKind == Kind.Hp)) {
					ApplyHp(false);
				}
				tParticle = tParticle && tKind == Kind.Hp;
				break;
				case Kind.HpMax: tD.hpBase += tAmount; break;
				case Kind.Atk: case Kind.AtkBase: tD.atk += tAmount; break;
				case Kind.Def: case Kind.DefBase: tD.def += tAmount; break;
				case Kind.AtkSpd: tD.atkSpdOffset += tSign * value; break;
				case Kind.Crit: case Kind.CritBase: tD.crit += tAmount; break;
				case Kind.CritDamageRate: tD.critDamageRate += tSign * value; break;
				case Kind.Hit: case Kind.HitBase: tD.hit += tAmount; break;
				case Kind.Dodge: tD.dodge += tAmount; break;
				case Kind.AdditionInjury:
				if (rdSkillEvent.isRate) {
					tD.additionInjuryRate += tSign * value;
				} else {
					tD.additionInjuryValue += tAmount;
				}
				break;
				case Kind.AdditonAttackRate: tD.additonAttackRate += tSign * value; break;
				case Kind.AgainstInjury: tD.againstInjuryValue += tAmount; break;
				case Kind.AgainstInjuryRate: tD.againstInjuryRate += tSign * value; break;
				case Kind.BeenCuredRate: tD.beenCuredRate += tSign * value; break;
				case Kind.VampireRate: tD.vampireRate += tSign * value; break;
				case Kind.ResistanceBadRate: tD.resistanceBadRate += tSign * value; break;
				case Kind.Freeze: tD.beenFrozenPoint += tPoint; tParticle = false; break;
				case Kind.Dizziness: tD.beenVertigoPoint += tPoint; break;
				case Kind.Buring:
				tD.SetSkillEffectSub(this, SkillEffect.Kind.Burning, _on);
				tParticle = false;
				break;
				case Kind.Sunder:
				tD.SetSkillEffectSub(this, SkillEffect.Kind.Sunder, _on);
				tD.def -= (_on ? 1f : -1f) * mApplied;
				tParticle = false;
				break;
				case Kind.Blinding:
				tD.SetSkillEffectSub(this, SkillEffect.Kind.Blinding, _on);
				tD.hit -= (_on ? 1f : -1f) * mApplied;
				tParticle = false;
				break;
				case Kind.Disperse:
				if (_on) {
					bool tFriend = origUnit != null && origUnit.policyCenter == unit.policyCenter;
					tD.ProcessDisperse(tFriend ? RDSkillEvent.KindBuff.Debuff : RDSkillEvent.KindBuff.Buff, Mathf.Max(1, (int)value));
				}
				tParticle = _on;
				break;
				case Kind.ShareDamage:
				if (origUnit != null && origUnit != unit) {
					origUnit.dUnit.UpdateSharingDamage(this, unit, _on, value);
				}
				break;
				case Kind.CurseDeath: tD.SetCurse(SkillCurse.Kind.Death, this, _on); break;
				case Kind.CurseCrit: tD.SetCurse(SkillCurse.Kind.Crit, this, _on); break;
				case Kind.NextCountAtk:
				tD.nextAtkAdditionCount += tPoint * Mathf.Max(1, (int)value);
				tD.nextAtkAdditionDamageRate = _on ? value : 0f;
				break;
				case Kind.AdditionAtkTarget: tD.additionAtkTarget += tPoint * Mathf.Max(1, (int)value); break;
				case Kind.Frantic: tD.atk += (_on ? 1f : -1f) * tD.atkBase * value / 100f; break;
			}
			if (tParticle && unit.mUnit != null) {
				unit.mUnit.SetSkillEffectParticle(tKind, _on, rdSkillEvent.addValue);
			}
		}
	}
}
