using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class BattleTests : IDisposable {
		readonly string mAddress = StandIn.ServerAddress;

		public void Dispose() {
			StandIn.ServerAddress = mAddress;
		}

		// The boot scene (ConfigApp prefab, Root), run until the SDK's version answer has made VeldeTor.Init build
		// the game (nothing listens on the address), with the player record the home reply leaves.
		static void Boot() {
			PlayerLoop.Reset();
			TestData.UseDatabases();
			StandIn.ServerAddress = "127.0.0.1:9";
			Dt.inst = null;
			((GameObject)Resources.Load("App/ConfigApp")).AddComponent<EditorConfigApp>();
			new GameObject("Root").AddComponent<VeldeTor>();
			for(int i = 0; i < 5 && (World.instance == null || UI.instance == null); i++) PlayerLoop.Step();
			Dt.inst.dCub = new MCub { i = "7" };
			PlayerPrefs.DeleteKey("7atuo_fight");	// no saved auto choice (kept on disk): fights start manual
		}

		// A map stage entered the way UWinTeam.PreDataFinish and ULoading do it, the scene art skipped.
		static World EnterFight(int _levelId, params int[] _team) {
			Dt.inst.chooseFightTeamer = RDUnit.GetBaseByKindIds(new List<int>(_team));
			Dt.inst.currentLevel = UtilValueClass.tLevel = RDMap.GetLevelById(_levelId);
			Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
			ULoading.destScene = Dt.inst.currentLevel.scene;
			World tWorld = World.instance;
			tWorld.inBattle = true;
			tWorld.InitData();
			UI.instance.uMain.InitSceneUI();
			tWorld.InitScene();
			return tWorld;
		}

		// Frames until World.Init (one frame after InitScene) has put both teams on the field.
		static void StepUntilTeamsStand(World _world) {
			for(int i = 0; i < 5 && _world.policyCenterEnemy == null; i++) PlayerLoop.Step();
		}

		[Fact]
		public void AutoFightBetweenTwoTeamsEndsWithTheSideThatHasUnitsLeft() {
			Boot();
			World tWorld = EnterFight(102, 100001, 200001);
			// the fight menu shows its auto button once StartFight runs; its background sprite takes the click
			for(int i = 0; i < 24 * 10 && (tWorld.policyCenterWe == null || tWorld.policyCenterWe.teamState != PolicyCenter.TeamState.InBattle); i++) PlayerLoop.Step();
			UICamera.Notify(UI.instance.uMain.uMenu.mAutoCont.tf.GetChild(0).gameObject, "OnClick", null);
			Assert.False(tWorld.policyCenterWe.policyCard.policyCardUser.usable);
			bool tCardCast = false;	// a card skill cast by our side with nobody playing the cards
			for(int i = 0; i < 24 * 300 && Dt.inst.isWinOrLoser == World.Result.Undefined; i++) {
				PlayerLoop.Step();
				foreach(Unit tUnit in tWorld.policyCenterWe.unitList)
					tCardCast |= tUnit.aUnit.atk != null && tUnit.aUnit.atk.skill.rdSkill.kind == RDSkill.Kind.Initiative;
			}
			Assert.True(tCardCast);
			Assert.NotEqual(World.Result.Undefined, Dt.inst.isWinOrLoser);
			bool tWeLeft = PolicyCenterWe.CountAlive(tWorld.policyCenterWe) > 0;
			bool tEnemyLeft = PolicyCenterWe.CountAlive(tWorld.policyCenterEnemy) > 0;
			Assert.NotEqual(tWeLeft, tEnemyLeft);
			Assert.Equal(tWeLeft ? World.Result.Win : World.Result.Lose, Dt.inst.isWinOrLoser);
		}

		// Aqua's Strike (200% of attack) through Atk's round result: base damage atk + atk*(atk-def)/(atk+def),
		// times the skill's rate, +30% for Water on Fire (Cf.CheckAdditiveEffect), a crit adds critDamageRate.
		[Fact]
		public void StrikeDealsTheDamageItsFormulaGives() {
			Boot();
			World tWorld = EnterFight(101, 100001);
			StepUntilTeamsStand(tWorld);
			Unit tAqua = tWorld.policyCenterWe.unitList[0];
			Skill tStrike = tAqua.dUnit.libSkillList.Find(_s => _s.rdSkill.id == 2);
			DUnit tMe = tAqua.dUnit;
			tMe.atk = 250f; tMe.hit = 1000f; tMe.crit = 0f; tMe.critDamageRate = 60f;
			Atk.Round.Result tHit = new List<Atk.Round.Result>(Atk.Create(tAqua, tStrike).subList[0].resultDic.Values)[0];
			DUnit tTarget = tHit.target.dUnit;
			tTarget.def = 50f; tTarget.dodge = 0f; tTarget.rdunit.element = Cf.ElementEnum.Fire;
			tTarget.rdunit.hp = tTarget.hpBase = tTarget.hpLeft = 5000f;
			tHit.Process();
			// 250 + 250*200/300 = 416.67; *200% = 833.33; +30% = 1083.33 -> 1084
			Assert.Equal(1084f, tHit.totalDamage);
			Assert.Equal(5000f - 1084f, tTarget.hpLeft);
			tMe.crit = 200f;
			Atk.Round.Result tCrit = new List<Atk.Round.Result>(Atk.Create(tAqua, tStrike).subList[0].resultDic.Values)[0];
			tCrit.Process();
			// crit: 833.33 * 1.6 * 1.3 = 1733.33 -> 1734
			Assert.True(tCrit.isCrit);
			Assert.Equal(1734f, tCrit.totalDamage);
			Assert.Equal(5000f - 1084f - 1734f, tTarget.hpLeft);
		}
	}
}
