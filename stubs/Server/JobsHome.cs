// Stand-in for the game server's part for the home town, its buildings and screens: the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public partial class Game {
	void AddHome() {
	}
}
