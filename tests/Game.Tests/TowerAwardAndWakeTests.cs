using System;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// The trial tower's stage-award list and the awakened demon, reached by clicks from the home town of one booted game.
	public class TowerAwardAndWakeTests : IClassFixture<TowerAwardAndWakeTests.Booted> {
		public class Booted { public Booted() { TestGame.BootToHome("Climber"); } }

		static UMain Rt { get { return UI.instance.uMain; } }

		static void Until(Func<bool> _done, int _frames, string _what) {
			Assert.True(TestGame.RunUntil(_done, _frames), _what);
		}

		// The tower building's menu → tower → "stage awards": stageaward lists each stage with its 10 gems.
		[Fact]
		public void TowerStageAwardsListEachStageWithItsGems() {
			Until(() => Rt.uHomeMenu != null && TestGame.Find("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem") != null, 300, "home menu");
			TestGame.RunUntil(() => false, 60);
			TestGame.Click("EHomeScene/Build_shilianta");
			TestGame.RunUntil(() => false, 90);
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem/home_btn_shilianta");
			Until(() => Rt.uWinShiLianTa != null, 60, "tower");
			TestGame.RunUntil(() => false, 30);
			TestGame.Click("UI/UMain/UWinShiLianTa/mWinCont/bg_80");
			const string LIST = "UI/UMain/UWinShiLianTa/mWinCont/mWinSmall/mWinCont/";
			Until(() => TestGame.Find(LIST + "mItemCont/tPanelCont/tSubCont/tCont#9") != null, 60, "stage awards");
			Assert.Contains("現階層 ：1-1", TestGame.Texts(LIST.TrimEnd('/')));
			Assert.Equal(new[] { "10", "1-10クリア報酬" }, TestGame.Texts(LIST + "mItemCont/tPanelCont/tSubCont/tCont#9"));
			Assert.NotNull(TestGame.Find(LIST + "mItemCont/tPanelCont/tSubCont/tCont#9/tCont/gem_icon"));
			TestGame.Click(LIST + "close_btn");
			Until(() => TestGame.Find(LIST.TrimEnd('/')) == null, 5, "list closed");
			TestGame.Click("UI/UMain/UWinShiLianTa/mWinCont/close_btn");
		}

		// The demon's world-map icon fought twice in auto: t4 the demon, after which gmap opens its awakened form; the icon's
		// wake fight (t5) takes its stamina and t6 ends it back on the world map showing the hurt dealt.
		[Fact]
		public void AwakenedDemonOpensAfterTheDemonAndItsFightShowsTheHurt() {
			Until(() => Rt.uHomeMenu != null && TestGame.Find("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem") != null, 300, "home menu");
			TestGame.RunUntil(() => false, 60);
			TestGame.Click("EHomeScene/Build_waiyumen");
			TestGame.RunUntil(() => false, 90);
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#1/home_btn_ghost1");
			Until(() => TestGame.Find("UI/UMain/UWinGhost/Cont/mTaskMain/mBottomBtnCont/tFightBt/bg_3") != null, 60, "demon window");
			TestGame.RunUntil(() => false, 30);
			TestGame.Click("UI/UMain/UWinGhost/Cont/mTaskMain/mBottomBtnCont/tFightBt/bg_3");
			Until(() => TestGame.Find("UI/UMain/UWinGhostRule/mWinGhostRule/bg_3") != null, 60, "rules");
			TestGame.Click("UI/UMain/UWinGhostRule/mWinGhostRule/bg_3");
			FightDemon();
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			Until(() => Dt.inst.dGhostMap.isopenjx == 1, 60, "the awakened demon");
			int tStamina = int.Parse(Dt.inst.dCub.p.Split('/')[0]);
			FightDemon();
			Assert.Equal(Cf.MapOrCityEnum.MoShenWake, Dt.inst.mapOrCity);
			Assert.Equal(tStamina - 5 + "/50", Dt.inst.dCub.p);	// t5 took the demon's 5 stamina
			const string HURT = "UI/UMain/alertContainer";
			Until(() => TestGame.Find(HURT) != null, 300, "the hurt shown");
			string tText = TestGame.Texts(HURT)[0];
			Assert.StartsWith("ダメージ：", tText);
			Assert.True(int.Parse(tText.Substring(5)) > 0, tText);
			TestGame.Click("UI/UMain/UWorldMap/mPanel/close_btn");
			Until(() => Rt.uHomeMenu != null, 300, "home");
		}

		// The world map's demon icon → the team screen → the fight in auto, until it is back on the world map.
		static void FightDemon() {
			Until(() => TestGame.Find("UI/UMain/UWorldMap/mPanel/mMapCont/mMoShenCont/home_btn_ghost1") != null, 600, "demon icon");
			TestGame.Click("UI/UMain/UWorldMap/mPanel/mMapCont/mMoShenCont/home_btn_ghost1");
			const string TEAM = "UI/UMain/UWinTeam/mTeamMain/mTeamMain/mFootContainer/";
			Until(() => TestGame.Find(TEAM + "tPanelCont/tSubCont/mItem#2/head_frame") != null, 60, "team screen");
			if(TestGame.Find("UI/UMain/UWinTeam/mTeamMain/mTeamMain/mHeadContainer/mHeadMaskTeam/mItem") == null)
				foreach(string tItem in new[] { "mItem", "mItem#1", "mItem#2" }) TestGame.Click(TEAM + "tPanelCont/tSubCont/" + tItem + "/head_frame");
			TestGame.Click(TEAM + "mFootBtnContainer/startContainer/bg_5");
			Until(() => World.instance.policyCenterWe != null && World.instance.policyCenterWe.teamState == PolicyCenter.TeamState.InBattle, 3000, "fight started");
			if(World.instance.policyCenterWe.policyCard.policyCardUser.usable) TestGame.Click("UI/UMain/UMenu/infoCont/mAtuoCont/fight_btn_bg_white");
			Until(() => Rt.uWorldMap != null && Rt.uMenu == null, 24 * 300, "back on the world map");
		}
	}
}
