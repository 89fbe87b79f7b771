// Stand-in for the game server's part for settings, chat, storehouse and compound: the handlers of these requests
// and the chat, one list of messages on this server shared by all players.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

public partial class Game {
	public partial class Player {
		public int img;   // the avatar's unit kind (0: the default)
	}

	const int RENAME_GEMS = 200, CHAT_KEEP = 50;
	// chat messages, newest first (RDScroll.Ts); the chat starts with a greeting from another player
	List<Dictionary<string, object>> mChats;
	static int sChatId;   // message ids keep growing across the servers of one process, as a real server's do

	List<Dictionary<string, object>> Chats() {
		if(mChats == null) {
			mChats = new List<Dictionary<string, object>>();
			Other tOther = Others()[Others().Count - 1];
			AddChat(1, 0, tOther.id, tOther.name, tOther.lv, tOther.headid, "Hello everyone!");
		}
		return mChats;
	}

	// a message from another player or the player (tests make other players speak through it)
	public void AddChat(int _channel, int _guild, string _uid, string _name, int _lv, int _img, string _text) {
		// mystar: the sender's arena title, the game shows weekly award row 15 - mystar: the first row of the data
		int tMystar = 15 - mRes.Column("DB", "SELECT MIN(id) FROM config_pvp_weekly_award").Select(int.Parse).First();
		Chats().Insert(0, new Dictionary<string, object> { { "i", ++sChatId }, { "t", _channel }, { "g", _guild }, { "u", _uid }, { "n", _name }, { "l", _lv },
			{ "m", _img }, { "c", _text }, { "leader", _img }, { "lstar", 1 }, { "wake", 0 }, { "chg", 0 }, { "mystar", tMystar }, { "e", "0" } });
		if(mChats.Count > CHAT_KEEP) mChats.RemoveAt(CHAT_KEEP);
	}

	// the messages this player sees: the world channel and the player's own guild's
	object Scroll(Player _p) {
		return new { e = 0, cs = new object[0], ts = Chats().Where(_c => (int)_c["t"] == 1 || (_p.guildId != 0 && (int)_c["g"] == _p.guildId)).ToList() };
	}

	void AddSettings() {
		mCubParts.Add((cub, p) => { if(p.img != 0) cub["img"] = p.img; });
		// h3 the avatar: the kind of one of the player's units
		mHandlers["action.h3"] = (q, p) => {
			int tKind = Int(q, "a");
			if(!Units(p).Any(_u => _u.kindId == tKind)) return new { stat = "No such unit." };
			p.img = tKind;
			return new { cub = Cub(p) };
		};
		// a2 rename for gems
		mHandlers["action.a2"] = (q, p) => {
			string tName = (q["b"] ?? "").Trim();
			if(tName == "") return new { stat = "Name required." };
			if(p.gem < RENAME_GEMS) return new { stat = "Not enough gems." };
			if(PlayerNamed(tName) != null) return new { stat = "Name already taken." };
			p.gem -= RENAME_GEMS;
			p.name = tName;
			return new { cub = Cub(p) };
		};
		// h4 send a chat message on channel c (1 world, 2 guild)
		mHandlers["action.h4"] = (q, p) => {
			int tChannel = Int(q, "c");
			string tText = (q["b"] ?? "").Trim();
			if(tText == "" || (tChannel != 1 && tChannel != 2)) return new { stat = "Nothing to send." };
			if(tChannel == 2 && p.guildId == 0) return new { stat = "Not in a guild." };
			AddChat(tChannel, tChannel == 2 ? p.guildId : 0, p.sguid, p.name, p.lvl, (int)((Dictionary<string, object>)Cub(p))["img"], tText);
			return new { scroll = Scroll(p) };
		};
		// essences owned; h1 compound the essence a from compCnt of the one below it for compMny gold
		mHandlers["essence"] = (q, p) => new { essence = EssenceList(p) };
		mHandlers["action.h1"] = (q, p) => {
			int tTo = Int(q, "a"), tHave;
			string[] tFrom = mRes.Column("DB", "SELECT id||'|'||compCnt||'|'||compMny||'|'||toId FROM config_essence WHERE toId > 0").Select(_r => _r.Split('|')).FirstOrDefault(_r => _r[3] == tTo.ToString());
			if(tFrom == null) return new { stat = "No such essence." };
			int tId = int.Parse(tFrom[0]), tCnt = int.Parse(tFrom[1]), tGold = int.Parse(tFrom[2]);
			p.essences.TryGetValue(tId, out tHave);
			if(p.gold < tGold) return new { stat = "Not enough gold." };
			if(tHave < tCnt) return new { stat = "Not enough essences." };
			p.gold -= tGold;
			p.essences[tId] = tHave - tCnt;
			int tMade;
			p.essences.TryGetValue(tTo, out tMade);
			p.essences[tTo] = tMade + 1;
			return new { cub = Cub(p), essence = EssenceList(p) };
		};
	}
}
