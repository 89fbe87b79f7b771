using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// The game booted from VeldeTor as the Player does, against the server stand-in run in this process.
	public static class TestGame {
		static int mPort;

		// A new server with no player records, on a free port; its new players start past the new-player guide unless _guide
		// (or with the guide's steps _guides).
		public static void StartServer(bool _guide = false, string _guides = "") {
			TcpListener tFree = new TcpListener(IPAddress.Loopback, 0);
			tFree.Start();
			int tPort = ((IPEndPoint)tFree.LocalEndpoint).Port;
			tFree.Stop();
			Server.Start(tPort, Path.Combine(TestData.RepoDir, "data"), Path.Combine(Path.GetTempPath(), "game-tests-server-" + tPort), _newGuides: _guide ? null : _guides);
			mPort = tPort;
		}

		// A fresh phone and server: new persistent folder, boot, the notice closed, the role name typed, "enter game", home
		// reached and the ad closed (with _guide, the new-player guide's first step shown instead).
		public static void BootToHome(string _name = "Alice", bool _guide = false, string _guides = "") {
			Boot(_guide, _guides);
			SignIn(_name, _guide);
		}

		// The booted phone signs in: the notice closed, the role name typed for a new player (none for one who has played on
		// this phone), "enter game", home reached and a new player's ad closed (with _guide, the guide's first step instead).
		public static void SignIn(string _name, bool _guide = false) {
			Assert.True(RunUntil(() => Find("UI/UMain/UWinNotice/mWinCont/bg_3") != null, 3000), "notice not shown");
			Click("UI/UMain/UWinNotice/mWinCont/bg_3");
			Assert.True(RunUntil(() => Find("UI/UMain/UAccount/mStart/mCont/bg_3") != null, 1000), "account screen not shown");
			if(_name != null) Player.Program.Command("type UI/UMain/UAccount/mStart/mCont/Label#1 " + _name);
			Click("UI/UMain/UAccount/mStart/mCont/bg_3");
			Assert.True(RunUntil(() => UI.instance != null && (_guide ? UI.instance.uMain.uGuide != null : UI.instance.uMain.uHomeInfo != null && UI.instance.uMain.uHomeMenu != null), 3000), "home not reached");
			if(_guide || _name == null) return;
			// a new player's first home entry shows the banner ad, with the home's icons of that mode; the player closes it
			// and looks at the mail, and home comes back with all its icons
			Assert.True(RunUntil(() => Find("UI/UMain/UWinAd/mWinCont/close_btn") != null, 300), "no banner ad");
			Click("UI/UMain/UWinAd/mWinCont/close_btn");
			Click("UI/UMain/UHomeInfo/mHomeInfo/mLeftMenuCont/mLeftIconMask/mMenuIconCont/home_icon_email");
			Assert.True(RunUntil(() => Dt.inst.dMailAward != null && Find("UI/UMain/UWinMail/mMailMain/close_btn") != null, 300), "no mail");
			Click("UI/UMain/UWinMail/mMailMain/close_btn");
			Assert.True(RunUntil(() => UI.instance.uMain.uHomeInfo != null && UI.instance.uMain.uWinMail == null, 300), "home not back");
		}

		public static void Boot(bool _guide = false, string _guides = "") {
			StartServer(_guide, _guides);
			StandIn.ServerAddress = "127.0.0.1:" + mPort;
			BootPhone(Path.Combine(Path.GetTempPath(), "game-tests-phone-" + Guid.NewGuid().ToString("N")));
		}

		// The phone with persistent folder _dir started against the server of the last boot, as a new process.
		public static void BootPhone(string _dir) {
			PlayerLoop.Reset();
			// A new process: the game's statics start over too.
			Dt.inst = null;
			Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
			Cf.isShowTalkPanel = false;
			ResetGuide();
			// the same draws in every run, so that a fight in auto ends the same way
			UnityEngine.Random.seed = 1;
			StandIn.PersistentDataPath = _dir;
			Player.Program.Boot();
		}

		// The new-player guide's statics as a new process has them.
		public static void ResetGuide() {
			Cf.IS_GUIDE = true;
			Cf.GUIDE_STEP = Cf.GuideStep.Step_defined;
			Cf.GUIDE_STEP_IDX = 0;
			Cf.GUIDE_ARR.Clear();
		}

		public static bool RunUntil(Func<bool> _done, int _maxFrames) {
			for(int i = 0; i < _maxFrames; i++) {
				if(_done()) return true;
				PlayerLoop.Step();
			}
			return _done();
		}

		public static GameObject Find(string _path) { return Player.Program.Find(_path); }

		// The texts of the labels shown under _path (default: the whole UI).
		public static System.Collections.Generic.List<string> Texts(string _path = "UI") {
			System.Collections.Generic.List<string> tList = new System.Collections.Generic.List<string>();
			GameObject tGo = Find(_path);
			if(tGo != null)
				foreach(UILabel tLabel in tGo.GetComponentsInChildren<UILabel>())
					if(tLabel.gameObject.activeInHierarchy) tList.Add(tLabel.text);
			return tList;
		}

		public static void Click(string _path) {
			Assert.StartsWith("clicked", Player.Program.Command("click " + _path));
		}
	}
}
