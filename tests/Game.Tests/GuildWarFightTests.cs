using System;
using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// The guild war's fights, reached from home: social -> guild -> found one -> sign up and start the war -> a tower.
	public class GuildWarFightTests {
		const string G = "UI/UMain/UWinFriend/bgContainer/mGuildMain/";
		const string MAP = "UI/UMain/UGuildFightMap/mUGuildFightMap/";
		const string WM = "UI/UMain/UWinGuildMember/mUWinGuildMember/";
		const string DEF = "UI/UMain/UWinGFSetDefense/mWinCont/";
		const string TEAM = "UI/UMain/UWinGFTeam/mWinCont/";
		const string RES = "UI/UMain/UWinGFResult/mGuildMain/";
		const string INFO = "UI/UMain/UWinGFMessage/mWinCont/";

		static void Click(string _path) { TestGame.Click(_path); TestGame.RunUntil(() => false, 30); }
		static string Row(string _text, string _under = "UI/") {
			string tLine = Player.Program.Command("tree").Split('\n').First(_l => _l.StartsWith(_under) && _l.Contains("\"" + _text + "\""));
			string tPath = tLine.Substring(0, tLine.IndexOf(' '));
			return tPath.Substring(0, tPath.LastIndexOf('/'));
		}

		// boots and founds a guild
		static void Founded() {
			Cf.IS_OPEN_GUILD = false;	// a new process: left set by the map's back button
			TestGame.BootToHome("Alice");
			var tRecord = GameRecords.Current.PlayerNamed("Alice");
			tRecord.gold = 300000;
			tRecord.lvl = 10;
			const string MENU = "UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#3/home_btn_shejiao";
			Assert.True(TestGame.RunUntil(() => TestGame.Find(MENU) != null && TestGame.Find(MENU).activeInHierarchy, 300));
			Click(MENU);
			Click("UI/UMain/UWinFriend/bgContainer/mFriendMain/titleContainer/mItem#1/bg_10");
			Click(G + "mMenuCont/mItem#1/bg_76");
			Player.Program.Command("type " + G + "mInfoCont/Label Mine");
			Player.Program.Command("type " + G + "mInfoCont/Label#1 We play every day together.");
			Click(G + "mInfoCont/bg_5");
		}

		// signs a member up and starts the war from the map; then the other guild's members are the towers
		static void WarStarted() {
			Founded();
			Click(G + "mMenuCont/mItem#4/bg_76");
			Click(Row("UmbraFan5") + "/bg_3");
			Click(G + "mMenuCont/bg_3");
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildpeople");
			Click(Row("UmbraFan5", WM) + "/flag_53");
			Click(WM + "mFightBtnCont/bg_3");
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildpeople");
			Click(WM + "mFightBtnCont/bg_3");
		}

		// a tower attacked: its defense, attack, two teams picked (of four units or the ones given), s4 takes an attack;
		// both rounds in auto, s5 reports them and the war result shows; the rounds won
		static bool[] Attack(string _tower, params string[] _units) {
			Click(Row(_tower, MAP) + "/guild_tower");
			Click(DEF + "mInfoCont/bg_3");
			foreach(string tItem in _units.Length > 0 ? _units : new[] { "mItem", "mItem#1", "mItem#2", "mItem#3" }) Click(TEAM + "mCardCont/tPanelCont/tSubCont/" + tItem + "/head_bg");
			Click(TEAM + "bg_5");
			for(int i = 0; i < 2; i++) {
				Assert.True(TestGame.RunUntil(() => UI.instance.uMain.uWinGFResult == null, 300), "next round");
				Assert.True(TestGame.RunUntil(() => World.instance != null && World.instance.policyCenterWe != null && World.instance.policyCenterWe.teamState == PolicyCenter.TeamState.InBattle, 3000), "fight started");
				if(World.instance.policyCenterWe.policyCard.policyCardUser.usable) TestGame.Click("UI/UMain/UMenu/infoCont/mAtuoCont/fight_btn_bg_white");
				Assert.True(TestGame.RunUntil(() => UI.instance.uMain.uWinGFResult != null, 24 * 600), "round result " + i);
			}
			Assert.True(TestGame.RunUntil(() => Dt.inst.dGuildpkres != null, 600), "war result");
			TestGame.RunUntil(() => false, 60);
			return Cf.GUILD_RESULT_LIST.ToArray();
		}

		static void BackToMap() {
			Click(RES + "bg_3");
			Assert.True(TestGame.RunUntil(() => UI.instance.uMain.uGuildFightMap != null && TestGame.Find(MAP + "mTowerRegionCont") != null, 600), "back on the map");
		}

		// back on the map one attack is gone and the tower is beaten when both rounds were won
		[Fact]
		public void AttackATowerFightsTwoRoundsAndShowsTheWarResult() {
			PlayerLoop.Reset();
			WarStarted();
			bool[] tWon = Attack("Lv.5 AquaFan1");
			Assert.Equal(tWon.All(_w => _w) ? 1 : tWon.Any(_w => _w) ? -1 : 0, Dt.inst.dGuildpkres.win);
			Assert.Equal(tWon.Select(_w => _w ? "100%" : "0%"), TestGame.Texts(RES.TrimEnd('/')).Where(_t => _t.EndsWith("%")));
			BackToMap();
			Assert.Equal("9/10", Dt.inst.dGuildWar.pknum);
			Assert.Equal(tWon.All(_w => _w) ? 1 : 0, Dt.inst.dGuildWar.GetGuideWarMapItemInfo("900001").flag);
		}

		// refusals: s4 with no attacks left shows the server's word and no fight starts; the map then shows no attacks
		// left and the defense's attack button does nothing; a beaten tower is marked and can't be tapped
		[Fact]
		public void NoAttacksLeftAndABeatenTowerCannotBeAttacked() {
			PlayerLoop.Reset();
			WarStarted();
			var tRecord = GameRecords.Current.PlayerNamed("Alice");
			Click(Row("Lv.5 AquaFan1", MAP) + "/guild_tower");
			Click(DEF + "mInfoCont/bg_3");
			tRecord.warAttacks = 0;
			foreach(string tItem in new[] { "mItem", "mItem#1", "mItem#2", "mItem#3" }) Click(TEAM + "mCardCont/tPanelCont/tSubCont/" + tItem + "/head_bg");
			Click(TEAM + "bg_5");
			Assert.Contains("No attacks left.", TestGame.Texts("UI/UMain"));
			Assert.NotNull(UI.instance.uMain.uWinGFTeam);
			Click(TEAM + "close_btn");
			tRecord.warBeaten.Add("900001");
			Click(MAP + "mBottomRightCont/tBackCont/bg_3");
			Click(G + "mMenuCont/bg_3");
			Assert.Equal("0/10", Dt.inst.dGuildWar.pknum);
			string tTower = Row("Lv.5 AquaFan1", MAP);
			Assert.NotNull(TestGame.Find(tTower + "/gf_flag_36"));
			Assert.Null(TestGame.Find(tTower + "/guild_tower").GetComponent<UIEventListener>());
			Click(Row("Lv.14 LumenFan4", MAP) + "/guild_tower");
			Assert.Equal("900004", Dt.inst.dGuildDefense.u);
			Assert.Null(TestGame.Find(DEF + "mInfoCont/bg_3").GetComponent<UIEventListener>());
		}

		// rows of the war's records: the other guild, the side (1181 attack, 1182 defense) with its result, the side's
		// score signed by that result
		static string[] Records(string _guild, int _side, params int[] _scores) {
			return _scores.SelectMany(_s => new[] { _guild, Lang.inst().Get(2, _side) + Lang.inst().Get(2, _s > 0 ? 1173 : 1172), (_s > 0 ? "+" : "-") + _s }).ToArray();
		}
		static string[] Records() { return TestGame.Texts(INFO + "mInfoCont").Where(_t => !_t.StartsWith("（")).ToArray(); }

		// fights in both guilds' records with the score of each side: the attacker's guild shows the rounds won (one
		// round of two, the units paired so that the first team wins, then none), its member's share of them 100%; that
		// member hands on the lead, leaves and joins the defender's guild, whose records show the rounds held and whose
		// member's tower (from the member list) shows the attack among that member's defences
		[Fact]
		public void FightsAreRecordedWithEachSidesScore() {
			PlayerLoop.Reset();
			WarStarted();
			Assert.Equal(new[] { true, false }, Attack("Lv.5 AquaFan1", "mItem", "mItem#2", "mItem#1", "mItem#3"));
			BackToMap();
			Assert.Equal(new[] { false, false }, Attack("Lv.14 LumenFan4", "mItem", "mItem#1"));
			BackToMap();
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildfightinfo");
			Click(INFO + "mMenuCont/mItem#2/bg_76");
			Assert.Equal(Records("Guild1", 1181, 10, 0), Records());
			Click(INFO + "mMenuCont/mItem#3/bg_76");
			Assert.Contains("100%", TestGame.Texts(INFO + "mInfoCont"));
			Click(INFO + "close_btn");
			Click(MAP + "mBottomRightCont/tBackCont/bg_3");
			Click(G + "mMenuCont/mItem#1/bg_76");
			Click(G + "mInfoCont/bg_3#1");
			Player.Program.Command("type " + G + "mInfoCont/tCont/Label#1 UmbraFan5");
			Click(G + "mInfoCont/tCont/bg_3");
			Click(G + "mInfoCont/bg_3");
			Click(G + "mInfoCont/alertContainer/submitAlertContent/bg_3");
			Click(Row("Guild1") + "/bg_3");
			Click("UI/UMain/UWinFriend/bgContainer/mFriendMain/titleContainer/mItem/bg_10");
			Click("UI/UMain/UWinFriend/bgContainer/mFriendMain/titleContainer/mItem#1/bg_10");
			Click(G + "mMenuCont/bg_3");
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildfightinfo");
			Click(INFO + "mMenuCont/mItem#2/bg_76");
			Assert.Equal(Records("Mine", 1182, 10, 20), Records());
			Click(INFO + "close_btn");
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildpeople");
			Click(Row("AquaFan1", WM) + "/tBtnCont/bg_3");
			Click(DEF + "mMenuCont/mItem#2/bg_10");
			Assert.Equal(new[] { "Alice" }, Dt.inst.dGwaruserdef.ts.Select(_f => _f.udekname));
		}

		// the map's own defense: four units picked into the slots, s1 saves them; opened again it shows them; in the war's
		// member list the player can be ticked now
		[Fact]
		public void OwnDefenseSavedIsShownAgain() {
			PlayerLoop.Reset();
			Founded();
			Click(G + "mMenuCont/bg_3");
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_fangyu");
			foreach(string tItem in new[] { "mItem", "mItem#1", "mItem#2", "mItem#3" }) Click(DEF + "mInfoCont/mCardCont/tPanelCont/tSubCont/" + tItem + "/head_bg");
			Click(DEF + "mInfoCont/bg_5");
			Click(DEF + "close_btn");
			Assert.Null(UI.instance.uMain.uWinGFSetDefense);
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_fangyu");
			Assert.Equal(new[] { 1, 2, 3, 4, 999999, 999999 }, Dt.inst.dGuildDefense.unitList.Select(_u => _u.id));
			Assert.Equal(new[] { 1, 2, 3, 4, -1, -1 }, GameRecords.Current.PlayerNamed("Alice").warDef);
			Click(DEF + "close_btn");
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildpeople");
			Click(Row("Alice", WM) + "/flag_53");
			Assert.NotNull(TestGame.Find(Row("Alice", WM) + "/hook_1"));
			Assert.DoesNotContain(Lang.inst().Get(2, 1112), TestGame.Texts("UI/UMain"));
		}
	}
}
