// Stand-in for the game server's part for mail, tasks, sign-in and activities: the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public partial class Game {
	void AddTasks() {
	}
}
