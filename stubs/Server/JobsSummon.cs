// Stand-in for the game server's part for summon, gacha and the tavern: the handlers of these requests.
// A summon gives companions picked plainly from config_base (unawakened, sellable kinds) and adds them to the
// player's units (Units area: AddUnit); prices are taken from the record's gems (Shops: Spend, counted as spent) or friend
// points (Friends: frd).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		public DateTime summonFreeAt, pubFreeDay;
		public int rankPt, feverPt, stepDone, pubLast, hallSummons;
		public int[] plusRest;
	}

	// gems for the hall's gem summon, friend points for its friend summon (×10 at 90 %), gems for the ranked, fever and
	// treasure gachas as their windows print them (one, ten), gems for a tavern spin; the free summon's wait as the hall draws it
	const int SUMMON_GEM = 10, SUMMON_FRD = 10, GACHA_ONE = 200, GACHA_TEN = 1800, PUB_GEM = 10, FREE_SECONDS = 79200;
	// point awards of the ranked and fever gachas and the treasure gacha's prizes: item id (1002 gold, 1003 gems), amount, points or stock
	static readonly int[][] PT_AWARDS = { new[] { 1002, 5000, 20 }, new[] { 1003, 50, 60 }, new[] { 1003, 100, 100 } };
	static readonly int[][] PLUS_PRIZES = { new[] { 1003, 100, 5 }, new[] { 1003, 20, 50 }, new[] { 1002, 1000, 0 } };
	// step-up steps: units, usual price, price (gems)
	static readonly int[][] STEPS = { new[] { 1, 100, 50 }, new[] { 3, 600, 500 }, new[] { 10, 2000, 1500 } };
	static readonly Random mSummonRandom = new Random();

	void AddSummon() {
		mHomeParts.Add((home, p) => home["pub"] = PubInfo(p));
		mHandlers["summon"] = (q, p) => new { summon = SummonInfo(p), cub = Cub(p) };
		mHandlers["action.c1"] = (q, p) => {
			int tNum = q["c"] == "1" ? 10 : 1, tCost = tNum == 10 ? 9 : 1;
			if(q["a"] == "11") {
				if(p.summonFreeAt > DateTime.UtcNow) return new { er = "the free summon is not ready" };
				p.summonFreeAt = DateTime.UtcNow.AddSeconds(FREE_SECONDS);
				tNum = 1;
			} else if(q["a"] == "1") {
				if(!Spend(p, tCost * SUMMON_GEM)) return new { er = "not enough gems" };
			} else if(q["a"] == "2") {
				if(p.frd < tCost * SUMMON_FRD) return new { er = "not enough friend points" };
				p.frd -= tCost * SUMMON_FRD;
			} else return new { er = "-1" };
			object tGot = SummonUnits(p, tNum);
			p.hallSummons += tNum;
			return new { summon = SummonInfo(p), receive = tGot, cub = Cub(p), guidearea2 = GuideArea(p, 2) };
		};
		mHandlers["rankgacha"] = (q, p) => new { rankgacha = GachaInfo(1, p), cub = Cub(p) };
		mHandlers["fevergacha"] = (q, p) => new { fevergacha = GachaInfo(2, p), cub = Cub(p) };
		mHandlers["stagegacha"] = (q, p) => new { stagegacha = GachaInfo(3, p), cub = Cub(p) };
		mHandlers["plusgacha"] = (q, p) => new { plusgacha = GachaInfo(4, p), cub = Cub(p) };
		for(int tId = 1; tId <= 4; tId++) {
			int tGacha = tId;
			mHandlers["action.u" + tId] = (q, p) => GachaSummon(tGacha, q, p);
		}
		mHandlers["pub"] = (q, p) => new { pub = PubInfo(p), cub = Cub(p) };
		mHandlers["action.h2"] = (q, p) => {
			if(p.pubFreeDay < DateTime.UtcNow.Date) p.pubFreeDay = DateTime.UtcNow.Date;
			else if(!Spend(p, PUB_GEM)) return new { er = "not enough gems" };
			// one of config_pub's awards as the game shows them: ids 1-5 gold, 6-8 stamina, 9-11 gems, 12 and 14 potions
			// 20001 and 20002, 13 arena points, 15 a rune, 16 a companion
			string[] tAward = mRes.Column("DB", "SELECT id||','||cntStr FROM config_pub WHERE id > 0").OrderBy(_r => mSummonRandom.Next()).First().Split(',');
			int tAmount;
			int.TryParse(tAward[1], out tAmount);
			p.pubLast = int.Parse(tAward[0]);
			object tReceive = null;
			if(p.pubLast <= 5) p.gold += tAmount;
			else if(p.pubLast <= 8) p.stamina += tAmount;
			else if(p.pubLast <= 11) p.gem += tAmount;
			else if(p.pubLast == 12 || p.pubLast == 14) Give(p, (p.pubLast == 12 ? 20001 : 20002) + "," + tAmount);
			else if(p.pubLast == 13) p.pvpPoint += tAmount;
			else if(p.pubLast == 15) tReceive = new { rune = new[] { RuneJson(NewRune(p)) } };
			else if(p.pubLast == 16) tReceive = SummonUnits(p, 1);
			return new { pub = PubInfo(p), receive = tReceive, cub = Cub(p) };
		};
	}

	const int RARE_STAR = 4;

	// _n companions picked plainly from config_base, added to the player's units; a rare one (RARE_STAR or more) is news
	object SummonUnits(Player _p, int _n) {
		List<int> tPool = SummonPool();
		List<int> tKinds = Enumerable.Range(0, _n).Select(_i => tPool[mSummonRandom.Next(tPool.Count)]).ToList();
		foreach(int tKind in tKinds.Where(_k => int.Parse(Base(_k)[0]) >= RARE_STAR))
			mNews.Add(_p.name + " summoned " + Row("SELECT kindId||'|'||name FROM config_base WHERE kindId > 0", tKind)[0] + "!");
		return new { pet = tKinds.Select(_k => AddUnit(_p, _k)).ToList() };
	}

	List<int> SummonPool() {
		return mRes.Column("DB_Unit", "SELECT kindId FROM config_base WHERE wakeFromId = 0 AND sell > 0 ORDER BY kindId").Select(int.Parse).ToList();
	}

	object SummonInfo(Player _p) {
		return new {
			timejesu = Math.Max(0, (int)(_p.summonFreeAt - DateTime.UtcNow).TotalSeconds), lvjesu = "3,5", numjesu = 0, ngold = 0,
			costgold = SUMMON_GEM, lvgold = "3,4", numgold = 0, numfrd = 0, costfrd = SUMMON_FRD, lvfrd = "3,4",
			book = new object[0], scroll = new object[0], gacha = Enumerable.Range(1, 4).Select(i => new { name = "", type = i }).ToArray(),
		};
	}

	object PubInfo(Player _p) {
		DateTime tNow = DateTime.UtcNow;
		return new { cd = (int)(tNow.Date.AddDays(1) - tNow).TotalSeconds, g = PUB_GEM, i = _p.pubLast, num = _p.pubFreeDay < tNow.Date ? 1 : 0 };
	}

	// An activity gacha (1 ranked, 2 fever, 3 step-up, 4 treasure) as its window reads it; each runs for a week begun yesterday.
	Dictionary<string, object> GachaInfo(int _id, Player _p) {
		int tNow = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), tStart = tNow - 86400;
		Dictionary<string, object> tGacha = new Dictionary<string, object> { { "gachaid", _id }, { "start", tStart }, { "end", tStart + 7 * 86400 }, { "etime", tStart + 7 * 86400 - tNow } };
		object tPets = SummonPool().Take(4).Select(_k => new { cid = _k }).ToList();
		if(_id <= 2) {
			tGacha["cts"] = tPets;
			tGacha["userpt"] = _id == 1 ? _p.rankPt : _p.feverPt;
			tGacha["clear"] = 100;
			tGacha["rts"] = PT_AWARDS.Select(_a => new { type = 0, iid = _a[0], num = _a[1], pt = _a[2] }).ToList();
		} else if(_id == 3) {
			tGacha["cts"] = tPets;
			tGacha["userstage"] = Math.Min(_p.stepDone, STEPS.Length - 1);
			tGacha["istake"] = _p.stepDone < STEPS.Length ? 1 : 0;
			tGacha["sts"] = STEPS.Select((_s, i) => new { seq = i + 1, count = _s[0], oldprice = _s[1], realprice = _s[2], times = i + 1,
				rts = new[] { new { type = 0, iid = PT_AWARDS[i][0], num = PT_AWARDS[i][1] } } }).ToList();
		} else {
			_p.plusRest = _p.plusRest ?? PLUS_PRIZES.Select(_a => _a[2]).ToArray();
			tGacha["once"] = 1;
			tGacha["ten"] = 10;
			tGacha["rts"] = PLUS_PRIZES.Select((_a, i) => new { seq = i + 1, type = 0, iid = _a[0], num = _a[1], count = _a[2], rest = _p.plusRest[i] }).ToList();
		}
		return tGacha;
	}

	// u1-u4: a=1 or 10 pulls (step-up: a = the step), c = gachaid. Points (2 a pull) reaching an award, a cleared step and
	// the treasure prizes (one a pull) add their gold or gems, listed in grlist.
	object GachaSummon(int _id, NameValueCollection _q, Player _p) {
		if(_q["c"] != _id.ToString()) return new { stat = "this event is over" };
		int tNum = _q["a"] == "10" ? 10 : 1, tCost = tNum == 10 ? GACHA_TEN : GACHA_ONE;
		if(_id == 3) {
			if(_p.stepDone >= STEPS.Length || _q["a"] != (_p.stepDone + 1).ToString()) return new { stat = "this step is not open" };
			tNum = STEPS[_p.stepDone][0];
			tCost = STEPS[_p.stepDone][2];
		}
		if(!Spend(_p, tCost)) return new { stat = "not enough gems" };
		List<int[]> tAwards = new List<int[]>();
		if(_id <= 2) {
			int tOld = _id == 1 ? _p.rankPt : _p.feverPt, tPt = tOld + 2 * tNum;
			if(_id == 1) _p.rankPt = tPt; else _p.feverPt = tPt;
			tAwards.AddRange(PT_AWARDS.Where(_a => tOld < _a[2] && tPt >= _a[2]));
		} else if(_id == 3) {
			tAwards.Add(PT_AWARDS[_p.stepDone++]);
		} else {
			_p.plusRest = _p.plusRest ?? PLUS_PRIZES.Select(_a => _a[2]).ToArray();
			for(int n = 0; n < tNum; n++) {
				int[] tLeft = Enumerable.Range(0, PLUS_PRIZES.Length).Where(i => PLUS_PRIZES[i][2] == 0 || _p.plusRest[i] > 0).ToArray();
				int tPick = tLeft[mSummonRandom.Next(tLeft.Length)];
				if(PLUS_PRIZES[tPick][2] > 0) _p.plusRest[tPick]--;
				tAwards.Add(PLUS_PRIZES[tPick]);
			}
		}
		int tGold = tAwards.Where(_a => _a[0] == 1002).Sum(_a => _a[1]), tGem = tAwards.Where(_a => _a[0] == 1003).Sum(_a => _a[1]);
		_p.gold += tGold;
		_p.gem += tGem;
		Dictionary<string, object> tReply = new Dictionary<string, object> { { "receive", SummonUnits(_p, tNum) }, { "cub", Cub(_p) } };
		tReply[new[] { "", "rankgacha", "fevergacha", "stagegacha", "plusgacha" }[_id]] = GachaInfo(_id, _p);
		if(tAwards.Count > 0) tReply["grlist"] = new { s = tGold > 0 ? tGold.ToString() : "", g = tGem > 0 ? tGem.ToString() : "" };
		return tReply;
	}
}
