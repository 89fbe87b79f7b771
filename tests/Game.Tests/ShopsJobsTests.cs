using System;
using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// The shops, payment, VIP and paid events, reached by clicks from the home town of a game booted against the server stand-in.
	public class ShopsGame {
		public ShopsGame() {
			TestGame.BootToHome("Alice");
			TestGame.RunUntil(() => false, 60);
		}

		// The first object whose path ends with _tail (paths as the tree prints them), waiting up to 300 frames for it.
		public static string P(string _tail) {
			string tPath = null;
			for(int i = 0; i < 30; i++) {
				tPath = Player.Program.Command("tree").Split('\n').Select(l => l.Split(new[] { "  " }, StringSplitOptions.None)[0].Trim())
					.FirstOrDefault(l => l.EndsWith("/" + _tail));
				if(tPath != null) break;
				TestGame.RunUntil(() => false, 10);
			}
			Assert.True(tPath != null, "not shown: " + _tail);
			return tPath;
		}

		public static void Click(string _tail, int _frames = 30) {
			TestGame.Click(_tail.StartsWith("UI/") || _tail.StartsWith("EHomeScene/") ? _tail : P(_tail));
			TestGame.RunUntil(() => false, _tail.StartsWith("EHomeScene/") ? 90 : _frames);
		}

		public static bool Shows(string _text) { return TestGame.RunUntil(() => TestGame.Texts().Contains(_text), 300); }

		public static int Gems { get { return Dt.inst.dCub.g; } }
		public static int Gold { get { return Dt.inst.dCub.s; } }

		// Back to the home town: the open windows closed as their close buttons do, the selected building left.
		public static void Home() {
			UMain tMain = UI.instance.uMain;
			foreach(UWin tWin in new UWin[] { tMain.uWinShop, tMain.uWinMagicShop, tMain.uWinZhaocaimao, tMain.uWinVip, tMain.uWinMikoBlessing, tMain.uWinShortTermActivity })
				if(tWin != null) tWin.CloseWin(null);
			TestGame.RunUntil(() => false, 60);
			if(EHomeScene.instance.mSelectedBuild != null) EHomeScene.instance.mSelectedBuild.UpLeave(tMain);
			TestGame.RunUntil(() => false, 90);
		}

		// The store answered paid: the game's own pay callback with the package's product and price, as the SDK would send it.
		public static void PayForGems() {
			int tGems = Gems;
			TheSDK.instance.PayCallback("0" + TheSDK.SPLIT_FLAG + "gem60" + TheSDK.PAY_FLAG + "120");
			Assert.True(TestGame.RunUntil(() => Gems == tGems + 60, 300), "paid gems not credited");
		}

		public static void BuyGoldInTheShop() {
			Click("home_btn_shangdian");
			Click("productContainer/tPanelCont/tSubCont/mItem#1/tItemBg");
			Click("contentContainer/bg_3");
			Click("submitAlertContent/bg_3", 1);
		}
	}

	public class ShopsJobsTests : IClassFixture<ShopsGame> {
		[Fact]
		public void GemShopSellsGoldForGems() {
			ShopsGame.Home();
			int tGems = ShopsGame.Gems, tGold = ShopsGame.Gold;
			ShopsGame.BuyGoldInTheShop();
			Assert.True(ShopsGame.Shows("Purchased."));
			Assert.Equal(tGems - 20, ShopsGame.Gems);
			Assert.Equal(tGold + 10000, ShopsGame.Gold);
			Assert.True(TestGame.RunUntil(() => TestGame.Texts("UI/UMain/UWinShop").Contains((tGems - 20).ToString()), 300));
		}

		[Fact]
		public void HonorShopSellsAPotionForHonorAndThenRefusesWithoutHonor() {
			ShopsGame.Home();
			ShopsGame.Click("home_btn_shangdian");
			ShopsGame.Click("menuContainer/mItem/bg_10");
			ShopsGame.Click("productContainer/tPanelCont/tSubCont/mItem/tItemBg");
			ShopsGame.Click("contentContainer/bg_3");
			ShopsGame.Click("submitAlertContent/bg_3", 1);
			Assert.True(ShopsGame.Shows("Purchased."));
			Assert.Equal(0, Dt.inst.dCub.aglory);
			Assert.NotNull(TestGame.Find(ShopsGame.P("productContainer/tPanelCont/tSubCont/mItem/lock_1")));
			ShopsGame.Click("productContainer/tPanelCont/tSubCont/mItem#1/tItemBg");
			ShopsGame.Click("contentContainer/bg_3");
			Assert.True(ShopsGame.Shows("栄光ポイントが足りません。"));
		}

		[Fact]
		public void MagicShopSellsForGoldAndRefreshesItsStockForGems() {
			ShopsGame.Home();
			ShopsGame.Click("EHomeScene/Build_jujiuwu");
			ShopsGame.Click("home_btn_goumai");
			int tGems = ShopsGame.Gems, tGold = ShopsGame.Gold;
			ShopsGame.Click("shopMaskContainer/tPanelCont/tSubCont/mItem/panel_bg_10");
			ShopsGame.Click("contentContainer/bg_3");
			ShopsGame.Click("submitAlertContent/bg_3", 60);
			Assert.Equal(tGold - 1000, ShopsGame.Gold);
			Assert.NotNull(TestGame.Find(ShopsGame.P("tSubCont/mItem/yigoumai")));
			ShopsGame.Click("shopContainer/panel_bg_4");
			ShopsGame.Click("submitAlertContent/bg_3", 60);
			Assert.Equal(tGems - 20, ShopsGame.Gems);
			Assert.Equal(0, Dt.inst.dMagicShop.magicProductList.Count(m => m.flag == 1));
		}

		[Fact]
		public void MagicShopUnlocksASlotForGold() {
			ShopsGame.Home();
			ShopsGame.Click("EHomeScene/Build_jujiuwu");
			ShopsGame.Click("home_btn_goumai");
			int tGold = ShopsGame.Gold, tSlots = Dt.inst.dMagicShop.magicProductList.Count;
			ShopsGame.Click("shopMaskContainer/tPanelCont/tSubCont/mItem#" + tSlots + "/panel_bg_1");
			ShopsGame.Click("alertContainer/submitAlertContent/bg_3", 60);
			Assert.Equal(tGold - 5000, ShopsGame.Gold);
			Assert.Equal(tSlots + 1, Dt.inst.dMagicShop.magicProductList.Count);
		}

		[Fact]
		public void PayButtonGetsTheUnpaidAnswerAndOnlyAPaidCallbackCreditsGems() {
			ShopsGame.Home();
			int tGems = ShopsGame.Gems;
			ShopsGame.Click("home_btn_pay", 60);
			Assert.Equal(tGems, ShopsGame.Gems);
			ShopsGame.PayForGems();
			Assert.True(TestGame.RunUntil(() => TestGame.Texts("UI/UMain/UHomeInfo").Contains((tGems + 60).ToString()), 60));
			Assert.True(Dt.inst.dCub.v >= 1);
		}

		[Fact]
		public void VipGiftIsBoughtOnceTheLevelIsReached() {
			ShopsGame.Home();
			if(Dt.inst.dCub.v == 0) ShopsGame.PayForGems();
			ShopsGame.Click("UI/UMain/UHomeInfo/mHomeInfo/mHead/bg_white#1");
			int tGems = ShopsGame.Gems;
			ShopsGame.Click("mVipPackageCont/bg_3");
			ShopsGame.Click("submitAlertContent/bg_3", 60);
			Assert.Equal(tGems - 30, ShopsGame.Gems);
			Assert.True(ShopsGame.Shows("購入済み"));
		}

		[Fact]
		public void FortuneCatTurnsTheFreeTapIntoGold() {
			ShopsGame.Home();
			ShopsGame.Click("home_btn_zhaocaimao");
			string[] tUses = Dt.inst.dZhaocaimao.n.Split('/');
			int tGold = ShopsGame.Gold;
			ShopsGame.Click("UI/UMain/UWinZhaocaimao/mWinCont/panel_bg_14#1", 60);
			Assert.Equal(tGold + 1000, ShopsGame.Gold);
			Assert.Contains((int.Parse(tUses[0]) - 1) + "/" + tUses[1], TestGame.Texts("UI/UMain/UWinZhaocaimao"));
		}

		[Fact]
		public void MikoBlessingRisesALevelForGold() {
			ShopsGame.Home();
			ShopsGame.Click("EHomeScene/Build_zhucheng");
			ShopsGame.Click("home_btn_tree");
			int tGold = ShopsGame.Gold;
			ShopsGame.Click("tSubCont/tCont/bg_75");
			ShopsGame.Click("MikoSmallPanelCont/bg_3");
			ShopsGame.Click("submitAlertContent/bg_3", 60);
			Assert.Equal(tGold - 1000, ShopsGame.Gold);
			Assert.Contains(" Lv.1", TestGame.Texts("UI/UMain/UWinMikoBlessing"));
		}

		[Fact]
		public void DiscountShopOfTheLimitedTimeEventsSellsAtTheReducedPrice() {
			ShopsGame.Home();
			ShopsGame.Click("home_btn_libao");
			ShopsGame.Click("tSubCont/tCont#4/activity_btn_4");
			int tGems = ShopsGame.Gems;
			ShopsGame.Click("tSubCont/ItemCont/bg_3");
			ShopsGame.Click("submitAlertContent/bg_3", 60);
			Assert.Equal(tGems - 10, ShopsGame.Gems);
			Assert.Contains("購入可能数：1/3", TestGame.Texts("UI/UMain/UWinShortTermActivity"));
		}

		[Fact]
		public void PaidEventsAwardTheirTiersAndRankThePayer() {
			ShopsGame.Home();
			ShopsGame.PayForGems();
			ShopsGame.Click("home_btn_libao");
			int tGold = ShopsGame.Gold;
			ShopsGame.Click("mCumulativeRechargeCont/tCont#2/bg_white");
			Assert.Equal(1, TestGame.Find("UI/UMain/UWinShortTermActivity").GetComponentsInChildren<Transform>().Count(_t => _t.name == "tPetPainted"));	// the tier's redraw keeps one painting
			ShopsGame.Click("mCumulativeRechargeCont/bg_3", 60);
			Assert.Equal(tGold + 5000, ShopsGame.Gold);
			ShopsGame.Click("tSubCont/tCont#2/activity_btn_5");
			ShopsGame.Click("tSubCont/tItemCont/bg_3", 60);
			Assert.Equal(tGold + 8000, ShopsGame.Gold);
			ShopsGame.Click("tSubCont/tCont#3/activity_btn_7");
			Assert.Equal("Alice", TestGame.Find(ShopsGame.P("mPaygoldrankCont/tPanelCont/tSubCont/tItem/Label#1")).GetComponent<UILabel>().text);
		}
	}

	// A player who has spent all gems in the shop: the refusals, and the spend tier.
	public class ShopsBrokeGame : ShopsGame {
		public ShopsBrokeGame() {
			for(int i = 0; i < 5; i++) { ShopsGame.Home(); ShopsGame.BuyGoldInTheShop(); }
			Assert.True(TestGame.RunUntil(() => ShopsGame.Gems == 0, 300), "gems not spent");
		}
	}

	public class ShopsRefusalTests : IClassFixture<ShopsBrokeGame> {
		[Fact]
		public void NotEnoughGemsInTheShopOffersTheStoreWhichAnswersUnpaid() {
			ShopsGame.Home();
			ShopsGame.Click("home_btn_shangdian");
			ShopsGame.Click("productContainer/tPanelCont/tSubCont/mItem/tItemBg");
			ShopsGame.Click("contentContainer/bg_3");
			Assert.True(ShopsGame.Shows("幻神石が足りません。"));
			ShopsGame.Click("submitAlertContent/bg_3", 60);
			Assert.Equal(0, ShopsGame.Gems);
		}

		[Fact]
		public void ServerRefusesADiscountBuyWithoutGems() {
			ShopsGame.Home();
			ShopsGame.Click("home_btn_libao");
			ShopsGame.Click("tSubCont/tCont#4/activity_btn_4");
			ShopsGame.Click("tSubCont/ItemCont/bg_3");
			ShopsGame.Click("submitAlertContent/bg_3", 1);
			Assert.True(ShopsGame.Shows("Not enough gems."));
			Assert.Contains("購入可能数：0/3", TestGame.Texts("UI/UMain/UWinShortTermActivity"));
		}

		[Fact]
		public void SpendTierIsAwardedAndTheRankingIsEmptyWithoutPayments() {
			ShopsGame.Home();
			ShopsGame.Click("home_btn_libao");
			ShopsGame.Click("tSubCont/tCont#1/activity_btn_7");
			int tGold = ShopsGame.Gold;
			// 100 spent: the bar ends a sixth of the way from the first tier's mark (60 gems, at 60) to the second's (300, at 135)
			Assert.InRange(TestGame.Find(ShopsGame.P("mTotalConsumptionCont/tContBar/flag_129")).GetComponent<UIWidget>().width, 72, 73);
			ShopsGame.Click("mTotalConsumptionCont/tCont#2/bg_white");
			ShopsGame.Click("mTotalConsumptionCont/bg_3", 60);
			Assert.Equal(tGold + 5000, ShopsGame.Gold);
			ShopsGame.Click("tSubCont/tCont#3/activity_btn_7");
			Assert.Empty(Dt.inst.dPaygoldrank.ts);
			Assert.Contains("未チャージ", TestGame.Texts("UI/UMain/UWinShortTermActivity"));
		}

		[Fact]
		public void FortuneCatHasNoMoreTapsAfterTheDaysUse() {
			ShopsGame.Home();
			ShopsGame.Click("home_btn_zhaocaimao");
			ShopsGame.Click("UI/UMain/UWinZhaocaimao/mWinCont/panel_bg_14#1", 60);
			int tGold = ShopsGame.Gold;
			ShopsGame.Click("UI/UMain/UWinZhaocaimao/mWinCont/panel_bg_14#1");
			Assert.True(ShopsGame.Shows("明日また来てね。ニャン！"));
			Assert.Equal(tGold, ShopsGame.Gold);
		}
	}
}
