using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// Summon hall, activity gachas, their rules and the tavern, each from a newly booted player: the tests spend the
	// record's 100 gems, so they share no game.
	public class SummonJobsTests {
		const string HALL = "UI/UMain/UWinSummon/mWinSummon/", SHOW = "UI/UMain/UWinSummon/mSummonScene/tShowCont/";

		// A new player at home taps a building, then its menu's first item.
		static void OpenBuilding(string _build, string _item) {
			TestGame.BootToHome("Alice");
			TestGame.RunUntil(() => false, 60);
			TestGame.Click("EHomeScene/" + _build);
			string tItem = "UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem/" + _item;
			Assert.True(TestGame.RunUntil(() => TestGame.Find(tItem) != null, 300), "no menu " + _item);
			TestGame.RunUntil(() => false, 60);
			TestGame.Click(tItem);
		}

		// The summon hall, filled from the server's summon reply.
		static void OpenHall() {
			OpenBuilding("Build_zhaohuanzhen", "home_btn_zhaohuan");
			Assert.True(TestGame.RunUntil(() => TestGame.Find(HALL + "mUpdateCont") != null, 300), "hall not filled");
		}

		static bool Shown(string _path) {
			GameObject tGo = TestGame.Find(_path);
			return tGo != null && tGo.activeInHierarchy;
		}

		[Fact]
		public void FreeSummonShowsTheServersUnitAddsItAndStartsTheWait() {
			OpenHall();
			int tUnits = Dt.inst.dPetTest.unitList.Count;
			Assert.False(Shown(HALL + "mUpdateCont/bg_5"));
			TestGame.Click(HALL + "bg_5");
			Assert.True(TestGame.RunUntil(() => Shown(SHOW + "bg_3"), 300), "no summon shown");
			Assert.Single(Dt.inst.dReceive.unitList);
			Assert.Equal(Dt.inst.dReceive.unitList[0].name, TestGame.Find(SHOW + "Label").GetComponent<UILabel>().text);
			Assert.Equal(tUnits + 1, Dt.inst.dPetTest.unitList.Count);
			Assert.Equal(new[] { 2, 1 }, Cf.SummonTaskListData);	// the summon task box: done, to be opened
			TestGame.Click(SHOW + "bg_3");
			Assert.True(TestGame.RunUntil(() => Shown(HALL + "mUpdateCont/bg_5"), 60), "the free summon is not covered while waiting");
		}

		[Fact]
		public void GemTenSummonTakesNinetyGemsShowsTenUnitsThenRefusesWithoutGems() {
			OpenHall();
			int tUnits = Dt.inst.dPetTest.unitList.Count;
			TestGame.Click(HALL + "tPanelCont/tSubCont/item#5/panel_bg_10");
			TestGame.Click(HALL + "bg_5#1");
			TestGame.Click(HALL + "alertContainer/submitAlertContent/bg_3");
			Assert.True(TestGame.RunUntil(() => Shown("UI/UMain/UWinSummon/mSummonScene/tPetCont/bg_3"), 600), "no summon shown");
			Assert.Equal(10, Dt.inst.dReceive.unitList.Count);
			Assert.True(Shown("UI/UMain/UWinSummon/mSummonScene/oneUnitCont#9"));
			Assert.Equal(tUnits + 10, Dt.inst.dPetTest.unitList.Count);
			Assert.Equal(10, Dt.inst.dCub.g);
			Assert.Equal(90, GameRecords.Current.PlayerNamed("Alice").spent);	// counted toward the spend event
			TestGame.Click("UI/UMain/UWinSummon/mSummonScene/tPetCont/bg_3");
			Assert.True(TestGame.RunUntil(() => Shown(HALL + "mUpdateCont"), 60));
			// a rare (4-star) companion among the ten is the server's news on the marquee, which asks every 30 s
			Assert.True(TestGame.RunUntil(() => TestGame.Texts("UI/UMain/URunHorse").Any(_t => _t.StartsWith("Alice summoned ")), 3000), "no news on the marquee");
			TestGame.Click(HALL + "bg_5#1");
			TestGame.RunUntil(() => false, 30);
			Assert.Contains(Lang.inst().Get(2, 103), TestGame.Texts(HALL + "alertContainer"));
			Assert.Equal(10, Dt.inst.dCub.g);
		}

		[Fact]
		public void RankedGachaShowsTheServersPickupsAndRefusesWithoutGems() {
			OpenHall();
			TestGame.Click(HALL + "tPanelCont/tSubCont/item/1");
			const string WIN = "UI/UMain/UWinSummonRankGacha/mWinCont/";
			Assert.True(TestGame.RunUntil(() => Shown(WIN + "mInfoCont"), 300), "ranked gacha not shown");
			Assert.Contains("[ffff00]0[-] PT", TestGame.Texts(WIN + "mInfoCont"));
			Assert.True(Shown(WIN + "tPanelCont/tSubCont/tCont#3"));
			int tUnits = Dt.inst.dPetTest.unitList.Count;
			TestGame.Click(WIN + "bg_5");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts().Contains("not enough gems"), 300), "no refusal shown");
			Assert.Equal(100, Dt.inst.dCub.g);
			Assert.Equal(tUnits, Dt.inst.dPetTest.unitList.Count);
		}

		[Fact]
		public void StepUpSummonsStepOneAddsItsAwardAndOpensStepTwo() {
			OpenHall();
			TestGame.Click(HALL + "tPanelCont/tSubCont/item#2/3");
			const string BTN = "UI/UMain/UWinSummonStepRiser/mWinCont/tBtnCont/";
			Assert.True(TestGame.RunUntil(() => Shown(BTN + "bg_5"), 300), "step-up not shown");
			Assert.Equal(new[] { "1", "50" }, new[] { "Label", "Label#1" }.Select(l => TestGame.Find(BTN + l).GetComponent<UILabel>().text).ToArray());
			int tUnits = Dt.inst.dPetTest.unitList.Count;
			TestGame.Click(BTN + "bg_5");
			Assert.True(TestGame.RunUntil(() => Shown(SHOW + "bg_3"), 300), "no summon shown");
			Assert.Equal(Dt.inst.dReceive.unitList[0].name, TestGame.Find(SHOW + "Label").GetComponent<UILabel>().text);
			Assert.Equal(tUnits + 1, Dt.inst.dPetTest.unitList.Count);
			Assert.Equal(50, Dt.inst.dCub.g);
			Assert.Equal(15000, Dt.inst.dCub.s);
			TestGame.Click(SHOW + "bg_3");
			Assert.True(TestGame.RunUntil(() => Shown(BTN + "bg_5") && TestGame.Find(BTN + "Label").GetComponent<UILabel>().text == "3", 120), "step 2 not shown");
			Assert.Equal("500", TestGame.Find(BTN + "Label#1").GetComponent<UILabel>().text);
		}

		[Fact]
		public void FeverAndTreasureGachasShowTheServersPickupsAndPrizeStock() {
			OpenHall();
			TestGame.Click(HALL + "tPanelCont/tSubCont/item#1/2");
			Assert.True(TestGame.RunUntil(() => Shown("UI/UMain/UWinSummonFevreGacha/mWinCont/tPanelCont/tSubCont/tCont#3"), 300), "fever gacha not shown");
			TestGame.Click(HALL + "tPanelCont/tSubCont/item#3/4");
			Assert.True(TestGame.RunUntil(() => TestGame.Texts("UI/UMain/UWinSummonTreasure").Contains("50/50"), 300), "treasure stock not shown");
			Assert.Contains("5/5", TestGame.Texts("UI/UMain/UWinSummonTreasure"));
		}

		[Fact]
		public void EachGachasRuleButtonShowsItsRowOfTheRules() {
			OpenHall();
			TestGame.Click(HALL + "tPanelCont/tSubCont/item#2/3");
			Assert.True(TestGame.RunUntil(() => Shown("UI/UMain/UWinSummonStepRiser/mWinCont/flag_123"), 300));
			TestGame.Click("UI/UMain/UWinSummonStepRiser/mWinCont/flag_123");
			TestGame.RunUntil(() => false, 5);
			Assert.Contains("Step-up summon", TestGame.Texts("UI/UMain/UWinAwardRule"));
			TestGame.Click("UI/UMain/UWinAwardRule/mWinCont/close_btn");
			TestGame.Click(HALL + "tPanelCont/tSubCont/item/1");
			Assert.True(TestGame.RunUntil(() => Shown("UI/UMain/UWinSummonRankGacha/mWinCont/flag_123"), 300));
			TestGame.Click("UI/UMain/UWinSummonRankGacha/mWinCont/flag_123");
			TestGame.RunUntil(() => false, 5);
			Assert.Contains("Summon", TestGame.Texts("UI/UMain/UWinAwardRule"));
		}

		[Fact]
		public void TavernFreeSpinStopsOnTheServersAwardThenCostsGems() {
			OpenBuilding("Build_xuyuanchi", "home_btn_xuyuanchi");
			const string WIN = "UI/UMain/UWinTavern/mTavernMain/";
			Assert.True(TestGame.RunUntil(() => Shown(WIN + "mGoBtnCont/btn_4"), 300), "tavern not shown");
			TestGame.RunUntil(() => false, 40);
			Assert.Contains(Lang.inst().Get(2, 162, 1), TestGame.Texts(WIN + "mGoBtnCont"));
			TestGame.Click(WIN + "mGoBtnCont/btn_4");
			Assert.True(TestGame.RunUntil(() => Shown("UI/UMain/UWinTavern/tItemContainer"), 1500), "no award shown");
			RDPubItem tWon = Dt.inst.dPub.list.First(_a => _a.id == Dt.inst.dPub.i);
			Assert.Equal(TestGame.Find(WIN + "mAwardItems/" + tWon.iconName).transform.localPosition, TestGame.Find(WIN + "mAwardItems/effect_1").transform.localPosition);
			Assert.Contains(Lang.inst().Get(2, 166) + "[ffff00]10[-]", TestGame.Texts(WIN + "mGoBtnCont"));
		}

		// h2 pays the prizes beyond gold, gems and units too: spun (the record given gems) until a potion or arena points
		// are shown, which are then in the player's bag or arena points.
		[Fact]
		public void TavernPaysThePotionOrArenaPointsItShows() {
			OpenBuilding("Build_xuyuanchi", "home_btn_xuyuanchi");
			const string WIN = "UI/UMain/UWinTavern/";
			var tRecord = GameRecords.Current.PlayerNamed("Alice");
			tRecord.gem = 10000;
			Assert.True(TestGame.RunUntil(() => Shown(WIN + "mTavernMain/mGoBtnCont/btn_4"), 300), "tavern not shown");
			for(int i = 0; i < 60 && !new[] { 12, 13, 14 }.Contains(tRecord.pubLast); i++) {
				TestGame.RunUntil(() => false, 40);
				TestGame.Click(WIN + "mTavernMain/mGoBtnCont/btn_4");
				if(TestGame.RunUntil(() => Shown(WIN + "mSubmitAlertCont/alertContainer/submitAlertContent/bg_3"), 10)) TestGame.Click(WIN + "mSubmitAlertCont/alertContainer/submitAlertContent/bg_3");
				Assert.True(TestGame.RunUntil(() => Shown(WIN + "tItemContainer/tCont/BtnCont/bg_3"), 1500), "no award shown");
				TestGame.Click(WIN + "tItemContainer/tCont/BtnCont/bg_3");
			}
			int tShown = int.Parse(Dt.inst.dPub.list.First(_a => _a.id == tRecord.pubLast).cntStr);
			Assert.Equal(tShown, tRecord.pubLast == 13 ? tRecord.pvpPoint : tRecord.shopItems[tRecord.pubLast == 12 ? 20001 : 20002]);
		}
	}
}
