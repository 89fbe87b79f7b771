// Stand-in for the game server's part for friends, guild and guild war: the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public partial class Game {
	void AddFriends() {
	}
}
