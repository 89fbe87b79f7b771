using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// A request goes out as the game sends it (RgNetwork.SendHttp → WWW) to a listener on 127.0.0.1 that answers the
	// reply text set for the request's name, and comes back through RgNetwork → RgDataDecode to a RgDataGet handler.
	public class ReplyPathTests {
		static readonly HttpListener mListener = new HttpListener();
		static readonly string mAddress;

		static ReplyPathTests() {
			TcpListener tFree = new TcpListener(IPAddress.Loopback, 0);
			tFree.Start();
			mAddress = "127.0.0.1:" + ((IPEndPoint)tFree.LocalEndpoint).Port;
			tFree.Stop();
			mListener.Prefixes.Add("http://" + mAddress + "/");
			mListener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}
		static readonly Dictionary<string, string> mReplies = new Dictionary<string, string>();
		static readonly List<NameValueCollection> mAsked = new List<NameValueCollection>();

		// The request's name as the dispatcher reads it: member.php → server, login.php → login, ac (or key for ac=action).
		static string Name(string _path, NameValueCollection _q) {
			return _path.EndsWith("member.php") ? "server" : _path.EndsWith("login.php") ? "login" : _q["ac"] == "action" ? _q["key"] : _q["ac"];
		}

		static void Serve() {
			while(true) {
				HttpListenerContext tCtx = mListener.GetContext();
				NameValueCollection tQuery = new NameValueCollection();
				foreach(string tPair in tCtx.Request.Url.Query.TrimStart('?').Split('&')) {
					string[] tKv = tPair.Split(new[] { '=' }, 2);
					tQuery.Add(tKv[0], tKv.Length > 1 ? System.Uri.UnescapeDataString(tKv[1]) : "");
				}
				string tText;
				lock(mReplies) {
					mAsked.Add(tQuery);
					mReplies.TryGetValue(Name(tCtx.Request.Url.AbsolutePath, tQuery) ?? "", out tText);
				}
				byte[] tBody = Encoding.UTF8.GetBytes(tText ?? "{}");
				tCtx.Response.OutputStream.Write(tBody, 0, tBody.Length);
				tCtx.Response.Close();
			}
		}

		// The game as the boot scene and the SDK's version check build it (VeldeTor, then VeldeTor.Init), signed in
		// to the listener's game server. The SDK object is made beforehand so that no sign-in flow starts by itself.
		static UMain Boot(params string[] _replies) {
			PlayerLoop.Reset();
			TestData.UseDatabases();
			StandIn.ServerAddress = mAddress;
			lock(mReplies) { mReplies.Clear(); mAsked.Clear(); }
			Reply(_replies);
			Dt.inst = null;   // as the game's logout does
			((GameObject)Resources.Load("App/ConfigApp")).AddComponent<EditorConfigApp>().showAndroidLog = true;   // the boot scene's prefab
			TheSDK.instance = new GameObject("VeldeTor").AddComponent<JPAndroid>();
			new GameObject("Root").AddComponent<VeldeTor>();
			VeldeTor.instance.Init();
			Dt.inst.dServerURL = "http://" + StandIn.ServerAddress + "/";
			PlayerLoop.Step();
			return UI.instance.uMain;
		}

		// name, reply text, name, reply text, ...
		static void Reply(params string[] _pairs) {
			lock(mReplies) for(int i = 0; i + 1 < _pairs.Length; i += 2) mReplies[_pairs[i]] = _pairs[i + 1];
		}

		static void Frames(int _n = 3) {
			for(int i = 0; i < _n; i++) PlayerLoop.Step();
		}

		const string CUB = "{\"i\":\"s9\",\"n\":\"hero\",\"img\":100001,\"l\":3,\"e\":\"5/100\",\"p\":\"40/50\",\"pp\":\"5/5\",\"g\":120,\"s\":900,\"pow\":12.5,\"tips\":{\"tip01\":\"0\",\"tip15\":\"1\",\"tip16\":\"1\",\"tip24\":\"0\",\"tip26\":\"0\",\"tip27\":\"0\"}}";

		// server (member.php) → SetServerList, login (login.php) → SetLogin, home → SetHome → InitHomeData, each reply
		// filling Dt and sending the next request with what the last one gave.
		[Fact]
		public void SignInRepliesFillTheAccountAndTheHomeData() {
			UMain tMain = Boot(
				"server", "{\"devicetoken\":\"d1\",\"rguid\":\"u9\",\"rgusk\":\"k9\",\"rgtype\":0,\"version\":{\"i\":\"1\",\"st\":45,\"ts\":[{\"i\":\"1\",\"f\":\"2\",\"n\":\"S1\",\"w\":\"http://" + mAddress + "/\",\"o\":\"1\",\"name\":\"hero\",\"lvl\":\"3\"}]}}",
				"login", "{\"sguid\":\"s9\",\"sgusk\":\"g9\",\"sgtype\":0,\"needuseragree\":0,\"cub\":" + CUB + "}",
				"home", "{\"cub\":" + CUB + ",\"csb\":{\"g\":1,\"gt\":2.5,\"s\":3,\"st\":4.5},\"map\":{\"blocks\":[],\"city\":[],\"bnum\":\"\",\"cnum\":\"\"},"
					+ "\"pet\":{\"slot\":20,\"ts\":[{\"i\":7,\"ki\":100001,\"lv\":\"5\"}]},\"guide\":{\"guides\":\"\"},\"build\":{\"ts\":[]},\"bag\":{\"ts\":[]}}");
			tMain.InitAssetUI();   // the download screen the sign-in starts from
			tMain.UpdateAccount();
			Frames(10);
			Assert.Equal("k9", Dt.inst.dUsk);
			Assert.Equal(45, Dt.inst.dVersion.st);
			Assert.Equal("http://" + mAddress + "/", Dt.inst.dServerURL);

			Dt.inst.dPlayerName = "hero";   // the enter button, then the SDK's "verified" answer
			tMain.uAccount.ProcessLoginAction(0);
			Frames(10);
			Assert.Equal("s9", Dt.inst.dSgUid);
			Assert.Contains(mAsked, _q => _q["ac"] == "home" && _q["uid"] == "s9" && _q["usk"] == "g9");
			Assert.Equal(120, Dt.inst.dCub.g);
			Assert.Equal(12.5, Dt.inst.dCub.pow);
			Assert.Equal(2.5, Dt.inst.dCsb.gt);
			RDUnit tUnit = Dt.inst.dPetTest.unitList[0];
			Assert.Equal(new object[] { 7, 100001, 5, "Aqua" }, new object[] { tUnit.id, tUnit.kindId, tUnit.lv, tUnit.name });
		}

		// One request of each family, sent as its window sends it, reaches the handler for its ac or key: the handler
		// fills Dt with the reply's fields in their types (or, for w2, sends the task list request it answers with).
		[Fact]
		public void EachFamilysRequestReachesItsHandler() {
			UMain tMain = Boot(
				"mail", "{\"cub\":" + CUB + ",\"mail\":{\"fn\":2,\"gn\":3,\"ts\":[]}}",
				"k7", "{\"mlist\":{\"ts\":[{\"id\":4,\"title\":\"hi\",\"status\":0,\"from\":\"gm\"}]}}",
				"honorshop", "{\"honorshop\":{\"ts\":[{\"id\":5,\"kind\":1,\"iid\":1002,\"price\":30,\"leftcnt\":2}],\"gs\":[]}}",
				"j5", "{\"honorshop\":{\"ts\":[{\"id\":5,\"kind\":1,\"iid\":1002,\"price\":45,\"leftcnt\":1}],\"gs\":[]}}",
				"d3", "{\"rs\":\"1\",\"pet\":{\"slot\":30,\"ts\":[{\"i\":8,\"ki\":200001,\"lv\":\"2\"}]}}",
				"f1", "{\"cub\":" + CUB.Replace("120", "77") + ",\"tg\":\"3\",\"getpt\":40,\"rate\":1.5,\"map\":{\"blocks\":[],\"city\":[],\"bnum\":\"\",\"cnum\":\"\"}}",
				"o2", "{\"online\":{\"time\":30,\"ts\":[{\"t\":2,\"id\":0,\"num\":500}]}}",
				"w2", "{\"rs\":\"1\"}");
			tMain.UpdateWinMail();
			Frames();
			tMain.AddShop();   // reads the player's cub that every reply refreshes
			Frames();
			Assert.Equal(30, Dt.inst.dShopHounor.honorList[0].price);
			RgNetwork.SendHttp(tMain, "action", "&key=j5&a=5", 0);
			RgNetwork.SendHttp(tMain, "action", "&key=d3&a=8", 0);
			RgNetwork.SendHttp(tMain, "action", "&key=f1&a=1", 0);
			RgNetwork.SendHttp(tMain, "action", "&key=o2", 0);
			RgNetwork.SendHttp(tMain, "action", "&key=w2&a=5", 0);
			Frames();
			Assert.Equal(3, Dt.inst.dMailAward.gn);   // the window opens on its award tab (2)
			Assert.Equal("hi", Dt.inst.dTextMailList.ts[0].title);
			Assert.Equal(45, Dt.inst.dShopHounor.honorList[0].price);
			Assert.Equal(new object[] { 30, 8, "Blaze" }, new object[] { Dt.inst.dPetTest.slot, Dt.inst.dPetTest.unitList[0].id, Dt.inst.dPetTest.unitList[0].name });
			Assert.Equal(new object[] { "3", 40, 1.5, 77 }, new object[] { Dt.inst.dTg, Dt.inst.dGetpt, Dt.inst.dRate, Dt.inst.dCub.g });
			Assert.Equal(500, Dt.inst.dOnline.ts[0].num);
			Assert.Contains(mAsked, _q => _q["ac"] == "task");
		}

		// A mail chest claimed with its box id as the action code (not 1, 2, 5 or 6) adds the reply's items to the bag once.
		[Fact]
		public void AMailChestsItemsReachTheBagOnce() {
			UMain tMain = Boot(
				"mail", "{\"cub\":" + CUB + ",\"mail\":{\"fn\":0,\"gn\":1,\"ts\":[]}}",
				"k4", "{\"mail\":{\"fn\":0,\"gn\":0,\"ts\":[]},\"receive\":{\"item\":[{\"id\":20001,\"count\":3}]}}");
			tMain.UpdateWinMail();
			Frames();
			int tBefore = RDBag.GetBagItem(20001).count;
			RgNetwork.SendHttp(tMain, "action", "&key=k4&a=9", 3);
			Frames();
			Assert.Equal(tBefore + 3, RDBag.GetBagItem(20001).count);
		}

		[Fact]
		public void SaleactWithTheDefaultActionCodeOpensTheLimitedTimeWindow() {
			UMain tMain = Boot("saleact", "{\"saleact\":{\"paycnt\":{\"type\":1,\"btime\":\"2020-01-01\",\"etime\":\"2030-01-01\",\"cnt\":5,\"ps\":[{\"i\":1,\"n\":100,\"f\":0,\"info\":\"gift\"}]}}}");
			Dt.inst.dCub = LitJson.JsonMapper.ToObject<MCub>(CUB);   // the signed-in player, whose tips list the events
			RgNetwork.SendHttp(tMain, "saleact");
			Frames();
			Assert.Equal(5, Dt.inst.dSaleact.paycnt.cnt);
			Assert.NotNull(tMain.uWinShortTermActivity.tf.Find("mShortTermActivityCont/mActivityMenuCont"));
		}

		[Fact]
		public void DailyPayWithNoDaysYetOpensItsTabWithoutAnError() {
			UMain tMain = Boot("dailypay", "{\"dailypay\":{\"btime\":\"2020-01-01\",\"etime\":\"2030-01-01\",\"ts\":[]}}");
			Dt.inst.dCub = LitJson.JsonMapper.ToObject<MCub>(CUB);
			List<LogType> tLogs = new List<LogType>();
			Application.RegisterLogCallback((_condition, _stackTrace, _type) => tLogs.Add(_type));
			try {
				RgNetwork.SendHttp(tMain, "dailypay");
				Frames(6);
			} finally {
				Application.RegisterLogCallback(null);
			}
			Assert.NotNull(tMain.uWinShortTermActivity.tf.Find("mShortTermActivityCont/mDailyPayCont/tContTim"));
			Assert.DoesNotContain(LogType.Exception, tLogs);
		}

		[Fact]
		public void AnErrorStatusReachesProcessErrorCodeAndNotTheHandler() {
			UMain tMain = Boot("o2", "{\"er\":\"17\",\"online\":{}}", "o3", "{\"STATUS\":301,\"timing\":{}}");
			RgNetwork.SendHttp(tMain, "action", "&key=o2");
			RgNetwork.SendHttp(tMain, "action", "&key=o3");
			Frames();
			Assert.Null(Dt.inst.dOnline);
			Assert.Null(Dt.inst.dTiming);
			List<string> tShown = new List<string>();
			foreach(UILabel tLabel in tMain.uNetwork.go.GetComponentsInChildren<UILabel>(true)) tShown.Add(tLabel.text + "");
			Assert.Contains(tShown, _t => _t.EndsWith("(17)"));
			Assert.Contains(tShown, _t => _t.EndsWith("(301)"));
		}
	}
}
