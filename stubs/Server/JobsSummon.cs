// Stand-in for the game server's part for summon, gacha and the tavern: the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public partial class Game {
	void AddSummon() {
	}
}
