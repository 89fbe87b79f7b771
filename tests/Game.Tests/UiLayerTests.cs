using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class UiLayerTests {
		static UMain NewUMain() {
			PlayerLoop.Reset();
			Application.targetFrameRate = 10;
			return RgCreator.Create<UMain>(new GameObject("UI").transform, "UMain");
		}

		// Clicks the object under _root whose listener holds _param, as a touch would.
		static void Click(RgView _root, object _param) {
			UIEventListener tLis = _root.go.GetComponentsInChildren<UIEventListener>(true).First(l => Equals(l.parameter, _param));
			UICamera.Notify(tLis.gameObject, "OnClick", null);
		}

		[Fact]
		public void DelaysRunOnGameTimeAndDieWithTheirView() {
			UMain tMain = NewUMain();
			RgContainer tWin = tMain.CreateContainer("win");
			RgSprite tSpr = tWin.CreateSprite("internalNGUI/Atlas/BasePre/BasePre", "bg_3", 0, 0);
			GameObject tSprGo = tSpr.go;
			int tRan = 0, tDead = 0;
			tMain.RegisterDelay(() => tRan++, 1f);
			tWin.RegisterDelay(() => tDead++, 0.5f);
			tSpr = tSpr.Destory<RgSprite>();
			Assert.True(tSpr == null && tSpr.Destory<RgSprite>() == null && tWin.mChidrenList.Count == 0);
			tWin = UtilG.Destory(tWin);
			for(int i = 0; i < 9; i++) PlayerLoop.Step();
			Assert.Equal(0, tRan);
			Assert.True(tSprGo == null && tWin == null && tDead == 0);
			for(int i = 0; i < 3; i++) PlayerLoop.Step();
			Assert.Equal(1, tRan);
		}

		[Fact]
		public void LangGetReadsTheEntryOfItsGroup() {
			Lang tLang = Lang.inst();
			Assert.Equal("銅貨", tLang.Get(1, 2));
			Assert.Equal("Loading…", tLang.Get(LangType.Other, L.K.ASSET_UPDATE_TIP));
			Assert.Equal("ある日、大量の幻の本が異世界に落ちてきました。", tLang.Get(4, 1));
			Assert.Equal("bさんのローラースケートは、cに優れる。 dしますか？", tLang.Get(1, 1009, "a", "b", "c", "d"));
		}

		[Fact]
		public void ServerErrorShowsAPrompt() {
			UMain tMain = NewUMain();
			new GameObject("asset").AddComponent<RgAsset>();
			tMain.AddNetwork();
			RgDataGet.SetNetworkError(tMain, new RgModel() { er = "301" }, 0);
			string[] tTexts = tMain.uNetwork.go.GetComponentsInChildren<UILabel>(true).Select(l => l.text).ToArray();
			Assert.Contains(tTexts, t => t.Contains(Lang.inst().Get(2, 542)) && t.Contains("301"));
		}

		[Fact]
		public void SettingsSwitchesSilenceMusicAndEffects() {
			TestData.UseDatabases();
			UMain tMain = NewUMain();
			// The music and effect bundles, served from disk.
			string tDir = Path.Combine(Cf.APP_PERSIST, "res");
			Directory.CreateDirectory(tDir);
			RgAsset tAsset = new GameObject("asset").AddComponent<RgAsset>();
			tAsset.assetConfig = new AssetConfig();
			foreach(string tKey in new[] { AssetConfig.RES_UIATLAS, AssetConfig.RES_UITEXTURE }) tAsset.assetConfig.dic[tKey] = new List<AssetConfig.Item>();
			tAsset.assetConfig.dic[AssetConfig.RES_SOUND] = new[] { "Music&account", "Effect&tip" }.Select(n => {
				File.WriteAllText(Path.Combine(tDir, n), "");
				return new AssetConfig.Item { n = "Sound&" + n + ".unity3d", p = n, v = 1 };
			}).ToList();
			string tBase = Cf.URL_RES_BASE;
			Cf.URL_RES_BASE = "file://" + tDir + "/";
			Sound.instance = new GameObject("Sound").AddComponent<Sound>();
			Dt.inst.dPetTest = new RDPet();
			Dt.inst.dCub = new MCub { idfa = 1 };
			System.Func<bool> tMusicOn = () => {
				for(int i = 0; i < 3; i++) PlayerLoop.Step();
				return Sound.instance.GetComponentsInChildren<AudioSource>().Any(a => a.isPlaying && a.clip != null && a.clip.name == "account");
			};
			Sound.instance.PlayAccount();
			Assert.True(tMusicOn());

			tMain.AddWinSetting();
			Click(tMain.uWinSetting, UWinSetting.AccountPart.OptionWin);
			Click(tMain.uWinSetting, "BackgroundSound");
			Assert.False(tMusicOn());
			Sound.instance.PlayAccount();
			Assert.False(tMusicOn());
			Click(tMain.uWinSetting, "BackgroundSound");
			Assert.True(tMusicOn());

			Click(tMain.uWinSetting, "EffectSound");
			ESound tTip = Sound.instance.Play("externalSound/Effect/tip");
			PlayerLoop.Step();
			Assert.Equal(0f, tTip.audioSource.volume);
			Cf.URL_RES_BASE = tBase;
		}
	}
}
