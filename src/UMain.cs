/*
 * Holds one field per UI panel and builds each panel with the same three-step pattern: Add creates
 * the panel under this container through RgCreator.Create and calls its Init(this), Remove stores
 * the result of UtilG.Destory back into the field, and Update runs Remove then Add. InitAssetUI
 * and InitLogicUI rebuild the startup panels, InitHomeUI and EnterSceneHome build the home scene,
 * and InitSceneUI builds the battle panels. Cf.GUIDE_STEP and Cf.GUIDE_STEP_IDX are shared state:
 * InitHomeUI writes them, and the callback that EnterSceneHome passes to EHomeScene.Create reads
 * them to choose which guide building to click after a one-second delay. ShowAddDropTwo plays a
 * short icon-and-number animation, then refreshes an optional label when its tween finishes.
 */
using UnityEngine;
using System.IO;
namespace com.rg.VeldeTor
{
	/**主UI*/
	public class UMain : RgContainer
	{
		/// <summary>
		/// Each field is written by its own Add and Remove methods. InitHomeUI and UpdateInitial
		/// test uRunHorse against null, and QuitGame tests uQuitGame, to decide whether to create
		/// them, so those tests see whatever UtilG.Destory returned when the panel was last
		/// removed.
		/// </summary>
		public UBg uBg; 				// 加载界面UI
		public UMenu uMenu;				// 战斗菜单UI
		public UFight uFight;			// 战斗UI	
		public UCover uCover; 			// 动画Cover
		public UFightResult uFightResult; //战斗结算UI
		public ULoading uLoading; 		//游戏UI
		public UAccount uAccount; 		//帐号信息UI
		public UGuide uGuide; 			// 新手指引
		public UWinAmuletHelp uWinAmuletHelp; //符咒帮助
		public UHomeMenu uHomeMenu; 		// 主城界面菜单
		public UHomeInfo uHomeInfo; 		// 主城界面玩家信息
		public URunHorse uRunHorse; 		//世界地图跑马灯
		public UWorldMap uWorldMap; 		//世界地图
		public UWinUnderCity uWinUnderCity; 	//地下城
		public UWinSetting uWinSetting; 	//游戏设置UI
		public UWinTeam uWinTeam; 		//队伍界面
		public UWinSelectLevels uWinSelectLevels; //选关界面
		public UWinTask uWinTask; 		//任务界面
		public UWinTavern uWinTavern; 		//酒馆界面
		public UWinTavernMes uWinTavernMes; //酒馆信息界面
		public UWinJubaoxiangMes uWinJubaoxiangMes;//聚宝箱信息界面
		public UWinWaiyumenMes uWinWaiyumenMes;//外域门信息界面
		public UWinJulingtaMes uWinJulingtaMes;//聚灵塔信息界面
		public UWinMingshenhaoMes uWinMingshenhaoMes;//召募所信息界面
		public UWinZhaocaimaoMes uWinZhaocaimaoMes;//招财猫信息界面
		public UWinCompound uWinCompound; 	//合成
		public UWinMail uWinMail; 		//邮箱
		public UWinShop uWinShop; 		//商店
		public UWinPk uWinPk; 			//PK
		public UWinSummon uWinSummon; 		//召唤
		public UWinSummonMes uWinSummonMes; 	//召唤主场景信息UI
		public UWinSummonRankGacha uWinSummonRankGacha; //排位扭蛋
		public UWinSummonFevreGacha uWinSummonFevreGacha; //火热扭蛋
		public UWinSummonStepRiser uWinSummonStepRiser; //累抽召唤
		public UWinSummonTreasure uWinSummonTreasure; //累抽召唤宝箱信息UI
		public UWinAwardRule uWinAwardRule; 	//抽取概率规则
		public UWinStrength uWinStrength; 	//强化
		public UWinPetEvolution uWinPetEvolution; //符灵进化
		public UWinMagicShop uWinMagicShop; 	//法宝商店
		public UWinMagicShopMes uWinMagicShopMes; //法宝商店信息界面
		public UWinPet uWinPet; 			//符灵管理
		public UWinRune uWinRune; 			//符文管理
		public UWinDefense uWinDefense; 	//防守设置
		public UWinStorehouse uWinStorehouse; //道具界面
		/// <summary>
		/// Created with 2000, the largest number passed to RgCreator.Create in this class. It has
		/// Add and Remove but no Update method, so recreating it takes an explicit RemoveNetwork
		/// followed by AddNetwork.
		/// </summary>
		public UNetwork uNetwork; 			//网络统一通信
		public UWinWakeResult uWinWakeResult; //玉女解封UI
		public UWinLvUp uWinLvUp; 			//领主升级界面
		public UAsset uAsset; 				//玩家资产UI
		public UWinFriend uWinFriend; 		//好友
		public UWinGuild uWinGuild; 		//公会
		public UWinGuildHad uWinGuildHad; 	//已有公会
		public UWinGFMessage uWinGuildFightMessage;//公会战公告
		public UWinGFSetDefense uWinGFSetDefense; //公会战设置防守队
		public UWinGFHelp uWinGFHelp; //公会狩猎帮助UI
		public UWinGFTeam uWinGFTeam; //公会狩猎查看战斗守卫队
		public UWinGFShop uWinGFShop; //公会狩猎商店
		public UWinGFResult uWinGFResult; //公会狩猎奖励领取结束
		public UWinChat uWinChat; 	//聊天
		public UWinFightSet uWinFightSet; 	//战斗设置
		public UBootBg uBootBg; 			//boot全屏背景
		public UWinGuide uWinGuide; //新手引导
		public UWinFriendDef uWinFriendDef;//好友挑战
		public UFriendVisit uFriendVisit; 	//好友来访跑马灯
		/// <summary>
		/// Typed as a plain RgContainer because it holds the confirm dialog that
		/// UtilUI.CreateConfirm returns. QuitGame creates and destroys it, and no Add or Remove
		/// pair touches it.
		/// </summary>
		public RgContainer uQuitGame; 		//退出游戏提示
		public UWinActivity uWinActivity; 	//活动界面
		public UWinZhaocaimao uWinZhaocaimao; //招财猫界面
		public UWinFirstPay uWinFirstPay; 	//首冲界面
		public UWinVip uWinVip; 	//Vip界面
		public UWinYuShenTan uWinYuShenTan; 	//御神坦界面
		public UWinPetResolve uWinPetResolve; //符灵分解
		public UWinPetFuse uWinPetFuse; //符灵融合
		public UWinPetFuseAndResolveMes uWinPetFuseAndResolveMes; //符灵融合分解界面
		public UWinPetCollection uWinPetCollection; //符灵图鉴
		public UWinGateway uWinGateway; //gate

		public UWinNotice uWinNotice;	// 公告

		public UWinUserAgreement uWinUserAgreement;	// 用户协议
		public UWinShiLianTa uWinShiLianTa;		// 试炼塔
		public UWinShiLianTaMes uWinShiLianTaMes;		// 试炼塔信息界面
		public UWinFormation uWinFormation;		// 阵型选择界面

		public UWinAd uWinAd;		// 横幅

		public UPreviewUnit uPreviewUnit;		// 称号展示
		public UWinOnlineAward uWinOnlineAward;		// 在线奖励界面
		public UWinServerAward uWinServerAward;		// 开服签到
		public UWinActivityNotice uWinActivityNotice;//活动公告
		public UWinShortTermActivity uWinShortTermActivity;	//限时活动界面
		public UWinMikoBlessing uWinMikoBlessing;//巫女祝福界面
		public UGuildFightMap uGuildFightMap; //公会战可设置防区地图
		public UWinGuildMember uWinGuildMember; //领取公会成员界面

		// 幽灵探索
		public UWinGhost uWinGhost;
		/// <summary>
		/// These three fields carry the same names as their types. In the panel methods below, the
		/// name means the field on the left of an assignment and before .Init, and means the type
		/// inside Create&lt;...&gt;, because C# resolves such a name by context.
		/// </summary>
		public UWinGhostPtRank UWinGhostPtRank;	// 幽灵探索排行界面
		public UWinGhostAwardRank UWinGhostAwardRank;	// 幽灵探索探奖界面
		public UWinGhostRule UWinGhostRule;	// 幽灵探索规则界面

		public UWinPkMes uWinPkMes;//竞技场信息界面
		public UWinFightResultAward uWinFightResultAward;//战斗胜利获得奖励界面

		// ----------------------- 函数区----------------------
		/**构构函数*/
		public UMain()
		{


		}

		/**初始化*/
		public void Init()
		{
			// Only logs. No panel is created here; panels appear through the Init* entry points
			// and the individual Add or Update calls.
			UtilG.Log( "UMain 初始化 Init" );
		}


		/**初始化 - 游戏模块*/
		public void InitAssetUI()
		{
			// The boot background is rebuilt before the asset panel. Both are created with 0, as
			// is UWinGuide.
			UpdateUBootBg();
			UpdateUAsset();
		}
		public void InitLogicUI()
		{
			// Only the gateway panel is rebuilt at this stage.
			UpdateWinGateway();
		}

		/**初始化 - 主城模块*/
		public void InitHomeUI(bool _guide=true) {
			//数据新手引导
			if ( _guide && Cf.IS_GUIDE && Cf.IsHaveGuide( Cf.GuideStep.Step_one ) ) {
				// The branches are tested in order and only the first match runs. A false _guide
				// skips just this branch. Here the PlayerPrefs key "cartoon" plus Dt.inst.dCub.i
				// is deleted, the index is reset to 0 and the scene is entered as a first entry.
				// The guide panel is then rebuilt, but neither UpdateInitial nor the run-horse
				// panel is created here, and GUIDE_STEP itself is left unchanged.
				PlayerPrefs.DeleteKey("cartoon"+Dt.inst.dCub.i);
				Cf.GUIDE_STEP_IDX = 0;
				EnterSceneHome(true);
				UpdateGuide();
			} else if(Cf.IS_GUIDE && Cf.IsHaveGuide( Cf.GuideStep.Step_one_one )){
				// Step_one_one is marked current before the scene is entered. The index 1 and the
				// guide panel rebuild happen afterwards, and the rebuild goes through
				// UI.instance.uMain rather than this.
				Cf.GUIDE_STEP = Cf.GuideStep.Step_one_one;
				EnterSceneHome(true);
				Cf.GUIDE_STEP_IDX = 1;
				UI.instance.uMain.UpdateGuide();
			}else if(Cf.IS_GUIDE && Cf.IsHaveGuide( Cf.GuideStep.Step_one_two )){
				// ShelterGuide runs before the scene is entered. The home info, home menu and
				// run-horse panels are then shown as on a normal entry.
				GuideManager.ShelterGuide();
				EnterSceneHome(true);
				UpdateInitial();
				if ( uRunHorse == null ) {
					UpdateRunHorse();
				}
				// GUIDE_STEP keeps its earlier value until this action fires one second later. Any
				// EHomeScene callback that runs before then therefore does not see Step_one_two.
				// The action then sets index 2 and clicks the Summon building.
				RegisterDelay( () =>{
					Cf.GUIDE_STEP = Cf.GuideStep.Step_one_two;
					Cf.GUIDE_STEP_IDX = 2;
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Summon);
				},1f);

			}else if ( Cf.IsHaveGuide( Cf.GuideStep.Step_three ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_four_one ) ) {
				// Unlike the three tests above, this one does not check Cf.IS_GUIDE. Example: with
				// Step_three reported done and Step_four_one not done, step and index are set to
				// Step_three and 1 before EnterSceneHome. With IS_GUIDE true, the callback's
				// Step_three branch needs exactly that pair and then schedules the Summon click.
				// Setting them after entering the scene would leave that branch reading older
				// values.
				Cf.GUIDE_STEP = Cf.GuideStep.Step_three;
				Cf.GUIDE_STEP_IDX = 1;
				EnterSceneHome(true);
				UpdateInitial();
				if ( uRunHorse == null ) {
					UpdateRunHorse();
				}
			} else {
				// Default path, taken when no guide case matches: enter the scene as a first
				// entry, then show the home panels.
				EnterSceneHome(true);
				UpdateInitial();
				if ( uRunHorse == null ) {
					UpdateRunHorse();
				}
			}
			// Runs after whichever branch matched. It only acts when the SDK object is a BaseIOS,
			// which it casts in order to call PayStartListener.
			if (VeldeTor.instance.theSDK is BaseIOS) {
				((BaseIOS)VeldeTor.instance.theSDK).PayStartListener();
			}
			// The version key is written last, after the home UI has been set up.
			SetVersionDate();
		}
		private void SetVersionDate(){
			// Writes "gameVersionKey" as getVersionShow() plus "_" plus getVersionCode(); for
			// example, "1.2" and "5" give "1.2_5". It writes when the key is missing or empty.
			string version = PlayerPrefs.GetString("gameVersionKey");
			if(string.IsNullOrEmpty(version)){
				string gameVersion=VeldeTor.instance.theSDK.getVersionShow()+"_"+VeldeTor.instance.theSDK.getVersionCode();
				PlayerPrefs.SetString("gameVersionKey",gameVersion);
			}else{
				// In the else branch, the whole stored string is compared with getVersionShow()
				// alone, and the same show_code string is written when they differ.
				if(!version.Equals(VeldeTor.instance.theSDK.getVersionShow()))
				{
					string gameVersion=VeldeTor.instance.theSDK.getVersionShow()+"_"+VeldeTor.instance.theSDK.getVersionCode();
					PlayerPrefs.SetString("gameVersionKey",gameVersion);
				}
			}
		}
		/**进入主城场景*/
		public void EnterSceneHome(bool _first= false)
		{
		
			// Sound.instance.RemoveFightResult, which belongs to the sound object and not to this
			// class's method of the same name, runs before PlayHome. InitSceneUI does the opposite
			// swap with RemoveHome and PlayFight.
			Sound.instance.RemoveFightResult ();
			Sound.instance.PlayHome ();


			//相机归位
			Cam.instance.SetSceneCamToMainScene();

			// Logs the step and index as they stand before EHomeScene.Create, which helps when
			// tracing what the callback later reads or overwrites.
			UtilG.Log("Cf.GUIDE_STEP=========EnterSceneHome=====进入主场景======="+Cf.GUIDE_STEP);
			UtilG.Log("Cf.GUIDE_STEP_IDX=========EnterSceneHome===进入主场景========="+Cf.GUIDE_STEP_IDX);
			//首次进入游戏的场景加载
			if(_first) {
				// EHomeScene.Create receives this and a callback, and the guide tests inside read
				// Cf state when the callback runs. When IS_GUIDE is false nothing is scheduled,
				// and otherwise only the first matching branch runs.
				EHomeScene.Create(this, () => {
					//主城背景创建

					//新手引导
					if(Cf.IS_GUIDE){
						// Order matters where conditions overlap. If Step_four_one and Step_six
						// are both reported done while Step_two and Step_nine are not, this branch
						// wins and Transport is clicked instead of Strength. The Step_three branch
						// excludes Step_four_one, and the Step_eleven branch excludes Step_six, so
						// those pairs never both match.
						if ( Cf.IsHaveGuide( Cf.GuideStep.Step_four_one ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_two ) ) {
							UtilG.Log("Cf.GuideStep.Step_four_one=============EnterSceneHome================="+Cf.GuideStep.Step_four_one);
							//传达符灵模块引导
							Cf.GUIDE_STEP = Cf.GuideStep.Step_four_one;
							Cf.GUIDE_STEP_IDX = 1;
							// ShelterGuide is called at once, and the building click is deferred
							// by one second through RegisterDelay on UI.instance.uMain.
							GuideManager.ShelterGuide();
							UI.instance.uMain.RegisterDelay( () =>{
								EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Transport,true,true);
							},1f);

						} else if ( Cf.IsHaveGuide( Cf.GuideStep.Step_three ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_four_one ) && Cf.GUIDE_STEP == Cf.GuideStep.Step_three ) {
							UtilG.Log("Cf.GuideStep.Step_three=============EnterSceneHome================="+Cf.GuideStep.Step_three);
							// This branch also needs GUIDE_STEP to already equal Step_three, which
							// only the Step_three case in InitHomeUI sets before entering. With
							// any index other than 1 the branch still matches but schedules
							// nothing, and the later branches are not tried.
							if ( Cf.GUIDE_STEP_IDX == 1 ) {
								GuideManager.ShelterGuide();
								UI.instance.uMain.RegisterDelay( () =>{
									EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Summon,true,true);
								},1f);
							}

						} else if ( Cf.IsHaveGuide( Cf.GuideStep.Step_six ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_nine ) ) {
							UtilG.Log("Cf.GuideStep.Step_six==============EnterSceneHome================"+Cf.GuideStep.Step_six);
							// Makes Step_six current with index 1 and clicks Strength, passing one
							// true flag instead of two.
							Cf.GUIDE_STEP = Cf.GuideStep.Step_six;
							Cf.GUIDE_STEP_IDX = 1;
							GuideManager.ShelterGuide();
							UI.instance.uMain.RegisterDelay( () =>{
								EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Strength,true);
							},1f);

						}else if ( Cf.IsHaveGuide( Cf.GuideStep.Step_eleven ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_six ) ){
							UtilG.Log("Cf.GuideStep.Step_eleven=============EnterSceneHome================="+Cf.GuideStep.Step_eleven);
							// Clicks the same Strength building as the Step_six case, but records
							// Step_eleven with index 4.
							Cf.GUIDE_STEP = Cf.GuideStep.Step_eleven;
							Cf.GUIDE_STEP_IDX = 4;
							GuideManager.ShelterGuide();
							UI.instance.uMain.RegisterDelay( () =>{
								EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Strength,true);
							},1f);

						}
					}
				});
				// 1、清理load图片
				RemoveLoading();
				// On first entry the loading panel is removed before UtilG.GC; on other entries it
				// is removed after. In both cases RemoveLoading also clears Cf.IS_CLICKANIM.
				UtilG.GC();
				//2、相机亮度置0，
				Cam.instance.SetUIBrightness(0.0f);
				//UI界面渐显
				Cam.instance.SetUIBrightnessTween(false,2f , null , 0.0f);
				// The UI camera and the scene both start at brightness 0 and get identical tween
				// arguments (false, 2f, null, 0.0f), so they change together. Only the first-entry
				// path resets brightness.
				Cam.instance.SetSceneBrightness(0.0f);
				Cam.instance.SetSceneBrightnessTween(false,2f , null , 0.0f);

			}else{
				// The guide branches in this callback match the first-entry callback line for
				// line. Any change to the guide sequence has to be made in both copies.
				EHomeScene.Create(this, () => {
					//新手引导
					if(Cf.IS_GUIDE){
						if ( Cf.IsHaveGuide( Cf.GuideStep.Step_four_one ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_two ) ) {
							UtilG.Log("Cf.GuideStep.Step_four_one=============EnterSceneHome================="+Cf.GuideStep.Step_four_one);
							//传达符灵模块引导
							Cf.GUIDE_STEP = Cf.GuideStep.Step_four_one;
							Cf.GUIDE_STEP_IDX = 1;
							GuideManager.ShelterGuide();
							UI.instance.uMain.RegisterDelay( () =>{
								EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Transport,true,true);
							},1f);
						} else if ( Cf.IsHaveGuide( Cf.GuideStep.Step_three ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_four_one ) && Cf.GUIDE_STEP == Cf.GuideStep.Step_three ) {
							UtilG.Log("Cf.GuideStep.Step_three=============EnterSceneHome================="+Cf.GuideStep.Step_three);
							if ( Cf.GUIDE_STEP_IDX == 1 ) {
								GuideManager.ShelterGuide();
								UI.instance.uMain.RegisterDelay( () =>{
									EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Summon,true,true);
								},1f);
							}

						} else if ( Cf.IsHaveGuide( Cf.GuideStep.Step_six ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_nine ) ) {
							UtilG.Log("Cf.GuideStep.Step_six==============EnterSceneHome================"+Cf.GuideStep.Step_six);
							Cf.GUIDE_STEP = Cf.GuideStep.Step_six;
							Cf.GUIDE_STEP_IDX = 1;
							GuideManager.ShelterGuide();
							UI.instance.uMain.RegisterDelay( () =>{
								EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Strength,true);
							},1f);
						}else if ( Cf.IsHaveGuide( Cf.GuideStep.Step_eleven ) && !Cf.IsHaveGuide( Cf.GuideStep.Step_six ) ){
							UtilG.Log("Cf.GuideStep.Step_eleven=============EnterSceneHome================="+Cf.GuideStep.Step_eleven);
							Cf.GUIDE_STEP = Cf.GuideStep.Step_eleven;
							Cf.GUIDE_STEP_IDX = 4;
							GuideManager.ShelterGuide();
							UI.instance.uMain.RegisterDelay( () =>{
								EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Strength,true);
							},1f);
						}
					}
				});
				// No brightness reset on this path, so both brightness values stay as they were
				// before the call.
				UtilG.GC();
				RemoveLoading();
			}
		}

		/**初始化 - 战斗模块*/
		public void InitSceneUI()
		{
			// The guide panel is removed only at Step_one with index 2, before any battle panel is
			// built. The null test guards the UI.instance.uMain reference.
			if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one && Cf.GUIDE_STEP_IDX == 2){
					if (UI.instance.uMain != null) UI.instance.uMain.RemoveGuide();
			}
			// Drops the shared background and swaps the music. It then rebuilds the menu (400),
			// fight (900) and cover (300) panels in that order, and each Update replaces any
			// instance left over from an earlier battle.
			RemoveUBg();
			Sound.instance.RemoveHome ();
			Sound.instance.PlayFight ();
			UpdateUMenu();
			UpdateUFight();
			UpdateUCover();
		}

		/**退出游戏菜单*/
		public void QuitGame()
		{
			if( uQuitGame == null )
			{
				// The first call opens a confirm dialog whose text comes from Lang.inst().Get(2,
				// 851); its confirm action calls Application.Quit and it has no cancel action. A
				// call made while the field is set destroys the dialog instead, so repeated calls
				// alternate between opening and closing it.
				uQuitGame = UtilUI.CreateConfirm( this , Lang.inst().Get( 2, 851 ), delegate()
				                                 {
					Application.Quit();
				}, null);
			} else {
				uQuitGame = UtilG.Destory( uQuitGame );
			}
		}



		/**公共背景模块*/
		public void AddUBg()
		{
			// Add pattern: RgCreator.Create builds the panel under this, then Init(this) passes
			// this in as the owner. Add never removes an existing instance, so calling it twice
			// overwrites the field and the earlier panel is no longer referenced here. UBg is the
			// only panel created without a number argument.
			uBg = RgCreator.Create<UBg>( this );
			uBg.Init( this );
		}

		public void RemoveUBg()
		{
			// Remove pattern: the field takes UtilG.Destory's return value, so later null tests on
			// it see that result.
			uBg = UtilG.Destory( uBg );
		}

		public void UpdateUBg()
		{
			// Update pattern: Remove then Add, so the field always ends up with a newly
			// initialized panel, whether or not one already existed.
			RemoveUBg();
			AddUBg();
		}



		/**战斗公共菜单模块*/
		public void AddUMenu()
		{
			// The battle menu uses 400 and is rebuilt by InitSceneUI before the fight panel.
			uMenu = RgCreator.Create<UMenu>( this, 400 );
			uMenu.Init( this );
		}

		public void RemoveUMenu()
		{
			uMenu = UtilG.Destory( uMenu );
		}

		public void UpdateUMenu()
		{
			RemoveUMenu();
			AddUMenu();
		}

		/**战斗模块*/
		public void AddUFight()
		{
			// Uses 900, the highest number among the battle panels. InitSceneUI creates it between
			// the menu and the cover.
			uFight = RgCreator.Create<UFight>( this, 900 );
			uFight.Init( this );
		}

		public void RemoveUFight()
		{
			uFight = UtilG.Destory( uFight );
		}

		public void UpdateUFight()
		{
			RemoveUFight();
			AddUFight();
		}

		/**动画Cover模块*/
		public void AddUCover()
		{
			// Created last by InitSceneUI, with 300.
			uCover = RgCreator.Create<UCover>( this, 300 );
			uCover.Init( this );
		}

		public void RemoveUCover()
		{
			uCover = UtilG.Destory( uCover );
		}

		public void UpdateUCover()
		{
			RemoveUCover();
			AddUCover();
		}

		/**战斗结算模块*/
		public void AddFightResult()
		{
			// Uses 700. Its Remove method shares a name with Sound.instance.RemoveFightResult,
			// which EnterSceneHome calls on the sound object instead.
			uFightResult = RgCreator.Create<UFightResult>( this , 700 );
			uFightResult.Init( this );
		}

		public void RemoveFightResult()
		{
			uFightResult = UtilG.Destory( uFightResult );
		}

		public void UpdateFightResult()
		{
			RemoveFightResult();
			AddFightResult();
		}


		/**加载模块*/
		public void AddLoading()
		{
			// The loading panel uses 800, second only to the fight panel and the network panel.
			uLoading = RgCreator.Create<ULoading>( this, 800 );
			uLoading.Init( this );
		}

		public void RemoveLoading()
		{
			// The flag is cleared before the panel is destroyed, so every RemoveLoading and
			// UpdateLoading call resets Cf.IS_CLICKANIM, including the calls made from
			// EnterSceneHome.
			Cf.IS_CLICKANIM=false;
			uLoading = UtilG.Destory( uLoading );
		}

		public void UpdateLoading()
		{
			RemoveLoading();
			AddLoading();
		}

		/**主城界面返回按钮菜单*/
		public void AddHomeMenu()
		{
			// Uses 200. UpdateInitial rebuilds it right after the home info panel, and
			// RemoveInitial removes it right after.
			uHomeMenu = RgCreator.Create<UHomeMenu>( this, 200 );
			uHomeMenu.Init( this );
		}

		public void RemoveHomeMenu()
		{
			uHomeMenu = UtilG.Destory( uHomeMenu );
		}

		public void UpdateHomeMenu()
		{
			RemoveHomeMenu();
			AddHomeMenu();
		}

		/**游戏设置*/
		public void AddWinSetting()
		{
			// Settings panel, created with 300 like most single-screen panels here.
			uWinSetting = RgCreator.Create<UWinSetting>( this, 300 );
			uWinSetting.Init( this );
		}
		public void RemoveWinSetting()
		{
			uWinSetting = UtilG.Destory( uWinSetting );
		}
		public void UpdateWinSetting()
		{
			RemoveWinSetting();
			AddWinSetting();
		}

		/**主菜单界面菜单*/
		public void AddHomeInfo()
		{
			// Uses 200, like the home menu and the run-horse panel. UpdateInitial rebuilds it
			// first.
			uHomeInfo = RgCreator.Create<UHomeInfo>( this, 200 );
			uHomeInfo.Init( this );
		}

		public void RemoveHomeInfo()
		{
			uHomeInfo = UtilG.Destory(uHomeInfo);
		}

		public void UpdateHomeInfo()
		{
			RemoveHomeInfo();
			AddHomeInfo();
		}

		/**跑马灯*/
		public void AddRunHorse()
		{
			// Uses 200. InitHomeUI and UpdateInitial create it only when the field is null, so an
			// existing banner is left running.
			uRunHorse = RgCreator.Create<URunHorse>( this, 200 );
			uRunHorse.Init( this );
		}

		public void RemoveRunHorse()
		{
			uRunHorse = UtilG.Destory(uRunHorse);
		}

		public void UpdateRunHorse()
		{
			// Recreates the banner unconditionally. The callers in this class check for null
			// first.
			RemoveRunHorse();
			AddRunHorse();
		}

		/**队伍界面*/
		public void AddWinTeam()
		{
			// Team panel, created with 500; the only other panel using 500 is the lord level-up
			// panel.
			uWinTeam = RgCreator.Create<UWinTeam>( this , 500);
			uWinTeam.Init( this );
		}

		public void RemoveWinTeam()
		{
			uWinTeam = UtilG.Destory(uWinTeam);
		}

		public void UpdateWinTeam()
		{
			RemoveWinTeam();
			AddWinTeam();
		}

		/**选关界面*/
		public void AddWinSelectLevels()
		{
			// Level selection uses 300.
			uWinSelectLevels = RgCreator.Create<UWinSelectLevels>( this , 300);
			uWinSelectLevels.Init( this );
		}

		public void RemoveWinSelectLevels()
		{
			uWinSelectLevels = UtilG.Destory(uWinSelectLevels);
		}

		public void UpdateWinSelectLevels()
		{
			RemoveWinSelectLevels();
			AddWinSelectLevels();
		}

		/**世界地图*/
		public void AddWorldMap()
		{
			// 250 is used only by the world map.
			uWorldMap = RgCreator.Create<UWorldMap>( this, 250 );
			uWorldMap.Init( this );
		}

		public void RemoveWorldMap()
		{
			uWorldMap = UtilG.Destory(uWorldMap);
		}

		public void UpdateWorldMap()
		{
			RemoveWorldMap();
			AddWorldMap();
		}

		/**任务界面*/
		public void AddWinTask()
		{
			// Task panel with 300, following the shared Add, Remove, Update pattern.
			uWinTask = RgCreator.Create<UWinTask>( this , 300);
			uWinTask.Init( this );
		}
		public void RemoveWinTask()
		{
			uWinTask = UtilG.Destory(uWinTask);
		}
		public void UpdateWinTask()
		{
			RemoveWinTask();
			AddWinTask();
		}

		/**幽灵探索界面*/
		public void AddWinGhost()
		{
			// The main ghost panel uses 300, while its ranking, award and rule panels below use
			// 400.
			uWinGhost = RgCreator.Create<UWinGhost>( this , 300);
			uWinGhost.Init( this );
		}
		public void RemoveWinGhost()
		{
			uWinGhost = UtilG.Destory(uWinGhost);
		}
		public void UpdateWinGhost()
		{
			RemoveWinGhost();
			AddWinGhost();
		}

		/**幽灵探索界面*/
		public void AddWinGhostPtRank()
		{
			// The field and the type share one name here: Create<> takes the type, and the
			// assignment and Init target the field.
			UWinGhostPtRank = RgCreator.Create<UWinGhostPtRank>( this , 400);
			UWinGhostPtRank.Init( this );
		}
		public void RemoveWinGhostPtRank()
		{
			UWinGhostPtRank = UtilG.Destory(UWinGhostPtRank);
		}
		public void UpdateWinGhostPtRank()
		{
			RemoveWinGhostPtRank();
			AddWinGhostPtRank();
		}

		/**幽灵探索界面*/
		public void AddWinGhostAwardRank()
		{
			UWinGhostAwardRank = RgCreator.Create<UWinGhostAwardRank>( this , 400);
			UWinGhostAwardRank.Init( this );
		}
		public void RemoveWinGhostAwardRank()
		{
			UWinGhostAwardRank = UtilG.Destory(UWinGhostAwardRank);
		}
		public void UpdateWinGhostAwardRank()
		{
			RemoveWinGhostAwardRank();
			AddWinGhostAwardRank();
		}

		/**幽灵探索界面*/
		public void AddUWinGhostRule()
		{
			// The Add, Remove and Update names for the rule panel keep the U prefix
			// (AddUWinGhostRule), unlike its two sibling panels.
			UWinGhostRule = RgCreator.Create<UWinGhostRule>( this , 400);
			UWinGhostRule.Init( this );
		}
		public void RemoveUWinGhostRule()
		{
			UWinGhostRule = UtilG.Destory(UWinGhostRule);
		}
		public void UpdateUWinGhostRule()
		{
			RemoveUWinGhostRule();
			AddUWinGhostRule();
		}

		//酒馆
		public void AddWinTavern()
		{
			// The tavern and every info panel from here through the summon-building info panel use
			// 300.
			uWinTavern = RgCreator.Create<UWinTavern>( this , 300);
			uWinTavern.Init( this );
		}

		public void RemoveWinTavern()
		{
			uWinTavern = UtilG.Destory(uWinTavern);
		}

		public void UpdateWinTavern()
		{
			RemoveWinTavern();
			AddWinTavern();
		}

		//酒馆信息界面
		public void AddWinTavernMes()
		{
			uWinTavernMes = RgCreator.Create<UWinTavernMes>( this , 300);
			uWinTavernMes.Init( this );
		}

		public void RemoveWinTavernMes()
		{
			uWinTavernMes = UtilG.Destory(uWinTavernMes);
		}

		public void UpdateWinTavernMes()
		{
			RemoveWinTavernMes();
			AddWinTavernMes();
		}

		//聚宝箱信息界面
		public void AddWinJubaoxiangMes()
		{
			uWinJubaoxiangMes = RgCreator.Create<UWinJubaoxiangMes>( this , 300);
			uWinJubaoxiangMes.Init( this );
		}

		public void RemoveWinJubaoxiangMes()
		{
			uWinJubaoxiangMes = UtilG.Destory(uWinJubaoxiangMes);
		}

		public void UpdateWinJubaoxiangMes()
		{
			RemoveWinJubaoxiangMes();
			AddWinJubaoxiangMes();
		}

		//竞技场信息界面
		public void AddWinPkMes()
		{
			// Arena info panel; it is listed among the info panels but has its own field and
			// methods.
			uWinPkMes = RgCreator.Create<UWinPkMes>( this , 300);
			uWinPkMes.Init( this );
		}

		public void RemoveWinPkMes()
		{
			uWinPkMes = UtilG.Destory(uWinPkMes);
		}

		public void UpdateWinPkMes()
		{
			RemoveWinPkMes();
			AddWinPkMes();
		}

		// 战斗胜利后获得奖励界面
		public void AddWinFightResultAward()
		{
			// The post-battle award panel is created with 300, not with the fight result panel's
			// 700.
			uWinFightResultAward = RgCreator.Create<UWinFightResultAward>( this , 300);
			uWinFightResultAward.Init( this );
		}

		public void RemoveWinFightResultAward()
		{
			uWinFightResultAward = UtilG.Destory(uWinFightResultAward);
		}

		public void UpdateWinFightResultAward()
		{
			RemoveWinFightResultAward();
			AddWinFightResultAward();
		}

		//外域门信息界面
		public void AddWinWaiyumenMes()
		{
			uWinWaiyumenMes = RgCreator.Create<UWinWaiyumenMes>( this , 300);
			uWinWaiyumenMes.Init( this );
		}

		public void RemoveWinWaiyumenMes()
		{
			uWinWaiyumenMes = UtilG.Destory(uWinWaiyumenMes);
		}

		public void UpdateWinWaiyumenMes()
		{
			RemoveWinWaiyumenMes();
			AddWinWaiyumenMes();
		}

		//聚灵塔信息界面
		public void AddWinJulingtaMes()
		{
			uWinJulingtaMes = RgCreator.Create<UWinJulingtaMes>( this , 300);
			uWinJulingtaMes.Init( this );
		}

		public void RemoveWinJulingtaMes()
		{
			uWinJulingtaMes = UtilG.Destory(uWinJulingtaMes);
		}

		public void UpdateWinJulingtaMes()
		{
			RemoveWinJulingtaMes();
			AddWinJulingtaMes();
		}

		//召募所信息界面
		public void AddWinMingshenhaoMes()
		{
			uWinMingshenhaoMes = RgCreator.Create<UWinMingshenhaoMes>( this , 300);
			uWinMingshenhaoMes.Init( this );
		}

		public void RemoveWinMingshenhaoMes()
		{
			uWinMingshenhaoMes = UtilG.Destory(uWinMingshenhaoMes);
		}

		public void UpdateWinMingshenhaoMes()
		{
			RemoveWinMingshenhaoMes();
			AddWinMingshenhaoMes();
		}

		//招财猫信息界面
		public void AddWinZhaocaimaoMes()
		{
			uWinZhaocaimaoMes = RgCreator.Create<UWinZhaocaimaoMes>( this , 300);
			uWinZhaocaimaoMes.Init( this );
		}

		public void RemoveWinZhaocaimaoMes()
		{
			uWinZhaocaimaoMes = UtilG.Destory(uWinZhaocaimaoMes);
		}

		public void UpdateWinZhaocaimaoMes()
		{
			RemoveWinZhaocaimaoMes();
			AddWinZhaocaimaoMes();
		}

		/**合成界面*/
		public void AddWinCompound()
		{
			uWinCompound = RgCreator.Create<UWinCompound>( this, 300 );
			uWinCompound.Init( this );
		}

		public void RemoveWinCompound()
		{
			uWinCompound = UtilG.Destory(uWinCompound);
		}

		public void UpdateWinCompound()
		{
			RemoveWinCompound();
			AddWinCompound();
		}

		/**邮箱*/
		public void AddWinMail()
		{
			uWinMail = RgCreator.Create<UWinMail>( this, 300 );
			uWinMail.Init( this );
		}

		public void RemoveWinMail()
		{
			uWinMail = UtilG.Destory(uWinMail);
		}

		public void UpdateWinMail()
		{
			RemoveWinMail();
			AddWinMail();
		}

		/**账号*/
		public void AddAccount()
		{
			uAccount = RgCreator.Create<UAccount>( this, 300 );
			uAccount.Init( this );
		}

		public void RemoveAccount()
		{
			uAccount = UtilG.Destory(uAccount);
		}

		public void UpdateAccount()
		{
			RemoveAccount();
			AddAccount();
		}

		/**商店*/
		public void AddShop()
		{
			uWinShop = RgCreator.Create<UWinShop>( this, 300 );
			uWinShop.Init( this );
		}

		public void RemoveShop()
		{
			uWinShop = UtilG.Destory(uWinShop);
		}

		public void UpdateShop()
		{
			RemoveShop();
			AddShop();
		}

		/**PK*/
		public void AddWinPk()
		{
			uWinPk = RgCreator.Create<UWinPk>( this, 300 );
			uWinPk.Init( this );
		}

		public void RemoveWinPk()
		{
			uWinPk = UtilG.Destory(uWinPk);
		}

		public void UpdateWinPk()
		{
			RemoveWinPk();
			AddWinPk();
		}

		/**召唤*/
		public void AddWinSummon()
		{
			uWinSummon = RgCreator.Create<UWinSummon>( this, 300 );
			uWinSummon.Init( this );
		}

		public void RemoveWinSummon()
		{
			uWinSummon = UtilG.Destory(uWinSummon);
		}

		public void UpdateWinSummon()
		{
			RemoveWinSummon();
			AddWinSummon();
		}

		/** 召唤主场景信息UI */
		public void AddWinSummonMes()
		{
			uWinSummonMes = RgCreator.Create<UWinSummonMes>( this, 300 );
			uWinSummonMes.Init( this );
		}

		public void RemoveWinSummonMes()
		{
			uWinSummonMes = UtilG.Destory(uWinSummonMes);
		}

		public void UpdateWinSummonMes()
		{
			RemoveWinSummonMes();
			AddWinSummonMes();
		}

		/**排位扭蛋召唤*/
		public void AddWinSummonRankGacha()
		{
			uWinSummonRankGacha = RgCreator.Create<UWinSummonRankGacha>( this, 400 );
			uWinSummonRankGacha.Init( this );
		}

		public void RemoveWinSummonRankGacha()
		{
			uWinSummonRankGacha = UtilG.Destory(uWinSummonRankGacha);
		}

		public void UpdateWinSummonRankGacha()
		{
			RemoveWinSummonRankGacha();
			AddWinSummonRankGacha();
		}

		/**火热扭蛋召唤*/
		public void AddWinSummonFevergacha()
		{
			uWinSummonFevreGacha = RgCreator.Create<UWinSummonFevreGacha>( this, 400 );
			uWinSummonFevreGacha.Init( this );
		}

		public void RemoveWinSummonFevergacha()
		{
			uWinSummonFevreGacha = UtilG.Destory(uWinSummonFevreGacha);
		}

		public void UpdateWinSummonFevergacha()
		{
			RemoveWinSummonFevergacha();
			AddWinSummonFevergacha();
		}

		/**累抽召唤*/
		public void AddWinSummonStepRiser()
		{
			uWinSummonStepRiser = RgCreator.Create<UWinSummonStepRiser>( this, 300 );
			uWinSummonStepRiser.Init( this );
		}

		public void RemoveWinSummonStepRiser()
		{
			uWinSummonStepRiser = UtilG.Destory(uWinSummonStepRiser);
		}

		public void UpdateWinSummonStepRiser()
		{
			RemoveWinSummonStepRiser();
			AddWinSummonStepRiser();
		}

		/**累抽召唤奖励*/
		public void AddWinSummonTreasure()
		{
			uWinSummonTreasure = RgCreator.Create<UWinSummonTreasure>( this, 300 );
			uWinSummonTreasure.Init( this );
		}

		public void RemoveWinSummonTreasure()
		{
			uWinSummonTreasure = UtilG.Destory(uWinSummonTreasure);
		}

		public void UpdateWinSummonTreasure()
		{
			RemoveWinSummonTreasure();
			AddWinSummonTreasure();
		}

		/**概率规则*/
		public void AddWinUWinAwardRule()
		{
			// The Add method is named AddWinUWinAwardRule, while Remove and Update use
			// WinAWardRule. UpdateWinAWardRule calls the Add method by that name.
			uWinAwardRule = RgCreator.Create<UWinAwardRule>( this, 300 );
			uWinAwardRule.Init( this );
		}

		public void RemoveWinAWardRule()
		{
			uWinAwardRule = UtilG.Destory(uWinAwardRule);
		}

		public void UpdateWinAWardRule()
		{
			RemoveWinAWardRule();
			AddWinUWinAwardRule();
		}

		/**强化*/
		public void AddWinStrength()
		{
			uWinStrength = RgCreator.Create<UWinStrength>( this, 300 );
			uWinStrength.Init( this );
		}

		public void RemoveWinStrength()
		{
			uWinStrength = UtilG.Destory(uWinStrength);
		}

		public void UpdateWinStrength()
		{
			RemoveWinStrength();
			AddWinStrength();
		}

		/**符灵进化*/
		public void AddWinPetEvolution()
		{
			uWinPetEvolution = RgCreator.Create<UWinPetEvolution>( this, 300 );
			uWinPetEvolution.Init( this );
		}

		public void RemoveWinPetEvolution()
		{
			uWinPetEvolution = UtilG.Destory(uWinPetEvolution);
		}

		public void UpdateWinPetEvolution()
		{
			RemoveWinPetEvolution();
			AddWinPetEvolution();
		}

		/**法宝商店*/
		public void AddWinMagicShop()
		{
			// The magic shop and its info panel both use 400.
			uWinMagicShop = RgCreator.Create<UWinMagicShop>( this, 400 );
			uWinMagicShop.Init( this );
		}

		public void RemoveWinMagicShop()
		{
			uWinMagicShop = UtilG.Destory(uWinMagicShop);
		}

		public void UpdateWinMagicShop()
		{
			RemoveWinMagicShop();
			AddWinMagicShop();
		}

		/**法宝商店 信息*/
		public void AddWinMagicShopMes()
		{
			uWinMagicShopMes = RgCreator.Create<UWinMagicShopMes>( this, 400 );
			uWinMagicShopMes.Init( this );
		}

		public void RemoveWinMagicShopMes()
		{
			uWinMagicShopMes = UtilG.Destory(uWinMagicShopMes);
		}

		public void UpdateWinMagicShopMes()
		{
			RemoveWinMagicShopMes();
			AddWinMagicShopMes();
		}

		/**符灵的背包界面*/
		public void AddWinPet()
		{
			uWinPet = RgCreator.Create<UWinPet>( this, 300 );
			uWinPet.Init( this );
		}

		public void RemoveWinPet()
		{
			uWinPet = UtilG.Destory(uWinPet);
		}

		public void UpdateWinPet()
		{
			RemoveWinPet();
			AddWinPet();
		}

		/**符文的背包界面*/
		public void AddWinRune()
		{
			// The rune panel uses 400, while the pet panel above it uses 300.
			uWinRune = RgCreator.Create<UWinRune>( this, 400 );
			uWinRune.Init( this );
		}

		public void RemoveWinRune()
		{
			uWinRune = UtilG.Destory(uWinRune);
		}

		public void UpdateWinRune()
		{
			RemoveWinRune();
			AddWinRune();
		}

		/**防守设置*/
		public void AddWinDefense()
		{
			uWinDefense = RgCreator.Create<UWinDefense>( this, 300 );
			uWinDefense.Init( this );
		}

		public void RemoveWinDefense()
		{
			uWinDefense = UtilG.Destory(uWinDefense);
		}

		public void UpdateWinDefense()
		{
			RemoveWinDefense();
			AddWinDefense();
		}

		/**地下城界面*/
		public void AddWinUnderCity()
		{
			uWinUnderCity = RgCreator.Create<UWinUnderCity>( this, 300 );
			uWinUnderCity.Init( this );
		}

		public void RemoveWinUnderCity()
		{
			uWinUnderCity = UtilG.Destory(uWinUnderCity);
		}

		public void UpdateWinUnderCity()
		{
			RemoveWinUnderCity();
			AddWinUnderCity();
		}

		/**读取道具界面*/
		public void AddWinStorehouse()
		{
			uWinStorehouse = RgCreator.Create<UWinStorehouse>( this, 300 );
			uWinStorehouse.Init( this );
		}

		public void RemoveWinStorehouse()
		{
			uWinStorehouse = UtilG.Destory(uWinStorehouse);
		}

		public void UpdateWinStorehouse()
		{
			RemoveWinStorehouse();
			AddWinStorehouse();
		}

		/**新手引导界面*/
		public void AddGuide()
		{
			// UpdateGuide is called from the first two InitHomeUI branches, and RemoveGuide from
			// InitSceneUI. UGuide is a different type from UWinGuide, which has its own methods
			// further down.
			uGuide = RgCreator.Create<UGuide>( this, 300 );
			uGuide.Init( this );
		}

		public void RemoveGuide()
		{
			uGuide = UtilG.Destory(uGuide);
		}

		public void UpdateGuide()
		{
			RemoveGuide();
			AddGuide();
		}



		/**符咒帮助界面*/
		public void AddWinAmuletHelp()
		{
			uWinAmuletHelp = RgCreator.Create<UWinAmuletHelp>( this, 300 );
			uWinAmuletHelp.Init( this );
		}

		public void RemoveWinAmuletHelp()
		{
			uWinAmuletHelp = UtilG.Destory(uWinAmuletHelp);
		}

		public void UpdateWinAmuletHelp()
		{
			RemoveWinAmuletHelp();
			AddWinAmuletHelp();
		}

		/** 玉女解封界面*/
		public void AddWinWakeResult()
		{
			uWinWakeResult = RgCreator.Create<UWinWakeResult>( this, 300 );
			uWinWakeResult.Init( this );
		}

		public void RemoveWinWakeResult()
		{
			uWinWakeResult = UtilG.Destory(uWinWakeResult);
		}

		public void UpdateWinWakeResult()
		{
			RemoveWinWakeResult();
			AddWinWakeResult();
		}

		/**统一通信模块*/
		public void AddNetwork()
		{
			// Nothing else in this class removes the network panel, so it persists across the home
			// and battle setups unless RemoveNetwork is called.
			uNetwork = RgCreator.Create<UNetwork>( this, 2000 );
			uNetwork.Init( this );
		}

		public void RemoveNetwork()
		{
			uNetwork = UtilG.Destory(uNetwork);
		}

		//领主升级界面
		public void AddWinLvUp()
		{
			uWinLvUp = RgCreator.Create<UWinLvUp>( this , 500);
			uWinLvUp.Init( this );
		}

		public void RemoveWinLvUp()
		{
			uWinLvUp = UtilG.Destory(uWinLvUp);
		}

		public void UpdateWinLvUp()
		{
			RemoveWinLvUp();
			AddWinLvUp();
		}

		//个人资产界面
		public void AddUAsset()
		{
			// Created with 0 and rebuilt by InitAssetUI right after the boot background.
			uAsset = RgCreator.Create<UAsset>( this, 0);
			uAsset.Init( this );
		}

		public void RemoveUAsset()
		{
			uAsset = UtilG.Destory(uAsset);
		}

		public void UpdateUAsset()
		{
			RemoveUAsset();
			AddUAsset();
		}

		/**好友界面*/
		public void AddUWinFriend()
		{
			// The friend, guild and guild-hunt panels, the chat panel and the fight settings panel
			// all use 700.
			uWinFriend = RgCreator.Create<UWinFriend>( this, 700 );
			uWinFriend.Init( this );
		}
		public void RemoveUWinFriend()
		{
			uWinFriend = UtilG.Destory(uWinFriend);
		}
		public void UpdateUWinFriend()
		{
			RemoveUWinFriend();
			AddUWinFriend();
		}


		/**公会界面*/
		public void AddUWinGuild()
		{
			uWinGuild = RgCreator.Create<UWinGuild>( this, 700 );
			uWinGuild.Init( this );
		}
		public void RemoveUWinGuild()
		{
			uWinGuild = UtilG.Destory(uWinGuild);
		}
		public void UpdateUWinGuild()
		{
			RemoveUWinGuild();
			AddUWinGuild();
		}

		/**公会界面*/
		public void AddUWinGuildHad()
		{
			uWinGuildHad = RgCreator.Create<UWinGuildHad>( this, 700 );
			uWinGuildHad.Init( this );
		}
		public void RemoveUWinGuildHad()
		{
			uWinGuildHad = UtilG.Destory(uWinGuildHad);
		}
		public void UpdateUWinGuildHad()
		{
			RemoveUWinGuildHad();
			AddUWinGuildHad();
		}

		//公会战公告界面
		public void AddWinGuildFightMessage()
		{
			
			// The field name says GuildFightMessage, but it holds a UWinGFMessage instance.
			uWinGuildFightMessage = RgCreator.Create<UWinGFMessage>( this, 700 );
			uWinGuildFightMessage.Init( this );
		}

		public void RemoveWinGuildFightMessage()
		{
			uWinGuildFightMessage = UtilG.Destory(uWinGuildFightMessage);
		}

		public void UpdateWinGuildFightMessage()
		{
			RemoveWinGuildFightMessage();
			AddWinGuildFightMessage();
		}

		//公会战设置防守界面
		public void AddWinGFSetDefense()
		{

			uWinGFSetDefense = RgCreator.Create<UWinGFSetDefense>( this, 700 );
			uWinGFSetDefense.Init( this );
		}

		public void RemoveWinGFSetDefense()
		{
			uWinGFSetDefense = UtilG.Destory(uWinGFSetDefense);
		}

		public void UpdateWinGFSetDefense()
		{
			RemoveWinGFSetDefense();
			AddWinGFSetDefense();
		}

		//公会狩猎帮助界面
		public void AddWinGFHelp()
		{

			uWinGFHelp = RgCreator.Create<UWinGFHelp>( this, 700 );
			uWinGFHelp.Init( this );
		}

		public void RemoveWinGFHelp()
		{
			uWinGFHelp = UtilG.Destory(uWinGFHelp);
		}

		public void UpdateWinGFHelp()
		{
			RemoveWinGFHelp();
			AddWinGFHelp();
		}

		//公会狩猎查看战斗守卫者界面
		public void AddWinGFTeam()
		{

			uWinGFTeam = RgCreator.Create<UWinGFTeam>( this, 700 );
			uWinGFTeam.Init( this );
		}

		public void RemoveWinGFTeam()
		{
			uWinGFTeam = UtilG.Destory(uWinGFTeam);
		}

		public void UpdateWinGFTeam()
		{
			RemoveWinGFTeam();
			AddWinGFTeam();
		}

		//公会狩猎商店界面
		public void AddWinGFShop()
		{

			uWinGFShop = RgCreator.Create<UWinGFShop>( this, 700 );
			uWinGFShop.Init( this );
		}

		public void RemoveWinGFShop()
		{
			uWinGFShop = UtilG.Destory(uWinGFShop);
		}

		public void UpdateWinGFShop()
		{
			RemoveWinGFShop();
			AddWinGFShop();
		}

		//公会狩猎奖励领取结束界面
		public void AddWinGFResult()
		{

			uWinGFResult = RgCreator.Create<UWinGFResult>( this, 700 );
			uWinGFResult.Init( this );
		}

		public void RemoveWinGFResult()
		{
			uWinGFResult = UtilG.Destory(uWinGFResult);
		}

		public void UpdateWinGFResult()
		{
			RemoveWinGFResult();
			AddWinGFResult();
		}

		/**聊天界面*/
		public void AddWinChat()
		{
			uWinChat = RgCreator.Create<UWinChat>( this, 700 );
			uWinChat.Init( this );
		}
		public void RemoveWinChat()
		{
			uWinChat = UtilG.Destory(uWinChat);
		}
		public void UpdateWinChat()
		{
			RemoveWinChat();
			AddWinChat();
		}


		/**战斗设置界面*/
		public void AddWinFightSet()
		{
			uWinFightSet = RgCreator.Create<UWinFightSet>( this, 700 );
			uWinFightSet.Init( this );
		}
		public void RemoveWinFightSet()
		{
			uWinFightSet = UtilG.Destory(uWinFightSet);
		}

		public void UpdateWinFightSet()
		{
			RemoveWinFightSet();
			AddWinFightSet();
		}


		/**boot界面*/
		public void AddUBootBg()
		{
			// Created with 0 and rebuilt first by InitAssetUI.
			uBootBg = RgCreator.Create<UBootBg>( this,0 );
			uBootBg.Init( this );
		}
		public void RemoveUBootBg()
		{
			uBootBg = UtilG.Destory(uBootBg);
		}
		public void UpdateUBootBg()
		{
			RemoveUBootBg();
			AddUBootBg();
		}

		public void AddUWinGuide()
		{
			// Has no descriptive comment and is also created with 0. Its method names carry the U
			// prefix.
			uWinGuide = RgCreator.Create<UWinGuide>( this,0 );
			uWinGuide.Init( this );
		}
		public void RemoveUWinGuide()
		{
			uWinGuide = UtilG.Destory(uWinGuide);
		}
		public void UpdateUWinGuide()
		{
			RemoveUWinGuide();
			AddUWinGuide();
		}

		/**好友挑战*/
		public void AddUWinFriendDef()
		{
			// The Add method is named AddUWinFriendDef, while Remove and Update are
			// RemoveWinFriendDef and UpdateWinFriendDef.
			uWinFriendDef = RgCreator.Create<UWinFriendDef>( this, 700 );
			uWinFriendDef.Init( this );
		}
		public void RemoveWinFriendDef()
		{
			uWinFriendDef = UtilG.Destory(uWinFriendDef);
		}
		public void UpdateWinFriendDef()
		{
			RemoveWinFriendDef();
			AddUWinFriendDef();
		}

		/**好友来访跑马灯*/
		public void AddFriendVisit()
		{
			// Visitor banner, created with 200 like the run-horse panel.
			uFriendVisit = RgCreator.Create<UFriendVisit>( this, 200 );
			uFriendVisit.Init( this );
		}

		public void RemoveFriendVisit()
		{
			uFriendVisit = UtilG.Destory(uFriendVisit);
		}

		public void UpdateFriendVisit()
		{
			RemoveFriendVisit();
			AddFriendVisit();
		}

		/**活动界面*/
		public void AddWinActivity()
		{
			// Activity panels with 300, like the online award, server award and activity notice
			// panels that follow.
			uWinActivity = RgCreator.Create<UWinActivity>( this, 300 );
			uWinActivity.Init( this );
		}

		public void RemoveWinActivity()
		{
			uWinActivity = UtilG.Destory(uWinActivity);
		}

		public void UpdateWinActivity()
		{
			RemoveWinActivity();
			AddWinActivity();
		}

		/**在线奖励界面*/
		public void AddWinOnlineAward()
		{
			uWinOnlineAward = RgCreator.Create<UWinOnlineAward>( this, 300 );
			uWinOnlineAward.Init( this );
		}

		public void RemoveWinOnlineAward()
		{
			uWinOnlineAward = UtilG.Destory(uWinOnlineAward);
		}

		public void UpdateWinOnlineAward()
		{
			RemoveWinOnlineAward();
			AddWinOnlineAward();
		}

		/**开服签到*/
		public void AddWinServerAward()
		{
			uWinServerAward = RgCreator.Create<UWinServerAward>( this, 300 );
			uWinServerAward.Init( this );
		}

		public void RemoveWinServerAward()
		{
			uWinServerAward = UtilG.Destory(uWinServerAward);
		}

		public void UpdateWinServerAward()
		{
			RemoveWinServerAward();
			AddWinServerAward();
		}

		/**活动公告界面*/
		public void AddWinActivityNotice()
		{
			uWinActivityNotice = RgCreator.Create<UWinActivityNotice>( this, 300 );
			uWinActivityNotice.Init( this );
		}

		public void RemoveWinActivityNotice()
		{
			uWinActivityNotice = UtilG.Destory(uWinActivityNotice);
		}

		public void UpdateWinActivityNotice()
		{
			RemoveWinActivityNotice();
			AddWinActivityNotice();
		}

		/**招财猫界面*/
		public void AddWinZhaocaimao()
		{
			uWinZhaocaimao = RgCreator.Create<UWinZhaocaimao>( this, 300 );
			uWinZhaocaimao.Init( this );
		}

		public void RemoveWinZhaocaimao()
		{
			uWinZhaocaimao = UtilG.Destory(uWinZhaocaimao);
		}

		public void UpdateWinZhaocaimao()
		{
			RemoveWinZhaocaimao();
			AddWinZhaocaimao();
		}

		/**首冲界面*/
		public void AddWinFirstPay()
		{
			// First-pay and VIP panels both use 300.
			uWinFirstPay = RgCreator.Create<UWinFirstPay>( this, 300 );
			uWinFirstPay.Init( this );
		}

		public void RemoveWinFirstPay()
		{
			uWinFirstPay = UtilG.Destory(uWinFirstPay);
		}

		public void UpdateWinFirstPay()
		{
			RemoveWinFirstPay();
			AddWinFirstPay();
		}

		/**vip界面*/
		public void AddWinVip()
		{
			uWinVip = RgCreator.Create<UWinVip>( this, 300 );
			uWinVip.Init( this );
		}

		public void RemoveWinVip()
		{
			uWinVip = UtilG.Destory(uWinVip);
		}

		public void UpdateWinVip()
		{
			RemoveWinVip();
			AddWinVip();
		}

		/**御神坦界面*/
		public void AddWinYuShenTan()
		{
			uWinYuShenTan = RgCreator.Create<UWinYuShenTan>( this, 300 );
			uWinYuShenTan.Init( this );
		}

		public void RemoveWinYuShenTan()
		{
			uWinYuShenTan = UtilG.Destory(uWinYuShenTan);
		}

		public void UpdateWinYuShenTan()
		{
			RemoveWinYuShenTan();
			AddWinYuShenTan();
		}

		/**符灵融合和分解界面*/
		public void AddWinPetFuseAndResolveMes()
		{
			uWinPetFuseAndResolveMes = RgCreator.Create<UWinPetFuseAndResolveMes>( this, 300 );
			uWinPetFuseAndResolveMes.Init( this );
		}

		public void RemoveWinPetFuseAndResolveMes()
		{
			uWinPetFuseAndResolveMes = UtilG.Destory(uWinPetFuseAndResolveMes);
		}

		public void UpdateWinPetFuseAndResolveMes()
		{
			RemoveWinPetFuseAndResolveMes();
			AddWinPetFuseAndResolveMes();
		}

		/**符灵分解*/
		public void AddPetResolve()
		{
			// The Add methods for resolve and fuse are named AddPetResolve and AddPetFuse, without
			// Win. Their Remove and Update methods keep it.
			uWinPetResolve = RgCreator.Create<UWinPetResolve>( this, 300 );
			uWinPetResolve.Init( this );
		}

		public void RemoveWinPetResolve()
		{
			uWinPetResolve = UtilG.Destory(uWinPetResolve);
		}

		public void UpdateWinPetResolve()
		{
			RemoveWinPetResolve();
			AddPetResolve();
		}

		/**符灵融合*/
		public void AddPetFuse()
		{
			uWinPetFuse = RgCreator.Create<UWinPetFuse>( this, 300 );
			uWinPetFuse.Init( this );
		}

		public void RemoveWinPetFuse()
		{
			uWinPetFuse = UtilG.Destory(uWinPetFuse);
		}

		public void UpdateWinPetFuse()
		{
			RemoveWinPetFuse();
			AddPetFuse();
		}


		/**符灵图鉴*/
		public void AddWinPetCollection()
		{
			// The pet collection uses 400.
			uWinPetCollection = RgCreator.Create<UWinPetCollection>( this, 400 );
			uWinPetCollection.Init( this );
		}

		public void RemoveWinPetCollection()
		{
			uWinPetCollection = UtilG.Destory(uWinPetCollection);
		}

		public void UpdateWinPetCollection()
		{
			RemoveWinPetCollection();
			AddWinPetCollection();
		}

		/**试炼塔界面*/
		public void AddWinShiLianTa()
		{
			uWinShiLianTa = RgCreator.Create<UWinShiLianTa>( this, 300 );
			uWinShiLianTa.Init( this );
		}

		public void RemoveWinShiLianTa()
		{
			uWinShiLianTa = UtilG.Destory(uWinShiLianTa);
		}

		public void UpdateWinShiLianTa()
		{
			RemoveWinShiLianTa();
			AddWinShiLianTa();
		}

		/**试炼塔信息界面*/
		public void AddWinShiLianTaMes()
		{
			uWinShiLianTaMes = RgCreator.Create<UWinShiLianTaMes>( this, 300 );
			uWinShiLianTaMes.Init( this );
		}

		public void RemoveWinShiLianTaMes()
		{
			uWinShiLianTaMes = UtilG.Destory(uWinShiLianTaMes);
		}

		public void UpdateWinShiLianTaMes()
		{
			RemoveWinShiLianTaMes();
			AddWinShiLianTaMes();
		}

		/**阵型选择界面*/
		void AddWinFormation()
		{
			// Declared without an access modifier, so it is private. Code outside the class
			// reaches it only through UpdateWinFormation.
			uWinFormation = RgCreator.Create<UWinFormation>( this, 300 );
			uWinFormation.Init( this );
		}

		public void RemoveWinFormation()
		{
			uWinFormation = UtilG.Destory(uWinFormation);
		}

		public void UpdateWinFormation()
		{
			RemoveWinFormation();
			AddWinFormation();
		}

		/**gate 公告*/
		public void AddWinGateway()
		{
			// InitLogicUI rebuilds this panel with 300.
			uWinGateway = RgCreator.Create<UWinGateway>( this, 300 );
			uWinGateway.Init( this );
		}

		public void RemoveWinGateway()
		{
			uWinGateway = UtilG.Destory(uWinGateway);
		}

		public void UpdateWinGateway()
		{
			RemoveWinGateway();
			AddWinGateway();
		}

		/**公告界面*/
		public void AddWinNotice()
		{
			uWinNotice = RgCreator.Create<UWinNotice>( this, 300 );
			uWinNotice.Init( this );
		}

		public void RemoveWinNotice()
		{
			uWinNotice = UtilG.Destory(uWinNotice);
		}

		public void UpdateWinNotice()
		{
			RemoveWinNotice();
			AddWinNotice();
		}

		/**用户协议界面*/
		public void AddWinUserAgreement()
		{
			uWinUserAgreement = RgCreator.Create<UWinUserAgreement>( this, 400 );
			uWinUserAgreement.Init( this );
		}

		public void RemoveWinUserAgreement()
		{
			uWinUserAgreement = UtilG.Destory(uWinUserAgreement);
		}

		public void UpdateWinUserAgreement()
		{
			RemoveWinUserAgreement();
			AddWinUserAgreement();
		}

		/**界面PNG图*/
		public void AddWinAd()
		{
			// The ad, preview, short-term activity, miko blessing, guild-fight map and guild
			// member panels all use 600.
			uWinAd = RgCreator.Create<UWinAd>( this, 600 );
			uWinAd.Init( this );
		}

		public void RemoveWinAd()
		{
			uWinAd = UtilG.Destory(uWinAd);
		}

		public void UpdateWinAd()
		{
			RemoveWinAd();
			AddWinAd();
		}

		/** 称号展示*/
		public void AddPreviewUnit()
		{
			uPreviewUnit = RgCreator.Create<UPreviewUnit>( this, 600 );
			uPreviewUnit.Init( this );
		}

		public void RemovePreviewUnit()
		{
			uPreviewUnit = UtilG.Destory(uPreviewUnit);
		}

		public void UpdatePreviewUnit()
		{
			RemovePreviewUnit();
			AddPreviewUnit();
		}

		/**限时活动界面*/
		public void AddShortTermActivity( int _actionCode = 0  )
		{
			// _actionCode goes to the only Init call here that takes a second argument.
			// UpdateShortTermActivity forwards its own value, so recreating with the default sends
			// 0 rather than the code the previous instance had.
			uWinShortTermActivity = RgCreator.Create<UWinShortTermActivity>( this , 600 );
			uWinShortTermActivity.Init( this ,_actionCode );
		}

		public void RemoveShortTermActivity()
		{
			uWinShortTermActivity = UtilG.Destory(uWinShortTermActivity);
		}

		public void UpdateShortTermActivity( int _actionCode = 0 )
		{
			RemoveShortTermActivity();
			AddShortTermActivity( _actionCode );
		}

		/**巫女祝福界面*/
		public void AddWinMikoBlessing()
		{
			uWinMikoBlessing = RgCreator.Create<UWinMikoBlessing>( this , 600 );
			uWinMikoBlessing.Init( this );
		}

		public void RemoveWinMikoBlessing()
		{
			uWinMikoBlessing = UtilG.Destory(uWinMikoBlessing);
		}

		public void UpdateWinMikoBlessing()
		{
			RemoveWinMikoBlessing();
			AddWinMikoBlessing();
		}

		/**公会战设置防守区*/
		public void AddUGuildFightMap()
		{
			// Guild-fight map, created with 600 like the guild member panel below.
			uGuildFightMap = RgCreator.Create<UGuildFightMap>( this , 600 );
			uGuildFightMap.Init( this );
		}

		public void RemoveUGuildFightMap()
		{
			uGuildFightMap = UtilG.Destory(uGuildFightMap);
		}

		public void UpdateUGuildFightMap()
		{
			RemoveUGuildFightMap();
			AddUGuildFightMap();
		}

		/**领取公会成员列表*/
		public void AddWinGuildMember()
		{
			uWinGuildMember = RgCreator.Create<UWinGuildMember>( this , 600 );
			uWinGuildMember.Init( this );
		}

		public void RemoveWinGuildMember()
		{
			uWinGuildMember = UtilG.Destory(uWinGuildMember);
		}

		public void UpdateWinGuildMember()
		{
			RemoveWinGuildMember();
			AddWinGuildMember();
		}

		//通用方法-->获得 增加 扣除道具后   飞道具到       UI 相应图标 位置处动画 -->参数  _kind：道具种类    _addNum：道具数量 		_worldPos: UI中场景坐标
		public void UpdateCollectTween( Cf.ItemKindEnum _kind , Vector3 _worldPos , int _addNum = 0  )
		{
			// Only Gem and Gold produce an animation, and any other kind does nothing. This
			// container is the parent and no label is passed, so the count label is never
			// refreshed from here, and with the default _addNum the number shown is 0. The icon
			// ids go to UtilUI.GetPngByIdSmall as given.
			switch (_kind) {


			case Cf.ItemKindEnum.Gem:
				ShowAddDropTwo( this , null, _worldPos , UtilUI.GetPngByIdSmall( 2001 ) , _addNum , Cf.ItemKindEnum.Gem );
				break;
			case Cf.ItemKindEnum.Gold:
				 ShowAddDropTwo( this , null , _worldPos , UtilUI.GetPngByIdSmall( 2002 ) , _addNum , Cf.ItemKindEnum.Gold );
				break;
			default:
				break;
			}
		}
		//修改1.表现增加    2.原有数值更新
		public void ShowAddDropTwo(RgContainer _parent,RgLabel _numLabel, Vector3 _worldPos, string dropIconName,int addNum,Cf.ItemKindEnum type = Cf.ItemKindEnum.Gem)
		{
			// _parent must be non-null because _parent.tf is read below. Kinds other than Gem and
			// Gold still animate but play no sound and update no label.
			UtilG.Log("UMain ShowAddDropTwo addNum = " + addNum + ", _worldPos = " + _worldPos + ", type = " + type);

			//收取声音
			if(type == Cf.ItemKindEnum.Gem)
			{
				Sound.instance.Play("externalSound/Effect/main_shuijing_collect");
			}
			else if (type == Cf.ItemKindEnum.Gold)
			{
				Sound.instance.Play("externalSound/Effect/main_golden_collect");
			}


			//NGUI	
			Vector2 screenPos = Cam.instance.cameraScene.WorldToScreenPoint( _worldPos );
			// The point is projected with the scene camera, and assigning the Vector3 result to a
			// Vector2 drops its z. NGUIMath.ScreenToPixels then maps it into the pixel space of
			// _parent.tf, so the container appears over the world point.
			Vector2 nguiPos4 = NGUIMath.ScreenToPixels(screenPos, _parent.tf);

			// The icon and the number are both children of this container, so one position tween
			// and one destroy move and remove both.
			RgContainer tShowCont = RgCreator.CreateContainer(_parent, "tShowCont",
			                                                  nguiPos4.x, nguiPos4.y); 

			// The icon comes from the Base atlas at offset (-20, 3), scaled 1. The label shows
			// addNum as text (for example, 50 gives "50") with a black outline of 2 by 2.
			RgSprite icon = RgCreator.CreateSprite( tShowCont , "externalNGUI/Atlas/Base/Base" , dropIconName , -20f, 3f);
			icon.SetScale( 1f );

			RgLabel addNumLabel = RgCreator.CreateText( tShowCont , addNum + ""  , 22f);
			addNumLabel.SetOutline( Color.black, 2,2);

			// The onFinished handler of this tween is the only place the container is destroyed.
			// The alpha fade is started separately, one second later, by RegisterDelay on the
			// container.
			TweenPosition tTP = tShowCont.SetTweenPos(0,100,1f);

			tShowCont.RegisterDelay(delegate(){ tShowCont.SetTweenTowardAlpha(0,0.5f); }, 1f);

			// The label is refreshed only after the container is destroyed, from Dt.inst.dCub.g
			// for Gem or Dt.inst.dCub.s for Gold. Those values are read when the tween finishes,
			// not when ShowAddDropTwo was called, and any other kind leaves the label unchanged.
			EventDelegate.Add(tTP.onFinished, delegate() {
				tShowCont = UtilG.Destory(tShowCont);
				if(_numLabel != null)
				{
					if(type == Cf.ItemKindEnum.Gem)
					{
						_numLabel.Text = Dt.inst.dCub.g+"";
					}
					else if (type == Cf.ItemKindEnum.Gold)
					{
						_numLabel.Text = Dt.inst.dCub.s+"";
					}
				}
			});

		}


		/// <summary>
		/// Reverses UpdateInitial's panels: home info first, then home menu. The camera call is
		/// skipped when cameraScene is null, and the run-horse panel is left in place.
		/// </summary>
		public void RemoveInitial()
		{
			RemoveHomeInfo();
			RemoveHomeMenu();
			if(Cam.instance.cameraScene != null)
			{
				Cam.instance.MoveOutCameraScene(false);
			}
		}

		public void UpdateInitial(bool _isGuide = false)
		{
			// Cf.IS_SHOWRUNHORSE_FORMAP is set only when a new banner is about to be built, and it
			// is already true when that banner's Init runs. An existing banner keeps running and
			// the flag is not touched.
			if ( uRunHorse == null ) {
				Cf.IS_SHOWRUNHORSE_FORMAP = true;
				UpdateRunHorse();
			}

			// Info is rebuilt before the menu, then the scene camera is moved with true, the
			// opposite of RemoveInitial's false.
			UpdateHomeInfo();
			UpdateHomeMenu();

			Cam.instance.MoveOutCameraScene(true);

		}
	}
}
