using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.rg.VeldeTor;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class HomeTownTests {
		static HttpListener mListener;
		static string mAddress;
		static readonly List<string> mAsked = new List<string>();

		// A server on 127.0.0.1 that notes each request and answers none of them (404).
		static void Serve() {
			while(true) {
				HttpListenerContext tCtx = mListener.GetContext();
				lock(mAsked) mAsked.Add(tCtx.Request.Url.PathAndQuery);
				tCtx.Response.StatusCode = 404;
				tCtx.Response.Close();
			}
		}

		// The game as the boot scene and the SDK's version check build it (the SDK object made beforehand so that no
		// sign-in flow starts), signed in to the listener, with the server list's version and a home reply: chapter 1
		// cleared to 1-1, unit 11 (Aqua) in the defence team, rune 1 in the bag.
		static UMain Boot() {
			PlayerLoop.Reset();
			TestData.UseDatabases();
			if(mListener == null) {
				TcpListener tFree = new TcpListener(IPAddress.Loopback, 0);
				tFree.Start();
				mAddress = "127.0.0.1:" + ((IPEndPoint)tFree.LocalEndpoint).Port;
				tFree.Stop();
				mListener = new HttpListener();
				mListener.Prefixes.Add("http://" + mAddress + "/");
				mListener.Start();
				new Thread(Serve) { IsBackground = true }.Start();
			}
			StandIn.ServerAddress = mAddress;
			lock(mAsked) mAsked.Clear();
			Dt.inst = null;
			((GameObject)Resources.Load("App/ConfigApp")).AddComponent<EditorConfigApp>();
			TheSDK.instance = new GameObject("VeldeTor").AddComponent<JPAndroid>();
			new GameObject("Root").AddComponent<VeldeTor>();
			VeldeTor.instance.Init();
			Dt.inst.dServerURL = "http://" + StandIn.ServerAddress + "/";
			Dt.inst.dVersion = new MVersion();
			string tTips = string.Join(",", Enumerable.Range(1, 27).Select(i => "\"tip" + i.ToString("00") + "\":\"0\""));
			RgDataGet.InitHomeData(JsonMapper.ToObject<RgModel>("{\"cub\":{\"i\":\"1\",\"n\":\"me\",\"l\":10,\"e\":\"0/100\",\"p\":\"50/50\",\"pp\":\"5/5\","
				+ "\"taskguide\":\"0,0\",\"md\":\"\",\"tips\":{" + tTips + "}},\"csb\":{\"g\":0,\"gt\":0,\"s\":0,\"st\":0},"
				+ "\"map\":{\"blocks\":[{\"id\":1,\"progress\":101}],\"city\":[],\"bnum\":\"\",\"cnum\":\"\"},"
				+ "\"pet\":{\"slot\":20,\"ts\":[{\"i\":11,\"ki\":100001,\"lv\":\"1\",\"exp\":\"0/100\",\"defence\":1}]},"
				+ "\"rune\":{\"ts\":[{\"id\":1,\"setid\":1,\"idx\":1,\"quality\":1,\"salePrice\":50}]},\"build\":{\"ts\":[]},\"guide\":{\"guides\":\"\"}}"), false, null);
			PlayerLoop.Step();
			return UI.instance.uMain;
		}

		static void Tap(Transform _tf, string _path) {
			Transform tTf = _tf.Find(_path);
			Assert.True(tTf != null, "no " + _path);
			UICamera.Notify(tTf.gameObject, "OnClick", null);
			PlayerLoop.Step();
		}

		static IEnumerable<T> Under<T>(RgView _view) where T : Component {
			return _view.tf.GetComponentsInChildren<T>(true);
		}

		[Fact]
		public void TappingABuildingShowsThatBuildingsMenu() {
			UMain tMain = Boot();
			tMain.EnterSceneHome(true);
			tMain.UpdateHomeMenu();
			for(int i = 0; i < 30; i++) PlayerLoop.Step();   // the square's menu has come in
			UICamera.Notify(EHomeScene.instance.mBuildDic[Cf.BuildEnum.Summon].gameObject, "OnClick", null);
			for(int i = 0; i < 90; i++) PlayerLoop.Step();   // the camera has reached the building
			Transform tMenu = tMain.uHomeMenu.mHomeMenu.tf.Find("menuListContainer");
			Assert.Equal(new[] { "home_btn_zhaohuan", "home_btn_xinxi" }, tMenu.GetComponentsInChildren<UISprite>(true).Select(s => s.spriteName).ToArray());
		}

		[Fact]
		public void TappingAChapterOnTheWorldMapListsItsStages() {
			UMain tMain = Boot();
			tMain.UpdateWorldMap();
			PlayerLoop.Step();
			Tap(tMain.uWorldMap.tf, "mPanel/mMapCont/block_1/map_block_1");
			Assert.NotNull(tMain.uWinSelectLevels);
			string[] tTexts = Under<UILabel>(tMain.uWinSelectLevels).Select(l => l.text).ToArray();
			Assert.Contains("Chapter 1", tTexts);
			Assert.Equal(new[] { "1-1", "1-2", "1-3" }, tTexts.Where(t => t.StartsWith("1-")).ToArray());
			// 1-1 cleared and 1-2 next: two fight buttons, 1-3 locked
			Assert.Equal(2, Under<UISprite>(tMain.uWinSelectLevels).Count(s => s.spriteName == "btn_2"));
		}

		[Fact]
		public void EquippingABagRuneSendsI1WithUnitAndRune() {
			UMain tMain = Boot();
			tMain.UpdateWinPet();
			PlayerLoop.Step();
			UICamera.Notify(Under<UIEventListener>(tMain.uWinPet).First(l => "3".Equals(l.parameter)).gameObject, "OnClick", null);
			for(int i = 0; i < 3; i++) PlayerLoop.Step();
			UICamera.Notify(Under<UIEventListener>(tMain.uWinRune).First(l => l.parameter is RDRune).gameObject, "OnClick", null);
			Tap(tMain.uWinRune.tf, "mBoard/bg_3");
			string tUrl;
			lock(mAsked) tUrl = mAsked.LastOrDefault(u => u.Contains("ac=action"));
			Assert.StartsWith("/ac.php?", tUrl);
			Assert.Contains("&key=i1&a=11&b=1&", tUrl);
		}
	}
}
