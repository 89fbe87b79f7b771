// Stand-in for the game's servers (gateway, member server, game server, notice file and resource server), all on
// one address: an HttpListener on 127.0.0.1 answering the paths the game builds, as if the phone's network
// resolved each of the game's hosts to this machine. Usage: Server.exe [--port N] [--data DIR] [--files DIR]
// [--start-level N] [--start-gold N] (a new player's level and gold, default 1 and 10000)
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class Server {
	public static int Main(string[] _args) {
		int tPort = 8700;
		Game.Player tStart = new Game.Player();
		string tData = "data", tFiles = Path.Combine(Path.GetTempPath(), "server-standin");
		for(int i = 0; i + 1 < _args.Length; i += 2) {
			switch(_args[i]) {
				case "--port": tPort = int.Parse(_args[i + 1]); break;
				case "--data": tData = _args[i + 1]; break;
				case "--files": tFiles = _args[i + 1]; break;
				case "--start-level": tStart.lvl = int.Parse(_args[i + 1]); break;
				case "--start-gold": tStart.gold = int.Parse(_args[i + 1]); break;
			}
		}
		Start(tPort, tData, tFiles, tStart).Join();
		return 0;
	}

	// Builds the resources and answers on 127.0.0.1:_port from a background thread; a new player starts with
	// _start's level and gold, and _newGuides as the guide list (null: the whole guide).
	public static Thread Start(int _port, string _data, string _files, Game.Player _start = null, string _newGuides = null) {
		string tBase = "http://127.0.0.1:" + _port + "/";
		Res tRes = new Res(_data, _files);
		Game tGame = new Game(tBase, tRes, _start ?? new Game.Player()) { NewGuides = _newGuides ?? Game.GUIDES };
		HttpListener tListener = new HttpListener();
		tListener.Prefixes.Add(tBase);
		tListener.Start();
		Console.WriteLine("[server] listening on " + tBase + ", data from " + Path.GetFullPath(_data));
		Thread tThread = new Thread(() => {
			while(true) {
				HttpListenerContext tCtx = tListener.GetContext();
				try {
					Answer(tCtx, tGame, tRes);
				} catch(Exception e) {
					Console.WriteLine("[server] " + tCtx.Request.Url + " failed: " + e);
					Reply(tCtx, 500, new byte[0]);
				}
			}
		}) { IsBackground = true };
		tThread.Start();
		return tThread;
	}

	// One request: a resource path (".../AD/<file>"), the notice file, or a PHP path of the game's servers.
	static void Answer(HttpListenerContext _ctx, Game _game, Res _res) {
		string tPath = Uri.UnescapeDataString(_ctx.Request.Url.AbsolutePath);
		string tFile = tPath.Substring(tPath.LastIndexOf('/') + 1);
		NameValueCollection tQuery = HttpUtility.ParseQueryString(_ctx.Request.Url.Query);
		int tAd = tPath.IndexOf("/Res/AD/");
		byte[] tBody = tAd >= 0 ? _res.Get(tPath.Substring(tAd + 8))
			: tFile == "board_hmt.txt" ? Encoding.UTF8.GetBytes(_game.Notice())
			: tFile.EndsWith(".php") ? Encoding.UTF8.GetBytes(_game.Call(tFile, tQuery))
			: null;
		Console.WriteLine("[server] " + tPath + (tFile.EndsWith(".php") ? _ctx.Request.Url.Query : "") + (tBody == null ? " -> 404" : ""));
		Reply(_ctx, tBody == null ? 404 : 200, tBody ?? new byte[0]);
	}

	static void Reply(HttpListenerContext _ctx, int _status, byte[] _body) {
		_ctx.Response.StatusCode = _status;
		_ctx.Response.ContentLength64 = _body.Length;
		_ctx.Response.OutputStream.Write(_body, 0, _body.Length);
		_ctx.Response.Close();
	}
}
