using System;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class StartTests : IDisposable {
		// the guide's steps left by a test stay out of later games that boot without TestGame
		public void Dispose() { TestGame.ResetGuide(); }

		[Fact]
		public void BootReachesHomeShowingTheTypedRoleName() {
			TestGame.BootToHome("Alice");
			Assert.Equal("Alice", Dt.inst.dCub.n);
			Assert.Contains("Alice", TestGame.Texts("UI/UMain/UHomeInfo"));
		}

		[Fact]
		public void NewPlayersGuideStartsItsFirstStepMovesOnWithItsDialogueAndTheSummonStepWithTheClickOfItsMenu() {
			TestGame.BootToHome("Alice", true);
			Assert.Equal(Cf.GuideStep.Step_one, Cf.GUIDE_STEP);
			for(int i = 0; i < 20 && Cf.GUIDE_STEP == Cf.GuideStep.Step_one; i++) {
				TestGame.Click("UI/UMain/UGuide/bg_white");
				TestGame.RunUntil(() => false, 2);
			}
			Assert.Equal(Cf.GuideStep.Step_one_one, Cf.GUIDE_STEP);
			Assert.False(Cf.IsHaveGuide(Cf.GuideStep.Step_one));
			// the summon guide's lines, then the hand at the summon gate's menu; its click opens the summon at the next stage
			for(int i = 0; i < 20 && TestGame.Find("UI/UMain/UGuide/bg_white") != null; i++) {
				TestGame.Click("UI/UMain/UGuide/bg_white");
				TestGame.RunUntil(() => false, 2);
			}
			Assert.True(TestGame.RunUntil(() => Cf.GUIDE_STEP_IDX == 3 && TestGame.Find("UI/UMain/UWinGuide/mGuideCont/guide_hand") != null, 300));
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem/home_btn_zhaohuan");
			Assert.Equal(4, Cf.GUIDE_STEP_IDX);
			Assert.NotNull(UI.instance.uMain.uWinSummon);
		}

		// With two stages of chapter 1 won, the town's hand points at the units menu (eleven_one), whose click records that
		// step; the units screen then speaks of the amulet (twelve_one), a step done when its lines end.
		[Fact]
		public void TwoStagesWonTheUnitsMenuStepIsDoneByItsClickAndTheAmuletStepByItsLines() {
			TestGame.BootToHome("Alice", false, "17,0;18,0");
			SweepJobsTests.Win(101, 102);
			FightsJobsTests.Home();
			TestGame.Click("EHomeScene/Ground");
			Assert.Equal(Cf.GuideStep.Step_eleven_one, Cf.GUIDE_STEP);
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UWinGuide/mGuideCont/guide_hand") != null, 300));
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#1/home_btn_shishen");
			Assert.False(Cf.IsHaveGuide(Cf.GuideStep.Step_eleven_one));
			Assert.True(TestGame.RunUntil(() => UI.instance.uMain.uGuide != null, 300));
			Assert.Equal(Cf.GuideStep.Step_twelve_one, Cf.GUIDE_STEP);
			TestGame.Click("UI/UMain/UGuide/bg_white");
			Assert.False(Cf.IsHaveGuide(Cf.GuideStep.Step_twelve_one));
			Assert.NotNull(UI.instance.uMain.uWinPet);
		}

		// the middle summon's end takes the town's menu away and starts the talk of step two: its end goes back to the town
		[Fact]
		public void TheTalkAfterTheMiddleSummonEndsBackInTownWhereTheTeamStepStarts() {
			TestGame.BootToHome("Alice", false, "4,0;5,0");
			Cf.GUIDE_STEP = Cf.GuideStep.Step_two;
			Cf.GUIDE_STEP_IDX = 1;
			UI.instance.uMain.RemoveInitial();
			UI.instance.uMain.UpdateGuide();
			Assert.True(TestGame.RunUntil(() => { if(UI.instance.uMain.uGuide != null) TestGame.Click("UI/UMain/UGuide/bg_white"); return UI.instance.uMain.uGuide == null; }, 300));
			Assert.False(Cf.IsHaveGuide(Cf.GuideStep.Step_two));
			Assert.True(TestGame.RunUntil(() => Cf.GUIDE_STEP == Cf.GuideStep.Step_four_one && TestGame.Find("UI/UMain/UWinGuide/mGuideCont/guide_hand") != null, 600));
		}

		[Fact]
		public void AGuideStepInTheUnitsWindowEndsWithTheClickOfItsControlAndTheNextStartsBackInTown() {
			TestGame.BootToHome("Alice", false, "10,0;11,0;12,0");
			Assert.Equal(Cf.GuideStep.Step_five, Cf.GUIDE_STEP);
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#1/home_btn_shishen") != null, 300));
			TestGame.Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#1/home_btn_shishen");
			string tCard = "UI/UMain/UWinPet/mWinPet/cardListContainer/tPanelCont/tSubCont/head_frame";
			Assert.True(TestGame.RunUntil(() => TestGame.Find(tCard) != null && TestGame.Find("UI/UMain/UWinGuide/mGuideCont/guide_hand") != null, 300));
			TestGame.RunUntil(() => false, 2);
			TestGame.Click(tCard);
			Assert.False(Cf.IsHaveGuide(Cf.GuideStep.Step_five));
			TestGame.Click("UI/UMain/UWinPet/mWinPet/titleContainer/close_btn");
			Assert.Equal(Cf.GuideStep.Step_nine, Cf.GUIDE_STEP);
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
