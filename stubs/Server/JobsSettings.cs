// Stand-in for the game server's part for settings, chat, storehouse and compound: the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public partial class Game {
	void AddSettings() {
	}
}
