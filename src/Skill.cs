/*
 * Runtime skill logic for battle units. Skill holds one unit's copy of a configured skill:
 * remaining uses, cooldown, state and cast speed. CheckCanCast gates a cast and may first send a
 * move that lines the caster up with its target. ProcessWhenCastHasResult spends a use, runs the
 * after-cast events of the current Sub, and builds a fresh Sub while uses remain. Sub sorts cloned
 * skill events into main, after-skill and linked lists and collects their targets. SkillCurse
 * applies damage, cure and extra-use effects from a skill property, and SkillEffect counts stacked
 * layers capped at MAX_LAYER.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class Skill
	{
		public enum StateEnum
		{
			Reset,							//同一瞬间，所有数据重置
			CD,								//只能技能处于cd
			Locked,							//技能锁住阶段，途中不能再出现StateEnum.Reset
			Adjusting,						//初始角色站位校正
			AdjustComplete,					//校正位置完成
			Disposed,						//被释放
		}
		
		public enum CastResult
		{
			Success,						//施放成功
			Interrupted,					//施放中断
		}
		
		/// <summary>
		/// CheckCanCast returns only Yes or No; Disabled is not produced by the code shown.
		/// </summary>
		public enum CastCheckResult
		{
			Yes,
			No,
			Disabled,
		}
		
		/// <summary>
		/// The bool is true when every cached affected unit has reported in, and false when the
		/// pending callback is replaced by a newer SetCacheEffectedList call.
		/// </summary>
		public delegate void MCallbackBoolSkill( bool _bool, Skill _dskill);
		
		/// <summary>
		/// 属性
		/// </summary>
		public const float CD_BASE_TIME = 3f;		
		/// <summary>
		/// Neither Create overload sets this field, so the caller must assign it before
		/// CheckCanCast, ProcessWhenCastHasResult or UseAfter, which all dereference it.
		/// </summary>
		public Unit unit;
		public DUnit dUnit;
		public RDSkill rdSkill;
		/// <summary>
		/// Remaining casts in the current round. A successful cast lowers it, and at 0
		/// CheckCanSelected refuses the skill.
		/// </summary>
		public int canUseTimes = 1;
		/// <summary>
		/// Set to dUnit.skillInterval when the state becomes CD and to 0 on Reset. Nothing in this
		/// class counts it down.
		/// </summary>
		public float remindingCd;
		public StateEnum mStateEnum;
		private float mCastSpeed = 1f;
		public RDUnitAnim rdUnitAnim;
		public Sub sub;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		private Skill()
		{
			
		}
		
		/// <summary>
		/// Gets or sets the cast speed.
		/// </summary>
		/// <value>
		/// The cast speed.
		/// </value>
		public float castSpeed
		{
			get
			{
				return mCastSpeed;
			}
			set
			{
				// Only an upper bound is applied: atkCount 6 gives 12, which is stored as 10,
				// while negative values pass through unchanged.
				mCastSpeed = Mathf.Min( 10f, value);
			}
		}
		
		
		/// <summary>
		/// Create the instance.
		/// </summary>	
		public static Skill Create()
		{
			// Bare instance with no rdSkill, dUnit or Sub. ChkSkillEffectTrig uses it only as a
			// carrier for a one-off event.
			Skill skill = new Skill();
			return skill;
		}
		
		/// <summary>
		/// Create the instance with params.
		/// </summary>	
		public static Skill Create( RDSkill _data, DUnit _dUnit)
		{
			Skill skill = new Skill();
			skill.rdSkill = _data;
			skill.dUnit = _dUnit;
			// Init reads rdSkill at once, so _data must be non-null. For active kinds its animList
			// must hold at least one entry.
			skill.Init();
			return skill;
		}
		
		/// <summary>
		/// 初始化当前实例
		/// </summary>
		private void Init()
		{
			// Passive and leader skills keep the defaults: one use, cast speed 1 and no animation.
			if( rdSkill.kind == RDSkill.Kind.Passivity || rdSkill.kind == RDSkill.Kind.Leader)
			{
			}
			else
			{
				// Random.Range with ints excludes the upper bound, so any index from 0 to Count-1
				// can be chosen.
				rdUnitAnim = rdSkill.animList[Random.Range( 0, rdSkill.animList.Count)];
				
				if( rdSkill.kind == RDSkill.Kind.UnitCommon)
				{
					canUseTimes = 1;
				}
				else
				{
					canUseTimes = rdSkill.atkCount;
				}
				
				// Several uses speed the cast up: atkCount 3 gives castSpeed 6, and a single use
				// leaves it at 1.
				if( canUseTimes > 1)
				{
					castSpeed = rdSkill.atkCount * 2;
				}
				
			}

			sub = Skill.Sub.Create( this);
		}
		
		/// <summary>
		/// Gets or sets the state enum.
		/// </summary>
		/// <value>
		/// The state enum.
		/// </value>
		public StateEnum stateEnum
		{
			get
			{
				return mStateEnum;
			}
			set
			{
				// Each assignment reruns its side effect, even when the state is unchanged. Reset
				// zeroes the cooldown, CD reloads it from dUnit.skillInterval, and every other
				// state is only stored.
				switch( value)
				{
				case StateEnum.Reset:
					remindingCd = 0;
					break;
				case StateEnum.CD:
					remindingCd = dUnit.skillInterval;
					break;
				case StateEnum.Locked:
					break;
				case StateEnum.Adjusting:
					break;
				}
				mStateEnum = value;
			}
		}
		
		/// <summary>
		/// Checks if can throw.
		/// </summary>
		/// <returns>
		/// The can throw.
		/// </returns>
		public bool CheckCanThrow( Unit _caster)
		{
			// Checks the caster's condition alone: in battle, alive, and not frozen or stunned.
			// Silence blocks every kind except UnitCommon. Skill state and remaining uses are not
			// checked here.
			bool bo = true;
			
			if( _caster.policyCenter.teamState != PolicyCenter.TeamState.InBattle)
			{
				return false;
			}
			
			if( !_caster.aUnit.ChkAlive())
			{
				return false;
			}
			
			if( _caster.dUnit.beenSilencedPoint > 0 && rdSkill.kind != RDSkill.Kind.UnitCommon)
			{
				return false;
			}
			
			if( _caster.dUnit.beenFrozenPoint > 0)
			{
				return false;
			}
			
			if( _caster.dUnit.beenVertigoPoint > 0)
			{
				return false;
			}
			
			return bo;
		}
		
		/// <summary>
		/// Checks if can selected.
		/// </summary>
		/// <returns>
		/// The can selected.
		/// </returns>
		public bool CheckCanSelected( Unit _caster)
		{
			// Stricter than CheckCanThrow. The skill must also be in Reset, the caster must not be
			// moving, and a use must remain. The team battle state is not checked.
			if( stateEnum != StateEnum.Reset)
			{
				return false;
			}
			
			if( !_caster.aUnit.ChkAlive())
			{
				return false;
			}
			
			if( _caster.stateMachine.currentState.stateEnum == global::com.rg.VeldeTor.StateEnum.STA_MOVE)
			{
				return false;
			}
			
			if( canUseTimes == 0)
			{
				return false;
			}
			
			if( _caster.dUnit.beenSilencedPoint > 0 && rdSkill.kind != RDSkill.Kind.UnitCommon)
			{
				return false;
			}
			
			if( _caster.dUnit.beenFrozenPoint > 0)
			{
				return false;
			}
			
			if( _caster.dUnit.beenVertigoPoint > 0)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Checks if can cast.
		/// </summary>
		/// <returns>
		/// If not CheckCanCast then return true.
		/// </returns>
		public CastCheckResult CheckCanCast()
		{
			// While the game is paused (timeScale 0 or less) nothing can be cast.
			if( Time.timeScale <= 0)
			{
				return CastCheckResult.No;
			}
			
			// A caster whose latest animation is the hit reaction must wait.
			if( unit.mUnit.CheckLastestAnimEnum( Cf.Anim.BEENATTACKED))
			{
				return CastCheckResult.No;
			}
			
			if( stateEnum == StateEnum.Adjusting)
			{
				return CastCheckResult.No;
			}
			
			if( !unit.aUnit.ChkAlive())
			{
				return CastCheckResult.No;
			}
			
			if( unit.dUnit.beenSilencedPoint > 0 && rdSkill.kind != RDSkill.Kind.UnitCommon)
			{
				return CastCheckResult.No;
			}
			
			//冰冻为最严谨的状态
			if( unit.dUnit.beenFrozenPoint > 0)
			{
				return CastCheckResult.No;
			}
			
			if( unit.dUnit.beenVertigoPoint > 0)
			{
				return CastCheckResult.No;
			}
			
			if( unit.policyCenter.teamState != PolicyCenter.TeamState.InBattle)
			{
				return CastCheckResult.No;
			}
			
			if( unit.stateMachine.currentState.stateEnum == global::com.rg.VeldeTor.StateEnum.STA_MOVE)
			{
				return CastCheckResult.No;
			}
			
			if( unit.target == null || unit.target.unit == null)
			{
				return  CastCheckResult.No;
			}
			else
			{
				// The target is refreshed before the distance is measured, so the move below uses
				// its current slot.
				unit.target.Update();
			}
			
			// The distance is in unit-box steps and is turned into world units through
			// scaleFactor.x along Vector3.left. For example, 2 steps with a scale of 1.5 means 3
			// units to the left, and a negative count moves right.
			int moveDist = UnitBox.GetNeedMoveDist( unit, unit.target.unit);
			if( moveDist != 0)
			{
				// Only one adjusting move is issued. Later calls return No at the earlier
				// Adjusting check until the callback sets AdjustComplete.
				if( stateEnum != Skill.StateEnum.Adjusting)
				{
					unit.dUnit.unitBox.StartMoving( moveDist);
					float moveDist2 = moveDist * UnitBox.scaleFactor.x;
					
					Vector3 targetPos = unit.tf.position + Vector3.left * moveDist2;
					StateMove.Move mm = StateMove.Move.Create( unit, StateMove.MoveKindEnum.MoveTowardPos, targetPos, delegate(object[] _subParams) {
						stateEnum = Skill.StateEnum.AdjustComplete;
						if( unit.target != null)
						{
							unit.tf.LookAt( unit.target.unit.tf);
						}
						unit.dUnit.unitBox.OnMoveComplete();
					});
					// Adjusting is set before Send, so a move that completes during Send leaves
					// AdjustComplete in place instead of having it overwritten.
					stateEnum = Skill.StateEnum.Adjusting;
					unit.messageMgr.Create( MessageEnum.MoveTowardPos, 0, mm).Send();
				}
				return CastCheckResult.No;
			}
			
			if( stateEnum == StateEnum.Adjusting)
			{
				return CastCheckResult.No;
			}
			
			// Casting needs at least one target from the main event. A Sub without a main event
			// yields null and blocks the cast.
			List<Unit> castTargets = sub == null ? null : sub.GetTargets();
			if( castTargets == null || castTargets.Count == 0)
			{
				return CastCheckResult.No;
			}
			
			// Returning to Reset also zeroes remindingCd.
			stateEnum = StateEnum.Reset;
			return CastCheckResult.Yes;
		}
		
		/// <summary>
		/// Processes the cast has result.
		/// </summary>
		public void ProcessWhenCastHasResult( Unit _caster, CastResult _castResult)
		{
			switch( _castResult)
			{
			case CastResult.Success:
				canUseTimes--;
				
				if( rdSkill.kind == RDSkill.Kind.UnitCommon)
				{
					// Random.Range(1, 101) yields 1 to 100, so a rate of 30 grants an extra use
					// 30% of the time. Speed then follows the remaining uses: 0 becomes 1 after
					// the increment, giving castSpeed 4.
					if( dUnit.additonAttackRate >= Random.Range( 1, 101))
					{
						canUseTimes ++;
						castSpeed = canUseTimes * 4;
						
						_caster.mUnit.ShowFloatWord( Lang.inst().Get( 2, 923), true,
						                            Cf.Colors.generalFontColor.hex,
						                            Cf.Colors.generalFontBorderColor.hex,
						                            Cf.Colors.fightAccessColor.hex);
					}
					
					// A curse can add uses with a diminishing chance; see
					// ProcessCommonSkillUseTime.
					if( _caster.dUnit.commonSkillCurseUseTime != null)
					{
						bool isEnchanted = _caster.dUnit.commonSkillCurseUseTime.ProcessCommonSkillUseTime( this);
						
						if( isEnchanted)
						{
							castSpeed = canUseTimes * 4;
						}
					}
				}
				
				// When uses run out, speed returns to 1. A UnitCommon skill is topped back up to
				// at least one use so it can be selected again, while every other kind stays at 0.
				if( canUseTimes > 0)
				{
					stateEnum = StateEnum.Reset;
				}
				else
				{
					castSpeed = 1;
					if( rdSkill.kind == RDSkill.Kind.UnitCommon)
					{
						canUseTimes = Mathf.Max( 1, canUseTimes);
					}
					else
					{
						canUseTimes = 0;
					}
				}
				
				// The caster's shared cooldown is reset on both success and interruption.
				_caster.aUnit.mCdPublic.stateEnum = AUnit.CdPublic.StateEnum.Reset;
				
				unit.dUnit.ProcessEnchantmentUtilCastSkill();
				// UseAfter runs on the Sub that was just cast, before it is replaced. A new Sub
				// with freshly cloned events is built only when uses remain.
				sub.UseAfter( _castResult);
				if( canUseTimes > 0)
				{
					sub = Skill.Sub.Create( this);
				}
				break;
				
			case CastResult.Interrupted:
				// An interruption runs no after-cast events and keeps the current Sub. Uses are
				// set to 1 for UnitCommon and to 0 for every other kind.
				if( rdSkill.kind == RDSkill.Kind.UnitCommon)
				{
					canUseTimes = 1;
				}
				else
				{
					canUseTimes = 0;
				}
				
				stateEnum = StateEnum.Reset;
					
				_caster.aUnit.mCdPublic.stateEnum = AUnit.CdPublic.StateEnum.Reset;
				
				break;
			}
		}
		
		
		/// <summary>
		/// The events of one cast. Each RDSkillEvent is cloned, so changes made at runtime do not
		/// reach the shared rdSkill data.
		/// </summary>
		public class Sub
		{
			public Skill skill;
			public RDSkill rdSkill;
			/// <summary>
			/// A pending completion callback and the units it waits for; see SetCacheEffectedList
			/// and SetCallbackWhenEffectedOver.
			/// </summary>
			private MCallbackBoolSkill mCachedEffectedCallback;
			private List<Unit> mCachedEffectedList = new List<Unit>();
			public List<SkillEvent> skillEventList = new List<SkillEvent>();
			private List<SkillEvent> eventAfterSkillList = new List<SkillEvent>();	//技能后的判定。比如：释放技能后反弹，物理暴击。
			public List<SkillEvent> eventLinkedSkillList = new List<SkillEvent>();	//需要附属于eventSkillList中特定事件生成的。比如：技能伴随的buff，debuff
			public SkillEvent mainEvent;
			
			/// <summary>
			/// 构造函数
			/// </summary>
			private Sub()
			{
				
			}
			
			/// <summary>
			/// Create the instance with params.
			/// </summary>	
			public static Sub Create( Skill _skill)
			{
				Sub sub = new Sub();
				sub.skill = _skill;
				sub.Init();
				return sub;
			}
			
			/// <summary>
			/// 初始化当前实例
			/// </summary>
			private void Init()
			{
				rdSkill = skill.rdSkill;
				skillEventList.Clear();
				eventAfterSkillList.Clear();
				eventLinkedSkillList.Clear();
				mainEvent = null;
				
				// Events with a parent id above 0 are linked events. Otherwise AfterSkill events
				// go to the after list and the rest go to skillEventList. If several events are
				// flagged as main, the last one wins.
				foreach( RDSkillEvent rdse in rdSkill.rdSkillEventList)
				{
					SkillEvent se = (SkillEvent)SkillEvent.Create( skill, (RDSkillEvent)UtilG.Clone( rdse));
					
					if( rdse.linkParentSkillEventID > 0)
					{
						eventLinkedSkillList.Add( se);
					}
					else
					{
						if( rdse.conditionValid == RDSkillEvent.ConditionValid.AfterSkill)
						{
							eventAfterSkillList.Add( se);
						}
						else
						{
							skillEventList.Add( se);
							if( rdse.isMainEvent)
							{
								mainEvent = se;
							}
						}
					}
				}
				
				// A linked event finds its parent only in skillEventList, taking the first id
				// match. A parent in another list leaves linkedParentSkillEvent unset.
				foreach( SkillEvent se2 in eventLinkedSkillList)
				{
					foreach( SkillEvent se in skillEventList)
					{
						if( se2.rdSkillEvent.linkParentSkillEventID == se.rdSkillEvent.id)
						{
							se2.linkedParentSkillEvent = se;
							break;
						}
					}
				}
				
				// Without a flagged main event the first ordinary event is used. With no ordinary
				// events, mainEvent stays null.
				if( mainEvent == null && skillEventList.Count > 0)
				{
					mainEvent = skillEventList[0];
				}
			}
			
			/// <summary>
			/// Delete the specified _skillEvent.
			/// </summary>		
			public void Delete( SkillEvent _skillEvent)
			{
				// Removes only from skillEventList. After-skill and linked events are left
				// untouched.
				if( skillEventList.Contains( _skillEvent))
				{
					skillEventList.Remove( _skillEvent);
				}
			}
			
			/// <summary>
			/// 获取技能指向主目标
			/// </summary>
			public List<Unit> GetTargets( bool _all = false)
			{
				// With _all, the targets of all three lists are merged in order and each unit
				// appears once. Otherwise only the main event's targets are returned, or null when
				// there is no main event.
				if( _all)
				{
					List<Unit> list = new List<Unit>();
					
					foreach( SkillEvent se in skillEventList)
					{
						List<Unit> temp = se.GetTargetList( true);
						foreach( Unit u in temp)
						{
							if( !list.Contains( u))
							{
								list.Add( u);
							}
						}
					}
					foreach( SkillEvent se in eventLinkedSkillList)
					{
						List<Unit> temp = se.GetTargetList( true);
						foreach( Unit u in temp)
						{
							if( !list.Contains( u))
							{
								list.Add( u);
							}
						}
					}
					foreach( SkillEvent se in eventAfterSkillList)
					{
						List<Unit> temp = se.GetTargetList( true);
						foreach( Unit u in temp)
						{
							if( !list.Contains( u))
							{
								list.Add( u);
							}
						}
					}
					return list;
				}
				else
				{
					if( mainEvent == null)
					{
						return null;
					}
					else
					{
						return mainEvent.GetTargetList();
					}
				}
				
			}
			
			/// <summary>
			/// 命中时取消方法
			/// </summary>
			public void SetCacheEffectedList( List<Unit> _list, MCallbackBoolSkill _completeCallback)
			{
				// A pending callback is first fired with false. The field is cleared before the
				// call, so a nested call cannot fire it twice.
				if( mCachedEffectedCallback != null)
				{
					MCallbackBoolSkill f = mCachedEffectedCallback;
					mCachedEffectedCallback = null;
					f( false, skill);
				}
				
				mCachedEffectedCallback = _completeCallback;
				mCachedEffectedList.Clear();
				// The units are copied, so later changes to the caller's list do not affect this
				// cache.
				foreach( Unit u in _list)
				{
					mCachedEffectedList.Add( u);
				}
			}
			
			/// <summary>
			/// 命中时取消方法
			/// </summary>
			/// <param name="_effected"></param>
			public void SetCallbackWhenEffectedOver( Unit _effected)
			{
				// When the last cached unit is removed, the callback fires once with true. If the
				// cache was set with an empty list, the next call with any unit fires it.
				if( mCachedEffectedList.Contains( _effected))
				{
					mCachedEffectedList.Remove( _effected);
				}
				
				if( mCachedEffectedList.Count == 0 && mCachedEffectedCallback != null)
				{
					MCallbackBoolSkill f = mCachedEffectedCallback;
					mCachedEffectedCallback = null;
					f( true, skill);
				}
			}
			
			//skill afterEvents
			public void UseAfter( CastResult _castResult)
			{
				//该技能施放成功 _castResult = castResult.Success
				//施放技能后需要进行判定： 
				//			1.攻击后触发事件	2.受击后触发事件	
				//			3.地图使用后触发事件	4.攻击前触发事件 5.受击前触发事件
				
				CastResult castResult = _castResult;
				
				if( eventAfterSkillList != null && eventAfterSkillList.Count > 0)
				{
					// Targets are gathered for every event before any property enters, so early
					// effects cannot change later target lists. All properties enter first, and
					// then those with no duration (timeTotal 0 or less) leave immediately.
					List<SkillProperty> spList = new List<SkillProperty>();
					foreach( SkillEvent se in eventAfterSkillList)
					{
						List<Unit> list = se.GetTargetList();
						foreach( Unit u in list)
						{
							SkillProperty sp = SkillProperty.Create( se, u);
							spList.Add( sp);
						}
					}
					
					foreach( SkillProperty sp in spList)
					{
						sp.Enter();
					}
					
					foreach( SkillProperty sp in spList)
					{
						if( sp.skillEvent.timeTotal <= 0)
						{
							sp.Leave();
						}
					}
				}
				
				// Active skills trigger the caster's CastSkill passives. Damage or Bad effects
				// also trigger CastAttackSkill.
				if( skill != null && skill.unit != null && rdSkill.kind == RDSkill.Kind.Initiative)
				{
					skill.unit.aUnit.CastPassivityAndLeaderSkill( RDSkillEvent.ConditionValid.CastSkill);
					if( rdSkill.kindEffect == RDSkill.KindEffect.Damage || rdSkill.kindEffect == RDSkill.KindEffect.Bad)
					{
						skill.unit.aUnit.CastPassivityAndLeaderSkill( RDSkillEvent.ConditionValid.CastAttackSkill);
					}
				}
				
				// CastAttack triggers fire for damaging or harmful skills and for common attacks
				// alike.
				if( rdSkill.kindEffect == RDSkill.KindEffect.Damage || rdSkill.kindEffect == RDSkill.KindEffect.Bad || rdSkill.kind == RDSkill.Kind.UnitCommon)
				{
					skill.unit.aUnit.CastPassivityAndLeaderSkill( RDSkillEvent.ConditionValid.CastAttack);
				}
				
				// For damage skills, each main target rolls for all five status kinds in turn.
				if( skill != null && skill.unit != null && rdSkill.kindEffect == RDSkill.KindEffect.Damage)
				{
					List<Unit> targetList = GetTargets();
					for( int i = 0; i < targetList.Count; i++)
					{
						ChkSkillEffectTrig( targetList[i], SkillProperty.Kind.Freeze);
						ChkSkillEffectTrig( targetList[i], SkillProperty.Kind.Buring);
						ChkSkillEffectTrig( targetList[i], SkillProperty.Kind.Sunder);
						ChkSkillEffectTrig( targetList[i], SkillProperty.Kind.Blinding);
						ChkSkillEffectTrig( targetList[i], SkillProperty.Kind.Dizziness);
					}
				}
			}
			
			/// <summary>
			/// Compares each attack property of the caster for a kind with the target's resistance
			/// to that kind. Every property whose value is strictly higher builds a one-off event
			/// from the fixed id for that kind, with the property value as its chance and the
			/// property's timeTotal as its length, and enters it on the target. For example, value
			/// 30 against resistance 20 applies it, and 20 against 20 does not.
			/// </summary>
			private void ChkSkillEffectTrig( Unit _unit, SkillProperty.Kind _kind)
			{
				List<SkillProperty> pp = null;
				float resistanceRate = 0;
				int id = 0;

				switch( _kind)
				{
				case SkillProperty.Kind.Freeze:
					pp = skill.dUnit.attackFronzeRatePropList;
					resistanceRate = _unit.dUnit.resistanceFrozenRate;
					id = 99;
					break;
				case SkillProperty.Kind.Buring:
					pp = skill.dUnit.attackBurnRatePropList;
					resistanceRate = _unit.dUnit.resistanceBurnRate;
					id = 98;
					break;
				case SkillProperty.Kind.Sunder:
					pp = skill.dUnit.attackSunderPropList;
					resistanceRate = _unit.dUnit.resistanceSunderRate;
					id = 97;
					break;
				case SkillProperty.Kind.Blinding:
					pp = skill.dUnit.attackBlindPropList;
					resistanceRate = _unit.dUnit.resistanceBlindingRate;
					id = 96;
					break;
				case SkillProperty.Kind.Dizziness:
					pp = skill.dUnit.attackDizzPropList;
					resistanceRate = _unit.dUnit.resistanceDizzRate;
					id = 95;
					break;
				}
				if( pp != null)
				{
					foreach( SkillProperty prop in pp)
					{
						if( prop.skillEvent.value > resistanceRate)
						{
							Skill dSkill = Skill.Create();
							dSkill.rdSkill = new RDSkill();
							SkillEvent temp = SkillEvent.Create( dSkill, (RDSkillEvent)UtilG.Clone( RDSkillEvent.GetByIdFromDb( id)));
							temp.unit = skill.unit;
							temp.rdSkillEvent.conditionValid = RDSkillEvent.ConditionValid.ThisProbability;
							temp.enterProbabilityRate = prop.skillEvent.value;
							temp.timeTotal = prop.skillEvent.timeTotal;
							
							SkillProperty sp = SkillProperty.Create( temp, _unit);
							sp.Enter();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A curse tied to one unit and one skill property. Only ProcessCrit checks kind; the other
	/// Process methods run whatever the kind.
	/// </summary>
	public class SkillCurse
	{
		public enum Kind
		{
			Undefined,
			Death,
			Crit,
			Damaged,
			CommonSkillAdditional,
			CommonSkillUseTime,
		}
		
		public Unit unit;
		public Kind kind;
		public SkillProperty skillProperty;

		private SkillCurse()
		{
			
		}
		
		public static SkillCurse Create( Kind _kind, SkillProperty _skillProperty, Unit _unit)
		{
			SkillCurse sc = new SkillCurse();
			sc.kind = _kind;
			sc.skillProperty = _skillProperty;
			sc.unit = _unit;
			sc.Init();
			return sc;
		}
		
		private void Init()
		{
		}
		
		/// <summary>
		/// Processes the crit.
		/// </summary>
		public void ProcessCrit( float _damage)
		{
			// Every call is logged through LogError, including calls that return early below.
			UtilG.LogError( "处理暴击诅咒 _damage = " + _damage + ", kind = " + kind);
			
			if( kind != Kind.Crit)
			{
				return;
			}
			
			if( _damage <= 0)
			{
				return;
			}
			
			float damage = 0;
			float duDamage = 0;

			// Rate mode takes a percentage of the incoming damage: 200 damage at value 15 deals 30
			// back. Otherwise the flat value is used. Both switch branches use _damage.
			if( skillProperty.rdSkillEvent.isRate)
			{
				switch( skillProperty.rdSkillEvent.property)
				{
				case SkillProperty.Kind.TotalDamage:
					damage = _damage;
					break;
				default:
					damage = _damage;
					break;
				}
				duDamage = damage * skillProperty.value / 100;
			}
			else
			{
				duDamage = skillProperty.value;
			}
			
			// Damage is dealt to the curse-bearing unit with no attacker or source.
			DUnit.ProcessDamage( null, null, unit, duDamage, true, "诅咒", true, false);
		}
		
		/// <summary>
		/// Processes the death.
		/// </summary>
		public void ProcessDeath()
		{
			// Every living unit in the bearer's policyCenter list except the bearer takes damage.
			// Rate mode uses the hpBase of the property's unit: hpBase 1000 at value 10 deals 100
			// to each.
			List<Unit> list = unit.policyCenter.unitList;
			
			for( int i = 0; i < list.Count; i++)
			{
				Unit unit = list[i];
				if( unit.aUnit.ChkAlive() && unit != this.unit)
				{
					float duDamage = 0;
					float propValue = 0;

					if( skillProperty.rdSkillEvent.isRate)
					{
						float damage = 0;
						switch( skillProperty.rdSkillEvent.property)
						{
						case SkillProperty.Kind.HpMax:
							propValue = skillProperty.unit.dUnit.hpBase;
							break;
						default:
							propValue = skillProperty.unit.dUnit.hpBase;
							break;
						}
						
						damage = propValue * skillProperty.value / 100;
						
						duDamage = damage;
					}
					else
					{
						duDamage = skillProperty.value;
					}
					DUnit.ProcessDamage( null, null, unit, duDamage, false, "溅射", true, false);
				}
			}
		}
		
		/// <summary>
		/// 处理持续类的薅血加血效果,中毒，腐蚀 烧伤
		/// </summary>
		public void ProcessDamage()
		{
			// Rate mode uses the current hpLeft of the property's unit, so the amount shrinks as
			// health falls: 500 hpLeft at value 4 gives 20. When addValue is set, the amount heals
			// instead of hurting.
			float baseValue = 0;
			float duDamage = 0;
			
			if( skillProperty.rdSkillEvent.isRate)
			{
				switch( skillProperty.rdSkillEvent.rateBaseKind)
				{
				case SkillProperty.Kind.HpLeft:
					baseValue = skillProperty.unit.dUnit.hpLeft;
					break;
				default:
					baseValue = skillProperty.unit.dUnit.hpLeft;
					break;
				}
				
				duDamage = baseValue * skillProperty.value / 100;
			}
			else
			{
				duDamage = skillProperty.value;
			}
			
			if( skillProperty.rdSkillEvent.addValue)
			{
				DUnit.ProcessCure( null, null, skillProperty.unit, duDamage, false, string.Empty);
			}
			else
			{
				DUnit.ProcessDamage( null, null, skillProperty.unit, duDamage, false, string.Empty, true, false);
			}
		}
		
		/// <summary>
		/// Same formula as ProcessDamage, but it uses the target's hpLeft and names the property
		/// unit's dUnit as the source.
		/// </summary>
		public void ProcessCommonSkillAdditionalDamage( Unit _target)
		{
			float baseValue = 0;
			float duDamage = 0;
			
			if( skillProperty.rdSkillEvent.isRate)
			{
				switch( skillProperty.rdSkillEvent.rateBaseKind)
				{
				case SkillProperty.Kind.HpLeft:
					baseValue = _target.dUnit.hpLeft;
					break;
				default:
					baseValue = _target.dUnit.hpLeft;
					break;
				}
				
				duDamage = baseValue * skillProperty.value / 100;
			}
			else
			{
				duDamage = skillProperty.value;
			}
			if( skillProperty.rdSkillEvent.addValue)
			{
				DUnit.ProcessCure( null, skillProperty.unit.dUnit, _target, duDamage, true, "额外");
			}
			else
			{
				DUnit.ProcessDamage( null, skillProperty.unit.dUnit, _target, duDamage, true, "额外", true, false);
			}
		}
		
		public bool ProcessCommonSkillUseTime( Skill _skill)
		{
			// Random.Range(0, 100) yields 0 to 99, so a rate of 50 succeeds half the time.
			bool isEnchanted = skillProperty.skillEvent.enterProbabilityRate > Random.Range( 0, 100);
			
			if( !isEnchanted)
			{
				return false;
			}
			
			// The value is truncated to whole uses and added to the skill's uses.
			int add = (int)skillProperty.skillEvent.value;
			_skill.canUseTimes += add;
			unit.mUnit.ShowFloatWord( add + Lang.inst().Get( 2, 909) , true,
			                               Cf.Colors.generalFontColor.hex,
			                               Cf.Colors.generalFontBorderColor.hex,
			                               Cf.Colors.fightAccessColor.hex);
			// Each success cuts the chance tenfold, so 50 becomes 5 and then 0.5.
			skillProperty.skillEvent.enterProbabilityRate *= 0.1f;
			return true;
		}
		
	}
	
	/// <summary>
	/// Tracks how many layers of one status kind are stacked, and which skill property currently
	/// owns them.
	/// </summary>
	public class SkillEffect
	{		
		public enum Kind
		{
			Undefined,
			Burning,
			Sunder,
			Blinding,
			Frozen,
			Dizzing,
		}
		
		/// <summary>
		/// mLayers never exceeds this cap. unlimitedLayers keeps the uncapped total.
		/// </summary>
		public const int MAX_LAYER = 5;
		public int unlimitedLayers = 1;		//累积的层数
		public int layersOffset = 1;		//表示此次增加的层数
		private int mLayers = 1;
		public SkillProperty owner;
		public Kind kind;
		
		private SkillEffect()
		{
			
		}
		
		/// <summary>
		/// Create the instance with params.
		/// </summary>	
		public static SkillEffect Create( SkillProperty _owner, Kind _kind)
		{
			SkillEffect bs = new SkillEffect();
			bs.owner = _owner;
			bs.kind = _kind;
			bs.Init();
			return bs;
		}
		
		/// <summary>
		/// 初始化当前实例
		/// </summary>
		private void Init()
		{
			mLayers = 1;
		}
		
		public int GetLayers()
		{
			return mLayers;
		}
		
		/// <summary>
		/// The new property becomes the owner, and the previous owner leaves when it differs. For
		/// example, 4 layers plus 3 gives mLayers 5, while unlimitedLayers grows by the full 3.
		/// </summary>
		public void UpdateLayers( SkillProperty _skillProperty, int _add)
		{
			SkillProperty temp = owner;
			owner = _skillProperty;

			layersOffset = _add;
			unlimitedLayers = unlimitedLayers + _add;
			mLayers = Mathf.Min( MAX_LAYER, mLayers + _add);
			
			// The old owner leaves only after the swap, so by the time it leaves, the effect
			// already points to the new property.
			if( temp != _skillProperty)
			{
				temp.Leave();
			}
		}
	}
}
