/*
 * Builds a pop-up menu window that offers two routes, pet resolve and pet fuse, and lets the
 * player close it. Init stores the UMain root and then builds the whole layout: a cover layer, a
 * background panel, a sliding painted figure, a title, resource icons, a description and two
 * buttons. Each of the three exits (GoWin, GoWin2 and CloseWin) slides the figure out and plays
 * the window exit effect. Its callback then removes this window and the backdrop through mRt. All
 * three handlers rely on mRt, so Init must run before any of them fires.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
public class UWinPetFuseAndResolveMes : UWin
{
	public UMain mRt;
	public RgContainer mWinPetFuseAndResolveMes;
	/// <summary>
	/// Painted figure container: it is slid in once during the build and slid back out to x -1000
	/// by every exit handler.
	/// </summary>
	private RgContainer mBgCont;

	public UWinPetFuseAndResolveMes ()
	{
	}

	/// <summary>
	/// The root is stored before the build because every handler callback calls back into it. The
	/// entrance effect plays only if the container and its tf both exist.
	/// </summary>
	public override void Init (UMain _uMain)
	{
		mRt = _uMain;
		AddStatic ();
		if (mWinPetFuseAndResolveMes != null && mWinPetFuseAndResolveMes.tf != null) {
			UtilUI.SetWinNewEffect2 (mWinPetFuseAndResolveMes, null);
		}
	}

	private void AddStatic ()
	{
		UtilUI.CreateColorCoverLayer (this, 1.0f);
		
		// winPetFuseAndResolveMes
		{
			// Any container left from an earlier build is passed to UtilG.Destory, and the result
			// is stored back before a new one is built.
			mWinPetFuseAndResolveMes = UtilG.Destory (mWinPetFuseAndResolveMes);
		}
		
		// winPetFuseAndResolveMes
		{
			mWinPetFuseAndResolveMes = RgCreator.CreateContainer (this, "UWinPetFuseAndResolveMes", 0, 0, 0);
			mWinPetFuseAndResolveMes.SetPanel (false).depth = 3;
			RgSprite bg = RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242, -6, 1, UIWidget.Pivot.Center);
			bg.SetStyle (UIBasicSprite.Type.Sliced);
			bg.SetWH (458, 626);
			
			// 创建立绘
			mBgCont = UWinTool.CreatPetPainted (this, -1000, -86, 5, 8, 3, true, 2, false);
			// 立绘出现
			UtilUI.ContLeftShowEffect (mBgCont, -323, 0.35f, -800, 35f);
			
			RgSprite close = RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418, 284, 5, UIWidget.Pivot.Center);
			UIEventListener eve = close.GetEventLis (true, true, null);
			eve.onClick += CloseWin;
			
			RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2, UIWidget.Pivot.Center);
			RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Text/Text", "yushentan", 248, 292, 4, UIWidget.Pivot.Center);
			
			RgCreator.CreateTexture (mWinPetFuseAndResolveMes, "externalNGUI/Textures/panel_tx_11", "panel_tx_11", 242, 113, 2, UIWidget.Pivot.Center);
			
			UtilIcon.GetResourceIcon (mWinPetFuseAndResolveMes, -57.5f, 233.0f, 3, Cf.ItemKindEnum.Gem, Vector3.zero, false);
			UtilIcon.GetResourceIcon (mWinPetFuseAndResolveMes, -57.5f, 273.0f, 3, Cf.ItemKindEnum.Gold, Vector3.zero, false);
			
			RgSprite content = RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242, -131, 2, UIWidget.Pivot.Center);
			content.SetStyle (UIBasicSprite.Type.Sliced);
			content.SetWH (426, 188);
			// The text comes from the RDBuild entry for YuShenTan. It is anchored top-left at (40,
			// -49) and wrapped at 404, inside the 426-wide panel behind it.
			RgLabel desc = RgCreator.CreateText (mWinPetFuseAndResolveMes, RDBuild.GetById (Cf.BuildEnum.YuShenTan).desc, 40f, -49.0f, 10, 18, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFFu);
			desc.SetMaxWidth (404);
			desc.SetSpacling (1, 5);
			desc.SetShadow (Color.black, 1, 1);
			
			// 分解
			RgSprite fuseBg = RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Base/Base", "bg_3", 132f, -266f, 9, UIWidget.Pivot.Center);
			fuseBg.SetStyle (UIBasicSprite.Type.Sliced);
			fuseBg.SetWH (210, 66);
			RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Text/Text", "shishenjiesan", 132, -266f, 10, UIWidget.Pivot.Center);
			UIEventListener fuseBgEve = fuseBg.GetEventLis (false, true, null);
			fuseBgEve.onClick += GoWin;
			// The press overlay matches the button's sprite, position, depth and size. It stays
			// hidden until onPress shows it and is hidden again on release.
			RgSprite fuseBgPress = UtilUI.AddPressEffect (mWinPetFuseAndResolveMes, "bg_3", 132, -266, 9);
			fuseBgPress.SetStyle (UIBasicSprite.Type.Sliced);
			fuseBgPress.SetWH (210, 66);
			fuseBgPress.active = false;
			fuseBgEve.onPress += (_go, _press) => {
				if (_press) {
					fuseBgPress.active = true;
				} else {
					fuseBgPress.active = false;
				}
			};
			
			// 融合
			RgSprite ronheBg = RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Base/Base", "bg_3", 352, -266, 9, UIWidget.Pivot.Center, 0);
			ronheBg.SetStyle (UIBasicSprite.Type.Sliced);
			ronheBg.SetWH (210, 66);
			RgCreator.CreateSprite (mWinPetFuseAndResolveMes, "externalNGUI/Atlas/Text/Text", "jinhuaronghe", 352, -266, 10, UIWidget.Pivot.Center);
			UIEventListener ronheBgEve = ronheBg.GetEventLis (false, true, null);
			ronheBgEve.onClick += GoWin2;
			RgSprite ronheBgPress = UtilUI.AddPressEffect (mWinPetFuseAndResolveMes, "bg_3", 352, -266, 9);
			ronheBgPress.SetStyle (UIBasicSprite.Type.Sliced);
			ronheBgPress.SetWH (210, 66);
			ronheBgPress.active = false;
			ronheBgEve.onPress += (_go, _press) => {
				if (_press) {
					ronheBgPress.active = true;
				} else {
					ronheBgPress.active = false;
				}
			};
		}
	}
	
	/// <summary>
	/// Removal and the update of the resolve window wait in the effect's callback, so the exit
	/// animation plays out before the window is torn down.
	/// </summary>
	public void GoWin (GameObject _go)
	{
		UtilUI.ContLeftOutEffect (mBgCont, -1000, 0.35f, 35f);
		UtilUI.SetWinNewEffect3 (mWinPetFuseAndResolveMes, () => {
			mRt.RemoveWinPetFuseAndResolveMes ();
			mRt.UpdateWinPetResolve ();
			mRt.RemoveUBg ();
		});
	}
	
	/// <summary>
	/// Same sequence as GoWin, except that it updates the fuse window instead.
	/// </summary>
	public void GoWin2 (GameObject _go)
	{
		UtilUI.ContLeftOutEffect (mBgCont, -1000, 0.35f, 35f);
		UtilUI.SetWinNewEffect3 (mWinPetFuseAndResolveMes, () => {
			mRt.RemoveWinPetFuseAndResolveMes ();
			mRt.UpdateWinPetFuse ();
			mRt.RemoveUBg ();
		});
	}
	
	/// <summary>
	/// Unlike the two route handlers, this one first calls base.CloseWin and finishes with
	/// UpdateInitial(false) rather than opening another window.
	/// </summary>
	public override void CloseWin (GameObject _go)
	{
		UtilUI.ContLeftOutEffect (mBgCont, -1000, 0.35f, 35f);
		UtilUI.SetWinNewEffect3 (mWinPetFuseAndResolveMes, () => {
			base.CloseWin (_go);
			mRt.RemoveWinPetFuseAndResolveMes ();
			mRt.RemoveUBg ();
			mRt.UpdateInitial (false);
		});
	}
}
}
