using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// The game booted to the home town once for the class, the activity notice it opens closed.
	public class SettingsHome {
		public SettingsHome() {
			TestGame.BootToHome("Alice");
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UWinActivityNotice/mWinActivityNotice/close_btn") != null, 300));
			TestGame.Click("UI/UMain/UWinActivityNotice/mWinActivityNotice/close_btn");
			Assert.True(TestGame.RunUntil(() => UI.instance.uMain.uWinActivityNotice == null, 300));
		}
	}

	// Settings (from the home screen's head), chat (the strip and its window), the storehouse and compound (the
	// hospital building's menu), through the booted game against the server stand-in.
	public class SettingsJobsTests : IClassFixture<SettingsHome> {
		const string SET = "UI/UMain/UWinSetting/mAccount/", CHAT = "UI/UMain/UWinChat/mWinChat/", MENU = "UI/UMain/UHomeMenu/mHomeMenu/menuListContainer/";

		static UMain Main { get { return UI.instance.uMain; } }

		static void Tap(string _path) {
			Assert.True(TestGame.RunUntil(() => TestGame.Find(_path) != null && TestGame.Find(_path).activeInHierarchy, 300), "no " + _path);
			TestGame.Click(_path);
			TestGame.RunUntil(() => false, 5);
		}

		static void Wait(System.Func<bool> _done, string _what) { Assert.True(TestGame.RunUntil(_done, 600), _what); }

		// the labels shown under _path contain _text
		static bool Shows(string _path, string _text) { return TestGame.Texts(_path.TrimEnd('/')).Any(_t => _t.Contains(_text)); }

		// the first path of the UI tree under _under that matches the pattern _end
		static string PathOf(string _under, string _end) {
			return Player.Program.Command("tree").Split('\n').Select(_l => _l.Split(' ')[0]).First(_p => _p.StartsWith(_under) && System.Text.RegularExpressions.Regex.IsMatch(_p, _end));
		}

		// the OK button of the newest alert over _path
		static void Ok(string _path) {
			Tap(PathOf(_path + "/alertContainer/submitAlertContent/", "bg_3$"));
		}

		static void OpenSettings() {
			Tap("UI/UMain/UHomeInfo/mHomeInfo/mHead/bg_white");
			Wait(() => Main.uWinSetting != null, "settings not open");
		}

		static void CloseSettings() {
			Tap(SET + "close_btn");
			Wait(() => Main.uWinSetting == null, "settings not closed");
		}

		[Fact]
		public void ChangingTheAvatarShowsItOnTheHomeHead() {
			OpenSettings();
			Tap(SET + "UserAccount/tReplaceBtnCont/bg_3");
			int tOld = Dt.inst.dCub.img;
			Tap(SET + "mReplace/tPanelCont/tSubCont/mHead#1/mItem/head_bg");
			Tap(SET + "mReplace/tReplaceCont/bg_3");
			Wait(() => Main.uWinSetting == null, "settings not closed after the h3 reply");
			int tPicked = Dt.inst.dCub.img;
			Assert.NotEqual(tOld, tPicked);
			Assert.Equal(tPicked, GameRecords.Current.PlayerNamed(Dt.inst.dCub.n).img);
			Assert.NotNull(TestGame.Find("UI/UMain/UHomeInfo/mHomeInfo/mHead/" + UtilItem.GetUIHeadInfo(RDUnit.GetBaseByKindId(tPicked)).Key));
		}

		// a2: the new name for 200 gems, shown in the settings window and on the home screen
		[Fact]
		public void RenamingTakesGemsAndShowsTheName() {
			GameRecords.Current.PlayerNamed(Dt.inst.dCub.n).gem = Dt.inst.dCub.g = 300;
			OpenSettings();
			Tap(SET + "UserAccount/tLogoCont/flag_111");
			Player.Program.Command("type " + SET + "mReNameCont/Label Bobby");
			Tap(SET + "mReNameCont/bg_3");
			Wait(() => Dt.inst.dCub.n == "Bobby", "not renamed");
			Assert.Equal(100, Dt.inst.dCub.g);
			Assert.True(Shows(SET + "UserAccount", "Bobby"));
			Assert.True(Shows("UI/UMain/UHomeInfo/mHomeInfo/mHead", "Bobby"));
			CloseSettings();
		}

		// the music switch of the options tab pauses the music Sound plays and stays off
		[Fact]
		public void TheMusicSwitchPausesTheMusic() {
			OpenSettings();
			Tap("UI/UMain/UWinSetting/mAccount/bg_10#1");
			Assert.True(Shows(SET + "mReplace", "BGM"));
			// the home music, as if its clip had loaded (the server stand-in has no sound files)
			AudioSource tMusic = Sound.instance.GetComponentInChildren<AudioSource>();
			tMusic.loop = true;
			tMusic.Play();
			Tap(SET + "mReplace/tPanelCont/tSubCont/mItem#1/panel_box_3#1");
			Assert.Equal(0, PlayerPrefs.GetInt("BackgroundSound"));
			Assert.False(tMusic.isPlaying);
			Tap(SET + "mReplace/tPanelCont/tSubCont/mItem#1/panel_box_3#1");
			Assert.Equal(1, PlayerPrefs.GetInt("BackgroundSound"));
			Assert.True(tMusic.isPlaying);
			CloseSettings();
		}

		// help: the topics from the data, one opened shows its text
		[Fact]
		public void HelpShowsATopic() {
			OpenSettings();
			Tap("UI/UMain/UWinSetting/mAccount/bg_10#2");
			RDHelpItem tItem = RDHelp.list[0];
			Tap(SET + "tPanelCont/tSubCont/mHelpItem/panel_bg_1");
			Assert.True(Shows(SET + "OneHelpMessage", tItem.name));
			CloseSettings();
		}

		static void OpenChat() {
			Tap("UI/UMain/UHomeInfo/mHomeInfo/mChat/chat_btn");
			Wait(() => Shows(CHAT, "Hello everyone!"), "chat not shown");
		}

		static void CloseChat() {
			Tap(CHAT + "close_btn");
			Wait(() => Main.uWinChat == null, "chat not closed");
		}

		// h4: the sent message comes back in the list the window shows
		[Fact]
		public void ASentMessageShowsInTheChat() {
			OpenChat();
			Player.Program.Command("type " + PathOf(CHAT, "tSubCont/Label$") + " Hi from Alice");
			Tap(CHAT + "bg_3");
			Wait(() => Shows(CHAT, "Hi from Alice"), "message not shown");
			CloseChat();
		}

		// without a guild (the summary's guildid "0") the chat's guild tab says so instead of opening
		[Fact]
		public void TheGuildTabWithoutAGuildSaysSo() {
			OpenChat();
			UICamera.Notify(Main.uWinChat.tf.GetComponentsInChildren<UIEventListener>().First(_l => UWinChat.ChatTagEnum.Sociaty.Equals(_l.parameter)).gameObject, "OnClick", null);
			Wait(() => TestGame.Find(CHAT + "mInfoPanelCont") != null, "no notice of the missing guild");
			CloseChat();
		}

		// the home strip polls scroll (every 60 s): another player's new message shows as a bubble
		[Fact]
		public void ThePollShowsAnotherPlayersMessageOnTheHomeStrip() {
			UWinChat.lastChat = 0;	// statics: as a new process has them, not as an earlier test's game left them
			UWinChat.showChat = false;
			GameRecords.Current.AddChat(1, 0, "900003", "Carol", 9, Dt.inst.dCub.img, "Poll check");
			Assert.True(TestGame.RunUntil(() => Shows("UI/UMain/UHomeInfo/mHomeInfo/mChat", "[Carol]Poll check"), 2400), "no bubble");
		}

		// the popup of another player's name: add friend (l1), view the defense team (fdefence)
		[Fact]
		public void ThePlayerPopupAsksFriendshipAndShowsTheDefense() {
			OpenChat();
			Tap(PathOf(CHAT, "mChatItem(#\\d+)?/bg_white$"));
			Tap(CHAT + "mUserBlock/tBtnCont/bg_3");
			Wait(() => TestGame.Find(CHAT + "alertContainer") != null, "no answer to l1");
			Assert.True(Shows(CHAT + "alertContainer", Lang.inst().Get(2, 50)));
			Ok(CHAT.TrimEnd('/'));
			Tap(CHAT + "mUserBlock/tBtnCont#2/bg_3");
			Wait(() => Main.uWinFriendDef != null, "defense not shown");
			CloseChat();
		}

		// the hospital building tapped once the menu has stopped moving (a tap while it moves is ignored), then _item
		static void OpenHospital(string _item) {
			Wait(() => EHomeScene.instance != null && !Main.uHomeMenu.isMoving, "no town");
			UICamera.Notify(EHomeScene.instance.mBuildDic[Cf.BuildEnum.Hospital].gameObject, "OnClick", null);
			Tap(MENU + _item);
		}

		// the storehouse shows the essences of the home reply
		[Fact]
		public void TheStorehouseShowsTheEssences() {
			OpenHospital("menuItem/home_btn_cangku");
			Wait(() => Main.uWinStorehouse != null, "storehouse not open");
			Assert.Equal(GameRecords.Current.PlayerNamed(Dt.inst.dCub.n).essences[11001].ToString(), TestGame.Texts("UI/UMain/UWinStorehouse/mWinStorehouse/iconContainer/mItem#6")[1]);
			Tap("UI/UMain/UWinStorehouse/mWinStorehouse/titleContainer/close_btn");
			Wait(() => Main.uWinStorehouse == null, "storehouse not closed");
		}

		// essence / h1: three water essences I and 500 gold make a water essence II; then none are left to compound
		[Fact]
		public void CompoundingMakesTheNextEssence() {
			OpenHospital("menuItem#1/home_btn_gouyuqianghua");
			const string C = "UI/UMain/UWinCompound/mCompoundMain/";
			int tGold = Dt.inst.dCub.s;
			Tap(C + "mItemCont/tPanelCont/tSubCont/tItemCont/icon_ess_1_1");
			Tap(C + "mCompoudCont/bg_5");
			Ok(C + "mCompoudCont");
			Wait(() => Dt.inst.dEssenceTest.essenceList.Any(_e => _e.id == 11002 && _e.num == 1), "no essence made");
			Assert.Equal("x0", TestGame.Texts(C + "mItemCont/tPanelCont/tSubCont/tItemCont")[1]);
			Assert.Equal("x1", TestGame.Texts(C + "mItemCont/tPanelCont/tSubCont/tItemCont")[2]);
			Assert.Equal(tGold - 500, Dt.inst.dCub.s);
			// opened again: no water essences I left, compounding refused
			Tap(C + "close_btn");
			Wait(() => Main.uWinCompound == null, "compound not closed");
			OpenHospital("menuItem#1/home_btn_gouyuqianghua");
			Tap(C + "mItemCont/tPanelCont/tSubCont/tItemCont/icon_ess_1_1");
			Tap(C + "mCompoudCont/bg_5");
			Assert.True(Shows(C + "mCompoudCont/alertContainer", Lang.inst().Get(2, 302)));
			Tap(C + "close_btn");
			Wait(() => Main.uWinCompound == null, "compound not closed");
		}

		// h1 then the same essence again without reopening: the used-up water essences I refuse the second compound
		[Fact]
		public void ASecondCompoundInTheSameWindowSeesTheNewCount() {
			var tPlayer = GameRecords.Current.PlayerNamed(Dt.inst.dCub.n);
			var tSaved = tPlayer.essences;
			tPlayer.essences = new System.Collections.Generic.Dictionary<int, int> { { 11001, 3 } };
			try {
				OpenHospital("menuItem#1/home_btn_gouyuqianghua");
				const string C = "UI/UMain/UWinCompound/mCompoundMain/";
				Tap(C + "mItemCont/tPanelCont/tSubCont/tItemCont/icon_ess_1_1");
				Tap(C + "mCompoudCont/bg_5");
				Ok(C + "mCompoudCont");
				Wait(() => Dt.inst.dEssenceTest.essenceList.Any(_e => _e.id == 11002 && _e.num == 1), "no essence made");
				Tap(C + "mItemCont/tPanelCont/tSubCont/tItemCont/icon_ess_1_1");
				Tap(C + "mCompoudCont/bg_5");
				Assert.True(Shows(C + "mCompoudCont/alertContainer", Lang.inst().Get(2, 302)));
				Tap(C + "close_btn");
				Wait(() => Main.uWinCompound == null, "compound not closed");
			} finally {
				tPlayer.essences = tSaved;
			}
		}

		// refusals: the avatar already worn (no request), a rename without 200 gems (the pay offer, unpaid on this
		// phone) and to a taken name, here the player's own (the server's stat), an empty chat message (no request)
		[Fact]
		public void RefusalsShowTheirMessages() {
			for(int i = 0; i < 2; i++) {
				OpenSettings();
				Tap(SET + "UserAccount/tReplaceBtnCont/bg_3");
				Tap(SET + "mReplace/tPanelCont/tSubCont/mHead/mItem/head_bg");
				Tap(SET + "mReplace/tReplaceCont/bg_3");
				if(!TestGame.RunUntil(() => Main.uWinSetting == null, 60)) break;   // the first head was not worn yet: now it is
			}
			Assert.True(Shows(SET, Lang.inst().Get(2, 501)));
			Tap(SET + "bg_10");
			var tRecord = GameRecords.Current.PlayerNamed(Dt.inst.dCub.n);
			tRecord.gem = Dt.inst.dCub.g = 100;
			Tap(SET + "UserAccount/tLogoCont/flag_111");
			Player.Program.Command("type " + SET + "mReNameCont/Label Zed");
			Tap(SET + "mReNameCont/bg_3");
			Assert.True(Shows(SET + "alertContainer", Lang.inst().Get(2, 103)));
			Ok(SET.TrimEnd('/'));
			TestGame.RunUntil(() => false, 30);
			Assert.Equal(100, Dt.inst.dCub.g);
			tRecord.gem = Dt.inst.dCub.g = 300;
			Player.Program.Command("type " + SET + "mReNameCont/Label " + Dt.inst.dCub.n);
			Tap(SET + "mReNameCont/bg_3");
			Wait(() => Shows(SET, "Name already taken."), "no refusal shown");
			Assert.Equal(300, tRecord.gem);
			Tap(SET + "mReNameCont/bg_3#1");
			CloseSettings();
			OpenChat();
			Tap(CHAT + "bg_3");
			Assert.True(Shows(CHAT, Lang.inst().Get(2, 281)));
			CloseChat();
		}
	}

	// switch account (settings, account tab): the Android side signs the user out and the game starts again
	public class SettingsSwitchAccountTests {
		[Fact]
		public void SwitchingAccountStartsTheGameAgain() {
			TestGame.BootToHome("Alice");
			TestGame.Click("UI/UMain/UHomeInfo/mHomeInfo/mHead/bg_white");
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UWinSetting/mAccount/UserAccount/tExitBtnCont") != null, 300));
			TestGame.Click("UI/UMain/UWinSetting/mAccount/UserAccount/tExitBtnCont");
			Assert.True(TestGame.RunUntil(() => UI.instance == null || UI.instance.uMain == null || UI.instance.uMain.uHomeInfo == null, 300), "still at home");
			Assert.True(TestGame.RunUntil(() => TestGame.Find("UI/UMain/UWinNotice/mWinCont/bg_3") != null || TestGame.Find("UI/UMain/UAccount") != null, 3000), "not started again");
		}
	}
}
