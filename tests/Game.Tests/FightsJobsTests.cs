using System;
using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// Fights: reached by clicks from the home town of one booted game, the fight run on the battle core in auto.
	public class FightsJobsTests : IClassFixture<FightsJobsTests.Booted> {
		public class Booted { public Booted() { TestGame.BootToHome("Fighter"); } }

		const string TEAM = "UI/UMain/UWinTeam/mTeamMain/mTeamMain/mFootContainer/";
		const string MENU = "UI/UMain/UMenu/infoCont/";

		internal static UMain Rt { get { return UI.instance.uMain; } }

		internal static void Until(Func<bool> _done, int _frames, string _what) {
			Assert.True(TestGame.RunUntil(_done, _frames), _what);
		}

		// From wherever the last test left the game: the home town with its building menu.
		internal static void Home() {
			if(Rt.uWinGhost != null) TestGame.Click("UI/UMain/UWinGhost/Cont/mTaskMain/close_btn");
			if(Rt.uWinLvUp != null) TestGame.Click("UI/UMain/UWinLvUp/mWinLvUp/bg_white");
			if(Rt.uFightResult != null) TestGame.Click("UI/UMain/UFightResult/mFightResultCont/bg_3");
			Until(() => Rt.uWorldMap != null || Rt.uHomeMenu != null, 600, "left the fight");
			if(Rt.uWinUnderCity != null) TestGame.Click("UI/UMain/UWinUnderCity/mWinUnderCity/close_btn");
			if(Rt.uWinShiLianTa != null) TestGame.Click("UI/UMain/UWinShiLianTa/mWinCont/close_btn");
			if(Rt.uWinSelectLevels != null) TestGame.Click("UI/UMain/UWinSelectLevels/mWinCont/close_btn");
			if(Rt.uWorldMap != null) TestGame.Click("UI/UMain/UWorldMap/mPanel/close_btn");
			Until(() => Rt.uHomeMenu != null && TestGame.Find("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem") != null, 300, "home menu");
			TestGame.RunUntil(() => false, 60);	// the menu has come in
		}

		// Home → the transport gate's "battle" → the world map → chapter 1's stage list.
		internal static void OpenChapter() {
			Home();
			TestGame.Click("EHomeScene/Build_waiyumen");
			TestGame.RunUntil(() => false, 90);	// the camera and the gate's menu have come
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem/home_btn_zhandou");
			Until(() => Rt.uWorldMap != null, 30, "world map");
			TestGame.Click("UI/UMain/UWorldMap/mPanel/mMapCont/block_1/map_block_1");
			Until(() => Rt.uWinSelectLevels != null, 10, "stage list");
		}

		// The team screen: the first _units units picked, the fight button (then _confirm, where it asks), until the fight runs; auto switched on.
		internal static void Fight(string _confirm = null, int _units = 3) {
			StartFight(_confirm, _units);
			Until(() => World.instance.policyCenterWe != null && World.instance.policyCenterWe.teamState == PolicyCenter.TeamState.InBattle, 3000, "fight started");
			if(World.instance.policyCenterWe.policyCard.policyCardUser.usable) TestGame.Click(MENU + "mAtuoCont/fight_btn_bg_white");
		}

		internal static void StartFight(string _confirm = null, int _units = 3) {
			Until(() => TestGame.Find(TEAM + "tPanelCont/tSubCont/mItem#2/head_frame") != null, 60, "team screen");
			if(TestGame.Find("UI/UMain/UWinTeam/mTeamMain/mTeamMain/mHeadContainer/mHeadMaskTeam/mItem") == null)
				foreach(string tItem in new[] { "mItem", "mItem#1", "mItem#2", "mItem#3" }.Take(_units)) TestGame.Click(TEAM + "tPanelCont/tSubCont/" + tItem + "/head_frame");
			TestGame.Click(TEAM + "mFootBtnContainer/startContainer/bg_5");
			if(_confirm != null) TestGame.Click(_confirm);
			// with potions in the bag the team screen asks whether to fight with free slots: start anyway
			const string ASK = "UI/UMain/UWinTeam/mTeamMain/alertContainer/submitAlertContent/bg_3#1";
			if(TestGame.RunUntil(() => TestGame.Find(ASK) != null, 5)) TestGame.Click(ASK);
		}

		[Fact]
		public void CampaignStageWonInAutoPaysItsGoldAndOpensTheNextStage() {
			OpenChapter();
			Assert.NotNull(TestGame.Find("UI/UMain/UWinSelectLevels/mWinCont/mListCont/level_102/lock_1"));
			int tGold = Dt.inst.dCub.s, tStamina = int.Parse(Dt.inst.dCub.p.Split('/')[0]);
			TestGame.Click("UI/UMain/UWinSelectLevels/mWinCont/mListCont/level_101/btn_2");
			Fight();
			Assert.Equal(tStamina - 6 + "/50", Dt.inst.dCub.p);	// f3 took the stage's 6 stamina
			Assert.False(World.instance.policyCenterWe.policyCard.policyCardUser.usable);
			Until(() => Rt.uFightResult != null, 24 * 300, "result screen");
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			Assert.NotNull(TestGame.Find("UI/UMain/UFightResult/mFightResultCont/shengli_2"));
			Assert.Contains("100", TestGame.Texts("UI/UMain/UFightResult"));
			// the fighting units' heads, in a row below the awards, at the screen's four fifths of their size
			Assert.Contains(TestGame.Find("UI/UMain/UFightResult/mFightResultCont").transform.Cast<Transform>(), _t => _t.name.StartsWith("mItem") && _t.localPosition.y == 0f && _t.localScale.x == 0.8f);
			Assert.Equal(tGold + 100, Dt.inst.dCub.s);
			Assert.Equal(1, RDBag.GetBagItem(20001).count);	// 1-1's drop
			TestGame.Click("UI/UMain/UFightResult/mFightResultCont/bg_3");
			Until(() => Rt.uWorldMap != null, 600, "back on the world map");
			TestGame.Click("UI/UMain/UWorldMap/mPanel/mMapCont/block_1/map_block_1");
			Assert.NotNull(TestGame.Find("UI/UMain/UWinSelectLevels/mWinCont/mListCont/level_102/btn_2"));
		}

		// Speed x2, pause (UWinFightSet) and give up: the fight is lost, f9 reports it and the fail screen shows.
		[Fact]
		public void FightControlsSpeedUpPauseAndGiveUpEndInTheFailScreen() {
			OpenChapter();
			TestGame.Click("UI/UMain/UWinSelectLevels/mWinCont/mListCont/level_101/btn_2");
			Fight();
			TestGame.Click(MENU + "mSpeedUpCont/fight_btn_bg_white");
			Assert.Contains("x2", TestGame.Texts(MENU + "mSpeedUpCont"));
			Assert.Equal(2f, Time.timeScale);
			TestGame.Click(MENU + "mPauseCont/fight_btn_bg_white");
			Assert.NotNull(Rt.uWinFightSet);
			Assert.Equal(0f, Time.timeScale);
			TestGame.Click("UI/UMain/UWinFightSet/mFightSet/tExitCont/fight_btn_bg_white");
			Until(() => Rt.uFightResult != null, 600, "result screen");
			Assert.Equal(World.Result.Lose, Dt.inst.isWinOrLoser);
			Assert.NotNull(TestGame.Find("UI/UMain/UFightResult/mFightResultCont/shibai_2"));
			Assert.Equal(1f, Time.timeScale);
			TestGame.Click("UI/UMain/UFightResult/mFightResultCont/bg_3");
			Until(() => Rt.uWorldMap != null, 600, "back on the world map");
		}

		const string PK = "UI/UMain/UWinPk/mWinPk/";

		// Home → the arena button: the NPC challenges list comes first.
		static void OpenArena() {
			Home();
			TestGame.Click("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont#2/home_btn_pvp");
			Until(() => TestGame.Find(PK + "tPanelCont/tSubCont/mItem/tFightCont/bg_4") != null, 60, "arena list");
			TestGame.RunUntil(() => false, 30);	// the window has come in
		}

		// An opponent of the list fought in auto: g9 takes a ticket, g4 reports the result; the arena shows the points.
		[Fact]
		public void ArenaOpponentFoughtInAutoReportsTheResultAndItsPoints() {
			OpenArena();
			TestGame.Click(PK + "bg_white");
			Until(() => TestGame.Texts(PK + "tPanelCont").Contains("AquaFan1"), 60, "opponents");
			int tTickets = int.Parse(Dt.inst.dCub.pp.Split('/')[0]), tBefore = Dt.inst.dPVP.point;
			TestGame.Click(PK + "tPanelCont/tSubCont/mItem/tFightCont/bg_4");
			Fight();
			Assert.Equal(tTickets - 1 + "/5", Dt.inst.dCub.pp);
			Until(() => Rt.uFightResult != null, 24 * 300, "result screen");
			string tPoints = (tBefore + (Dt.inst.isWinOrLoser == World.Result.Win ? 10 : 0)).ToString();
			Home();
			TestGame.Click("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont#2/home_btn_pvp");
			Until(() => TestGame.Find(PK + "Label#3") != null && TestGame.Find(PK + "Label#3").GetComponent<UILabel>().text == tPoints, 60, "points " + tPoints);
		}

		// An opponent's head: fdefence shows the three units of that player's defense team.
		[Fact]
		public void ArenaOpponentHeadShowsItsDefenseTeam() {
			OpenArena();
			TestGame.Click(PK + "bg_white");
			Until(() => TestGame.Texts(PK + "tPanelCont").Contains("AquaFan1"), 60, "opponents");
			TestGame.Click(PK + "tPanelCont/tSubCont/mItem/mPlayerInfo/head_frame");
			Until(() => TestGame.Find(PK + "tPanelCont/tSubCont/mContPlayerMask/tIconCont#2") != null, 60, "defense team");
			TestGame.Click(PK + "tPanelCont/tSubCont/mContPlayerMask/bg_white");
			Until(() => TestGame.Find(PK + "tPanelCont/tSubCont/mContPlayerMask") == null, 5, "closed");
		}

		// The fight records: a lost defense offers revenge; g10 takes a ticket, g5 reports it and the record shows its outcome.
		[Fact]
		public void ArenaRevengeOnALostDefenseMarksTheRecord() {
			OpenArena();
			TestGame.Click(PK + "bg_white#2");
			Until(() => TestGame.Texts(PK + "tPanelCont").Contains("防衛失敗"), 60, "fight records");
			int tTickets = int.Parse(Dt.inst.dCub.pp.Split('/')[0]);
			TestGame.Click(PK + "tPanelCont/tSubCont/mItem/bg_4");
			Fight();
			Assert.Equal(tTickets - 1 + "/5", Dt.inst.dCub.pp);
			Until(() => Rt.uFightResult != null, 24 * 300, "result screen");
			string tMark = Dt.inst.isWinOrLoser == World.Result.Win ? "fuchouchenggong" : "fuchoushibai";
			Home();
			TestGame.Click("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont#2/home_btn_pvp");
			Until(() => TestGame.Find(PK + "bg_white#2") != null, 60, "arena");
			TestGame.Click(PK + "bg_white#2");
			Until(() => TestGame.Find(PK + "tPanelCont/tSubCont/mItem/" + tMark) != null, 60, tMark);
		}

		// The NPC challenge: g8 takes its two tickets, the won fight's g1 pays 5 gems, shown on the result screen.
		[Fact]
		public void ArenaNpcChallengeWonInAutoPaysItsGems() {
			OpenArena();
			int tGems = Dt.inst.dCub.g, tTickets = int.Parse(Dt.inst.dCub.pp.Split('/')[0]);
			TestGame.Click(PK + "tPanelCont/tSubCont/mItem/tFightCont/bg_4");
			Fight();
			Assert.Equal(tTickets - 2 + "/5", Dt.inst.dCub.pp);
			Until(() => Rt.uFightResult != null, 24 * 300, "result screen");
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			Assert.Contains("5", TestGame.Texts("UI/UMain/UFightResult"));
			Assert.Equal(tGems + 5, Dt.inst.dCub.g);
		}

		// g2: the first refresh of the opponents is free and brings others and an hour's countdown; the next, within it, asks for gems and takes them.
		[Fact]
		public void ArenaRefreshIsFreeOnceThenCostsGems() {
			OpenArena();
			TestGame.Click(PK + "bg_white");
			Until(() => TestGame.Texts(PK + "tPanelCont").Contains("AquaFan1"), 60, "opponents");
			int tGems = Dt.inst.dCub.g;
			TestGame.Click(PK + "mFightBtn/panel_bg_4#1");
			Until(() => !TestGame.Texts(PK + "tPanelCont").Contains("AquaFan1"), 60, "new opponents");
			Assert.Equal(tGems, Dt.inst.dCub.g);
			Assert.InRange(Dt.inst.dPVP.pvpuser.rftime, 3590, 3600);
			TestGame.Click(PK + "mFightBtn/panel_bg_4#1");
			Assert.Contains("10", TestGame.Texts(PK + "mFightBtn"));	// the price shown
			TestGame.Click(PK + "alertContainer/submitAlertContent/bg_3");	// confirm
			Until(() => TestGame.Texts(PK + "tPanelCont").Contains("AquaFan1"), 60, "opponents again");
			Assert.Equal(tGems - 10, Dt.inst.dCub.g);
		}

		const string CAVES = "UI/UMain/UWinUnderCity/mWinUnderCity/mDragContainer/tPanelCont#1/tSubCont/";

		// World map → the underground city: its caves.
		static void OpenCaves() {
			OpenChapter();
			TestGame.Click("UI/UMain/UWinSelectLevels/mWinCont/close_btn");
			TestGame.Click("UI/UMain/UWorldMap/mPanel/map_btn_city");
			Until(() => TestGame.Find(CAVES + "mCityItem/bg_4") != null, 60, "caves");
		}

		// World map → the underground city → Cave 1: f4 takes a try, the win's f2 pays its essence (shown) and a level-up's gems and stamina, and the cave shows 4 tries left.
		[Fact]
		public void DungeonCaveWonInAutoTakesATryAndPaysItsDrop() {
			OpenCaves();
			const string CAVE = CAVES + "mCityItem/";
			Assert.Contains("残り挑戦回数：[00ff00]5[-]", TestGame.Texts(CAVE.TrimEnd('/')));
			int tGems = Dt.inst.dCub.g, tStamina = int.Parse(Dt.inst.dCub.p.Split('/')[0]);
			TestGame.Click(CAVE + "bg_4");
			Fight();
			// Cave 1's 100 exp make a new player level 2: the level-up window comes first, its tap shows the result
			Until(() => Rt.uWinLvUp != null, 24 * 300, "level-up window");
			Assert.Equal(2, Dt.inst.dCub.l);
			Assert.Contains("2", TestGame.Texts("UI/UMain/UWinLvUp"));
			// level 2's config_lv_up gems and stamina, as the window shows them, paid (the cave took 8 stamina)
			Assert.Contains("+ 1000", TestGame.Texts("UI/UMain/UWinLvUp"));
			Assert.Equal(new[] { tGems + 1000, tStamina - 8 + 10 }, new[] { Dt.inst.dCub.g, int.Parse(Dt.inst.dCub.p.Split('/')[0]) });
			TestGame.Click("UI/UMain/UWinLvUp/mWinLvUp/bg_white");
			Until(() => Rt.uFightResult != null, 30, "result screen");
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			// Cave 1's water essence I: shown in the result, among the essences the storehouse shows and in the record
			Assert.NotNull(TestGame.Find("UI/UMain/UFightResult/mFightResultCont/mItem/icon_award_11001"));
			Assert.Equal(new[] { 4, 4 }, new[] { Dt.inst.dEssenceTest.essenceList.Find(_e => _e.id == 11001).num, GameRecords.Current.PlayerNamed("Fighter").essences[11001] });
			TestGame.Click("UI/UMain/UFightResult/mFightResultCont/bg_3");
			Until(() => Rt.uWorldMap != null, 600, "back on the world map");
			TestGame.Click("UI/UMain/UWorldMap/mPanel/map_btn_city");
			Until(() => TestGame.Texts(CAVE.TrimEnd('/')).Contains("残り挑戦回数：[00ff00]4[-]"), 60, "4 tries left");
		}

		// Cave 2 (cave 1 cleared), the boss stage: the boss's bar is in the fight's menu as the fight starts, and its first hits,
		// their numbers over it, shorten it; the fight given up.
		[Fact]
		public void DungeonBossFightShowsTheBossBarThatItsHitsShorten() {
			OpenCaves();
			GameRecords.Current.PlayerNamed("Fighter").cityProgress[1] = 201;
			RgNetwork.SendHttp(Rt, "map");	// as the caves' countdown asks
			Until(() => TestGame.Texts(CAVES + "mCityItem#1").Contains("残り挑戦回数：[00ff00]5[-]"), 60, "cave 2 open");
			TestGame.Click(CAVES + "mCityItem#1/bg_4");
			Fight();
			UIWidget tBar = TestGame.Find("UI/UMain/UMenu/BossBloodCont/bossBloodSubCont/boss_bar_red#1").GetComponent<UIWidget>();
			int tFull = tBar.width;
			Until(() => tBar.width < tFull && TestGame.Find("UI/UMain/UMenu/BossBloodCont/bossBloodFloatCont/tCont/Label") != null, 24 * 300, "the boss hit");
			TestGame.Click(MENU + "mPauseCont/fight_btn_bg_white");
			TestGame.Click("UI/UMain/UWinFightSet/mFightSet/tExitCont/fight_btn_bg_white");
			Until(() => Rt.uFightResult != null, 600, "result screen");
		}

		// The tower building's menu → tower (floor 1, stage 1-1 open) → its fight (no start request) won in auto → back in
		// the tower its chest: q1 pays the stage's award (config_levels item: a potion 20006) and opens stage 1-2.
		[Fact]
		public void TrialTowerStageWonInAutoOpensItsChestAndTheNextStage() {
			Home();
			TestGame.Click("EHomeScene/Build_shilianta");
			TestGame.RunUntil(() => false, 90);	// the camera and the tower's menu have come
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem/home_btn_shilianta");
			Until(() => Rt.uWinShiLianTa != null, 60, "tower");
			Assert.Equal(800101, Dt.inst.dTower.c);
			int tGems = Dt.inst.dCub.g;
			TestGame.Click("UI/UMain/UWinShiLianTa/mWinCont/mLevelCont/bg_4");
			Fight();
			const string CHEST = "UI/UMain/UWinShiLianTa/mWinCont/mWinSmall/mWinCont/tBaoxiangCont/tBaoxiangCont1/victory_baoxiang_1";
			Until(() => TestGame.Find(CHEST) != null, 24 * 300, "the tower's chest");
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			TestGame.Click(CHEST);
			Until(() => Dt.inst.dTower.c == 800102, 300, "next stage");
			Assert.Equal(tGems, Dt.inst.dCub.g);
			Assert.Equal(1, GameRecords.Current.PlayerNamed("Fighter").shopItems[20006]);
		}

		// The transport gate's demon button → ghost: the event window shows the three partners and the PT.
		[Fact]
		public void DemonExplorationOpensItsEventWindow() {
			Home();
			TestGame.Click("EHomeScene/Build_waiyumen");
			TestGame.RunUntil(() => false, 90);
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#1/home_btn_ghost1");
			Until(() => Rt.uWinGhost != null, 60, "demon window");
			Until(() => TestGame.Texts("UI/UMain/UWinGhost").Contains("所持PT点数：0"), 30, "PT shown");
			Assert.Contains("lv.1 Aqua", TestGame.Texts("UI/UMain/UWinGhost"));
		}

		// The server refuses a stage the player has not opened: the team screen shows its text and no fight loads.
		[Fact]
		public void LockedStageIsRefusedByTheServerAndTheTeamScreenSaysSo() {
			OpenChapter();
			TestGame.Click("UI/UMain/UWinSelectLevels/mWinCont/mListCont/level_101/btn_2");
			Until(() => Rt.uWinTeam != null, 60, "team screen");
			RgNetwork.SendHttp(Rt, "action", "&key=f3&a=103&b=1&c=1", 0);
			Until(() => TestGame.Texts("UI/UMain/UWinTeam").Contains("stage locked"), 300, "refusal shown");
			Assert.NotNull(Rt.uWinTeam);
			Assert.Null(Rt.uMenu);
			TestGame.Click("UI/UMain/UWinTeam/mTeamMain/mTeamMain/mTitleContainer/close_btn");
		}

		// A player of its own: the chapter cleared would open stages that the fights above expect locked.
		public class ChapterClear {
			// Chapter 1 won stage by stage: the marquee tells the server, the task bar's chapter reads done ("1,7"), the bar points on, the rune task box comes and the next step (h5) moves the chapter on.
			[Fact]
			public void ClearingChapterOneIsNewsAndTheTaskBarMovesOnToChapterTwo() {
				TestGame.BootToHome("Fighter");
				while(Dt.inst.dCub.taskguide != "1,7") {
					OpenChapter();
					TestGame.Click("UI/UMain/UWinSelectLevels/mWinCont/mListCont/level_" + (101 + int.Parse(Dt.inst.dCub.taskguide.Split(',')[1])) + "/btn_2");
					Fight();
					Until(() => Rt.uFightResult != null || Rt.uWinLvUp != null, 24 * 300, "result screen");
					if(Rt.uWinLvUp != null) TestGame.Click("UI/UMain/UWinLvUp/mWinLvUp/bg_white");
					Until(() => Rt.uFightResult != null, 300, "result screen");
				}
				Home();
				Until(() => TestGame.Texts("UI/UMain/URunHorse").Contains("Fighter cleared Chapter 1!"), 3000, "no news on the marquee");
				Assert.NotNull(TestGame.Find("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont#1/mTaskInfoCont"));	// the bar to the next chapter
				Assert.Contains("/home_btn_rune_2 ", Player.Program.Command("tree"));	// and the rune task box, to do
				RgNetwork.SendHttp(Rt, "action", "&key=h5", 0);	// as the guide's task icon sends it
				Until(() => Dt.inst.dCub.taskguide == "2,0", 300, "the task bar did not move on");
			}
		}
	}
	// An arena win in a new game (the fight in auto from the fixed seed is won, with four units against AquaFan1's three): the win award window opens over the result.
	public class ArenaWinJobsTests {
		[Fact]
		public void ArenaWinOpensTheAwardWindowWithThePointsWon() {
			TestGame.BootToHome("Winner");
			const string PK = "UI/UMain/UWinPk/mWinPk/";
			TestGame.Click("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont#2/home_btn_pvp");
			FightsJobsTests.Until(() => TestGame.Find(PK + "bg_white") != null, 60, "arena");
			TestGame.Click(PK + "bg_white");
			FightsJobsTests.Until(() => TestGame.Texts(PK + "tPanelCont").Contains("AquaFan1"), 60, "opponents");
			string tPoints = (Dt.inst.dPVP.point + 10).ToString();
			TestGame.Click(PK + "tPanelCont/tSubCont/mItem/tFightCont/bg_4");
			FightsJobsTests.Fight(null, 4);
			FightsJobsTests.Until(() => FightsJobsTests.Rt.uFightResult != null, 24 * 300, "result screen");
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			// pvp 1 brings the points won
			FightsJobsTests.Until(() => TestGame.Texts("UI/UMain/UWinFightResultAward").Contains(tPoints), 60, "award window with " + tPoints);
			TestGame.Click("UI/UMain/UWinFightResultAward/mWinFightResultAward/bg_3");
			FightsJobsTests.Until(() => FightsJobsTests.Rt.uWinFightResultAward == null, 5, "award window closed");
		}
	}
}
