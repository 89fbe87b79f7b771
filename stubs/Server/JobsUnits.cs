// Stand-in for the game server's part for units and pets: the player's units and the handlers of these requests.
// For other areas (methods of Game):
//   public Dictionary<string, object> AddUnit(Player _p, int _kindId)  adds a level-1 unit of that config_base kind,
//                                                                        returns its JSON (the game's DNetUnit)
//   public List<Pet> Units(Player _p)                                   the player's units (starter team on first use);
//                                                                        Pet: id, kindId, lv, star, leader, locked, defence,
//                                                                        Json() = DNetUnit JSON
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		public List<Pet> units;
		public int unitSlot = 20, nextUnitId = 1;
		public HashSet<int> kindsSeen = new HashSet<int>();
		// awakening essences by id (a new player has a few water essences I)
		public Dictionary<int, int> essences = new Dictionary<int, int> { { 11001, 3 } };
	}

	// A unit the player owns; stats are worked out from its config_base row and level.
	public class Pet {
		public int id, kindId, lv = 1, exp, star, spoint;
		public bool leader, locked, defence;
		public int defenceSort;
	}

	// Rows of a DB_Unit table by their first column, the columns '|'-joined in the query (read once per query).
	readonly Dictionary<string, Dictionary<int, string[]>> mTables = new Dictionary<string, Dictionary<int, string[]>>();

	string[] Row(string _sql, int _key) {
		Dictionary<int, string[]> tTable;
		if(!mTables.TryGetValue(_sql, out tTable)) {
			mTables[_sql] = tTable = new Dictionary<int, string[]>();
			foreach(string tRow in mRes.Column("DB_Unit", _sql)) {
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
			foreach(string tKind in mRes.Column("DB_Unit", "SELECT kindId FROM config_base WHERE wakeFromId = 0 AND sell > 0 ORDER BY kindId LIMIT 3"))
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
			{ "rune", new Dictionary<string, object> { { "ts", new object[0] } } },
			{ "wakemat", (tB[18] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(_s => _s.Split(',')).Where(_a => _a.Length > 1)
				.Select(_a => new Dictionary<string, object> { { "id", int.Parse(_a[0]) }, { "num", int.Parse(_a[1]) } }).ToList() },
		};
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

	void AddUnits() {
		mHomeParts.Add((home, p) => { home["pet"] = PetList(p); home["essence"] = EssenceList(p); });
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
		// image: the kinds the player has owned, for the codex
		mHandlers["image"] = (q, p) => { Units(p); return new { image = new { cids = string.Join(",", p.kindsSeen) } }; };
	}
}
