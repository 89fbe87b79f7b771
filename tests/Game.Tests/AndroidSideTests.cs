using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	// The Android side stand-in as the game's JPAndroid (UNITY_ANDROID build) meets it.
	public class AndroidSideTests {
		// A fresh start of the boot scene: "Root" with VeldeTor, whose Awake creates JPAndroid through TheSDK.Init.
		static void Boot() {
			PlayerLoop.Reset();
			Dt.inst = null;
			TestData.UseDatabases();
			Player.Program.Boot();
		}

		[Fact]
		public void TheGamesSignInGetsTheSignedInUserAndItsServer() {
			Boot();
			// the version check's answer starts the game, whose asset start ends in the sign-in call
			for(int i = 0; i < 100 && Dt.inst.dSdkUserId == ""; i++) PlayerLoop.Step();
			Assert.NotEmpty(Dt.inst.dSdkUserId);
			Assert.Equal(TheSDK.instance.GetSDKUid(), Dt.inst.dSdkUserId);
			Assert.Equal(StandIn.ServerAddress, ((JPAndroid)TheSDK.instance).ServerAddress);
		}

		[Fact]
		public void PaymentIsAnsweredUnpaidSoTheGameNeverAsksForThePaidOrder() {
			string tOldAddress = StandIn.ServerAddress;
			TcpListener tPort = new TcpListener(IPAddress.Loopback, 0);
			tPort.Start();
			StandIn.ServerAddress = "127.0.0.1:" + ((IPEndPoint)tPort.LocalEndpoint).Port;
			tPort.Stop();
			HttpListener tServer = new HttpListener();
			tServer.Prefixes.Add("http://" + StandIn.ServerAddress + "/");
			tServer.Start();
			List<string> tSeen = new List<string>(); // the queries of the game's requests, as its server would get them
			new Thread(() => {
				try {
					while(true) {
						HttpListenerContext tCtx = tServer.GetContext();
						lock(tSeen) tSeen.Add(tCtx.Request.Url.Query);
						tCtx.Response.StatusCode = 404;
						tCtx.Response.Close();
					}
				} catch { } // closed at the end
			}) { IsBackground = true }.Start();
			try {
				Boot();
				for(int i = 0; i < 100 && Dt.inst.dSdkUserId == ""; i++) PlayerLoop.Step();
				// the signed-in role and its game server, as the game's server login leaves them
				Dt.inst.dCub = new MCub { i = "1", n = "player" };
				Dt.inst.dServerURL = "http://" + StandIn.ServerAddress + "/";
				TheSDK.instance.ZalvaliaPayAction();
				TheSDK.instance.PayStart("1", "player", "1", "0", "0", "", "Server 1", "gems", "order1", "1", "120", "gems", "1", 60);
				for(int i = 0; i < 5; i++) PlayerLoop.Step();
				lock(tSeen) Assert.DoesNotContain(tSeen, _q => _q.Contains("ac=payQuery") || _q.Contains("key=p4"));
				// the paid answers (not the stand-in's) do reach the game's paid requests
				List<string> tLogs = new List<string>();
				Application.RegisterLogCallback((_condition, _stackTrace, _type) => tLogs.Add(_condition));
				TheSDK.instance.ZalvaliaPayCallback("paid");
				TheSDK.instance.PayCallback("0" + TheSDK.SPLIT_FLAG + "gems" + TheSDK.PAY_FLAG + "1,200");
				for(int i = 0; i < 2; i++) PlayerLoop.Step();
				lock(tSeen) {
					Assert.Contains(tSeen, _q => _q.Contains("ac=payQuery"));
					Assert.Contains(tSeen, _q => _q.Contains("key=p4"));
				}
				Assert.Contains(tLogs, _l => _l.Contains(" revenue=1200 "));	// the whole price, past its thousands comma
			} finally {
				Application.RegisterLogCallback(null);
				tServer.Close();
				StandIn.ServerAddress = tOldAddress;
			}
		}

		[Fact]
		public void ADecimalPriceReachesThePaymentOnACommaDecimalPhone() {
			CultureInfo tOldCulture = Thread.CurrentThread.CurrentCulture;
			try {
				Boot();
				for(int i = 0; i < 100 && Dt.inst.dSdkUserId == ""; i++) PlayerLoop.Step();
				Dt.inst.dCub = new MCub { i = "1", n = "player" };
				List<string> tLogs = new List<string>();
				Application.RegisterLogCallback((_condition, _stackTrace, _type) => tLogs.Add(_condition));
				CultureInfo tGerman = new CultureInfo("de-DE");
				Thread.CurrentThread.CurrentCulture = tGerman;
				TheSDK.instance.PayStart("1", "player", "1", "0", "0", "", "Server 1", "gems", "order2", "1", "0.99", "gems", "1", 60);
				// the Android side gets the amount 0.99 (logged as the phone writes it), not 99
				Assert.Contains(tLogs, _l => _l.StartsWith("[Android stand-in] SDKPay(") && _l.Contains(", " + 0.99.ToString(tGerman) + ", "));
			} finally {
				Thread.CurrentThread.CurrentCulture = tOldCulture;
			}
		}
	}
}
