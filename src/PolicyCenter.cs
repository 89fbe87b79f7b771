/*
 * Represents one camp in a fight: its living and dead units, the opposing camp, its team state,
 * and the PolicyCard that runs its cards and energy. Create attaches the center to the World's
 * GameObject. Init must follow to build the PolicyCard, which reads campEnum and go, so campEnum
 * has to be set before Init. Orders reach units as Command objects through each unit's aUnit. The
 * static preview methods span both camps of World.instance, pausing time and dimming units the
 * previewed skills do not touch, and the active previews sit in one list shared by every instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace com.rg.VeldeTor
{
    public class PolicyCenter : MonoBehaviour
    {
        /// <summary>
        /// Cached in Awake; PolicyCard attaches its component to go.
        /// </summary>
        public GameObject go;
        public Transform tf;

        public DCamp.CampEnum campEnum;

        public enum TeamState
        {
            NotReady,
            OutOfBattle,
            InBattle,
            ToOutOfBattle,
            Moving,
            WinAnim,
            WinCam,
        }
        public static class TEAM_STATE
        {
            /// <summary>
            /// IDLE is another name for NotReady.
            /// </summary>
            public const TeamState IDLE = TeamState.NotReady;
        }
        public World world;
        public TeamState teamState;

        public enum CommandEnum
        {
            Undefined,
            MoveTowardPos,
            MoveTowardPosWithCallback,
            StopMove,
            EnterBattle,
            LeaveBattle,
            LeaveBattleCompletely,
        }

        /// <summary>
        /// Order passed to units; one Create overload fills callback and toParams, the other keeps
        /// a params array.
        /// </summary>
        public class Command
        {
            public MDele.MCallback callback;

            public CommandEnum commandEnum;

            public MDele.MCallbackParams callbackWithParams;
            public object[] paramsWithCallback;

            public object[] paramsWithCommand;

            public List<Unit> toParams = new List<Unit>();

            private Command()
            {
            }

            public static Command Create(CommandEnum _enum, MDele.MCallback _callback, List<Unit> _toParams)
            {
                return new Command()
                {
                    commandEnum = _enum,
                    callback = _callback,
                    toParams = _toParams
                };
            }

            public static Command Create(CommandEnum _enum, params object[] _params)
            {
                // A call with only the enum stores an empty params array.
                return new Command() { commandEnum = _enum, paramsWithCommand = _params };
            }
        }

        protected Unit mFrontUnit;

        public List<Unit> unitList = new List<Unit>();
        public List<Unit> deathList = new List<Unit>();

        public Camera camScene;
        /// <summary>
        /// Other camp; GetUnitByNearest and CastePassivityAndLeaderCommonSkill read it, so it must
        /// be set before they run.
        /// </summary>
        public PolicyCenter opponentPolicyCenter;

        public enum PolicyEnum
        {
            Undefined,
            AttackFront,
            AttackTargetUntilDeath,
            AttackNearestToDeath,
        }

        public PolicyEnum teamPolicyEnum;

        public PolicyCard policyCard;

        private int mStatisticalAllhurt;
        public int StatisticalAllhurt
        {
            get
            {
                return mStatisticalAllhurt;
            }
            set
            {
                // Setting the total also copies it into Cf.BOSS_ALLHURT and shows it in the menu
                // when one exists.
                mStatisticalAllhurt = value;
                Cf.BOSS_ALLHURT = mStatisticalAllhurt;                
                if (UI.instance.uMain.uMenu != null)
                {
                    UI.instance.uMain.uMenu.ShowStatisticalAllhurtText(mStatisticalAllhurt);
                }
            }
        }


        public Dictionary<Cf.TeamIndex, Vector3> teamReltiveDic = new Dictionary<Cf.TeamIndex, Vector3>();
        /// <summary>
        /// Filled by the opposing camp with its GloballyForEnemy skill events.
        /// </summary>
        public List<SkillEvent> teamSkillEventList = new List<SkillEvent>();

        void Awake()
        {
            go = gameObject;
            tf = transform;
        }

        void OnDestroy()
        {
            // Disposes every non-null unit in both lists and empties them when the component is
            // destroyed.
            if (unitList != null)
            {
                for (int i = 0; i < unitList.Count; i++)
                {
                    Unit unit = unitList[i];
                    if (unit != null)
                    {
                        unit.Dispose();
                    }
                }
                unitList.Clear();
            }
            if (deathList != null)
            {
                for (int i = 0; i < deathList.Count; i++)
                {
                    Unit unit = deathList[i];
                    if (unit != null)
                    {
                        unit.Dispose();
                    }
                }
                deathList.Clear();
            }
        }

        public static T Create<T>(World _world) where T : PolicyCenter
        {
            // Init is not called here; the caller runs it once campEnum is set.
            T ret = _world.go.AddComponent<T>();
            ret.world = _world;
            return ret;
        }

        public virtual void Init()
        {
            policyCard = PolicyCard.Create(this);
        }

        public void ProcessCommand(Command _command)
        {
            // The same Command object goes to every non-null unit. The count is read once, so
            // units appended during the loop are not reached.
            for (int i = 0, m = unitList.Count; i < m; i++)
            {
                Unit unit = unitList[i];
                if (unit != null)
                {
                    unit.aUnit.ReceiveCommand(_command);
                }
            }
        }

        public void ProcessCommand(CommandEnum _enum, params object[] _params)
        {
            Command command = Command.Create(_enum, _params);
            ProcessCommand(command);
        }

        public void ProcessMissingTarget(Unit _unit)
        {
            // With two nulls after the enum, the callback overload is chosen, so callback and
            // toParams are null.
            _unit.aUnit.ReceiveCommand(Command.Create(CommandEnum.EnterBattle, null, null));
        }

        public void ProcessAttackedWhenNonTarget(Unit _unit, Unit _caster)
        {
            _unit.aUnit.ReceiveCommand(Command.Create(CommandEnum.EnterBattle, null, null));
            // After the unit is sent into battle, the team may also restart fighting through
            // OnBeenAttacked.
            OnBeenAttacked();
        }

        public void TeamStop()
        {
            // Only a moving team is stopped, and each unit gets its own StopMove command.
            if (teamState == TeamState.Moving)
            {
                for (int i = 0, m = unitList.Count; i < m; i++)
                {
                    Unit unit = unitList[i];
                    if (unit != null)
                    {
                        Command command = Command.Create(CommandEnum.StopMove);
                        unit.aUnit.ReceiveCommand(command);
                    }
                }
            }
        }

        protected virtual void OnUnitDeath(object _obj)
        {
        }

        public virtual void OnWin(bool _result)
        {
        }

        // A team out of battle that is attacked fights on, while the fight has no result yet.
        public virtual void OnBeenAttacked()
        {
            if ((teamState == TeamState.OutOfBattle || teamState == TeamState.ToOutOfBattle) && Dt.inst.isWinOrLoser == World.Result.Undefined)
            {
                StartNextBattle();
            }
        }

        public virtual Unit frontUnit
        {
            get { return mFrontUnit; }
        }

        public virtual Unit GetFrontUnitForTarget(Unit _unit)
        {
            // The base version ignores _unit and returns frontUnit; subclasses can override it.
            Unit ret = frontUnit;
            return ret;
        }

        public Unit GetUnitByNearest(Unit _unit)
        {
            // Makes two passes over the opponent's units. The first finds the lowest unitBox
            // column among units _unit can target; the second picks the nearest of those in that
            // column by squared distance. Example: targetable units in columns 2, 1 and 1 leave
            // the two in column 1, and the closer wins. Returns null when nothing can be targeted.
            Unit ret = null;
            float distance = float.MaxValue;

            List<Unit> listU = opponentPolicyCenter.unitList;
            int minX = int.MaxValue;
            foreach (Unit uD2 in listU)
            {
                if (_unit.aUnit.ChkTarget(uD2))
                {
                    minX = Mathf.Min((int)uD2.dUnit.unitBox.index.x, minX);
                }
            }

            foreach (Unit uD2 in listU)
            {
                if (uD2.dUnit.unitBox.index.x == minX && _unit.aUnit.ChkTarget(uD2))
                {
                    float distanceS = Vector3.SqrMagnitude(_unit.tf.position - uD2.tf.position);
                    ret = distanceS < distance ? uD2 : ret;
                    distance = distanceS < distance ? distanceS : distance;
                }
            }
            return ret;

        }

        public void CastePassivityAndLeaderCommonSkill()
        {
            // Each unit casts its Common, UnitCountLessThanXXX and GloballyForEnemy passives, then
            // hands every GloballyForEnemy event of its passive skills to the opponent's list. For
            // the We camp, a leader whose leader skill opens at or below its star gets a menu
            // icon.
            foreach (Unit uD2 in unitList)
            {
                uD2.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.Common, null);
                uD2.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.UnitCountLessThanXXX, null);
                uD2.aUnit.CastPassivityAndLeaderSkill(RDSkillEvent.ConditionValid.GloballyForEnemy, null);

                List<Skill> listS = uD2.dUnit.passivitySkillList;
                foreach (Skill sk in listS)
                {
                    List<SkillEvent> listSE = sk.sub.skillEventList;
                    foreach (SkillEvent se in listSE)
                    {
                        if (se.rdSkillEvent.conditionValid == RDSkillEvent.ConditionValid.GloballyForEnemy)
                        {
                            opponentPolicyCenter.AddTeamSkillProperty(se);
                        }
                    }
                }
                if (campEnum == DCamp.CampEnum.We)
                {
                    if (uD2.dUnit.rdunit.isUnitLeader && uD2.dUnit.rdunit.leaderSkill != null && uD2.dUnit.rdunit.leaderSkill.openCondition <= uD2.dUnit.rdunit.star )
                    {
                        UMain uMain = UI.instance.uMain;
                        if (uMain != null && uMain.uMenu != null)
                        {
                            uMain.uMenu.AddLeaderSkillIcon(uD2.dUnit.rdunit.leaderSkill);
                        }
                    }
                }
            }
        }
        public void AddTeamSkillProperty(SkillEvent _skillEvent)
        {
            teamSkillEventList.Add(_skillEvent);
        }

        public void StopFightImmediately()
        {
            // The team is marked NotReady first, then every unit is told to leave battle
            // completely.
            teamState = TeamState.NotReady;
            foreach (Unit uD2 in unitList)
            {
                uD2.aUnit.ReceiveCommand(Command.Create(CommandEnum.LeaveBattleCompletely));
            }
        }

        public void ProcessWhenCompleted()
        {
            // Destroys the PolicyCardUser component, which stops energy growth, card refresh and
            // the AI.
            policyCard.Dispose();
        }

        public virtual void StartNextBattle()
        {
            // The base version only marks the team as heading out of battle.
            teamState = TeamState.ToOutOfBattle;
        }


        public class Preview
        {
            public Unit caster;
            public List<Unit> effectedList;
            public Skill dSkill;
            /// <summary>
            /// Static, so previews from both camps and all instances share one list.
            /// </summary>
            public static List<Preview> cachedPreviewList = new List<Preview>();

            Preview() { }

            public static Preview Create(Unit _caster, List<Unit> _list, Skill _dSkill)
            {
                return new Preview() { caster = _caster, effectedList = _list, dSkill = _dSkill };
            }
        }

        /// <summary>  
        /// 预览技能效果 
        /// </summary>
        public static void PreviewSkillEffectSelf(Unit _ower, bool _enabled, Skill _dSkill = null)
        {
            // Enabling needs _dSkill, whose targets are fetched and stored with the caster, and it
            // freezes time with timeScale 0 while dimming the scene. Disabling drops the first
            // preview of the same skill. The affected set is then rebuilt from every remaining
            // preview, discarding those whose caster is null.
            Preview p = null;
            List<Preview> listP = Preview.cachedPreviewList;
            List<Unit> listU = new List<Unit>();
            listU.AddRange(World.instance.policyCenterWe.unitList);
            listU.AddRange(World.instance.policyCenterEnemy.unitList);

            if (_enabled)
            {
                p = Preview.Create(_ower, _dSkill.sub.GetTargets(true), _dSkill);
                listP.Add(p);

                // Camera focus happens only while IsCamIndentation is set, and the flag is cleared
                // afterwards so further previews do not refocus.
                if (Cf.IsCamIndentation)
                {
                    Cam.instance.SetFocusOnUnit(true);
                }
                Cf.IsCamIndentation = false;
                Cam.instance.SetBrightnessTweenBySkill(true, null, 0.2f / Cf.FIGHT_SPEETUP_NUM, 0.2f);
                Time.timeScale = 0;
            }
            else
            {
                for (int i = 0; i < listP.Count; i++)
                {
                    Preview o = listP[i];
                    if (o.dSkill == _dSkill)
                    {
                        listP.Remove(o);
                        p = o;
                        break;
                    }
                }
            }
            List<Unit> listEffect = new List<Unit>();
            for (int i = 0; i < listP.Count; i++)
            {
                Preview o = listP[i];
                if (o.caster == null)
                {
                    listP.RemoveAt(i);
                    i--;
                    continue;
                }
                if (!listEffect.Contains(o.caster))
                {
                    listEffect.Add(o.caster);
                }
                foreach (Unit uD2 in o.effectedList)
                {
                    if (!listEffect.Contains(uD2))
                    {
                        listEffect.Add(uD2);
                    }
                }
            }
            // With no preview left, camera focus and brightness are restored and timeScale returns
            // to the fight speed-up factor. Tween length is 0.2 divided by that factor, e.g. 0.1
            // at speed 2.
            if (listP.Count == 0)
            {
                if (!Cf.IsCamIndentation)
                {
                    Cam.instance.SetFocusOnUnit(false);
                }

                Cf.IsCamIndentation = true;
                Cam.instance.SetBrightnessTweenBySkill(false, null, 0.2f / Cf.FIGHT_SPEETUP_NUM, 0.2f);
                Time.timeScale = 1 * Cf.FIGHT_SPEETUP_NUM;
            }


            // While any preview is active, living affected units keep their HUD and scene
            // brightness, and all other living units lose the HUD and drop to 0.1. With none
            // active, every living unit is shown normally.
            foreach (Unit u in listU)
            {
                if (u != null && u.aUnit.ChkAlive())
                {
                    if (listP.Count > 0)
                    {
                        if (listEffect.Contains(u))
                        {
                            u.mUnit.SetHUDShow(true);
                            u.mUnit.SetEffectBrightness(ULoading.destScene.unitBrightness);
                        }
                        else
                        {
                            u.mUnit.SetHUDShow(false);
                            u.mUnit.SetEffectBrightness(0.1f);
                        }
                    }
                    else
                    {
                        u.mUnit.SetHUDShow(true);
                        u.mUnit.SetEffectBrightness(ULoading.destScene.unitBrightness);
                    }
                }
            }
        }

        /// <summary>  
        /// 战斗技能时是否显示技能范围的目标是否展示
        /// </summary>
        public static void ShowHUDBySkillEffect(Unit _ower, List<Unit> _effectedList)
        {
            // Only turns HUDs on for living affected units other than the caster; it never hides
            // any.
            List<Unit> listU = new List<Unit>();
            listU.AddRange(World.instance.policyCenterWe.unitList);
            listU.AddRange(World.instance.policyCenterEnemy.unitList);
            foreach (Unit u in listU)
            {
                if (u != null && u.aUnit.ChkAlive())
                {
                    if (_effectedList.Contains(u) && u != _ower)
                    {
                        u.mUnit.SetHUDShow(true);
                    }
                }
            }
        }
    }
}
