using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 我方决策中心: 按上阵顺序布阵, 全灭则判负, 敌方全灭则播胜利动作后结算
	public class PolicyCenterWe : PolicyCenter
	{
		public override void Init()
		{
			campEnum = DCamp.CampEnum.We;
			base.Init();
			SpawnUnits(this, Dt.inst.weDUnitList, UnitBox.GetScenePoint(campEnum), OnUnitDeath);
			foreach (Unit tUnit in unitList) {
				tUnit.mUnit.SetVisible(false);	// EnterScene 时 SetDelayFirstShow 逐个出场
			}
			policyCard.InitCard();
		}

		// 生成一组单位放进 _center.unitList
		public static void SpawnUnits(PolicyCenter _center, List<DUnit> _list, Vector3 _anchor, MDele.MCallbackObj _onDeath)
		{
			for (int i = 0; i < _list.Count; i++) {
				DUnit tDUnit = _list[i];
				Vector2 tIndex = _center.campEnum == DCamp.CampEnum.We ? UnitBox.GetSlotIndex(i) : UnitBox.GetIndex(tDUnit.rdunit, i);
				Unit tUnit = Unit.Create(_center.world, _center, tDUnit, tIndex, UnitBox.GetPos(_anchor, tIndex, _center.campEnum));
				tUnit.aUnit.onDeath = _onDeath;
				_center.unitList.Add(tUnit);
			}
		}

		public static int CountAlive(PolicyCenter _center)
		{
			int tCount = 0;
			foreach (Unit tUnit in _center.unitList) {
				if (tUnit != null && tUnit.aUnit.ChkAlive()) {
					tCount++;
				}
			}
			return tCount;
		}

		// 最靠前的存活单位
		public static Unit GetFront(PolicyCenter _center)
		{
			Unit tFront = null;
			foreach (Unit tUnit in _center.unitList) {
				if (tUnit != null && tUnit.aUnit.ChkAlive() && (tFront == null || tUnit.dUnit.unitBox.index.x < tFront.dUnit.unitBox.index.x)) {
					tFront = tUnit;
				}
			}
			return tFront;
		}

		// 单位死亡: 收回它的卡牌, 说死亡台词
		public static void ProcessUnitDeath(PolicyCenter _center, Unit _unit)
		{
			PolicyCardUser tUser = _center.policyCard != null ? _center.policyCard.policyCardUser : null;
			if (tUser != null && tUser.cardInUseArr != null) {
				foreach (UCard tCard in new List<UCard>(tUser.cardList)) {
					if (tCard.owner == _unit) {
						tUser.OnCardUnitDeath(tCard);
					}
				}
			}
			UMenu tMenu = UI.instance.uMain != null ? UI.instance.uMain.uMenu : null;
			if (tMenu != null && RDUnitFightSay.GetUnitFightSayData(_unit.dUnit.rdunit.kindId) != null) {
				tMenu.UpdateFightSay(_unit.dUnit.rdunit, 2, _center.campEnum == DCamp.CampEnum.We);
			}
		}

		public override Unit frontUnit
		{
			get { return GetFront(this); }
		}

		public override void StartNextBattle()
		{
			base.StartNextBattle();
			teamState = TeamState.InBattle;
			ProcessCommand(CommandEnum.EnterBattle);
		}

		protected override void OnUnitDeath(object _obj)
		{
			ProcessUnitDeath(this, (Unit)_obj);
			if (CountAlive(this) == 0 && Dt.inst.isWinOrLoser == World.Result.Undefined) {
				opponentPolicyCenter.OnWin(true);
				OnWin(false);
			}
		}

		public override void OnWin(bool _result)
		{
			if (_result) {
				teamState = TeamState.WinAnim;
				foreach (Unit tUnit in unitList) {
					if (tUnit.aUnit.ChkAlive()) {
						tUnit.aUnit.ReceiveCommand(Command.Create(CommandEnum.LeaveBattle));
						tUnit.mUnit.PlayAnimAndAfter(Cf.Anim.WIN, Cf.Anim.ATTACK_IDLE);
					}
				}
				Invoke("DealWin", 1.5f);
			} else {
				teamState = TeamState.NotReady;
				if (Dt.inst.isWinOrLoser == World.Result.Undefined) {
					Dt.inst.isWinOrLoser = World.Result.Lose;
					world.SetBattleResult(Cf.FightResultEnum.FightFail);
				}
			}
		}

		// 胜利结算 (引导时由服务器回复 actionCode 99 调用)
		public void DealWin()
		{
			if (Dt.inst.isWinOrLoser != World.Result.Undefined) {
				return;
			}
			Dt.inst.isWinOrLoser = World.Result.Win;
			world.SetBattleResult(Cf.FightResultEnum.FightWin);
		}

		// 引导说明窗关闭后继续战斗
		public void CallGuidFunc()
		{
			if (Time.timeScale <= 0f) {
				Time.timeScale = Cf.FIGHT_SPEETUP_NUM;
			}
			if (teamState == TeamState.NotReady && Dt.inst.isWinOrLoser == World.Result.Undefined) {
				world.StartFight();
			}
		}
	}
}
