using com.rg.VeldeTor;
using Xunit;

namespace Game.Tests {
	// The team screen's jobs, reached from the home town of one booted game: home → world map → chapter 1 → stage 1-1.
	public class TeamJobsTests : IClassFixture<TeamJobsTests.Booted> {
		public class Booted { public Booted() { TestGame.BootToHome("Teamer"); } }

		internal const string TEAM = "UI/UMain/UWinTeam/mTeamMain/mTeamMain/mFootContainer/";

		static UMain Rt { get { return UI.instance.uMain; } }

		// Home → the transport gate's "battle" → the world map → chapter 1 → stage 1-1's team screen.
		internal static void OpenTeam() {
			TestGame.Click("EHomeScene/Build_waiyumen");
			TestGame.RunUntil(() => false, 90);
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem/home_btn_zhandou");
			Assert.True(TestGame.RunUntil(() => Rt.uWorldMap != null, 30), "world map");
			TestGame.Click("UI/UMain/UWorldMap/mPanel/mMapCont/block_1/map_block_1");
			Assert.True(TestGame.RunUntil(() => Rt.uWinSelectLevels != null, 10), "stage list");
			TestGame.Click("UI/UMain/UWinSelectLevels/mWinCont/mListCont/level_101/btn_2");
			Assert.True(TestGame.RunUntil(() => TestGame.Find(TEAM + "tPanelCont/tSubCont/mItem#2/head_frame") != null, 60), "team screen");
		}

		// friendpet lists the friends' helpers; the one picked goes with the team and f3 carries its fid.
		[Fact]
		public void FriendHelperIsListedAndPickingItSendsItsFidWithTheFight() {
			OpenTeam();
			Assert.True(TestGame.RunUntil(() => TestGame.Texts(TEAM + "tPanelCont#1").Contains("AquaFan1"), 120), "the helper list");
			Assert.Equal("900001", Dt.inst.dFriendPet[0].uid);
			if(TestGame.Find("UI/UMain/UWinTeam/mTeamMain/mTeamMain/mHeadContainer/mHeadMaskTeam/mItem") == null)
				foreach(string tItem in new[] { "mItem", "mItem#1" }) TestGame.Click(TEAM + "tPanelCont/tSubCont/" + tItem + "/head_frame");
			TestGame.Click(TEAM + "tPanelCont#1/tSubCont/mItem/head_bg");
			TestGame.Click(TEAM + "mFootBtnContainer/startContainer/bg_5");
			const string ASK = "UI/UMain/UWinTeam/mTeamMain/alertContainer/submitAlertContent/bg_3#1";
			if(TestGame.RunUntil(() => TestGame.Find(ASK) != null, 5)) TestGame.Click(ASK);
			Assert.True(TestGame.RunUntil(() => Dt.inst.fightResultDict != null && Dt.inst.fightResultDict.ContainsKey("firenduid"), 3000), "the fight loaded");
			Assert.Equal("900001", Dt.inst.fightResultDict["firenduid"]);
		}
	}

	// g7: an arena opponent's defense team is fetched for the team screen, which shows it as the enemy side.
	public class ArenaTeamJobsTests : IClassFixture<TeamJobsTests.Booted> {
		const string PK = "UI/UMain/UWinPk/mWinPk/";

		[Fact]
		public void ArenaOpponentsDefenseTeamIsShownOnTheTeamScreen() {
			TestGame.Click("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont#2/home_btn_pvp");
			Assert.True(TestGame.RunUntil(() => TestGame.Find(PK + "tPanelCont/tSubCont/mItem/tFightCont/bg_4") != null, 60), "arena list");
			TestGame.RunUntil(() => false, 30);
			TestGame.Click(PK + "bg_white");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts(PK + "tPanelCont").Contains("AquaFan1"), 60), "opponents");
			TestGame.Click(PK + "tPanelCont/tSubCont/mItem/tFightCont/bg_4");
			// AquaFan1 defends with the first three kinds of config_base: Aqua of water, fire and wood
			const string ENEMY = "UI/UMain/UWinTeam/mTeamMain/mTeamMain/mHeadContainer/tHeadMaskMonster/";
			Assert.True(TestGame.RunUntil(() => TestGame.Find(ENEMY + "mItem#2/model_1001_3") != null, 60), "the opponent's team");
			Assert.NotNull(TestGame.Find(ENEMY + "mItem/model_1001_1"));
			Assert.NotNull(TestGame.Find(ENEMY + "mItem#1/model_1001_2"));
			Assert.Null(TestGame.Find(ENEMY + "mItem#3"));
		}
	}

	// The team screen's formation button opens UWinFormation with the units picked.
	public class FormationTeamJobsTests : IClassFixture<TeamJobsTests.Booted> {
		[Fact]
		public void FormationButtonShowsThePickedUnits() {
			TeamJobsTests.OpenTeam();
			TestGame.RunUntil(() => false, 30);
			foreach(string tItem in new[] { "mItem", "mItem#1" }) TestGame.Click(TeamJobsTests.TEAM + "tPanelCont/tSubCont/" + tItem + "/head_frame");
			TestGame.Click("UI/UMain/UWinTeam/mTeamMain/bg_76");
			// the first two units of the list: one in the near row, one in the far row; the free places empty
			const string WE = "UI/UMain/UWinFormation/mWinCont/mFormationMain/tWeFormationCont/";
			Assert.True(TestGame.RunUntil(() => TestGame.Find(WE + "cont1/mItem/model_1001_1") != null, 30), "the formation window");
			Assert.NotNull(TestGame.Find(WE + "cont1#1/mItem/model_1001_2"));
			Assert.NotNull(TestGame.Find(WE + "cont2/head_bg_2"));
			// 1-1's three slimes each in its own place
			foreach(string tCont in new[] { "cont1", "cont2", "cont3" }) Assert.NotNull(TestGame.Find("UI/UMain/UWinFormation/mWinCont/mFormationMain/tEnemyFormationCont/" + tCont + "/mItem/model_1001_3"));
		}
	}
}
