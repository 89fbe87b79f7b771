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
		public int fightLevel;	// stage started by f3/f4, paid by f1/f2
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

	// Open chapters: the first, then each after a chapter whose last normal stage is cleared.
	List<int> OpenBlocks(Player _p) {
		List<int> tOpen = new List<int>();
		foreach(KeyValuePair<int, List<int>> tBlock in Blocks()) {
			tOpen.Add(tBlock.Key);
			string tNor = mRes.Column("DB", "SELECT levelsNor FROM config_block WHERE id = " + tBlock.Key).FirstOrDefault() ?? "";
			int tLast = tNor.Split(';').Where(_s => _s != "").Select(int.Parse).LastOrDefault();
			if(Progress(_p.blockProgress, tBlock.Key) < tLast) break;
		}
		return tOpen;
	}

	// The area (chapter or cave) a stage belongs to, and whether the player may fight it: cleared, or the next one.
	bool StageOpen(Player _p, int _levelId, bool _city, out int _area) {
		_area = 0;
		foreach(KeyValuePair<int, List<int>> tArea in _city ? Cities(_p) : Blocks().Where(_b => OpenBlocks(_p).Contains(_b.Key)).ToDictionary(_b => _b.Key, _b => _b.Value)) {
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
			city = tCities.Keys.Select(_id => new { id = _id, f = "1", d = "", o = 0, t = 0, progress = Progress(_p.cityProgress, _id) }).ToArray(),
			bnum = Tries(_p, tOpen.SelectMany(_id => tBlocks[_id])),
			cnum = Tries(_p, tCities.Values.SelectMany(_l => _l)),
		};
	}

	// Takes stamina (cub p) and a try for a stage fight; null when allowed, else the refusal.
	object StartStage(Player _p, NameValueCollection _q, bool _city) {
		int tLevelId, tArea;
		int.TryParse(_q["a"], out tLevelId);
		Stage tStage = GetStage(tLevelId);
		if(tStage == null || !StageOpen(_p, tLevelId, _city, out tArea)) return new { rs = "0", stat = "stage locked" };
		if(_p.stamina < tStage.power) return new { rs = "0", stat = "not enough stamina" };
		if(tStage.fightNum >= 0 && TriesLeft(_p, tStage) <= 0) return new { rs = "0", stat = "no tries left today" };
		_p.stamina -= tStage.power;
		if(tStage.fightNum >= 0) _p.triesLeft[tStage.id] = TriesLeft(_p, tStage) - 1;
		_p.fightLevel = tLevelId;
		return null;
	}

	// A won stage: progress, its drop item, gold and exp (a level-up every 100 exp per level); the reply's receive/lv.
	Dictionary<string, object> WinStage(Player _p, Stage _stage, bool _city, int _area, int _times) {
		Dictionary<int, int> tProgress = _city ? _p.cityProgress : _p.blockProgress;
		tProgress[_area] = Math.Max(Progress(tProgress, _area), _stage.id);
		int tGold = _stage.lv * 100 * _times, tLv = 0;
		_p.gold += tGold;
		_p.xp += _stage.lv * 20 * _times;
		while(_p.xp >= _p.lvl * 100) { _p.xp -= _p.lvl * 100; tLv = ++_p.lvl; }
		List<object> tItems = new List<object>();
		string[] tDrop = (_stage.item ?? "").Split(',');
		if(tDrop.Length == 2) tItems.Add(new { id = int.Parse(tDrop[0]), count = int.Parse(tDrop[1]) * _times });
		return new Dictionary<string, object> {
			{ "rs", "1" }, { "receive", new { g = 0, s = tGold, p = 0, h = 0, pvp = 0, item = tItems } }, { "lv", tLv },
			{ "overnum", _stage.fightNum >= 0 ? _stage.id + "," + TriesLeft(_p, _stage) : "" },
		};
	}

	void AddFights() {
		mCubParts.Add((_cub, _p) => { _cub["p"] = _p.stamina + "/50"; _cub["pp"] = _p.tickets + "/5"; _cub["e"] = _p.xp + "/" + _p.lvl * 100; _cub["l"] = _p.lvl; });
		mHomeParts.Add((_home, _p) => _home["map"] = MapJson(_p));

		// campaign / cave fight start: a = stage, b = unit ids, c = double / cave
		Func<bool, Func<NameValueCollection, Player, object>> tStart = _city => (_q, _p) => {
			object tRefused = StartStage(_p, _q, _city);
			if(tRefused != null) return tRefused;
			Stage tStage = GetStage(_p.fightLevel);
			return new { rs = "1", cub = Cub(_p), mcid = tStage.item ?? "", overnum = tStage.fightNum >= 0 ? tStage.id + "," + TriesLeft(_p, tStage) : "" };
		};
		mHandlers["action.f3"] = tStart(false);
		mHandlers["action.f4"] = tStart(true);

		// won campaign / cave fight: a = stage (the one started)
		Func<bool, Func<NameValueCollection, Player, object>> tWin = _city => (_q, _p) => {
			int tLevelId, tArea;
			int.TryParse(_q["a"], out tLevelId);
			if(tLevelId == 0 || tLevelId != _p.fightLevel || !StageOpen(_p, tLevelId, _city, out tArea)) return new { rs = "0", stat = "no such fight" };
			_p.fightLevel = 0;
			Dictionary<string, object> tReply = WinStage(_p, GetStage(tLevelId), _city, tArea, 1);
			tReply["cub"] = Cub(_p);
			tReply["map"] = MapJson(_p);
			return tReply;
		};
		mHandlers["action.f1"] = tWin(false);
		mHandlers["action.f2"] = tWin(true);
		// fight report (c = 1 won / 0 lost, e = seconds): a lost fight ends the started one
		mHandlers["action.f9"] = (_q, _p) => {
			if(_q["c"] == "0") _p.fightLevel = 0;
			return new { rs = "1" };
		};
	}
}
