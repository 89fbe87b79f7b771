using System;
using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class TasksJobsGame {
		// As a fresh process: no game data or chosen building left by other tests' games.
		public TasksJobsGame() {
			Dt.inst = null;
			Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
			TestGame.BootToHome("Alice");
		}
	}

	// Mail, tasks, the activities hub, online and server-opening awards, activity news: one booted game, each test
	// opening its window from home, acting by clicks and closing it again.
	public class TasksJobsTests : IClassFixture<TasksJobsGame> {
		const string HOME = "UI/UMain/UHomeInfo/mHomeInfo/", HUB = "UI/UMain/UWinActivity/mWinCont/";

		// Each test starts at home: a window an earlier test left open is closed by its close button.
		public TasksJobsTests(TasksJobsGame _game) {
			foreach(string tClose in new[] { "UWinActivityNotice/mWinActivityNotice", "UWinMail/mMailMain", "UWinTask/Cont/mTaskMain", "UWinActivity/mWinCont", "UWinOnlineAward/mWinOnlineAward", "UWinServerAward/mWinServerAward" })
				if(TestGame.Find("UI/UMain/" + tClose + "/close_btn") != null) { TestGame.Click("UI/UMain/" + tClose + "/close_btn"); Frames(60); }
			Assert.True(TestGame.RunUntil(() => TestGame.Find(HOME + "mRightMenuCont") != null, 300));
		}

		// The first object in the tree under _under named _name (or _name#n) marked _mark.
		static string Find(string _under, string _name, string _mark = "(click)") {
			foreach(string tLine in Player.Program.Command("tree").Split('\n')) {
				string tPath = tLine.Split(new[] { "  " }, StringSplitOptions.None)[0], tLast = tPath.Split('/').Last();
				if(tPath.StartsWith(_under) && (tLast == _name || tLast.StartsWith(_name + "#")) && tLine.Contains(_mark)) return tPath;
			}
			return null;
		}

		static void Tap(string _under, string _name) {
			string tPath = null;
			Assert.True(TestGame.RunUntil(() => (tPath = Find(_under, _name)) != null, 300), "no " + _name + " under " + _under);
			TestGame.Click(tPath);
		}

		static void Frames(int _n) { TestGame.RunUntil(() => false, _n); }

		// The activities hub from its home icon, on the tab of activity _kind.
		static void OpenHub(UWinActivity.Kind _kind) {
			Tap(HOME, "home_icon_event");
			Assert.True(TestGame.RunUntil(() => UI.instance.uMain.uWinActivity != null, 300));
			Frames(10);
			if(UWinActivity.ActKind != _kind) SelectTab(_kind);
			Frames(30);
		}

		static void SelectTab(UWinActivity.Kind _kind) {
			UICamera.Notify(UI.instance.uMain.uWinActivity.tf.GetComponentsInChildren<UIEventListener>().First(_l => _kind.Equals(_l.parameter)).gameObject, "OnClick", null);
		}

		static void CloseHub() { TestGame.Click(HUB + "close_btn"); Frames(30); }

		[Fact]
		public void MailClaimsOneThenAllAddingToThePlayerAndEmptyingTheBox() {
			Tap(HOME, "home_icon_email");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dMailAward != null && TestGame.Find("UI/UMain/UWinMail/mMailMain/mItemCont/tPanelCont/tSubCont/mMailBarCont0/mBarMask/bg_3") != null, 300));
			Assert.Contains("Welcome gift", TestGame.Texts("UI/UMain/UWinMail"));
			int tGem = Dt.inst.dCub.g, tGold = Dt.inst.dCub.s;
			TestGame.Click("UI/UMain/UWinMail/mMailMain/mItemCont/tPanelCont/tSubCont/mMailBarCont0/mBarMask/bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dCub.g == tGem + 50, 300));
			Assert.NotNull(TestGame.Find("UI/UMain/UWinMail/mMailMain/tCont/IconCont/gem_icon"));	// the gems' own icon (flag 5)
			Assert.Equal(new[] { "Opening gold", "Maintenance apology" }, Dt.inst.dMailAward.list.Select(_m => _m.title));
			TestGame.Click("UI/UMain/UWinMail/mMailMain/bg_13");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dMailAward.gn == 0, 300));
			Assert.Equal(tGem + 70, Dt.inst.dCub.g);
			Assert.Equal(tGold + 1000, Dt.inst.dCub.s);
			Frames(10);
			Assert.Contains(Lang.inst().Get(2, 13), TestGame.Texts("UI/UMain/UWinMail"));
			// claiming all of an empty box: the server's refusal is shown and nothing is added
			TestGame.Click("UI/UMain/UWinMail/mMailMain/bg_13");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts().Contains("no mail"), 300));
			Assert.Equal(tGem + 70, Dt.inst.dCub.g);
			TestGame.Click("UI/UMain/UWinMail/mMailMain/close_btn");
			Frames(30);
		}

		[Fact]
		public void TextMailOpensItsContentAndIsMarkedRead() {
			Tap(HOME, "home_icon_email");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dTextMailList != null, 300));
			TestGame.Click("UI/UMain/UWinMail/mMailMain/mTypeCont/bg_10#1");
			Assert.True(TestGame.RunUntil(() => Find("UI/UMain/UWinMail/mMailMain/mItemCont/", "email_icon", "[email_icon]") != null, 300));
			Tap("UI/UMain/UWinMail/mMailMain/mItemCont/", "panel_bg_2");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts("UI/UMain/mMailContent").Contains("Welcome to the local server."), 300));
			Assert.True(TestGame.RunUntil(() => Dt.inst.dTextMailList.ts[0].status == 1, 300));
			TestGame.Click("UI/UMain/UWinMail/mMailMain/close_btn");
			Frames(30);
		}

		[Fact]
		public void ClaimAllOnTheTextMailTabClaimsNoOtherBox() {
			Tap(HOME, "home_icon_email");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dMailAward != null && Dt.inst.dTextMailList != null, 300));
			TestGame.Click("UI/UMain/UWinMail/mMailMain/mTypeCont/bg_10#1");
			Assert.True(TestGame.RunUntil(() => Find("UI/UMain/UWinMail/mMailMain/mItemCont/", "email_icon", "[email_icon]") != null, 300));
			int tGem = Dt.inst.dCub.g, tRefused = TestGame.Texts().Count(_t => _t.Contains("no mail"));
			TestGame.Click("UI/UMain/UWinMail/mMailMain/bg_13");
			Frames(120);
			Assert.Equal(tGem, Dt.inst.dCub.g);
			Assert.Equal(tRefused, TestGame.Texts().Count(_t => _t.Contains("no mail")));
			TestGame.Click("UI/UMain/UWinMail/mMailMain/close_btn");
			Frames(30);
		}

		[Fact]
		public void TasksCountTheRecordAndALinkTaskBecomesDoneOnceVisited() {
			Tap("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/", "home_btn_tiaozhanrenwu");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dAllTask != null && Dt.inst.dAllTask.daily.list.Count == 1, 300));
			// a new player has won no stage today; the chapter is not cleared
			Assert.Equal(new[] { 0, 0 }, new[] { Dt.inst.dAllTask.daily.list[0].num, Dt.inst.dAllTask.daily.list[0].flag });
			Assert.Equal(0, Dt.inst.dAllTask.challenge.list[0].flag);
			// achievements: the six starting companions make "own 5" done; the community task is open until its page is visited (w2)
			TestGame.Click("UI/UMain/UWinTask/Cont/mTypeCont/bg_10#1");
			Frames(10);
			Assert.Equal(1, Dt.inst.dAllTask.honor.list.First(_t => _t.url == "").flag);
			Assert.Equal(0, Dt.inst.dAllTask.honor.list.First(_t => _t.url == "LOBI").flag);
			int tGem = Dt.inst.dCub.g;
			Tap("UI/UMain/UWinTask/Cont/mEveryTaskCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dAllTask.honor.list.First(_t => _t.url == "").flag == 2, 300));
			Assert.Equal(tGem + 50, Dt.inst.dCub.g);
			Assert.Equal(new[] { "50/100", "60/50" }, new[] { Dt.inst.dCub.e, Dt.inst.dCub.p });	// its exp and stamina
			Tap("UI/UMain/UWinTask/mSonWinGetCont/TaskGetWin/", "close_btn");
			Tap("UI/UMain/UWinTask/Cont/mEveryTaskCont/tPanelCont/tSubCont/mTaskBarCont#1/", "panel_bg_2");
			Tap("UI/UMain/UWinTask/mSonWinCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dAllTask.honor.list.First(_t => _t.url == "LOBI").flag == 1, 300));
			TestGame.Click("UI/UMain/UWinTask/Cont/mTaskMain/close_btn");
			Frames(30);
		}

		[Fact]
		public void SigninClaimsTodaysAwardAndMarksTheDay() {
			OpenHub(UWinActivity.Kind.Signin);
			Assert.True(TestGame.RunUntil(() => Dt.inst.dSignin != null, 300));
			Assert.Equal("0", Dt.inst.dSignin.ts[0].f);
			int tGold = Dt.inst.dCub.s;
			Tap(HUB + "mActCont/", "bg_5");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dSignin.ts[0].f == "1", 300));
			Assert.Equal(tGold + 500, Dt.inst.dCub.s);
			Assert.Equal(1, Dt.inst.dSignin.flag);
			CloseHub();
		}

		[Fact]
		public void TimedChestGivesGoldThenCountsDown() {
			OpenHub(UWinActivity.Kind.AwardTimed);
			Assert.True(TestGame.RunUntil(() => Dt.inst.dTiming != null, 300));
			int tGold = Dt.inst.dCub.s;
			Tap(HUB + "mActCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dTiming.rtime > 0, 300));
			Assert.Equal(tGold + 2000, Dt.inst.dCub.s);
			CloseHub();
		}

		[Fact]
		public void LevelUpAwardOfLevelOneIsClaimedOnce() {
			OpenHub(UWinActivity.Kind.AwardLevelUp);
			Assert.True(TestGame.RunUntil(() => Dt.inst.dLevelup != null, 300));
			Assert.Equal(new[] { 1, 0, 0, 0 }, Dt.inst.dLevelup.ts.Select(_t => _t.f));
			int tGem = Dt.inst.dCub.g;
			Tap(HUB + "mActCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dLevelup.ts[0].f == 2, 300));
			Assert.Equal(tGem + 5, Dt.inst.dCub.g);
			CloseHub();
		}

		[Fact]
		public void GrowthFundNeedsGemsThenIsBoughtAndPaysByLevel() {
			OpenHub(UWinActivity.Kind.AwardChargeLevelUp);
			Assert.True(TestGame.RunUntil(() => Dt.inst.dActivityGrowth != null, 300));
			int tGem = Dt.inst.dCub.g;
			Dt.inst.dCub.g = 10;   // fewer gems than the fund costs: the game asks to recharge and sends nothing
			TestGame.Click(HUB + "mActCont/tBtnCont/bg_3");
			Frames(10);
			Assert.Contains(Lang.inst().Get(2, 103), TestGame.Texts(HUB.TrimEnd('/')));
			Dt.inst.dCub.g = tGem;
			UI.instance.uMain.uWinActivity.UpdateSelectAct(null);
			Frames(5);
			TestGame.Click(HUB + "mActCont/tBtnCont/bg_3");
			Tap(HUB + "mActCont/alertContainer/submitAlertContent/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dActivityGrowth.flag == 1, 300));
			Assert.Equal(tGem - 80, Dt.inst.dCub.g);
			Frames(10);
			Tap(HUB + "mActCont/tPanelCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dActivityGrowth.ts[0].f == 2, 300));
			Assert.Equal(tGem - 60, Dt.inst.dCub.g);
			CloseHub();
		}

		[Fact]
		public void FirstChargeGiftIsClaimedAfterAPurchaseAndMonthCardsShowTheirOffers() {
			OpenHub(UWinActivity.Kind.AwardFirstCharge);
			Assert.True(TestGame.RunUntil(() => Dt.inst.dFirstPayBag != null, 300));
			Assert.Equal(0, Dt.inst.dFirstPayBag.f);
			Assert.NotNull(TestGame.Find(HUB + "mActCont/tBtnCont/qianwangchongzhi"));
			int tGem = Dt.inst.dCub.g;
			TheSDK.instance.PayCallback("0" + TheSDK.SPLIT_FLAG + "gem60" + TheSDK.PAY_FLAG + "120");   // the store's paid answer
			Assert.True(TestGame.RunUntil(() => Dt.inst.dCub.g == tGem + 60, 300));
			SelectTab(UWinActivity.Kind.CardMonth);
			Assert.True(TestGame.RunUntil(() => TestGame.Texts(HUB + "mActCont").Contains("300"), 300));
			Assert.Equal(new[] { 2, 4 }, Dt.inst.dMonthCard.fs.Select(_c => _c.t));
			SelectTab(UWinActivity.Kind.AwardFirstCharge);
			Assert.True(TestGame.RunUntil(() => Dt.inst.dFirstPayBag.f == 1, 300));
			Frames(5);
			Tap(HUB + "mActCont/tBtnCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dFirstPayBag.f == 2, 300));
			Assert.Equal(tGem + 160, Dt.inst.dCub.g);
			CloseHub();
		}

		[Fact]
		public void CdKeyGivesItsAwardOnceAndAWrongKeyIsRefused() {
			OpenHub(UWinActivity.Kind.CDKEY);
			string tInput = Find(HUB + "mActCont/", "Label", "(input)");
			int tGem = Dt.inst.dCub.g;
			Player.Program.Command("type " + tInput + " nothing");
			TestGame.Click(HUB + "mActCont/bg_3");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts().Contains("invalid code"), 300));
			Player.Program.Command("type " + tInput + " WELCOME2026");
			TestGame.Click(HUB + "mActCont/bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dCub.g == tGem + 100, 300));
			Assert.Contains(Lang.inst().Get(2, 544), TestGame.Texts());
			CloseHub();
		}

		[Fact]
		public void ShareThatThePhoneReportsPostedClaimsItsAward() {
			OpenHub(UWinActivity.Kind.Share);
			Assert.True(TestGame.RunUntil(() => Dt.inst.dShare != null, 300));
			Assert.Equal(1, Dt.inst.dShare.ts[0].f);
			int tGem = Dt.inst.dCub.g;
			Tap(HUB + "mActCont/", "bg_3");
			Tap("UI/UMain/UWinActivity/mShareWin/", "share_plat_1");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dShare.ts[0].f == 2, 300));
			Assert.Equal(tGem + 20, Dt.inst.dCub.g);
			Assert.Equal("Share award sent", UI.instance.uMain.uWinActivity.mFromServerTip);
			CloseHub();
		}

		[Fact]
		public void OnlineAwardOfTheFirstTimeIsClaimed() {
			Tap(HOME, "home_btn_online");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dOnline != null && UI.instance.uMain.uWinOnlineAward != null, 300));
			Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Dt.inst.dOnline.ts.Select(_t => _t.f));
			int tGem = Dt.inst.dCub.g;
			Tap("UI/UMain/UWinOnlineAward/mWinOnlineAward/mActCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dOnline.ts[0].f == 2, 300));
			Assert.Equal(tGem + 10, Dt.inst.dCub.g);
			TestGame.Click("UI/UMain/UWinOnlineAward/mWinOnlineAward/close_btn");
			Frames(30);
		}

		[Fact]
		public void ServerAwardOfDayOneIsClaimed() {
			Tap(HOME, "home_btn_award");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dDayline != null && UI.instance.uMain.uWinServerAward != null, 300));
			int tGold = Dt.inst.dCub.s;
			Tap("UI/UMain/UWinServerAward/mWinServerAward/tPanelCont/", "bg_3");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dDayline.ts[0].f == 2, 300));
			Assert.Equal(tGold + 1000, Dt.inst.dCub.s);
			Assert.Equal(0, Dt.inst.dDayline.ts[1].f);
			TestGame.Click("UI/UMain/UWinServerAward/mWinServerAward/close_btn");
			Frames(30);
		}

		[Fact]
		public void ActivityNewsListsTheRunningActivities() {
			Tap(HOME, "home_btn_notice");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts("UI/UMain/UWinActivityNotice").Contains("Daily sign-in"), 300));
			Assert.Contains("Online award", TestGame.Texts("UI/UMain/UWinActivityNotice"));
			UI.instance.uMain.RemoveWinActivityNotice();
		}
	}
}
