/*
 * Builds the in-battle pause window and handles its two outcomes, resuming or quitting the fight.
 * Init stores the owning UMain and calls AddStatic, which creates the two containers and draws the
 * pause layout. While the window is open, the HUD's pause and auto buttons are hidden. Resuming
 * shows them again, closes the window and advances the menu's pause state. Quitting closes the
 * window and ends the battle as a loss if no result exists yet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor {
	/// <summary>
	/// 战斗设置界面
	/// 暂停界面
	/// </summary>
    public class UWinFightSet:UWin {
		/// <summary>
		/// 总容器
		/// </summary>
		public RgContainer mFightSet;
		/// <summary>
		/// Drawn into by LoadBG; AddStatic creates it just before mFightSet.
		/// </summary>
		private RgContainer bgContainer;
		
		
		private bool _showBlood = true;//战斗是显示血量条
		private bool _showSound = true;//战斗是否显示音效

		/// <summary>
		/// 显示血量条
		/// </summary>
		/// <returns></returns>
		public static bool ShowBlood() {
			// Defaults to true when the key was never saved; any stored value other than 1 (for
			// example 0 or 2) reads as false.
			bool _rb = true;
			if (PlayerPrefs.HasKey("_showBlood")) {
				if(PlayerPrefs.GetInt("_showBlood") == 1) {
					_rb = true;
				} else {
					_rb = false;
				}
			}
			
			return _rb;
		}
		
		/// <summary>
		/// 显示音效
		/// </summary>
		/// <returns></returns>
		public static bool ShowSound() {
			// Same rule as ShowBlood, applied to the "_showSound" key.
			bool _rb = true;
			if (PlayerPrefs.HasKey("_showSound")) {
				if(PlayerPrefs.GetInt("_showSound") == 1) {
					_rb = true;
				} else {
					_rb = false;
				}
			}
			
			return _rb;
		}
		


		/// <summary>
		/// 退出战斗
		/// </summary>
		private void ExitFight() {
			// The menu is removed and the fight stopped first, then the speed-up multiplier and
			// Unity's Time.timeScale are both put back to 1 so play runs at normal speed again.
			mRt.RemoveUMenu();
			World.instance.StopFightImmediately();
			Cf.FIGHT_SPEETUP_NUM = 1;
			Time.timeScale = 1;

			// Only the first result counts: a quit while the result is still No becomes
			// Lose/FightQuit, and an existing result is left alone and only logged.
			if (Dt.inst.isWinOrLoser == World.Result.No) {
				Dt.inst.isWinOrLoser = World.Result.Lose;
				World.instance.SetBattleResult(Cf.FightResultEnum.FightQuit);
			} else {
				UtilG.LogError("已经有战斗结果,不需要重复计算.DealResult  _win = " + World.Result.Win);
			}	
		}
		
		public UMain mRt;

		/// <summary>
		/// Must run before any button is clicked, because every callback goes through mRt.
		/// </summary>
		public override void Init(UMain _uMain) {
			mRt = _uMain;
			AddStatic();
		}

		/// <summary>
		/// 通用背景
		/// </summary>
		private void LoadBG() {
			RgSprite bg = RgCreator.CreateSprite(bgContainer, Cf.eBase, "bg_white", 0, 0, 1);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetColor(0xcc);
			// Twice the screen-to-app size, centered at 0,0, so the tinted sprite reaches past
			// every screen edge.
			bg.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);
			bg.GetCollider();
		}
		

		/// <summary>
		/// 暂停界面
		/// </summary>
		private void LoadPause() {
			// Hides the HUD pause/auto buttons while paused; BackToFight calls this again with
			// true.
			ShowFightSetBtn(false);
			RgSprite temp1 = UtilUI.CreateCoverLayer(mFightSet, 96);
			RgTexture temp = RgCreator.CreateTexture(mFightSet, "externalNGUI/Textures/panel_52", "panel_52", 0, 0, 1, UIWidget.Pivot.Center);
			RgSprite temp2 = RgCreator.CreateSprite(mFightSet, Cf.eText, "zanting", 0, 0, 2 );


			

			// Both buttons are anchored bottom-left, with resume at y -275 and quit 75 units above
			// it at -200.
			RgContainer tPauseCont = RgCreator.CreateContainer(mFightSet, "tPauseCont", -440, -275);
			tPauseCont.RegulateAdapter(UIWidget.Pivot.BottomLeft);
			//继续按钮背景白底
			RgSprite tProceedBgWhite = RgCreator.CreateSprite(tPauseCont, Cf.eFight, "fight_btn_bg_white", 0, 0, 2 );
			tProceedBgWhite.SetWHScale(1.2f);
			//继续按钮icon
			RgSprite tProceedIcon = RgCreator.CreateSprite(tPauseCont, Cf.eFight, "fight_btn_auto", 0, 0, 3 );
			tProceedIcon.SetWHScale(1.2f);

			RgContainer tExitCont = RgCreator.CreateContainer(mFightSet, "tExitCont", -440, -200);
			tExitCont.RegulateAdapter(UIWidget.Pivot.BottomLeft);
			//放弃按钮背景白底
			RgSprite tEscapeBgWhite = RgCreator.CreateSprite(tExitCont, Cf.eFight, "fight_btn_bg_white", 0, 0, 2 );
			tEscapeBgWhite.SetWHScale(1.2f);
			//放弃按钮icon
			RgSprite tEscapeIcon = RgCreator.CreateSprite(tExitCont, Cf.eFight, "fight_btn_fangqi", 0, 0, 3 );
			tEscapeIcon.SetWHScale(1.2f);
			
			//继续战斗
			tProceedBgWhite.GetEventLis().onClick += BackToFight;
			// Tapping the cover layer outside the buttons resumes the fight, just like the resume
			// button.
			temp1.GetEventLis().onClick += BackToFight;
			
			//点击放弃按钮
			tEscapeBgWhite.GetEventLis().onClick += delegate(GameObject _obj) {
				// The window is removed before ExitFight tears down the menu and the fight.
				mRt.RemoveWinFightSet();
				ExitFight();
			};	
		}

		/// <summary>
		/// Both containers are null-checked, so this does nothing when the menu or its buttons are
		/// absent.
		/// </summary>
		private void ShowFightSetBtn(bool _show) {
			if(mRt.uMenu != null) {
				if( mRt.uMenu.mPauseCont != null ) {
					mRt.uMenu.mPauseCont.active = _show;
				}
				if( mRt.uMenu.mAutoCont != null ) {
					mRt.uMenu.mAutoCont.active = _show;
				}
			}
		}
		private void LoadFightSet() {
			RgSprite temp2 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "panel_bg_7", 0, 0, 0, UIWidget.Pivot.Center, 0f);
			temp2.SetStyle(UIBasicSprite.Type.Sliced);
			temp2.SetWH(471, 315);
			temp2.GetCollider();

			RgSprite temp3 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "panel_bg_1", 0, 28, 2, UIWidget.Pivot.Center, 0f);
			temp3.SetStyle(UIBasicSprite.Type.Sliced);
			temp3.SetWH(427, 142);

			RgSprite temp4 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "panel_box_2", 0, 28, 2, UIWidget.Pivot.Center, 0f);
			temp4.SetStyle(UIBasicSprite.Type.Sliced);
			temp4.SetWH(426, 149);

			RgSprite temp5 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "panel_box_1", 0, 28, 2, UIWidget.Pivot.Center, 0f);
			temp5.SetStyle(UIBasicSprite.Type.Sliced);
			temp5.SetWH(441, 162);
			
			RgSprite temp6 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "panel_name_bg", 0, 148.5f, 2 );
			RgSprite temp7 = RgCreator.CreateSprite(mFightSet, Cf.eText, "youxishezhi", 0, 149, 3 );

			//退出
			RgSprite temp8 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "bg_65", -150, -101, 3 );
			// At 0.01 alpha this sprite is close to invisible, but it still carries the click and
			// press events for the exit label drawn over it.
			temp8.SetAlpha(0.01f);
			RgSprite temp9 = RgCreator.CreateSprite(mFightSet, Cf.eFight, "tuichuzhandou", -150, -101, 5 );
			temp9.SetColor(0x888888ff);

			UIEventListener temp2A = temp8.GetEventLis(false,true);
			temp2A.onClick += delegate (GameObject _obj) {
				mRt.RemoveWinFightSet();
				ExitFight();
			};	
			RgSprite tPress1 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "btn_5", -150, -101, 4 );
			tPress1.active = false;
			// The pressed-look sprite sits between the hit area and the label and is visible only
			// while the press is held.
			temp2A.onPress += delegate (GameObject _obj, Boolean _press) {
				if(_press) {
					tPress1.active = true;
				} else {
					tPress1.active = false;
				}
			};
			
			//继续
			RgSprite temp10 = RgCreator.CreateSprite(mFightSet, Cf.eBase, "bg_3", 0, -101, 3 );
			RgSprite temp11 = RgCreator.CreateSprite(mFightSet, Cf.eText, "jixu", 0, -101, 5 );
			UIEventListener temp11A = temp10.GetEventLis(false,true);
			temp11A.onClick += BackToFight;	


			RgSprite tPress = RgCreator.CreateSprite(mFightSet, Cf.eBase, "btn_3", 0, -101, 4 );
			tPress.active = false;
			temp11A.onPress += delegate (GameObject _obj, Boolean _press) {
				if(_press) {
					tPress.active = true;
				} else {
					tPress.active = false;
				}
			};


			
			//点X返回关卡
			RgSprite ciBack = RgCreator.CreateSprite(mFightSet, Cf.eBase, "close_btn", 191, 138, 3 );
			// Clicking the close X resumes the fight, the same as the continue button.
			UIEventListener CloseBtnA = ciBack.GetEventLis(true,true);
			CloseBtnA.onClick += BackToFight;	
			
		}

		private void BackToFight(GameObject _go) {
			// Restores the HUD buttons, closes this window, then lets the menu move to its next
			// pause state.
			ShowFightSetBtn(true);
			mRt.RemoveWinFightSet();
			mRt.uMenu.SetPauseNextState();
			
		}

		/// <summary>
		/// _power=体力+扫荡券
		/// </summary>
		public void LoadContent(int gold = 0,int power = 0,int gem = 0,int box = 0) {
			// Does nothing unless AddStatic has already created mFightSet.
			if(mFightSet != null) {
				RgSprite tIconGold = RgCreator.CreateSprite(mFightSet, Cf.eBase, UtilUI.GetPngByIdSmall(2002), -146, 56.3f, 4 );
				tIconGold.SetWHScale(0.65f);
				RgLabel tGoldNum = RgCreator.CreateText(mFightSet, gold + "", -86, 56.3f, 6, 25, UIWidget.Pivot.Left ,0, 0xfaecbbff);
				// An entry in dropInfoMap replaces the passed-in value: 1002 sets gold, 1001 sets
				// power and 1003 sets gems.
				if (Dt.inst.dropInfoMap.ContainsKey(1002)) {
					tGoldNum.Text = Dt.inst.dropInfoMap[1002] + "";
				}
				
				RgSprite tIconPower = RgCreator.CreateSprite(mFightSet, Cf.eBase, UtilUI.GetPngByIdSmall(2003), 64, 56.3f, 4 );
				tIconPower.SetWHScale(0.65f);
				RgLabel tPowerNum = RgCreator.CreateText(mFightSet, power + "", 124, 56.3f, 6, 25, UIWidget.Pivot.Left ,0, 0xfaecbbff);
				if (Dt.inst.dropInfoMap.ContainsKey(1001)) {
					tPowerNum.Text = Dt.inst.dropInfoMap[1001] + "";
				}
				
				RgSprite tIconGem = RgCreator.CreateSprite(mFightSet, Cf.eBase, UtilUI.GetPngByIdSmall(2001), -146, -9.4f, 4 );
				tIconGem.SetWHScale(0.65f);
				RgLabel tGemNum = RgCreator.CreateText(mFightSet, gem + "", -86, -9.4f, 6, 25, UIWidget.Pivot.Left ,0, 0xfaecbbff);
				if (Dt.inst.dropInfoMap.ContainsKey(1003)) {
					tGemNum.Text = Dt.inst.dropInfoMap[1003] + "";
				}
				
				RgSprite tIconBox = RgCreator.CreateSprite(mFightSet, Cf.eBase, "chest_icon_3", 64, -9.4f, 4 );
				tIconBox.SetScale(0.35f);
				RgLabel tBoxNum = RgCreator.CreateText(mFightSet, box + "", 124, -9.4f, 6, 25, UIWidget.Pivot.Left ,0, 0xfaecbbff);
				Dictionary<int, int> tMap = Dt.inst.dropInfoMap;
				// The box label always ends up showing the count of drop keys other than
				// 1001–1003, so the box argument is overwritten. For example, keys {1001, 1002,
				// 2005, 3001} give "2".
				int j = 0;
				foreach(KeyValuePair<int,int> kvp in Dt.inst.dropInfoMap) {
					if (kvp.Key != 1001 && kvp.Key != 1002  && kvp.Key != 1003 )
					{
						j += 1;
					}
				}
				tBoxNum.Text = j + "";
				
			}
		}

		private void AddStatic() {
			// Both containers have to exist before LoadPause, which draws into mFightSet.
			bgContainer = RgCreator.CreateContainer(this, "bgContainer", 0, 0, 1);
			mFightSet = RgCreator.CreateContainer(this, "mFightSet", 0, 0, 2);
			
			LoadPause();
		}
        public override void CloseWin(GameObject _go) {
			// After the base close logic runs, the window is also removed from the owning UMain.
			base.CloseWin(_go);
			mRt.RemoveWinFightSet();
        }
    }
}
