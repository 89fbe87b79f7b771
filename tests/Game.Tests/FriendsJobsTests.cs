using System;
using System.Collections.Specialized;
using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// Friends and guild jobs, reached from home: the town hall's menu -> social (UWinFriend), its guild tab.
	public class FriendsJobsTests {
		const string W = "UI/UMain/UWinFriend/bgContainer/mFriendMain/";
		const string G = "UI/UMain/UWinFriend/bgContainer/mGuildMain/";
		const string ALERT_OK = W + "alertContainer/submitAlertContent/bg_3";

		static void Wait(int _n = 30) { TestGame.RunUntil(() => false, _n); }
		static string Shown() { return string.Join("|", TestGame.Texts("UI/UMain").ToArray()); }
		static void Click(string _path) { TestGame.Click(_path); Wait(); }
		// the path of the row holding the label with this text
		static string Row(string _text, string _under = "UI/") {
			string tLine = Player.Program.Command("tree").Split('\n').First(_l => _l.StartsWith(_under) && _l.Contains("\"" + _text + "\""));
			string tPath = tLine.Substring(0, tLine.IndexOf(' '));
			return tPath.Substring(0, tPath.LastIndexOf('/'));
		}

		static void OpenFriends(string _name = "Alice") {
			if(_name != null) TestGame.BootToHome(_name);
			const string MENU = "UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#3/home_btn_shejiao";
			Assert.True(TestGame.RunUntil(() => TestGame.Find(MENU) != null && TestGame.Find(MENU).activeInHierarchy, 300), "home menu not shown");
			Click("UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/menuItem#3/home_btn_shejiao");
		}

		[Fact]
		public void FriendListShowsFriendsAndAGiftGivesFriendPointsOnce() {
			OpenFriends();
			Assert.Contains("|2/30|", Shown());
			Assert.Contains("Lv.5 AquaFan1", Shown());
			Click(Row("Lv.5 AquaFan1") + "/btnItem1/bg_3");
			Assert.Equal(10, Dt.inst.dCub.frd);
			Assert.Contains("+ 10", Shown());
			Assert.NotNull(TestGame.Find("UI/UMain/UWinFriend/tCont/IconCont/flag_21"));	// friend points' own icon
			Assert.Equal("10", TestGame.Texts(W + "friendDetailContainer/mItem")[0]);
			// the gift button of that friend is gone, the other's stays
			Assert.Null(TestGame.Find(Row("Lv.5 AquaFan1") + "/btnItem1/bg_3").GetComponent<UIEventListener>());
			Assert.NotNull(TestGame.Find(Row("Lv.8 BlazeFan2") + "/btnItem1/bg_3").GetComponent<UIEventListener>());
		}

		[Fact]
		public void RequestsAcceptOneThenRefuseAll() {
			OpenFriends();
			Click(W + "friendMenuContainer/mItem#1/bg_76");
			Assert.Contains("招待：2", Shown());
			Click(Row("Lv.11 GaleFan3") + "/btnItem1/bg_3");
			Assert.Contains("招待：1", Shown());
			Assert.DoesNotContain("GaleFan3", Shown());
			Click(W + "friendDetailContainer/bg_3");
			Assert.Contains("招待：0", Shown());
			Click(W + "friendMenuContainer/mItem/bg_76");
			Assert.Contains("|3/30|", Shown());
			Assert.Contains("Lv.11 GaleFan3", Shown());
			Assert.DoesNotContain("LumenFan4", Shown());
		}

		[Fact]
		public void DeleteAFriendAfterConfirming() {
			OpenFriends();
			Click(W + "friendDetailContainer/mSetItem/bg_3");
			Click(Row("Lv.8 BlazeFan2") + "/flag_65");
			Click(ALERT_OK);
			Assert.Contains("|1/30|", Shown());
			Assert.DoesNotContain("BlazeFan2", Shown());
		}

		[Fact]
		public void AddTabAsksARecommendedPlayerAndTakesItBack() {
			OpenFriends();
			Click(W + "friendMenuContainer/mItem#2/bg_76");
			string tRecommended = Row("Lv.17 UmbraFan5");
			Click(tRecommended + "/btnItem1/bg_3");
			Assert.Contains("Request sent.", Shown());
			// now among the sent requests, drawn before the recommendations, with a take-back button
			Assert.Equal(W + "friendDetailContainer/tPanelCont/tSubCont/mItem", Row("Lv.17 UmbraFan5"));
			Assert.Equal("flag_65", TestGame.Find(Row("Lv.17 UmbraFan5") + "/btnItem1/flag_65").GetComponent<UISprite>().spriteName);
			Click(Row("Lv.17 UmbraFan5") + "/btnItem1/bg_3");
			Assert.NotNull(TestGame.Find(Row("Lv.17 UmbraFan5") + "/btnItem1/flag_64"));
		}

		// search by name -> confirm -> ask; a friend already asked is refused by the server; an unknown name finds nobody
		[Fact]
		public void SearchByNameAsksToBeFriends() {
			OpenFriends();
			Click(W + "friendMenuContainer/mItem#2/bg_76");
			Player.Program.Command("type " + W + "friendDetailContainer/mItem/Label AquaFan6");
			Click(W + "friendDetailContainer/mItem/bg_3");
			Assert.Contains("AquaFan6", TestGame.Texts(W + "alertContainer")[0]);
			Click(ALERT_OK);
			Assert.Equal(W + "friendDetailContainer/tPanelCont/tSubCont/mItem", Row("Lv.20 AquaFan6"));

			Player.Program.Command("type " + W + "friendDetailContainer/mItem/Label AquaFan1");
			Click(W + "friendDetailContainer/mItem/bg_3");
			Click(ALERT_OK);
			Assert.Contains("Already asked.", Shown());

			Player.Program.Command("type " + W + "friendDetailContainer/mItem/Label Nobody");
			Click(W + "friendDetailContainer/mItem/bg_3");
			Assert.Equal(Lang.inst().Get(2, 271), TestGame.Texts(W + "alertContainer").Last());
		}

		// another phone's player on this server, signed in as its phone would; its requests to ac.php (ac, key, fid)
		static Func<string, string, string, string> OtherPhone(string _name) {
			var tServer = GameRecords.Current;
			LitJson.JsonData tUser = LitJson.JsonMapper.ToObject(tServer.Call("member.php", new NameValueCollection { { "type", "token" }, { "rkuid", _name } }));
			tServer.Call("login.php", new NameValueCollection { { "rguid", (string)tUser["rguid"] }, { "rgusk", (string)tUser["rgusk"] }, { "nickname", _name } });
			var tRecord = tServer.PlayerNamed(_name);
			return (_ac, _key, _fid) => tServer.Call("ac.php", new NameValueCollection { { "uid", tRecord.sguid }, { "usk", tRecord.sgusk }, { "ac", _ac }, { "key", _key }, { "fid", _fid } });
		}

		// two players: Alice finds Bob by name and asks; Bob asks back and accepts, which settles both requests; both lists
		// show the other once, a gift reaches Bob's points, a delete takes Alice from Bob's list too
		[Fact]
		public void PlayersOfOneServerBecomeFriends() {
			OpenFriends();
			Func<string, string, string, string> tBob = OtherPhone("Bob");
			string tAlice = Dt.inst.dCub.i;
			Click(W + "friendMenuContainer/mItem#2/bg_76");
			Player.Program.Command("type " + W + "friendDetailContainer/mItem/Label bob");
			Click(W + "friendDetailContainer/mItem/bg_3");
			Click(ALERT_OK);
			Assert.Equal(W + "friendDetailContainer/tPanelCont/tSubCont/mItem", Row("Lv.1 Bob"));
			Assert.Contains("\"Alice\"", tBob("friendinvite", null, null));
			Assert.Contains("Request sent.", tBob("action", "l1", tAlice));
			Assert.Contains("Friend added.", tBob("action", "l2", tAlice));
			Assert.Contains("\"Alice\"", tBob("friendlist", null, null));
			Assert.DoesNotContain("\"Alice\"", tBob("friendadd", null, null));
			Click(W + "friendMenuContainer/mItem#1/bg_76");
			Assert.DoesNotContain("Lv.1 Bob", Shown());
			Click(W + "friendMenuContainer/mItem/bg_76");
			Assert.Contains("|3/30|", Shown());
			Click(Row("Lv.1 Bob") + "/btnItem1/bg_3");
			Assert.Contains("\"frd\":10,", tBob("friendlist", null, null));
			Click(W + "friendDetailContainer/mSetItem/bg_3");
			Click(Row("Lv.1 Bob") + "/flag_65");
			Click(ALERT_OK);
			Assert.DoesNotContain("Bob", Shown());
			Assert.DoesNotContain("\"Alice\"", tBob("friendlist", null, null));
		}

		// a friend whose name holds a comma: its request accepted, it is deleted after confirming like any other
		[Fact]
		public void AFriendWithACommaInItsNameIsDeleted() {
			OpenFriends();
			Assert.Contains("Request sent.", OtherPhone("Bob, Jr.")("action", "l1", Dt.inst.dCub.i));
			Click(W + "friendMenuContainer/mItem#1/bg_76");
			Click(Row("Lv.1 Bob, Jr.") + "/btnItem1/bg_3");
			Click(W + "friendMenuContainer/mItem/bg_76");
			Click(W + "friendDetailContainer/mSetItem/bg_3");
			Click(Row("Lv.1 Bob, Jr.") + "/flag_65");
			Click(ALERT_OK);
			Assert.DoesNotContain("Bob, Jr.", Shown());
		}

		static void OpenGuild(string _name = "Alice") {
			OpenFriends(_name);
			Click(W + "titleContainer/mItem#1/bg_10");
		}

		// without a guild: the guilds listed; apply to one (shown as the pending one), take it back
		[Fact]
		public void GuildTabListsGuildsAndAnApplicationCanBeTakenBack() {
			OpenGuild();
			Assert.Contains("Guild2", Shown());
			Assert.Contains(Lang.inst().Get(2, 1004), Shown());
			Click(Row("Guild2") + "/bg_3");
			Assert.Contains("Application sent.", Shown());
			Assert.Equal(G + "mInfoCont/tCont", Row("Guild2"));
			Click(G + "mInfoCont/tCont/bg_3");
			Assert.Contains(Lang.inst().Get(2, 1004), Shown());
			Assert.NotEqual(G + "mInfoCont/tCont", Row("Guild2"));
		}

		// an application to another player's guild: its leader accepts it by the time the guild tab is opened again
		[Fact]
		public void GuildApplicationIsAcceptedByItsLeader() {
			OpenGuild();
			Click(Row("Guild2") + "/bg_3");
			Click(W + "titleContainer/mItem/bg_10");
			Click(W + "titleContainer/mItem#1/bg_10");
			Assert.NotNull(UI.instance.uMain.uWinGuildHad);
			Assert.Contains("Guild2", TestGame.Texts(G + "mInfoCont"));
		}

		[Fact]
		public void GuildSearchByNameShowsItsInformation() {
			OpenGuild();
			Player.Program.Command("type " + G + "mInfoCont/Label Guild3");
			Click(G + "mInfoCont/bg_3");
			Assert.Contains("GaleFan3", TestGame.Texts(G + "mInfoCont/tCont"));
			Player.Program.Command("type " + G + "mInfoCont/Label NoGuild");
			Click(G + "mInfoCont/bg_3");
			Assert.Contains("No such guild.", Shown());
		}

		// the guild shop: a purchase takes guild coins; one dearer than the coins left is refused before sending
		[Fact]
		public void GuildShopBuysWithGuildCoins() {
			OpenGuild();
			Click(G + "mMenuCont/mItem#2/bg_76");
			Assert.Equal("100", TestGame.Texts(G + "mInfoCont")[0]);
			Click(Row("Water essence I") + "/tItemBg");
			Click(G + "mInfoCont/maskContainer/contentContainer/bg_3");
			Assert.Contains("Bought.", Shown());
			Assert.Equal("50", TestGame.Texts(G + "mInfoCont")[0]);
			Assert.Contains("4/5", TestGame.Texts(Row("Water essence I")));
			Assert.Equal(4, GameRecords.Current.PlayerNamed("Alice").essences[11001]);	// a new player's 3 and the one bought
			// the fourth item costs 200
			Click(G + "mInfoCont/mGuildShopItemCont/tPanelCont/tSubCont/tItemCont#3/tItemBg");
			Click(G + "mInfoCont/maskContainer/contentContainer/bg_3");
			Assert.Contains(Lang.inst().Get(2, 1005), Shown());
			Assert.Equal("50", TestGame.Texts(G + "mInfoCont")[0]);
		}

		// create: the name check (m15), refusals by the server, then the guild screen of its leader
		[Fact]
		public void CreateAGuildThenItsScreenShowsIt() {
			OpenGuild();
			var tRecord = GameRecords.Current.PlayerNamed("Alice");
			Click(G + "mMenuCont/mItem#1/bg_76");
			Player.Program.Command("type " + G + "mInfoCont/Label Guild1");
			Click(G + "mInfoCont/bg_3");
			Assert.Contains("The name is taken.", Shown());
			Assert.NotNull(TestGame.Find(G + "mInfoCont/chongfumingcheng"));
			Player.Program.Command("type " + G + "mInfoCont/Label Mine");
			Click(G + "mInfoCont/bg_3");
			Assert.NotNull(TestGame.Find(G + "mInfoCont/hook_1"));
			Player.Program.Command("type " + G + "mInfoCont/Label#1 We play every day together.");
			// the window checks gold and level from the summary; the server checks its record
			Dt.inst.dCub.s = 300000;
			Dt.inst.dCub.l = 10;
			Click(G + "mInfoCont/bg_5");
			Assert.Contains("Not enough gold.", Shown());
			tRecord.gold = 300500;
			tRecord.lvl = 10;
			Dt.inst.dCub.s = tRecord.gold;
			Dt.inst.dCub.l = 10;
			Click(G + "mInfoCont/bg_5");
			Assert.Equal(500, Dt.inst.dCub.s);
			Assert.NotNull(UI.instance.uMain.uWinGuildHad);
			// the founder's edit pens (intro, notice) at once
			Assert.True(TestGame.RunUntil(() => TestGame.Find(G + "mInfoCont/flag_32#1") != null, 100), "no edit pens");
		}

		// a new guild led by the player (the record given the gold and level it takes)
		static void InOwnGuild() {
			TestGame.BootToHome("Alice");
			var tRecord = GameRecords.Current.PlayerNamed("Alice");
			tRecord.gold = GUILD_GOLD;
			tRecord.lvl = 10;
			OpenGuild(null);
			Click(G + "mMenuCont/mItem#1/bg_76");
			Player.Program.Command("type " + G + "mInfoCont/Label Mine");
			Player.Program.Command("type " + G + "mInfoCont/Label#1 We play every day together.");
			Click(G + "mInfoCont/bg_5");
			Assert.NotNull(UI.instance.uMain.uWinGuildHad);
		}
		const int GUILD_GOLD = 300000;

		// applications to the player's guild: accept one (a member now), clear the rest
		[Fact]
		public void GuildApplicationsAcceptOneAndClearTheRest() {
			InOwnGuild();
			Click(G + "mMenuCont/mItem#4/bg_76");
			Assert.Equal("2", TestGame.Texts(G + "mInfoCont")[1]);
			Click(Row("UmbraFan5") + "/bg_3");
			Assert.Contains("2/30", TestGame.Texts(G + "mInfoCont"));
			Assert.Contains("UmbraFan5", TestGame.Texts(G + "mInfoCont"));
			Click(G + "mMenuCont/mItem#1/bg_76");
			Click(G + "mMenuCont/mItem#4/bg_76");
			Assert.Equal("1", TestGame.Texts(G + "mInfoCont")[1]);
			Click(G + "mInfoCont/bg_3");
			Assert.Equal("0", TestGame.Texts(G + "mInfoCont")[1]);
			Assert.DoesNotContain("AquaFan6", Shown());
		}

		// the first path in the UI tree that ends with _end
		static string Path(string _end) {
			return Player.Program.Command("tree").Split('\n').Select(_l => _l.Split(' ')[0]).First(_p => _p.EndsWith(_end));
		}

		// the leader accepts two players, expels one, names the other vice leader, hands it the lead, then leaves
		[Fact]
		public void GuildLeaderManagesMembersThenLeaves() {
			InOwnGuild();
			Click(G + "mMenuCont/mItem#4/bg_76");
			Click(Row("UmbraFan5") + "/bg_3");
			Click(G + "mMenuCont/mItem#1/bg_76");
			Click(G + "mMenuCont/mItem#4/bg_76");
			Click(Row("AquaFan6") + "/bg_3");
			Assert.Contains("3/30", TestGame.Texts(G + "mInfoCont"));
			Click(G + "mInfoCont/bg_3");
			Click(Row("UmbraFan5") + "/flag_65");
			Assert.Contains("2/30", TestGame.Texts(G + "mInfoCont"));
			Assert.DoesNotContain("UmbraFan5", Shown());

			Click(G + "mInfoCont/bg_3#2");
			Click(Row("AquaFan6", G + "mInfoCont/tCont/") + "/panel_bg_11");
			Click(G + "mInfoCont/tCont/bg_3");
			Assert.Equal(2, Dt.inst.dGuserslist.ts.First(_m => _m.n == "AquaFan6").m);

			Click(G + "mInfoCont/bg_3#1");
			Player.Program.Command("type " + G + "mInfoCont/tCont/Label#1 AquaFan6");
			Click(G + "mInfoCont/tCont/bg_3");
			Assert.Equal(1, Dt.inst.dCtb.guildlvl);
			Assert.Equal(3, Dt.inst.dGuserslist.ts.First(_m => _m.n == "AquaFan6").m);

			Click(G + "mInfoCont/bg_3");
			Click(Path("submitAlertContent/bg_3"));
			Assert.Null(UI.instance.uMain.uWinGuildHad);
			Assert.NotNull(UI.instance.uMain.uWinGuild);
			Assert.Equal(0, Dt.inst.dCub.guildlvl);
			Assert.Contains("Guild1", Shown());
		}

		// the leader edits the notice, then disbands the guild
		[Fact]
		public void GuildLeaderEditsTheNoticeThenDisbands() {
			InOwnGuild();
			Click(G + "mMenuCont/mItem#1/bg_76");
			Click(G + "mMenuCont/mItem/bg_76");
			Click(G + "mInfoCont/flag_32#1");
			Player.Program.Command("type " + G + "mInfoCont/tCont/Label#1 Meet at nine.");
			Click(G + "mInfoCont/tCont/bg_3");
			Assert.Contains("Meet at nine.", TestGame.Texts(G + "mInfoCont"));

			Click(G + "mMenuCont/mItem#1/bg_76");
			Click(G + "mInfoCont/bg_3#3");
			Click(Path("submitAlertContent/bg_3"));
			Assert.Null(UI.instance.uMain.uWinGuildHad);
			Assert.Equal(0, Dt.inst.dCub.guildlvl);
			Assert.DoesNotContain("Mine", Shown());
		}

		const string MAP = "UI/UMain/UGuildFightMap/mUGuildFightMap/";
		const string WM = "UI/UMain/UWinGuildMember/mUWinGuildMember/";

		// guild war: the map counts down the sign-up; the leader signs members up (one with a defense team is ticked, the
		// leader without one is refused), starts it with the ones signed up, and the other guild's members stand as towers
		[Fact]
		public void GuildWarSignUpAndStartShowTheOtherGuildsTowers() {
			InOwnGuild();
			Click(G + "mMenuCont/mItem#4/bg_76");
			Click(Row("UmbraFan5") + "/bg_3");
			Click(G + "mMenuCont/bg_3");
			Assert.Contains(Lang.inst().Get(2, 1102), TestGame.Texts(MAP + "mTowerRegionCont"));
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildpeople");
			Click(Row("UmbraFan5", WM) + "/flag_53");
			Assert.NotNull(TestGame.Find(Row("UmbraFan5", WM) + "/hook_1"));
			Assert.DoesNotContain(Lang.inst().Get(2, 1112), Shown());
			Click(Row("Alice", WM) + "/flag_53");
			Assert.Contains(Lang.inst().Get(2, 1112), Shown());
			Click(WM + "alertContainer/submitAlertContent/bg_3");
			Click(WM + "mFightBtnCont/bg_3");
			Assert.Null(UI.instance.uMain.uWinGuildMember);
			Assert.Equal(1, Dt.inst.dGuildWar.isapply);
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildpeople");
			Assert.NotNull(TestGame.Find(Row("UmbraFan5", WM) + "/hook_1"));
			Assert.Null(TestGame.Find(Row("Alice", WM) + "/hook_1"));
			Click(WM + "mFightBtnCont/bg_3");
			Assert.Contains("Guild1", TestGame.Texts(MAP + "mTopCont"));
			Assert.Contains("AquaFan1", Shown());
			// a tower: that player's defense team, to attack
			Click(Row("Lv.5 AquaFan1", MAP) + "/guild_tower");
			Assert.Contains("AquaFan1", TestGame.Texts("UI/UMain/UWinGFSetDefense/mWinCont"));
			Assert.Equal("900001", Dt.inst.dGuildDefense.u);
		}

		static void OpenWarMap() {
			InOwnGuild();
			Click(G + "mMenuCont/bg_3");
		}

		// the war's information window and its six tabs, each answered by its request
		[Fact]
		public void GuildWarInformationTabs() {
			OpenWarMap();
			const string INFO = "UI/UMain/UWinGFMessage/mWinCont/";
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildfightinfo");
			Assert.NotNull(Dt.inst.dGwardek);
			Assert.Contains("Mine", TestGame.Texts(INFO.TrimEnd('/')));
			Click(INFO + "mMenuCont/mItem#1/bg_76");
			Assert.NotNull(Dt.inst.dGwardef);
			Click(INFO + "mMenuCont/mItem#2/bg_76");
			Assert.NotNull(Dt.inst.dGwarrecord);
			Click(INFO + "mMenuCont/mItem#3/bg_76");
			Assert.Contains("Alice", TestGame.Texts(INFO + "mInfoCont"));
			Click(INFO + "mMenuCont/mItem#4/bg_76");
			Assert.Contains("Guild1", Shown());
			Click(INFO + "mMenuCont/mItem#5/bg_76");
			Assert.Contains("x100", TestGame.Texts(INFO + "mInfoCont"));
		}

		[Fact]
		public void GuildWarShopBuysWithGuildCoins() {
			OpenWarMap();
			const string SHOP = "UI/UMain/UWinGFShop/mWinCont/mInfoCont/";
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_guildshop");
			Assert.Equal("100", TestGame.Texts(SHOP.TrimEnd('/'))[0]);
			Click(Row("Water essence I", SHOP) + "/tItemBg");
			Click(Path("contentContainer/bg_3"));
			Assert.Equal("50", TestGame.Texts(SHOP.TrimEnd('/'))[0]);
		}

		// chat: another player's name -> "view" shows that player's defense team (fdefence -> UWinFriendDef)
		[Fact]
		public void ChatShowsAnotherPlayersDefenseTeam() {
			TestGame.BootToHome("Alice");
			Click("UI/UMain/UHomeInfo/mHomeInfo/mChat/chat_btn");
			Click(Row("【AquaFan6】") + "/bg_white");
			Click("UI/UMain/UWinChat/mWinChat/mUserBlock/tBtnCont#2/bg_3");
			Assert.NotNull(UI.instance.uMain.uWinFriendDef);
			Assert.Equal("100001,200001,300001", Dt.inst.dFriendDef.defence);
		}

		// own defense for the war: its team (none set: saving is refused before sending), its attack and defence records
		[Fact]
		public void GuildWarOwnDefenseIsSavedAndShown() {
			OpenWarMap();
			const string DEF = "UI/UMain/UWinGFSetDefense/mWinCont/";
			Click(MAP + "mBottomRightCont/tMenuCont/home_btn_fangyu");
			Assert.Contains("Alice", TestGame.Texts(DEF.TrimEnd('/')));
			Click(DEF + "mMenuCont/mItem#1/bg_10");
			Assert.NotNull(Dt.inst.dGwaruserdek);
			Click(DEF + "mMenuCont/mItem#2/bg_10");
			Assert.NotNull(Dt.inst.dGwaruserdef);
			Click(DEF + "mMenuCont/mItem/bg_10");
			Click(DEF + "mInfoCont/bg_5");
			Assert.Contains(Lang.inst().Get(2, 1186), Shown());
			Assert.Equal(6, Dt.inst.dGuildDefense.unitList.Count(_u => _u.id == 999999));
		}

		// another phone (persistent folder _dir) on the same server, started as a new process; a new player is named _name
		static void Phone(string _dir, string _name = null) {
			TestGame.BootPhone(_dir);
			TestGame.SignIn(_name);
		}

		// an application refused by the leader, another player (m7): the applicant's guild tab no longer shows it pending
		[Fact]
		public void ARefusedApplicationIsNoLongerPending() {
			InOwnGuild();
			string tAlice = StandIn.PersistentDataPath, tBob = tAlice + "-bob";
			Phone(tBob, "Bob");
			OpenGuild(null);
			Click(Row("Mine") + "/bg_3");
			Assert.Equal(G + "mInfoCont/tCont", Row("Mine"));
			Phone(tAlice);
			OpenGuild(null);
			Click(G + "mMenuCont/mItem#4/bg_76");
			Click(Row("Bob") + "/bg_3#1");
			Assert.DoesNotContain("Bob", Shown());
			Phone(tBob);
			OpenGuild(null);
			Assert.Contains(Lang.inst().Get(2, 1004), Shown());
			Assert.NotEqual(G + "mInfoCont/tCont", Row("Mine"));
		}
	}
}
