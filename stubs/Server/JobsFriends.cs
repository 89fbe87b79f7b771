// Stand-in for the game server's part for friends, guild and guild war: the other players (a fixed small set built
// from the playable unit kinds of config_base), the player's friend lists, and the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		// ids of other players: friends, requests they sent, requests sent to them; friends already given a gift
		public List<string> friends, invites, sent;
		public HashSet<string> gifted = new HashSet<string>();
		public int frd;
		// guild: id (0 none), role (1 member, 2 vice leader, 3 leader), guild applied to, guild shop coins
		public int guildId, guildRole, applied, guildCoins = 100;
	}

	// A guild: members' ids (other players or the player's sguid) with their roles, applicants' ids.
	public class Guild {
		public int gi, glvl = 1, gscore;
		public string gn, gd, gnotice = "";
		public Dictionary<string, int> roles = new Dictionary<string, int>();
		public List<string> applicants = new List<string>();
	}

	const int GUILD_MAX = 30, GUILD_GOLD = 300000, GUILD_LEVEL = 10;
	List<Guild> mGuilds;
	public Player PlayerNamed(string _name) { return mPlayers.Values.FirstOrDefault(_p => _p.name == _name); }

	// Another player: name, level, head (a unit kind) and defense team (unit kinds).
	public class Other {
		public string id, name, defence;
		public int lv, headid;
	}

	const int MAX_FRIENDS = 30, GIFT_POINTS = 10;
	List<Other> mOthers;

	List<Other> Others() {
		if(mOthers == null) {
			string[] tKinds = mRes.Column("DB_Unit", "SELECT kindId||'|'||name FROM config_base WHERE wakeFromId = 0 AND sell > 0 ORDER BY kindId").ToArray();
			mOthers = Enumerable.Range(0, 6).Select(i => {
				string[] tKind = tKinds[i % tKinds.Length].Split('|');
				return new Other { id = (900001 + i).ToString(), name = tKind[1] + "Fan" + (i + 1), lv = 5 + 3 * i, headid = int.Parse(tKind[0]),
					defence = string.Join(",", Enumerable.Range(i, 3).Select(j => tKinds[j % tKinds.Length].Split('|')[0]).ToArray()) };
			}).ToList();
		}
		return mOthers;
	}

	Other OtherById(string _id) { return Others().FirstOrDefault(_o => _o.id == _id); }

	// A new player starts with two friends and two requests from other players.
	void Friends(Player _p) {
		if(_p.friends != null) return;
		_p.friends = Others().Take(2).Select(_o => _o.id).ToList();
		_p.invites = Others().Skip(2).Take(2).Select(_o => _o.id).ToList();
		_p.sent = new List<string>();
	}

	// RDFriend.Ts of each id; flag 1 where a gift can still be given
	object Ts(Player _p, IEnumerable<string> _ids) {
		return _ids.Select(OtherById).Select(_o => new { id = _o.id, name = _o.name, lv = _o.lv, headid = _o.headid, ltime = "1h", point = _o.lv * 100, flag = _p.gifted.Contains(_o.id) ? 0 : 1 }).ToList();
	}

	object FriendList(Player _p) { Friends(_p); return new { maxfri = MAX_FRIENDS, ts = Ts(_p, _p.friends) }; }
	object FriendInvite(Player _p) { Friends(_p); return new { invi = _p.invites.Count, ts = Ts(_p, _p.invites) }; }
	object FriendAdd(Player _p) {
		Friends(_p);
		return new { ts = Ts(_p, _p.sent), fs = Ts(_p, Others().Select(_o => _o.id).Where(_i => !_p.friends.Contains(_i) && !_p.invites.Contains(_i) && !_p.sent.Contains(_i))) };
	}

	// three guilds of other players: a leader and a member each
	List<Guild> Guilds() {
		if(mGuilds == null)
			mGuilds = Enumerable.Range(0, 3).Select(i => new Guild { gi = i + 1, gn = "Guild" + (i + 1), gd = "Guild " + (i + 1) + " welcomes everyone.", gscore = 100 * (3 - i),
				roles = new Dictionary<string, int> { { Others()[i].id, 3 }, { Others()[i + 3].id, 1 } } }).ToList();
		return mGuilds;
	}

	Guild GuildOf(Player _p) { return Guilds().FirstOrDefault(_g => _g.gi == _p.guildId); }

	// name, level, head of a member id
	object[] Member(string _id) {
		Player tPlayer = mPlayers.Values.FirstOrDefault(_x => _x.sguid == _id);
		if(tPlayer != null) return new object[] { tPlayer.name, tPlayer.lvl, ((Dictionary<string, object>)Cub(tPlayer))["img"] };
		Other tOther = OtherById(_id);
		return new object[] { tOther.name, tOther.lv, tOther.headid };
	}

	object GuildJson(Guild _g) {
		string tLeader = _g.roles.First(_r => _r.Value == 3).Key;
		return new { gi = _g.gi, gn = _g.gn, gd = _g.gd, gnotice = _g.gnotice, hc = _g.roles.Count, tc = GUILD_MAX, pn = Member(tLeader)[0], plv = Member(tLeader)[1], gscore = _g.gscore, glvl = _g.glvl,
			ts = _g.roles.Select((_r, i) => new { u = _r.Key, n = Member(_r.Key)[0], i = Member(_r.Key)[2], l = Member(_r.Key)[1], m = _r.Value, s = 1, score = 0, rank = i + 1, d = "" }).ToList() };
	}

	object Search(Player _p) {
		Func<Guild, object> tTs = _g => { string tL = _g.roles.First(_r => _r.Value == 3).Key; return new { gi = _g.gi, gn = _g.gn, gd = _g.gd, hc = _g.roles.Count, tc = GUILD_MAX, pn = Member(tL)[0], plv = Member(tL)[1] }; };
		return new { ts = Guilds().Where(_g => _g.gi != _p.applied && _g.gi != _p.guildId).Select(tTs).ToList(), ns = Guilds().Where(_g => _g.gi == _p.applied).Select(tTs).ToList() };
	}

	object Ctb(Player _p) { return new { guildid = _p.guildId == 0 ? "" : _p.guildId.ToString(), guildlvl = _p.guildRole }; }

	// the guild shop: items of config_item for guild coins (f)
	object GuildShop(Player _p) {
		return new { f = _p.guildCoins, gs = new object[0], ts = mRes.Column("DB", "SELECT id FROM config_item WHERE id BETWEEN 10000 AND 89999 ORDER BY id LIMIT 4").Select(int.Parse)
			.Select((_id, i) => new { id = i + 1, kind = 1, iid = _id, num = 1, price = 50 * (i + 1), buymax = 99, leftcnt = 99, cdday = 0, btime = 0, lvl = 1 }).ToList() };
	}

	object Apply(Guild _g) {
		return new { num = _g.applicants.Count, ts = _g.applicants.Select(_id => new { u = _id, n = Member(_id)[0], i = Member(_id)[2], l = Member(_id)[1], m = 0, s = 1, score = 0, rank = 0, d = "" }).ToList() };
	}

	void AddFriends() {
		GameRecords.Current = this;
		mCubParts.Add((cub, p) => { cub["frd"] = p.frd; cub["guildid"] = p.guildId == 0 ? "" : p.guildId.ToString(); cub["guildlvl"] = p.guildRole; });
		AddGuild();
		mHandlers["friendlist"] = (q, p) => new { friendlist = FriendList(p), cub = Cub(p) };
		mHandlers["friendinvite"] = (q, p) => new { friendinvite = FriendInvite(p), cub = Cub(p) };
		mHandlers["friendadd"] = (q, p) => new { friendadd = FriendAdd(p), cub = Cub(p) };
		// l1 ask another player to be friends
		mHandlers["action.l1"] = (q, p) => {
			Friends(p);
			string tId = q["fid"];
			if(OtherById(tId) == null) return new { rs = "0", stat = "No such player.", friendadd = FriendAdd(p) };
			if(p.friends.Contains(tId) || p.sent.Contains(tId)) return new { rs = "0", stat = "Already asked.", friendadd = FriendAdd(p) };
			if(p.friends.Count >= MAX_FRIENDS) return new { rs = "0", stat = "Friend list full.", friendadd = FriendAdd(p) };
			p.sent.Add(tId);
			return new { rs = "1", stat = "Request sent.", friendadd = FriendAdd(p) };
		};
		// l2 accept a request, l3 refuse requests (ids comma-joined)
		mHandlers["action.l2"] = (q, p) => {
			Friends(p);
			string tId = q["fid"];
			if(!p.invites.Contains(tId)) return new { rs = "0", stat = "No such request.", friendinvite = FriendInvite(p), cub = Cub(p) };
			if(p.friends.Count >= MAX_FRIENDS) return new { rs = "0", stat = "Friend list full.", friendinvite = FriendInvite(p), cub = Cub(p) };
			p.invites.Remove(tId);
			p.friends.Add(tId);
			return new { rs = "1", stat = "Friend added.", friendinvite = FriendInvite(p), cub = Cub(p) };
		};
		mHandlers["action.l3"] = (q, p) => {
			Friends(p);
			p.invites.RemoveAll((q["b"] ?? "").Split(',').Contains);
			return new { rs = "1", friendinvite = FriendInvite(p), cub = Cub(p) };
		};
		// l4 remove a friend, l5 take back a request
		mHandlers["action.l4"] = (q, p) => { Friends(p); p.friends.Remove(q["fid"]); return new { rs = "1", friendlist = FriendList(p), cub = Cub(p) }; };
		mHandlers["action.l5"] = (q, p) => { Friends(p); p.sent.Remove(q["fid"]); return new { rs = "1", friendadd = FriendAdd(p) }; };
		// l6 give a friend a gift: friend points for the giver, once per friend
		mHandlers["action.l6"] = (q, p) => {
			Friends(p);
			string tId = q["fid"];
			if(!p.friends.Contains(tId) || p.gifted.Contains(tId)) return new { rs = "0", stat = "Gift already given.", friendlist = FriendList(p), cub = Cub(p) };
			p.gifted.Add(tId);
			p.frd += GIFT_POINTS;
			return new { rs = "1", stat = "Friend points +" + GIFT_POINTS, friendlist = FriendList(p), cub = Cub(p) };
		};
		// l7 find a player by name: rs = the id, empty if none
		mHandlers["action.l7"] = (q, p) => {
			Other tOther = Others().FirstOrDefault(_o => string.Equals(_o.name, (q["b"] ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
			return new { rs = tOther == null ? "" : tOther.id };
		};
		// another player's defense team
		mHandlers["fdefence"] = (q, p) => {
			Other tOther = OtherById(q["fid"]);
			return tOther == null ? (object)new { stat = "No such player." } : new { fdefence = new { defence = tOther.defence } };
		};
	}

	void AddGuild() {
		mHandlers["ctb"] = (q, p) => new { ctb = Ctb(p), cub = Cub(p) };
		// without a guild: the guilds (ts) and the one applied to (ns); find one by name; apply; take back
		mHandlers["searchguild"] = (q, p) => new { searchguild = Search(p) };
		mHandlers["action.m2"] = (q, p) => {
			Guild tGuild = Guilds().FirstOrDefault(_g => _g.gn == q["b"]);
			return tGuild == null ? (object)new { stat = "No such guild." } : new { glist = GuildJson(tGuild) };
		};
		mHandlers["action.m4"] = (q, p) => {
			Guild tGuild = Guilds().FirstOrDefault(_g => _g.gi.ToString() == q["a"]);
			if(tGuild == null || p.guildId != 0) return new { stat = p.guildId != 0 ? "Already in a guild." : "No such guild.", searchguild = Search(p) };
			Guild tOld = Guilds().FirstOrDefault(_g => _g.gi == p.applied);
			if(tOld != null) tOld.applicants.Remove(p.sguid);
			p.applied = tGuild.gi;
			tGuild.applicants.Add(p.sguid);
			return new { stat = "Application sent.", searchguild = Search(p) };
		};
		mHandlers["action.m5"] = (q, p) => {
			Guild tOld = Guilds().FirstOrDefault(_g => _g.gi == p.applied);
			if(tOld != null) tOld.applicants.Remove(p.sguid);
			p.applied = 0;
			return new { searchguild = Search(p) };
		};
		// create: the name is free (m15 checks it), gold and level enough; the player leads it, two other players ask to join
		mHandlers["action.m15"] = (q, p) => Guilds().Any(_g => _g.gn == q["b"]) ? (object)new { rs = "0", stat = "The name is taken." } : new { rs = "1" };
		mHandlers["action.m1"] = (q, p) => {
			string tName = (q["b"] ?? "").Trim();
			string tStat = p.guildId != 0 ? "Already in a guild." : tName == "" || Guilds().Any(_g => _g.gn == tName) ? "The name is taken."
				: p.gold < GUILD_GOLD ? "Not enough gold." : p.lvl < GUILD_LEVEL ? "Level too low." : null;
			if(tStat != null) return new { stat = tStat, cub = Cub(p) };
			p.gold -= GUILD_GOLD;
			Guild tGuild = new Guild { gi = Guilds().Max(_g => _g.gi) + 1, gn = tName, gd = q["d"] ?? "", roles = new Dictionary<string, int> { { p.sguid, 3 } },
				applicants = Others().Skip(4).Select(_o => _o.id).ToList() };
			Guilds().Add(tGuild);
			mHandlers["action.m5"](q, p);
			p.guildId = tGuild.gi;
			p.guildRole = 3;
			return new { guild = GuildJson(tGuild), cub = Cub(p) };
		};
		mHandlers["guildshop"] = (q, p) => new { guildshop = GuildShop(p) };
		mHandlers["action.m13"] = (q, p) => {
			int tIdx;
			int.TryParse(q["a"], out tIdx);
			int tPrice = 50 * tIdx;
			if(tIdx < 1 || tIdx > 4) return new { stat = "No such item.", guildshop = GuildShop(p) };
			if(p.guildCoins < tPrice) return new { stat = "Not enough guild coins.", guildshop = GuildShop(p) };
			p.guildCoins -= tPrice;
			return new { stat = "Bought.", guildshop = GuildShop(p) };
		};
		// in a guild: information, members, applications
		mHandlers["guild"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { guild = GuildJson(GuildOf(p)) };
		mHandlers["guserslist"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { guserslist = GuildJson(GuildOf(p)), ctb = Ctb(p), cub = Cub(p) };
		mHandlers["gapply"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { gapply = Apply(GuildOf(p)) };
		// m3 the leader sets the introduction (b) or the notice (d)
		mHandlers["action.m3"] = (q, p) => {
			Guild tGuild = GuildOf(p);
			if(tGuild == null || p.guildRole != 3) return new { stat = "Only the leader can do that." };
			if(!string.IsNullOrEmpty(q["b"])) tGuild.gd = q["b"];
			if(!string.IsNullOrEmpty(q["d"])) tGuild.gnotice = q["d"];
			return new { guild = GuildJson(tGuild) };
		};
		// members: m6 accept / m7 refuse an applicant, m8 expel, m10 vice leaders (b, d), m11 hand the lead to a member (by name); m14 refuse all
		Func<NameValueCollection, Player, Func<Guild, string>, object> tMembers = (q, p, _act) => {
			Guild tGuild = GuildOf(p);
			string tStat = tGuild == null || p.guildRole < 2 ? "Only the leaders can do that." : _act(tGuild);
			return tGuild == null ? (object)new { stat = tStat } : new { stat = tStat, guserslist = GuildJson(tGuild), ctb = Ctb(p), cub = Cub(p) };
		};
		mHandlers["action.m6"] = (q, p) => tMembers(q, p, g => {
			if(!g.applicants.Remove(q["fid"])) return "No such application.";
			if(g.roles.Count >= GUILD_MAX) return "The guild is full.";
			g.roles[q["fid"]] = 1;
			return null;
		});
		mHandlers["action.m7"] = (q, p) => tMembers(q, p, g => g.applicants.Remove(q["fid"]) ? null : "No such application.");
		mHandlers["action.m8"] = (q, p) => tMembers(q, p, g => {
			int tRole;
			if(!g.roles.TryGetValue(q["fid"], out tRole)) return "No such member.";
			if(tRole >= p.guildRole) return "Not allowed.";
			g.roles.Remove(q["fid"]);
			return null;
		});
		mHandlers["action.m10"] = (q, p) => tMembers(q, p, g => {
			if(p.guildRole != 3) return "Only the leader can do that.";
			foreach(string tId in g.roles.Keys.ToList()) if(g.roles[tId] == 2) g.roles[tId] = 1;
			foreach(string tId in new[] { q["b"], q["d"] }) if(tId != null && g.roles.ContainsKey(tId) && g.roles[tId] == 1) g.roles[tId] = 2;
			return null;
		});
		mHandlers["action.m11"] = (q, p) => tMembers(q, p, g => {
			string tId = g.roles.Keys.FirstOrDefault(_id => _id != p.sguid && (string)Member(_id)[0] == q["b"]);
			if(p.guildRole != 3 || tId == null) return p.guildRole != 3 ? "Only the leader can do that." : "No such member.";
			g.roles[tId] = 3;
			g.roles[p.sguid] = p.guildRole = 1;
			return null;
		});
		mHandlers["action.m14"] = (q, p) => {
			Guild tGuild = GuildOf(p);
			if(tGuild == null || p.guildRole < 2) return new { stat = "Only the leaders can do that." };
			tGuild.applicants.Clear();
			return new { gapply = Apply(tGuild) };
		};
		// m9 leave (the lead passes to another member), m12 the leader disbands the guild
		mHandlers["action.m9"] = (q, p) => {
			Guild tGuild = GuildOf(p);
			if(tGuild == null) return new { stat = "Not in a guild.", cub = Cub(p) };
			tGuild.roles.Remove(p.sguid);
			if(tGuild.roles.Count == 0) Guilds().Remove(tGuild);
			else if(!tGuild.roles.ContainsValue(3)) tGuild.roles[tGuild.roles.Keys.First()] = 3;
			p.guildId = p.guildRole = 0;
			return new { rs = "1", cub = Cub(p) };
		};
		mHandlers["action.m12"] = (q, p) => {
			Guild tGuild = GuildOf(p);
			if(tGuild == null || p.guildRole != 3) return new { rs = "0", stat = "Only the leader can do that.", cub = Cub(p) };
			Guilds().Remove(tGuild);
			p.guildId = p.guildRole = 0;
			return new { rs = "1", cub = Cub(p) };
		};
	}
}

// The server of the latest start: tests reach a player's record through it (the name Game is a namespace there).
public static class GameRecords {
	public static Game Current;
}
