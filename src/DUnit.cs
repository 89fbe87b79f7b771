/*
 * Holds one battle unit's combat numbers (health, attack, defense, hit, dodge, crit, resistances,
 * shields and control counters) and resolves damage and healing between units. Init copies base
 * values from rdunit, InitSkill and ResetSkillLib build the skill lists, and Update ticks timed
 * skill properties each frame. The static ProcessDamage runs hit and crit rolls, rate and element
 * modifiers, sharing, shields and caps before writing hpLeft, then triggers lifesteal, reflection,
 * curses and passives; ProcessCure mirrors it for heals. Several setters act as event sources,
 * toggling visuals on mUnit and casting or disposing passives through aUnit.
 */
using System.Collections.Generic;
using UnityEngine;
namespace com.rg.VeldeTor{
public class DUnit{
	//*====================================================== 状态
	#region 赋值
	public Unit unit;
	public AUnit aUnit;
	public MUnit mUnit;
	public DCamp.CampEnum campEnum;
	public RDUnit rdunit;
	public bool fromFriend;	//来自好友
	#endregion
	
	#region Box
	public UnitBox unitBox;//所属盒子
	#endregion

	#region 属性变量
	//*====================================================== 基本属性

	#region 扩展属性
	public float contactRange = 1.5f;
	/// <summary>
	/// Skills in combat order: InitSkill puts the common attack first, and CopySkillFromLibToUse
	/// inserts library skills ahead of the first non-Initiative entry.
	/// </summary>
	public List<Skill> skillList = new List<Skill>();
	/// <summary>
	/// Initiative skills rebuilt by ResetSkillLib; only skills whose sub has at least one event are
	/// kept.
	/// </summary>
	public List<Skill> libSkillList = new List<Skill>();
	/// <summary>
	/// Passive and leader skills, each inserted at the front of the list.
	/// </summary>
	public List<Skill> passivitySkillList = new List<Skill>();
	/// <summary>
	/// Marked NonSerialized, so serializers that honour the attribute skip it.
	/// </summary>
	[System.NonSerialized] public List<RDUnitAnim> allUnitAnimList = new List<RDUnitAnim>();
	/// <summary>
	/// Ticked and pruned by Update; AddTimedSkillProperty only admits entries whose duration is
	/// positive or exactly -1.
	/// </summary>
	public List<SkillProperty> timedSkillPropertyList = new List<SkillProperty>();	//技能 触发的 针对我的 定时效果 列表.
	public Dictionary<int, int> cumulativeDamageDic = new Dictionary<int, int>();	//技能 触发的 针对我的 非定时(瞬间)效果 类型列表.
	public Dictionary<int, float> cumulativeDamageValueDic = new Dictionary<int, float>();
	/// <summary>
	/// Filled by SetEnchatmentUtilCastSkill, which refuses duplicates, and ended all at once by
	/// ProcessEnchantmentUtilCastSkill.
	/// </summary>
	private List<SkillProperty> mEnchantmentUtilList = new List<SkillProperty>();
	//基础 - 血量.
	private float mHpBase;
	public float hpBase{
		get{
			return this.mHpBase;
		}
		set{
			this.mHpBase = value;
		}
	}
	
	//基础 - 血量剩余.
	private float mHpLeft;
	public float hpLeft{
		get{
			return this.mHpLeft;
		}
		set{
			// The whole setter is skipped when the value is unchanged or the unit is no longer
			// alive, so redundant writes and writes to a dead unit fire no events.
			if(this.mHpLeft != value && aUnit.ChkAlive()){
				//偷血
				if(aUnit != null && value > mHpLeft)
				{
					// Only an increase fires HpByAdded, so healing and lifesteal can trigger these
					// passives while damage does not.
					aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.HpByAdded);
				}
				//如果是魔神觉醒则Boss最低血量为1
			if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShenWake && aUnit.dUnit.campEnum == DCamp.CampEnum.Enemy)
			{
				// In MoShenWake an enemy-camp unit is floored at 1 HP: a write of 0 or below
				// stores 1, so the death message below is not sent from here for such a unit.
				if(value<=0)
				{
					mHpLeft = 1;
				}else
				{
					mHpLeft = value;
				}
			}else
			{
				mHpLeft = value;
			}
				
				// After storing, HP conditions are re-evaluated: HpChanged and HpLowerThanXXX can
				// cast passives, and skills bound to HpNotLessThanXXX are checked for leaving.
				if(aUnit != null){
					aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.HpChanged);
					aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.HpLowerThanXXX);
					aUnit.LeftSkillPropertyOfInUsing(RDSkillEvent.ConditionDispose.HpNotLessThanXXX);
				}
				// The state check keeps a second death message from being sent while the state
				// machine is already in STA_DEATH.
				if(mHpLeft <= 0 && unit.stateMachine.currentState.stateEnum != StateEnum.STA_DEATH){
					unit.messageMgr.Create(global::MessageEnum.Death).Send();
				}
			}
		}
	}
	
	//基础 - 攻击力.
	private float mAtkBase;
	public float atkBase{
		get{
			return this.mAtkBase;
		}
		set{
			this.mAtkBase = value;
		}
	}
	
	//基础 - 攻击力 - 总
	private float mAtk;
	public float atk{
		get{
			return this.mAtk;
		}
		set{
			this.mAtk = value;
		}
	}
	
	//基础 - 防御力.
	private float mDefBase;
	public float defBase{
		get{
			return this.mDefBase;
		}
		set{
			this.mDefBase = value;
		}
	}

	//基础 - 防御力 - 总
	private float mDef;
	public float def{
		get{
			return this.mDef;
		}
		set{
			this.mDef = value;
		}
	}
	
	//基础 - 攻速增减百分比.
	private float mAtkSpdOffset;
	public float atkSpdOffset{
		get{
			return (float)(this.mAtkSpdOffset);
		}
		set{
			this.mAtkSpdOffset = value;
		}
	}
	/// <summary>
	/// Seconds between attacks: rdunit.atkSpeed scaled by 1/1000, divided by the speed factor 1 +
	/// atkSpdOffset/100, then clamped to 0.2..8. Example: atkSpeed 1500 with offset 50 gives
	/// 1.5/1.5 = 1.0; offset 400 gives 0.3; offset -100 or lower makes the factor 0 or negative and
	/// returns the 8-second maximum.
	/// </summary>
	public float skillInterval{
		get{
			float atkSpdBase	= unit.dUnit.rdunit.atkSpeed/1000f;	//基础 - 攻速.
			float atkSpdRate	= 1f + atkSpdOffset/100f;
			float atkSpd = 0f;
			if(atkSpdRate <= 0){
				atkSpd = 8f;
			}else{
				atkSpd	= Mathf.Min(8f, atkSpdBase/atkSpdRate);	//攻速.
				atkSpd  = Mathf.Max(0.2f, atkSpd);	//攻速限制.
			}
			return atkSpd;
		}
		set{
			
		}
	}

	//基础 - 暴击率.
	private float mCritBase;
	public float critBase{
		get{
			return this.mCritBase;
		}
		set{
			this.mCritBase = value;
		}
	}
	//基础 - 暴击率
	private float mCrit;
	public float crit{
		get{
			return this.mCrit;
		}
		set{
			this.mCrit = value;
		}
	}
	//基础 - 暴击抵抗
	private float mResistanceCrit;
	public float resistanceCrit
	{
		get{
			return this.mResistanceCrit;
		}
		set{
			this.mResistanceCrit = value;
		}
	}
	
	//基础 - 暴击伤害.
	private float mCritDamageRateBase;
	public float critDamageRateBase{
		get{
			return this.mCritDamageRateBase;
		}
		set{
			this.mCritDamageRateBase = value;
		}
	}
	//基础 - 暴击伤害
	private float mCritDamageRate = 50;		//方便做测试.
	public float critDamageRate{
		get{
			return this.mCritDamageRate;
		}
		set{
			this.mCritDamageRate = value;
		}
	}
	
	//基础 - 命中.
	private float mHitBase;
	public float hitBase{
		get{
			return this.mHitBase;
		}
		set{
			this.mHitBase = value;
		}
	}
	//基础 - 命中
	private float mHit;
	public float hit{
		get{
			return this.mHit;
		}
		set{
			this.mHit = value;
		}
	}
	
	//基础 - 闪避.
	private float mDodgeBase;
	public float dodgeBase{
		get{
			return this.mDodgeBase;
		}
		set{
			this.mDodgeBase = value;
		}
	}
	//基础 - 闪避
	private float mDodge;
	public float dodge{
		get{
			return this.mDodge;
		}
		set{
			this.mDodge = value;
		}
	}
	
	//加深伤害比率.我打别人, 我多造成伤害.
	private float mAdditonDamageRate;
	public float additionDamageRate{
		get{
			return this.mAdditonDamageRate;
		}
		set{
			// Every assignment writes a warning log with the old and new values.
			UtilG.LogWarning(unit.name+": 伤害加成比例(我打别人, 我多造成伤害). 原来数值为:"+mAdditonDamageRate
				+", 现在数值为 = "+value);
			this.mAdditonDamageRate = value;
		}
	}
	
	//伤害加成 (我打别人, 我多造成伤害. 该值与 伤害加成比例 同时添加时, 需计算2次.)
	private float mAdditonDamageValue;
	public float additionDamageValue{
		get{
			return this.mAdditonDamageValue;
		}
		set{
			UtilG.Log(unit.name+": 伤害加成值(我打别人, 我多造成伤害). 原来数值为:"+mAdditonDamageValue
				+", 现在数值为 = "+value);
			this.mAdditonDamageValue = value;
		}
	}
	
	//加深受到伤害的增幅比率 (别人打我, 我受到伤害更多)
	private float mAdditionInjuryRate;
	public float additionInjuryRate{
		get{
			return this.mAdditionInjuryRate;
		}
		set{
			this.mAdditionInjuryRate = value;
		}
	}
	
	//加深受到伤害的增幅 (别人打我, 我受到伤害更多). (该值与 加深受到伤害的增幅比率 同时添加时, 需计算2次.)
	private float mAdditionInjuryValue;
	public float additionInjuryValue{
		get{
			return this.mAdditionInjuryValue;
		}
		set{
			this.mAdditionInjuryValue = value;
		}
	}
	
	//自己受到伤害后,下次给敌方时还击 伤害比率		(对手打我, 我反弹伤害给对手. 反弹伤害比率).
	private float mAgainstInjuryRate;
	public float againstInjuryRate{
		get{
			return this.mAgainstInjuryRate;
		}
		set{
			this.mAgainstInjuryRate = value;
		}
	}
	//自己受到伤害后,下次给敌方时还击 伤害值		(对手打我, 我反弹伤害给对手. 反弹伤害固定值).
	private float mAgainstInjuryValue;
	public float againstInjuryValue{
		get{
			return this.mAgainstInjuryValue;
		}
		set{
			// Negative writes are stored as 0; ProcessAgainstInjury adds this flat value only when
			// it is positive.
			this.mAgainstInjuryValue = Mathf.Max(0, value);
		}
	}
	//自己受到伤害后,下次给敌方时还击 伤害值(血量比例)
	private float mAgainstInjuryRateByTargHPBase;
	public float againstInjuryRateByTargHPBase{
		get{
			return this.mAgainstInjuryRateByTargHPBase;
		}
		set{
			// A percentage of the attacker's hpBase; ProcessAgainstInjury divides it by 100.
			// Negative writes become 0.
			this.mAgainstInjuryRateByTargHPBase = Mathf.Max(0, value);
		}
	}
	
	
	//征服者加成治疗比例.		(我治疗别人时, 会治疗得更多. 类似吸收敌方伤害).
	private float mBeenCuredRate;
	/// <summary>
	/// Read on the healed unit in ProcessCure: the cure is multiplied by 1 + beenCuredRate/100, so
	/// 20 turns a 100-point heal into 120.
	/// </summary>
	public float beenCuredRate{
		get{
			return this.mBeenCuredRate;
		}
		set{
			this.mBeenCuredRate = value;
		}
	}
	
	//(范围被攻击)给予额外攻击.
	private float mAdditonAttackRate;
	public float additonAttackRate{
		get{
			return this.mAdditonAttackRate;
		}
		set{
			this.mAdditonAttackRate = value;
		}
	}
	//被动-吸血-给目标
	private float mVampireRate;
	/// <summary>
	/// Percentage of dealt damage that ProcessVampire returns as healing: 10 on a 250-point hit
	/// heals 25 before the healed unit's beenCuredRate applies.
	/// </summary>
	public float vampireRate{
		get{
			return this.mVampireRate;
		}
		set{
			this.mVampireRate = value;
		}
	}

	/// <summary>
	/// Set from rdunit.resistance in Init.
	/// </summary>
	private float mResistanceBadRate;	//不良状态抵抗				
	public float resistanceBadRate{
		get{
			return this.mResistanceBadRate;
		}
		set{
			this.mResistanceBadRate = value;
		}
	}
	private float mResistanceFrozenRate;	//冰冻抵抗
	public float resistanceFrozenRate
	{
		get{
			return this.mResistanceFrozenRate;
		}
		set{
			this.mResistanceFrozenRate = value;
		}
	}
	private float mResistanceBurnRate;	//灼烧抵抗
	public float resistanceBurnRate
	{
		get{
			return this.mResistanceBurnRate;
		}
		set{
			this.mResistanceBurnRate = value;
		}
	}
	private float mResistanceSunderRate;	//破甲抵抗
	public float resistanceSunderRate
	{
		get{
			return this.mResistanceSunderRate;
		}
		set{
			this.mResistanceSunderRate = value;
		}
	}
	private float mResistanceBlindingRate;	//致盲抵抗
	public float resistanceBlindingRate
	{
		get{
			return this.mResistanceBlindingRate;
		}
		set{
			this.mResistanceBlindingRate = value;
		}
	}
	private float mResistanceDizzRate;	//眩晕抵抗
	public float resistanceDizzRate
	{
		get{
			return this.mResistanceDizzRate;
		}
		set{
			this.mResistanceDizzRate = value;
		}
	}
	
	//被控制类:被沉默.
	private int mBeenSilencedPoint;
	public int beenSilencedPoint{
		get{
			return this.mBeenSilencedPoint;
		}
		set{
			// Each change is logged with the old and new counts; the value is not clamped.
			UtilG.Log(unit.name+"被控制类:被沉默(计数器) 原来数值为:"+mBeenSilencedPoint+", 现在数值为 = "+value);
			this.mBeenSilencedPoint = value;
		}
	}
	//被控制类:被冻结.
	private int mBeenFrozenPoint;
	public int beenFrozenPoint{
		get{
			return this.mBeenFrozenPoint;
		}
		set{
			// Negative writes clamp to 0, and the frozen visual toggles only when the count
			// crosses zero. 0→1 turns it on, 1→2 and 2→1 change nothing, and 1→0 turns it off, so
			// overlapping freezes keep the effect until the last one is released.
			int tNew = Mathf.Max(0, value);
			int tOld = this.mBeenFrozenPoint;
			this.mBeenFrozenPoint = Mathf.Max(0, tNew);
			UtilG.Log("tNew = "+tNew+", tOld = "+tOld+", mBeenFrozenPoint = "+mBeenFrozenPoint+", value = "+value);
			if(tOld > 0 && tNew == 0)
			{
				mUnit.SetEffectFrozen(false);
			}else if(tOld == 0 && tNew > 0)
			{
				mUnit.SetEffectFrozen(true);
			}
		}
	}
	//被控制类:被眩晕.
	private int mBeenVertigoPoint;
	public int beenVertigoPoint{
		get{
			return this.mBeenVertigoPoint;
		}
		set{
			UtilG.Log(unit.name+": 被控制类:被眩晕(计数器) 原来数值为:"+mBeenVertigoPoint+", 现在数值为 = "+value);
			this.mBeenVertigoPoint = value;
		}
	}
	//被灼烧
	public SkillEffect beenBurned;
	//被破甲
	public SkillEffect beenSunder;
	//被致盲
	public SkillEffect beenBlinding;
	
	//技能 踢算计数器:忽略防御
	private int mIgnoreDefPoint;
	public int ignoreDefPoint{
		get{
			return this.mIgnoreDefPoint;
		}
		set{
			this.mIgnoreDefPoint = value;
		}
	}
	//技能 踢算计数器:无视伤害
	private int mIgnoreDamagePoint;
	public int ignoreDamagePoint{
		get{
			return this.mIgnoreDamagePoint;
		}
		set{
			// Same zero-crossing rule as the frozen counter, toggling mUnit's ignore-damage
			// display. UseShield zeroes every hit while this is above 0 and does not consume it.
			int tNew = Mathf.Max(0, value);
			int tOld = this.mIgnoreDamagePoint;
			this.mIgnoreDamagePoint = Mathf.Max(0, tNew);
			if(tOld > 0 && tNew == 0){
				mUnit.SetIgnoreDamage(false);
			}else if(tOld == 0 && tNew > 0){
				mUnit.SetIgnoreDamage(true);
			}
		}
	}
	//技能 踢算计数器:免疫不良状态
	private int mIgnoreExceptionPoint;
	public int ignoreExceptionPoint{
		get{
			return this.mIgnoreExceptionPoint;
		}
		set{
			this.mIgnoreExceptionPoint = value;
		}
	}
	//技能 踢算计数器:必定命中
	private int mIgnoreDodgePoint;
	public int ignoreDodgePoint{
		get{
			return this.mIgnoreDodgePoint;
		}
		set{
			this.mIgnoreDodgePoint = value;
		}
	}
	//技能 踢算计数器:必定暴击
	private int mSureCritPoint;
	public int sureCritPoint{
		get{
			return this.mSureCritPoint;
		}
		set{
			// Negative writes clamp to 0. ProcessDamage consumes one point per guaranteed crit;
			// ProcessCure only reads it.
			this.mSureCritPoint = Mathf.Max(0, value);
		}
	}
	//技能 踢算计数器:吸收盾
	private float mHpShield;
	public float hpShield{
		get{
			return this.mHpShield;
		}
		set{
			// Absorption pool. Crossing from positive to 0 hides the shield and disposes skills
			// bound to NotShieldExist. Crossing from 0 to positive shows it and casts ShieldExist
			// passives. Topping up a shield that is still above 0 fires neither.
			float tNew = Mathf.Max(0, value);
			float tOld = this.mHpShield;
			this.mHpShield = Mathf.Max(0, tNew);
			if(tOld > 0f && tNew <= 0f){
				mUnit.SetHpShield(false);
				aUnit.LeftSkillPropertyOfInUsing(RDSkillEvent.ConditionDispose.NotShieldExist);
			}else if(tOld <= 0f && tNew > 0f){
				mUnit.SetHpShield(true);
				aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.ShieldExist);
			}
		}
	}
	//技能 踢算计数器:单次无敌.
	private int mSingleDamageShieldPoint;
	public int singleDamageShiledPoint{
		get{
			return this.mSingleDamageShieldPoint;
		}
		set{
			// Zero-crossing toggle like the frozen counter. While this is above 0, ProcessDamage
			// caps each hit at a value derived from singleDamageShieldOwner.
			int tNew = Mathf.Max(0, value);
			int tOld = this.mSingleDamageShieldPoint;
			this.mSingleDamageShieldPoint = Mathf.Max(0, tNew);
			if(tOld > 0 && tNew == 0){
				mUnit.SetSingleDamageShield(false);
			}else if(tOld == 0 && tNew > 0){
				mUnit.SetSingleDamageShield(true);
			}
		}
	}
	//技能 踢算计数器:单次无敌 - 效果来值.
	private SkillProperty mSingleDamageShieldOwner;
	/// <summary>
	/// The SkillProperty whose value (flat, or a percentage of an hpBase) sets that cap.
	/// ProcessDamage logs a warning and applies no cap when it is null.
	/// </summary>
	public SkillProperty singleDamageShieldOwner{
		get{
			return this.mSingleDamageShieldOwner;
		}
		set{
			this.mSingleDamageShieldOwner = value;
		}
	}
	
	//下一个(几个)攻击为群攻.
	#region 攻击多个目标
	//攻击多目标. ( 主要用于指军等. )
	private float mAdditionAtkOneTargetRate;
	public float additionAtkOneTargetRate
	{
		get{
			return this.mAdditionAtkOneTargetRate;
		}
		set{
			this.mAdditionAtkOneTargetRate = value;
		}
	}
	
	//攻击多目标, 选择攻击几个目标.  
	private int mAdditionAtkTarget;
	public int additionAtkTarget
	{
		get{
			return this.mAdditionAtkTarget;
		}
		set{
			this.mAdditionAtkTarget = value;
		}
	}
	#endregion
	
	//普通攻击技能 可使用次数加值.
	public int additionalCommonSkillUseTime
	{
		// The getter always returns 0, so a compound write such as x += 2 adds exactly 2. The
		// setter adds the written value to canUseTimes of the first Common-kind skill in skillList
		// and does nothing when there is none.
		get{
			return 0;
		}
		set{
			Skill tCommonSkill = null;
			foreach(Skill tSkill in skillList){
				if(tSkill.rdSkill.kind == RDSkill.Kind.Common){
					tCommonSkill = tSkill;
					break;
				}
			}
			if(tCommonSkill != null){
				tCommonSkill.canUseTimes += value;
			}
		}
	}
	
	public int nextAtkAdditionCount;
	public float nextAtkAdditionDamageRate;
	
	//不良状态 - 暴击时
	public List<SkillProperty> attackFronzeRatePropList = new List<SkillProperty>();
	public List<SkillProperty> attackBurnRatePropList = new List<SkillProperty>();
	public List<SkillProperty> attackSunderPropList = new List<SkillProperty>();
	public List<SkillProperty> attackBlindPropList = new List<SkillProperty>();
	public List<SkillProperty> attackDizzPropList = new List<SkillProperty>();
	
	//诅咒 - 暴击时
	public SkillCurse skillCurseCrit;
	//诅咒 - 死亡时
	public SkillCurse skillCurseDeath;
	//诅咒 - 被攻击时
	public SkillCurse skillCurseDamage;
	//诅咒 - 被普通技能炸弹时
	public SkillCurse commonSkillAdditionalDamage;
	//诅咒 - 被普通技能炸弹时
	public SkillCurse commonSkillCurseUseTime;
	#region 伤害传导
	//伤害传导. key : 传导目标, value : 传导比例.
	public Dictionary<Unit, float> sharingList = new Dictionary<Unit, float>();
	//伤害传导(接受伤害), 来自这些角色传导过来的伤害. key : 转导方, value : 传导者传送的比例.
	private Dictionary<Unit, float> mBeenSharedDic = new Dictionary<Unit, float>();
	/// <summary>
	/// Filled by other units' UpdateSharingDamage calls; UseBeenSharedDamage redirects part of this
	/// unit's incoming damage to every key. Replacing the dictionary through the setter leaves the
	/// other units' sharingList entries unchanged.
	/// </summary>
	public Dictionary<Unit, float> beenSharedDic{
		get{
			return this.mBeenSharedDic;
		}
		set{
			this.mBeenSharedDic = value;
		}
	}
	#endregion
	
	#endregion
	
	
	
	private float mAdditionDamageRateToException;		//对 触发debuff效果 的单位, 伤害增加比例. ( IT-6117 参考契译私掠 )
	/// <summary>
	/// Read in ProcessDamage: when non-zero and the target has at least one timed debuff with
	/// positive duration, damage is multiplied by 1 + value/100.
	/// </summary>
	public float additionDamageRateToWhichInException{
		get{
			return this.mAdditionDamageRateToException;
		}
		set{
			this.mAdditionDamageRateToException = value;
		}
	}
	private float mAdditionTimeRateToTargetException;	//对 触发debuff效果 的单位, debuff 时间加成比例. ( IT-6117 参考契译私掠 )
	public float additionTimeRateToTargetException{
		get{
			return this.mAdditionTimeRateToTargetException;
		}
		set{
			this.mAdditionTimeRateToTargetException = value;
		}
	}
	private float mAdditionTimeValueToSelfBuff;			//自己触发的 buff 的时间加值. ( IT-6117 参考契译私掠 )
	public float additionTimeValueToSelfBuff{
		get{
			return this.mAdditionTimeValueToSelfBuff;
		}
		set{
			this.mAdditionTimeValueToSelfBuff = value;
		}
	}
	private float mAdditionDamageRateToSameElement;			//普通火伤英雄技能术圣, 增加伤害. ( IT-6118、IT-6119参考的技能术圣 )
	/// <summary>
	/// Applied in ProcessDamage only when the attacker's and target's rdunit.element are equal.
	/// </summary>
	public float additionDamageRateToSameElement{
		get{
			return this.mAdditionDamageRateToSameElement;
		}
		set{
			this.mAdditionDamageRateToSameElement = value;
		}
	}
	private float mAdditionDamageRateToTargetException;		//背刺, 增加伤害, 减少灭魂1%
	/// <summary>
	/// Applied in ProcessDamage when the hitting SkillProperty's own event is of Debuff kind,
	/// whatever the target carries.
	/// </summary>
	public float additionDamageRateToTargetException{
		get{
			return this.mAdditionDamageRateToTargetException;
		}
		set{
			this.mAdditionDamageRateToTargetException = value;
		}
	}
	#endregion
	//*====================================================== 静态方法
	public static T Create<T>() where T:DUnit, new(){
		// Generic factory, so subclasses with a parameterless constructor are built through the
		// same call. Init still has to run once rdunit is set.
		T rtnResult = new T();
		return rtnResult;
	}
	
	//*====================================================== 公共方法
	#region Init
	public void Init(){
		// Requires rdunit to be assigned. Each current stat starts equal to its base and hpLeft
		// starts full. The backing fields are written directly, so the hpLeft setter's passives
		// and death check do not fire.
		this.mHpBase = rdunit.hp;
		this.mHpLeft = this.hpBase;
		this.mAtkBase = rdunit.atk;
		this.mAtk = this.mAtkBase;
		this.mDefBase = rdunit.def;
		this.mDef = this.mDefBase;
		this.mHitBase = rdunit.hit;
		this.mHit = this.mHitBase;
		this.mDodgeBase = rdunit.dodge;
		this.mDodge = this.mDodgeBase;
		this.mCritBase = rdunit.crit;
		this.mCrit = this.mCritBase;
		this.mCritDamageRateBase = rdunit.critDamageRate;
		this.mCritDamageRate = this.mCritDamageRateBase;
		this.mResistanceBadRate	= rdunit.resistance;
		this.mVampireRate = rdunit.eatBlood;
		// Bosses get a larger contact range: 1.5 becomes 7.5 in the city and 3 elsewhere. The
		// multiplication applies to the current value, so a second Init call scales it again.
		if(rdunit.boss){
			if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.City) {
				contactRange *= 5;
			} else {
				contactRange *= 2;
			}
		}
	}
	
	#endregion
	
	#region Update
	public void Update(float _deltaTime){
		// Expired entries are removed and the index stepped back, so the element that slides into
		// slot i is not skipped. A dead unit's properties still tick, with the extra flag set to
		// true.
		if(timedSkillPropertyList != null){
			for(int i=0; i<timedSkillPropertyList.Count; i++){
				SkillProperty tSkillProperty = timedSkillPropertyList[i];
				if(!tSkillProperty.active){
					timedSkillPropertyList.Remove(tSkillProperty);
					// Removing the entry again is a no-op. If no timed debuff remains, skills
					// bound to NotEffectedByException are disposed.
					RemoveTimedSkillProperty(tSkillProperty);
					i--; continue;
				}
				if(aUnit != null && !aUnit.ChkAlive()){
					tSkillProperty.Update(_deltaTime, true);
				}else{
					tSkillProperty.Update(_deltaTime);
				}
			}
		}
	}
	
	#endregion
	
	#region AddTimedSkillProperty
	public void AddTimedSkillProperty(SkillProperty _prop){
		// Only a positive duration or -1 is admitted; 0 and other negatives are dropped silently.
		// Only a positive-duration Debuff fires EffectedByException, so a -1 debuff never triggers
		// it.
		if(_prop.skillEvent.timeTotal > 0 || _prop.skillEvent.timeTotal == -1){
			timedSkillPropertyList.Add(_prop);
			if(_prop.skillEvent.timeTotal > 0 && _prop.rdSkillEvent.kindBuff == RDSkillEvent.KindBuff.Debuff && aUnit != null){
				aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.EffectedByException);
			}
		}
	}
	
	#endregion
	
	#region GetSameTimedSkillProperty
	/// <summary>
	/// Returns the first active entry with the same event id and the same origin unit, or null when
	/// none matches.
	/// </summary>
	public SkillProperty GetSameTimedSkillProperty(SkillProperty _prop){
		SkillProperty rtnResult = null;
		foreach(SkillProperty tSkillProperty in timedSkillPropertyList){
			if(tSkillProperty.rdSkillEvent.id == _prop.rdSkillEvent.id
				&& tSkillProperty.origUnit == _prop.origUnit
				&& tSkillProperty.active){
				rtnResult = tSkillProperty;
				break;
			}
		}
		return rtnResult;
	}
	
	#endregion
	
	#region RemoveTimedSkillProperty
	public void RemoveTimedSkillProperty(SkillProperty _prop){
		timedSkillPropertyList.Remove(_prop);
		if(!ChkEffectedBySkillProperty() && aUnit != null){
			aUnit.LeftSkillPropertyOfInUsing(RDSkillEvent.ConditionDispose.NotEffectedByException);
		}
	}
	
	#endregion
	
	#region ChkEffectedBySkillProperty
	/// <summary>
	/// True when any timed entry is a Debuff with timeTotal above 0, so entries lasting -1 do not
	/// count. GetExceptionCount applies the same test but counts every match.
	/// </summary>
	public bool ChkEffectedBySkillProperty(){
		bool rtnResult = false;
		foreach(SkillProperty tSkillProperty in timedSkillPropertyList){
			if(tSkillProperty.timeTotal > 0 && tSkillProperty.rdSkillEvent.kindBuff == RDSkillEvent.KindBuff.Debuff){
				rtnResult = true;
				break;
			}
		}
		return rtnResult;
	}
	
	#endregion
	
	#region GetExceptionCount
	/// <summary>
	/// Gets the exception count.
	/// 计算不良状态数量
	/// </summary>
	/// <returns>The exception count.</returns>
	public int GetExceptionCount(){
		int rtnResult = 0;
		foreach(SkillProperty tSkillProperty in timedSkillPropertyList){
			if(tSkillProperty.timeTotal > 0 && tSkillProperty.rdSkillEvent.kindBuff == RDSkillEvent.KindBuff.Debuff){
				rtnResult += 1;
			}
		}
		return rtnResult;
	}
	
	#endregion
	
	#region Non-Equipment Skill.Method
	/// <summary>
	/// Places the skill before the first non-Initiative entry, after any leading Initiative skills
	/// and ahead of the common attack. Example: [A(Initiative), Common] becomes [A, new, Common]
	/// and [Common] becomes [new, Common]. An empty or all-Initiative list gets the skill appended.
	/// </summary>
	public void CopySkillFromLibToUse(Skill _dSkill){
		int tAtkOrDef = -1;
		for(int i=0; i<skillList.Count; i++){
			if(skillList[i].rdSkill.kind != RDSkill.Kind.Initiative){
				tAtkOrDef = i;
				break;
			}
		}
		if(tAtkOrDef == -1){
			skillList.Add(_dSkill);
		}else{
			skillList.Insert(tAtkOrDef, _dSkill);
		}
	}
	
	/// <summary>
	/// Rebuilds skillList from rdunit: the common attack at index 0, then the initiative library,
	/// then passives whose open condition is met, then the leader skill for unit leaders. Only
	/// skillList and libSkillList are cleared here; passivitySkillList keeps what it already holds.
	/// </summary>
	public void InitSkill(){
		skillList.Clear();
		//普通攻击技能.
		if(rdunit.commonSkill != null){
			Skill tSkill	= Skill.Create(rdunit.commonSkill, this);
			skillList.Insert(0, tSkill);	//添加到列表第一个. 普通攻击与防御反击技能,
		}
		//主动技能库
		ResetSkillLib();
			
		//被动技能
		foreach(RDSkill tRDSkill in rdunit.skillList){
			if(tRDSkill.kind == RDSkill.Kind.Passivity && ChkSkillActive(tRDSkill)){
				// When rdunit.passive is set, passive skills are not instantiated; the warning
				// says their bonuses are already counted.
				if(!rdunit.passive)//已经是被动后,不能再加被动
				{
					Skill tDSkill = Skill.Create(tRDSkill, this);
					passivitySkillList.Insert(0,tDSkill);
				}else
				{
					UtilG.LogWarning(tRDSkill.name+", id = "+tRDSkill.id+", 已经计算过被动技能加成.不需要重复计算.");
				}
			}
		}
		//首领技能.
		if(rdunit.isUnitLeader && rdunit.leaderSkill != null && ChkLeaderSkillActive(rdunit.leaderSkill)){
			Skill tDSkill = Skill.Create(rdunit.leaderSkill, this);
			passivitySkillList.Insert(0,tDSkill);
		}
	}
	/// <summary>
	/// Inserting each skill at index 0 leaves libSkillList in the reverse order of
	/// rdunit.skillList. Skills whose sub has no events are discarded.
	/// </summary>
	public void ResetSkillLib(){
		libSkillList.Clear();
		//主动技能(战技)
		foreach(RDSkill tRDSkill in rdunit.skillList){
			if(tRDSkill.kind == RDSkill.Kind.Initiative && ChkSkillActive(tRDSkill)){
				Skill tDSkill = Skill.Create(tRDSkill, this);
				if (tDSkill.sub.skillEventList.Count > 0) {
				libSkillList.Insert(0,tDSkill);//添加到列表第一个
			}
		}
	}
}
	private bool ChkSkillActive(RDSkill _rdSkill){
		bool rtnResult = false;
		// An openCondition of 99 is unlocked by a non-null wakeFromData. Any other value, or 99
		// without wake data, is compared with star. Example: star 4 unlocks conditions 0 to 4.
		if(_rdSkill.openCondition == 99 && rdunit.wakeFromData != null ){
			rtnResult = true;
		}else if(_rdSkill.openCondition <= rdunit.star){
			rtnResult = true;
		}
		return rtnResult;
	}
	private bool ChkLeaderSkillActive(RDSkill _rdSkill){
		// Leader skills skip the wake-data rule and only compare openCondition with star.
		return _rdSkill.openCondition <= rdunit.star;
	}
	public void SetEnchatmentUtilCastSkill(SkillProperty _skillEvent){
		if(!mEnchantmentUtilList.Contains(_skillEvent)){
			mEnchantmentUtilList.Add(_skillEvent);
		}
	}
	public void ProcessEnchantmentUtilCastSkill(){
		// Leave is called only on non-null, active entries. The list is then cleared, so each
		// registered property is processed once.
		foreach(SkillProperty tSP in mEnchantmentUtilList){
			if(tSP != null && tSP.active){
				tSP.Leave();
			}
		}
		mEnchantmentUtilList.Clear();
	}
	
	#endregion
	
	#region Curse
	
	/// <summary>
	/// One curse slot per kind. Activating creates the curse on first use and otherwise re-points
	/// the existing one at the new property. Deactivating clears the slot only when the stored
	/// property is the one being removed, so a removal from an earlier property cannot cancel a
	/// curse another property has taken over. Kinds not listed are ignored.
	/// </summary>
	public void SetCurse(SkillCurse.Kind _kind, SkillProperty _skillProperty, bool _active){
		switch(_kind){
			case SkillCurse.Kind.Crit:{
				if(_active){
					if(skillCurseCrit == null){
						skillCurseCrit = SkillCurse.Create(_kind, _skillProperty, unit);
					}else{
						skillCurseCrit.skillProperty = _skillProperty;
					}
				}else{
					if(skillCurseCrit != null && skillCurseCrit.skillProperty == _skillProperty){
						skillCurseCrit = null;
					}
				}
				break;
			}
			case SkillCurse.Kind.Death:{
				if(_active){
					if(skillCurseDeath == null){
						skillCurseDeath = SkillCurse.Create(_kind, _skillProperty, unit);
					}else{
						skillCurseDeath.skillProperty = _skillProperty;
					}
				}else{
					if(skillCurseDeath != null && skillCurseDeath.skillProperty == _skillProperty){
						skillCurseDeath = null;
					}
				}
				break;
			}
			case SkillCurse.Kind.Damaged:{
				if(_active){
					if(skillCurseDamage == null){
						skillCurseDamage = SkillCurse.Create(_kind, _skillProperty, unit);
					}else{
						skillCurseDamage.skillProperty = _skillProperty;
					}
				}else{
					if(skillCurseDamage != null && skillCurseDamage.skillProperty == _skillProperty){
						skillCurseDamage = null;
					}
				}
				break;
			}
			case SkillCurse.Kind.CommonSkillAdditional:{
				if(_active){
					if(commonSkillAdditionalDamage == null){
						commonSkillAdditionalDamage = SkillCurse.Create(_kind, _skillProperty, unit);
					}else{
						commonSkillAdditionalDamage.skillProperty = _skillProperty;
					}
				}else{
					if(commonSkillAdditionalDamage != null && commonSkillAdditionalDamage.skillProperty == _skillProperty){
						commonSkillAdditionalDamage = null;
					}
				}
				break;
			}
			case SkillCurse.Kind.CommonSkillUseTime:{
				if(_active){
					if(commonSkillCurseUseTime == null){
						commonSkillCurseUseTime = SkillCurse.Create(_kind, _skillProperty, unit);
					}else{
						commonSkillCurseUseTime.skillProperty = _skillProperty;
					}
				}else{
					if(commonSkillCurseUseTime != null && commonSkillCurseUseTime.skillProperty == _skillProperty){
						commonSkillCurseUseTime = null;
					}
				}
				break;
			}
		}
	}
	#endregion
	
	#region StealBuff
	/// <summary>
	/// Takes up to _count active Buff entries from the targets of the skill's sub, in target order,
	/// ends them on their owners and re-creates each on this unit. A count of 0 or less, or no
	/// targets, does nothing.
	/// </summary>
	public void StealBuff(SkillProperty _skillProperty, int _count){
		if(_count <= 0){
			return ;
		}
		//
		List<Unit> tTargetList	= _skillProperty.skillEvent.skill.sub.GetTargets(false);
		if(tTargetList.Count == 0){
			return ;
		}
		//
		List<SkillProperty> tPropertyList = new List<SkillProperty>();
		foreach(Unit tUnit in tTargetList){
			foreach(SkillProperty tSkillProperty in tUnit.dUnit.timedSkillPropertyList){
				if(tSkillProperty.active && tSkillProperty.rdSkillEvent.kindBuff == RDSkillEvent.KindBuff.Buff){
					tPropertyList.Add(tSkillProperty);
					_count -= 1;
					// Both breaks stop the scan as soon as _count reaches 0, so later targets are
					// not examined.
					if(_count <= 0){
						break;
					}
				}
			}
			if(_count <= 0){
				break;
			}
		}
		//
		foreach(SkillProperty tProperty in tPropertyList){
			tProperty.Leave();
			mUnit.ShowFloatWord(Lang.inst().Get(2, 911), true, 4258267391u, 3671982335u, 1060378367u, false, false);
			// The new SkillEvent uses the same skill and a cloned event definition. Its unit is
			// nulled, the property is created for this unit, and Enter applies it here.
			SkillEvent tSkillEvent = SkillEvent.Create(tProperty.skillEvent.skill, (RDSkillEvent)UtilG.Clone(tProperty.skillEvent.rdSkillEvent));
			tSkillEvent.unit = null;
			SkillProperty tSP = SkillProperty.Create(tSkillEvent, unit);
			tSP.Enter();
		}
	}
	#endregion
	
	#region ProcessDisperse
	/// <summary>
	/// Ends active entries of the given kind until _count reaches 0. The count is tested after each
	/// entry, so with _count 0 or less only the first entry can be ended, and only when it matches.
	/// </summary>
	public void ProcessDisperse(RDSkillEvent.KindBuff _kind, int _count){
		for(int i=0; i<timedSkillPropertyList.Count; i++){
			SkillProperty tSkillProperty = timedSkillPropertyList[i];
			if(tSkillProperty.active && tSkillProperty.rdSkillEvent.kindBuff == _kind){
				tSkillProperty.Leave();
				_count -= 1;
			}
			if(_count <= 0){
				break;
			}
		}
	}
	#endregion

	#region 附加效果
	/// <summary>
	/// Burning, Sunder and Blinding each hold a single SkillEffect. The first add creates it and
	/// turns its particle on; later adds call UpdateLayers with 1. A removal clears it only when
	/// the requesting property is the owner, and only then returns true; other kinds return false.
	/// </summary>
	public bool SetSkillEffectSub(SkillProperty _property, SkillEffect.Kind _kind, bool _add){
		bool isRemove = false;
		switch(_kind){
			case SkillEffect.Kind.Burning:{
					if(_add){
							if(beenBurned == null){
								beenBurned = SkillEffect.Create(_property, _kind);//first time
								mUnit.SetSkillEffectParticle(SkillProperty.Kind.Buring, true, true);
							}else{
								beenBurned.UpdateLayers(_property,1);
							}
					}else{
							if(beenBurned != null && beenBurned.owner == _property){
								isRemove = true;
								beenBurned = null;
								mUnit.SetSkillEffectParticle(SkillProperty.Kind.Buring, false, true);
								UtilG.Log("SetSkillEffectSub 叠加类 remove");
							}else{
								isRemove = false;
							}
					}
					break;
			}
			case SkillEffect.Kind.Sunder:{
				if(_add){
					if(beenSunder == null){
						beenSunder = SkillEffect.Create(_property, _kind);
						mUnit.SetSkillEffectParticle(SkillProperty.Kind.Sunder, true, true);
					}else{
						beenSunder.UpdateLayers(_property,1);
					}
				}else{
					if(beenSunder != null && beenSunder.owner == _property){
						isRemove = true;
						beenSunder = null;
						mUnit.SetSkillEffectParticle(SkillProperty.Kind.Sunder, false, true);
					}else{
						isRemove = false;
					}
				}
				break;
			}
			case SkillEffect.Kind.Blinding:{
				if(_add){
					if(beenBlinding == null){
						beenBlinding = SkillEffect.Create(_property, _kind);
						mUnit.SetSkillEffectParticle(SkillProperty.Kind.Blinding, true, true);
					}else{
						beenBlinding.UpdateLayers(_property,1);
					}
				}else{
					if(beenBlinding != null && beenBlinding.owner == _property){
						isRemove = true;
						beenBlinding = null;
						mUnit.SetSkillEffectParticle(SkillProperty.Kind.Blinding, false, true);
					}else{
						isRemove = false;
					}
				}
				break;
			}
		}
		return isRemove;
	}
	#endregion
	
	#region Sharing
	/// <summary>
	/// Keeps both sides in step. Sharing adds _unit→value to this unit's sharingList and this
	/// unit→value to _unit's beenSharedDic; unsharing removes both. Adding an existing key or
	/// removing a missing one does nothing, so a changed ratio needs a remove before the re-add.
	/// </summary>
	public void UpdateSharingDamage(SkillProperty _skillProperty, Unit _unit, bool _share, float _value){
		if(_share){
			//1.添加当前方.
			if(!this.sharingList.ContainsKey(_unit)){
				this.sharingList.Add(_unit, _value);
				//2.添加到对方.
				if(_unit != null && !_unit.dUnit.mBeenSharedDic.ContainsKey(this.unit)){
					_unit.dUnit.mBeenSharedDic.Add(this.unit, _value);
				}
			}
		}else{
			//1.从当前方移除.
			if(this.sharingList.ContainsKey(_unit)){
				this.sharingList.Remove(_unit);
				//2.从对方移除.
				if(_unit != null && _unit.dUnit.mBeenSharedDic.ContainsKey(this.unit)){
					_unit.dUnit.mBeenSharedDic.Remove(this.unit);
				}
			}
		}
	}
	#endregion
	
	#region Free State
	/// <summary>
	/// Ends every active Freeze and Dizziness entry and leaves other effects in place.
	/// </summary>
	public void FreeState(){
		for(int i=0; i<timedSkillPropertyList.Count; i++){
			SkillProperty tSkillProperty = timedSkillPropertyList[i];
			if(tSkillProperty.active){
				switch(tSkillProperty.rdSkillEvent.property){
					case SkillProperty.Kind.Freeze:
					case SkillProperty.Kind.Dizziness:
						tSkillProperty.Leave();
						break;
				}
			}
		}
	}
	
	#endregion
	
	#region CalculateBaseDamage
	/// <summary>
	/// Calculates the base damage.
	/// </summary>
	/// <returns>The base damage.</returns>
	/// <param name="_atker">Attacker.</param>
	/// <param name="_target">Target.</param>
	public static float CalculateBaseDamage(Unit _atker, Unit _target){
		// Scales attack by the attack–defense balance: atk + atk·(atk − def)/(atk + def). Example:
		// atk 100 with def 50 gives 133.3, def 100 gives 100, and def 300 gives 50. With
		// ignoreDefPoint above 0, defense counts as 0 and the result is twice atk. A zero
		// denominator is replaced by 1.
		DUnit tAtker	= _atker.dUnit;
		float tAtk		= tAtker.atk;
		float tDef		= 0f;
		if(tAtker.ignoreDefPoint > 0){
			tDef		= 0f;
		}else{
			tDef		= _target.dUnit.def;
		}
		float tDefTemp		= tAtk - tDef;
		float tDefTemp3		= tAtk + tDef;
		if(tDefTemp3 == 0){
			tDefTemp3		= 1;
		}
		float tDefTemp2		= tAtk + tAtk*tDefTemp/tDefTemp3;
		return tDefTemp2;
	}
	#endregion

	#region Damage
	public static void ProcessDamage(SkillProperty _skillProperty, DUnit _atker, Unit _target, float _baseDamage, bool _effect = false, string _flag = "", bool _useShare = true, bool _fromAgainst = false)
	{
		 var _skillProperty2 = _skillProperty;
		  var _atker2 = _atker;
		  var _target2 = _target;
		  var _baseDamage2 = _baseDamage;
		// A null attacker, as UseBeenSharedDamage passes, skips the hit roll, the crit roll and
		// every attacker-side modifier, and no lifesteal or reflection follows.
		DUnit dunit = _atker2;
		 
		Atk.Round.Result result = null;
		if (_skillProperty2 != null)
		{
			result = _skillProperty2.result;
		}
		bool hit = true;
		// Effect damage (_effect true) always hits and never crits.
		if (!_effect && dunit != null)
		{
			hit = dunit.CaculateHit(_target2);
		}
		if (result != null)
		{
			result.isHit = hit;
		}
		if (!hit)
		{
			// A miss ends the call: no damage, no curses and no BeenAttacked events.
			_target2.mUnit.ShowFloatWord("Miss", false, uint.MaxValue, 1515145983u, 1515145983u, false, false);
		}
		else
		{
			float damage = _baseDamage2;
			bool isCrit = false;
			if (!_effect)
			{
				// A guaranteed crit consumes one sureCritPoint. Otherwise the chance is crit minus
				// the target's resistanceCrit, tested against an integer roll of 0..99: crit 30
				// with resistance 10 crits on rolls 0..19, which is 20%.
				if (dunit != null && dunit.sureCritPoint > 0)
				{
					isCrit = true;
					dunit.sureCritPoint--;
				}
				else if (dunit != null && dunit.crit - _target2.dUnit.resistanceCrit > Random.Range(0, 100))
				{
					isCrit = true;
				}
			}
			if (result != null)
			{
				result.isCrit = isCrit;
			}
			if (isCrit)
			{
				if (dunit != null)
				{
					damage *= 1f + dunit.critDamageRate / 100f;
				}
				else
				{
					damage *= 1.5f;
				}
			}
			float damageRate = (dunit == null) ? 0f : dunit.additionDamageRate;
			damageRate = ProcessMoShenAddAtk(damageRate,_atker,_target);
			float damageValue = (dunit == null) ? 0f : dunit.additionDamageValue;
			float additionInjuryRate = _target.dUnit.additionInjuryRate;
			additionInjuryRate = ProcessMoShenAddDec(additionInjuryRate,_atker,_target);//魔神降低伤害，新增伤害加成
			// Worked example: base 100, damage rate 20, damage value 10, target injury rate 50,
			// injury value 5 gives (100·1.2 + 10)·1.5 + 5 = 200. The MoShen helpers have already
			// adjusted both rates.
			damage = (damage * (1f + damageRate / 100f) + damageValue) * (1f + additionInjuryRate/100) + _target.dUnit.additionInjuryValue;
			// The three conditional bonuses below stack multiplicatively on that total.
			if (dunit != null && dunit.additionDamageRateToWhichInException != 0f && _target.dUnit.ChkEffectedBySkillProperty())
			{
				damage *= 1f + dunit.additionDamageRateToWhichInException / 100f;
			}
			if (dunit != null && dunit.additionDamageRateToSameElement != 0f && dunit.rdunit.element == _target.dUnit.rdunit.element)
			{
				damage *= 1f + dunit.additionDamageRateToSameElement / 100f;
			}
			if (dunit != null && dunit.additionDamageRateToTargetException != 0f && _skillProperty2 != null && _skillProperty2.rdSkillEvent.kindBuff == RDSkillEvent.KindBuff.Debuff)
			{
				damage *= 1f + dunit.additionDamageRateToTargetException / 100f;
			}
			int result2 = 0;
			if (dunit != null)
			{
				// The element comparison returns 1 to add 30% or -1 to remove 30%; any other
				// result leaves damage unchanged. Example: 200 becomes 260 or 140.
				result2 = Cf.CheckAdditiveEffect(dunit.rdunit.element, _target.dUnit.rdunit.element);
			}
			if (result2 == 1)
			{
				damage += damage * 0.3f;
			}
			else if (result2 == -1)
			{
				damage -= damage * 0.3f;
			}
			if (_useShare)
			{
				// Shared units take their part before the shield, so the shield only absorbs what
				// remains for this target. _useShare false, as in redirected hits, stops a share
				// from being shared again.
				damage = _target.dUnit.UseBeenSharedDamage(damage);
			}
			damage = _target.dUnit.UseShield(damage);
			// result.totalDamage records the rounded value before the clamp at 0 and before the
			// single-hit cap.
			damage = Mathf.Ceil(damage);
			if (result != null)
			{
				result.totalDamage = damage;
			}
			damage = Mathf.Max(0f, damage);
			if (damage >= 0f)
			{
				float hpLeft = _target.dUnit.hpLeft;
				if (_target.dUnit.singleDamageShiledPoint > 0)
				{
					SkillProperty kSkillProperty = _target.dUnit.singleDamageShieldOwner;
					if (kSkillProperty == null)
					{
						UtilG.LogWarning("tSp为空 _target.dUnit = " + _target.aUnit.name + ", _target.dUnit.singleDamageShiledPoint = " + _target.dUnit.singleDamageShiledPoint);
					}
					else
					{
						float tValue = 0f;
						float hpBase = 0f;
						// For a percentage event, the cap is value% of hpBase, taken from the
						// origin unit when rateIsMe and from the property's unit otherwise.
						// Example: hpBase 2000 with value 10 caps each hit at 200.
						if (kSkillProperty.rdSkillEvent.isRate)
						{
							if (kSkillProperty.rdSkillEvent.rateIsMe)
							{
								hpBase = kSkillProperty.origUnit.dUnit.hpBase;
							}
							else
							{
								hpBase = kSkillProperty.unit.dUnit.hpBase;
							}
							tValue = hpBase * kSkillProperty.value / 100f;
						}
						else
						{
							tValue = kSkillProperty.value;
						}
						damage = Mathf.Min(damage, tValue);
					}
				}
				// Damage to enemy-camp units is added, truncated to int and after the cap, to the
				// opposing policy center's running total.
				if (_target != null && _target.policyCenter.campEnum == DCamp.CampEnum.Enemy)
				{
					_target.policyCenter.opponentPolicyCenter.StatisticalAllhurt += (int)damage;
				}
				// New HP is clamped to 0..rdunit.hp and rounded up. It is written only if the
				// target is still alive, through the hpLeft setter so HP passives and the death
				// message fire, and result.killed is set when that write kills it.
				hpLeft = _target.dUnit.hpLeft - damage;
				hpLeft = Mathf.Max(0f, hpLeft);
				hpLeft = Mathf.Min(hpLeft, _target.dUnit.rdunit.hp);
				hpLeft = Mathf.Ceil(hpLeft);
				string kFloatWord = damage.ToString("F0");
				uint back2 = 3983278335u;
				uint textColor2 = 3053486591u;
				uint texColor = 1108158463u;
				// Hits from non-Initiative skills use a second colour set. The float word is
				// prefixed by _flag and shown with a different flag argument when one is given.
				if (_skillProperty2 != null && _skillProperty2.skillEvent.skill.rdSkill.kind != RDSkill.Kind.Initiative)
				{
					back2 = 4258267391u;
					textColor2 = 3671982335u;
					texColor = 1060378367u;
				}
				string word = kFloatWord;
				word = _flag + word;
				if (string.IsNullOrEmpty(_flag))
				{
					_target.mUnit.ShowFloatWord(word, false, back2, textColor2, texColor, isCrit, false);
				}
				else
				{
					_target.mUnit.ShowFloatWord(word, true, back2, textColor2, texColor, isCrit, false);
				}
				if (_target.aUnit.ChkAlive())
				{
					_target.dUnit.hpLeft = hpLeft;
					_target.mUnit.UpdateBloodBar();
					if (!_target.aUnit.ChkAlive() && result != null)
					{
						result.killed = true;
					}
				}
				// Lifesteal and reflection need a living attacker. _fromAgainst is true for
				// reflected damage, so a reflected hit is not reflected back again.
				if (_atker2 != null && _atker2.aUnit.ChkAlive())
				{
					dunit.ProcessVampire(damage);
					if (!_fromAgainst)
					{
						_target.dUnit.ProcessAgainstInjury(_atker2.unit, damage);
					}
				}
				// The crit curse runs only on crits and the damage curse on every landed hit. The
				// common-skill curse sits on the attacker and is skipped for effect damage.
				if (isCrit && _target.dUnit.skillCurseCrit != null)
				{
					_target.dUnit.skillCurseCrit.ProcessCrit(damage);
				}
				if (_target.dUnit.skillCurseDamage != null)
				{
					_target.dUnit.skillCurseDamage.ProcessDamage();
				}
				//被普通技能炸弹时
				if (!_effect && _atker2 != null && _atker2.commonSkillAdditionalDamage != null)
				{
					_atker2.commonSkillAdditionalDamage.ProcessCommonSkillAdditionalDamage(_target2);
				}
				if (_target != null)
				{
					// When the skill carries a result, a fresh Result holding only this hit's
					// damage goes to BeenAttackedByDeadly; otherwise null is passed. BeenAttacked
					// fires only when there is an attacker.
					Atk.Round.Result result3 = result;
					if (result3 != null)
					{
						result3 = Atk.Round.Result.Create(null, null);
						result3.totalDamage = damage;
					}
					_target.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.BeenAttackedByDeadly, result3);
					if(_atker2 != null)
					{
						//Execute Condition-Valid event.
						_target.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.BeenAttacked);
					}
				}
				if (isCrit)
				{
					if (_target != null)
					{
						_target.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.CritByBeenAttacked);
					}
					if (_atker2 != null)
					{
						_atker2.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.CritByAttack);
					}
				}
			}
		}
	}

	/// <summary>
	/// In MoShen modes, when the target is a boss and the attacker's kindId appears in the
	/// comma-separated cards list, the first number of hurt is added to the damage rate. Example:
	/// rate 20 with hurt "50,30" gives 70. int.Parse throws FormatException on a non-numeric entry.
	/// </summary>
	private static float ProcessMoShenAddAtk(float _rate, DUnit _atker, Unit _target)
	{
		float rtnResult = _rate;
		if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShen || Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShenWake)
		{
			if(_atker != null && _target.dUnit.rdunit.boss && Dt.inst.dGhostMap != null && Dt.inst.dGhostMap.cards != null && Dt.inst.dGhostMap.hurt != null)
			{
				string[] faultids = Dt.inst.dGhostMap.cards.Split(new char[]{','});
				bool flag = false;
				for(int i=0;i<faultids.Length;i++){
					if (int.Parse(faultids[i])==_atker.rdunit.kindId) {
						flag = true;
					}
				}
				if(flag){
					string[] result2 = Dt.inst.dGhostMap.hurt.Split(new char[]{','});
					rtnResult = rtnResult + int.Parse(result2[0]);
				}
			}
		}
		return rtnResult;
	}
	/// <summary>
	/// Mirror of the attack bonus. When the attacker is a boss and the target's kindId is listed,
	/// the second hurt number is subtracted from the target's injury rate: rate 0 with "50,30"
	/// gives -30, cutting that factor to 0.7. A hurt list with one entry makes result2[1] throw
	/// IndexOutOfRangeException.
	/// </summary>
	private static float ProcessMoShenAddDec(float _rate, DUnit _atker, Unit _target)
	{
		float rtnResult = _rate;
		if(Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShen || Dt.inst.mapOrCity == Cf.MapOrCityEnum.MoShenWake)
		{
			if(_atker != null && _atker.rdunit.boss && Dt.inst.dGhostMap != null && Dt.inst.dGhostMap.cards != null && Dt.inst.dGhostMap.hurt != null)
			{
				string[] attacked_heroids = Dt.inst.dGhostMap.cards.Split(new char[]{','});
				bool flag = false;
				for(int i=0;i<attacked_heroids.Length;i++){
					if (int.Parse(attacked_heroids[i])==_target.dUnit.rdunit.kindId) {
					flag = true;
		}
	}
				if(flag){
					string[] result2 = Dt.inst.dGhostMap.hurt.Split(new char[]{','});
					rtnResult = rtnResult - int.Parse(result2[1]);
				}
			}
		}
		return rtnResult;
	}
	#endregion

	#region Cure
	/// <summary>
	/// Heals with the same crit test as damage, but without the target's crit resistance and
	/// without consuming sureCritPoint, then applies the target's beenCuredRate. Example: base 100,
	/// a crit at critDamageRate 50 and beenCuredRate 20 gives 100·1.5·1.2 = 180.
	/// </summary>
	public static void ProcessCure(SkillProperty _skillProperty, DUnit _atker, Unit _target, float _baseCure, bool _effect = false, string _flag = "")
	{
		DUnit dunit = _atker;
		Atk.Round.Result result = null;
		if (_skillProperty != null)
		{
			result = _skillProperty.result;
		}
		if (result != null)
		{
			result.isCure = true;
		}
		float cure = _baseCure;
		bool isCrit = false;
		if (dunit != null && dunit.sureCritPoint > 0)
		{
			isCrit = true;
		}
		else if (dunit != null && dunit.crit > Random.Range(0, 100))
		{
			isCrit = true;
		}
		if (result != null)
		{
			result.isCrit = isCrit;
		}
		if (isCrit)
		{
			if (dunit != null)
			{
				cure *= 1f + dunit.critDamageRate / 100f;
			}
			else
			{
				cure *= 1.5f;
			}
		}
		cure *= 1f + _target.dUnit.beenCuredRate / 100f;
		cure = Mathf.Ceil(cure);
		// HP is capped at rdunit.hp, not hpBase. A cure of 0 or less changes nothing and shows
		// nothing, and on a dead target the hpLeft setter ignores the write.
		float hpLeft = _target.dUnit.hpLeft + cure;
		hpLeft = Mathf.Max(0f, hpLeft);
		hpLeft = Mathf.Min(hpLeft, _target.dUnit.rdunit.hp);
		hpLeft = Mathf.Ceil(hpLeft);
		if (cure > 0f)
		{
			uint textColor = 2935947519u;
			uint texColor = 7035903u;
			uint back = 3159039u;
			string kFloatWord = cure.ToString("F0");
			string word = "+" + kFloatWord;
			word = _flag + word;
			_target.mUnit.ShowFloatWord(word, false, textColor, texColor, back, isCrit, false);
			_target.dUnit.hpLeft = hpLeft;
			_target.mUnit.UpdateBloodBar();
			Vector3 blindingPos = _target.mUnit.GetPositionByBlindingPos(Cf.BlindingPosition.FootBetweenLR) - _target.tf.position;
			string prefabName = string.Empty;
			if (_target.mUnit != null && _target.mUnit.dUnit != null && _target.mUnit.dUnit.rdunit != null)
			{
				// The heal particle is chosen by the target's element, with the plain prefab used
				// for other elements or missing data.
				switch (_target.mUnit.dUnit.rdunit.element)
				{
				case Cf.ElementEnum.Water:
					prefabName = "huifu_danti_water";
					break;
				case Cf.ElementEnum.Fire:
					prefabName = "huifu_danti_fire";
					break;
				case Cf.ElementEnum.Wind:
					prefabName = "huifu_danti_wind";
					break;
				case Cf.ElementEnum.Light:
					prefabName = "huifu_danti_light";
					break;
				case Cf.ElementEnum.Dark:
					prefabName = "huifu_danti_dark";
					break;
				default:
					prefabName = "huifu_danti";
					break;
				}
			}
			else
			{
				prefabName = "huifu_danti";
			}
			Util3D.PlayParticleEffectRg(_target.tf, "internalEffect/Rg/Prefab/mingzhong/" + prefabName, blindingPos, 1f, 3f, false);
		}
	}

	#endregion
	
	#region Private Method
	/// <summary>
	/// Hit chance is hit minus the target's dodge, never below 10, tested against an integer roll
	/// of 0..99. Example: hit 80 with dodge 30 gives 50%, and any value of 100 or more always hits.
	/// ignoreDodgePoint above 0 hits without a roll and is not consumed. A miss fires the target's
	/// DodgeByBeenAttacked passives.
	/// </summary>
	private bool CaculateHit(Unit _target){
		//忽略闪避计数器
		if(ignoreDodgePoint > 0){
			return true;
		}
		float tCount = Mathf.Max(10f, (hit - _target.dUnit.dodge));
		if(tCount > Random.Range(0, 100)){
			return true;
		}
		//Execute Condition-Valid event.
		//被攻击后的闪避要触发
		_target.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.DodgeByBeenAttacked);
		return false;
	}
	
	/// <summary>
	/// ignoreDamagePoint cancels the whole hit and shows a float word. Otherwise hpShield absorbs:
	/// a 50 shield against 80 passes 30 and empties the shield, firing its removal events, while a
	/// 100 shield against 80 leaves 20 and passes 0.
	/// </summary>
	private float UseShield(float _damage){
		float rtnResult = _damage;
		if(ignoreDamagePoint > 0){
			mUnit.ShowFloatWord(Lang.inst().Get(2, 912), true, 4258267391u, 3671982335u, 1060378367u, false, false);
			rtnResult = 0;
		}else if(hpShield > 0){//使用吸收盾.
			if(hpShield <= _damage){
				float tReturn = _damage - hpShield;
				hpShield = 0f;
				rtnResult = tReturn;
			}else{
				float tDmg = hpShield - _damage;
				hpShield = tDmg;
				rtnResult = 0;
			}
		}
		return rtnResult;
	}

	/// <summary>
	/// Moves part of the hit to each unit in beenSharedDic by its percentage. When the percentages,
	/// excluding this unit's own key, sum above 100, they are scaled so the parts add up to the
	/// whole hit. Example: 60 and 80 sum to 140, giving divisor 1.4, so a 100 hit sends 42.9 and
	/// 57.1 and leaves 0; a single 30 sends 30 and leaves 70.
	/// </summary>
	public float UseBeenSharedDamage(float _damage){
		float rtnResult = _damage;
		if(mBeenSharedDic.Count == 0){
			return rtnResult;
		}
		float tWholeValue = 0;
		foreach(KeyValuePair<Unit, float> tKVP in mBeenSharedDic){
			if(tKVP.Key == unit){
				continue;
			}
			tWholeValue += tKVP.Value;
		}
		if(tWholeValue > 100){
			tWholeValue /= 100;
		}else{
			tWholeValue = 1;
		}
		foreach(KeyValuePair<Unit, float> tKVP in mBeenSharedDic){
			float tDamage = tKVP.Value/100*_damage/tWholeValue;
			// Redirected parts go through ProcessDamage without an attacker and with sharing off.
			// They cannot miss or crit and are not shared onward, but the receiver's shield still
			// applies.
			ProcessDamage(null, null, tKVP.Key, tDamage, false, string.Empty, false, false);
			rtnResult -= tDamage;
		}
		rtnResult = Mathf.Max(0, rtnResult);
		return rtnResult;
	}
	
	public void ProcessVampire(float _damage){
		if(aUnit != null && aUnit.ChkAlive()){
			// Heals through ProcessCure with no healer, so it cannot crit, but the unit's own
			// beenCuredRate still applies.
			float tCure = _damage*vampireRate/100;
			if(tCure > 0){
				ProcessCure(null, null, unit, tCure, false, string.Empty);
			}
		}
	}

	/// <summary>
	/// Reflection adds three parts: damage·rate/100, a flat value, and a percentage of the
	/// attacker's hpBase. Example: 200 damage with rate 10, value 5 and 1% of a 3000-hp attacker
	/// gives 20 + 5 + 30 = 55. Both units must be alive and the damage positive.
	/// </summary>
	public void ProcessAgainstInjury(Unit _atker, float _damage){
		if(aUnit != null && aUnit.ChkAlive() && _atker != null && _atker.aUnit.ChkAlive() && _damage > 0){
			float tDamage = 0;
			if(againstInjuryRate > 0){
				tDamage += _damage*againstInjuryRate/100;
			}
			if(againstInjuryValue > 0){
				tDamage += againstInjuryValue;
			}
			if(againstInjuryRateByTargHPBase > 0){
				tDamage += againstInjuryRateByTargHPBase/100*_atker.dUnit.hpBase;
			}
			if(tDamage > 0){
				// Sent as effect damage with _fromAgainst true: no hit or crit roll, a localized
				// prefix on the float word, and no further reflection.
				ProcessDamage(null, this, _atker, tDamage, true, Lang.inst().Get(2, 873), true, true);
			}
		}
	}

	#endregion
}
}
