/*
 * Scores a card as the sum of weight factors kept in the card's weightDic. InitWeight adds the
 * Group and Self factors, and UpdateWeight adds or removes WeLowHp and EnemyLowHp according to
 * each side's unit health. GetTotalWeightValue sums GetValue over whatever factors are present, so
 * its result follows those updates. Each factor's value comes from the card skill's effect kind
 * and target cast.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor{

	public class CardWeight {
		
		/// <summary>
		/// 英雄，40该机关，牌功能，40英雄，距离与当前近，生命，当前生命越低权重越大，技能CD后顺位或者距离调整。
		/// 怪物，20怪物，影响牌顺序的，生命，生命权重越低，越大。距离权重【这项是怪选择指定层】。
		/// 功能技能权重为40，没有目标也没有技能伤害权重。
		/// 1．群体摔牌是80；
		/// 2．群体控制是101；
		/// 3．单体控制是100；
		/// 4．治疗友军-根据HP百分比进行权重分析：跌落治疗是50
		///     50准备时间；补授技能时间+下次可以治疗时间+爆牌可重置+越血值下十个百分比。
		/// 5．输出根据敌方HP血量越低权重越大
		public enum FactorEnum{
			
			Undefined,
			Group,
			Self,
			WeLowHp,
			EnemyLowHp,
			WeExtUnit,
			EnemyExtUnit
		}
		
		public FactorEnum factorEnum;
		
		public UCard card;
		
		
		CardWeight(){
			
		}
		
		public static CardWeight Create(FactorEnum _enum, UCard _ucard){
			return new CardWeight(){factorEnum = _enum, card = _ucard};
		}
		
		public static int GetTotalWeightValue(UCard _ucard){
			var tValue = 0;
			foreach (var item in _ucard.weightDic) {
				tValue += item.Value.GetValue();
			}
			return tValue;
		}
		
		public static void InitWeight(UCard _ucard){
			// Keys are checked first because Dictionary.Add throws on a duplicate key, so calling
			// this more than once adds nothing new.
			if(!_ucard.weightDic.ContainsKey(FactorEnum.Group)){
				_ucard.weightDic.Add(FactorEnum.Group, Create(FactorEnum.Group, _ucard));
			}
			if(!_ucard.weightDic.ContainsKey(FactorEnum.Self)){
				_ucard.weightDic.Add(FactorEnum.Self, Create(FactorEnum.Self, _ucard));
			}
		}
		
		/// <summary>
		/// 更新权重。
		/// 40英雄，50机关，牌功能，30英雄，距离与当前近，生命，当前生命越低权重越大，技能CD后顺位或者距离调整。
		/// 怪物，20怪物，生命，生命权重越低，越大。距离权重【这项是怪选择指定层】。
		/// <param name="_ucard"></param>
		public static void UpdateWeight(UCard _ucard){
			if(_ucard == null){
				return;
			}
			var tUnits = _ucard.policyCardUser.policyCenter.unitList;
			var tUnitsLow = new List<Unit>();
			foreach (var item in tUnits) {
				// A unit counts as low when its remaining HP is strictly below half its base hp:
				// 49 of 100 counts, 50 does not.
				if(item.dUnit.hpLeft < item.dUnit.rdunit.hp / 2f){
					tUnitsLow.Add(item);
				}
			}
			// The factor exists only while at least one low unit is present, and is removed once
			// none remain.
			if(tUnitsLow.Count == 0){
				if(_ucard.weightDic.ContainsKey(FactorEnum.WeLowHp)){
					_ucard.weightDic.Remove(FactorEnum.WeLowHp);
				}
			}
			else if(!_ucard.weightDic.ContainsKey(FactorEnum.WeLowHp)){
				_ucard.weightDic.Add(FactorEnum.WeLowHp, Create(FactorEnum.WeLowHp, _ucard));
			}
			// 敌军血量。
			var tOpponentUnits = _ucard.policyCardUser.policyCenter.opponentPolicyCenter.unitList;
			var tOpponentUnitsLow = new List<Unit>();
			foreach (var item in tOpponentUnits) {
				if(item.dUnit.hpLeft < item.dUnit.rdunit.hp / 2f){
					tOpponentUnitsLow.Add(item);
				}
			}
			if(tOpponentUnitsLow.Count == 0){
				if(_ucard.weightDic.ContainsKey(FactorEnum.EnemyLowHp)){
					_ucard.weightDic.Remove(FactorEnum.EnemyLowHp);
				}
			}
			else if(!_ucard.weightDic.ContainsKey(FactorEnum.EnemyLowHp)){
				_ucard.weightDic.Add(FactorEnum.EnemyLowHp, Create(FactorEnum.EnemyLowHp, _ucard));
			}
			
			
		}
		
		/// <summary>
		/// 取得权重值
		/// </summary>
		/// <returns>The value.</returns>
		public int GetValue(){
			var weight = 0;
			
			var tRDSkill = card.dSkill.rdSkill;
			// Undefined, Self, WeExtUnit and EnemyExtUnit always yield 0, as do kind and cast
			// combinations not matched below.
			switch (factorEnum) {
			case FactorEnum.Undefined:
				
				break;
				
				
			// Group gives a base by effect: 80 for damage, 101 for good or bad effects on multiple
			// enemies or allies and 100 otherwise, 71 for healing all allies and 70 for other
			// healing.
			case FactorEnum.Group:
				switch(tRDSkill.kindEffect){
				case RDSkill.KindEffect.Damage:
					if(tRDSkill.targetCast == Cf.SkillTargetCast.EnemyMulti){
						weight = 80;
					}
					else{
						weight = 80;
					}
					break;
				case RDSkill.KindEffect.Good:
				case RDSkill.KindEffect.Bad:
					if(tRDSkill.targetCast == Cf.SkillTargetCast.EnemyMulti || tRDSkill.targetCast == Cf.SkillTargetCast.WeMulti){
						weight = 101 + 0;
					}
					else{
						weight = 100;
					}
					break;
				// 治疗。
				case RDSkill.KindEffect.Cure:
					// 群体
					if(tRDSkill.targetCast == Cf.SkillTargetCast.WeMulti){
						weight = 71;
					}
					// 单体
					else{
						weight = 70;
					}
					break;
				}
				break;
			case FactorEnum.Self:
				break;
			// WeLowHp adds 50 to healing aimed at self or allies, so a single-target heal scores
			// 70 plus 50, 120, while some ally is below half HP.
			case FactorEnum.WeLowHp:
				// 治疗
				var tKindEffect1 = tRDSkill.kindEffect;
				if(tKindEffect1 == RDSkill.KindEffect.Cure){
					// 群体或者单体，但是必须是队友。
					switch(tRDSkill.targetCast){
					case Cf.SkillTargetCast.Self:
					case Cf.SkillTargetCast.WeSingle:
					case Cf.SkillTargetCast.WeMulti:
						weight = 50;
						break;
					}
				}
				
				break;
			case FactorEnum.EnemyLowHp:
				// 伤害
				var tKindEffect2 = tRDSkill.kindEffect;
				// EnemyLowHp adds 25 to enemy-targeted damage, so such a card scores 80 plus 25,
				// 105, while an enemy is low.
				if(tKindEffect2 == RDSkill.KindEffect.Damage){
					// 群体或者单体，但是必须是敌军。
					switch(tRDSkill.targetCast){
					case Cf.SkillTargetCast.EnemySingle:
					case Cf.SkillTargetCast.EnemyMulti:
						weight = 25;
						break;
					}
				}
				
				break;
			case FactorEnum.WeExtUnit:
				break;
			case FactorEnum.EnemyExtUnit:
				break;
			}
			return weight;
		}
	}
}
