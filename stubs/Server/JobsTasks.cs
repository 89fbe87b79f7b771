// Stand-in for the game server's part for mail, tasks, sign-in and activities: the handlers of these requests.
// Awards are "id,count;..." with the game's ids 1002 gold and 1003 gems; a claim adds them to the record and answers
// them as "receive" (s gold, g gems). Refusals answer "stat".
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public class Mail { public int id, box, flag, num; public string title, day; }
	public class TextMail { public int id, status, ctime = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; public string title, content, from; }

	public partial class Player {
		// mail boxes: 1 friends, 2 awards (flag 5 gems, 6 gold); text mails
		public List<Mail> mails = new List<Mail> {
			new Mail { id = 1, box = 2, flag = 5, num = 50, title = "Welcome gift", day = "1" },
			new Mail { id = 2, box = 2, flag = 6, num = 1000, title = "Opening gold", day = "1" },
			new Mail { id = 3, box = 2, flag = 5, num = 20, title = "Maintenance apology", day = "1" },
		};
		public List<TextMail> textMails = new List<TextMail> { new TextMail { id = 1, title = "Welcome", content = "Welcome to the local server.", from = "GM" } };
		public HashSet<int> tasksClaimed = new HashSet<int>(), tasksVisited = new HashSet<int>();
		public int winsToday;	// stages won on winsOn (UTC day)
		public DateTime winsOn;
		public int signDays;
		public DateTime firstDay = DateTime.UtcNow.Date, signedOn, onlineFrom = DateTime.UtcNow, timingNext;
		public HashSet<int> onlineClaimed = new HashSet<int>(), daysClaimed = new HashSet<int>(), levelClaimed = new HashSet<int>(), growthClaimed = new HashSet<int>(), shared = new HashSet<int>();
		public HashSet<string> codesUsed = new HashSet<string>();
		public bool growthBought, firstPayClaimed;
		public int vipXp;	// VIP exp of task awards, counted with the gems paid
	}

	// awards of the sign-in days, online times (seconds, award), server days, level-up levels, growth-fund levels, share
	static readonly string[] SIGN_AWARDS = Enumerable.Range(1, 28).Select(i => i % 2 == 1 ? "1002," + (500 * ((i + 1) / 2)) : "1003," + (5 * (i / 2))).ToArray();
	static readonly int[] ONLINE_SECONDS = { 0, 300, 900, 1800, 3600 };
	static readonly int[] ONLINE_GEMS = { 10, 20, 30, 40, 50 };
	static readonly int[] LEVELS = { 1, 5, 10, 20 };
	const int DAYS = 7, TIMING_SECONDS = 4 * 3600, GROWTH_COST = 80, GROWTH_VIP = 0;
	const string FIRST_PAY_AWARD = "1003,100;1002,5000", TIMING_AWARD = "1002,2000", SHARE_AWARD = "1003,20";
	static readonly Dictionary<string, string> CDKEYS = new Dictionary<string, string> { { "WELCOME2026", "1003,100" } };

	void AddTasks() {
		// mail
		mHandlers["mail"] = (q, p) => new { mail = MailBox(p, Int(q["a"])), cub = Cub(p) };
		mHandlers["action.k4"] = (q, p) => {
			Mail tMail = p.mails.FirstOrDefault(_m => _m.id == Int(q["a"]));
			if(tMail == null) return new { stat = "mail not found" };
			p.mails.Remove(tMail);
			return new { mail = MailBox(p, tMail.box), receive = Award(p, MailAward(new[] { tMail })), cub = Cub(p) };
		};
		mHandlers["action.k5"] = (q, p) => {
			Mail[] tMails = p.mails.Where(_m => _m.box == Int(q["a"])).ToArray();
			if(tMails.Length == 0) return new { mail = MailBox(p, Int(q["a"])), stat = "no mail", cub = Cub(p) };
			p.mails.RemoveAll(tMails.Contains);
			return new { mail = MailBox(p, Int(q["a"])), receive = Award(p, MailAward(tMails)), cub = Cub(p) };
		};
		mHandlers["action.k7"] = (q, p) => new { mlist = new { ts = p.textMails.Select(_t => new { id = _t.id, title = _t.title, status = _t.status, from = _t.from }).ToArray() } };
		mHandlers["action.k8"] = (q, p) => {
			TextMail tMail = p.textMails.FirstOrDefault(_t => _t.id == Int(q["a"]));
			if(tMail == null) return new { stat = "mail not found" };
			tMail.status = 1;
			return new { mcontent = new { id = tMail.id, title = tMail.title, content = tMail.content, ctime = tMail.ctime, from = tMail.from }, cub = Cub(p) };
		};
		// tasks (config_task): done once the record's count reaches needNum, a link task once visited; claimed ones are shown as such
		mHandlers["task"] = (q, p) => {
			var tAll = new { daily = Tasks(p, 1), challenge = Tasks(p, 2), honor = Tasks(p, 3) };
			return new { task = tAll, tAll.daily, tAll.challenge, tAll.honor, cub = Cub(p) };
		};
		foreach(int tKind in new[] { 1, 2, 3 }) {
			int tK = tKind;
			mHandlers["action.k" + tK] = (q, p) => {
				int tId = Int(q["a"]);
				string[] tRow = TaskRows().FirstOrDefault(_r => Int(_r[0]) == tId && Int(_r[1]) == tK);
				if(tRow == null || TaskFlag(p, tRow) != 1) return new { stat = "task not complete" };
				p.tasksClaimed.Add(tId);
				TaskAward(p, tId);
				Dictionary<string, object> tReply = new Dictionary<string, object> { { "cub", Cub(p) } };
				tReply[tK == 1 ? "daily" : tK == 2 ? "challenge" : "honor"] = Tasks(p, tK);
				return tReply;
			};
		}
		mHandlers["action.w2"] = (q, p) => { p.tasksVisited.Add(Int(q["a"])); return new { rs = "1" }; };
		// sign-in: one a day, the next of 28 awards
		mHandlers["signin"] = (q, p) => new { signin = Signin(p), cub = Cub(p) };
		mHandlers["action.o8"] = (q, p) => {
			if(p.signedOn == DateTime.UtcNow.Date) return new { rs = "0", stat = "already signed in today" };
			if(p.signDays >= SIGN_AWARDS.Length || q["a"] != (p.signDays + 1).ToString()) return new { rs = "0", stat = "no such day" };
			object tReceive = Award(p, SIGN_AWARDS[p.signDays]);
			p.signDays++;
			p.signedOn = DateTime.UtcNow.Date;
			return new { rs = "1", signin = Signin(p), receive = tReceive, cub = Cub(p) };
		};
		// online time since entering the game
		mHandlers["online"] = (q, p) => new { online = Online(p), cub = Cub(p) };
		mHandlers["action.o2"] = (q, p) => Claim(p, p.onlineClaimed, Int(q["a"]), (DateTime.UtcNow - p.onlineFrom).TotalSeconds >= ONLINE_SECONDS.ElementAtOrDefault(Int(q["a"]) - 1) && Int(q["a"]) >= 1 && Int(q["a"]) <= ONLINE_SECONDS.Length,
			() => "1003," + ONLINE_GEMS[Int(q["a"]) - 1], "online", () => Online(p));
		mHomeParts.Add((home, p) => p.onlineFrom = DateTime.UtcNow);
		// server-opening days: day 1 the day the record was made, one more each day after
		mHandlers["dayline"] = (q, p) => new { dayline = Dayline(p), cub = Cub(p) };
		mHandlers["action.o5"] = (q, p) => Claim(p, p.daysClaimed, Int(q["a"]), Int(q["a"]) >= 1 && Int(q["a"]) <= Math.Min(DAYS, DaysIn(p)), () => DayAward(Int(q["a"])), "dayline", () => Dayline(p));
		// timed chest: one every four hours
		mHandlers["timing"] = (q, p) => new { timing = Timing(p), cub = Cub(p) };
		mHandlers["action.o3"] = (q, p) => {
			if(p.timingNext > DateTime.UtcNow) return new { stat = "not yet" };
			object tReceive = Award(p, TIMING_AWARD);
			p.timingNext = DateTime.UtcNow.AddSeconds(TIMING_SECONDS);
			return new { timing = Timing(p), receive = tReceive, cub = Cub(p) };
		};
		// level-up awards
		mHandlers["levelup"] = (q, p) => new { levelup = Levels(p), cub = Cub(p) };
		mHandlers["action.o4"] = (q, p) => Claim(p, p.levelClaimed, Int(q["a"]), LEVELS.Contains(Int(q["a"])) && p.lvl >= Int(q["a"]), () => LevelAward(Int(q["a"])), "levelup", () => Levels(p));
		// growth fund: bought with gems, then awards by level
		mHandlers["growth"] = (q, p) => new { growth = Growth(p), cub = Cub(p) };
		mHandlers["action.o10"] = (q, p) => {
			if(p.growthBought) return new { stat = "already bought" };
			if(p.gem < GROWTH_COST) return new { stat = "not enough gems" };
			p.gem -= GROWTH_COST;
			p.growthBought = true;
			return new { growth = Growth(p), cub = Cub(p) };
		};
		mHandlers["action.o11"] = (q, p) => Claim(p, p.growthClaimed, Int(q["a"]), p.growthBought && LEVELS.Contains(Int(q["a"])) && p.lvl >= Int(q["a"]), () => "1003," + Int(q["a"]) * 20, "growth", () => Growth(p));
		// first-charge gift: claimable once the player has bought gems (paid, kept by the shops part)
		mHandlers["firstpaybag"] = (q, p) => new { firstpaybag = FirstPay(p), cub = Cub(p) };
		mHandlers["action.o12"] = (q, p) => {
			if(p.paid <= 0 || p.firstPayClaimed) return new { stat = p.firstPayClaimed ? "already claimed" : "no purchase yet" };
			p.firstPayClaimed = true;
			return new { firstpaybag = FirstPay(p), receive = Award(p, FIRST_PAY_AWARD), cub = Cub(p) };
		};
		// month card (t 2) and supreme card (t 4): none bought on this server (d days left, -1/0 none)
		mHandlers["paycard"] = (q, p) => new { paycard = new { fs = new[] { new { t = 2, d = -1, g = 300, a = 100 }, new { t = 4, d = 0, g = 980, a = 300 } } }, cub = Cub(p) };
		// CD-key
		mHandlers["action.h6"] = (q, p) => {
			string tCode = (q["b"] ?? "").Trim().ToUpperInvariant();
			if(!CDKEYS.ContainsKey(tCode) || p.codesUsed.Contains(tCode)) return new { stat = p.codesUsed.Contains(tCode) ? "code already used" : "invalid code" };
			p.codesUsed.Add(tCode);
			return new { receive = Award(p, CDKEYS[tCode]), cub = Cub(p) };
		};
		// share: one entry (platform 1), its award once after a share the SDK reports done
		mHandlers["share"] = (q, p) => new { share = Share(p), cub = Cub(p) };
		mHandlers["action.o16"] = (q, p) => {
			if(q["a"] != "1" || p.shared.Contains(1)) return new { stat = "already shared" };
			p.shared.Add(1);
			return new { share = Share(p), receive = Award(p, SHARE_AWARD), stat = "Share award sent", cub = Cub(p) };
		};
		// activity news shown at home: the activities running on this server
		mHomeParts.Add((home, p) => home["activitynews"] = new { ts = new[] {
			new { id = 1, title = "Daily sign-in", des = "Sign in every day for gold and gems.", time = "Every day", url = "", button = 0 },
			new { id = 2, title = "Online award", des = "Stay online to collect gems.", time = "Every day", url = "", button = 0 },
		} });
	}

	static int Int(string _s) { int tValue; return int.TryParse(_s, out tValue) ? tValue : 0; }

	// Adds an award "id,count;..." (1002 gold, 1003 gems) to the record; the "receive" that tells the game.
	object Award(Player _p, string _award) {
		int tGold = 0, tGem = 0;
		foreach(string[] tPart in _award.Split(';').Select(_x => _x.Split(',')).Where(_x => _x.Length > 1)) {
			if(tPart[0] == "1002") tGold += Int(tPart[1]);
			if(tPart[0] == "1003") tGem += Int(tPart[1]);
		}
		_p.gold += tGold;
		_p.gem += tGem;
		return new { s = tGold, g = tGem };
	}

	// A one-time award _a of a list: refused unless reached and not yet claimed; answers the list under _name.
	object Claim(Player _p, HashSet<int> _claimed, int _a, bool _reached, Func<string> _award, string _name, Func<object> _list) {
		if(!_reached || _claimed.Contains(_a)) return new { stat = _claimed.Contains(_a) ? "already claimed" : "not reached yet" };
		_claimed.Add(_a);
		object tReceive = Award(_p, _award());
		return new Dictionary<string, object> { { _name, _list() }, { "receive", tReceive }, { "cub", Cub(_p) } };
	}

	static string MailAward(IEnumerable<Mail> _mails) {
		return string.Join(";", _mails.Where(_m => _m.flag == 5 || _m.flag == 6).Select(_m => (_m.flag == 5 ? "1003," : "1002,") + _m.num));
	}

	static object MailBox(Player _p, int _box) {
		return new {
			fn = _p.mails.Count(_m => _m.box == 1), gn = _p.mails.Count(_m => _m.box == 2),
			ts = _p.mails.Where(_m => _m.box == _box).Select(_m => new { id = _m.id, flag = _m.flag, title = _m.title, num = _m.num, day = _m.day, cid = 0, headid = 2 }).ToArray(),
		};
	}

	// config_task rows: id, kind, awardGold (gems), awardSilver (gold), needNum, url
	List<string[]> TaskRows() {
		return mRes.Column("DB", "SELECT id||'|'||kind||'|'||awardGold||'|'||awardSilver||'|'||needNum||'|'||url FROM config_task WHERE id > 0").Select(_r => _r.Split('|')).ToList();
	}

	// A claimed task's config_task award as its award popup lists it: gems, gold, stamina, exp, VIP exp, arena tickets, its item.
	void TaskAward(Player _p, int _id) {
		string[] tA = Row("SELECT id||'|'||awardGold||'|'||awardSilver||'|'||awardPower||'|'||awardXp||'|'||awardVipXp||'|'||awardJJCPower||'|'||awardItem FROM config_task", _id, "DB");
		_p.gem += Int(tA[0]);
		_p.gold += Int(tA[1]);
		_p.stamina += Int(tA[2]);
		AddXp(_p, Int(tA[3]));
		_p.vipXp += Int(tA[4]);
		_p.tickets += Int(tA[5]);
		if(tA[6] != "") Give(_p, tA[6]);
	}

	// What a task counts, by config_task id: 1 stages won today, 2 chapters cleared, 3 companions owned; a link task its visit.
	int TaskCount(Player _p, string[] _row) {
		switch(Int(_row[0])) {
			case 1: return _p.winsOn == DateTime.UtcNow.Date ? _p.winsToday : 0;
			case 2: return Blocks().Keys.Count(_b => NormalStages(_b).Count > 0 && Progress(_p.blockProgress, _b) >= NormalStages(_b).Last());
			case 3: return Units(_p).Count;
		}
		return _p.tasksVisited.Contains(Int(_row[0])) ? Int(_row[4]) : 0;
	}

	int TaskFlag(Player _p, string[] _row) {
		return _p.tasksClaimed.Contains(Int(_row[0])) ? 2 : _row[5] != "" ? (_p.tasksVisited.Contains(Int(_row[0])) ? 1 : 0) : TaskCount(_p, _row) >= Int(_row[4]) ? 1 : 0;
	}

	object Tasks(Player _p, int _kind) {
		var tTs = TaskRows().Where(_r => Int(_r[1]) == _kind).Select(_r => new { i = Int(_r[0]), num = Math.Min(TaskCount(_p, _r), Int(_r[4])), flag = TaskFlag(_p, _r) }).ToArray();
		return new { cnt = tTs.Length, ts = tTs };
	}

	static object Signin(Player _p) {
		DateTime tNow = DateTime.UtcNow;
		return new {
			m = tNow.Month.ToString(), d = tNow.Day.ToString(), e = (DateTime.DaysInMonth(tNow.Year, tNow.Month) - tNow.Day).ToString(), flag = _p.signedOn == tNow.Date ? 1 : 0,
			ts = SIGN_AWARDS.Select((_a, i) => new { i = (i + 1).ToString(), t = _a.StartsWith("1002") ? "6" : "5", c = _a.Split(',')[1], f = i < _p.signDays ? "1" : "0" }).ToArray(),
		};
	}

	static object Online(Player _p) {
		int tTime = (int)(DateTime.UtcNow - _p.onlineFrom).TotalSeconds;
		return new { time = tTime, ts = ONLINE_SECONDS.Select((_s, i) => new { t = 4, id = 1003, num = ONLINE_GEMS[i], f = _p.onlineClaimed.Contains(i + 1) ? 2 : tTime >= _s ? 1 : 0, i = _s }).ToArray() };
	}

	static int DaysIn(Player _p) { return (DateTime.UtcNow.Date - _p.firstDay).Days + 1; }
	static string DayAward(int _day) { return _day % 2 == 1 ? "1002," + 1000 * _day : "1003," + 10 * _day; }

	static object Dayline(Player _p) {
		return new { g = DaysIn(_p) + ",7", ts = Enumerable.Range(1, DAYS).Select(d => new { id = DayAward(d), l = d, i = d.ToString(), f = _p.daysClaimed.Contains(d) ? 2 : d <= DaysIn(_p) ? 1 : 0 }).ToArray() };
	}

	static object Timing(Player _p) { return new { rtime = Math.Max(0, (int)Math.Ceiling((_p.timingNext - DateTime.UtcNow).TotalSeconds)) }; }

	static string LevelAward(int _lv) { return "1002," + 1000 * _lv + ";1003," + 5 * _lv; }

	static object Levels(Player _p) {
		return new { g = "", ts = LEVELS.Select(l => new { id = LevelAward(l), l = l, i = l.ToString(), f = _p.levelClaimed.Contains(l) ? 2 : _p.lvl >= l ? 1 : 0 }).ToArray() };
	}

	static object Growth(Player _p) {
		return new {
			flag = _p.growthBought ? 1 : 0, vip = GROWTH_VIP, goldcost = GROWTH_COST, goldsum = LEVELS.Sum(l => l * 20),
			ts = LEVELS.Select(l => new { id = "1003," + l * 20, l = l, i = l.ToString(), f = _p.growthClaimed.Contains(l) ? 2 : _p.growthBought && _p.lvl >= l ? 1 : 0 }).ToArray(),
		};
	}

	static object FirstPay(Player _p) { return new { id = FIRST_PAY_AWARD, f = _p.firstPayClaimed ? 2 : _p.paid > 0 ? 1 : 0 }; }

	static object Share(Player _p) {
		return new { plat = "1", ts = new[] { new { i = 1, t = "Share the game", c = "Tell your friends about the game.", g = SHARE_AWARD, f = _p.shared.Contains(1) ? 2 : 1 } } };
	}
}
