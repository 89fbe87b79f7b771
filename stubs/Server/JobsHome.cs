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
	}

	// one crystal an hour, one gold every 15 s (240 an hour), as the game's timers and info panels count them
	const int POOL_SECONDS = 3600, MINE_SECONDS = 15;

	void AddHome() {
		mHomeParts.Add((home, p) => {
			home["build"] = new { ts = Enumerable.Range(1, 11).Select(i => new { id = i, lv = 1 }).ToArray() };
			home["csb"] = Csb(p);
		});
		// collect (nothing before the next piece is made: then the making goes on)
		mHandlers["action.b1"] = (q, p) => { int tMade = Made(p.poolFrom, 5, POOL_SECONDS); p.gem += tMade; if(tMade > 0) p.poolFrom = DateTime.UtcNow; return new { rs = "1", cub = Cub(p), csb = Csb(p) }; };
		mHandlers["action.b2"] = (q, p) => { int tMade = Made(p.mineFrom, 8, MINE_SECONDS); p.gold += tMade; if(tMade > 0) p.mineFrom = DateTime.UtcNow; return new { rs = "1", cub = Cub(p), csb = Csb(p) }; };
		// level-up popup at levels 10/20/30 (and summons): whether to ask for a store review, until the player went (v1)
		mHandlers["action.v2"] = (q, p) => new { yn = p.reviewed ? 0 : 1, cub = Cub(p) };
		mHandlers["action.v1"] = (q, p) => { p.reviewed = true; return new { rs = "1" }; };
		// task guide: next chapter (h5), rune/summon task box opened (h8: no further task, 10000), guide step done (no steps on this server)
		mHandlers["action.h5"] = (q, p) => new { rs = "1", cub = Cub(p) };
		mHandlers["action.h8"] = (q, p) => new Dictionary<string, object> { { q["a"] == "2" ? "guidearea2" : "guidearea1", "10000,0" }, { "cub", Cub(p) } };
		mHandlers["guide"] = (q, p) => new { guide = new { guides = "" } };
	}

	// Ready amount of building _id (config_build_lv level 1: "seconds,capacity") made since _from.
	int Made(DateTime _from, int _id, int _seconds) {
		int tCap = mRes.Column("DB", "SELECT id||','||value FROM config_build_lv WHERE lv = 1").Select(_r => _r.Split(',')).Where(_r => _r[0] == _id.ToString()).Select(_r => int.Parse(_r[2])).First();
		return Math.Min(tCap, (int)((DateTime.UtcNow - _from).TotalSeconds / _seconds));
	}

	// The amounts ready and the seconds to the next piece. Nothing refreshes csb before the home menu's timers
	// (UHomeMenu PoolTime/GemTime) read it again when those seconds are up, so with nothing ready the amount is the piece
	// they wait for.
	object Csb(Player _p) {
		double tPool = (DateTime.UtcNow - _p.poolFrom).TotalSeconds, tMine = (DateTime.UtcNow - _p.mineFrom).TotalSeconds;
		return new { g = Math.Max(1, Made(_p.poolFrom, 5, POOL_SECONDS)), gt = POOL_SECONDS - tPool % POOL_SECONDS, s = Math.Max(1, Made(_p.mineFrom, 8, MINE_SECONDS)), st = MINE_SECONDS - tMine % MINE_SECONDS };
	}
}
