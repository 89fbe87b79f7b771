using System;
using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// The home town booted once from VeldeTor against the server stand-in; each test starts from the home screen.
	public class HomeJobsTests : IClassFixture<HomeJobsTests.Booted> {
		// Disposed: the next boot in this process starts at the square, as a relaunched app does (the menu is a static).
		public class Booted : IDisposable {
			public Booted() { TestGame.BootToHome("Alice"); }
			public void Dispose() { Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined; }
		}

		const string HUD = "UI/UMain/UHomeInfo/mHomeInfo/";
		static UMain Rt { get { return UI.instance.uMain; } }

		public HomeJobsTests() {
			if(Rt.uHomeInfo == null || Rt.uHomeMenu == null) Rt.UpdateInitial(false);
			TestGame.RunUntil(() => false, 30);
		}

		// A tap on a building of the town; its menu comes in once the camera is there.
		static void TapBuilding(Cf.BuildEnum _build) {
			EHomeAIHouse tHouse = EHomeScene.instance.mBuildDic[_build];
			TestGame.RunUntil(() => !Rt.uHomeMenu.isMoving, 100);   // a tap while the menu comes in is dropped
			UICamera.Notify(tHouse.gameObject, "OnClick", null);
			Assert.True(TestGame.RunUntil(() => EHomeScene.Precision(Cam.instance.cameraSceneTf.position, tHouse.GetCamPos()) && !Rt.uHomeMenu.isMoving, 300), "no menu of " + _build);
		}

		static GameObject MenuItem(string _icon) {
			Idle();
			UISprite tItem = null;
			Assert.True(TestGame.RunUntil(() => (tItem = Rt.uHomeMenu.tf.GetComponentsInChildren<UISprite>().FirstOrDefault(s => s.spriteName == _icon)) != null, 60), "no " + _icon);
			return tItem.gameObject;
		}

		// A path under the HUD, or the sprite of a HUD icon.
		static GameObject HudButton(string _button) {
			GameObject tGo = null;
			Assert.True(TestGame.RunUntil(() => (tGo = TestGame.Find(HUD + _button) ?? Rt.uHomeInfo.tf.GetComponentsInChildren<UISprite>()
				.Where(s => s.spriteName == _button).Select(s => s.gameObject).FirstOrDefault()) != null, 60), "no " + _button);
			return tGo;
		}

		static void ClickMenu(string _icon) { UICamera.Notify(MenuItem(_icon), "OnClick", null); }

		// No request under way: the network cover takes no taps.
		static void Idle() {
			TestGame.RunUntil(() => false, 3);
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UNetwork/netCover") == null, 300), "no reply");
		}

		// Clicks _go and waits for the window _field to be a new one.
		static T Opens<T>(GameObject _go, Func<T> _field) where T : class {
			Idle();
			T tBefore = _field();
			UICamera.Notify(_go, "OnClick", null);
			Assert.True(TestGame.RunUntil(() => _field() != null && _field() != tBefore, 300), typeof(T).Name + " not opened");
			return _field();
		}

		static GameObject Listener(RgView _view, string _method) {
			return _view.tf.GetComponentsInChildren<UIEventListener>(true).FirstOrDefault(l => l.onClick != null && l.onClick.GetInvocationList().Any(d => d.Method.Name == _method)).gameObject;
		}

		// Back home by the window's own close button (the world map's back button).
		static void Close(RgView _win, bool _home = true) {
			Idle();
			TestGame.RunUntil(() => false, 10);   // the opening effect has played
			UICamera.Notify(Listener(_win, _win is UWorldMap ? "BackClick" : "CloseWin"), "OnClick", null);
			Assert.True(TestGame.RunUntil(() => _win.go == null && (!_home || Rt.uHomeMenu != null), 100), _win.GetType().Name + " not closed");
		}

		[Fact]
		public void CollectingCrystalsAddsThemToGemsFlyingTheNumberAndNothingWhileNoneIsMade() {
			TapBuilding(Cf.BuildEnum.Pool);
			int tGems = Dt.inst.dCub.g, tReady = Dt.inst.dCsb.g;
			Assert.True(tReady >= 5, "pool holds " + tReady);
			ClickMenu("home_btn_baoshi");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dCub.g != tGems, 300));
			int tGot = Dt.inst.dCub.g - tGems;
			Assert.True(tGot >= tReady);
			Assert.Equal(0, Dt.inst.dCsb.g);
			Assert.Contains(tReady.ToString(), TestGame.Texts("UI/UMain/tShowCont"));
			Assert.True(TestGame.RunUntil(() => TestGame.Texts(HUD + "mResource/tResourceCont#3").Contains(Dt.inst.dCub.g.ToString()), 300));
			// not made yet: the game's own answer, no request, nothing flown
			Idle();
			ClickMenu("home_btn_baoshi");
			Assert.Contains(Lang.inst().Get(2, 691), TestGame.Texts());
			Assert.Null(TestGame.Find("UI/UMain/UNetwork/netCover"));
			Assert.DoesNotContain("+1", TestGame.Texts("UI/UMain/tShowCont"));
			Assert.Equal(tGems + tGot, Dt.inst.dCub.g);
		}

		[Fact]
		public void CollectingGoldFromTheMineAddsItToGoldAndItsTimerShowsTheNextPieceMade() {
			TapBuilding(Cf.BuildEnum.Mined);
			int tGold = Dt.inst.dCub.s, tReady = Dt.inst.dCsb.s;
			Assert.True(tReady >= 600, "mine holds " + tReady);
			ClickMenu("home_btn_qianbi");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dCub.s != tGold, 300));
			Assert.True(Dt.inst.dCub.s - tGold >= tReady);
			Assert.Contains((Dt.inst.dCub.s - tGold).ToString(), TestGame.Texts("UI/UMain/tShowCont"));
			Assert.Equal(0, Dt.inst.dCsb.s);
			// the next piece, made when the timer's seconds are up, shows on the menu and is collected
			Assert.True(TestGame.RunUntil(() => Dt.inst.dCsb.s == 1, 30 * 20), "no piece made");
			Assert.Contains("+1", TestGame.Texts("EHomeScene/Home_HUD"));	// over the mine
			GameRecords.Current.PlayerNamed("Alice").mineFrom = DateTime.UtcNow.AddSeconds(-15);
			int tBefore = Dt.inst.dCub.s;
			ClickMenu("home_btn_qianbi");
			Assert.True(TestGame.RunUntil(() => Dt.inst.dCub.s == tBefore + 1, 300));
		}

		[Fact]
		public void EachMenuItemOfTheSquareAndTheBuildingsOpensItsScreen() {
			// the gate's battle opens the world map, whose back button returns to the square's menu
			TapBuilding(Cf.BuildEnum.Transport);
			Close(Opens(MenuItem("home_btn_zhandou"), () => Rt.uWorldMap));
			Action<string, Func<RgView>> tSquare = (_icon, _field) => Close(Opens(MenuItem(_icon), _field));
			tSquare("home_btn_zhandou", () => Rt.uWorldMap);
			tSquare("home_btn_shishen", () => Rt.uWinPet);
			tSquare("home_btn_tiaozhanrenwu", () => Rt.uWinTask);
			tSquare("home_btn_shejiao", () => Rt.uWinFriend);
			tSquare("home_btn_shangdian", () => Rt.uWinShop);
			Action<Cf.BuildEnum, string, Func<RgView>> tBuild = (_build, _icon, _field) => { TapBuilding(_build); tSquare(_icon, _field); };
			tBuild(Cf.BuildEnum.Hospital, "home_btn_cangku", () => Rt.uWinStorehouse);
			tBuild(Cf.BuildEnum.Hospital, "home_btn_gouyuqianghua", () => Rt.uWinCompound);
			tBuild(Cf.BuildEnum.Hospital, "home_btn_tree", () => Rt.uWinMikoBlessing);
			tBuild(Cf.BuildEnum.Transport, "home_btn_buchong_1", () => Rt.uWinShop);
			tBuild(Cf.BuildEnum.Summon, "home_btn_zhaohuan", () => Rt.uWinSummon);
			tBuild(Cf.BuildEnum.MagicShop, "home_btn_goumai", () => Rt.uWinMagicShop);
			tBuild(Cf.BuildEnum.Strength, "home_btn_shishen", () => Rt.uWinPet);
			tBuild(Cf.BuildEnum.Strength, "home_btn_shishenqianghua", () => Rt.uWinStrength);
			tBuild(Cf.BuildEnum.Strength, "home_btn_shishenjinhua", () => Rt.uWinPetEvolution);
			tBuild(Cf.BuildEnum.Pubs, "home_btn_xuyuanchi", () => Rt.uWinTavern);
			tBuild(Cf.BuildEnum.Mined, "home_btn_buchong_2", () => Rt.uWinZhaocaimao);
			tBuild(Cf.BuildEnum.YuShenTan, "home_btn_shishenronghe", () => Rt.uWinPetFuse);
			tBuild(Cf.BuildEnum.YuShenTan, "home_btn_shishenhuanxing", () => Rt.uWinPetResolve);
			tBuild(Cf.BuildEnum.JingJiChang, "home_btn_jianzhong", () => Rt.uWinPk);
		}

		[Fact]
		public void ATapOnTheGroundLeavesTheBuildingForTheSquaresMenu() {
			TapBuilding(Cf.BuildEnum.Summon);
			MenuItem("home_btn_zhaohuan");
			TestGame.Click("EHomeScene/Ground");
			Assert.Null(EHomeScene.instance.mSelectedBuild);
			MenuItem("home_btn_zhandou");
		}

		[Fact]
		public void EachBuildingsInfoItemShowsItsPanelAndItsCloseReturnsHome() {
			Func<RgView>[] tPanels = { () => Rt.uWinMingshenhaoMes, () => Rt.uWinWaiyumenMes, () => Rt.uWinSummonMes, () => Rt.uWinMagicShopMes,
				() => Rt.uWinZhaocaimaoMes, () => Rt.uWinJulingtaMes, () => Rt.uWinTavernMes, () => Rt.uWinJubaoxiangMes,
				() => Rt.uWinPetFuseAndResolveMes, () => Rt.uWinShiLianTaMes, () => Rt.uWinPkMes };
			for(int i = 0; i < tPanels.Length; i++) {
				Cf.BuildEnum tBuild = (Cf.BuildEnum)(i + 1);
				TapBuilding(tBuild);
				ClickMenu("home_btn_xinxi");
				Assert.True(TestGame.RunUntil(() => tPanels[i]() != null, 100), tBuild + " info not shown");
				Assert.Contains(RDBuild.GetById(tBuild).desc, TestGame.Texts("UI/UMain/" + tPanels[i]().go.name));
				Assert.Null(Rt.uHomeMenu);
				Close(tPanels[i]());
				Assert.Null(tPanels[i]());
			}
		}

		[Fact]
		public void InfoPanelsGoButtonsOpenTheirScreens() {
			Action<Cf.BuildEnum, Func<RgView>, string, Func<RgView>> tGo = (_build, _panel, _method, _target) => {
				TapBuilding(_build);
				ClickMenu("home_btn_xinxi");
				Assert.True(TestGame.RunUntil(() => _panel() != null, 100));
				Close(Opens(Listener(_panel(), _method), _target));
			};
			tGo(Cf.BuildEnum.Transport, () => Rt.uWinWaiyumenMes, "GoWin", () => Rt.uWorldMap);
			tGo(Cf.BuildEnum.Summon, () => Rt.uWinSummonMes, "GoWin", () => Rt.uWinSummon);
			tGo(Cf.BuildEnum.Strength, () => Rt.uWinJulingtaMes, "GoWin", () => Rt.uWinStrength);
			tGo(Cf.BuildEnum.Strength, () => Rt.uWinJulingtaMes, "GoWin2", () => Rt.uWinPetEvolution);
			tGo(Cf.BuildEnum.Pubs, () => Rt.uWinTavernMes, "GoWin", () => Rt.uWinTavern);
			tGo(Cf.BuildEnum.MagicShop, () => Rt.uWinMagicShopMes, "GoWin", () => Rt.uWinMagicShop);
			tGo(Cf.BuildEnum.YuShenTan, () => Rt.uWinPetFuseAndResolveMes, "GoWin", () => Rt.uWinPetResolve);
			tGo(Cf.BuildEnum.YuShenTan, () => Rt.uWinPetFuseAndResolveMes, "GoWin2", () => Rt.uWinPetFuse);
			tGo(Cf.BuildEnum.JingJiChang, () => Rt.uWinPkMes, "GoWin", () => Rt.uWinPk);
		}

		[Fact]
		public void HudButtonsOpenTheirWindows() {
			Action<string, Func<RgView>> tOpens = (_button, _field) => Close(Opens(HudButton(_button), _field));
			tOpens("mHead/bg_white", () => Rt.uWinSetting);
			tOpens("mHead/bg_white#1", () => Rt.uWinVip);                 // VIP badge: payratio, then the VIP window
			tOpens("mResource/bg_white", () => Rt.uWinShop);
			tOpens("home_icon_email", () => Rt.uWinMail);
			tOpens("home_btn_notice", () => Rt.uWinActivityNotice);
			tOpens("home_icon_event", () => Rt.uWinActivity);
			tOpens("home_btn_zhaocaimao", () => Rt.uWinZhaocaimao);
			tOpens("home_btn_firstpay", () => Rt.uWinActivity);
			Assert.Equal(UWinActivity.Kind.AwardFirstCharge, UWinActivity.ActKind);
			tOpens("home_btn_online", () => Rt.uWinOnlineAward);
			tOpens("home_btn_award", () => Rt.uWinServerAward);
		}

		[Fact]
		public void TaskGuideBarLeadsToTheWorldMap() {
			UICamera.Notify(HudButton("home_btn_task"), "OnClick", null);   // shows the task's bar
			UWorldMap tMap = Opens(HudButton("panel_bg_18"), () => Rt.uWorldMap);
			Assert.Contains("Chapter 1", TestGame.Texts("UI/UMain/UWinSelectLevels"));   // the task's chapter
			Close(Rt.uWinSelectLevels, false);
			Close(tMap);
		}

		[Fact]
		public void LevelUpPopupShowsTheLevelAndOnlyItsCloseAtLevelTenAsksTheServerForTheReviewPrompt() {
			Action<int> tLevelUp = _lv => {
				Dt.inst.dCub.l = _lv;
				RgDataGet.SetLvUp(Rt, new RgModel { lv = _lv }, 0);   // as a fight result's handler calls it
				Assert.Contains(_lv.ToString(), TestGame.Texts("UI/UMain/UWinLvUp"));
				UICamera.Notify(Listener(Rt.uWinLvUp, "CloseWin"), "OnClick", null);
				Assert.Null(Rt.uWinLvUp);
			};
			Dt.inst.dYn = 0;
			tLevelUp(2);
			TestGame.RunUntil(() => false, 60);
			Assert.Equal(0, Dt.inst.dYn);
			Cf.isShowTalkPanel = false;
			tLevelUp(10);
			Assert.True(TestGame.RunUntil(() => Cf.isShowTalkPanel, 300), "v2 not answered yes");
			Assert.Equal(1, Dt.inst.dYn);
		}
	}
}
