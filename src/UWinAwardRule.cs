/*
 * Shows a gacha rule board. Init builds an empty panel container, and ShowRuleBoard must be called
 * afterwards; it looks up a help entry by type in RDGachaHelp.helpList and draws its title and
 * scrolling text into that container. Closing plays an exit effect and only then removes the
 * window, refreshes UMain and drops the background.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.rg.VeldeTor{
	/// <summary>
	/// 奖励规则
	/// </summary>
	public class UWinAwardRule : UWin {
		
		public static string awardRuleState = string.Empty;
		
		public UMain mRt;										// UI入口
		private RgContainer mWinCont;							// 结果界面
		private RgContainer mInfoBoard;							// 规则板
		private RgContainer mRuleBoard;							// 活动规则板

		private float mMaskPosY = 3.4028234663852886e+38F;
		private float mMaskOffsetPosY = 3.4028234663852886e+38F;

		/// <summary>
		/// 奖励规则
		/// </summary>
		public UWinAwardRule(){ }

		/// <summary>
		/// UI初始化入口
		/// </summary>
		/// <param name="_uMain">UI入口</param>
		public override void Init(UMain _uMain){
			mRt = _uMain;

			// The effect applies only when a container from an earlier Init exists, because
			// AddStatic below creates it.
			if (mWinCont != null && mWinCont.tf != null){
				UtilUI.SetWinNewEffect2(mWinCont, null);
			}
			AddStatic ();
		}


		/// <summary>
		/// 突出基础图片
		/// </summary>
        private void AddStatic() {

			// The previous container is destroyed, so repeated Init calls leave a single
			// container.
			if (mWinCont != null){ 
				UtilG.Destory (mWinCont);
			}

			mWinCont = RgCreator.CreateContainer(this, "mWinCont");
            mWinCont.SetPanel().sortingOrder = 8;
            mWinCont.SetPanel().depth = 20;
		}


		/// <summary>
		/// 加载规则板
		/// </summary>
		/// <param name="_type">规则类型.</param>
		public void ShowRuleBoard(int _type){

			// Only types 0 to 3 are accepted; any other type logs a warning and shows nothing.
			if (_type < 0 || _type > 3){
				UtilG.LogWarning ("Gacha Activity Rule Type is Error, Pass Type = " + _type); return;
			}

			// Help data is loaded lazily when the list exists but is empty; a null list is left
			// alone, and nothing is shown.
			if (RDGachaHelp.helpList != null && RDGachaHelp.helpList.Count == 0){
				RDGachaHelp.InitAll();
			}

			string tName = string.Empty;
			string tDes = string.Empty;

			if (RDGachaHelp.helpList != null && RDGachaHelp.helpList.Count > 0){
				// E.g. with 2 entries, type 3 logs a warning instead of indexing past the end of
				// the list.
				if (_type > RDGachaHelp.helpList.Count - 1){
					UtilG.LogWarning ("The Count of Gacha Help List is short, The Count is " + RDGachaHelp.helpList.Count); return;
				}else{
					tName = RDGachaHelp.helpList[_type].name;
					tDes = RDGachaHelp.helpList[_type].desc;
					AddRuleBoard (tName, tDes);
				}
			}
		}

		/// <summary>
		/// 加载规则板
		/// </summary>
		/// <param name="_title">_title.</param>
		/// <param name="_content">_content.</param>
		private void AddRuleBoard(string _title, string _content){

			RgSprite tBoardSprite = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, -10f, 2, UIWidget.Pivot.Center, 0f);
			tBoardSprite.SetStyle (UIBasicSprite.Type.Sliced);
			tBoardSprite.SetWH (680f, 524f);
            // The collider matches the 680x524 board.
            tBoardSprite.SetOffsetBoxCollider(new Vector2(680, 524));


            // 遮罩层
            UtilUI.CreateCoverLayer(mWinCont, 1);

			RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "flag_30", -188f, 204f, 3, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "flag_30", 188f, 204f, 3, UIWidget.Pivot.Center, 0f);

			RgLabel tTitleLabel = RgCreator.CreateText (mWinCont, _title, 0f, 207f, 3, 25, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
			tTitleLabel.SetOutline (0x877456FF, 1, 1);
			tTitleLabel.SetColor (0xFFFFFFFF);


			RgContainer tMaskCont = UtilUI.CreateMask(mWinCont, new Vector3(0, -30, 0), new Vector4(0, 0, 680, 415), 
				2, 0, true, Vector2.zero);

			// The mask panel gets depth 21, above the container's 20, with the same sorting order
			// 8, so the text draws over the board.
			UIPanel tPanel = tMaskCont.parent.SetPanel ();
			tPanel.depth = 21;
			tPanel.sortingOrder = 8;
			tPanel.clipOffset = new Vector2 (tPanel.clipOffset.x, tPanel.clipOffset.y);

			RgLabel tContent = RgCreator.CreateText (tMaskCont, _content, -316f, 147f, 4, 20, UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
			tContent.SpacingY = 10;
			tContent.SetAlign (UIWidget.Pivot.TopLeft);
			// The label grows in height at a width of up to 640, and the drag scroll below lets
			// the mask scroll long rules.
			tContent.Overflow = UILabel.Overflow.ResizeHeight;
			tContent.SetMaxWidth (640);

			tContent.SetPos (new Vector3 (-324f, 182f, 0f), false);
			tContent.SetDragScroll (tMaskCont.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);

			RgSprite tCloseSprite = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 290f, 228, 10, UIWidget.Pivot.Center, 0f);
			UIEventListener tEvent = tCloseSprite.GetEventLis(false, true, null);
			tEvent.onClick += CloseWin;

		}


		/// <summary>
		/// 取消
		/// </summary>
		/// <param name="_go"></param>
		public override void CloseWin(GameObject _go) {
			// Teardown waits for the exit effect: only inside its callback is the window closed
			// and removed, UMain refreshed with UpdateInitial(false) and the background removed.
			UtilUI.SetWinNewEffect3(mWinCont, delegate() {

				base.CloseWin(_go);
				mRt.RemoveWinAWardRule();
				mRt.UpdateInitial(false); 
				mRt.RemoveUBg ();
			});
		}
	}
}
