using com.rg.VeldeTor;
using Xunit;

namespace Game.Tests {
	// Campaign sweeps from a chapter's stage list, each in a new game whose normal stages are won first.
	public class SweepJobsTests {
		const string LIST = "UI/UMain/UWinSelectLevels/mWinCont/mListCont/";

		static UMain Rt { get { return FightsJobsTests.Rt; } }

		// Wins the chapter's stages from 1-1 to _last in auto; ends on the stage list.
		internal static void Win(int _first, int _last) {
			for(int tId = _first; tId <= _last; tId++) {
				FightsJobsTests.OpenChapter();
				TestGame.Click(LIST + "level_" + tId + "/btn_2");
				FightsJobsTests.Fight();
				FightsJobsTests.Until(() => Rt.uFightResult != null || Rt.uWinLvUp != null, 24 * 300, "result of " + tId);
				if(Rt.uWinLvUp != null) TestGame.Click("UI/UMain/UWinLvUp/mWinLvUp/bg_white");	// 1-3 makes a new player level 2
				FightsJobsTests.Until(() => Rt.uFightResult != null, 30, "result of " + tId);
				Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			}
			FightsJobsTests.OpenChapter();
		}

		// ×1: refused while the difficulty has stages to win; once all are won, f6 pays the stage without a fight.
		[Fact]
		public void SweepOnceOfAClearedDifficultyPaysWithoutAFight() {
			TestGame.BootToHome("Sweeper");
			Win(101, 101);
			TestGame.Click(LIST + "level_101/btn_1");
			Assert.Contains(Lang.inst().Get(2, 57), TestGame.Texts("UI/UMain/UWinSelectLevels"));
			Assert.Null(Rt.uWinTeam);
			Win(102, 103);
			int tGold = Dt.inst.dCub.s, tStamina = int.Parse(Dt.inst.dCub.p.Split('/')[0]), tDrops = RDBag.GetBagItem(20003).count;
			PolicyCenterWe tLastFight = World.instance.policyCenterWe;
			TestGame.Click(LIST + "level_103/btn_1");
			FightsJobsTests.StartFight();
			FightsJobsTests.Until(() => Rt.uFightResult != null, 120, "result screen");
			Assert.Same(tLastFight, World.instance.policyCenterWe);	// no fight
			Assert.Equal(tStamina - 6 + "/50", Dt.inst.dCub.p);
			Assert.Equal(tGold + 300, Dt.inst.dCub.s);
			Assert.Equal(tDrops + 1, RDBag.GetBagItem(20003).count);
			Assert.Contains("300", TestGame.Texts("UI/UMain/UFightResult"));
			TestGame.Click("UI/UMain/UFightResult/mFightResultCont/bg_3");
			// back on the stage list, which works: its fight button opens the team screen
			FightsJobsTests.Until(() => Rt.uWinSelectLevels != null, 10, "back on the stage list");
			TestGame.Click(LIST + "level_103/btn_2");
			FightsJobsTests.Until(() => Rt.uWinTeam != null, 10, "team screen");
		}

		// ×5: asked first, f7 takes five times the stamina, one fight is won and f8 pays the stage five times.
		[Fact]
		public void SweepFiveTimesFightsOnceAndPaysFiveTimes() {
			TestGame.BootToHome("Sweeper5");
			Win(101, 103);
			int tGold = Dt.inst.dCub.s, tStamina = int.Parse(Dt.inst.dCub.p.Split('/')[0]);
			TestGame.Click(LIST + "level_101/btn_1#1");
			FightsJobsTests.Fight("UI/UMain/UWinTeam/mTeamMain/mTeamMain/alertContainer/submitAlertContent/bg_3");
			Assert.Equal(tStamina - 30 + "/50", Dt.inst.dCub.p);
			FightsJobsTests.Until(() => Rt.uFightResult != null, 24 * 300, "result screen");
			Assert.Equal(World.Result.Win, Dt.inst.isWinOrLoser);
			Assert.Equal(tGold + 500, Dt.inst.dCub.s);
			Assert.Contains("500", TestGame.Texts("UI/UMain/UFightResult"));
		}
	}
}
