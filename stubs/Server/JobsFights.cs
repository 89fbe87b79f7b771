// Stand-in for the game server's part for fights: campaign, dungeons, arena, trial tower and demon exploration: the handlers of these requests.
// The fight itself runs in the game; the server opens the stages (chapter/cave progress from data/ config_block,
// config_city, config_levels), takes stamina and daily tries at the start and pays the stage's drop, gold and exp on a win.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		// highest stage id cleared per chapter / cave; tries left today of stages with a daily limit
		public Dictionary<int, int> blockProgress = new Dictionary<int, int>(), cityProgress = new Dictionary<int, int>(), triesLeft = new Dictionary<int, int>();
		public int stamina = 50, tickets = 5, xp;
		public int guideMap = 1;	// the chapter of the home's task bar (taskguide), moved on by h5 once cleared
		public int fightLevel, fightTimes;	// stage started by f3/f4/f7, paid by f1/f2/f8 that many times
		// arena: points, win streak, opponents beaten since the last refresh, NPC challenges done, records of fights
		public int pvpPoint, pvpStreak, pvpRefreshes;
		public DateTime pvpFreeRefreshAt;	// till then a refresh costs gems
		public HashSet<string> pvpBeaten = new HashSet<string>();
		public HashSet<int> pvpNpcDone = new HashSet<int>();
		public string pvpFight;	// opponent id (or NPC stage) of the started arena fight
		public Dictionary<int, int> pvpRevenge = new Dictionary<int, int>();	// records revenged: rid -> 1 won, 0 lost
		public int towerStage, towerBest;	// trial tower: the stage to fight (0 = the first), the highest cleared
		public int ghostPT, ghostSumPT, ghostBoxes;	// demon: PT to exchange, PT earned in all, exchanged chests not opened
		public bool ghostFight;	// a demon fight started (t4), not yet won
	}

	const int DEMON_STAGE = 401, DEMON_PT = 10;

	public class GhostAward { public int presentid, PT, type, pid, star, num, per; public string name; }
	static readonly GhostAward[] DEMON_AWARDS = {
		new GhostAward { presentid = 1, name = "Mystery chest", PT = 10 },
		new GhostAward { presentid = 2, name = "Potion", PT = 5, type = 2, pid = 20001, star = 1, num = 1, per = 10 } };

	// Players of this server by demon PT earned, the best first
	List<KeyValuePair<string, int>> GhostRanks(Player _p) {
		return Others().Select(_o => new KeyValuePair<string, int>(_o.name, 0)).Concat(new[] { new KeyValuePair<string, int>(_p.name, _p.ghostSumPT) }).OrderByDescending(_r => _r.Value).ToList();
	}

	// Trial tower stages (config_levels ids 8FFFLL) in order; past the last the tower is done (the game: c > 801510).
	List<int> TowerStages() { return mRes.Column("DB", "SELECT id FROM config_levels WHERE id BETWEEN 800000 AND 899999 ORDER BY id").Select(int.Parse).ToList(); }

	object TowerJson(Player _p) {
		if(_p.towerStage == 0) _p.towerStage = TowerStages().FirstOrDefault();
		return new { h = _p.towerBest, c = _p.towerStage, p = 0, t = 86400 };
	}

	const int PVP_WIN_POINT = 10, PVP_REFRESH_GEMS = 10, PVP_REFRESH_SECONDS = 3600;

	static int PvpRefreshWait(Player _p) { return Math.Max(0, (int)Math.Ceiling((_p.pvpFreeRefreshAt - DateTime.UtcNow).TotalSeconds)); }

	// The arena overview: opponents (other players of this server), NPC challenges (config_levels with a ticket cost),
	// star from config_pvp_weekly_award (the game shows row 15 - star), the ranking of the opponents and the player.
	object PvpUsers(Player _p) {
		return new { cnt = _p.pvpStreak, bufftime = 0, rfgold = PVP_REFRESH_GEMS, rftime = PvpRefreshWait(_p),
			ts = Others().Skip(_p.pvpRefreshes % 2 * 3).Take(3).Select(_o => new { id = _o.id, name = _o.name, lv = _o.lv, headid = _o.headid,
				honor = 5, point = _o.lv * 10, power = 1, atk = _p.pvpBeaten.Contains(_o.id) ? 0 : 1 }).ToArray() };
	}

	// Fights against the player's defense: the last two players of the server won them (rid 1, 2); rev -1 until revenged.
	object[] PvpRecords(Player _p) {
		return Others().Skip(4).Select((_o, i) => new { id = _o.id, rid = i + 1, name = _o.name, lv = _o.lv, headid = _o.headid, honor = 5, power = 1, time = "1h", def = 0,
			rev = _p.pvpRevenge.ContainsKey(i + 1) ? _p.pvpRevenge[i + 1] : -1 }).ToArray();
	}

	object PvpSys(Player _p) {
		// the boss: the first unit kind of the stage's first monster team (config_team "kindId,lv,x,y;...")
		Func<string, int> tBoss = _teams => int.Parse((mRes.Column("DB_Unit", "SELECT monsters FROM config_team WHERE id = " + int.Parse(_teams.Split(';')[0])).FirstOrDefault() ?? "0").Split(',')[0]);
		return new { ts = mRes.Column("DB", "SELECT id||'|'||name||'|'||consumpPVP||'|'||monsters FROM config_levels WHERE consumpPVP > 0 ORDER BY id").Select(_r => _r.Split('|')).Select((_c, i) => new {
			id = i + 1, pid = int.Parse(_c[0]), bossId = tBoss(_c[3]), bossName = _c[1], awardGem = 5, awardHonor = 10, time = _p.pvpNpcDone.Contains(int.Parse(_c[0])) ? 3600 : 0, power = int.Parse(_c[2]) }).ToArray() };
	}

	object PvpJson(Player _p) {
		int tAward = mRes.Column("DB", "SELECT id FROM config_pvp_weekly_award WHERE point <= " + _p.pvpPoint + " ORDER BY point DESC LIMIT 1").Select(int.Parse).FirstOrDefault();
		var tRank = Others().Select(_o => new { name = _o.name, lv = _o.lv, headid = _o.headid, point = _o.lv * 10 })
			.Concat(new[] { new { name = _p.name, lv = _p.lvl, headid = 0, point = _p.pvpPoint } }).OrderByDescending(_r => _r.point).ToList();
		return new { point = _p.pvpPoint, rank = tRank.FindIndex(_r => _r.name == _p.name) + 1, star = 15 - tAward, pvpuser = PvpUsers(_p),
			pvprecord = new { ts = PvpRecords(_p) }, pvprank = new { ts = tRank.Select((_r, i) => new { rank = i + 1, _r.name, _r.lv, _r.headid, _r.point }).ToArray() }, pvpsys = PvpSys(_p) };
	}

	// Takes _n arena tickets (cub pp) for a fight against _what; null when allowed.
	object StartPvp(Player _p, string _what, int _n) {
		if(_p.tickets < _n) return new { rs = "0", stat = "not enough tickets" };
		_p.tickets -= _n;
		_p.pvpFight = _what;
		return null;
	}

	// A stage of config_levels: lv, power, fightNum, doubleNum, item ("itemId,count")
	class Stage { public int id, lv, power, fightNum; public string item; }

	Stage GetStage(int _id) {
		string tRow = mRes.Column("DB", "SELECT lv||'|'||power||'|'||fightNum||'|'||item FROM config_levels WHERE id = " + _id).FirstOrDefault();
		if(tRow == null) return null;
		string[] tCols = tRow.Split('|');
		return new Stage { id = _id, lv = int.Parse(tCols[0]), power = int.Parse(tCols[1]), fightNum = int.Parse(tCols[2]), item = tCols[3] };
	}

	// id -> stage ids of each chapter (normal, hard, hell in order) or cave
	Dictionary<int, List<int>> Areas(string _sql) {
		Dictionary<int, List<int>> tDic = new Dictionary<int, List<int>>();
		foreach(string tRow in mRes.Column("DB", _sql)) {
			string[] tCols = tRow.Split('|');
			tDic[int.Parse(tCols[0])] = tCols.Skip(1).SelectMany(_s => _s.Split(';')).Where(_s => _s != "").Select(int.Parse).ToList();
		}
		return tDic;
	}

	Dictionary<int, List<int>> Blocks() { return Areas("SELECT id||'|'||levelsNor||'|'||levelsHard||'|'||levelsHell FROM config_block ORDER BY id"); }
	Dictionary<int, List<int>> Cities(Player _p) { return Areas("SELECT id||'|'||levels FROM config_city WHERE needLv <= " + _p.lvl + " ORDER BY id"); }

	static int Progress(Dictionary<int, int> _dic, int _id) { int tP; return _dic.TryGetValue(_id, out tP) ? tP : 0; }

	// The normal stages of a chapter, in order (none for a chapter not in config_block).
	List<int> NormalStages(int _block) {
		string[] tRow = Row("SELECT id||'|'||levelsNor FROM config_block", _block, "DB");
		return tRow == null ? new List<int>() : tRow[0].Split(';').Where(_s => _s != "").Select(int.Parse).ToList();
	}

	// Open chapters: the first, then each after a chapter whose last normal stage is cleared.
	List<int> OpenBlocks(Player _p) {
		List<int> tOpen = new List<int>();
		foreach(KeyValuePair<int, List<int>> tBlock in Blocks()) {
			tOpen.Add(tBlock.Key);
			if(Progress(_p.blockProgress, tBlock.Key) < NormalStages(tBlock.Key).LastOrDefault()) break;
		}
		return tOpen;
	}

	// The task bar's checkpoint: normal stages cleared in the guide's chapter, 7 (the game's "chapter done") once all are.
	int GuideCheckpoint(Player _p) {
		List<int> tStages = NormalStages(_p.guideMap);
		int tCleared = tStages.Count(_id => _id <= Progress(_p.blockProgress, _p.guideMap));
		return tStages.Count > 0 && tCleared == tStages.Count ? 7 : tCleared;
	}

	// The area (chapter or cave) a stage belongs to, and whether the player may fight it: cleared, or the next one.
	bool StageOpen(Player _p, int _levelId, bool _city, out int _area) {
		_area = 0;
		List<int> tOpen = _city ? null : OpenBlocks(_p);
		foreach(KeyValuePair<int, List<int>> tArea in _city ? Cities(_p) : Blocks().Where(_b => tOpen.Contains(_b.Key)).ToDictionary(_b => _b.Key, _b => _b.Value)) {
			int tIdx = tArea.Value.IndexOf(_levelId);
			if(tIdx < 0) continue;
			_area = tArea.Key;
			int tProgress = Progress(_city ? _p.cityProgress : _p.blockProgress, tArea.Key);
			return _levelId <= tProgress || tIdx == 0 || tArea.Value[tIdx - 1] <= tProgress;
		}
		return false;
	}

	int TriesLeft(Player _p, Stage _s) { int tN; return _p.triesLeft.TryGetValue(_s.id, out tN) ? tN : _s.fightNum; }

	string Tries(Player _p, IEnumerable<int> _levels) {
		return string.Join(";", _levels.Select(GetStage).Where(_s => _s != null && _s.fightNum >= 0).Select(_s => _s.id + "," + TriesLeft(_p, _s)));
	}

	// The map part of home / f1 / f2 / map replies.
	object MapJson(Player _p) {
		Dictionary<int, List<int>> tBlocks = Blocks(), tCities = Cities(_p);
		List<int> tOpen = OpenBlocks(_p);
		return new {
			blocks = tOpen.Select(_id => new { id = _id, f = "0", progress = Progress(_p.blockProgress, _id) }).ToArray(),
			city = tCities.Keys.Select(_id => new { id = _id, f = "1", d = "", o = 1, t = 0, progress = Progress(_p.cityProgress, _id) }).ToArray(),
			bnum = Tries(_p, tOpen.SelectMany(_id => tBlocks[_id])),
			cnum = Tries(_p, tCities.Values.SelectMany(_l => _l)),
		};
	}

	// Takes stamina (cub p) and a try for a stage fight, or for each of _sweeps sweeps of a cleared stage; null when allowed, else the refusal.
	object StartStage(Player _p, NameValueCollection _q, bool _city, int _sweeps = 0) {
		int tLevelId, tArea, tTimes = Math.Max(1, _sweeps);
		int.TryParse(_q["a"], out tLevelId);
		Stage tStage = GetStage(tLevelId);
		if(tStage == null || !StageOpen(_p, tLevelId, _city, out tArea)) return new { rs = "0", stat = "stage locked" };
		if(_sweeps > 0 && tLevelId > Progress(_city ? _p.cityProgress : _p.blockProgress, tArea)) return new { rs = "0", stat = "stage not cleared" };
		if(_p.stamina < tStage.power * tTimes) return new { rs = "0", stat = "not enough stamina" };
		if(tStage.fightNum >= 0 && TriesLeft(_p, tStage) < tTimes) return new { rs = "0", stat = "no tries left today" };
		_p.stamina -= tStage.power * tTimes;
		if(tStage.fightNum >= 0) _p.triesLeft[tStage.id] = TriesLeft(_p, tStage) - tTimes;
		_p.fightLevel = tLevelId;
		_p.fightTimes = tTimes;
		return null;
	}

	// A won stage: progress (a chapter cleared is news), its drop item, gold and exp (AddXp); the reply's receive/lv.
	Dictionary<string, object> WinStage(Player _p, Stage _stage, bool _city, int _area, int _times) {
		Dictionary<int, int> tProgress = _city ? _p.cityProgress : _p.blockProgress;
		int tBefore = Progress(tProgress, _area), tLast = _city ? 0 : NormalStages(_area).LastOrDefault();
		if(!_city && tBefore < tLast && _stage.id >= tLast) mNews.Add(_p.name + " cleared " + Row("SELECT id||'|'||name FROM config_block", _area, "DB")[0] + "!");
		tProgress[_area] = Math.Max(tBefore, _stage.id);
		if(_p.winsOn != DateTime.UtcNow.Date) { _p.winsOn = DateTime.UtcNow.Date; _p.winsToday = 0; }
		_p.winsToday += _times;
		int tLv = AddXp(_p, _stage.lv * 20 * _times);
		string[] tDrop = (_stage.item ?? "").Split(',');
		object tReceive = Give(_p, "1002," + _stage.lv * 100 * _times + (tDrop.Length == 2 ? ";" + tDrop[0] + "," + int.Parse(tDrop[1]) * _times : ""));
		return new Dictionary<string, object> {
			{ "rs", "1" }, { "receive", tReceive }, { "lv", tLv },
			{ "overnum", _stage.fightNum >= 0 ? _stage.id + "," + TriesLeft(_p, _stage) : "" },
		};
	}

	// Exp for the player: a level-up every 100 exp per level, each paying its config_lv_up gems (goldAdd) and stamina
	// (powerAdd) as the level-up popup shows them; the new level, 0 if none.
	int AddXp(Player _p, int _xp) {
		int tLv = 0;
		_p.xp += _xp;
		while(_p.xp >= _p.lvl * 100) {
			_p.xp -= _p.lvl * 100;
			tLv = ++_p.lvl;
			string[] tUp = Row("SELECT id||'|'||powerAdd||'|'||goldAdd FROM config_lv_up", tLv, "DB");
			if(tUp != null) { _p.stamina += int.Parse(tUp[0]); _p.gem += int.Parse(tUp[1]); }
		}
		return tLv;
	}

	void AddFights() {
		mCubParts.Add((_cub, _p) => { _cub["p"] = _p.stamina + "/50"; _cub["pp"] = _p.tickets + "/5"; _cub["e"] = _p.xp + "/" + _p.lvl * 100; _cub["l"] = _p.lvl; _cub["taskguide"] = _p.guideMap + "," + GuideCheckpoint(_p); });
		mHomeParts.Add((_home, _p) => _home["map"] = MapJson(_p));

		// campaign / cave fight start: a = stage, b = unit ids, c = double / cave; f7: the fight of a sweep ×5
		Func<bool, int, Func<NameValueCollection, Player, object>> tStart = (_city, _sweeps) => (_q, _p) => {
			object tRefused = StartStage(_p, _q, _city, _sweeps);
			if(tRefused != null) return tRefused;
			Stage tStage = GetStage(_p.fightLevel);
			return new { rs = "1", cub = Cub(_p), mcid = tStage.item ?? "", overnum = tStage.fightNum >= 0 ? tStage.id + "," + TriesLeft(_p, tStage) : "" };
		};
		mHandlers["map"] = (_q, _p) => new { map = MapJson(_p) };
		mHandlers["action.f3"] = tStart(false, 0);
		mHandlers["action.f4"] = tStart(true, 0);
		mHandlers["action.f7"] = tStart(false, 5);

		// won campaign / cave fight, f8 the fight of a sweep ×5: a = stage (the one started)
		Func<bool, Func<NameValueCollection, Player, object>> tWin = _city => (_q, _p) => {
			int tLevelId, tArea;
			int.TryParse(_q["a"], out tLevelId);
			if(tLevelId == 0 || tLevelId != _p.fightLevel || !StageOpen(_p, tLevelId, _city, out tArea)) return new { rs = "0", stat = "no such fight" };
			_p.fightLevel = 0;
			Dictionary<string, object> tReply = WinStage(_p, GetStage(tLevelId), _city, tArea, _p.fightTimes);
			tReply["cub"] = Cub(_p);
			tReply["map"] = MapJson(_p);
			return tReply;
		};
		mHandlers["action.f1"] = tWin(false);
		mHandlers["action.f2"] = tWin(true);
		mHandlers["action.f8"] = tWin(false);
		// sweep ×1 (a = stage): started and won at once without a fight, its one pay also as the cleanout list
		mHandlers["action.f6"] = (_q, _p) => {
			object tRefused = StartStage(_p, _q, false, 1);
			if(tRefused != null) return tRefused;
			Dictionary<string, object> tReply = (Dictionary<string, object>)tWin(false)(_q, _p);
			tReply["cleanout"] = new { ts = new[] { new { receive = tReply["receive"] } } };
			return tReply;
		};
		// fight report (c = 1 won / 0 lost, e = seconds): a lost fight ends the started one
		// arena
		mHandlers["pvp"] = (_q, _p) => new { pvp = PvpJson(_p) };
		mHandlers["pvpsys"] = (_q, _p) => new { pvpsys = PvpSys(_p) };
		// g2: new opponents, free once the countdown of the last refresh is over, for gems before
		mHandlers["action.g2"] = (_q, _p) => {
			bool tPaid = PvpRefreshWait(_p) > 0;
			if(tPaid && _p.gem < PVP_REFRESH_GEMS) return new { stat = "not enough gems" };
			if(tPaid) _p.gem -= PVP_REFRESH_GEMS;
			else _p.pvpFreeRefreshAt = DateTime.UtcNow.AddSeconds(PVP_REFRESH_SECONDS);
			_p.pvpRefreshes++;
			_p.pvpBeaten.Clear();
			return new { cub = Cub(_p), pvpuser = PvpUsers(_p) };
		};
		// g9: fight opponent fid; g10: revenge on fid, record a; g8: NPC challenge c (its stage)
		mHandlers["action.g9"] = (_q, _p) => OtherById(_q["fid"]) == null || _p.pvpBeaten.Contains(_q["fid"]) ? new { rs = "0", stat = "no such opponent" } : StartPvp(_p, _q["fid"], 1) ?? new { rs = "1", cub = Cub(_p), mcid = "" };
		mHandlers["action.g10"] = (_q, _p) => OtherById(_q["fid"]) == null || _p.pvpRevenge.ContainsKey(int.Parse(_q["a"] ?? "0")) ? new { rs = "0", stat = "no such opponent" } : StartPvp(_p, _q["fid"], 1) ?? new { rs = "1", cub = Cub(_p), mcid = "" };
		mHandlers["action.g8"] = (_q, _p) => {
			int tPid;
			int.TryParse(_q["c"], out tPid);
			string tCost = mRes.Column("DB", "SELECT consumpPVP FROM config_levels WHERE consumpPVP > 0 AND id = " + tPid).FirstOrDefault();
			if(tCost == null || _p.pvpNpcDone.Contains(tPid)) return new { rs = "0", stat = "no such challenge" };
			return StartPvp(_p, "npc" + tPid, int.Parse(tCost)) ?? new { rs = "1", cub = Cub(_p), mcid = "" };
		};
		// g4 / g5: result against the started opponent, a = 1 won, 2 lost; g1: won NPC challenge a = stage
		Func<NameValueCollection, Player, object> tPvpResult = (_q, _p) => {
			if(_p.pvpFight == null || _p.pvpFight != _q["fid"]) return new { stat = "no such fight" };
			_p.pvpFight = null;
			bool tWon = _q["a"] == "1";
			_p.pvpStreak = tWon ? _p.pvpStreak + 1 : 0;
			if(tWon) { _p.pvpPoint += PVP_WIN_POINT; _p.pvpBeaten.Add(_q["fid"]); }
			return new { rs = "1", cub = Cub(_p), receive = new { g = 0, s = 0, p = 0, h = tWon ? 5 : 0, pvp = tWon ? PVP_WIN_POINT : 0 }, pvp = PvpJson(_p) };
		};
		mHandlers["action.g4"] = tPvpResult;
		// g5: c = the record revenged
		mHandlers["action.g5"] = (_q, _p) => {
			if(_p.pvpFight != null && _p.pvpFight == _q["fid"]) _p.pvpRevenge[int.Parse(_q["c"])] = _q["a"] == "1" ? 1 : 0;
			return tPvpResult(_q, _p);
		};
		mHandlers["action.g1"] = (_q, _p) => {
			if(_p.pvpFight == null || _p.pvpFight != "npc" + _q["c"]) return new { stat = "no such fight" };
			_p.pvpFight = null;
			_p.pvpNpcDone.Add(int.Parse(_q["c"]));
			_p.gem += 5;
			return new { rs = "1", cub = Cub(_p), receive = new { g = 5, s = 0, p = 0, h = 10, pvp = 0 }, pvp = PvpJson(_p) };
		};
		// trial tower: floors; q1: the chest of the stage a just won (the game fights tower stages without a request): its award, next stage
		mHandlers["tower"] = (_q, _p) => new { tower = TowerJson(_p) };
		// stageaward: each stage's award (10 gems), f = cleared
		mHandlers["stageaward"] = (_q, _p) => new { stageaward = new { ts = TowerStages().Select(_s => new { i = _s, t = 5, g = 0, n = 10, f = _s <= _p.towerBest ? 1 : 0 }).ToArray() } };
		mHandlers["action.q1"] = (_q, _p) => {
			TowerJson(_p);
			if(_q["a"] != _p.towerStage.ToString()) return new { stat = "no such stage" };
			List<int> tStages = TowerStages();
			int tIdx = tStages.IndexOf(_p.towerStage);
			// the stage's award (config_levels item "id,count,type;..." as UWinShiLianTa.GetCurAward reads it): type 7 a unit, 9 a rune, others items
			foreach(string[] tA in (GetStage(_p.towerStage).item ?? "").Split(';').Select(_s => _s.Split(',')).Where(_a => _a.Length > 2)) {
				if(tA[2] == "7") AddUnit(_p, int.Parse(tA[0]));
				else if(tA[2] == "9") NewRune(_p);
				else Give(_p, tA[0] + "," + tA[1]);
			}
			_p.towerBest = Math.Max(_p.towerBest, _p.towerStage);
			_p.towerStage = tIdx + 1 < tStages.Count ? tStages[tIdx + 1] : 801511;
			return new { rs = "1", cub = Cub(_p), tower = TowerJson(_p) };
		};
		// demon exploration: open for a day; the event window (its three partner units are the player's first units, PT from demon fights,
		// exchange rows from DEMON_AWARDS: the mystery chest (pid 0) is opened by t3); gmap: the demon (config_levels 401) on chapter 1,
		// the partners (cards) dealing hurt = "1,..." more to it
		mHomeParts.Add((_home, _p) => _home["gdata"] = new { isopen = 1 });
		Func<Player, int[]> tPartners = _p => Units(_p).Select(_u => _u.kindId).Concat(new[] { 0, 0, 0 }).Take(3).ToArray();
		mHandlers["ghost"] = (_q, _p) => {
			int[] tKinds = tPartners(_p);
			return new { cub = Cub(_p), ghost = new { stime = 0, etime = 86400, dtime = 0, gattr = 1, cid3 = tKinds[0], cid4 = tKinds[1], cid5 = tKinds[2], tPT = _p.ghostPT, sPT = _p.ghostSumPT, ph = 1, ri = 1,
				ranking = GhostRanks(_p).FindIndex(_r => _r.Key == _p.name) + 1, ts = DEMON_AWARDS } };
		};
		// t1: exchange row a (presentid) for its PT; rs = the PT left
		mHandlers["action.t1"] = (_q, _p) => {
			GhostAward tAward = DEMON_AWARDS.FirstOrDefault(_a => _a.presentid.ToString() == _q["a"]);
			if(tAward == null) return new { stat = "no such award" };
			if(_p.ghostPT < tAward.PT) return new { stat = "not enough PT" };
			_p.ghostPT -= tAward.PT;
			if(tAward.pid == 0) _p.ghostBoxes++;
			return new { rs = _p.ghostPT.ToString(), cub = Cub(_p) };
		};
		// t3: open an exchanged chest: a potion into the bag
		mHandlers["action.t3"] = (_q, _p) => {
			if(_p.ghostBoxes == 0) return new { stat = "no chest" };
			_p.ghostBoxes--;
			Give(_p, "20001,1");
			return new { cub = Cub(_p), package = new { name = "Potion", type = 2, iid = 20001, num = 1 } };
		};
		mHandlers["ptRanking"] = (_q, _p) => new { ptRanking = new {
			ts = GhostRanks(_p).Select((_r, i) => new { name = _r.Key, PT = _r.Value, ranking = i + 1 }).ToArray(),
			hs = GhostRanks(_p).Select((_r, i) => new { name = _r.Key, hurt = _r.Value * 100, hrank = i + 1 }).ToArray() } };
		mHandlers["rankreward"] = (_q, _p) => {
			var tRanks = new[] { new { r = "1-3", rs = new[] { new { type = 2, iid = 20001, value = 3, star = 1, name = "Potion" } } } };
			return new { rankreward = new { k = GhostRanks(_p).FindIndex(_r => _r.Key == _p.name) + 1, h = 0, pts = tRanks, hts = tRanks } };
		};
		Func<Player, object> tGmap = _p => new { map = 1, isopen = 1, gtaskid = 0, ghosttaskid = DEMON_STAGE, cards = string.Join(",", tPartners(_p)), hurt = "1,1", time = 86400, jxghosttaskid = DEMON_STAGE, isopenjx = _p.ghostSumPT > 0 ? 1 : 0, jxtime = 86400, isshow = 0 };
		mHandlers["gmap"] = (_q, _p) => new { gmap = tGmap(_p) };
		// t2: the award of a won demon fight (World.GetMoShenFightWinResult; a lost one goes home without a request): the PT of
		// the started one, getpt
		mHandlers["action.t2"] = (_q, _p) => {
			int tGot = _p.ghostFight ? DEMON_PT : 0;
			_p.ghostFight = false;
			_p.ghostPT += tGot;
			_p.ghostSumPT += tGot;
			return new { cub = Cub(_p), getpt = tGot };
		};
		// t4: fight the demon: takes its stamina
		mHandlers["action.t4"] = (_q, _p) => {
			Stage tStage = GetStage(DEMON_STAGE);
			if(_q["a"] != DEMON_STAGE.ToString()) return new { rs = "0", stat = "no such demon" };
			if(_p.stamina < tStage.power) return new { rs = "0", stat = "not enough stamina" };
			_p.stamina -= tStage.power;
			_p.ghostFight = true;
			return new { rs = "1", cub = Cub(_p) };
		};
		// the awakened demon (open once the demon was beaten; the same stage): t5 takes its stamina, t6 (b = the hurt dealt) ends it
		mHandlers["action.t5"] = (_q, _p) => {
			Stage tStage = GetStage(DEMON_STAGE);
			if(_p.ghostSumPT == 0) return new { rs = "0", stat = "the demon sleeps" };
			if(_p.stamina < tStage.power) return new { rs = "0", stat = "not enough stamina" };
			_p.stamina -= tStage.power;
			return new { rs = "1", cub = Cub(_p), pkskey = "wake" + _p.uid };
		};
		mHandlers["action.t6"] = (_q, _p) => new { rs = "1", gmap = tGmap(_p) };
		mHandlers["action.f9"] = (_q, _p) => {
			if(_q["c"] == "0") _p.fightLevel = 0;
			return new { rs = "1" };
		};
	}
}
