// Stand-in for the game server's part for shops, payment, VIP and the paid events: the handlers of these requests.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public partial class Game {
	void AddShops() {
	}
}
