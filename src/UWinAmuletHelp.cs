/*
 * Shows the amulet help picture with a cover layer and a close button; closing it removes the
 * window and moves the guide on.
 */
using UnityEngine;

namespace com.rg.VeldeTor{
	/// <summary>
	/// 护身符帮助界面
	/// </summary>
	public class UWinAmuletHelp : UWin{
		public UMain mRt;									// UI入口
		public RgContainer mWinAmuletHelp;					// 护身符帮助界面

		/**护身符帮助界面**/
		public UWinAmuletHelp(){}

		/**--------加载--------**/
		public override void Init(UMain _uMain){
			mRt = _uMain;
			AddStatic();
		}

		/**添加静态部分**/
		private void AddStatic() {
            mWinAmuletHelp = RgCreator.CreateContainer(this, "mWinGuideHelp", 0f, 0f, 0, -700f);
            mWinAmuletHelp.SetPanel().depth = 4;

            UtilUI.CreateCoverLayer(mWinAmuletHelp, 204);
			RgTexture tTextureBg = RgCreator.CreateTexture(mWinAmuletHelp, "internalNGUI/Textures/panel_guide_tx2", "panel_guide_tx2", 0f, 0f, 1, UIWidget.Pivot.Center);
			UtilUI.WinScaleEffect(mWinAmuletHelp, tTextureBg);

			RgSprite tGuideClose = RgCreator.CreateSprite(mWinAmuletHelp, "externalNGUI/Atlas/Base/Base", "close_btn", 260f, 203f, 2, UIWidget.Pivot.Center, 0f);
			UIEventListener tEvent = tGuideClose.GetEventLis(false, true, null);
			tEvent.onClick += CloseWin;
            
		}

		/**移除界面**/
		public override void CloseWin(GameObject _go) {
			base.CloseWin (_go);

			mRt.RemoveWinAmuletHelp ();

			// After removal the guide function runs, the guide step index is set to 2, and the
			// compulsory guide starts; the index is set before DoCompulsionGuide is called.
			World.instance.policyCenterWe.CallGuidFunc();
			Cf.GUIDE_STEP_IDX = 2;
			GuideManager.DoCompulsionGuide(this, UI.instance.uMain);

		}
	}
}
