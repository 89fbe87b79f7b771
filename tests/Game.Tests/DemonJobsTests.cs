using System;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// Demon exploration: the transport gate's demon button of one booted game, its event window, rankings, exchange and the demon fight.
	public class DemonJobsTests : IClassFixture<DemonJobsTests.Booted> {
		public class Booted { public Booted() { TestGame.BootToHome("Hunter"); } }

		const string GHOST = "UI/UMain/UWinGhost/Cont/mTaskMain/";

		static UMain Rt { get { return UI.instance.uMain; } }

		static void Until(Func<bool> _done, int _frames, string _what) {
			Assert.True(TestGame.RunUntil(_done, _frames), _what);
		}

		// Home (wherever the last test left the game) → the transport gate → demon: the event window.
		static void OpenGhost() {
			if(Rt.uWinGhost != null) TestGame.Click(GHOST + "close_btn");
			if(Rt.UWinGhostRule != null) TestGame.Click("UI/UMain/UWinGhostRule/mWinGhostRule/close_btn");
			Until(() => Rt.uWorldMap != null || Rt.uHomeMenu != null, 600, "left the fight");
			if(Rt.uWinTeam != null) TestGame.Click("UI/UMain/UWinTeam/mTeamMain/mTeamMain/mTitleContainer/close_btn");
			if(Rt.uWorldMap != null) TestGame.Click("UI/UMain/UWorldMap/mPanel/close_btn");
			Until(() => Rt.uHomeMenu != null && TestGame.Find("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem") != null, 300, "home menu");
			TestGame.RunUntil(() => false, 60);
			TestGame.Click("EHomeScene/Build_waiyumen");
			TestGame.RunUntil(() => false, 90);
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#1/home_btn_ghost1");
			Until(() => Rt.uWinGhost != null && TestGame.Find(GHOST + "mBottomBtnCont/tRankBtn") != null, 60, "demon window");
			TestGame.RunUntil(() => false, 30);
		}

		// ptRanking: the player's own row as the event window counts it; rankreward: the awards of ranks 1-3.
		[Fact]
		public void RankingsShowThePlayersPtAndTheRankAwards() {
			OpenGhost();
			TestGame.Click(GHOST + "mBottomBtnCont/tRankBtn/bg_3");
			const string SELF = "UI/UMain/UWinGhostPtRank/mWinGhostPtRank/mRankCont/mListCont/tListBarCont/RgContainer";
			Until(() => TestGame.Texts(SELF).Contains("Hunter"), 60, "PT ranking");
			Assert.Equal(new[] { "Hunter", Dt.inst.dGhost.sPT.ToString(), Dt.inst.dGhost.ranking.ToString() }, TestGame.Texts(SELF));
			TestGame.Click("UI/UMain/UWinGhostPtRank/mWinGhostPtRank/close_btn");
			TestGame.Click(GHOST + "mBottomBtnCont/tAwardRankBt/bg_3");
			const string AWARD = "UI/UMain/UWinGhostAwardRank/mWinGhostAwardRank/mRankCont/mListCont/tPanelCont/tSubCont/tListBarCont";
			Until(() => TestGame.Texts(AWARD).Contains("1-3"), 60, "rank awards");
			Assert.NotNull(TestGame.Find(AWARD + "/tCont/icon_award_20001"));
			TestGame.Click("UI/UMain/UWinGhostAwardRank/mWinGhostAwardRank/close_btn");
		}

		// Without PT the exchange is refused by the server and the window says so.
		[Fact]
		public void ExchangeWithoutPtIsRefused() {
			OpenGhost();
			TestGame.Click(GHOST + "mExchange/mExchangeListCont/tPanelCont/tSubCont/mListBarCont#1/tBtnCont/bg_75");
			Until(() => TestGame.Texts("UI/UMain/UWinGhost").Contains("not enough PT"), 60, "refusal");
		}

		// The event window's fight button → rules → start: the world map with the demon (gmap) → its team → its fight (t4).
		static void StartFight() {
			OpenGhost();
			TestGame.Click(GHOST + "mBottomBtnCont/tFightBt/bg_3");
			Until(() => TestGame.Find("UI/UMain/UWinGhostRule/mWinGhostRule/bg_3") != null, 60, "rules");
			TestGame.Click("UI/UMain/UWinGhostRule/mWinGhostRule/bg_3");
			Until(() => Rt.uWorldMap != null, 60, "world map");
			Until(() => TestGame.Find("UI/UMain/UWorldMap/mPanel/mMapCont/mMoShenCont/home_btn_ghost1") != null, 60, "demon icon");
			TestGame.Click("UI/UMain/UWorldMap/mPanel/mMapCont/mMoShenCont/home_btn_ghost1");
			const string TEAM = "UI/UMain/UWinTeam/mTeamMain/mTeamMain/mFootContainer/";
			Until(() => TestGame.Find(TEAM + "tPanelCont/tSubCont/mItem#2/head_frame") != null, 60, "team screen");
			if(TestGame.Find("UI/UMain/UWinTeam/mTeamMain/mTeamMain/mHeadContainer/mHeadMaskTeam/mItem") == null)
				foreach(string tItem in new[] { "mItem", "mItem#1", "mItem#2", "mItem#3" }) TestGame.Click(TEAM + "tPanelCont/tSubCont/" + tItem + "/head_frame");
			int tStamina = int.Parse(Dt.inst.dCub.p.Split('/')[0]);
			TestGame.Click(TEAM + "mFootBtnContainer/startContainer/bg_5");
			Until(() => World.instance.policyCenterWe != null && World.instance.policyCenterWe.teamState == PolicyCenter.TeamState.InBattle, 3000, "fight started");
			Assert.Equal(tStamina - 5 + "/50", Dt.inst.dCub.p);	// t4 took the demon's 5 stamina
		}

		// A demon fight given up pays nothing, nor does the next world map; one won in auto shows the 10 PT that t2 paid,
		// exchanged for the mystery chest (t1), opened by a tap (t3).
		[Fact]
		public void DemonFightGivenUpPaysNothingOneWonShowsItsPtExchangedForTheMysteryChest() {
			StartFight();
			TestGame.Click("UI/UMain/UMenu/infoCont/mPauseCont/fight_btn_bg_white");
			TestGame.Click("UI/UMain/UWinFightSet/mFightSet/tExitCont/fight_btn_bg_white");
			Until(() => Rt.uFightResult != null, 600, "fail screen");
			TestGame.Click("UI/UMain/UFightResult/mFightResultCont/bg_3");
			StartFight();
			if(World.instance.policyCenterWe.policyCard.policyCardUser.usable) TestGame.Click("UI/UMain/UMenu/infoCont/mAtuoCont/fight_btn_bg_white");
			Until(() => Rt.uWorldMap != null && TestGame.Find("UI/UMain/alertContainer/submitAlertContent/bg_3") != null, 24 * 300, "the award on the world map");
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			Assert.Contains(string.Format(Lang.inst().Get(2, 1701), 10), TestGame.Texts("UI/UMain/alertContainer"));
			TestGame.Click("UI/UMain/alertContainer/submitAlertContent/bg_3");
			OpenGhost();
			Assert.Contains("所持PT点数：10", TestGame.Texts("UI/UMain/UWinGhost"));
			TestGame.Click(GHOST + "mExchange/mExchangeListCont/tPanelCont/tSubCont/mListBarCont/tBtnCont/bg_75");
			const string CHEST = "UI/UMain/UWinGhost/Cont/tBaoxiangCont/tBaoxiangCont1/victory_baoxiang_1";
			Until(() => TestGame.Find(CHEST) != null, 60, "the mystery chest");
			TestGame.RunUntil(() => false, 30);	// it has grown, shrunk and waits for a tap
			Assert.Contains("所持PT点数：0", TestGame.Texts("UI/UMain/UWinGhost"));
			TestGame.Click(CHEST);
			const string AWARD = "UI/UMain/UWinGhost/Cont/tCont/";
			Until(() => TestGame.Find(AWARD + "BtnCont/bg_3") != null, 90, "the chest's award");
			Assert.NotNull(TestGame.Find(AWARD + "tPanelCont/tSubCont/mItem/icon_award_20001"));	// the potion
			Assert.Contains("x1", TestGame.Texts(AWARD + "tPanelCont"));
			Assert.Equal(1, GameRecords.Current.PlayerNamed("Hunter").shopItems[20001]);
			TestGame.Click(AWARD + "BtnCont/bg_3");
		}
	}
}
