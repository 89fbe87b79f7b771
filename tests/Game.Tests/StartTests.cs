using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class StartTests {
		[Fact]
		public void BootReachesHomeShowingTheTypedRoleName() {
			TestGame.BootToHome("Alice");
			Assert.Equal("Alice", Dt.inst.dCub.n);
			Assert.Contains("Alice", TestGame.Texts("UI/UMain/UHomeInfo"));
		}

		[Fact]
		public void LoginRefusedByTheServerShowsItsTextAndStaysOffHome() {
			TestGame.Boot();
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UWinNotice/mWinCont/bg_3") != null, 3000));
			TestGame.Click("UI/UMain/UWinNotice/mWinCont/bg_3");
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UAccount/mStart/mCont/bg_3") != null, 1000));
			TestGame.Find("UI/UMain/UAccount/mStart/mCont/Label#1").GetComponentInChildren<UIInput>().value = "   ";
			TestGame.Click("UI/UMain/UAccount/mStart/mCont/bg_3");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts().Contains("name required"), 600));
			TestGame.RunUntil(() => false, 100);
			Assert.Null(UI.instance.uMain.uHomeInfo);
		}

		[Fact]
		public void TheBackKeyAsksToQuitAndItsConfirmQuits() {
			TestGame.Boot();
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UWinNotice/mWinCont/bg_3") != null, 3000));
			Assert.Equal("key Escape", Player.Program.Command("key escape"));
			Assert.True(TestGame.RunUntil(() => UI.instance.uMain.uQuitGame != null, 60), "no exit dialog");
			Assert.False(PlayerLoop.QuitRequested);
			TestGame.Click("UI/UMain/mInfoPanelCont/bg_3");
			Assert.True(PlayerLoop.QuitRequested);
		}
	}
}
