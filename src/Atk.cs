/*
 * Builds one unit's use of a skill: Init takes the sub-skill's targets, turns the animation's rate
 * string into one Round per beam and sets the animation speed. Each Round builds a Result per
 * target holding the SkillProperty objects of events that reach it, linked events included, and a
 * Result's Process runs them in priority order. Init must fill beenAttackedList before creating
 * any Round, since Round.Init reads it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor{
	// 使用技能
	public class Atk{
		
		public Unit unit;
		public Skill skill;
		public Skill.Sub subSkill;
		
		public List<Unit> beenAttackedList;
		
		public float estimateTime;		// 预定时间，可能跟实际成功执行出来的时间不同。

		/// <summary>
		/// Init clears this for Initiative skills and leaves it true for every other kind.
		/// </summary>
		public bool effectedByPause = true;
		
		public List<Round> subList = new List<Round>();
		
		
		public RDUnitAnim rdUnitAnim;
		public GameObject casterEffectGo;
		public ESound casterSound;
		
		public MDele.MCallback casterAtkCallback;
		
		public bool beenInterrupted;
		
		bool mCanBeenInterrupted = true;
		public bool canBeenInterrupted{
			get{
				return mCanBeenInterrupted;
			}
			set{
				mCanBeenInterrupted = value;
			}
		}
		// 动作速度。
		public float animSpeed = 1;
		Atk(){
			
		}
		public static Atk Create(Unit _unit, Skill _skill){
			var tToAtk = new Atk();
			tToAtk.unit = _unit;
			tToAtk.skill = _skill;
			tToAtk.Init();
			return tToAtk;
		}
		
		void Init(){
			canBeenInterrupted = true;
			beenInterrupted = false;
			subSkill = skill.sub;
			if(skill.rdSkill.kind == RDSkill.Kind.Initiative){
				effectedByPause = false;
			}
			beenAttackedList = subSkill.GetTargets();
			rdUnitAnim = skill.rdUnitAnim;
			// Each semicolon-separated rate becomes one Round's timeRate. The count is beamCount
			// with a minimum of one, and when beams outnumber rates the last rate is reused, so
			// "0.3;0.7" with beamCount 3 gives 0.3, 0.7, 0.7.
			var rates = rdUnitAnim.rate.Split(';');
			var tCount = Mathf.Max(1, skill.rdSkill.beamCount);
			for (int i = 0; i < tCount; i++){
				if(i <= rates.Length - 1){
					var rate = rates[i];
					// Empty entries, such as the one after a trailing semicolon, add no Round, so
					// subList can be shorter than the beam count; a non-numeric entry makes
					// float.Parse throw.
					if(!string.IsNullOrEmpty(rate)){
						var tRound = Round.Create(this, float.Parse(rate, System.Globalization.CultureInfo.InvariantCulture));
						subList.Add(tRound);
					}
				}
				else {
					var rate = rates[rates.Length - 1];
					if(!string.IsNullOrEmpty(rate)){
						var tRound = Round.Create(this, float.Parse(rate, System.Globalization.CultureInfo.InvariantCulture));
						subList.Add(tRound);
					}
				}
			}
			// An empty subList only logs a warning, and Create still returns the Atk.
			if(subList.Count == 0){
				UtilG.LogWarning(unit.name + ", 动作为空 _skill = " + skill.rdSkill.name + ", id = " + skill.rdSkill.id + ", tRDUnitAnim = " + rdUnitAnim.id + ", tRDUnitAnim.rate = " + rdUnitAnim.rate);
			}
			// 动作速度计算。
			animSpeed = skill.castSpeed;
			// 普通技能。
			if(skill.rdSkill.kind == RDSkill.Kind.Normal){
				// Normal skills scale the cast speed so the animation fits the unit's skill
				// interval: length 2 with interval 1 and castSpeed 1 gives 2.
				animSpeed = rdUnitAnim.length / unit.dUnit.skillInterval * animSpeed;
			}
		}
		
		
		// 技能造成的效果。
		public class Round{
			
			public Atk atk;
			public Skill skill;
			public Skill.Sub subSkill;

			public float timeRate;
			
			public Dictionary<Unit,Result> resultDic = new Dictionary<Unit, Result>();
			
			Round(){
				
			}
			public static Round Create(Atk _atk, float _timeRate){
				var tRound = new Round();
				tRound.atk = _atk;
				tRound.timeRate = _timeRate;
				tRound.Init();
				return tRound;
			}
			void Init(){
				skill = atk.skill;
				subSkill = skill.sub;
				var tAtkEstimateBeenAttacks = atk.beenAttackedList;
				var tSkillEventList = subSkill.skillEventList;
				var tSkillEventListRef = new List<SkillEvent>();
				tSkillEventListRef.AddRange(subSkill.eventLinkedSkillList);
				// Targets come from the Atk's estimate, so every Round of one Atk starts with the
				// same target set; a target listed twice makes resultDic.Add throw.
				foreach (var target in tAtkEstimateBeenAttacks) {
					
					var tToUnt = Result.Create(this, target);
					
					foreach (var tSubSkillEvent in tSkillEventList) {
						// An event contributes only to targets in its own target list, while an
						// event linked to it adds a property for each of the linked event's own
						// targets, all filed under this target's Result.
						if(tSubSkillEvent.GetTargetList().Contains(target)){
							var skillProperty = SkillProperty.Create(tSubSkillEvent, target);
							skillProperty.result = tToUnt;
							tToUnt.skillPropertyList.Add(skillProperty);
							for (int i = 0; i < tSkillEventListRef.Count; i++) {
								var tSkillEventRef = tSkillEventListRef[i];
								if(tSkillEventRef.linkedParentSkillEvent == tSubSkillEvent){
									var tRefTargets = tSkillEventRef.GetTargetList();
									foreach (var tRefTarget in tRefTargets) {
										var tRefProperty = SkillProperty.Create(tSkillEventRef, tRefTarget);
										tRefProperty.result = tToUnt;
										tToUnt.skillPropertyList.Add(tRefProperty);
									}
								}
							}
						}
					}
					resultDic.Add(target, tToUnt);
				}

			}
			
			// 这次执行要产生的作用。
			/// <summary>
			/// 对应着一次伤害，可能有多个.
			/// </summary>
			public class Result{

				/// <summary>
				/// The owning Round; Init copies atk, skill, sub-skill and caster from it, and
				/// leaves them null when it is null.
				/// </summary>
				public Round count;
				
				public Atk atk;
				public Unit unit;
				public Unit target;
				
				public Skill skill;
				public Skill.Sub subSkill;
				
				float mTotalDamage;
				public float totalDamage{
					get{
						return mTotalDamage;
					}
					set{
						mTotalDamage = value;
					}
				}

				public List<SkillProperty> skillPropertyList = new List<SkillProperty> ();
				
				public bool isHit = true;
				public bool isCure;
				public bool isCrit;
				public bool isInterrupt;

				public int consumpPowerCnt;

				int mLeftCnt = 1;
				int mCntDamage = 1;
				public int cntDamage{
					get{
						return mCntDamage;
					}
					set{
						// Setting the damage count also resets the remaining count to the same
						// value.
						mCntDamage = value;
						mLeftCnt = mCntDamage;
					}
				}
				public bool killed;
				
				public ESkillPath eSkillPath;
				Result(){
					
				}
				public static Result Create(Round _step, Unit _target){
					var tSkillEffectToUnit = new Result();
					tSkillEffectToUnit.count = _step;
					tSkillEffectToUnit.target = _target;
					tSkillEffectToUnit.Init();
					return tSkillEffectToUnit;
				}
				
				void Init(){
					if(count != null){
						atk = count.atk;
						skill = atk.skill;
						subSkill = skill.sub;
						unit = atk.unit;
					}
				}
				
				public void Process(){
					// 优先级排序。
					for (int j = 0; j < skillPropertyList.Count - 1; j++) {
						// Bubble sort into descending exePriority. Swaps happen only on a strictly
						// smaller priority, so equal priorities keep insertion order, which keeps
						// a linked event after its parent when they tie.
						for(var i = 0; i < skillPropertyList.Count - 1; i++){
							// 大的先执行，跟eventLinked相关联。
							if(skillPropertyList[i].rdSkillEvent.exePriority < skillPropertyList[i + 1].rdSkillEvent.exePriority){
								var tTmp = skillPropertyList[i];
								skillPropertyList[i] = skillPropertyList[i + 1];
								skillPropertyList[i + 1] = tTmp;
							}
						}
					}
					// 开始效果。
					foreach (var tProperty in skillPropertyList) {
						tProperty.Enter();
					}
					// 完成。
					foreach (var tProperty in skillPropertyList) {
						// Only properties whose event has a timeTotal of zero or less are left
						// here; timed ones stay entered after Process returns.
						if(tProperty.skillEvent.timeTotal <= 0){
							tProperty.Leave();
						}
					}
				}
			}
			
		}
		
		
	}
}
