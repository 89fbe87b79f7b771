/*
 * Shows a guild war result screen: a short slide-in banner for one front, or a full summary of the
 * whole war. AddStatic is the entry point. It throws away any earlier content, builds a
 * full-screen backdrop under mWinCont, and then picks the one-front banner or the victory, defeat
 * or draw layout. The banner removes itself after 0.8 seconds and either sets up and loads the
 * next battle or sends the losses to the server. Every widget hangs off mWinCont, and mRt is the
 * owner used to remove this window, so Init must run before any path that reaches mRt.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace com.rg.VeldeTor {
	/// <summary>
	/// Window whose whole content is rebuilt on each AddStatic call; the other Add methods expect
	/// mWinCont to already exist.
	/// </summary>
	public class UWinGFResult : UWin {
		
		/// <summary>
		/// Owner passed to Init; the banner's delayed callback and the return button call it to
		/// tear windows down.
		/// </summary>
		public UMain mRt;
		/// <summary>
		/// Root container for every widget this window creates; AddStatic destroys it and replaces
		/// it, so old content never piles up across calls.
		/// </summary>
		public RgContainer mWinCont;
		
		public UWinGFResult() {
			
		}
		
		/// <summary>
		/// Stores the owner before base initialisation, so mRt is set by the time anything built
		/// later calls it.
		/// </summary>
		public void Init( UMain _uMain ) {
			this.mRt = _uMain;
			base.Init(_uMain);
		}
		
		/// <summary>
		/// Defaults (1,1,1) give the one-front banner for front 1 with the win flag. _type 1 passes
		/// _idx and _res to AddOneResult. _type 2 reads _res as -1 draw, 1 victory, 0 defeat. Any
		/// other _type or _res leaves only the backdrop.
		/// </summary>
		public void AddStatic(int _type=1, int _idx=1, int _res=1) {
			// Takes what Destory returns back into the field, so a second call starts from an
			// empty window.
			if( this.mWinCont != null ) {
				this.mWinCont = UtilG.Destory<RgContainer>( this.mWinCont );
			}
			
			// Every later widget, including those built in tween and delay callbacks, is parented
			// to this container.
			this.mWinCont = RgCreator.CreateContainer( this, "mGuildMain", 0, 0, 0, 0 );
			
			RgSprite bg = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 1, UIWidget.Pivot.Center, 0f );
			bg.GetCollider();
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetColor(1u);
			// Sized 50 units past the screen-to-app size so the backdrop also covers the screen
			// edges.
			bg.SetWH(Cf.screenToAppWidth + 50, Cf.screenToAppHeight + 50);
			
			if(_type == 1) {
				AddOneResult(_idx,_res);
			} else if(_type == 2) {
				if(_res == -1) {
					AddDraw();
				} else if(_res == 1) {
					AddVictory();
				} else if(_res == 0) {
					AddFail();
				}
			}
			
		}
		
		/// <summary>
		/// Builds a banner that slides up into view and then acts on its own. Front 1 prepares and
		/// loads the next battle. Any other _idx reports this battle's result and losses. Both
		/// paths end by removing the window.
		/// </summary>
		public void AddOneResult( int _idx, int _res )
		{
			// Starts 200 units below centre; the tween further down moves it to the middle.
			RgContainer tCont = RgCreator.CreateContainer( this.mWinCont, "tCont", 0, -200, 0, 0 );
			RgSprite btimebg = RgCreator.CreateSprite( tCont, "externalNGUI/Atlas/Base/Base", "bg_16", 0, 0, 2, UIWidget.Pivot.Center, 0f );
			// Any _idx other than 1 gets the second front's label, the same as 2.
			if(_idx == 1) {
				RgLabel btimeTxt = RgCreator.CreateText( tCont, Lang.inst().Get(2,1141), -100, 0, 20, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF ); 	
			} else {
				RgLabel btimeTxt = RgCreator.CreateText( tCont, Lang.inst().Get(2,1142), -100, 0, 20, 22, UIWidget.Pivot.Right, 0f, 0xFAECBBFF ); 
			}
			
			//结果
			if(_res == 1) {
				// Here only _res 1 gets gf_flag_31; 0, -1 and any other value all get gf_flag_32.
				RgSprite rT = RgCreator.CreateSprite( tCont, "externalNGUI/Atlas/Base/Base", "gf_flag_31", 0, 0, 2, UIWidget.Pivot.Center, 0f );
			} else {
				RgSprite rT = RgCreator.CreateSprite( tCont, "externalNGUI/Atlas/Base/Base", "gf_flag_32", 0, 0, 2, UIWidget.Pivot.Center, 0f );
			}
			
			
			
			// Slides from y -200 to the centre over 0.8 s; the delay below is also 0.8 s, so the
			// callback runs when the slide ends.
			TweenPosition tweenPos1 = tCont.SetTweenTowardPos( 0, 0, 0.8f, UITweener.Style.Once );
			
			// Registered on the banner container itself, which the callback destroys as its first
			// step.
			tCont.RegisterDelay(delegate(){
				
				// Removes the banner before the scene change or request starts, so it does not
				// stay on screen while they run.
				tCont = UtilG.Destory<RgContainer>( tCont );
				
				// Front 1 finished: builds a one-team level from enemyFightGuildTeamer[2] and uses
				// chooseFightGuildTeamer[2] as the player side for the next fight.
				if(_idx == 1) {
					// Reset comes first so the next battle does not start with state left over
					// from the fight that just ended.
					World.instance.Reset();
					LSTeam team=new LSTeam();
					team.monsterList = Dt.inst.enemyFightGuildTeamer[2];
					List<LSTeam> teamList=new List<LSTeam>();
					teamList.Add(team);
					RDMap.Levels _levels=new RDMap.Levels();
					_levels.monsterList=teamList;
					Dt.inst.currentLevel = _levels;
					// This empty list is replaced two lines below by chooseFightGuildTeamer[2].
					Dt.inst.chooseFightTeamer =new List<RDUnit>();
					Dt.inst.mapOrCity = Cf.MapOrCityEnum.GuildWar;
					Dt.inst.chooseFightTeamer = Dt.inst.chooseFightGuildTeamer[2];
					// Stored before the load starts, so the setting is already in place when the
					// next scene comes up.
					PlayerPrefs.SetInt("BackgroundSound",0);
					// Both spawn points are written onto destScene before BeginLoadScene receives
					// it.
					ULoading.destScene=RDScene.GetById(10);
					ULoading.destScene.point0 = "14.77,5.536,36.18";
					ULoading.destScene.point1 = "1.3,6.3,36";
					ULoading.BeginLoadScene(ULoading.destScene);
				} else {
					// Joins the ids of the lost units with commas and skips null entries. For
					// example, ids 5, null, 9 give "5,9". An empty list gives an empty string, so
					// b is sent with no value.
					string weDeath = string.Empty;
					for(int i=0,j=Cf.weDeathUnitList.Count;i<j;i++) {
						RDUnit _u = Cf.weDeathUnitList[i];
						if(_u != null) {
							// The comma goes in only once the string already holds an id, so a
							// null first entry never leaves a leading comma.
							if(weDeath.Length == 0) {
								weDeath += _u.id.ToString();
							} else {
								weDeath += ","+_u.id.ToString();
							}
						}
						
					}
					
					// GetFightResult is called twice on the same list: element 0 is sent as a and
					// element 1 as c, together with the fight id and the death list.
					RgNetwork.SendHttp(UI.instance.uMain,"action","&key=s5&fid="+Cf.FIGHT_FID+"&a="+World.instance.GetFightResult(Cf.GUILD_RESULT_LIST)[0]+"&c="+World.instance.GetFightResult(Cf.GUILD_RESULT_LIST)[1]+"&b="+weDeath,0);
				}
				
				// Runs on both paths, after the scene load or the request has already been
				// started.
				mRt.RemoveWinGFResult();
			},0.8f);
		}
		
		
		/// <summary>
		/// Builds the frame for the whole-war summary: outer panel, inner panel, title plates and
		/// badge, and two row boxes at y -17 and -130. These rows line up with the per-front rows
		/// that AddVictory, AddFail and AddDraw place at the same heights. The return button sits
		/// at (380,-270).
		/// </summary>
		public void AddBg() {
			//背景图
			RgTexture body = RgCreator.CreateTexture( this.mWinCont, "internalNGUI/Textures/panel_0", "panel_0", 0f, -6f, 1, 
				UIWidget.Pivot.Center ); 
			// Slice borders are left 53, bottom 35, right 53, top 125, so the larger top border
			// keeps the title area unstretched at 1250 x 434.
			body.SetStyle( UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f) );
			body.SetWH( 1250, 434 );
			// Called on the outer panel as well as on the full-screen backdrop built in AddStatic.
			body.GetCollider();
			
			
			RgSprite body1 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, -28f, 2, UIWidget.Pivot.Center, 0f );
			body1.SetStyle( UIBasicSprite.Type.Sliced );
			body1.SetWH( 1250, 340 );
			
			RgSprite bTitleBg = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 178, 3, UIWidget.Pivot.Center, 0f );
			RgSprite bTitleBg1 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg_1", 0, 194, 4, UIWidget.Pivot.Center, 0f );
			
			RgSprite bTitle = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_34", 0, 80, 4, UIWidget.Pivot.Center, 0f );
			
			//Player
			RgSprite playbg = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0, -17, 2, UIWidget.Pivot.Center, 0f );
			playbg.SetStyle(UIBasicSprite.Type.Sliced);
			playbg.SetWH(910, 86);
			
			RgSprite playbg2 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 0, -130, 2, UIWidget.Pivot.Center, 0f );
			playbg2.SetStyle(UIBasicSprite.Type.Sliced);
			playbg2.SetWH(910, 86);
			
			RgSprite closeBg = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "bg_3", 380, -270, 3, UIWidget.Pivot.Center, 0f ); 		
			RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Text/Text", "fanhui", 380, -270, 5, UIWidget.Pivot.Center, 0f ); 	
			
			// The click listener is on the bg_3 sprite; the fanhui sprite is only drawn above it
			// at the same position.
			UIEventListener butClose = closeBg.GetEventLis( true, true, null );
			butClose.onClick += delegate(GameObject _obj){
				
				// Tears down in this order: this window, the fight UI and the menu. It then
				// refreshes the guild fight map, clears the home menu type and starts loading
				// Home. ifError is set only after the load has begun, and the world is reset last.
				mRt.RemoveWinGFResult(); 
				mRt.RemoveUFight();
				mRt.RemoveUMenu();
				mRt.UpdateUGuildFightMap();
				Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
				
				ULoading.BeginLoadScene(RDScene.Home);
				mRt.uLoading.ifError=true;
				World.instance.Reset();
				
				
			};
			
		}
		
		/// <summary>
		/// Unlike defeat and draw, the summary waits for a chain of animations. The title grows
		/// from 0.01 to 3 in 0.2 s and is replaced by a copy that shrinks back to 1 in 0.2 s. After
		/// a 0.2 s pause it moves up to y 200 over 0.5 s, and 0.3 s later AddBg and all the rows
		/// are built. That is about 1.4 s before any content appears.
		/// </summary>
		public void AddVictory() {
			//背景图
			RgContainer tNameCont = RgCreator.CreateContainer( this.mWinCont, "tNameCont", 0, 0, 0, 0 );
			// The first title sprite lives in its own panel container with depth 1 and
			// sortingOrder 1.
			tNameCont.SetPanel(false).depth = 1;
			tNameCont.SetPanel(false).sortingOrder = 1;
			RgSprite tNameTxt = RgCreator.CreateSprite( tNameCont, "externalNGUI/Atlas/Text/Text", "shengli_2", 0f, 194f, 4, UIWidget.Pivot.Center, 0f );
			// Starts almost invisible so the scale tween to 3 reads as a pop-in.
			tNameTxt.SetScale(0.01f);
			
			TweenScale nametweenS = tNameTxt.SetTweenTowardScale( 3, 0.2f, UITweener.Style.Once );
			// The trailing true on each EventDelegate.Add makes the callback fire once and then be
			// removed from onFinished.
			EventDelegate.Add(nametweenS.onFinished,delegate() { 
				tNameTxt = UtilG.Destory<RgSprite>( tNameTxt );
				// The replacement is parented to mWinCont, not tNameCont, and sits at x 19. It
				// stays on mWinCont and becomes the final title.
				RgSprite tNameTxt2 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Text/Text", "shengli_2", 19f, 0f, 4, UIWidget.Pivot.Center, 0f );
				tNameTxt2.SetScale(3f);
				
				TweenScale tweenS = tNameTxt2.SetTweenTowardScale( 1, 0.2f, UITweener.Style.Once );
				EventDelegate.Add(tweenS.onFinished, delegate() {
			 		// The delay is registered on the window, because the first title sprite that
			 		// owned the earlier step has already been destroyed.
			 		RegisterDelay(delegate(){
						
						TweenPosition tweenP = tNameTxt2.SetTweenTowardPos(19f,200f,0.5f,UITweener.Style.Once);
						EventDelegate.Add(tweenP.onFinished, delegate() {														
							//去胜利背景
							RegisterDelay(delegate(){
								
								// Called here, after the title, so the frame appears only when the
								// title has reached its final spot; AddFail and AddDraw call it
								// first instead.
								AddBg();
								
								// Depth 0 places the flash under the title at roughly the same
								// point. It runs at half alpha and loops one full turn every 10 s.
								RgTexture tLightFlash3 = RgCreator.CreateTexture( this.mWinCont, "externalNGUI/Textures/light_flash", "light_flash", 7, 200, 0, UIWidget.Pivot.Center);
								tLightFlash3.SetAlpha(0.5f);
								tLightFlash3.SetTweenRot(0f,0f,360f,10f,UITweener.Style.Loop,false);
								
								
								//自己方
								RgSprite playbg = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -406, 80, 2, UIWidget.Pivot.Center, 0f );
								// Own side: icon from dCub.img, guild name in yellow and dCub.n in
								// white, both left-aligned from x -340.
								RDUnit _baseUnit = RDUnit.GetBaseByKindId(Dt.inst.dCub.img);
								KeyValuePair<string,string> _iconPath0 = UtilItem.GetUnitIconInfo(_baseUnit);
								
								RgSprite playIcon = RgCreator.CreateSprite( this.mWinCont, _iconPath0.Value, _iconPath0.Key, -406, 80, 3, UIWidget.Pivot.Center, 0f );
								
								RgLabel playName1 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuild.gn,-340f,97,20,26,UIWidget.Pivot.Left,0f,0xFAECBBFF);
								playName1.SetColor(Color.yellow);
								
								RgLabel playName2 = RgCreator.CreateText(this.mWinCont,Dt.inst.dCub.n,-340f,60,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
								playName2.SetColor(Color.white);
								
								//敌方
								RgSprite playbg1 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 406, 80, 2, UIWidget.Pivot.Center, 0f );
								
								string enemyCityName=string.Empty;
								// When no map item info exists for Cf.FIGHT_FID, this kind id
								// supplies the enemy icon and the city name stays empty. The
								// lookup can be made up to three times.
								int imgId = 100049;
								if(Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID) !=null) {
									imgId = Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID).i;
									enemyCityName = Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID).n;
								}
								RDUnit _baseUnit1 = RDUnit.GetBaseByKindId(imgId);
								KeyValuePair<string,string> _iconPath1 = UtilItem.GetUnitIconInfo(_baseUnit1);
								
								RgSprite playIcon1 = RgCreator.CreateSprite( this.mWinCont, _iconPath1.Value, _iconPath1.Key, 406, 80, 3, UIWidget.Pivot.Center, 0f );
								
								RgLabel playName3 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildWar.bname,340f,97,20,26,UIWidget.Pivot.Right,0f,0xFAECBBFF);
								playName3.SetColor(Color.yellow);
								
								RgLabel playName4 = RgCreator.CreateText(this.mWinCont,enemyCityName,340f,60,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
								playName4.SetColor(Color.white);
								
								//前线1
								RgLabel guildName5 = RgCreator.CreateText(this.mWinCont,Lang.inst().Get(2,1141),-340f,-17,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
								guildName5.SetColor(Color.white);
								
								string qSp1 = string.Empty;
								// w 1 gets gf_flag_31; w 2 and every other value get gf_flag_32.
								// ts must hold at least two entries, because index 1 is read for
								// the second row.
								if(Dt.inst.dGuildpkres.ts[0].w == 1) {
									qSp1="gf_flag_31";
								} else if(Dt.inst.dGuildpkres.ts[0].w == 2) {
									qSp1="gf_flag_32";
								} else {
									qSp1="gf_flag_32";
								}
								RgSprite guildZZName5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", qSp1, -200f, -17f, 6, UIWidget.Pivot.Center, 0f );
								
								RgSprite guildZISName5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_37", -15, -17, 6, UIWidget.Pivot.Center, 0f );
								guildZISName5.SetScale(0.6f);
								// r is joined as it is, so r 40 shows "40%"; s on the next label
								// is shown with ToString.
								RgLabel guildZCName5 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[0].r+"%",30,-17,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
								guildZCName5.SetColor(Color.white);
								
								RgSprite guildnameMZ5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 220, -17, 6, UIWidget.Pivot.Center, 0f );
								guildnameMZ5.SetScale(0.6f);
								RgLabel guildMCName5 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[0].s.ToString(),270,-17,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
								guildMCName5.SetColor(Color.white);
								
								
								//前线2
								RgLabel guildName6 = RgCreator.CreateText(this.mWinCont,Lang.inst().Get(2,1142),-340f,-130,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
								guildName6.SetColor(Color.white);
								
								string qSp2 = string.Empty;
								if(Dt.inst.dGuildpkres.ts[1].w == 1) {
									qSp2="gf_flag_31";
								} else if(Dt.inst.dGuildpkres.ts[1].w == 2) {
									qSp2="gf_flag_32";
								} else {
									qSp2="gf_flag_32";
								}
								
								RgSprite guildZZName6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", qSp2, -200f, -130f, 6, UIWidget.Pivot.Center, 0f );
								
								RgSprite guildZISName6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_37", -15, -130, 6, UIWidget.Pivot.Center, 0f );
								guildZISName6.SetScale(0.6f);
								RgLabel guildZCName6 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[1].r+"%",30,-130,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
								guildZCName6.SetColor(Color.white);
								
								RgSprite guildnameMZ6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 220, -130, 6, UIWidget.Pivot.Center, 0f );
								guildnameMZ6.SetScale(0.6f);
								RgLabel guildMCName6 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[1].s.ToString(),270,-130,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
								guildMCName6.SetColor(Color.white);
								
							
							},0.3f);
						
							
							
						},true);
						
						
					},0.2f);
				}, true);
				
				
				
			},true);
			
			
			
		}
		
		/// <summary>
		/// Builds everything at once with no animation: the frame first, then the title, the smoke
		/// effect, both sides and the two front rows, all in the same layout as the victory
		/// summary.
		/// </summary>
		public void AddFail() {
			
			// The frame is built before the title and the rows here, so every later widget is
			// created on top of it.
			AddBg();
			
			//背景图
			RgContainer tNameCont = RgCreator.CreateContainer( this.mWinCont, "tNameCont", 0, 0, 0, 0 );
			tNameCont.SetPanel(false).depth = 1;
			tNameCont.SetPanel(false).sortingOrder = 1;
			RgSprite tNameTxt = RgCreator.CreateSprite( tNameCont, "externalNGUI/Atlas/Text/Text", "shibai_2", 0f, 200f, 4, UIWidget.Pivot.Center, 0f );
			
			// The particle is parented under mWinCont's transform at (3.6,200,0), near the title,
			// so destroying the container also removes it.
			GameObject pobj = Util3D.PlayParticleEffect(mWinCont.tf,"Effect/Rg/Prefab/false_smoke",new Vector3(3.6f,200,0),-1,-1,true);
			// Moves the whole spawned hierarchy onto Layer_UI so it is rendered on the same layer
			// as the widgets.
			UtilG.SetTreeLayer(pobj.transform,"Layer_UI");
			
			//自己方
			RgSprite playbg = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -406, 80, 2, UIWidget.Pivot.Center, 0f );
			RDUnit _baseUnit = RDUnit.GetBaseByKindId(Dt.inst.dCub.img);
			KeyValuePair<string,string> _iconPath0 = UtilItem.GetUnitIconInfo(_baseUnit);
			
			RgSprite playIcon = RgCreator.CreateSprite( this.mWinCont, _iconPath0.Value, _iconPath0.Key, -406, 80, 3, UIWidget.Pivot.Center, 0f );
			
			RgLabel playName1 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuild.gn,-340f,97,20,26,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			playName1.SetColor(Color.yellow);
			
			RgLabel playName2 = RgCreator.CreateText(this.mWinCont,Dt.inst.dCub.n,-340f,60,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			playName2.SetColor(Color.white);
			
			//敌方
			RgSprite playbg1 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 406, 80, 2, UIWidget.Pivot.Center, 0f );
			
			string enemyCityName=string.Empty;
			int imgId = 100049;
			if(Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID) !=null) {
				imgId = Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID).i;
				enemyCityName = Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID).n;
			}
			RDUnit _baseUnit1 = RDUnit.GetBaseByKindId(imgId);
			KeyValuePair<string,string> _iconPath1 = UtilItem.GetUnitIconInfo(_baseUnit1);
			
			RgSprite playIcon1 = RgCreator.CreateSprite( this.mWinCont, _iconPath1.Value, _iconPath1.Key, 406, 80, 3, UIWidget.Pivot.Center, 0f );
			
			RgLabel playName3 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildWar.bname,340f,97,20,26,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			playName3.SetColor(Color.yellow);
			
			RgLabel playName4 = RgCreator.CreateText(this.mWinCont,enemyCityName,340f,60,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			playName4.SetColor(Color.white);
			
			//前线1
			RgLabel guildName5 = RgCreator.CreateText(this.mWinCont,Lang.inst().Get(2,1141),-340f,-17,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			guildName5.SetColor(Color.white);
			
			string qSp1 = string.Empty;
			if(Dt.inst.dGuildpkres.ts[0].w == 1) {
				qSp1="gf_flag_31";
			} else if(Dt.inst.dGuildpkres.ts[0].w == 2) {
				qSp1="gf_flag_32";
			} else {
				qSp1="gf_flag_32";
			}
			RgSprite guildZZName5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", qSp1, -200f, -17f, 6, UIWidget.Pivot.Center, 0f );
			
			RgSprite guildZISName5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_37", -15, -17, 6, UIWidget.Pivot.Center, 0f );
			guildZISName5.SetScale(0.6f);
			RgLabel guildZCName5 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[0].r+"%",30,-17,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildZCName5.SetColor(Color.white);
			
			RgSprite guildnameMZ5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 220, -17, 6, UIWidget.Pivot.Center, 0f );
			guildnameMZ5.SetScale(0.6f);
			RgLabel guildMCName5 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[0].s.ToString(),270,-17,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildMCName5.SetColor(Color.white);
			
			
			//前线2
			RgLabel guildName6 = RgCreator.CreateText(this.mWinCont,Lang.inst().Get(2,1142),-340f,-130,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			guildName6.SetColor(Color.white);
			
			string qSp2 = string.Empty;
			if(Dt.inst.dGuildpkres.ts[1].w == 1) {
				qSp2="gf_flag_31";
			} else if(Dt.inst.dGuildpkres.ts[1].w == 2) {
				qSp2="gf_flag_32";
			} else {
				qSp2="gf_flag_32";
			}
			
			RgSprite guildZZName6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", qSp2, -200f, -130f, 6, UIWidget.Pivot.Center, 0f );
			
			RgSprite guildZISName6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_37", -15, -130, 6, UIWidget.Pivot.Center, 0f );
			guildZISName6.SetScale(0.6f);
			RgLabel guildZCName6 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[1].r+"%",30,-130,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildZCName6.SetColor(Color.white);
			
			RgSprite guildnameMZ6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 220, -130, 6, UIWidget.Pivot.Center, 0f );
			guildnameMZ6.SetScale(0.6f);
			RgLabel guildMCName6 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[1].s.ToString(),270,-130,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildMCName6.SetColor(Color.white);
						
			
		}
		
		/// <summary>
		/// Same immediate layout as AddFail but with the pingshou title and no particle effect.
		/// </summary>
		public void AddDraw() {
			
			// The frame is built before the title and the rows, the same order AddFail uses.
			AddBg();
				
			//背景图
			RgContainer tNameCont = RgCreator.CreateContainer( this.mWinCont, "tNameCont", 0, 0, 0, 0 );
			tNameCont.SetPanel(false).depth = 1;
			tNameCont.SetPanel(false).sortingOrder = 1;
			RgSprite tNameTxt = RgCreator.CreateSprite( tNameCont, "externalNGUI/Atlas/Text/Text", "pingshou", 0f, 200f, 4, UIWidget.Pivot.Center, 0f );
			
			
			//自己方
			RgSprite playbg = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -406, 80, 2, UIWidget.Pivot.Center, 0f );
			RDUnit _baseUnit = RDUnit.GetBaseByKindId(Dt.inst.dCub.img);
			KeyValuePair<string,string> _iconPath0 = UtilItem.GetUnitIconInfo(_baseUnit);
			
			RgSprite playIcon = RgCreator.CreateSprite( this.mWinCont, _iconPath0.Value, _iconPath0.Key, -406, 80, 3, UIWidget.Pivot.Center, 0f );
			
			RgLabel playName1 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuild.gn,-340f,97,20,26,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			playName1.SetColor(Color.yellow);
			
			RgLabel playName2 = RgCreator.CreateText(this.mWinCont,Dt.inst.dCub.n,-340f,60,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			playName2.SetColor(Color.white);
			
			//敌方
			RgSprite playbg1 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 406, 80, 2, UIWidget.Pivot.Center, 0f );
			
			string enemyCityName=string.Empty;
			int imgId = 100049;
			if(Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID) !=null) {
				imgId = Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID).i;
				enemyCityName = Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Cf.FIGHT_FID).n;
			}
			RDUnit _baseUnit1 = RDUnit.GetBaseByKindId(imgId);
			KeyValuePair<string,string> _iconPath1 = UtilItem.GetUnitIconInfo(_baseUnit1);
			
			RgSprite playIcon1 = RgCreator.CreateSprite( this.mWinCont, _iconPath1.Value, _iconPath1.Key, 406, 80, 3, UIWidget.Pivot.Center, 0f );
			
			RgLabel playName3 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildWar.bname,340f,97,20,26,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			playName3.SetColor(Color.yellow);
			
			RgLabel playName4 = RgCreator.CreateText(this.mWinCont,enemyCityName,340f,60,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			playName4.SetColor(Color.white);
			
			//前线1
			RgLabel guildName5 = RgCreator.CreateText(this.mWinCont,Lang.inst().Get(2,1141),-340f,-17,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			guildName5.SetColor(Color.white);
			
			string qSp1 = string.Empty;
			if(Dt.inst.dGuildpkres.ts[0].w == 1) {
				qSp1="gf_flag_31";
			} else if(Dt.inst.dGuildpkres.ts[0].w == 2) {
				qSp1="gf_flag_32";
			} else {
				qSp1="gf_flag_32";
			}
			RgSprite guildZZName5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", qSp1, -200f, -17f, 6, UIWidget.Pivot.Center, 0f );
			
			RgSprite guildZISName5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_37", -15, -17, 6, UIWidget.Pivot.Center, 0f );
			guildZISName5.SetScale(0.6f);
			RgLabel guildZCName5 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[0].r+"%",30,-17,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildZCName5.SetColor(Color.white);
			
			RgSprite guildnameMZ5 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 220, -17, 6, UIWidget.Pivot.Center, 0f );
			guildnameMZ5.SetScale(0.6f);
			RgLabel guildMCName5 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[0].s.ToString(),270,-17,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildMCName5.SetColor(Color.white);
			
			
			//前线2
			RgLabel guildName6 = RgCreator.CreateText(this.mWinCont,Lang.inst().Get(2,1142),-340f,-130,20,22,UIWidget.Pivot.Right,0f,0xFAECBBFF);
			guildName6.SetColor(Color.white);
			
			string qSp2 = string.Empty;
			if(Dt.inst.dGuildpkres.ts[1].w == 1) {
				qSp2="gf_flag_31";
			} else if(Dt.inst.dGuildpkres.ts[1].w == 2) {
				qSp2="gf_flag_32";
			} else {
				qSp2="gf_flag_32";
			}
			
			RgSprite guildZZName6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", qSp2, -200f, -130f, 6, UIWidget.Pivot.Center, 0f );
			
			RgSprite guildZISName6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "gf_flag_37", -15, -130, 6, UIWidget.Pivot.Center, 0f );
			guildZISName6.SetScale(0.6f);
			RgLabel guildZCName6 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[1].r+"%",30,-130,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildZCName6.SetColor(Color.white);
			
			RgSprite guildnameMZ6 = RgCreator.CreateSprite( this.mWinCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 220, -130, 6, UIWidget.Pivot.Center, 0f );
			guildnameMZ6.SetScale(0.6f);
			RgLabel guildMCName6 = RgCreator.CreateText(this.mWinCont,Dt.inst.dGuildpkres.ts[1].s.ToString(),270,-130,20,22,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			guildMCName6.SetColor(Color.white);
		}
		
		/// <summary>
		/// Runs mRt.RemoveWinGFResult first, then leaves the rest of closing to the base UWin handler
		/// with the same game object.
		/// </summary>
		public override void CloseWin( GameObject _go ) {
			mRt.RemoveWinGFResult();
			base.CloseWin(_go);
		}
		
	}
}
