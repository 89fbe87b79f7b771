using System.Linq;
using System.Text.RegularExpressions;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// One game booted to home for the class; each test opens its window from home and asserts relative to what it finds.
	public class UnitsBoot {
		public UnitsBoot() { TestGame.BootToHome("Alice"); }
	}

	public class UnitsJobsTests : IClassFixture<UnitsBoot> {
		const string PET = "UI/UMain/UWinPet/mWinPet/";

		static UMain Rt { get { return UI.instance.uMain; } }
		static RDUnit Unit(string _name) { return Dt.inst.dPetTest.unitList.FirstOrDefault(u => u.name == _name); }

		static void Tap(string _path) {
			Assert.True(TestGame.RunUntil(() => TestGame.Find(_path) != null && TestGame.Find(_path).activeInHierarchy, 300), "no " + _path);
			TestGame.Click(_path);
			TestGame.RunUntil(() => false, 10);
		}

		// a touch on the button under _under whose listener carries _param
		static void TapParam(string _under, object _param) {
			Assert.True(TestGame.RunUntil(() => TestGame.Find(_under) != null && TestGame.Find(_under).GetComponentsInChildren<UIEventListener>().Any(l => _param.Equals(l.parameter)), 300), "no " + _param + " under " + _under);
			UICamera.Notify(TestGame.Find(_under).GetComponentsInChildren<UIEventListener>().First(l => _param.Equals(l.parameter)).gameObject, "OnClick", null);
			TestGame.RunUntil(() => false, 10);
		}

		static bool Wait(System.Func<bool> _done) { return TestGame.RunUntil(_done, 300); }

		// (back to home) → town square menu → Companions, showing the unit _name
		static void OpenPets(string _name = null) {
			if(Rt.uWinPet != null) Tap(PET + "titleContainer/close_btn");
			TestGame.RunUntil(() => false, 30);
			if(TestGame.Find(MENU).GetComponentsInChildren<UISprite>().Any(x => x.spriteName == "home_btn_shishen")) TapMenu("home_btn_shishen");
			else OpenFromBuilding("julingshi", "home_btn_shishen");   // the menu of another building is up
			Assert.NotNull(Rt.uWinPet);
			if(_name != null) {
				TapParam(PET + "cardListContainer", Unit(_name).id.ToString());
				Assert.Contains("lv." + Unit(_name).lv + " " + _name, TestGame.Texts(PET + "cardContainer"));
			}
		}

		[Fact]
		public void CompanionsListTheStarterTeamLeaderFirst() {
			OpenPets();
			Assert.Contains("式神: " + Dt.inst.dPetTest.unitList.Count + "/20", TestGame.Texts(PET + "titleContainer"));
			RDUnit tLeader = Dt.inst.dPetTest.unitList[0];
			Assert.True(tLeader.leader);
			Assert.StartsWith("Aqua", tLeader.name);
			Assert.Contains("lv." + tLeader.lv + " " + tLeader.name, TestGame.Texts(PET + "cardContainer"));
			Assert.Equal(Dt.inst.dPetTest.unitList.Count, TestGame.Find(PET + "cardListContainer").GetComponentsInChildren<UIEventListener>().Count(l => l.name == "head_frame"));
		}

		[Fact]
		public void LockingAUnitInItsSettingsIsKeptByTheServer() {
			string tName = Dt.inst.dPetTest.unitList.Last(u => !u.leader).name;
			OpenPets(tName);
			bool tWas = Unit(tName).locked;
			TapParam(PET + "tabContainer", "0");
			Tap(PET + "infoContainer/tRoleAttContainer/bg_74");
			TapParam(PET + "alertContainer", "4");
			TapParam(PET + "alertContainer", "2");
			Assert.True(Wait(() => Unit(tName).locked != tWas));
			TapParam(PET + "tabContainer", "0");
			Tap(PET + "infoContainer/tRoleAttContainer/bg_74");
			TapParam(PET + "alertContainer", "4");
			TapParam(PET + "alertContainer", "2");
			Assert.True(Wait(() => Unit(tName).locked == tWas));
		}

		[Fact]
		public void SellingAUnitRemovesItAndPaysItsPrice() {
			TestGame.BootToHome("Alice");
			OpenPets("Blaze");
			int tCount = Dt.inst.dPetTest.unitList.Count, tGold = Dt.inst.dCub.s;
			TapParam(PET + "tabContainer", "0");
			Tap(PET + "infoContainer/tRoleAttContainer/bg_74");
			TapParam(PET + "alertContainer", "5");
			Tap(PET + "alertContainer/submitAlertContent/bg_3");
			Assert.True(Wait(() => Dt.inst.dPetTest.unitList.Count == tCount - 1));
			Assert.Null(Unit("Blaze"));
			Assert.Equal(tGold + 500, Dt.inst.dCub.s);
			Assert.Contains("式神: " + (tCount - 1) + "/20", TestGame.Texts(PET + "titleContainer"));
			Tap(PET + "titleContainer/close_btn");
			Assert.Null(Rt.uWinPet);
		}

		[Fact]
		public void AwakeningUsesTheEssencesAndShowsTheResult() {
			TestGame.BootToHome("Alice");
			OpenPets("Aqua");
			TapParam(PET + "tabContainer", "2");
			Assert.Contains("3/3", TestGame.Texts(PET + "btContainer"));
			Tap(PET + "btContainer/bg_74");
			Assert.True(Wait(() => Rt.uWinWakeResult != null));
			Assert.Null(Rt.uWinPet);
			Assert.NotNull(Unit("Aqua awakened"));
			Assert.Null(Unit("Aqua"));
			Assert.Equal(0, Dt.inst.dEssenceTest.essenceList.First(e => e.id == 11001).num);
			Assert.True(Wait(() => TestGame.Texts("UI/UMain/UWinWakeResult").Contains("Aqua awakened")));
			UICamera.Notify(TestGame.Find("UI/UMain/UWinWakeResult").GetComponentInChildren<UIEventListener>().gameObject, "OnClick", null);
			Assert.True(Wait(() => Rt.uWinPet != null && Rt.uWinWakeResult == null));
		}

		const string RUNE = "UI/UMain/UWinRune/";

		// Companions → the unit's rune tab
		static RDUnit OpenRunes(string _name) {
			OpenPets(_name);
			TapParam(PET + "tabContainer", "3");
			Assert.True(Wait(() => Rt.uWinRune != null));
			return Unit(_name);
		}

		static void TapRune(string _under, int _id) {
			Assert.True(Wait(() => TestGame.Find(_under).GetComponentsInChildren<UIEventListener>().Any(l => l.parameter is RDRune && ((RDRune)l.parameter).id == _id)));
			UICamera.Notify(TestGame.Find(_under).GetComponentsInChildren<UIEventListener>().First(l => l.parameter is RDRune && ((RDRune)l.parameter).id == _id).gameObject, "OnClick", null);
			TestGame.RunUntil(() => false, 5);
		}

		[Fact]
		public void ARuneEquippedFromTheBagAndTakenOffAgainCostsItsRemovePrice() {
			string tName = Dt.inst.dPetTest.unitList[0].name;
			OpenRunes(tName);
			int tBag = Dt.inst.dRune.runeList.Count, tGold = Dt.inst.dCub.s;
			TapRune(RUNE + "mWinCont/mBagCont", 2);
			Tap(RUNE + "mBoard/bg_3");
			Assert.True(Wait(() => Unit(tName).runeList.Exists(r => r.id == 2)));
			Assert.Equal(tBag - 1, Dt.inst.dRune.runeList.Count);
			TapRune(RUNE + "mWinCont/mPetCont", 2);
			Tap(RUNE + "mBoard/bg_3");
			Assert.True(Wait(() => !Unit(tName).runeList.Exists(r => r.id == 2)));
			Assert.Equal(tBag, Dt.inst.dRune.runeList.Count);
			Assert.Equal(tGold - 100, Dt.inst.dCub.s);
		}

		[Fact]
		public void StrengtheningARuneOnAUnitRaisesItsLevelForGold() {
			string tName = Dt.inst.dPetTest.unitList[0].name;
			OpenRunes(tName);
			TapRune(RUNE + "mWinCont/mBagCont", 3);
			Tap(RUNE + "mBoard/bg_3");
			Assert.True(Wait(() => Unit(tName).runeList.Exists(r => r.id == 3)));
			int tLv = Unit(tName).runeList.First(r => r.id == 3).strenLv, tGold = Dt.inst.dCub.s;
			TapRune(RUNE + "mWinCont/mPetCont", 3);
			Tap(RUNE + "mBoard/bg_3#1");
			Assert.True(Wait(() => Unit(tName).runeList.First(r => r.id == 3).strenLv == tLv + 1));
			Assert.Equal(tGold - 100 * (tLv + 1), Dt.inst.dCub.s);
			Assert.NotNull(TestGame.Find(RUNE + "mBoard/qianghuachenggong"));
		}

		[Fact]
		public void SellingABagRuneRemovesItForItsPrice() {
			OpenRunes(Dt.inst.dPetTest.unitList[0].name);
			int tBag = Dt.inst.dRune.runeList.Count, tGold = Dt.inst.dCub.s;
			TapRune(RUNE + "mWinCont/mBagCont", 1);
			Tap(RUNE + "mBoard/bg_3#1");
			Assert.True(Wait(() => Dt.inst.dRune == null || Dt.inst.dRune.runeList.Count == tBag - 1));
			Assert.False(Dt.inst.dRune.runeList.Exists(r => r.id == 1));
			Assert.Equal(tGold + 50, Dt.inst.dCub.s);
		}

		// home → the building → its menu item
		static void OpenFromBuilding(string _build, string _item) {
			if(Rt.uWinPet != null) Tap(PET + "titleContainer/close_btn");
			TestGame.RunUntil(() => false, 60);
			TestGame.Click("EHomeScene/Build_" + _build);
			TapMenu(_item);
		}

		// the home menu's item _item (the menu of the building last tapped, or of the town square)
		const string MENU = "UI/UMain/UHomeMenu/mHomeMenu/menuListContainer";

		static void TapMenu(string _item) {
			Assert.True(Wait(() => TestGame.Find(MENU) != null && TestGame.Find(MENU).GetComponentsInChildren<UISprite>().Any(x => x.spriteName == _item)), "no menu item " + _item);
			UICamera.Notify(TestGame.Find(MENU).GetComponentsInChildren<UISprite>().First(x => x.spriteName == _item).gameObject, "OnClick", null);
			TestGame.RunUntil(() => false, 30);
		}

		const string STR = "UI/UMain/UWinStrength/mWinStrength/";

		[Fact]
		public void StrengtheningFeedsAUnitToAnotherForGold() {
			TestGame.BootToHome("Alice");
			OpenFromBuilding("julingshi", "home_btn_shishenqianghua");
			UWinStrength tWin = Rt.uWinStrength;
			Assert.NotNull(tWin);
			for(int i = 0; tWin.mStrengthUnitList.Count < 2; i++) {
				Tap(STR + "tPanelCont/tSubCont/mItem" + (i > 0 ? "#" + i : "") + "/head_bg");
				if(tWin.mStrengthUnitList.Count == 2 && (tWin.mStrengthUnitList[1].unit.leader || tWin.mStrengthUnitList[1].unit.locked)) Tap(STR + "tPanelCont/tSubCont/mItem#" + i + "/head_bg");
			}
			RDUnit tMain = tWin.mStrengthUnitList[0].unit, tMat = tWin.mStrengthUnitList[1].unit;
			int tGold = Dt.inst.dCub.s, tCount = Dt.inst.dPetTest.unitList.Count;
			int tCost = int.Parse(TestGame.Texts(STR + "mCostCont")[1]);
			Tap(STR + "bg_3");
			if(tMat.star >= 4) Tap(STR + "alertContainer/submitAlertContent/bg_3");   // "a high-star unit is used up" confirmed
			Assert.True(Wait(() => Dt.inst.dPetTest.unitList.Count == tCount - 1));
			Assert.Null(Dt.inst.dPetTest.GetUnitInfo(tMat.id));
			Assert.True(Dt.inst.dPetTest.GetUnitInfo(tMain.id).lv > tMain.lv);
			Assert.Equal(tGold - tCost, Dt.inst.dCub.s);
			Assert.True(tCost > 0);
			Tap("UI/UMain/UWinStrength/CloseCont/bg_white");   // the strengthened unit shown, back to the window
			Tap(STR + "close_btn");
			Assert.True(Wait(() => Rt.uWinStrength == null));
		}

		// a touch on the unit icon under _under whose listener carries the unit (third of its parameters)
		static void TapUnit(string _under, int _id) {
			System.Func<UIEventListener, bool> tIs = l => l.parameter is System.Collections.Generic.List<object> && ((System.Collections.Generic.List<object>)l.parameter).Count > 2
				&& ((System.Collections.Generic.List<object>)l.parameter)[2] is RDUnit && ((RDUnit)((System.Collections.Generic.List<object>)l.parameter)[2]).id == _id;
			Assert.True(Wait(() => TestGame.Find(_under) != null && TestGame.Find(_under).GetComponentsInChildren<UIEventListener>().Any(tIs)), "no unit " + _id);
			UICamera.Notify(TestGame.Find(_under).GetComponentsInChildren<UIEventListener>().First(tIs).gameObject, "OnClick", null);
			TestGame.RunUntil(() => false, 10);
		}

		static int[] Wisps() { return Dt.inst.dPetTest.unitList.Where(u => u.name == "Wisp").Select(u => u.id).ToArray(); }

		[Fact]
		public void EvolvingAUnitWithOneOfItsStarsRaisesItsStarForGold() {
			TestGame.BootToHome("Alice");
			const string EVO = "UI/UMain/UWinPetEvolution/mWinSkillLvUP/";
			OpenFromBuilding("julingshi", "home_btn_shishenjinhua");
			int[] tWisps = Wisps();
			int tGold = Dt.inst.dCub.s;
			TapUnit(EVO + "mPetTeamCont", tWisps[0]);
			TapUnit(EVO + "mPetTeamCont", tWisps[1]);
			Assert.Contains("1000", TestGame.Texts(EVO + "mPetEvolutionBtnCont"));
			Tap(EVO + "mPetEvolutionBtnCont/bg_3");
			Tap(EVO + "alertContainer/submitAlertContent/bg_3");
			Assert.True(Wait(() => Dt.inst.dPetTest.GetUnitInfo(tWisps[1]) == null));
			Assert.Equal(2, Dt.inst.dPetTest.GetUnitInfo(tWisps[0]).star);
			Assert.Equal(tGold - 1000, Dt.inst.dCub.s);
			Tap("UI/UMain/UWinPetEvolution/maskContainer/ContentMask/contentContainer/bg_3");   // the evolved unit's card closed
			TapUnit(EVO + "mPetTeamCont", tWisps[0]);   // its rebuilt icon touched: unselected, its tick gone
			Assert.DoesNotContain(TestGame.Find(EVO + "mPetTeamCont").GetComponentsInChildren<UISprite>(), s => s.spriteName == "hook_2");
			Tap(EVO + "close_btn");
			Assert.True(Wait(() => Rt.uWinPetEvolution == null));
		}

		const string RES = "UI/UMain/UWinPetResolve/mWinCont/";

		// dismiss the units _ids in the exchange window
		static void Dismiss(params int[] _ids) {
			foreach(int tId in _ids) TapUnit(RES + "mJsPetListCont", tId);
			Tap(RES + "mJsCont/bg_3");
			Tap(RES + "alertContainer/submitAlertContent/bg_3");
		}

		[Fact]
		public void DismissedUnitsGiveStonesThatBuyAnAwakeningItem() {
			TestGame.BootToHome("Alice");
			OpenFromBuilding("yushentan", "home_btn_shishenhuanxing");
			int tCount = Dt.inst.dPetTest.unitList.Count, tGold = Dt.inst.dCub.s;
			Dismiss(Unit("Gale").id);   // three stars: 5000 gold, 10 stones
			Assert.True(Wait(() => Dt.inst.dPetTest.unitList.Count == tCount - 1));
			Assert.Null(Unit("Gale"));
			Assert.Equal(10, RDBag.GetBagItem(40005).count);
			Assert.Equal(tGold - 5000, Dt.inst.dCub.s);
			Assert.Contains("Got 10 stones.", TestGame.Texts("UI/UMain/UWinPetResolve"));
			// item 1 (an essence for 10 stones) exchanged
			UICamera.Notify(TestGame.Find(RES + "mHxPetCont/tPanelCont/tSubCont/tCont/bg_white"), "OnPress", true);   // picked on press
			UICamera.Notify(TestGame.Find(RES + "mHxPetCont/tPanelCont/tSubCont/tCont/bg_white"), "OnPress", false);
			TestGame.RunUntil(() => false, 10);
			Tap(RES + "mHxCont/bg_3");
			Tap(RES + "alertContainer/submitAlertContent/bg_3");
			Assert.True(Wait(() => Dt.inst.dConvert.ts[0].flag == 1));
			Assert.Equal(0, RDBag.GetBagItem(40005).count);
			Tap(RES + "close_btn");
			Assert.True(Wait(() => Rt.uWinPetResolve == null));
		}

		[Fact]
		public void FusingUnitsByARecipeMakesItsUnitForGold() {
			TestGame.BootToHome("Alice");
			const string FUSE = "UI/UMain/UWinPetFuse/mWinCont/";
			OpenFromBuilding("yushentan", "home_btn_shishenronghe");
			Tap(FUSE + "mPetListCont/tPanelCont/tSubCont/mItem#2/head_bg");   // Umbra, from Gale and Lumen
			int tCount = Dt.inst.dPetTest.unitList.Count, tGold = Dt.inst.dCub.s;
			foreach(string tNeed in new[] { "mItem#1", "mItem#2" }) {   // each needed unit picked from the player's own
				Tap(FUSE + "mPetMesCont/" + tNeed + "/head_bg");
				Tap(FUSE + "mChousePetCont/tPanelCont/tSubCont/tCont/mItem/head_bg");
				Tap(FUSE + "mChousePetCont/bg_3");
			}
			Tap(FUSE + "bg_3");
			Tap(FUSE + "alertContainer/submitAlertContent/bg_3");
			Assert.True(Wait(() => Dt.inst.dPetTest.unitList.Count == tCount - 1));
			Assert.NotNull(Unit("Umbra"));
			Assert.Null(Unit("Gale"));
			Assert.Null(Unit("Lumen"));
			Assert.Equal(tGold - 1000, Dt.inst.dCub.s);
			Tap(FUSE + "close_btn");
			Assert.True(Wait(() => Rt.uWinPetFuse == null));
		}

		[Fact]
		public void TheExchangeStockIsRenewedForGemsButNotWithoutATicket() {
			OpenFromBuilding("yushentan", "home_btn_shishenhuanxing");
			Assert.True(Wait(() => Dt.inst.dConvert != null));
			int tLeft = Dt.inst.dConvert.cd, tGems = Dt.inst.dCub.g;
			Tap(RES + "mHxCont/bg_3#1");
			Tap(RES + "mUpdateWinPanel/bg_3#3");   // for a refresh ticket: the player has none, the server refuses
			TestGame.RunUntil(() => false, 30);
			Assert.Equal(tLeft, Dt.inst.dConvert.cd);
			Tap(RES + "mHxCont/bg_3#1");
			Tap(RES + "mUpdateWinPanel/bg_3#2");   // for gems
			Assert.True(Wait(() => Dt.inst.dConvert.cd == tLeft - 1));
			Assert.Equal(tGems - 20, Dt.inst.dCub.g);
			Assert.Null(TestGame.Find(RES + "mUpdateWinPanel"));
			Tap(RES + "close_btn");
			Assert.True(Wait(() => Rt.uWinPetResolve == null));
		}

		[Fact]
		public void TheArenaDefenseTeamSetIsKeptByTheServer() {
			TestGame.BootToHome("Alice");
			Tap("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont#2/home_btn_pvp");
			Assert.True(Wait(() => Rt.uWinPk != null));
			TestGame.RunUntil(() => false, 30);
			Tap("UI/UMain/UWinPk/mWinPk/bg_3");   // set defense
			Assert.True(Wait(() => Rt.uWinDefense != null));
			TestGame.RunUntil(() => false, 30);
			const string DEF = "UI/UMain/UWinDefense/mWinDefense/";
			int tDefence = Dt.inst.dPetTest.unitList.Count(u => u.defence);
			Tap(DEF + "cardListContainer/tPanelCont/tSubCont/mItem#5/head_bg");   // the last unit of the list joins the team
			Tap(DEF + "footContainer/bg_5");
			Assert.True(Wait(() => TestGame.Texts("UI").Contains("Defense team saved.")));
			Assert.Equal(tDefence + 1, Dt.inst.dPetTest.unitList.Count(u => u.defence));
			Assert.Null(Rt.uWinDefense);
		}

		[Fact]
		public void TheCodexCountsTheKindsOwned() {
			OpenPets();
			Tap(PET + "footContainer/bg_5");
			Assert.True(Wait(() => TestGame.Texts("UI/UMain/UWinPetCollection").Any(t => t.Contains("/6)"))));
			int tSeen = int.Parse(Regex.Match(TestGame.Texts("UI/UMain/UWinPetCollection").First(t => t.Contains("/6)")), @"\((\d+)/").Groups[1].Value);
			Assert.True(tSeen >= Dt.inst.dPetTest.unitList.Select(u => u.kindId).Distinct().Count());
			Tap("UI/UMain/UWinPetCollection/mWinPetCollection/close_btn");
		}
	}
}
