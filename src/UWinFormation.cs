/*
 * Builds a modal window that compares the player's and the enemy's formations. It draws a cover
 * layer, a framed background with a title and close button, then two mirrored halves, each holding
 * a near column and a far column of five unit slots. Unit data is read once, at build time, from
 * the team window reached through UI.instance.uMain, not from the _uMain argument, so later team
 * changes are not reflected. Init must run before CloseWin, because closing calls
 * RemoveWinFormation on the reference Init stores.
 */
using UnityEngine;
using System.Collections.Generic;
namespace com.rg.VeldeTor
	{
		public class UWinFormation : UWin
	    {
			/// <summary>
			/// Owning main UI, set by Init; CloseWin relies on it being non-null to remove this
			/// window.
			/// </summary>
			public UMain mRt;//主UI
			/// <summary>
			/// Root container of the window; holds the cover layer and mFormationMain.
			/// </summary>
			private RgContainer mWinCont;
			/// <summary>
			/// Holds all formation content; the open effect in Init and the scale effect on the
			/// background act on it.
			/// </summary>
			private RgContainer mFormationMain;
			public UWinFormation()
			{
			}
			/// <summary>
			/// Builds the whole layout synchronously, then applies the opening effect only if the
			/// content container and its tf exist.
			/// </summary>
			public void Init(UMain _uMain)
			{
				mRt = _uMain;
				AddStatic();
				if(mFormationMain!=null&&mFormationMain.tf!=null){
					UtilUI.SetWinNewEffect2(mFormationMain);
				}
			}

			private void AddStatic()
			{	
				mWinCont = RgCreator.CreateContainer(this, "mWinCont");
				// Depth and sorting order are both set to 20 so this panel draws above panels with
				// lower values.
				mWinCont.SetPanel(false).depth = 20;
				mWinCont.SetPanel(false).sortingOrder=20;
				mWinCont.Z = -700;
				// The cover layer is added to mWinCont before mFormationMain is created, so it
				// sits beneath the formation content.
				UtilUI.CreateCoverLayer(mWinCont, 204);
				mFormationMain = RgCreator.CreateContainer(mWinCont, "mFormationMain",0,0,5);
				// Must run after mFormationMain is assigned, since every sprite and column built
				// here is parented to it.
				InitFormation();
			}
			private void InitFormation()
			{
				AddBgAndTitle();
				AddWeFormation();
				AddEnemyFormation();
			}
			private void AddBgAndTitle()
			{
				RgSprite mBgSp = RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Base/Base", "panel_bg_7");
				mBgSp.SetStyle(UIBasicSprite.Type.Sliced);
				mBgSp.SetWH(461,455);
				// The scale effect is bound to the 461x455 background sized just above.
				UtilUI.WinScaleEffect(mFormationMain,mBgSp);
				RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Base/Base", "panel_name_bg",0,215,1);
				RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Text/Text", "zhenxing",0,218,4);

				RgSprite mBg1Sp = RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Base/Base", "panel_bg_2",0,-15,1);
				mBg1Sp.SetStyle(UIBasicSprite.Type.Sliced);
				mBg1Sp.SetWH(430,380);
				RgSprite mBg2Sp = RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Base/Base", "panel_bg_1",0,-15,2);
				mBg2Sp.SetStyle(UIBasicSprite.Type.Sliced);
				mBg2Sp.SetWH(400,355);
				RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Base/Base", "flag_127",0,-35,3);
				RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Base/Base", "vs_2",0,-35,4);

				// Close button at the top-right corner; its click is routed to CloseWin.
				RgSprite btn1Sp = RgCreator.CreateSprite(mFormationMain, "externalNGUI/Atlas/Base/Base", "close_btn",181,210,10);
				UIEventListener mWinCloseLis=btn1Sp.GetEventLis (true,true,null);
				mWinCloseLis.onClick += this.CloseWin;
			}
			/// <summary>
			/// 己方阵型
			/// </summary>
			private void AddWeFormation()
			{
				// Left half: title, underline and the two columns for our side.
				RgContainer mWeFormationCont = RgCreator.CreateContainer(mFormationMain, "tWeFormationCont",0,0,5);
				RgCreator.CreateSprite(mWeFormationCont, "externalNGUI/Atlas/Base/Base", "flag_30",-183,145,3);
				RgCreator.CreateSprite(mWeFormationCont, "externalNGUI/Atlas/Base/Base", "flag_30",-72,145,3);
				RgLabel mWeFormationText = RgCreator.CreateText(mWeFormationCont, Lang.inst().Get(1,36),-128,145,20,20);
				mWeFormationText.SetColor(0xffffffff);
				RgSprite btn1Sp = RgCreator.CreateSprite(mWeFormationCont, "externalNGUI/Atlas/Base/Base", "flag_125",-128,130,3);
				btn1Sp.SetStyle(UIBasicSprite.Type.Sliced);
				btn1Sp.SetWH(125,4);
				btn1Sp.SetColor(0xceb889ff);

				// If uMain, its team window or the near data is null, the near column is skipped
				// entirely, with no placeholders; an empty dictionary instead yields five
				// placeholders.
				if(UI.instance.uMain!=null&&UI.instance.uMain.uWinTeam!=null&&UI.instance.uMain.uWinTeam.mWeNearUnitData!=null){
					// Copies the dictionary values into a list so slots can be indexed; slot order
					// follows the dictionary's enumeration order.
					List<RDUnit> BaseList=new List<RDUnit>();
					foreach(KeyValuePair<int,RDUnit> item1 in UI.instance.uMain.uWinTeam.mWeNearUnitData){
						RDUnit _unit=item1.Value;
						BaseList.Add(_unit);
					}
					int mCount = BaseList.Count;
					if(mCount>0){
						// Slots fan out from y = -33 in steps of 62: i = 0 stays centred, odd i go
						// down and even i go up, giving y = -33, -95, 29, -157, 91 for i = 0..4.
						for (int i = 0; i < 5; i++) {
							int _dir = (i%2==0)?1:-1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mWeFormationCont,"cont"+(i+1),-95,-33+_idx*_dir*62);
							// Only the first five units are shown; every slot past the last unit
							// gets a 52x52 head_bg_2 placeholder.
							if(i<=mCount-1){
								RgContainer mUnitIcon=UtilIcon.GetUnitIconImage(BaseList[i],cont,0,0,3,1);
								mUnitIcon.SetScale(0.65f);
							}
							else{
								RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
								bg.SetStyle(UIBasicSprite.Type.Sliced);
								bg.SetWH(52,52);
							}
						}
					}
					else{
						for (int i = 0; i < 5; i++) {
							// Direction is reversed here, so i = 1..4 land at 29, -95, 91, -157;
							// the same five positions are filled, but each container name sits at
							// a different spot.
							int _dir = (i%2==0)?-1:1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mWeFormationCont,"cont"+(i+1),-95,-33+_idx*_dir*62);
							RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
							bg.SetStyle(UIBasicSprite.Type.Sliced);
							bg.SetWH(52,52);
						}
					}
				}
				// Far column at x = -162, built with the same slot layout, null skip and
				// empty-placeholder rules as the near column at x = -95.
				if(UI.instance.uMain!=null&&UI.instance.uMain.uWinTeam!=null&&UI.instance.uMain.uWinTeam.mWeFarUnitData!=null){
					List<RDUnit> BaseList=new List<RDUnit>();
					foreach(KeyValuePair<int,RDUnit> item1 in UI.instance.uMain.uWinTeam.mWeFarUnitData){
						RDUnit _unit=item1.Value;
						BaseList.Add(_unit);
					}
					int mCount = BaseList.Count;
					if(mCount>0){
						for (int i = 0; i < 5; i++) {
							int _dir = (i%2==0)?1:-1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mWeFormationCont,"cont"+(i+1),-162,-33+_idx*_dir*62);
							if(i<=mCount-1){
								RgContainer mUnitIcon=UtilIcon.GetUnitIconImage(BaseList[i],cont,0,0,3,1);
								mUnitIcon.SetScale(0.65f);
							}
							else{
								RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
								bg.SetStyle(UIBasicSprite.Type.Sliced);
								bg.SetWH(52,52);
							}
						}
					}
					else{
						for (int i = 0; i < 5; i++) {
							int _dir = (i%2==0)?-1:1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mWeFormationCont,"cont"+(i+1),-162,-33+_idx*_dir*62);
							RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
							bg.SetStyle(UIBasicSprite.Type.Sliced);
							bg.SetWH(52,52);
						}
					}
					}
			}
			/// <summary>
			/// 敌方阵型
			/// </summary>
			private void AddEnemyFormation()
			{
				// Right half mirrors the left: flags, title and underline at positive x, with the
				// same slot layout and null or empty handling.
				RgContainer mEnemyFormationCont = RgCreator.CreateContainer(mFormationMain, "tEnemyFormationCont");
				RgCreator.CreateSprite(mEnemyFormationCont, "externalNGUI/Atlas/Base/Base", "flag_30",183,145,3);
				RgCreator.CreateSprite(mEnemyFormationCont, "externalNGUI/Atlas/Base/Base", "flag_30",72,145,3);
				// Title text comes from Lang entry (1, 37), next to our side's (1, 36).
				RgLabel mEnemyFormationText = RgCreator.CreateText(mEnemyFormationCont, Lang.inst().Get(1,37),128,145,20,20);
				mEnemyFormationText.SetColor(0xffffffff);
				RgSprite btn1Sp = RgCreator.CreateSprite(mEnemyFormationCont, "externalNGUI/Atlas/Base/Base", "flag_125",128,130,3);
				btn1Sp.SetStyle(UIBasicSprite.Type.Sliced);
				btn1Sp.SetWH(125,4);
				btn1Sp.SetColor(0xceb889ff);

				// Enemy near column at x = 95; null data skips it, empty data gives five
				// placeholders.
				if(UI.instance.uMain!=null&&UI.instance.uMain.uWinTeam!=null&&UI.instance.uMain.uWinTeam.mEnemyNearUnitData!=null){
					List<RDUnit> BaseList=new List<RDUnit>();
					foreach(KeyValuePair<int,RDUnit> item1 in UI.instance.uMain.uWinTeam.mEnemyNearUnitData){
						RDUnit _unit=item1.Value;
						BaseList.Add(_unit);
					}
					int mCount = BaseList.Count;
					if(mCount>0){
						for (int i = 0; i < 5; i++) {
							int _dir = (i%2==0)?1:-1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mEnemyFormationCont,"cont"+(i+1),95,-33+_idx*_dir*62);
							if(i<=mCount-1){
								RgContainer mUnitIcon=UtilIcon.GetUnitIconImage(BaseList[i],cont,0,0,3,1);
								mUnitIcon.SetScale(0.65f);
							}
							else{
								RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
								bg.SetStyle(UIBasicSprite.Type.Sliced);
								bg.SetWH(52,52);
							}
						}
					}
					else{
						for (int i = 0; i < 5; i++) {
							int _dir = (i%2==0)?-1:1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mEnemyFormationCont,"cont"+(i+1),95,-33+_idx*_dir*62);
							RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
							bg.SetStyle(UIBasicSprite.Type.Sliced);
							bg.SetWH(52,52);
						}
					}
				}
				// Enemy far column at x = 162, the mirror of our far column at x = -162.
				if(UI.instance.uMain!=null&&UI.instance.uMain.uWinTeam!=null&&UI.instance.uMain.uWinTeam.mEnemyFarUnitData!=null){
					List<RDUnit> BaseList=new List<RDUnit>();
					foreach(KeyValuePair<int,RDUnit> item1 in UI.instance.uMain.uWinTeam.mEnemyFarUnitData){
						RDUnit _unit=item1.Value;
						BaseList.Add(_unit);
					}
					int mCount = BaseList.Count;
					if(mCount>0){
						for (int i = 0; i < 5; i++) {
							int _dir = (i%2==0)?1:-1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mEnemyFormationCont,"cont"+(i+1),162,-33+_idx*_dir*62);
							if(i<=mCount-1){
								RgContainer mUnitIcon=UtilIcon.GetUnitIconImage(BaseList[i],cont,0,0,3,1);
								mUnitIcon.SetScale(0.65f);
							}
							else{
								RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
								bg.SetStyle(UIBasicSprite.Type.Sliced);
								bg.SetWH(52,52);
							}
						}
					}
					else{
						for (int i = 0; i < 5; i++) {
							int _dir = (i%2==0)?-1:1;
							int _idx = (i+1)/2;
							if(i==0)
								_idx=0;
							RgContainer cont = RgCreator.CreateContainer(mEnemyFormationCont,"cont"+(i+1),162,-33+_idx*_dir*62);
							RgSprite bg = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
							bg.SetStyle(UIBasicSprite.Type.Sliced);
							bg.SetWH(52,52);
						}
					}
				}
			}
			/// <summary>
			/// 阵型item
			/// </summary>
			private void AddFormationItem(RgContainer _cont,int _idx,int type)
			{
				// Stacks a 52x52 slot background, a 64x64 frame and a label; type 1 prefixes the
				// label with 近 and any other value with 远, so type 1 with _idx 2 gives 近2.
				RgSprite bg = RgCreator.CreateSprite(_cont, "externalNGUI/Atlas/Base/Base", "head_bg_2",0,0,4);
				bg.SetStyle(UIBasicSprite.Type.Sliced);
				bg.SetWH(52,52);

				RgSprite bg1 = RgCreator.CreateSprite(_cont, "externalNGUI/Atlas/Base/Base", "head_frame",0,0,5);
				bg1.SetStyle(UIBasicSprite.Type.Sliced);
				bg1.SetWH(64,64);

				string strType = string.Empty;
				if(type == 1){
					strType = "近"+_idx;
				}else{
					strType = "远"+_idx;
				}
				RgLabel mFormationSDText = RgCreator.CreateText(_cont, strType,0,0,20,20);
				mFormationSDText.SetColor(0xffffffff);
			}

	        /// <summary>
	        /// The close is deferred through SetWinNewEffect3: base.CloseWin and then
	        /// mRt.RemoveWinFormation run only inside the callback handed to it, in that order.
	        /// </summary>
	        public override void CloseWin(GameObject _go)
	        {	
				UtilUI.SetWinNewEffect3(this,()=>
				{
	           		 base.CloseWin(_go);
					mRt.RemoveWinFormation();
				});
	        }
			
		}
	}
