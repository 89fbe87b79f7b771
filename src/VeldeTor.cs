using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Collections.Generic;

using UnityEngine;


namespace com.rg.VeldeTor {
	public class VeldeTor : MonoBehaviour {
		public static VeldeTor instance = null;

	  	public event MDele.MCallback EventApplicationQuit = null;
		public GameObject go;
		public Transform tf;

		private bool mIsUniqueInstance = false;

		public TheSDK theSDK = null;

		private RgContainer mloginCont;
		private RgTexture mLoginElmero;
		RaycastHit hitt = new RaycastHit();
		
		void Awake() {
			UtilG.Log("进入游戏了....");
	
			if(instance != null) {
				UtilG.LogWarning("已经存在一个world!");
				mIsUniqueInstance = false;
				Destroy(this);
				return;
			}

			//开启反序列化. 在iphone上要开启.
			Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

			string tPersisAssetPath = Application.persistentDataPath + "/RgAssets/";
			if(!Directory.Exists(tPersisAssetPath)) {
				Directory.CreateDirectory(tPersisAssetPath);
			}

			Application.targetFrameRate = 24;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;//屏幕常亮
			Application.runInBackground = true;
			Application.backgroundLoadingPriority = UnityEngine.ThreadPriority.High;

			DontDestroyOnLoad(gameObject);
			instance = this;
			go = gameObject;
			tf = transform;
			tf.position = Vector3.zero;
			tf.localScale = Vector3.one;
			tf.eulerAngles = Vector3.zero;
			mIsUniqueInstance = true;
			name = "Root";

			Cf.APP_PERSIST = Application.persistentDataPath;
			Cf.APP_DATAPath = Application.dataPath;
			Cf.APP_STREAMING = Application.streamingAssetsPath;
			
			//  初始化 多语言
			Lang.inst();

			if (TheSDK.instance == null) {
				theSDK = TheSDK.Init(this);
				TheSDK.instance = theSDK;
			} else {
				theSDK = TheSDK.instance;
			}
		}

		void Start() {


			if(Cf.IS_AGAIN_GAME) {
				Cf.IS_AGAIN_GAME = false;
				Init();
				InitLoadingAsset();

			}

			UtilG.Log ("QualitySettings.antiAliasing = " + QualitySettings.antiAliasing);
		}
		
		void OnDestroy() {
			if (mIsUniqueInstance) {
				//如果存在数据库..则先关闭.
				if (DbAccessCommon.Exist()) {
					DbAccessCommon.Instance().CloseSqlConnection();
				}
				if (DbAccessUnit.Exist()) {
					DbAccessUnit.Instance().CloseSqlConnection();
				}
				if (DbAccessSkill.Exist()) {
					DbAccessSkill.Instance().CloseSqlConnection();
				}

				// 关闭TalkingData
				TalkingDataGA.OnEnd();
			}
		} 
		
		void OnApplicationQuit() {
			
		}

		IEnumerator TestLoadVideo()
		{
			
			byte[] tBytes = null;
			AssetBundle tAssetBundle = null;
			string mypath = Cf.dirStreamingAssetsDirPath + "Vide/guidevideo.mp4";
			string path = Cf.dirStreamingAssetsDirPath + "Video&guidevideo.unity3d";
			
			//创建文件夹
			FileInfo info = new FileInfo (mypath);
			if (!Directory.Exists (info.DirectoryName)) {
				Directory.CreateDirectory (info.DirectoryName);
			}
			
			WWW mWWW= null;
			mWWW = new WWW(path);
			yield return mWWW;
			
			
			tAssetBundle =  mWWW.assetBundle;
			TextAsset tTextAsset = tAssetBundle.LoadAll()[0] as TextAsset;
			tBytes = tTextAsset.bytes;
			File.Create(mypath).Dispose();
			File.WriteAllBytes(mypath, tBytes);
		}
		
		public void Init() {
			//初始化资源管理器
			UtilG.Log("初始化相关组件");
			if(RgAsset.Init(this) == null) {
				UtilG.LogError("初始化asset管理器失败");
				return;
			}
			
			//初始化摄像机
			if(Cam.Init(this) == null) {
				UtilG.LogError("初始化cam失败.");
				return;
			}
			
			//初始化UI层
			if(UI.Init(this) == null) {
				UtilG.LogError("初始化UI失败.");
				return;
			}
			
			//初始化数据交换层
			if(Dt.Init() == null) {
				UtilG.LogError("初始化Dt失败.");
				return;
			}
			
			//初始化网络层
			if(RgNetwork.Init(this) == null) {
				UtilG.LogError("初始化network失败");
				return;
			}
			
			// 初始化声音层
			if(Sound.Init(this) == null) {
				UtilG.LogError("初始化Sound失败");
				return;
			}
			
			//初始化world;
			if(World.Init(this) == null) {
				UtilG.LogError("初始化world失败.");
				return;
			}
			
			mloginCont = RgCreator.CreateContainer(UI.instance.uMain, "tLoginCont", 0, 0, 0);
			mLoginElmero = RgCreator.CreateTexture(mloginCont, "internalApp/elmero_melvotor_tw_logo", "elmero_melvotor_tw_logo", 0, 0, 10, UIWidget.Pivot.Center);
			float tLoginElmeroP = mLoginElmero.Height / mLoginElmero.Width;
			mLoginElmero.SetWH (Cf.screenToAppWidth, Cf.screenToAppWidth * tLoginElmeroP);
		}

		public void InitLoadingAsset() {
			Cf.IsSwitchAccount = true;

			if (Cf.IsSwitchAccount) {
				Cf.IsSwitchAccount = false;
				UI.instance.uMain.InitAssetUI ();
				RgAsset.instance.InitBaseAsset ();
			} else {
				RgContainer tLoginCont = RgCreator.CreateContainer(UI.instance.uMain, "tLoginCont", 0, 0, 0);
				RgTexture tLoginElmero = RgCreator.CreateTexture(tLoginCont, "internalApp/elmero_melvotor_tw_logo", "elmero_melvotor_tw_logo", 0, 0, 10, UIWidget.Pivot.Center);
				float tLoginElmeroP = tLoginElmero.Height / tLoginElmero.Width;
				tLoginElmero.SetWH (Cf.screenToAppWidth, Cf.screenToAppWidth * tLoginElmeroP);

				float tDelayTime = 0.3f;
				tLoginCont.RegisterDelay(delegate() {
					tLoginCont = UtilG.Destory(tLoginCont);
					UI.instance.uMain.InitAssetUI ();
					RgAsset.instance.InitBaseAsset ();
				}, tDelayTime);
			}
			mLoginElmero = UtilG.Destory (mLoginElmero);
			mloginCont = UtilG.Destory (mloginCont);
		}


		// 播放视频剪辑
		public void PlayCG() {
			string tCgPath = Cf.clientAssetDirPath + "EVideo/guidevideo.mp4";
			if (System.IO.File.Exists(tCgPath)) {
				bool b = Handheld.PlayFullScreenMovie(tCgPath, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);

				// 播放CG动画后，直接显示通告栏

				if (UI.instance.uMain.uWinGateway != null) {
					UI.instance.uMain.uWinGateway.OpenUWinNotice();
				} else {
					UI.instance.uMain.UpdateWinNotice();	
					UI.instance.uMain.RemoveWinGateway ();
				}
			}
		}
		
		void Update() {
			//响应返回按钮
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) {
				if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Home)) {
					instance.theSDK.Exit();
				}
			}

			if(Input.GetMouseButtonDown(0) && Cf.IS_CLICKANIM)
			{
				Ray tClicDrag = Cam.instance.cameraUI.ScreenPointToRay(Input.mousePosition);

				if (Physics.Raycast(tClicDrag, out hitt))
				{
					Vector2 tEntPos = (Vector2)Cam.instance.cameraUI.WorldToScreenPoint(hitt.point);
					Vector2 tMover = NGUIMath.ScreenToPixels(tEntPos, UI.instance.uMain.tf);
					
					RgContainer tContAnim = RgCreator.CreateContainer(UI.instance.uMain, "tContAnim", 0, 0, 0);
					tContAnim.SetPanel(false).depth = 1000;
					tContAnim.SetPanel(false).sortingOrder = 1000;
					RgAnimation tClickAnim = RgCreator.CreateAnimation(tContAnim, "externalNGUI/Atlas/Anim/guide/guide", tMover.x, tMover.y, 3, UIWidget.Pivot.Center);
					tClickAnim.Play(1, 30);
					tClickAnim.SetColor(0xFFF462FFu);

					tClickAnim.RegisterFinished(delegate(int i) {
						tClickAnim = UtilG.Destory(tClickAnim);
						tContAnim = UtilG.Destory(tContAnim);
					});
				}

			}

			if (Cf.IS_CLICKANIM && Input.GetMouseButtonDown (0)) {
				if (UI.instance == null || UI.instance.uMain == null || UI.instance.uMain.uBootBg == null) {
					return;
				}
				UI.instance.uMain.uBootBg.p_Idx = UI.instance.uMain.uBootBg.p_Idx + 1;
				if (UI.instance.uMain.uBootBg.p_Idx > 20) {
					UI.instance.uMain.uBootBg.p_Idx = 1;
				}
				UI.instance.uMain.uBootBg.UpadateSayLable ();
			}

		}
	}
}
