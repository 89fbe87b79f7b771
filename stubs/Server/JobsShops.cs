// Stand-in for the game server's part for shops, payment, VIP and the paid events: the handlers of these requests.
// Stock comes from data/ (config_item potions, config_gemshop, config_giftshop, config_vip); the paid packages, event
// tiers and prices below are this server's own fixed lists. Payment is only credited through p4 (the game's pay
// callback after a paid store answer, which the Android stand-in never gives).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		public int honor = 100, paid, spent, orders, catUses, magicRefreshes, magicSlots = 4;
		public DateTime catDay, magicFrom = DateTime.UtcNow;
		public readonly Dictionary<int, int> shopItems = new Dictionary<int, int>(), discountBought = new Dictionary<int, int>(), miko = new Dictionary<int, int>();
		public readonly Dictionary<int, DateTime> honorBought = new Dictionary<int, DateTime>();
		public readonly HashSet<int> vipBought = new HashSet<int>(), magicBought = new HashSet<int>(), payTiersGot = new HashSet<int>(), costTiersGot = new HashSet<int>(), dailyGot = new HashSet<int>();
		public readonly HashSet<DateTime> paidDays = new HashSet<DateTime>();
	}

	// paid packages: gems, price, product id
	static readonly object[][] PACKAGES = { new object[] { 60, "120", "gem60" }, new object[] { 300, "600", "gem300" }, new object[] { 980, "1960", "gem980" } };
	// event tiers (gems paid or spent) and their awards "id,num;..."
	static readonly int[] TIERS = { 60, 300, 980 };
	static readonly string[] TIER_AWARDS = { "1002,5000", "1002,20000;20008,1", "1003,100;20008,3" };
	const int DAILY_GEMS = 60, DAILY_DAYS = 3, MAGIC_SECONDS = 3600, MAGIC_REFRESH_GEMS = 20;
	static readonly int[][] MAGIC_UNLOCKS = { new[] { 0, 5000 }, new[] { 50, 0 } };   // g gems, s gold

	void AddShops() {
		mCubParts.Add((c, p) => {
			c["aglory"] = p.honor;
			c["v"] = Vip(p);
			Dictionary<string, object> tTips = (Dictionary<string, object>)c["tips"];
			tTips["tip25"] = tTips["tip26"] = tTips["tip27"] = "1,0";
			tTips["tip15"] = "1," + TIERS.Where((n, i) => p.paid >= n && !p.payTiersGot.Contains(i)).Count();
			tTips["tip16"] = "1," + TIERS.Where((n, i) => p.spent >= n && !p.costTiersGot.Contains(i)).Count();
			tTips["tip24"] = "1," + Enumerable.Range(1, DAILY_DAYS).Count(d => d <= p.paidDays.Count && !p.dailyGot.Contains(d));
		});
		mHomeParts.Add((h, p) => h["witchwish"] = Witchwish(p));

		// shop: honor items, gem items (stamina, gold), gifts
		mHandlers["honorshop"] = (q, p) => new { honorshop = HonorShop(p), cub = Cub(p) };
		mHandlers["action.j4"] = (q, p) => {
			object[] tItem = Potions().FirstOrDefault(r => (int)r[0] == Arg(q));
			if(tItem == null || HonorWait(p, (int)tItem[0]) > 0) return new { stat = "Sold out." };
			int tPrice = (int)tItem[2] * 10;
			if(p.honor < tPrice) return new { stat = "Not enough honor." };
			p.honor -= tPrice;
			p.honorBought[(int)tItem[0]] = DateTime.UtcNow;
			return new { stat = "Purchased.", honorshop = HonorShop(p), receive = Give(p, (int)tItem[0] + ",1"), cub = Cub(p) };
		};
		mHandlers["action.j5"] = (q, p) => {
			string[] tRow = Rows("DB", "SELECT id||'|'||itemPrice||'|'||powerNum||'|'||goldNum FROM config_gemshop").FirstOrDefault(r => r[0] == Arg(q).ToString());
			if(tRow == null) return new { stat = "No such item." };
			if(!Spend(p, int.Parse(tRow[1]))) return new { stat = "Not enough gems." };
			p.gold += int.Parse(tRow[3]);
			p.stamina += int.Parse(tRow[2]);
			return new { stat = "Purchased.", honorshop = HonorShop(p), receive = new { s = int.Parse(tRow[3]), p = int.Parse(tRow[2]) }, cub = Cub(p) };
		};
		mHandlers["action.j6"] = (q, p) => {
			string[] tRow = Rows("DB", "SELECT id||'|'||itemId||'|'||itemPrice FROM config_giftshop").FirstOrDefault(r => r[0] == Arg(q).ToString());
			if(tRow == null) return new { stat = "No such item." };
			if(!Spend(p, int.Parse(tRow[2]))) return new { stat = "Not enough gems." };
			return new { stat = "Purchased.", receive = Give(p, tRow[1] + ",1"), cub = Cub(p) };
		};

		// magic shop: four potions (more slots unlocked with gold or gems), refreshed free every hour or for gems
		mHandlers["magicshop"] = (q, p) => new { magicshop = MagicShop(p), cub = Cub(p) };
		mHandlers["action.j1"] = (q, p) => {
			object[] tItem = MagicStock(p).FirstOrDefault(r => (int)r[0] == Arg(q));
			if(tItem == null || p.magicBought.Contains((int)tItem[0])) return new { stat = "Sold out." };
			int tPrice = (int)tItem[2];
			if((int)tItem[3] == 1 ? p.gold < tPrice : !Spend(p, tPrice)) return new { stat = "Not enough." };
			if((int)tItem[3] == 1) p.gold -= tPrice;
			p.magicBought.Add((int)tItem[0]);
			return new { magicshop = MagicShop(p), receive = Give(p, tItem[1] + ",1"), cub = Cub(p) };
		};
		mHandlers["action.j2"] = (q, p) => {
			int tNext = p.magicSlots - 4;
			if(tNext >= MAGIC_UNLOCKS.Length) return new { stat = "All slots are open." };
			int[] tCost = MAGIC_UNLOCKS[tNext];
			if(p.gold < tCost[1] || !Spend(p, tCost[0])) return new { stat = "Not enough." };
			p.gold -= tCost[1];
			p.magicSlots++;
			return new { magicshop = MagicShop(p), cub = Cub(p) };
		};
		mHandlers["action.j3"] = (q, p) => {
			if(MagicLeft(p) > 0 && !Spend(p, MAGIC_REFRESH_GEMS)) return new { stat = "Not enough gems." };
			p.magicRefreshes++;
			p.magicBought.Clear();
			p.magicFrom = DateTime.UtcNow;
			return new { magicshop = MagicShop(p), cub = Cub(p) };
		};

		// payment: packages and VIP state; p4 credits a paid order the game reports, payQuery finds none pending
		mHandlers["payratio"] = (q, p) => new { payratio = PayRatio(p), cub = Cub(p) };
		mHandlers["payQuery"] = (q, p) => new { rs = "0", payratio = PayRatio(p), cub = Cub(p) };
		mHandlers["action.p4"] = (q, p) => {
			string[] tParts = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(q["p"] ?? "")).Split(new[] { "@@" }, StringSplitOptions.None);
			object[] tPack = PACKAGES.FirstOrDefault(k => tParts.Contains((string)k[2])) ?? PACKAGES.FirstOrDefault(k => (string)k[1] == tParts.Last());
			if(tPack == null) return new { rs = "0", cub = Cub(p) };
			p.gem += (int)tPack[0];
			p.paid += (int)tPack[0];
			p.paidDays.Add(DateTime.UtcNow.Date);
			p.orders++;
			return new { rs = "1", palipay = new { o = "order" + p.orders, d = tPack[0] + " gems", i = tPack[2], p = tPack[1], s = tPack[2], c = tPack[0] }, payratio = PayRatio(p), cub = Cub(p) };
		};
		mHandlers["action.o13"] = (q, p) => {
			int tLv = Arg(q);
			string[] tRow = Rows("DB", "SELECT lv||'|'||boxPrice||'|'||boxContent FROM config_vip").FirstOrDefault(r => r[0] == tLv.ToString());
			if(tRow == null || tLv < 1 || tLv > Vip(p) || p.vipBought.Contains(tLv)) return new { er = "Not available." };
			if(!Spend(p, int.Parse(tRow[1]))) return new { er = "Not enough gems." };
			p.vipBought.Add(tLv);
			string[] tBox = tRow[2].Split(',');
			return new { receive = Give(p, string.Join(",", tBox.Skip(tBox.Length - 2))), cub = Cub(p) };
		};

		// fortune cat: uses a day by VIP level (config_vip), the first free, then gems, each for gold
		mHandlers["plutus"] = (q, p) => new { plutus = Plutus(p), cub = Cub(p) };
		mHandlers["action.o1"] = (q, p) => {
			Plutus(p);
			if(p.catUses >= CatUses(p)) return new { er = "No more today." };
			if(!Spend(p, CatCost(p))) return new { er = "Not enough gems." };
			p.gold += CatGold(p);
			p.catUses++;
			return new { rs = "1", plutus = Plutus(p), cub = Cub(p) };
		};

		// miko blessing: each blessing raised a level for gold
		mHandlers["action.n1"] = (q, p) => {
			int tId = Arg(q), tLv;
			p.miko.TryGetValue(tId, out tLv);
			if(tId < 1 || tId > 4 || tLv >= 5) return new { er = "Not available." };
			if(p.gold < MikoGold(tLv)) return new { er = "Not enough gold." };
			p.gold -= MikoGold(tLv);
			p.miko[tId] = tLv + 1;
			return new { witchwish = Witchwish(p), cub = Cub(p) };
		};

		// limited-time events: cumulative pay and spend tiers, daily pay, pay ranking, discount shop
		mHandlers["saleact"] = (q, p) => new { saleact = new { paycnt = Tiers(1, p.paid, p.payTiersGot), costcnt = Tiers(2, p.spent, p.costTiersGot) }, cub = Cub(p) };
		mHandlers["action.o14"] = (q, p) => Tier(p, Arg(q), p.paid, p.payTiersGot);
		mHandlers["action.o15"] = (q, p) => Tier(p, Arg(q), p.spent, p.costTiersGot);
		mHandlers["dailypay"] = (q, p) => new { dailypay = DailyPay(p), cub = Cub(p) };
		mHandlers["action.o17"] = (q, p) => {
			int tDay = Arg(q);
			if(tDay < 1 || tDay > DAILY_DAYS || tDay > p.paidDays.Count || p.dailyGot.Contains(tDay)) return new { er = "Not available." };
			p.dailyGot.Add(tDay);
			return new { dailypay = DailyPay(p), receive = Give(p, "1002," + 3000 * tDay), cub = Cub(p) };
		};
		mHandlers["paygoldrank"] = (q, p) => {
			List<Player> tRank = mPlayers.Values.Where(x => x.paid > 0).OrderByDescending(x => x.paid).ToList();
			return new { paygoldrank = new { btime = Day(0), etime = Day(7), des = "Awards by gems paid during the event.", mypay = p.paid, myrank = tRank.IndexOf(p) + 1,
				ts = tRank.Select((x, i) => new { i = i + 1, n = x.name, cnt = x.paid.ToString() }).ToArray(),
				gs = TIER_AWARDS.Reverse().Select((a, i) => new { i = (i + 1).ToString(), info = a }).ToArray() }, cub = Cub(p) };
		};
		mHandlers["discountshop"] = (q, p) => new { discountshop = DiscountShop(p), cub = Cub(p) };
		mHandlers["action.o18"] = (q, p) => {
			object[] tItem = Potions().FirstOrDefault(r => (int)r[0] == Arg(q));
			int tBought;
			if(tItem == null) return new { er = "No such item." };
			p.discountBought.TryGetValue((int)tItem[0], out tBought);
			if(tBought >= 3) return new { er = "Sold out." };
			if(!Spend(p, (int)tItem[2])) return new { er = "Not enough gems." };
			p.discountBought[(int)tItem[0]] = tBought + 1;
			return new { discountshop = DiscountShop(p), receive = Give(p, tItem[0] + ",1"), cub = Cub(p) };
		};
	}

	static int Arg(NameValueCollection _q) { int tA; int.TryParse(_q["a"], out tA); return tA; }
	static string Day(int _add) { return DateTime.UtcNow.Date.AddDays(_add).ToString("yyyy-MM-dd"); }

	List<string[]> Rows(string _db, string _sql) { return mRes.Column(_db, _sql).Select(r => r.Split('|')).ToList(); }

	// potions of config_item: id, name, buyPrice
	List<object[]> Potions() {
		return Rows("DB", "SELECT id||'|'||name||'|'||buyPrice FROM config_item WHERE kind = 7 ORDER BY id").Select(r => new object[] { int.Parse(r[0]), r[1], int.Parse(r[2]) }).ToList();
	}

	bool Spend(Player _p, int _gems) {
		if(_p.gem < _gems) return false;
		_p.gem -= _gems;
		_p.spent += _gems;
		return true;
	}

	// items "id,num;..." into the record, as the reply's receive (gold and gems as numbers, config_essence ids as essences)
	object Give(Player _p, string _items) {
		int tGold = 0, tGems = 0;
		List<object> tList = new List<object>(), tEssences = new List<object>();
		foreach(string[] tIt in _items.Split(';').Select(s => s.Split(','))) {
			int tId = int.Parse(tIt[0]), tNum = int.Parse(tIt[1]), tHave;
			if(tId == 1002) { _p.gold += tNum; tGold += tNum; continue; }
			if(tId == 1003) { _p.gem += tNum; tGems += tNum; continue; }
			bool tEssence = Row("SELECT id FROM config_essence", tId, "DB") != null;
			Dictionary<int, int> tStore = tEssence ? _p.essences : _p.shopItems;
			tStore.TryGetValue(tId, out tHave);
			tStore[tId] = tHave + tNum;
			if(tEssence) tEssences.Add(new { id = tId, num = tNum });
			else tList.Add(new { id = tId, count = tNum });
		}
		return new { s = tGold, g = tGems, item = tList, essence = tEssences };
	}

	int HonorWait(Player _p, int _id) {
		DateTime tAt;
		return _p.honorBought.TryGetValue(_id, out tAt) ? Math.Max(0, (int)(tAt.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds) : 0;
	}

	object HonorShop(Player _p) {
		return new {
			ts = Potions().Select(r => new { id = (int)r[0], kind = 1, iid = (int)r[0], price = (int)r[2] * 10, leftcnt = HonorWait(_p, (int)r[0]) > 0 ? 0 : 1, cdday = 1, btime = HonorWait(_p, (int)r[0]) }).ToArray(),
			gs = Rows("DB", "SELECT id FROM config_gemshop").Select(r => new { id = int.Parse(r[0]), locked = 0, limit = "", btime = 0, buy = "" }).ToArray(),
		};
	}

	int MagicLeft(Player _p) { return Math.Max(0, MAGIC_SECONDS - (int)(DateTime.UtcNow - _p.magicFrom).TotalSeconds); }

	// stock: slot, item id, price, currency (1 gold, 2 gems); potions in turn from the refresh count
	List<object[]> MagicStock(Player _p) {
		List<object[]> tPotions = Potions();
		return Enumerable.Range(0, _p.magicSlots).Select(i => tPotions[(i + _p.magicRefreshes) % tPotions.Count])
			.Select((r, i) => new object[] { i + 1, r[0], i % 2 == 0 ? (int)r[2] * 100 : (int)r[2], i % 2 == 0 ? 1 : 2 }).ToList();
	}

	object MagicShop(Player _p) {
		return new { g = MAGIC_REFRESH_GEMS, time = MagicLeft(_p),
			ts = MagicStock(_p).Select(r => new { i = (int)r[0], kind = 3, flag = _p.magicBought.Contains((int)r[0]) ? 1 : 0, costsilver = (int)r[2], ctype = (int)r[3], num = 1, reel = (int)r[1] }).ToArray(),
			fs = MAGIC_UNLOCKS.Skip(_p.magicSlots - 4).Select(u => new { g = u[0], s = u[1] }).ToArray() };
	}

	// VIP level: the highest config_vip level whose openGold the gems paid and the VIP exp reach
	int Vip(Player _p) {
		return Rows("DB", "SELECT lv||'|'||openGold FROM config_vip").Where(r => _p.paid + _p.vipXp > 0 && _p.paid + _p.vipXp >= int.Parse(r[1])).Select(r => int.Parse(r[0])).DefaultIfEmpty(0).Max();
	}

	object PayRatio(Player _p) {
		int tMax = Rows("DB", "SELECT lv FROM config_vip").Select(r => int.Parse(r[0])).Max(), tVip = Vip(_p);
		return new { vip = tVip, vipmax = tMax, gold = _p.paid,
			vflag = string.Join(",", Enumerable.Range(1, tMax).Select(l => _p.vipBought.Contains(l) ? "2" : l <= tVip ? "1" : "0").ToArray()),
			fs = PACKAGES.Select(k => new { g = (int)k[0], r = (string)k[1], s = (string)k[2], t = 1, title = k[0] + " gems", des = k[0] + " gems", f = 0, b = 0 }).ToArray() };
	}

	int CatUses(Player _p) { return Rows("DB", "SELECT lv||'|'||zhaocaimaoNum FROM config_vip").Where(r => r[0] == Vip(_p).ToString()).Select(r => int.Parse(r[1])).FirstOrDefault(); }
	int CatCost(Player _p) { return 20 * _p.catUses; }
	int CatGold(Player _p) { return 1000 * _p.lvl; }

	object Plutus(Player _p) {
		if(_p.catDay != DateTime.UtcNow.Date) { _p.catDay = DateTime.UtcNow.Date; _p.catUses = 0; }
		return new { n = (CatUses(_p) - _p.catUses) + "/" + CatUses(_p), l = CatCost(_p) + "/" + CatGold(_p), b = 0 };
	}

	static int MikoGold(int _lv) { return 1000 * (_lv + 1); }

	object Witchwish(Player _p) {
		return new { ts = Enumerable.Range(1, 4).Select(i => new { id = i, lv = _p.miko.ContainsKey(i) ? _p.miko[i] : 0, maxlv = 5, open = 1, addvals = "1,2,3,4,5",
			items = "0,0,0,0,0", silvers = string.Join(",", Enumerable.Range(0, 5).Select(l => MikoGold(l).ToString()).ToArray()) }).ToArray() };
	}

	// an event's tiers: f 0 not reached, 1 to claim, 2 claimed
	object Tiers(int _type, int _cnt, HashSet<int> _got) {
		return new { type = _type, btime = Day(0), etime = Day(7), cnt = _cnt,
			ps = TIERS.Select((n, i) => new { i, n, f = _got.Contains(i) ? 2 : _cnt >= n ? 1 : 0, info = TIER_AWARDS[i] }).ToArray() };
	}

	object Tier(Player _p, int _i, int _cnt, HashSet<int> _got) {
		if(_i < 0 || _i >= TIERS.Length || _cnt < TIERS[_i] || _got.Contains(_i)) return new { er = "Not available." };
		_got.Add(_i);
		return new { receive = Give(_p, TIER_AWARDS[_i]), cub = Cub(_p) };
	}

	object DailyPay(Player _p) {
		return new { btime = Day(0), etime = Day(DAILY_DAYS), ts = Enumerable.Range(1, DAILY_DAYS).Select(d => new { d, m = DAILY_GEMS,
			f = _p.dailyGot.Contains(d) ? 2 : d <= _p.paidDays.Count ? 1 : 0, c = "1002," + 3000 * d }).ToArray() };
	}

	object DiscountShop(Player _p) {
		return new { btime = Day(0), etime = Day(7), des = "Potions at half price, 3 each.",
			ts = Potions().Select(r => new { id = (int)r[0], iid = (int)r[0], num = 1, name = (string)r[1], lprice = (int)r[2] * 2, nprice = (int)r[2], maxbuy = 3,
				leftcnt = _p.discountBought.ContainsKey((int)r[0]) ? _p.discountBought[(int)r[0]] : 0 }).ToArray() };
	}
}
