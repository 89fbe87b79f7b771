/*
 * Shows the loading screen for scene changes and drives the load behind it. BeginLoadScene stores
 * the target in destScene and starts either the home path or the fight path. Each path preloads
 * its short list one asset at a time, then loads the scene bundle and the level asynchronously,
 * and UpdateSceneFightProgress polls every frame until the level is done. The home path then fades
 * into the home UI, while the fight path gathers every model, texture, animator controller, clip
 * and particle the units need, loads them in parallel and counts them down in CheckUnZipComplete,
 * which hands the refs to World when all reach zero.
 */
using UnityEngine;
using System.Collections.Generic;
namespace com.rg.VeldeTor{
	public class ULoading : RgContainer{
		/// <summary>
		/// Static so the static BeginLoadScene can set it; BeginLoadScene assigns it before calling
		/// UMain.UpdateLoading, and AddCont, the loaders and the progress poller read it.
		/// </summary>
		public static RDScene destScene = RDScene.Home;
		/// <summary>
		/// When true, AddCont builds the plain percent screen with no unit showcase or fog, and
		/// EnterSceneHome runs its one-time setup and sets this back to false.
		/// </summary>
		public static bool firstHome = false;//在主界面第一次显示时，后台要下载数据.
		public UMain mRt;
		public RgContainer mLoading;
		RgLabel mLoadingTxt;
		AsyncOperation mAsync;
		int mPreLoadAssetListCount = 0;
		List<RgAsset.PreLoadAsset> mPreLoadList = new List<RgAsset.PreLoadAsset>();
		RDUnit mRandomRDUnit;
		RgAnimation mFog;
		RgLabel mLoadingDescTxt;
		/// <summary>
		/// Number of assets the fight load started with; the five counters below start at their
		/// list sizes and each End listener decrements one, so this total minus their sum is the
		/// count already finished.
		/// </summary>
		int mTotalCounter = 0;
		int mUnzipModelCounter = 0;
		int mUnzipTexCounter = 0;
		int mUnzipAnimCounter = 0;
		int mUnzipAnimCtrlCounter = 0;
		int mUnzipParticleCounter = 0;
		/// <summary>
		/// Each path is added only if not already present, so an asset shared by several units is
		/// requested once.
		/// </summary>
		List<string> mModelList = new List<string>();
		List<string> mTexList = new List<string>();
		List<string> mAnimList = new List<string>();
		List<string> mAnimCtrlList = new List<string>();
		List<string> mParticleList = new List<string>();
		/// <summary>
		/// Every Ref created during the fight load; handed to World.InitPreLoadRes once all have
		/// finished, then set to null.
		/// </summary>
		List<RgAsset.Ref> mPreRefList = new List<RgAsset.Ref>();
		public bool ifError = false;//主界面的出错标记.
		public void Init( UMain _uMain ){
			this.mRt = _uMain;
			Cf.IS_CLICKANIM = true;
			AddCont();
		}
		/// <summary>
		/// Truncates the percent to an int for the label and slides the fog from x -370 to 400: at
		/// 50 it sits at -370 + 0.5*770 = 15. Missing widgets, or widgets without a tf, are
		/// skipped, so the first-home screen, which has no fog, still updates its label.
		/// </summary>
		public void UpdateLoadingProgress( float _precent ){
			int t_precent = (int)_precent;
			if( mLoadingTxt!=null && mLoadingTxt.tf!=null ){
				mLoadingTxt.Text = t_precent + "%";
			}
			if( mFog!=null && mFog.tf!=null){
				mFog.SetPos( new Vector3( -370 + (t_precent/100f)*770 , -158.4f , 0 ) );
			}
		}
		
		/// <summary>
		/// Builds the screen under mLoading: a black backing 300 units larger than the app screen
		/// each way, then either the first-home layout or the scene layout with the scene
		/// background, black top and bottom bars, a random tip, a delayed unit showcase and the
		/// progress fog.
		/// </summary>
		private void AddCont(){
			mLoading = RgCreator.CreateContainer(this,"mLoading");
			mLoading.SetPanel( false).depth = 200;
			mLoading.SetPanel( false).sortingOrder = 200;
			mLoading.Z = -1000;
			RgSprite tBg = RgCreator.CreateSprite(mLoading,"externalNGUI/Atlas/Base/Base","bg_white");
			tBg.SetColor(Color.black);
			tBg.SetWH(  Cf.screenToAppWidth+300 , Cf.screenToAppHeight+300 );
			int tXOffset = -400;
			#region firstHome控制.
			if( firstHome ){
				RgCreator.CreateSprite( mLoading , "externalNGUI/Atlas/Base/Base","bg_42" , 0,-210 , 3 , UIWidget.Pivot.Center);
				mLoadingTxt = RgCreator.CreateText( mLoading , "100%" , 0 ,-212  , 12 , 22 );
				RgTexture background = RgCreator.CreateTexture( mLoading , "internalNGUI/Textures/background" , "background" ,0,0,0,UIWidget.Pivot.Center);
				float backgroundRatio = background.Height/background.Width;
				background.SetWH( Cf.screenToAppWidth , Cf.screenToAppWidth*backgroundRatio );
				RgSprite tBlack = RgCreator.CreateSprite(mLoading,"externalNGUI/Atlas/Base/Base","bg_white" , 0,0,-1);
				tBlack.SetColor(Color.black);
				tBlack.SetWH(1280, 800);
			}else{
			#endregion firstHome控制.
				RgCreator.CreateSprite( mLoading , "externalNGUI/Atlas/Base/Base","bg_42" , 0,-195 , 3 , UIWidget.Pivot.Center);
				mLoadingTxt = RgCreator.CreateText( mLoading , "0%" , 0 ,-195  , 12 , 22 );
				string tBgImgPath = "externalNGUI/Textures/Bg/" + destScene.bg;
				if( destScene.bg == "Bg_Home" ){
					tBgImgPath = "externalNGUI/Textures/Bg/Bg_Home";
				}
				RgTexture tBgImg = RgCreator.CreateTexture(mLoading,tBgImgPath,tBgImgPath,0,0,0,UIWidget.Pivot.Center);
				tBgImg.GetCollider();
				RgSprite topBg = RgCreator.CreateSprite( mLoading , "externalNGUI/Atlas/Base/Base","bg_white", 0 , 330 , 5 , UIWidget.Pivot.Top );
				topBg.SetColor(Color.black);
				topBg.SetWH( Cf.screenToAppWidth+100 , 75 );
				topBg.RegulateAdapter( UIWidget.Pivot.Top );
				RgSprite bottomBg = RgCreator.CreateSprite( mLoading , "externalNGUI/Atlas/Base/Base","bg_white" , 0 ,-330 , 5 , UIWidget.Pivot.Bottom );
				bottomBg.SetColor(Color.black);
				bottomBg.SetWH( Cf.screenToAppWidth+100 , 75 );
				bottomBg.RegulateAdapter( UIWidget.Pivot.Bottom );
		
				string loadingDesc = DbLoading.GetRandomDesc();
				RgLabel desc = RgCreator.CreateText( mLoading , loadingDesc , 0,-240 , 12, 18,UIWidget.Pivot.Center , 0 , 0xFAECBBFFu);
				desc.SetSpacling( 4,6);
				desc.SetColor( uint.MaxValue );
				desc.SetOutline( 0x222806FFu , 1 , 1 );
				desc.SetMaxWidth( 800 );
				
				// AddExCont runs two frames later through RegisterFrameDelay, so the random unit
				// showcase is added after the rest of this screen.
				RegisterFrameDelay( new MDele.MCallback( AddExCont ) , 2 );
				tXOffset = -370;
				mFog = UtilG.Destory( mFog );
				// Starts at x -370, the same spot UpdateLoadingProgress gives for 0%, so the fog
				// does not jump on the first report.
				mFog = RgCreator.CreateAnimation( mLoading , "internalNGUI/Atlas/Anim/Feiting/Feiting" , tXOffset , -143.4f ,10 ,UIWidget.Pivot.Right );
				mFog.Play( -1 , 15 );
			}
		}
		private void AddExCont(){
			mRandomRDUnit = DbLoading.GetRandomRDUnit();
			KeyValuePair<string , string > tUnitOrigInfo = UtilItem.GetUnitOrigInfo( mRandomRDUnit );
			RgTexture tOrigImg = RgCreator.CreateTexture( mLoading , tUnitOrigInfo.Value , tUnitOrigInfo.Key , 240 , 260 , 2 , UIWidget.Pivot.Top );
			tOrigImg.RegulateAdapter( UIWidget.Pivot.Right );
			RgContainer tLabelCont = RgCreator.CreateContainer( mLoading , "tLabelCont" , -285 , 120 );
			tLabelCont.RegulateAdapter( UIWidget.Pivot.Left );
			// Stars 1 to 5 and stars 6 and up each restart at 0 and move 15 left per star: star 3
			// gives -30, star 6 gives 0, star 8 gives -30.
			int tStarX = mRandomRDUnit.star<6 ? (mRandomRDUnit.star-1)*-15 : (mRandomRDUnit.star-6)*-15;
			UWinTool.GetUnitStar( mRandomRDUnit , tLabelCont,tStarX,17, 5 , 0,100 ).SetScale(0.3f);
			RgLabel tName = RgCreator.CreateText( tLabelCont , mRandomRDUnit.name+"" ,0,-38, 5, 30);
			RgLabel tDesc = RgCreator.CreateText( tLabelCont , mRandomRDUnit.desc+"" ,0,-75,5,18,UIWidget.Pivot.Top);
			tDesc.SetMaxWidth( 350 );
			tDesc.SetSpacling( 2 , 2 );
		}
			
		/// <summary>
		/// Needs Cam.instance, UI.instance.uMain and its uLoading to exist. The home target reloads
		/// home, shows the market prompt if Cf.isShowTalkPanel is set and then clears it, and
		/// clears World.inBattle; any other target runs UtilG.GC first and marks World as in
		/// battle. The inBattle flag changes as soon as the load has been started, not when it
		/// ends.
		/// </summary>
		public static void BeginLoadScene( RDScene _scene ){
			UtilG.Log("BeginLoadScene _scene = "+_scene +", Cam.instance = "+Cam.instance +", UI.instance = "+ UI.instance );
			string sName ="";
			sName = _scene.sceneName;
			destScene = _scene;
			Cam.instance.AddCameraEffect( destScene );
			UMain tUMain = UI.instance.uMain;
			tUMain.UpdateLoading();
			ULoading tLoading = tUMain.uLoading;
			if( _scene == RDScene.Home ){
				tLoading.LoadSceneHome();
				//从战场回去主界面 整点事 初始化界面的时候
				if( Cf.isShowTalkPanel ){
					UWinTool.ShowGoToMarket(UI.instance.uMain);
					Cf.isShowTalkPanel = false;
				}
				if( World.instance != null ){
					World.instance.inBattle = false;
				}
			}else{
				UtilG.GC();
				tLoading.LoadSceneFight();
				if( World.instance != null ){
					World.instance.inBattle = true;
				}
			}
		}
		/**回程序主界面.*/
		private void LoadSceneHome(){
			// Disposes the fight world, turns the light to the home angle and queues the lightmap
			// as the only preload; StartPreLoadAsset then chains into the scene load.
			World.instance.DisposeFight();
			World.mLight.transform.localEulerAngles = new Vector3(0 , 20 , 0);
			UtilG.Log("LoadSceneHome destScene.sceneName = "+destScene.sceneName);
			mPreLoadList.Clear();
			mPreLoadList.Add( RgAsset.PreLoadAsset.Create( "externalLightmap/LightmapFar-1", typeof(Texture2D), AssetType.SceneTex ,false , true ));
			mPreLoadAssetListCount = mPreLoadList.Count;
			StartPreLoadAsset();
		}
		private void UpdateSceneHomeProgress(){
			if( mAsync != null){
				UpdateLoadingProgress( mAsync.progress *100f);
				if( mAsync.progress >= 0.9f && !mAsync.allowSceneActivation ) {
			        mAsync.allowSceneActivation = true;
				}
			    if( mAsync.isDone ){
			    	mAsync = null;
			    	UnRegisterUpdate( new MDele.MCallback( UpdateSceneHomeProgress ) );
			        EnterSceneHome();
			   }
			}
		}
		/// <summary>
		/// Starts 0.5-second UI and scene tweens; the scene tween's callback switches to home, then
		/// snaps both brightness values to 0 and tweens them back over 1. On the first home entry
		/// it may refresh the ad window, restarts the network countdowns, stores the ActivityNotice
		/// flag, builds the home UI and starts background downloads; later returns only call
		/// UpdateInitial, and only while ifError is false.
		/// </summary>
		private void EnterSceneHome(){
			Cam.instance.SetLightmap(1);
			Cam.instance.SetUIBrightnessTween( true , 0.5f , null , 0);
			Cam.instance.SetSceneBrightnessTween( true , 0.5f , ()=>{
				mRt.EnterSceneHome(false);
				if( firstHome ){
					firstHome = false;
					if( Dt.inst.dCub !=null && Dt.inst.dCub.idfa == 1&& UI.instance.uMain != null ){
						UI.instance.uMain.UpdateWinAd();
					}
					if( UI.instance.uMain.uNetwork != null ){
						//重新开始倒数 距离上次退出程序的时间
						UI.instance.uMain.uNetwork.TimeDownAll();
						UI.instance.uMain.uNetwork.CityTimeDown();
					}
					
					PlayerPrefs.SetString("ActivityNotice",1+"");
					mRt.InitHomeUI(Cf.IS_GUIDE);
					//在后台下载游戏资源
					if( AssetUpdate.inst != null ){
						AssetUpdate.inst.StartBackgroundDownload();
					}
				}else{
					if( !ifError ){
						mRt.UpdateInitial( false );
					}
				}
				Cam.instance.SetUIBrightness(0);
				Cam.instance.SetUIBrightnessTween( false , 1 , null , 0 );
				Cam.instance.SetSceneBrightness(0);
				Cam.instance.SetSceneBrightnessTween( false , 1 , null , 0);
			} , 0);
		}
		/**以预加载战场.及检测角色资源是否合法的方式.在主程序预加载了所有角色资源.再进入场景很快.*/
		private void LoadSceneFight(){
			// Points the scene camera at the target battlefield, turns the light to the fight
			// angle and queues the fight atlas as the only preload.
			Cam.instance.SetSceneCamToFightScene( destScene );
			World.mLight.transform.localEulerAngles = new Vector3(60 , 157 , 0);
			mPreLoadList.Clear();
			mPreLoadList.Add( RgAsset.PreLoadAsset.Create( "externalNGUI/Atlas/Fight/Fight", typeof(GameObject), AssetType.UIAtlas ,false , true ));
			mPreLoadAssetListCount = mPreLoadList.Count;
			StartPreLoadAsset();
		}
		
		/// <summary>
		/// Drains the queue in order: each call removes the head and its End listener calls this
		/// method again. When the queue is empty it takes the first scene config item whose path
		/// contains destScene.sceneName and asks RgAsset to load it, with LoadSceneFile as the
		/// callback.
		/// </summary>
		private void StartPreLoadAsset(){
			if( mPreLoadList.Count > 0){
				RgAsset.PreLoadAsset tPreLoadAsset = mPreLoadList[0];
				mPreLoadList.Remove( tPreLoadAsset );
				RgAsset.Ref tRef = RgAsset.instance.GetRef( tPreLoadAsset.mPath , tPreLoadAsset.mType , tPreLoadAsset.group );
				tRef.autoRgDispose = tPreLoadAsset.mAutoRg;
				tRef.autoSysDispose = tPreLoadAsset.mAutoSys;
				tRef.RegisterListener( RgAsset.ListenerType.End , (RgAsset.Ref _ref)=>{
					StartPreLoadAsset();
				});
				tRef.BeginLoad();
			}else{
				mPreLoadList.Clear();
				List<AssetConfig.Item> sceneItemList = RgAsset.instance.assetConfig.dic[ AssetConfig.RES_SCENE ];
				AssetConfig.Item tItem = null;
				foreach (AssetConfig.Item s in sceneItemList ){
					if( s.p.IndexOf( destScene.sceneName )!=-1 ){
						tItem = s;
						break;
					}
				}
				if( tItem == null ){
					UtilG.LogWarning("战场文件未找到.... destScene.sceneName = "+ destScene.sceneName+ ", destScene.GetHashCode = "+destScene.GetHashCode() );
				}
				RgAsset.instance.LoadScene( tItem , LoadSceneFile );
			}
		}
		
		/// <summary>
		/// Starts the async level load with activation held off, so Unity stops its progress at 0.9
		/// until UpdateSceneFightProgress, registered here for every frame, turns activation back
		/// on.
		/// </summary>
		private void LoadSceneFile(){
			mAsync=null;
			bool exitOne = Application.CanStreamedLevelBeLoaded( destScene.sceneName );
			if( exitOne ){
				//场景存在. 直接用;
			}else{
				UtilG.LogWarning("LoadSceneFile 场景不存在. destScene.sceneName = "+ destScene.sceneName+ ", 不能加载");
			}
			mAsync = Application.LoadLevelAsync( destScene.sceneName );
			mAsync.allowSceneActivation = false;
			RegisterUpdate( new MDele.MCallback( UpdateSceneFightProgress ) );
		}
		/// <summary>
		/// Polls both home and fight loads. The bar is drawn only for the home target; fight
		/// progress comes later from the asset counts. Once isDone it clears mAsync, unregisters
		/// itself, enters the scene and then releases all scene asset bundles.
		/// </summary>
		private void UpdateSceneFightProgress(){
			if( mAsync != null){
				if( destScene == RDScene.Home ){
					UpdateLoadingProgress( mAsync.progress *100f);
				}
				if( mAsync.progress >= 0.9f && !mAsync.allowSceneActivation ) {
			        mAsync.allowSceneActivation = true;
				}
			    if( mAsync.isDone ){
			    	mAsync = null;
			        string a = Application.loadedLevelName;
					bool b = Application.CanStreamedLevelBeLoaded(destScene.sceneName);
					bool c = Application.isLoadingLevel;
			    	UnRegisterUpdate( new MDele.MCallback( UpdateSceneFightProgress ) );
			    	if( destScene == RDScene.Home ){
			    		EnterSceneHome();
			    	}else{
			   			EnterSceneFight();
			    	}
			    	//全部场景文件卸载掉
			        RgAsset.instance.ReleaseSceneAssetBundle();
			   }
			}
		}
			
		/**进入战场*/
		private void EnterSceneFight(){
			// Initializes World's battle data, then has RgAsset repair the database, with
			// ProcessFightAsset as its callback.
			World t = World.instance;
			t.InitData();
			//补db数据
			RgAsset.instance.RepairDB(ProcessFightAsset);
		}
		/// <summary>
		/// Resets the lists and the bar, walks our units and every enemy list to build the
		/// deduplicated paths, sets the counters from the list sizes and starts every load;
		/// completion arrives only through the End listeners.
		/// </summary>
		private void ProcessFightAsset(){
			mModelList.Clear();
			mTexList.Clear();
			mAnimList.Clear();
			mParticleList.Clear();
			mAnimCtrlList.Clear();
			mPreRefList.Clear();
			UpdateLoadingProgress(0);
			List<DUnit> tCountUnitList = new List<DUnit>();
			tCountUnitList.AddRange(Dt.inst.weDUnitList);
			foreach( List<DUnit> dUnitList in Dt.inst.enemyDUnitDic){
				tCountUnitList.AddRange( dUnitList );
			}
			foreach( DUnit dUnit in tCountUnitList){
				RDUnitModel rdunitmodel = dUnit.rdunit.model;
				string modelName = rdunitmodel.modelName;
				string modelPath = "externalModel/"+modelName+"/"+modelName;
				if( !mModelList.Contains( modelPath )){
					mModelList.Add( modelPath);
				}
				
				string texId = dUnit.rdunit.modelTexId;
				// The texture name is the model name up to its first underscore plus texId: model
				// a_b with texId 002 gives externalModel/a_b/Textures/a_002. If that file does not
				// exist, the _001 texture in the same folder is used; a unit with no texId adds no
				// texture.
				string[] splitArr = modelName.Split('_');
				if( !string.IsNullOrEmpty( texId )){
					string texName = splitArr[0]+"_"+texId;
					texName = "externalModel/"+modelName+"/Textures/"+texName;
					if( !mTexList.Contains( texName)){
						bool texExit = RgAsset.instance.ChkExist( texName , AssetType.ModelTex , typeof(Texture2D));
						if( texExit){
							mTexList.Add( texName);
						}else{//不存在贴图.
							string nameEnd001 = "externalModel/"+modelName+"/Textures/"+splitArr[0]+"_001";
							UtilG.LogWarning("不存在 = "+texName+"\n将使用后面名字:"+nameEnd001);
							texName = nameEnd001;
							mTexList.Add( texName);
						}
					}
				}
				
				string boneID = rdunitmodel.boneID;
				string animCtlPath = "externalModel/Anim/Bone_"+boneID+"/ControlOverride_"+boneID;
				if( !mAnimCtrlList.Contains(animCtlPath)){
					mAnimCtrlList.Add( animCtlPath );
				}
	
				// The full clip list, nulls included, is stored on the unit, and null entries are
				// skipped when paths are built.
				List<RDUnitAnim> animList = new List<RDUnitAnim>();
				List<RDParticle> particleList = new List<RDParticle>();
				animList.AddRange(rdunitmodel.runAnim);
				animList.AddRange(rdunitmodel.attackIdleAnim);
				animList.AddRange(rdunitmodel.deathAnim);
				animList.AddRange(rdunitmodel.winAnim);
				animList.AddRange(rdunitmodel.dizzAnim);
				animList.AddRange(rdunitmodel.showTimeAnim);
				animList.AddRange( rdunitmodel.beenAttackedAnim );
				foreach (Skill s in dUnit.skillList ){
					List<RDUnitAnim> sAnimList = s.rdSkill.animList;
					animList.AddRange( sAnimList );
					particleList.Add(s.rdSkill.effectCaster);
					particleList.Add(s.rdSkill.effectBarrage);
					particleList.Add(s.rdSkill.effectTaker);
					particleList.Add(s.rdSkill.effectEnv);
				}
				foreach (Skill s in dUnit.libSkillList ){
					List<RDUnitAnim> sAnimList = s.rdSkill.animList;
					animList.AddRange( sAnimList );
					particleList.Add(s.rdSkill.effectCaster);
					particleList.Add(s.rdSkill.effectBarrage);
					particleList.Add(s.rdSkill.effectTaker);
					particleList.Add(s.rdSkill.effectEnv);
				}
				dUnit.allUnitAnimList = animList;
				foreach( RDUnitAnim a in animList ){
					if( a == null ){//治疗效果都是particle 为null 跳过
						continue;
					}
					string animPath = "externalModel/Anim/Bone_" +rdunitmodel.boneID+"/"+a.name;
					if( !mAnimList.Contains( animPath ) ){
						mAnimList.Add( animPath );
					}
				}
				// These fixed ids are added for every unit; the Contains check on mParticleList
				// keeps each path once, and any null entry is skipped below.
				particleList.Add(RDParticle.Get(100003));//死亡特效
				particleList.Add(RDParticle.Get(100012));
				particleList.Add(RDParticle.Get(100040));
				particleList.Add(RDParticle.Get(100041));
				particleList.Add(RDParticle.Get(100042));
				particleList.Add(RDParticle.Get(100043));
				particleList.Add(RDParticle.Get(100044));
				particleList.Add(RDParticle.Get(100045));
				particleList.Add(RDParticle.Get(100046));
				particleList.Add(RDParticle.Get(100047));
				particleList.Add(RDParticle.Get(100048));
				particleList.Add(RDParticle.Get(100049));
				particleList.Add(RDParticle.Get(100050));
				particleList.Add(RDParticle.Get(100052));
				particleList.Add(RDParticle.Get(100054));
				particleList.Add(RDParticle.Get(100056));
				particleList.Add(RDParticle.Get(100058));
				particleList.Add(RDParticle.Get(100060));
				particleList.Add(RDParticle.Get(100061));
				particleList.Add(RDParticle.Get(100062));
				particleList.Add(RDParticle.Get(100063));
				particleList.Add(RDParticle.Get(100067));
				particleList.Add(RDParticle.Get(100068));
				particleList.Add(RDParticle.Get(100107));
				foreach( RDParticle rdParticle in particleList ){
					if(rdParticle == null){
						continue;
					}
					string rdpath = "internal" +rdParticle.path;
					if( !mParticleList.Contains(rdpath)){
						mParticleList.Add(rdpath);
					}
				}
			}
			// Counters are set before any load starts, so mTotalCounter stays a fixed denominator:
			// 3 models, 4 textures, 1 controller, 10 clips and 12 particles give 30.
			mUnzipModelCounter = mModelList.Count;
			mUnzipTexCounter = mTexList.Count;
			mUnzipAnimCtrlCounter = mAnimCtrlList.Count;
			mUnzipAnimCounter = mAnimList.Count;
			mUnzipParticleCounter = mParticleList.Count;
			mTotalCounter = mUnzipModelCounter + mUnzipTexCounter + mUnzipAnimCtrlCounter + mUnzipAnimCounter + mUnzipParticleCounter;
			foreach( string modelPath in mModelList ){
				RgAsset.Ref tModelRef = RgAsset.instance.GetRef( modelPath , typeof(GameObject) , AssetType.ModelGo);
				mPreRefList.Add( tModelRef);
				tModelRef.autoRgDispose = false;
				tModelRef.autoSysDispose = true;
				// Each listener counts its category down even when the asset comes back null,
				// logging a warning instead, so a failed load still lets CheckUnZipComplete reach
				// zero.
				tModelRef.RegisterListener( RgAsset.ListenerType.End , (RgAsset.Ref _ref)=>{
					mUnzipModelCounter--;
					UnityEngine.Object tCtrlObj = _ref.GetAsset(true);
					if( tCtrlObj == null ){
						UtilG.LogWarning( _ref.path+", 加载模型文件为空 tCtrlObj, 返回" );
					}
					CheckUnZipComplete();
				});
				tModelRef.BeginLoad();
			}
			foreach( string texPath in mTexList ){
				RgAsset.Ref tTexRef = RgAsset.instance.GetRef( texPath , typeof(Texture2D) , AssetType.ModelTex);
				mPreRefList.Add( tTexRef);
				tTexRef.autoRgDispose = false;
				tTexRef.autoSysDispose = true;
				tTexRef.RegisterListener( RgAsset.ListenerType.End , (RgAsset.Ref _ref)=>{
					mUnzipTexCounter--;
					UnityEngine.Object tCtrlObj = _ref.GetAsset(true);
					if( tCtrlObj == null ){
						UtilG.LogWarning( _ref.path+", 加载贴图文件为空 tCtrlObj, 返回" );
					}
					CheckUnZipComplete();
				});
				tTexRef.BeginLoad();
			}
			foreach( string animCtrlPath in mAnimCtrlList ){
				RgAsset.Ref tAnimCtrlRef = RgAsset.instance.GetRef( animCtrlPath , typeof(RuntimeAnimatorController) , AssetType.ModelAnim);
				mPreRefList.Add( tAnimCtrlRef);
				tAnimCtrlRef.autoRgDispose = false;
				tAnimCtrlRef.autoSysDispose = true;
				tAnimCtrlRef.RegisterListener( RgAsset.ListenerType.End , (RgAsset.Ref _ref)=>{
					mUnzipAnimCtrlCounter--;
					UnityEngine.Object tCtrlObj = _ref.GetAsset(true);
					if( tCtrlObj == null ){
						UtilG.LogWarning( _ref.path+", 加载动画控制器文件为空 tCtrlObj, 返回" );
					}
					CheckUnZipComplete();
				});
				tAnimCtrlRef.BeginLoad();
			}
			
			foreach( string animPath in mAnimList ){
				RgAsset.Ref tAnimRef= RgAsset.instance.GetRef( animPath , typeof(AnimationClip) , AssetType.ModelAnim);
				mPreRefList.Add( tAnimRef );
				tAnimRef.autoRgDispose = true;
				tAnimRef.autoSysDispose = true;
				tAnimRef.RegisterListener( RgAsset.ListenerType.End , (RgAsset.Ref _ref)=>{
					mUnzipAnimCounter--;
					UnityEngine.Object tCtrlObj = _ref.GetAsset(true);
					if( tCtrlObj == null ){
						UtilG.LogWarning( _ref.path+", 加载动画文件为空 tCtrlObj, 返回" );
					}
					CheckUnZipComplete();
				});
				tAnimRef.BeginLoad();
			}
			for(int i=0,l=mParticleList.Count;i<l;i++){
				string particlePath = mParticleList[i];
				// Particle i is requested i frames after this loop, one per frame, with its path
				// handed over through the params array.
				RegisterFrameDelay( (_params)=>{//当不延迟时 unity会导致冰冻 认为不正常.
					string tTrueParticlePath = (string) _params[0];
					RgAsset.Ref tParticleRef= RgAsset.instance.GetRef( tTrueParticlePath , typeof(GameObject) , AssetType.Particle);
					mPreRefList.Add(tParticleRef);
					tParticleRef.autoRgDispose = true;
					tParticleRef.autoSysDispose = true;
					tParticleRef.RegisterListener( RgAsset.ListenerType.End , (RgAsset.Ref _ref)=>{
						mUnzipParticleCounter--;
						UnityEngine.Object tCtrlObj = _ref.GetAsset(true);
						if( tCtrlObj == null ){
							UtilG.LogWarning( _ref.path+", 加载特效文件为空 tCtrlObj, 返回 _ref.path = "+ _ref.path );
						}
						CheckUnZipComplete();
					});
					tParticleRef.BeginLoad();
				} , i , new object[]{particlePath} );
			}
		}
		/// <summary>
		/// Progress is finished over total: with 30 assets and 6 still loading it reports
		/// (30-6)/30*100 = 80.
		/// </summary>
		private void CheckUnZipComplete(){
			float decompressCounter = mUnzipModelCounter + mUnzipTexCounter + mUnzipAnimCtrlCounter + mUnzipAnimCounter + mUnzipParticleCounter;
			float progeress = ((mTotalCounter - decompressCounter)*1f/mTotalCounter)*100f;
			UpdateLoadingProgress( progeress );
			// Once every counter is at zero, starts the UI and scene fades. The UI tween's
			// callback removes the loading screen, builds the scene UI, gives the collected refs
			// to World, clears mPreRefList, starts the scene and fades both brightness values back
			// over 1.
			if( mUnzipModelCounter <= 0 && mUnzipTexCounter <= 0 && mUnzipAnimCtrlCounter<=0 && mUnzipAnimCounter<=0 && mUnzipParticleCounter<=0){
				UtilG.Log("资源全部加载完毕");
				Cam.instance.SetUIBrightnessTween( true , 0.5f , ()=>{
					mRt.RemoveLoading();
					mRt.InitSceneUI();
					World.instance.InitPreLoadRes( mPreRefList);//添加缓存
					mPreRefList = null;
					World.instance.InitScene();
					Cam.instance.SetUIBrightness(0);
					Cam.instance.SetUIBrightnessTween( false , 1 , null , 0 );
					Cam.instance.SetSceneBrightness(0);
					Cam.instance.SetSceneBrightnessTween( false , 1 , null , 0 );
				} , 0);
				Cam.instance.SetSceneBrightnessTween( true , 0.5f , null , 0);
			}
		}
	}
}
