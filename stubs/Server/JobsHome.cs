// Stand-in for the game server's part for the home town, its buildings and screens: the handlers of these requests.
// Also for other areas: Player.tips (tipNN -> "flag,count") replaces those entries of the cub's tips.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		// crystals (pool) and gold (mine) are made from these times on; a new player finds 5 crystals and 600 gold ready
		public DateTime poolFrom = DateTime.UtcNow.AddSeconds(-5 * POOL_SECONDS), mineFrom = DateTime.UtcNow.AddSeconds(-600 * MINE_SECONDS);
		// shown in the HUD's right column: fortune cat, first charge, server award, online award
		public Dictionary<string, string> tips = new Dictionary<string, string> { { "tip07", "1,0" }, { "tip12", "1,0" }, { "tip18", "1,0" }, { "tip19", "1,0" } };
		public bool reviewed;
		public HashSet<int> guidesOpened = new HashSet<int>();	// rune (1) and summon (2) task boxes opened (h8)
		// the new-player guide's steps not done yet, "id,condition;..." as the home and guide replies send them
		public string guides;
	}

	// A new player's guide (set by the server's start): the steps of Cf.GuideStep's first range, from Step_one (1) on, that
	// the game's flow starts and ends (15, 16 and 19-24 have no start or no end in it, and would keep a guide on for good);
	// "" starts new players past it.
	public string NewGuides = GUIDES;
	public const string GUIDES = "1,0;2,0;3,0;4,0;5,0;6,0;7,0;8,0;9,0;10,0;11,0;12,0;13,0;14,0;17,0;18,0";

	// one crystal an hour, one gold every 15 s (240 an hour), as the game's timers and info panels count them
	const int POOL_SECONDS = 3600, MINE_SECONDS = 15;
	const string GUIDE_TASK_AWARD = "1003,20";

	void AddHome() {
		mHomeParts.Add((home, p) => {
			if(p.guides == null) p.guides = NewGuides;
			home["guide"] = new { guides = p.guides };
			home["build"] = new { ts = Enumerable.Range(1, 11).Select(i => new { id = i, lv = 1 }).ToArray() };
			home["csb"] = Csb(p);
			home["guidearea1"] = GuideArea(p, 1);
			home["guidearea2"] = GuideArea(p, 2);
		});
		// collect (nothing before the next piece is made: then the making goes on)
		mHandlers["action.b1"] = (q, p) => { int tMade = Made(p.poolFrom, 5, POOL_SECONDS); p.gem += tMade; if(tMade > 0) p.poolFrom = DateTime.UtcNow; return new { rs = "1", cub = Cub(p), csb = Csb(p) }; };
		mHandlers["action.b2"] = (q, p) => { int tMade = Made(p.mineFrom, 8, MINE_SECONDS); p.gold += tMade; if(tMade > 0) p.mineFrom = DateTime.UtcNow; return new { rs = "1", cub = Cub(p), csb = Csb(p) }; };
		// level-up popup at levels 10/20/30 (and summons): whether to ask for a store review, until the player went (v1)
		mHandlers["action.v2"] = (q, p) => new { yn = p.reviewed ? 0 : 1, cub = Cub(p) };
		mHandlers["action.v1"] = (q, p) => { p.reviewed = true; return new { rs = "1" }; };
		// task guide: on to the next of the game's 8 chapters once the guide's chapter is cleared (h5); a done rune (a=1) or
		// summon (a=2) task box c opened for its award (h8); guide step a done (it leaves the player's list)
		mHandlers["action.h5"] = (q, p) => {
			if(GuideCheckpoint(p) >= 7 && p.guideMap < 8) p.guideMap++;
			return new { rs = "1", map = MapJson(p), cub = Cub(p) };
		};
		mHandlers["action.h8"] = (q, p) => {
			if(q["a"] != q["c"] || !(q["a"] == "1" || q["a"] == "2") || GuideArea(p, Int(q["a"])) != q["a"] + ",1") return new { stat = "task not complete" };
			p.guidesOpened.Add(Int(q["a"]));
			return new { guidearea1 = GuideArea(p, 1), guidearea2 = GuideArea(p, 2), receive = Award(p, GUIDE_TASK_AWARD), cub = Cub(p) };
		};
		mHandlers["guide"] = (q, p) => {
			p.guides = string.Join(";", p.guides.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(_g => _g.Split(',')[0] != q["a"]));
			return new { guide = new { guides = p.guides } };
		};
	}

	// The rune (1) and summon (2) task boxes (config_task_guide ids): "id,0" to do, "id,1" done, 10000 + id once opened.
	string GuideArea(Player _p, int _id) {
		if(_p.guidesOpened.Contains(_id)) return (10000 + _id) + ",0";
		return _id + "," + ((_id == 1 ? Units(_p).Any(_u => _u.runes.Count > 0) : _p.hallSummons > 0) ? 1 : 0);
	}

	// Ready amount of building _id (config_build_lv level 1: "seconds,capacity") made since _from.
	int Made(DateTime _from, int _id, int _seconds) {
		int tCap = mRes.Column("DB", "SELECT id||','||value FROM config_build_lv WHERE lv = 1").Select(_r => _r.Split(',')).Where(_r => _r[0] == _id.ToString()).Select(_r => int.Parse(_r[2])).First();
		return Math.Min(tCap, (int)((DateTime.UtcNow - _from).TotalSeconds / _seconds));
	}

	// The amounts ready and the seconds to the next piece (the home menu's timers count each piece on from there).
	object Csb(Player _p) {
		double tPool = (DateTime.UtcNow - _p.poolFrom).TotalSeconds, tMine = (DateTime.UtcNow - _p.mineFrom).TotalSeconds;
		return new { g = Made(_p.poolFrom, 5, POOL_SECONDS), gt = POOL_SECONDS - tPool % POOL_SECONDS, s = Made(_p.mineFrom, 8, MINE_SECONDS), st = MINE_SECONDS - tMine % MINE_SECONDS };
	}
}
