// Stand-in for the boot scene and the phone's screen and touch: creates "Root" with VeldeTor as Unity's boot scene
// would, runs the engine stand-in's player loop, and reads typed lines as touches and keys (click, press, release,
// type, tap, key, tree, quit).
// Usage: Player.exe [--server 127.0.0.1:PORT] [--data PERSISTENT_DIR] [--frames N]
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using UnityEngine;
using com.rg.VeldeTor;
using cn.sharesdk.unity3d;

namespace Player {
	public static class Program {
		static readonly ConcurrentQueue<string> mLines = new ConcurrentQueue<string>();

		public static int Main(string[] _args) {
			int tFrames = -1;
			for(int i = 0; i + 1 < _args.Length; i += 2) {
				switch(_args[i]) {
					case "--server": StandIn.ServerAddress = _args[i + 1]; break;
					case "--data": StandIn.PersistentDataPath = _args[i + 1]; break;
					case "--frames": tFrames = int.Parse(_args[i + 1]); break;
				}
			}
			new Thread(() => { string tLine; while((tLine = Console.ReadLine()) != null) mLines.Enqueue(tLine); mLines.Enqueue("eof"); }) { IsBackground = true }.Start();
			Boot();
			DateTime tNext = DateTime.Now;
			for(int f = 0; tFrames < 0 || f < tFrames; f++) {
				string tCmd;
				while(mLines.TryDequeue(out tCmd)) {
					// input ended: without a frame limit, run 5 more seconds for the last touches to take effect
					if(tCmd == "eof") { if(tFrames < 0) tFrames = f + 24 * 5; continue; }
					Console.WriteLine(Command(tCmd));
				}
				PlayerLoop.Step();
				if(PlayerLoop.QuitRequested) break;
				tNext = tNext.AddSeconds(1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30));
				TimeSpan tWait = tNext - DateTime.Now;
				if(tWait > TimeSpan.Zero) Thread.Sleep(tWait);
				else tNext = DateTime.Now;
			}
			return 0;
		}

		// What the boot scene holds: the project's prefabs with their components, and one object with the game's root
		// behaviour (built again when the game reloads the scene "VeldeTor" on logout).
		public static GameObject Boot() {
			GameObject tConfigApp = (GameObject)Resources.Load("App/ConfigApp");
			if(tConfigApp.GetComponent<EditorConfigApp>() == null) tConfigApp.AddComponent<EditorConfigApp>().showAndroidLog = true;
			GameObject tShareSdk = (GameObject)Resources.Load("App/ShareSDK");
			if(tShareSdk.GetComponent<ShareSDK>() == null) tShareSdk.AddComponent<ShareSDK>();
			StandIn.LevelLoaded = _name => { if(_name == "VeldeTor") NewRoot(); };
			return NewRoot();
		}

		static GameObject NewRoot() {
			GameObject tRoot = new GameObject("Root");
			tRoot.AddComponent<VeldeTor>();
			return tRoot;
		}

		// One typed line: a touch on an object (a tap is press, release, click; or a press held until its release), text
		// typed into an input, a tap on the screen or a key for the next frame, the screen's tree, or quit.
		public static string Command(string _line) {
			string[] tParts = _line.Trim().Split(new[] { ' ' }, 3);
			GameObject tGo = tParts.Length > 1 ? Find(tParts[1]) : null;
			switch(tParts[0]) {
				case "":
					return "";
				case "click":
				case "press":
				case "release":
					if(tGo == null) return "no object " + _line;
					if(tParts[0] != "release") UICamera.Notify(tGo, "OnPress", true);
					if(tParts[0] != "press") UICamera.Notify(tGo, "OnPress", false);
					if(tParts[0] == "click") UICamera.Notify(tGo, "OnClick", null);
					return tParts[0].TrimEnd('e') + "ed " + tParts[1];
				case "tap":
					StandIn.MouseDown = true;
					return "tapped";
				case "key":
					KeyCode tKey;
					if(tParts.Length < 2 || !Enum.TryParse(tParts[1], true, out tKey)) return "no key " + _line;
					StandIn.KeyDown = tKey;
					return "key " + tKey;
				case "type":
					UIInput tInput = tGo == null ? null : tGo.GetComponentInChildren<UIInput>();
					if(tInput == null) return "no input " + _line;
					tInput.value = tParts.Length > 2 ? tParts[2] : "";
					return "typed " + tParts[1];
				case "tree":
					StringBuilder tSb = new StringBuilder();
					GameObject tUI = GameObject.Find("UI");
					if(tUI != null) Tree(tUI.transform, tSb);
					// the town's buildings and ground, with the building's name over it
					if(EHomeScene.instance != null && EHomeScene.instance.gameObject.activeInHierarchy)
						foreach(Transform tChild in EHomeScene.instance.tf) {
							if(tChild.GetComponent<UIEventListener>() == null) continue;
							EHomeAIHouse tHouse = tChild.GetComponent<EHomeAIHouse>();
							UILabel tName = tHouse == null ? null : tHouse.cont.tf.GetComponentInChildren<UILabel>();
							tSb.Append("EHomeScene/").Append(tChild.name).Append(tName == null ? "" : "  \"" + tName.text + "\"").AppendLine("  (click)");
						}
					return tSb.ToString();
				case "quit":
					Application.Quit();
					return "quit";
			}
			return "unknown: " + _line + " (click|press|release <path> | type <path> <text> | tap | key <name> | tree | quit)";
		}

		// An object by the path "tree" prints: from the object "UI", "name#n" being the n-th later sibling of that name;
		// other paths as GameObject.Find takes them.
		public static GameObject Find(string _path) {
			GameObject tUI = GameObject.Find("UI");
			if(tUI == null || !_path.StartsWith("UI/")) return GameObject.Find(_path);
			Transform tTf = tUI.transform;
			foreach(string tSeg in _path.Substring(3).Split('/')) {
				string[] tName = tSeg.Split('#');
				int tSkip = tName.Length > 1 ? int.Parse(tName[1]) : 0;
				Transform tNext = null;
				for(int i = 0; i < tTf.childCount && tNext == null; i++)
					if(tTf.GetChild(i).name == tName[0] && tSkip-- == 0) tNext = tTf.GetChild(i);
				if(tNext == null) return null;
				tTf = tNext;
			}
			return tTf.gameObject;
		}

		// An object's path as "tree" prints it and "click" takes it.
		static string Path(Transform _tf) {
			if(_tf.name == "UI" || _tf.parent == null) return _tf.name;
			int tSame = 0;
			for(int i = 0; _tf.parent.GetChild(i) != _tf; i++) if(_tf.parent.GetChild(i).name == _tf.name) tSame++;
			return Path(_tf.parent) + "/" + _tf.name + (tSame > 0 ? "#" + tSame : "");
		}

		static void Tree(Transform _tf, StringBuilder _sb) {
			if(!_tf.gameObject.activeSelf) return;
			UILabel tLabel = _tf.GetComponent<UILabel>();
			UISprite tSprite = _tf.GetComponent<UISprite>();
			UIInput tInput = _tf.GetComponent<UIInput>();
			_sb.Append(Path(_tf));
			if(tLabel != null) _sb.Append("  \"").Append(tLabel.text).Append('"');
			if(tSprite != null) _sb.Append("  [").Append(tSprite.spriteName).Append(']');
			if(tInput != null) _sb.Append("  (input)");
			if(_tf.GetComponent<UIEventListener>() != null) _sb.Append("  (click)");
			if(tSprite != null && tSprite.spriteName == "guide_hand") _sb.Append("  -> ").Append(Path(UI.instance.uMain.uWinGuide.mPointed));
			_sb.AppendLine();
			foreach(Transform tChild in _tf) Tree(tChild, _sb);
		}
	}
}
