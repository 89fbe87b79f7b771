using UnityEngine;

namespace com.rg.VeldeTor
{
	// 敌方决策中心: 按 Dt.enemyDUnitDic 一波一波出场, 最后一波全灭则我方胜利; 拖太久会发狂
	public class PolicyCenterEnemy : PolicyCenter
	{
		public const float FRANTIC_TIP_TIME = 60f;
		public const float FRANTIC_TIME = 90f;
		public bool franticTicking;
		private int mGroupIdx;
		private float mFightTime;

		public override void Init()
		{
			campEnum = DCamp.CampEnum.Enemy;
			base.Init();
			mGroupIdx = 0;
			SpawnGroup(UnitBox.GetScenePoint(campEnum));
			policyCard.InitCard();
		}

		private void SpawnGroup(Vector3 _anchor)
		{
			if (mGroupIdx < Dt.inst.enemyDUnitDic.Count) {
				PolicyCenterWe.SpawnUnits(this, Dt.inst.enemyDUnitDic[mGroupIdx], _anchor, OnUnitDeath);
			}
			UMenu tMenu = UI.instance.uMain != null ? UI.instance.uMain.uMenu : null;
			if (tMenu != null) {
				tMenu.UpdateMapProgressFlag(mGroupIdx + 1, Mathf.Max(1, Dt.inst.enemyDUnitDic.Count));
			}
		}

		public override Unit frontUnit
		{
			get { return PolicyCenterWe.GetFront(this); }
		}

		// 上一波打完后, 在我方前排对面同样距离处放出下一波
		public override void StartNextBattle()
		{
			if (PolicyCenterWe.CountAlive(this) == 0 && mGroupIdx + 1 < Dt.inst.enemyDUnitDic.Count) {
				mGroupIdx++;
				Vector3 tAnchor = UnitBox.GetScenePoint(campEnum);
				Unit tWeFront = opponentPolicyCenter.frontUnit;
				if (tWeFront != null) {
					tAnchor.x = tWeFront.tf.position.x - (UnitBox.GetScenePoint(DCamp.CampEnum.We).x - tAnchor.x);
				}
				SpawnGroup(tAnchor);
				policyCard.InitCard();
				policyCard.SendCardFromLib();
				opponentPolicyCenter.ProcessCommand(CommandEnum.EnterBattle);
			}
			base.StartNextBattle();
			teamState = TeamState.InBattle;
			ProcessCommand(CommandEnum.EnterBattle);
		}

		protected override void OnUnitDeath(object _obj)
		{
			PolicyCenterWe.ProcessUnitDeath(this, (Unit)_obj);
			if (PolicyCenterWe.CountAlive(this) > 0 || Dt.inst.isWinOrLoser != World.Result.Undefined) {
				return;
			}
			if (mGroupIdx + 1 < Dt.inst.enemyDUnitDic.Count) {
				Invoke("StartNextBattle", 2f);
			} else {
				opponentPolicyCenter.OnWin(true);
				OnWin(false);
			}
		}

		public override void OnWin(bool _result)
		{
			teamState = _result ? TeamState.WinAnim : TeamState.NotReady;
			franticTicking = false;
			if (_result) {
				foreach (Unit tUnit in unitList) {
					if (tUnit.aUnit.ChkAlive()) {
						tUnit.aUnit.ReceiveCommand(Command.Create(CommandEnum.LeaveBattle));
						tUnit.mUnit.PlayAnimAndAfter(Cf.Anim.WIN, Cf.Anim.ATTACK_IDLE);
					}
				}
			}
		}

		void Update()
		{
			if (!franticTicking || teamState != TeamState.InBattle) {
				return;
			}
			float tBefore = mFightTime;
			mFightTime += Time.deltaTime;
			UMenu tMenu = UI.instance.uMain != null ? UI.instance.uMain.uMenu : null;
			if (tBefore < FRANTIC_TIP_TIME && mFightTime >= FRANTIC_TIP_TIME && tMenu != null) {
				tMenu.UpdateTimeOutTip(Lang.inst().Get(2, 0x2dc));
			}
			if (mFightTime >= FRANTIC_TIME) {
				franticTicking = false;
				if (tMenu != null) {
					tMenu.UpdateTimeOutTip(string.Empty);
				}
				foreach (Unit tUnit in unitList) {
					if (tUnit.aUnit.ChkAlive()) {
						tUnit.dUnit.atk += tUnit.dUnit.atkBase;
						tUnit.mUnit.SetSkillEffectParticle(SkillProperty.Kind.Frantic, true, true);
					}
				}
			}
		}
	}
}
