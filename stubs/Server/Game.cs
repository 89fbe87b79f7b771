// Stand-in for the game's PHP servers: the gateway (getfrdversion.php), the member server (member.php), the game
// server (login.php, ac.php, an.php) and the notice file. One table of handlers, by the request's name (ac, or
// "action.<key>" for ac=action; member.php by its type, login.php as "login"); each builds the JSON reply that the
// game's RgModel reads from the request and a small in-memory record per player. No game rules beyond that.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	// The sign-in user's record on this server; each job area's file adds its own fields.
	public partial class Player {
		public string uid, usk, sguid, sgusk, name;
		public int lvl = 1, gold = 10000, gem = 100;
		public bool homeEntered;	// until then the summary's idfa is 1: the banner ad shows on the first home entry
	}

	const string SERVER_ID = "1", SERVER_NAME = "Server 1";
	// What happened on this server, in order, for the marquee (running: ss from the sid the game has seen on)
	readonly List<string> mNews = new List<string>();
	readonly string mBase;
	readonly Res mRes;
	// a new player's level and gold
	readonly Player mStart;
	readonly Dictionary<string, Player> mPlayers = new Dictionary<string, Player>();
	readonly Dictionary<string, Func<NameValueCollection, Player, object>> mHandlers;

	public Game(string _base, Res _res, Player _start) {
		mBase = _base;
		mRes = _res;
		mStart = _start;
		mHandlers = new Dictionary<string, Func<NameValueCollection, Player, object>> {
			{ "getGateway", Gateway },
			{ "server", ServerList },
			{ "login", Login },
			{ "home", Home },
			{ "scroll", (q, p) => new { scroll = Scroll(p) } },
			{ "running", (q, p) => new { running = new { gid = 0, gs = new object[0], sid = mNews.Count, ss = mNews.Skip(Int(q["sid"])).Select(_c => new { c = _c }).ToArray() } } },
			{ "action.w1", (q, p) => new { rs = "1" } },
		};
		AddHome(); AddUnits(); AddSummon(); AddShops(); AddTasks(); AddFriends(); AddFights(); AddSettings();
	}

	// A PHP request: find its handler and the player it is for, answer JSON.
	public string Call(string _file, NameValueCollection _q) {
		string tName = _file == "getfrdversion.php" ? "getGateway"
			: _file == "member.php" ? (new[] { "token", "login", "register" }.Contains(_q["type"]) ? "server" : _q["type"])
			: _file == "login.php" ? "login"
			: _q["ac"] == "action" ? "action." + _q["key"] : _q["ac"];
		Func<NameValueCollection, Player, object> tHandler;
		if(tName == null || !mHandlers.TryGetValue(tName, out tHandler)) return Json(new { er = "-1" });
		Player tPlayer = null;
		if(_file == "ac.php" || _file == "an.php") {
			tPlayer = mPlayers.Values.FirstOrDefault(_p => _p.sguid == _q["uid"] && _p.sgusk == _q["usk"]);
			if(tPlayer == null) return Json(new { STATUS = 301 });
			Membership(tPlayer);
		}
		return Json(tHandler(_q, tPlayer));
	}

	public string Notice() {
		return Json(new { board = new { top = "Notice", mes = "Welcome to the local server.", url = "", hid = 0, ipacode = 0, ipaurl = "", ipaver = "", apkcode = 0, apkurl = "", apkver = "" } });
	}

	object Gateway(NameValueCollection _q, Player _p) {
		return new { frdversion = new { online = 1, adurl = mBase + "board_hmt.txt", memberurl = mBase + "member.php", resurl = mBase + "Res/" } };
	}

	// member.php type=token: the sign-in user (rkuid) gets a record here and the list with this one server.
	object ServerList(NameValueCollection _q, Player _p) {
		string tSdkUid = _q["rkuid"];
		if(string.IsNullOrEmpty(tSdkUid)) return new { stat = "no user" };
		Player tPlayer;
		if(!mPlayers.TryGetValue(tSdkUid, out tPlayer)) {
			tPlayer = new Player { uid = (100000 + mPlayers.Count + 1).ToString(), usk = Guid.NewGuid().ToString("N"), lvl = mStart.lvl, gold = mStart.gold };
			mPlayers[tSdkUid] = tPlayer;
		}
		var tServer = new { i = SERVER_ID, f = "2", n = SERVER_NAME, w = mBase, t = "", o = "1", name = tPlayer.name ?? "", lvl = tPlayer.lvl.ToString() };
		return new { devicetoken = _q["deviceid"] ?? "", rguid = tPlayer.uid, rgusk = tPlayer.usk, rgtype = 0, version = new { i = SERVER_ID, st = 60, rt = 60, ts = new[] { tServer } } };
	}

	// login.php type=login: the nickname typed for a new player becomes its name.
	object Login(NameValueCollection _q, Player _p) {
		Player tPlayer = mPlayers.Values.FirstOrDefault(_x => _x.uid == _q["rguid"] && _x.usk == _q["rgusk"]);
		if(tPlayer == null) return new { stat = "unknown user" };
		int tNew = 0;
		if(tPlayer.sguid == null) {
			if(string.IsNullOrEmpty((_q["nickname"] ?? "").Trim())) return new { stat = "name required" };
			tPlayer.name = _q["nickname"];
			tPlayer.sguid = tPlayer.uid;
			tNew = 1;
		}
		tPlayer.sgusk = Guid.NewGuid().ToString("N");
		return new { sguid = tPlayer.sguid, sgusk = tPlayer.sgusk, sgtype = tNew, needuseragree = 0, cub = Cub(tPlayer) };
	}

	// Each job area may fill or replace parts of the home reply from its own record fields.
	readonly List<Action<Dictionary<string, object>, Player>> mHomeParts = new List<Action<Dictionary<string, object>, Player>>();

	object Home(NameValueCollection _q, Player _p) {
		object[] tNone = new object[0];
		Dictionary<string, object> tHome = new Dictionary<string, object> {
			{ "cub", Cub(_p) },
			{ "csb", new { g = 0, gt = 0, s = 0, st = 0 } },
			{ "map", new { blocks = tNone, city = tNone, bnum = "", cnum = "" } },
			{ "pet", new { slot = 20, ts = tNone } },
			{ "witchwish", new { ts = tNone } },
			{ "activitynews", new { ts = tNone } },
			{ "gdata", new { isopen = 0 } },
			{ "essence", new { ts = tNone } },
			{ "rune", new { ts = tNone } },
			{ "pub", new { cd = 0, g = 0, i = 0, num = 0 } },
			{ "build", new { ts = tNone } },
			{ "bag", new { ts = tNone } },
		};
		foreach(Action<Dictionary<string, object>, Player> tPart in mHomeParts) tPart(tHome, _p);
		_p.homeEntered = true;
		return tHome;
	}

	// The player's summary (MCub): numbers the home screen shows, "cur/max" strings, tips "flag,count" without red dots.
	public object Cub(Player _p) {
		Dictionary<string, object> tTips = new Dictionary<string, object>();
		for(int i = 1; i <= 27; i++) tTips["tip" + i.ToString("00")] = "0,0";
		foreach(KeyValuePair<string, string> tTip in _p.tips) tTips[tTip.Key] = tTip.Value;
		int tImg = mRes.Column("DB_Unit", "SELECT kindId FROM config_base WHERE kindId > 0 ORDER BY kindId LIMIT 1").Select(int.Parse).FirstOrDefault();
		Dictionary<string, object> tCub = new Dictionary<string, object> {
			{ "i", _p.sguid }, { "n", _p.name }, { "img", tImg }, { "l", _p.lvl }, { "e", "0/100" }, { "p", "50/50" }, { "pp", "5/5" },
			{ "t", 0 }, { "pt", 0 }, { "g", _p.gem }, { "s", _p.gold }, { "v", 0 }, { "pow", 50 }, { "powmax", 50 }, { "guildid", "0" },
			{ "idfa", _p.homeEntered ? 0 : 1 }, { "md", "" }, { "tips", tTips },
		};
		foreach(Action<Dictionary<string, object>, Player> tPart in mCubParts) tPart(tCub, _p);
		return tCub;
	}

	// Each job area may fill or replace fields of the player's summary from its own record fields.
	readonly List<Action<Dictionary<string, object>, Player>> mCubParts = new List<Action<Dictionary<string, object>, Player>>();

	static string Json(object _o) { return LitJson.JsonMapper.ToJson(_o); }
}
