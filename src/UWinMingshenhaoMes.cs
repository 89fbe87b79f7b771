/*
 * Builds a window with a colour cover layer, a panel frame, a painted container that slides in
 * from the left, the Hospital building's description, and a bottom button that closes the window.
 * Init builds the contents and plays the open effect when the container exists. CloseWin slides
 * the painted container out and, once the close effect finishes, removes this window and the
 * background through mRt. GoWin checks the player level against the unlock level for function 3,
 * then either sends a "skilltrees" request or shows an alert.
 */
using System;
using UnityEngine;

namespace com.rg.VeldeTor {
	public class UWinMingshenhaoMes : UWin {
		public UMain mRt = null;
		public RgContainer mWinMingshenhaoMes = null;
		/// <summary>
		/// Painted container from CreatPetPainted, created at x -1000. It is slid in by AddStatic
		/// and slid back to -1000 by CloseWin.
		/// </summary>
		private RgContainer mBgCont = null;
		
		public override void Init(UMain _uMain) {
			mRt = _uMain;
			AddStatic();
			// The open effect runs only if AddStatic produced a container that has a transform.
			if (mWinMingshenhaoMes != null && mWinMingshenhaoMes.tf != null) {
				UtilUI.SetWinNewEffect2(mWinMingshenhaoMes, null);
			}
		}
		
		private void AddStatic() {
			UtilUI.CreateColorCoverLayer(this);
			// Any previous container is destroyed before a new one is made.
			mWinMingshenhaoMes = UtilG.Destory(mWinMingshenhaoMes);
			mWinMingshenhaoMes = RgCreator.CreateContainer(this, "mWinSummon");
			mWinMingshenhaoMes.SetPanel(false).depth = 3;
			var tPanelBg1 = RgCreator.CreateSprite(mWinMingshenhaoMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 1);
			tPanelBg1.SetStyle(UIBasicSprite.Type.Sliced);
			tPanelBg1.SetWH(458f, 626f);
			mBgCont = UWinTool.CreatPetPainted (this, -1000, -86, 5, 15, 1, true, 2, false);
			UtilUI.ContLeftShowEffect (mBgCont, -323, 0.35f, -800, 35, null);
			RgSprite tCloseSp = RgCreator.CreateSprite(mWinMingshenhaoMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418f, 284f, 2);
			var tCloseEvLis = tCloseSp.GetEventLis(true, true);
			tCloseEvLis.onClick += CloseWin;
			RgCreator.CreateSprite (mWinMingshenhaoMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248f, 290f, 2);
			RgCreator.CreateSprite (mWinMingshenhaoMes, "externalNGUI/Atlas/Text/Text", "wunvshenxiang", 248f, 295f, 3);
			RgCreator.CreateTexture (mWinMingshenhaoMes, "externalNGUI/Textures/panel_tx_8", "panel_tx_8", 242f, 113f, 2);
			UtilIcon.GetResourceIcon (mWinMingshenhaoMes, -57.5f, 233f, 3, Cf.ItemKindEnum.Gem);
			UtilIcon.GetResourceIcon (mWinMingshenhaoMes, -57.5f, 273f, 3, Cf.ItemKindEnum.Gold);
			RgSprite tBgSp = RgCreator.CreateSprite (mWinMingshenhaoMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242f, -131f, 2);
			tBgSp.SetStyle (UIBasicSprite.Type.Sliced);
			tBgSp.SetWH (426f, 188f);
			// The body text is taken from the Hospital building's desc field.
			var tDesc = RgCreator.CreateText(mWinMingshenhaoMes,RDBuild.GetById(Cf.BuildEnum.Hospital).desc, 40f, -49f, 10, 18, UIWidget.Pivot.TopLeft, 0f, 0xfaecbbff);
			tDesc.SetMaxWidth(404);
			tDesc.SetSpacling(1, 5);
			tDesc.SetShadow(Color.black, 1f, 1f);
			RgSprite tUpg = RgCreator.CreateSprite(mWinMingshenhaoMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242f, -266f, 9);
			RgCreator.CreateSprite(mWinMingshenhaoMes, "externalNGUI/Atlas/Text/Text", "fanhui", 242f, -266f, 10);
			tUpg.SetStyle (UIBasicSprite.Type.Sliced);
			tUpg.SetWH (430f, 66f);
			// The bottom button closes the window, the same as the close sprite.
			var tUpgEvLis = tUpg.GetEventLis(false, true);
			tUpgEvLis.onClick += CloseWin;
			// This overlay is hidden by default and shown only while the bottom button is held
			// down.
			RgSprite tPress = UtilUI.AddPressEffect(mWinMingshenhaoMes, "bg_3", 242f, -266f, 9);
			tPress.SetStyle(UIBasicSprite.Type.Sliced);
			tPress.SetWH(430f, 66f);
			tPress.active = false;
			tUpgEvLis.onPress += delegate(GameObject _go, bool _press) {
				if (_press) {
					tPress.active = true;
				} else {
					tPress.active = false;
				}
			};
		}

		public void GoWin(GameObject _go) {
			// At or above the unlock level, the window is removed before the "skilltrees" request
			// is sent; below it, an alert shows the required level.
			if ( Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(3) ) {
				UtilG.Log("打开了哥这个板子");
				mRt.RemoveWinMingshenhaoMes();
				RgNetwork.SendHttp(mRt, "skilltrees", string.Empty, 0);
			} else {
				UWinTool.ShowSubmitAlert(this, "[ffff00]" + "科技树 " + "[-]" + " 人物等级到达" + "[ffff00]" + RDBuild.GetFunctionUnlockLv(3) + "[-]" + "级开启！", 20, null, null, 1, true, true);
			}
		}
		
		public override void CloseWin(GameObject _go) {
			// The slide-out starts at the same time as the close effect, and teardown waits for
			// that effect's callback.
			UtilUI.ContLeftOutEffect (mBgCont, -1000, 0.35f, 35, null);
			UtilUI.SetWinNewEffect3(mWinMingshenhaoMes, delegate {
				base.CloseWin(_go);
				mRt.RemoveWinMingshenhaoMes();
				mRt.RemoveUBg();
				mRt.UpdateInitial (false);
			});
		}
	}
}
