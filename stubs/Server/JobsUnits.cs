// Stand-in for the game server's part for units and pets: the player's units and the handlers of these requests.
// For other areas (methods of Game):
//   public Dictionary<string, object> AddUnit(Player _p, int _kindId)  adds a level-1 unit of that config_base kind,
//                                                                        returns its JSON (the game's DNetUnit)
//   public List<Pet> Units(Player _p)                                   the player's units (starter team on first use);
//                                                                        Pet: id, kindId, lv, star, leader, locked, defence
//   public Dictionary<string, object> PetJson(Pet _u)                   a unit's JSON (DNetUnit)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		public List<Pet> units;
		public List<Rune> runes;
		public int unitSlot = 20, nextUnitId = 1;
		public HashSet<int> kindsSeen = new HashSet<int>();
		// awakening essences by id (a new player has a few water essences I)
		public Dictionary<int, int> essences = new Dictionary<int, int> { { 11001, 3 } };
	}

	// A rune (its id is its config_rune id) in the bag or on a unit
	public class Rune {
		public int id, idx, setid, quality, strenlv, removePrice, salePrice, prop;
		public float value;
	}

	// A unit the player owns; stats are worked out from its config_base row and level.
	public class Pet {
		public int id, kindId, lv = 1, exp, star, spoint;
		public bool leader, locked, defence;
		public List<Rune> runes = new List<Rune>();
		public int defenceSort;
	}

	// Rows of a table (DB_Unit unless told) by their first column, the columns '|'-joined in the query (read once per query).
	readonly Dictionary<string, Dictionary<int, string[]>> mTables = new Dictionary<string, Dictionary<int, string[]>>();

	string[] Row(string _sql, int _key, string _db = "DB_Unit") {
		Dictionary<int, string[]> tTable;
		if(!mTables.TryGetValue(_db + _sql, out tTable)) {
			mTables[_db + _sql] = tTable = new Dictionary<int, string[]>();
			foreach(string tRow in mRes.Column(_db, _sql)) {
				string[] tCols = tRow.Split('|');
				tTable[int.Parse(tCols[0])] = tCols.Skip(1).ToArray();
			}
		}
		string[] tResult;
		return tTable.TryGetValue(_key, out tResult) ? tResult : null;
	}

	// config_base row: star, lvMax, sell, hp, hpGrow, atk, atkGrow, def, defGrow, atkSpeed, crit, critHert, hit, dodge,
	// resistance, eatBlood, wakeFromId, wakekindId, wakeNeed, skills
	string[] Base(int _kindId) {
		return Row("SELECT kindId||'|'||star||'|'||lvMax||'|'||sell||'|'||hp||'|'||hpGrow||'|'||atk||'|'||atkGrow||'|'||def||'|'||defGrow||'|'||atkSpeed||'|'||crit||'|'||critHert||'|'||hit||'|'||dodge||'|'||resistance||'|'||eatBlood||'|'||wakeFromId||'|'||wakekindId||'|'||wakeNeed||'|'||skills FROM config_base WHERE kindId > 0", _kindId);
	}

	static float F(string _s) { float tF; float.TryParse(_s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tF); return tF; }

	public List<Pet> Units(Player _p) {
		if(_p.units == null) {
			_p.units = new List<Pet>();
			// four companions of three stars or more, and two of the first one-star kind
			foreach(string tKind in mRes.Column("DB_Unit", "SELECT kindId FROM config_base WHERE wakeFromId = 0 AND sell > 0 AND star >= 3 ORDER BY kindId LIMIT 4")
				.Concat(Enumerable.Repeat(mRes.Column("DB_Unit", "SELECT kindId FROM config_base WHERE star = 1 AND kindId < 900000 ORDER BY kindId LIMIT 1"), 2).SelectMany(_k => _k)))
				NewPet(_p, int.Parse(tKind));
			if(_p.units.Count > 0) _p.units[0].leader = _p.units[0].defence = true;
		}
		return _p.units;
	}

	public Dictionary<string, object> AddUnit(Player _p, int _kindId) {
		Units(_p);
		return PetJson(NewPet(_p, _kindId));
	}

	Pet NewPet(Player _p, int _kindId) {
		Pet tPet = new Pet { id = _p.nextUnitId++, kindId = _kindId, star = Base(_kindId) == null ? 1 : int.Parse(Base(_kindId)[0]) };
		_p.units.Add(tPet);
		_p.kindsSeen.Add(_kindId);
		return tPet;
	}

	// exp needed at the unit's level (config_unit_exp) and evolve points needed at its star (config_unit_evolve)
	int ExpMax(Pet _u) {
		string[] tRow = Row("SELECT lv||'|'||star1||'|'||star2||'|'||star3||'|'||star4||'|'||star5||'|'||star6||'|'||star7 FROM config_unit_exp", _u.lv);
		return tRow == null ? 0 : int.Parse(tRow[Math.Min(7, Math.Max(1, _u.star)) - 1]);
	}

	int PointMax(Pet _u) {
		string[] tRow = Row("SELECT star||'|'||needPoint FROM config_unit_evolve", _u.star);
		return tRow == null ? 0 : int.Parse(tRow[0]);
	}

	public Dictionary<string, object> PetJson(Pet _u) {
		string[] tB = Base(_u.kindId) ?? new string[20];
		Func<int, int, string> tStat = (_col, _grow) => (F(tB[_col]) + (_grow < 0 ? 0 : (_u.lv - 1) * F(tB[_grow]))).ToString(System.Globalization.CultureInfo.InvariantCulture);
		return new Dictionary<string, object> {
			{ "i", _u.id }, { "ki", _u.kindId }, { "star", _u.star }, { "lv", _u.lv.ToString() },
			{ "exp", _u.exp + "/" + ExpMax(_u) }, { "spoint", _u.spoint + "/" + PointMax(_u) }, { "skpoint", "0" }, { "sklvl", "" }, { "skspend", 0 },
			{ "hp", tStat(3, 4) }, { "atk", tStat(5, 6) }, { "def", tStat(7, 8) }, { "spd", tStat(9, -1) }, { "crt", tStat(10, -1) },
			{ "dmg", tStat(11, -1) }, { "hit", tStat(12, -1) }, { "evd", tStat(13, -1) }, { "res", tStat(14, -1) }, { "blood", tStat(15, -1) },
			{ "leader", _u.leader ? 1 : 0 }, { "locked", _u.locked ? 1 : 0 }, { "defence", _u.defence ? 1 : 0 }, { "guildef", 0 },
			{ "wake", F(tB[17]) > 0 ? 1 : 0 }, { "defenceSort", _u.defenceSort }, { "passive", 0 },
			{ "skills", (tB[19] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(_s => new Dictionary<string, object> { { "id", int.Parse(_s) }, { "lv", 1 } }).ToList() },
			{ "rune", new Dictionary<string, object> { { "ts", _u.runes.Select(RuneJson).ToList() } } },
			{ "wakemat", (tB[18] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(_s => _s.Split(',')).Where(_a => _a.Length > 1)
				.Select(_a => new Dictionary<string, object> { { "id", int.Parse(_a[0]) }, { "num", int.Parse(_a[1]) } }).ToList() },
		};
	}

	// a rune of each config_rune row
	List<Rune> RuneRows() {
		return mRes.Column("DB", "SELECT id||'|'||idx||'|'||setId||'|'||quality||'|'||removePrice||'|'||salePrice||'|'||mainProp FROM config_rune").Select(_r => _r.Split('|'))
			.Select(_r => new Rune { id = int.Parse(_r[0]), idx = int.Parse(_r[1]), setid = int.Parse(_r[2]), quality = int.Parse(_r[3]), removePrice = int.Parse(_r[4]),
				salePrice = int.Parse(_r[5]), prop = int.Parse(_r[6].Split(',')[0]), value = F(_r[6].Split(',')[1]) }).ToList();
	}

	// the rune bag; a new player's has one of each config_rune row
	List<Rune> Runes(Player _p) {
		if(_p.runes == null) _p.runes = RuneRows();
		return _p.runes;
	}

	// a rune of a config_rune row picked plainly into the bag, its id one above the player's highest
	public Rune NewRune(Player _p) {
		List<Rune> tRows = RuneRows();
		Rune tRune = tRows[mSummonRandom.Next(tRows.Count)];
		tRune.id = Runes(_p).Concat(Units(_p).SelectMany(_u => _u.runes)).Select(_r => _r.id).DefaultIfEmpty(0).Max() + 1;
		_p.runes.Add(tRune);
		return tRune;
	}

	static int RuneCost(Rune _r) { return 100 * (_r.strenlv + 1); }

	static Dictionary<string, object> RuneJson(Rune _r) {
		return new Dictionary<string, object> {
			{ "id", _r.id }, { "setid", _r.setid }, { "idx", _r.idx }, { "strenlv", _r.strenlv }, { "star", 1 }, { "quality", _r.quality },
			{ "removePrice", _r.removePrice }, { "salePrice", _r.salePrice }, { "mainProp", new Dictionary<string, object> { { "id", _r.prop }, { "value", (double)_r.value } } },
			{ "nextProp", new Dictionary<string, object> { { "id", _r.prop }, { "value", (double)(_r.value * 1.1f) } } }, { "nextEx", 0 }, { "nextCost", RuneCost(_r) },
			{ "extProp", new object[0] },
		};
	}

	object RuneBag(Player _p) {
		return new Dictionary<string, object> { { "ts", Runes(_p).Select(RuneJson).ToList() } };
	}

	object PetList(Player _p) {
		return new Dictionary<string, object> { { "slot", _p.unitSlot }, { "ts", Units(_p).Select(PetJson).ToList() } };
	}

	object EssenceList(Player _p) {
		return new Dictionary<string, object> { { "ts", _p.essences.Where(_e => _e.Value > 0).Select(_e => new Dictionary<string, object> { { "id", _e.Key }, { "num", _e.Value } }).ToList() } };
	}

	static int Int(NameValueCollection _q, string _name) { int tI; int.TryParse(_q[_name], out tI); return tI; }

	Pet FindPet(Player _p, NameValueCollection _q, string _name = "a") {
		int tId = Int(_q, _name);
		return Units(_p).FirstOrDefault(_u => _u.id == tId);
	}

	// the units of "id,id,..." (null if one isn't the player's or is named twice)
	List<Pet> FindPets(Player _p, string _ids) {
		List<Pet> tList = (_ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(_i => Units(_p).FirstOrDefault(_u => _u.id.ToString() == _i)).ToList();
		return tList.Contains(null) || tList.Distinct().Count() < tList.Count ? null : tList;
	}

	// a unit that can't be used up as material
	static bool Bound(Pet _u) { return _u.leader || _u.locked || _u.defence; }

	// materials are eaten: their runes go back to the bag
	void Eat(Player _p, IEnumerable<Pet> _mats) {
		foreach(Pet tM in _mats.ToList()) { Runes(_p).AddRange(tM.runes); _p.units.Remove(tM); }
	}

	int Bag(Player _p, int _id) { int tN; _p.shopItems.TryGetValue(_id, out tN); return tN; }
	object BagJson(Player _p) { return new { ts = _p.shopItems.Where(_i => _i.Value > 0).Select(_i => new { id = _i.Key, num = _i.Value }).ToList() }; }

	// strengthened / evolved / rune-changed unit: the reply handlers take it from receive.pet
	object UnitReply(Player _p, Pet _u, string _guidearea1 = null) {
		return new { rs = "1", cub = Cub(_p), pet = PetList(_p), rune = RuneBag(_p), receive = new { pet = new[] { PetJson(_u) } }, guidearea1 = _guidearea1 };
	}

	// fuse recipes: each 4-star kind from one of each 3-star kind (level 1 or more) for FUSE_GOLD
	const int FUSE_GOLD = 1000;
	List<KeyValuePair<int, List<int>>> Recipes() {
		List<int> tThree = mRes.Column("DB_Unit", "SELECT kindId FROM config_base WHERE wakeFromId = 0 AND sell > 0 AND star = 3 ORDER BY kindId").Select(int.Parse).ToList();
		return mRes.Column("DB_Unit", "SELECT kindId FROM config_base WHERE wakeFromId = 0 AND sell > 0 AND star = 4 ORDER BY kindId").Select(_k => new KeyValuePair<int, List<int>>(int.Parse(_k), tThree)).ToList();
	}

	const int STONE = 40005, REFRESH_TICKET = 40011, CONVERT_GEMS = 20;
	// dismissing (as the exchange window counts it): gold by star; stones by the base kind's star, its stars gained and awakening
	static readonly int[] DISMISS_GOLD = { 0, 0, 0, 5000, 10000, 25000, 50000, 100000 }, DISMISS_STONES = { 0, 0, 10, 50, 200, 600, 0 }, WAKE_STONES = { 0, 0, 0, 50, 150, 600, 600 };
	static readonly Dictionary<int, int[]> STAR_UP_STONES = new Dictionary<int, int[]> { { 3, new[] { 15, 50, 188, 788 } }, { 4, new[] { 100, 375, 1575 } }, { 5, new[] { 500, 2100 } }, { 6, new[] { 1800 } } };
	// the star of the unit's kind before awakening
	int BaseStar(Pet _u) { string[] tB = Base(_u.kindId); return int.Parse(F(tB[16]) > 0 ? Base((int)F(tB[16]))[0] : tB[0]); }
	public partial class Player { public int convertRefreshes = 3; public HashSet<int> converted = new HashSet<int>(); }

	// exchange shop (RDYuShenTan.CTs): essences (kind 3) and a unit (kind 2) for stones; flag 1 = exchanged
	List<int[]> ConvertItems() {
		return new List<int[]> { new[] { 1, 11001, 3, 1, 10 }, new[] { 2, 11002, 3, 1, 30 }, new[] { 3, Recipes().Select(_r => _r.Key).LastOrDefault(), 2, 1, 50 } };
	}

	object ConvertShop(Player _p) {
		return new { cd = _p.convertRefreshes, time = (int)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds, fgold = CONVERT_GEMS, fnum = 1,
			ts = ConvertItems().Select(_c => new { id = _c[0], iid = _c[1], kind = _c[2], gnum = _c[3], nnum = _c[4], flag = _p.converted.Contains(_c[0]) ? 1 : 0 }).ToList() };
	}

	void AddUnits() {
		mHomeParts.Add((home, p) => { home["pet"] = PetList(p); home["essence"] = EssenceList(p); home["rune"] = RuneBag(p); home["bag"] = BagJson(p); });
		// the evolve items the Strength window counts: dan (item 50001), dan2 (50002) in the bag
		mCubParts.Add((c, p) => { c["dan"] = Bag(p, 50001); c["dan2"] = Bag(p, 50002); });
		// e1: feed the units b to unit a: gold by config_eat_cost, exp by config_eat_exp, evolve points by config_unit_evolve
		mHandlers["action.e1"] = (q, p) => {
			Pet tMain = FindPet(p, q);
			List<Pet> tMats = FindPets(p, q["b"]);
			if(tMain == null || tMats == null || tMats.Count == 0 || tMats.Contains(tMain) || tMats.Any(Bound)) return new { stat = "These units can't be used." };
			int tCost = tMats.Sum(_m => int.Parse(Row("SELECT star||'|'||star1||'|'||star2||'|'||star3||'|'||star4||'|'||star5||'|'||star6||'|'||star7 FROM config_eat_cost", tMain.star, "DB_Res")[Math.Max(1, Math.Min(7, _m.star)) - 1]));
			if(p.gold < tCost) return new { stat = "Not enough gold." };
			p.gold -= tCost;
			foreach(Pet tM in tMats) {
				string[] tEat = Row("SELECT star||'|'||baseExp||'|'||addExp FROM config_eat_exp", tM.star);
				string[] tEvolve = Row("SELECT star||'|'||eatAddPoint FROM config_unit_evolve", tM.star);
				tMain.exp += tEat == null ? 0 : int.Parse(tEat[0]) + tM.lv * int.Parse(tEat[1]);
				tMain.spoint = Math.Min(PointMax(tMain), tMain.spoint + (tEvolve == null ? 0 : int.Parse(tEvolve[0])));
			}
			Eat(p, tMats);
			int tLvMax = int.Parse(Base(tMain.kindId)[1]);
			while(tMain.lv < tLvMax && ExpMax(tMain) > 0 && tMain.exp >= ExpMax(tMain)) { tMain.exp -= ExpMax(tMain); tMain.lv++; }
			if(tMain.lv >= tLvMax) tMain.exp = Math.Min(tMain.exp, ExpMax(tMain));
			return UnitReply(p, tMain);
		};
		// e2: evolve unit a one star: with b, as many units of its star as its star and config_pet_money gold; without b, a full evolve bar
		mHandlers["action.e2"] = (q, p) => {
			Pet tMain = FindPet(p, q);
			List<Pet> tMats = FindPets(p, q["b"]);
			if(tMain == null || tMats == null || tMats.Contains(tMain) || tMain.star >= 7) return new { stat = "This unit can't evolve." };
			int tGold = 0;
			if(tMats.Count > 0) {
				if(tMats.Count != tMain.star || tMats.Any(_m => _m.star != tMain.star || Bound(_m))) return new { stat = "Wrong materials." };
				tGold = int.Parse(Row("SELECT id||'|'||money FROM config_pet_money", 1, "DB")[0].Split(',')[tMain.star - 1]);
				if(p.gold < tGold) return new { stat = "Not enough gold." };
			} else if(tMain.spoint < PointMax(tMain)) return new { stat = "The evolve bar isn't full." };
			p.gold -= tGold;
			Eat(p, tMats);
			tMain.star++;
			tMain.lv = 1;
			tMain.exp = tMain.spoint = 0;
			return UnitReply(p, tMain);
		};
		// i1: put bag rune b on unit a (its rune of that slot goes back to the bag); i2: take rune b off unit a for its removePrice
		mHandlers["action.i1"] = (q, p) => {
			Pet tPet = FindPet(p, q);
			Rune tRune = Runes(p).FirstOrDefault(_r => _r.id == Int(q, "b"));
			if(tPet == null || tRune == null) return new { stat = "No such rune.", rune = RuneBag(p) };
			p.runes.AddRange(tPet.runes.Where(_r => _r.idx == tRune.idx));
			tPet.runes.RemoveAll(_r => _r.idx == tRune.idx);
			p.runes.Remove(tRune);
			tPet.runes.Add(tRune);
			return UnitReply(p, tPet, GuideArea(p, 1));
		};
		mHandlers["action.i2"] = (q, p) => {
			Pet tPet = FindPet(p, q);
			Rune tRune = tPet == null ? null : tPet.runes.FirstOrDefault(_r => _r.id == Int(q, "b"));
			if(tRune == null) return new { stat = "No such rune." };
			if(p.gold < tRune.removePrice) return new { stat = "Not enough gold." };
			p.gold -= tRune.removePrice;
			tPet.runes.Remove(tRune);
			Runes(p).Add(tRune);
			return UnitReply(p, tPet);
		};
		// i3: sell bag rune a for its salePrice
		mHandlers["action.i3"] = (q, p) => {
			Rune tRune = Runes(p).FirstOrDefault(_r => _r.id == Int(q, "a"));
			if(tRune == null) return new { stat = "No such rune." };
			p.runes.Remove(tRune);
			p.gold += tRune.salePrice;
			return new { rs = "1", cub = Cub(p), rune = RuneBag(p) };
		};
		// i4: strengthen rune a (in the bag, or on unit b) for its nextCost: one level, main value +10%
		mHandlers["action.i4"] = (q, p) => {
			Pet tPet = q["b"] == null ? null : FindPet(p, q, "b");
			Rune tRune = (tPet != null ? tPet.runes : Runes(p)).FirstOrDefault(_r => _r.id == Int(q, "a"));
			if(tRune == null) return new { stat = "No such rune." };
			if(p.gold < RuneCost(tRune)) return new { stat = "Not enough gold." };
			p.gold -= RuneCost(tRune);
			tRune.strenlv++;
			tRune.value *= 1.1f;
			if(tPet != null) return UnitReply(p, tPet);
			return new { rs = "1", cub = Cub(p), pet = PetList(p), receive = new { rune = new[] { RuneJson(tRune) } } };
		};
		// petfuse: the recipes; r1: fuse units b into kind a by recipe, for its price in gold
		mHandlers["petfuse"] = (q, p) => new { petfuse = new { ts = Recipes().Select(_r => new { i = _r.Key, p = FUSE_GOLD, ns = _r.Value.Select(_k => new { i = _k, l = 1, s = 3 }).ToList() }).ToList() } };
		mHandlers["action.r1"] = (q, p) => {
			List<int> tNeed = Recipes().Where(_r => _r.Key == Int(q, "a")).Select(_r => _r.Value).FirstOrDefault();
			List<Pet> tUnits = FindPets(p, q["b"]);
			if(tNeed == null || tUnits == null || tUnits.Any(Bound)) return new { stat = "These units can't be fused." };
			if(tUnits.Count != tNeed.Count || tNeed.Any(_k => !tUnits.Any(_u => _u.kindId == _k && _u.star >= 3))) return new { stat = "A unit the recipe needs is missing." };
			if(p.gold < FUSE_GOLD) return new { stat = "Not enough gold." };
			p.gold -= FUSE_GOLD;
			Eat(p, tUnits);
			NewPet(p, Int(q, "a"));
			return new { rs = "1", cub = Cub(p), pet = PetList(p) };
		};
		// convert: the exchange shop; r2: exchange item a for stones; r4: new stock (a=1 for gems, a=2 for a refresh ticket); r3: dismiss units b for gold into stones
		mHandlers["convert"] = (q, p) => new { convert = ConvertShop(p), bag = BagJson(p) };
		mHandlers["action.r2"] = (q, p) => {
			int[] tItem = ConvertItems().FirstOrDefault(_c => _c[0] == Int(q, "a"));
			if(tItem == null || p.converted.Contains(tItem[0])) return new { stat = "Already exchanged.", convert = ConvertShop(p) };
			if(Bag(p, STONE) < tItem[4]) return new { stat = "Not enough stones.", convert = ConvertShop(p) };
			p.shopItems[STONE] -= tItem[4];
			p.converted.Add(tItem[0]);
			List<object> tPets = new List<object>();
			if(tItem[2] == 2) tPets.Add(PetJson(NewPet(p, tItem[1])));
			else { int tN; p.essences.TryGetValue(tItem[1], out tN); p.essences[tItem[1]] = tN + tItem[3]; }
			return new { cub = Cub(p), convert = ConvertShop(p), bag = BagJson(p), receive = new { pet = tPets } };
		};
		mHandlers["action.r3"] = (q, p) => {
			List<Pet> tUnits = FindPets(p, q["b"]);
			if(tUnits == null || tUnits.Count == 0 || tUnits.Any(_u => Bound(_u) || BaseStar(_u) < 3)) return new { stat = "These units can't be dismissed." };
			int tGold = tUnits.Sum(_u => DISMISS_GOLD[Math.Min(7, _u.star)]);
			if(p.gold < tGold) return new { stat = "Not enough gold." };
			int tStones = tUnits.Sum(_u => DISMISS_STONES[BaseStar(_u) - 1] + STAR_UP_STONES[BaseStar(_u)].Take(_u.star - BaseStar(_u)).Sum() + (F(Base(_u.kindId)[16]) > 0 ? WAKE_STONES[BaseStar(_u)] : 0));
			p.gold -= tGold;
			Eat(p, tUnits);
			p.shopItems[STONE] = Bag(p, STONE) + tStones;
			return new { cub = Cub(p), pet = PetList(p), bag = BagJson(p), stat = "Got " + tStones + " stones." };
		};
		mHandlers["action.r4"] = (q, p) => {
			bool tGems = q["a"] == "1";
			if(p.convertRefreshes <= 0) return new { stat = "No refreshes left today." };
			if(tGems ? p.gem < CONVERT_GEMS : Bag(p, REFRESH_TICKET) < 1) return new { stat = tGems ? "Not enough gems." : "No refresh ticket." };
			if(tGems) p.gem -= CONVERT_GEMS; else p.shopItems[REFRESH_TICKET]--;
			p.convertRefreshes--;
			p.converted.Clear();
			return new { cub = Cub(p), convert = ConvertShop(p), bag = BagJson(p) };
		};
		// g6: the arena defense team is the units b, in that order
		mHandlers["action.g6"] = (q, p) => {
			List<Pet> tTeam = FindPets(p, q["b"]);
			if(tTeam == null || tTeam.Count == 0) return new { stat = "Choose the defense team." };
			foreach(Pet tU in p.units) { tU.defence = tTeam.Contains(tU); tU.defenceSort = tTeam.IndexOf(tU) + 1; }
			return new { rs = "1", pet = PetList(p), stat = "Defense team saved." };
		};
		// friendpet: each friend's helper (its head unit at its level); g7: the defense team of opponent fid
		mHandlers["friendpet"] = (q, p) => {
			Friends(p);
			return new { friendpet = p.friends.Select(OtherById).Where(_o => _o != null).Select(_o => new { uid = _o.id, name = _o.name, flag = 1, pet = PetJson(new Pet { id = int.Parse(_o.id), kindId = _o.headid, lv = _o.lv, star = int.Parse(Base(_o.headid)[0]) }) }).ToList() };
		};
		mHandlers["action.g7"] = (q, p) => {
			Other tOther = OtherById(q["fid"]);
			List<int> tKinds = tOther == null ? new List<int>() : tOther.defence.Split(',').Select(int.Parse).ToList();
			return new { pvppet = new { ts = tKinds.Select((_k, i) => PetJson(new Pet { id = int.Parse(tOther.id) * 10 + i, kindId = _k, lv = tOther.lv, star = int.Parse(Base(_k)[0]) })).ToList() } };
		};
		// d1: a unit, c leader (1 = make it the leader), e locked
		mHandlers["action.d1"] = (q, p) => {
			Pet tPet = FindPet(p, q);
			if(tPet == null) return new { stat = "No such unit." };
			if(q["c"] == "1") foreach(Pet tU in p.units) tU.leader = tU == tPet;
			tPet.locked = q["e"] == "1";
			return new { rs = "1", cub = Cub(p), pet = PetList(p) };
		};
		// d2: sell unit a for its price in gold; not the leader, a locked or a defence unit
		mHandlers["action.d2"] = (q, p) => {
			Pet tPet = FindPet(p, q);
			if(tPet == null || tPet.leader || tPet.locked || tPet.defence) return new { rs = "0", stat = "This unit can't be sold." };
			p.units.Remove(tPet);
			p.gold += int.Parse(Base(tPet.kindId)[2]);
			return new { rs = "1", cub = Cub(p), pet = PetList(p) };
		};
		// d3: awaken unit a into its wakekindId, using the essences of wakeNeed
		mHandlers["action.d3"] = (q, p) => {
			Pet tPet = FindPet(p, q);
			string[] tB = tPet == null ? null : Base(tPet.kindId);
			if(tB == null || F(tB[17]) <= 0) return new { rs = "0", stat = "This unit can't awaken." };
			Dictionary<int, int> tNeed = tB[18].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(_s => _s.Split(',')).ToDictionary(_a => int.Parse(_a[0]), _a => int.Parse(_a[1]));
			if(tNeed.Any(_n => (p.essences.ContainsKey(_n.Key) ? p.essences[_n.Key] : 0) < _n.Value)) return new { rs = "0", stat = "Not enough essences." };
			foreach(KeyValuePair<int, int> tN in tNeed) p.essences[tN.Key] -= tN.Value;
			tPet.kindId = (int)F(tB[17]);
			tPet.star = int.Parse(Base(tPet.kindId)[0]);
			p.kindsSeen.Add(tPet.kindId);
			return new { rs = "1", cub = Cub(p), pet = PetList(p), essence = EssenceList(p) };
		};
		// image: the kinds the player has owned that the codex lists (those with a price)
		mHandlers["image"] = (q, p) => { Units(p); return new { image = new { cids = string.Join(",", p.kindsSeen.Where(_k => Base(_k)[2] != "0")) } }; };
	}
}
