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
		public Dictionary<int, int> guildBought = new Dictionary<int, int>();	// guild shop: bought today by item
		public DateTime guildShopDay;
		// own guild-war defense: six slots of unit ids, -1 empty
		public int[] warDef = { -1, -1, -1, -1, -1, -1 };
		// guild war attacks left (s4 takes one) and the towers beaten (s5 with both rounds won); the guild's towers beaten
		// are those of its members
		public int warAttacks = WAR_ATTACKS;
		public List<string> warBeaten = new List<string>();
	}

	// A guild: members' ids (other players or players' sguid) with their roles, applicants' ids; its war: 0 sign-up open,
	// 1 signed up (members in warMembers), 2 fighting the other guild's towers.
	public class Guild {
		public int gi, glvl = 1, gscore, warState;
		public string gn, gd, gnotice = "";
		public Dictionary<string, int> roles = new Dictionary<string, int>();
		public List<string> applicants = new List<string>(), warMembers = new List<string>();
	}

	// A fight of the guild war (s5): attacker and defender, their guilds, the attack's result (1 won, 0 lost, -1 one round
	// each), the attacker's score and the time.
	public class WarFight {
		public string dek, def, time;
		public int dekGuild, defGuild, res, score;
		// the result as the defender sees it
		public int DefRes { get { return res == -1 ? -1 : 1 - res; } }
	}
	readonly List<WarFight> mWarFights = new List<WarFight>();

	// s of a member: the window draws the PvP title of config_pvp_weekly_award id 15 - s (data has id 1)
	const int TITLE = 14;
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

	// the record of this server's player _id, its friend lists made; null for another player of the stand-in
	Player Friend(string _id) {
		Player tPlayer = mPlayers.Values.FirstOrDefault(_x => _x.sguid != null && _x.sguid == _id);
		if(tPlayer != null) Friends(tPlayer);
		return tPlayer;
	}

	// ids of those _p may ask to be friends: the other players of the stand-in and this server's other players
	List<string> Findable(Player _p) { return Others().Select(_o => _o.id).Concat(mPlayers.Values.Where(_x => _x.sguid != null && _x != _p).Select(_x => _x.sguid)).ToList(); }

	// A new player starts with two friends and two requests from other players.
	void Friends(Player _p) {
		if(_p.friends != null) return;
		_p.friends = Others().Take(2).Select(_o => _o.id).ToList();
		_p.invites = Others().Skip(2).Take(2).Select(_o => _o.id).ToList();
		_p.sent = new List<string>();
	}

	// RDFriend.Ts of each id; flag 1 where a gift can still be given
	object Ts(Player _p, IEnumerable<string> _ids) {
		return _ids.Select(_id => { object[] tWho = Member(_id); return new { id = _id, name = tWho[0], lv = tWho[1], headid = tWho[2], ltime = "1h", point = (int)tWho[1] * 100, flag = _p.gifted.Contains(_id) ? 0 : 1 }; }).ToList();
	}

	object FriendList(Player _p) { Friends(_p); return new { maxfri = MAX_FRIENDS, ts = Ts(_p, _p.friends) }; }
	object FriendInvite(Player _p) { Friends(_p); return new { invi = _p.invites.Count, ts = Ts(_p, _p.invites) }; }
	object FriendAdd(Player _p) {
		Friends(_p);
		return new { ts = Ts(_p, _p.sent), fs = Ts(_p, Findable(_p).Where(_i => !_p.friends.Contains(_i) && !_p.invites.Contains(_i) && !_p.sent.Contains(_i))) };
	}

	// three guilds of other players: a leader and a member each
	List<Guild> Guilds() {
		if(mGuilds == null)
			mGuilds = Enumerable.Range(0, 3).Select(i => new Guild { gi = i + 1, gn = "Guild" + (i + 1), gd = "Guild " + (i + 1) + " welcomes everyone.", gscore = 100 * (3 - i),
				roles = new Dictionary<string, int> { { Others()[i].id, 3 }, { Others()[i + 3].id, 1 } } }).ToList();
		return mGuilds;
	}

	Guild GuildOf(Player _p) { return Guilds().FirstOrDefault(_g => _g.gi == _p.guildId); }

	// a player's guild, role and application as the guilds hold them: a leader may have accepted, refused, expelled or
	// promoted it
	void Membership(Player _p) {
		Guild tGuild = Guilds().FirstOrDefault(_g => _g.roles.ContainsKey(_p.sguid));
		_p.guildId = tGuild == null ? 0 : tGuild.gi;
		_p.guildRole = tGuild == null ? 0 : tGuild.roles[_p.sguid];
		if(tGuild != null || !Guilds().Any(_g => _g.gi == _p.applied && _g.applicants.Contains(_p.sguid))) _p.applied = 0;
	}

	// the leader of a guild of the other players answers an application when the applicant looks again: accepted
	void Answer(Player _p) {
		Guild tGuild = Guilds().FirstOrDefault(_g => _g.gi == _p.applied && OtherById(_g.roles.First(_r => _r.Value == 3).Key) != null);
		if(tGuild == null || tGuild.roles.Count >= GUILD_MAX || !tGuild.applicants.Remove(_p.sguid)) return;
		tGuild.roles[_p.sguid] = 1;
		Membership(_p);
	}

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
			ts = _g.roles.Select((_r, i) => new { u = _r.Key, n = Member(_r.Key)[0], i = Member(_r.Key)[2], l = Member(_r.Key)[1], m = _r.Value, s = TITLE, score = 0, rank = i + 1, d = "" }).ToList() };
	}

	object Search(Player _p) {
		Func<Guild, object> tTs = _g => { string tL = _g.roles.First(_r => _r.Value == 3).Key; return new { gi = _g.gi, gn = _g.gn, gd = _g.gd, hc = _g.roles.Count, tc = GUILD_MAX, pn = Member(tL)[0], plv = Member(tL)[1] }; };
		return new { ts = Guilds().Where(_g => _g.gi != _p.applied && _g.gi != _p.guildId).Select(tTs).ToList(), ns = Guilds().Where(_g => _g.gi == _p.applied).Select(tTs).ToList() };
	}

	object Ctb(Player _p) { return new { guildid = _p.guildId == 0 ? "" : _p.guildId.ToString(), guildlvl = _p.guildRole }; }

	// the guild shop: items of config_item for guild coins (f), each GUILD_BUY_MAX a day; btime the wait of one sold out
	const int GUILD_BUY_MAX = 5;
	List<int> GuildShopItems() { return mRes.Column("DB", "SELECT id FROM config_item WHERE id BETWEEN 10000 AND 89999 ORDER BY id LIMIT 4").Select(int.Parse).ToList(); }

	int GuildLeft(Player _p, int _idx) {
		if(_p.guildShopDay != DateTime.UtcNow.Date) { _p.guildShopDay = DateTime.UtcNow.Date; _p.guildBought.Clear(); }
		int tBought;
		_p.guildBought.TryGetValue(_idx, out tBought);
		return GUILD_BUY_MAX - tBought;
	}

	object GuildShop(Player _p) {
		int tWait = (int)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds;
		return new { f = _p.guildCoins, gs = new object[0], ts = GuildShopItems().Select((_id, i) => new { id = i + 1, kind = 1, iid = _id, num = 1, price = 50 * (i + 1), buymax = GUILD_BUY_MAX,
			leftcnt = GuildLeft(_p, i + 1), cdday = 1, btime = GuildLeft(_p, i + 1) == 0 ? tWait : 0, lvl = 1 }).ToList() };
	}

	object Apply(Guild _g) {
		return new { num = _g.applicants.Count, ts = _g.applicants.Select(_id => new { u = _id, n = Member(_id)[0], i = Member(_id)[2], l = Member(_id)[1], m = 0, s = TITLE, score = 0, rank = 0, d = "" }).ToList() };
	}

	void AddFriends() {
		GameRecords.Current = this;
		mCubParts.Add((cub, p) => { cub["frd"] = p.frd; cub["guildid"] = p.guildId.ToString(); cub["guildlvl"] = p.guildRole; });
		AddGuild();
		mHandlers["friendlist"] = (q, p) => new { friendlist = FriendList(p), cub = Cub(p) };
		mHandlers["friendinvite"] = (q, p) => new { friendinvite = FriendInvite(p), cub = Cub(p) };
		mHandlers["friendadd"] = (q, p) => new { friendadd = FriendAdd(p), cub = Cub(p) };
		// l1 ask another player to be friends
		mHandlers["action.l1"] = (q, p) => {
			Friends(p);
			string tId = q["fid"];
			if(!Findable(p).Contains(tId)) return new { rs = "0", stat = "No such player.", friendadd = FriendAdd(p) };
			if(p.friends.Contains(tId) || p.sent.Contains(tId)) return new { rs = "0", stat = "Already asked.", friendadd = FriendAdd(p) };
			if(p.friends.Count >= MAX_FRIENDS) return new { rs = "0", stat = "Friend list full.", friendadd = FriendAdd(p) };
			p.sent.Add(tId);
			Player tTo = Friend(tId);
			if(tTo != null) tTo.invites.Add(p.sguid);
			return new { rs = "1", stat = "Request sent.", friendadd = FriendAdd(p) };
		};
		// l2 accept a request, l3 refuse requests (ids comma-joined)
		mHandlers["action.l2"] = (q, p) => {
			Friends(p);
			string tId = q["fid"];
			if(!p.invites.Contains(tId)) return new { rs = "0", stat = "No such request.", friendinvite = FriendInvite(p), cub = Cub(p) };
			if(p.friends.Count >= MAX_FRIENDS) return new { rs = "0", stat = "Friend list full.", friendinvite = FriendInvite(p), cub = Cub(p) };
			p.invites.Remove(tId); p.sent.Remove(tId);
			p.friends.Add(tId);
			Player tFrom = Friend(tId);
			if(tFrom != null) { tFrom.sent.Remove(p.sguid); tFrom.invites.Remove(p.sguid); tFrom.friends.Add(p.sguid); }
			return new { rs = "1", stat = "Friend added.", friendinvite = FriendInvite(p), cub = Cub(p) };
		};
		mHandlers["action.l3"] = (q, p) => {
			Friends(p);
			string[] tIds = (q["b"] ?? "").Split(',');
			p.invites.RemoveAll(tIds.Contains);
			foreach(Player tFrom in tIds.Select(Friend).Where(_x => _x != null)) tFrom.sent.Remove(p.sguid);
			return new { rs = "1", friendinvite = FriendInvite(p), cub = Cub(p) };
		};
		// l4 remove a friend (from both lists), l5 take back a request
		mHandlers["action.l4"] = (q, p) => {
			Friends(p);
			Player tOther = Friend(q["fid"]);
			if(p.friends.Remove(q["fid"]) && tOther != null) tOther.friends.Remove(p.sguid);
			return new { rs = "1", friendlist = FriendList(p), cub = Cub(p) };
		};
		mHandlers["action.l5"] = (q, p) => {
			Friends(p);
			Player tOther = Friend(q["fid"]);
			if(p.sent.Remove(q["fid"]) && tOther != null) tOther.invites.Remove(p.sguid);
			return new { rs = "1", friendadd = FriendAdd(p) };
		};
		// l6 give a friend a gift: friend points for the giver and a friend of this server, once per friend
		mHandlers["action.l6"] = (q, p) => {
			Friends(p);
			string tId = q["fid"];
			if(!p.friends.Contains(tId) || p.gifted.Contains(tId)) return new { rs = "0", stat = "Gift already given.", friendlist = FriendList(p), cub = Cub(p) };
			p.gifted.Add(tId);
			p.frd += GIFT_POINTS;
			Player tTo = Friend(tId);
			if(tTo != null) tTo.frd += GIFT_POINTS;
			return new { rs = "1", stat = "Friend points +" + GIFT_POINTS, friendlist = FriendList(p), cub = Cub(p) };
		};
		// l7 find a player by name: rs = the id, empty if none
		mHandlers["action.l7"] = (q, p) => {
			return new { rs = Findable(p).FirstOrDefault(_id => string.Equals((string)Member(_id)[0], (q["b"] ?? "").Trim(), StringComparison.OrdinalIgnoreCase)) ?? "" };
		};
		// another player's defense team
		mHandlers["fdefence"] = (q, p) => {
			Other tOther = OtherById(q["fid"]);
			return tOther == null ? (object)new { stat = "No such player." } : new { fdefence = new { defence = tOther.defence } };
		};
	}

	// the guild a guild fights in the war: the first other one
	Guild Foe(Guild _g) { return Guilds().First(_f => _f.gi != _g.gi); }

	// the other guild's members beaten by the guild's members
	List<string> Beaten(Guild _g) { return mPlayers.Values.Where(_x => _x.sguid != null && _g.roles.ContainsKey(_x.sguid)).SelectMany(_x => _x.warBeaten).ToList(); }

	// a member's war score (its attacks' scores) and the guild's members by it
	int Score(string _id) { return mWarFights.Where(_f => _f.dek == _id).Sum(_f => _f.score); }
	List<string> Ranked(Guild _g) { return _g.roles.Keys.OrderByDescending(Score).ToList(); }

	// the guild war map: during sign-up a countdown; once started the other guild's members are the towers
	object GuildWar(Player _p) {
		Guild tGuild = GuildOf(_p), tFoe = Foe(tGuild);
		return new { applytime = tGuild.warState == 0 ? WAR_SECONDS : 0, isapply = tGuild.warState > 0 ? 1 : 0, wtime = tGuild.warState == 2 ? WAR_SECONDS : 0, deadids = "",
			bid = tFoe.gi, bname = tFoe.gn, bgscore = tFoe.gscore, blom = WAR_SECONDS, blo = WAR_SECONDS, blot = 0, gpknum = _p.warAttacks + "/" + WAR_ATTACKS, gpktime = _p.warAttacks < WAR_ATTACKS ? WAR_SECONDS : 0, pknum = _p.warAttacks + "/" + WAR_ATTACKS,
			uscore = Score(_p.sguid), rank = Ranked(tGuild).IndexOf(_p.sguid) + 1,
			ts = tGuild.warState < 2 ? new List<object>() : tFoe.roles.Select(_r => (object)new { u = _r.Key, n = Member(_r.Key)[0], i = Member(_r.Key)[2], l = Member(_r.Key)[1], flag = Beaten(tGuild).Contains(_r.Key) ? 1 : 0, m = _r.Value, s = TITLE, ublom = 0, ublo = 1 }).ToList() };
	}

	// the own guild's members for the war (m: 1 leader, 6 vice leader, 7 member); defflag and isdek 1 where signed up,
	// isdefense 1 where the member's defense is set
	object WarUsers(Player _p) {
		Guild tGuild = GuildOf(_p);
		return new { isapply = tGuild.warState > 0 ? 1 : 0, isbeginwar = tGuild.warState == 2 ? 1 : 0, totalnum = tGuild.roles.Count, surnum = tGuild.roles.Count, tdeknum = 3,
			ts = tGuild.roles.Select(_r => new { u = _r.Key, n = Member(_r.Key)[0], i = Member(_r.Key)[2], l = Member(_r.Key)[1], m = _r.Value == 3 ? 1 : _r.Value == 2 ? 6 : 7, s = TITLE, score = Score(_r.Key), rank = Ranked(tGuild).IndexOf(_r.Key) + 1,
				defflag = tGuild.warMembers.Contains(_r.Key) ? 1 : 0, isdek = tGuild.warMembers.Contains(_r.Key) ? 1 : 0,
				isdefense = OtherById(_r.Key) != null || mPlayers.Values.Any(_x => _x.sguid == _r.Key && _x.warDef.Any(_id => _id != -1)) ? 1 : 0, udeknum = 0 }).ToList() };
	}

	// a guild's name and image (its leader's head)
	object[] GuildSide(int _gi) {
		Guild tGuild = Guilds().FirstOrDefault(_g => _g.gi == _gi);
		return tGuild == null ? new object[] { "", 0 } : new object[] { tGuild.gn, Member(tGuild.roles.First(_r => _r.Value == 3).Key)[2] };
	}

	// the guild's war fights on one side (attacks or defences), by the guild on the other side
	object WarFights(Guild _g, bool _attacks) {
		return mWarFights.Where(_f => (_attacks ? _f.dekGuild : _f.defGuild) == _g.gi).GroupBy(_f => _attacks ? _f.defGuild : _f.dekGuild).Select(_s => new {
			gdekimg = GuildSide(_s.First().dekGuild)[1], gdekname = GuildSide(_s.First().dekGuild)[0], gdefimg = GuildSide(_s.First().defGuild)[1], gdefname = GuildSide(_s.First().defGuild)[0],
			ts = _s.Select(_f => new { udefimg = Member(_f.def)[2], udeflvl = Member(_f.def)[1], udefname = Member(_f.def)[0], udekimg = Member(_f.dek)[2], udeklvl = Member(_f.dek)[1], udekname = Member(_f.dek)[0],
				dektime = _f.time, dekres = _attacks ? _f.res : _f.DefRes }).ToList() }).ToList();
	}

	// the guild's war records: one a fight, against the other guild; d 1 where the guild attacked, s the guild's side's
	// score (the rounds it won or held), f 1 where that is more than none
	object WarRecords(Guild _g) {
		return mWarFights.Where(_f => _f.dekGuild == _g.gi || _f.defGuild == _g.gi).Select(_f => {
			bool tAttacked = _f.dekGuild == _g.gi;
			object[] tOther = GuildSide(tAttacked ? _f.defGuild : _f.dekGuild);
			int tScore = tAttacked ? _f.score : 2 * ROUND_SCORE - _f.score;
			return new { limg = tOther[1], gname = tOther[0], d = tAttacked ? 1 : 0, f = tScore > 0 ? 1 : 0, t = _f.time, s = tScore };
		}).ToList();
	}

	// a won round's score; the weekly award of the first guild, of the others by rank a share of it
	const int WAR_SECONDS = 3600, WAR_ATTACKS = 10, ROUND_SCORE = 10, WEEK_AWARD = 100;

	// a player's guild-war defense (the own one, or that of the player _fid): six slots of units (null where empty); another
	// player's of the stand-in are its defense kinds, in both rounds
	object GuildDefense(Player _p, string _fid) {
		Other tOther = OtherById(_fid);
		Player tPlayer = tOther != null ? null : mPlayers.Values.FirstOrDefault(_x => _x.sguid == _fid) ?? _p;
		List<object> tSlots = tOther != null
			? tOther.defence.Split(',').Concat(tOther.defence.Split(',')).Select((_k, i) => (object)PetJson(new Pet { id = i + 1, kindId = int.Parse(_k) })).ToList()
			: tPlayer.warDef.Select(_id => (object)Units(tPlayer).Where(_u => _u.id == _id).Select(PetJson).FirstOrDefault()).ToList();
		object[] tWho = Member(tOther != null ? tOther.id : tPlayer.sguid);
		return new { u = tOther != null ? tOther.id : tPlayer.sguid, n = tWho[0], i = tWho[2], l = tWho[1], s = TITLE, ts = tSlots };
	}

	// the war fights of a player (_id): its attacks (the defenders) or its defences (the attackers, the rounds it held)
	object UserFights(string _id, bool _attacks) {
		return mWarFights.Where(_f => (_attacks ? _f.dek : _f.def) == _id).Select(_f => {
			string tOther = _attacks ? _f.def : _f.dek;
			string tGuild = (string)GuildSide(_attacks ? _f.defGuild : _f.dekGuild)[0];
			return _attacks ? (object)new { udefname = Member(tOther)[0], udefimg = Member(tOther)[2], udeflvl = Member(tOther)[1], gdefname = tGuild, dekres = _f.res, score = _f.score }
				: new { udekname = Member(tOther)[0], udekimg = Member(tOther)[2], udeklvl = Member(tOther)[1], gdekname = tGuild, dekres = _f.DefRes, score = 2 * ROUND_SCORE - _f.score };
		}).ToList();
	}

	void AddGuild() {
		mHandlers["guildwar"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { guildwar = GuildWar(p), ctb = Ctb(p) };
		mHandlers["gwarusers"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { gwarusers = WarUsers(p) };
		// defenses: one player's team, its attacks and defences; s1 sets the own team (6 ids, -1 empty)
		mHandlers["gdefense"] = (q, p) => new { gdefense = GuildDefense(p, q["fid"]) };
		mHandlers["gwaruserdek"] = (q, p) => new { gwaruserdek = new { ts = UserFights(q["fid"], true) } };
		mHandlers["gwaruserdef"] = (q, p) => new { gwaruserdef = new { ts = UserFights(q["fid"], false) } };
		mHandlers["action.s1"] = (q, p) => {
			int[] tIds = (q["b"] ?? "").Split(',').Select(_s => { int tId; return int.TryParse(_s, out tId) ? tId : -2; }).ToArray();
			if(tIds.Length != 6 || tIds.Any(_id => _id != -1 && Units(p).All(_u => _u.id != _id))) return new { rs = "0", stat = "No such unit." };
			p.warDef = tIds;
			return new { rs = "1", gdefense = GuildDefense(p, p.sguid) };
		};
		// the war's information tabs: the guild's attacks and defences, records, the members' contribution (their war
		// scores), the guilds ranked by score and the weekly award of each rank
		mHandlers["gwardek"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { gwardek = new { gs = WarFights(GuildOf(p), true) } };
		mHandlers["gwardef"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { gwardef = new { gs = WarFights(GuildOf(p), false) } };
		mHandlers["gwarrecord"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { gwarrecord = new { ts = WarRecords(GuildOf(p)) } };
		// contributions: a member's cont is its share of the guild's war score in per cent
		mHandlers["gwarcont"] = (q, p) => {
			Guild tGuild = GuildOf(p);
			if(tGuild == null) return new { stat = "Not in a guild." };
			int tTotal = Math.Max(1, tGuild.roles.Keys.Sum(Score));
			return new { gwarcont = new { ts = Ranked(tGuild).Select((_id, i) =>
				new { u = _id, n = Member(_id)[0], i = Member(_id)[2], l = Member(_id)[1], m = tGuild.roles[_id], s = TITLE, uscore = Score(_id), cont = (Score(_id) * 100 / tTotal).ToString(), contrank = i + 1 }).ToList() } };
		};
		Func<List<Guild>> tRanked = () => Guilds().OrderByDescending(_g => _g.gscore).ThenBy(_g => _g.gi).ToList();
		mHandlers["guildranking"] = (q, p) => new { guildranking = new { d = tRanked().FindIndex(_g => _g.gi == p.guildId) + 1,
			ts = tRanked().Select((_g, i) => new { gid = _g.gi.ToString(), gname = _g.gn, i = Member(_g.roles.First(_r => _r.Value == 3).Key)[2], s = "1", uscore = _g.gscore, ranking = i + 1 }).ToList() } };
		mHandlers["gwarweekawd"] = (q, p) => new { gwarweekawd = new { usernum = GuildOf(p) == null ? 0 : GuildOf(p).roles.Count,
			ts = tRanked().Select((_g, i) => new { sec = (i + 1).ToString(), awd = "1," + WEEK_AWARD / (i + 1), ranking = i + 1, name = _g.gn }).ToList() } };
		// s2 the leaders sign members up, s3 start the war, s6 give it up
		mHandlers["action.s2"] = (q, p) => {
			Guild tGuild = GuildOf(p);
			List<string> tIds = (q["b"] ?? "").Split(',').Where(_id => tGuild != null && tGuild.roles.ContainsKey(_id)).ToList();
			if(tGuild == null || p.guildRole < 2 || tGuild.warState != 0 || tIds.Count == 0) return new { rs = "0", stat = "Cannot sign up." };
			tGuild.warMembers = tIds;
			tGuild.warState = 1;
			return new { rs = "1" };
		};
		mHandlers["action.s3"] = (q, p) => {
			if(GuildOf(p) == null || p.guildRole < 2 || GuildOf(p).warState != 1) return new { rs = "0", stat = "Cannot start." };
			GuildOf(p).warState = 2;
			return new { rs = "1" };
		};
		// s4 attack a tower of the other guild with two teams of own units (b), s5 its result: a, c the two rounds (1 won, 2 lost)
		mHandlers["action.s4"] = (q, p) => {
			Guild tFoe = GuildOf(p) == null ? null : Foe(GuildOf(p));
			if(tFoe == null || GuildOf(p).warState != 2 || !tFoe.roles.ContainsKey(q["fid"] ?? "") || Beaten(GuildOf(p)).Contains(q["fid"])) return new { rs = "0", stat = "Cannot attack." };
			if(p.warAttacks <= 0) return new { rs = "0", stat = "No attacks left." };
			if((q["b"] ?? "").Split(',').Any(_s => Units(p).All(_u => _u.id.ToString() != _s))) return new { rs = "0", stat = "No such unit." };
			p.warAttacks--;
			return new { rs = "1", cub = Cub(p) };
		};
		mHandlers["action.s5"] = (q, p) => {
			if(GuildOf(p) == null || GuildOf(p).warState != 2) return new { rs = "0", stat = "Cannot attack." };
			int[] tRounds = { q["a"] == "1" ? 1 : 2, q["c"] == "1" ? 1 : 2 };
			if(tRounds.All(_r => _r == 1) && !p.warBeaten.Contains(q["fid"])) p.warBeaten.Add(q["fid"]);
			Guild tFoe = Guilds().FirstOrDefault(_g => _g.roles.ContainsKey(q["fid"] ?? ""));
			WarFight tFight = new WarFight { dek = p.sguid, def = q["fid"], dekGuild = p.guildId, defGuild = tFoe == null ? 0 : tFoe.gi, time = DateTime.Now.ToString("MM-dd HH:mm"),
				res = tRounds.All(_r => _r == 1) ? 1 : tRounds.All(_r => _r == 2) ? 0 : -1, score = tRounds.Count(_r => _r == 1) * ROUND_SCORE };
			mWarFights.Add(tFight);
			GuildOf(p).gscore += tFight.score;
			return new { rs = "1", guildpkres = new { win = tFight.res, ts = tRounds.Select(_r => new { i = 0, r = _r == 1 ? 100 : 0, s = _r == 1 ? ROUND_SCORE : 0, w = _r }).ToList() } };
		};
		mHandlers["action.s6"] = (q, p) => {
			if(GuildOf(p) == null || p.guildRole < 2 || GuildOf(p).warState != 2) return new { rs = "0", stat = "Cannot give up." };
			GuildOf(p).warState = 0;
			return new { rs = "1", guildwar = GuildWar(p), ctb = Ctb(p) };
		};
		mHandlers["ctb"] = (q, p) => { Answer(p); return new { ctb = Ctb(p), cub = Cub(p) }; };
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
			return new { guild = GuildJson(tGuild), ctb = Ctb(p), cub = Cub(p) };
		};
		mHandlers["guildshop"] = (q, p) => new { guildshop = GuildShop(p) };
		mHandlers["action.m13"] = (q, p) => {
			int tIdx;
			int.TryParse(q["a"], out tIdx);
			int tPrice = 50 * tIdx;
			if(tIdx < 1 || tIdx > GuildShopItems().Count) return new { stat = "No such item.", guildshop = GuildShop(p) };
			if(GuildLeft(p, tIdx) <= 0) return new { stat = "Sold out today.", guildshop = GuildShop(p) };
			if(p.guildCoins < tPrice) return new { stat = "Not enough guild coins.", guildshop = GuildShop(p) };
			p.guildCoins -= tPrice;
			p.guildBought[tIdx] = GUILD_BUY_MAX - GuildLeft(p, tIdx) + 1;
			Give(p, GuildShopItems()[tIdx - 1] + ",1");
			return new { stat = "Bought.", guildshop = GuildShop(p) };
		};
		// in a guild: information, members, applications
		mHandlers["guild"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { guild = GuildJson(GuildOf(p)) };
		mHandlers["guserslist"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { guserslist = GuildJson(GuildOf(p)), ctb = Ctb(p), cub = Cub(p) };
		mHandlers["gapply"] = (q, p) => GuildOf(p) == null ? (object)new { stat = "Not in a guild." } : new { gapply = Apply(GuildOf(p)) };
		// m3 the leader sets the notice (b) or the introduction (d)
		mHandlers["action.m3"] = (q, p) => {
			Guild tGuild = GuildOf(p);
			if(tGuild == null || p.guildRole != 3) return new { stat = "Only the leader can do that." };
			if(!string.IsNullOrEmpty(q["b"])) tGuild.gnotice = q["b"];
			if(!string.IsNullOrEmpty(q["d"])) tGuild.gd = q["d"];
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
