// Stand-in for the game server's part for fights: campaign, dungeons, arena, trial tower and demon exploration: the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public partial class Game {
	void AddFights() {
	}
}
