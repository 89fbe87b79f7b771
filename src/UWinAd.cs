/*
 * Shows an ad window: a panel with a clickable ad texture that opens a fixed web address, and a
 * close button. A near-invisible oversized sprite with a collider sits under them and takes clicks
 * outside the ad. Closing removes the window through UMain and then invokes the optional callback
 * set by SetCloseCallback.
 */
using UnityEngine;

namespace com.rg.VeldeTor{
	/// <summary>
	/// 广告界面
	/// </summary>
	public class UWinAd : UWin{

		public UMain mRt;					// UI入口
        public RgContainer mWinCont;     // 广告界面容器
        public RgContainer mMesCont;     // 广告界面容器
		public RgContainer mEffCont;     // 广告界面容器
		/// <summary>
		/// Only one callback is held; each SetCloseCallback call replaces it, and a null value
		/// leaves nothing to call.
		/// </summary>
		private MDele.MCallback mCloseCallback = null;

		public UWinAd(){}

        /// <summary>
        /// 设置关闭回调
        /// </summary>
        /// <param name="_callback">回调</param>
		public void SetCloseCallback(MDele.MCallback _callback){
            mCloseCallback = _callback;
		}

		/// <summary>
		/// UI初始化入口
		/// </summary>
		/// <param name="_uMain">_u main.</param>
		public override void Init(UMain _uMain){
			base.Init(_uMain);

			mRt = _uMain;
			AddStatic();
        }


		/// <summary>
		/// 突出基础图片
		/// </summary>
		private void AddStatic() {
			
			// 基础容器
            mWinCont = UtilG.Destory(mWinCont);
            mWinCont = RgCreator.CreateContainer(this, "mWinCont");
            // Depth 30 and sorting order 25 set this panel's draw order against other panels.
            mWinCont.SetPanel().depth = 30;
			mWinCont.SetPanel().sortingOrder = 25;

			// 遮罩层
			if (Cf.IsHaveGuide(Cf.GuideStep.Step_one)){
				UtilUI.CreateColorCoverLayer(mWinCont, 1f);
			}
			// 透明遮罩缩小其他按钮点击
			RgSprite tCloseMask = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			tCloseMask.SetStyle(UIBasicSprite.Type.Sliced);
            // Twice the app-space screen size, so the sprite spans the screen; the 0.01 alpha
            // keeps it nearly invisible while its collider takes the clicks.
            tCloseMask.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);
			tCloseMask.SetAlpha(0.01f);
            tCloseMask.GetCollider();
            
			// 广告内容
			RgTexture adText = RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/panel_tx_110", "panel_tx_110", 0f, 0f, 2, UIWidget.Pivot.Center);
            UIEventListener adEvent = adText.GetEventLis(true, true, null);
			adEvent.onClick += GoHttp;
            
			// 关闭窗口
			RgSprite tSpriteCloseWin = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 208f, 149f, 5, UIWidget.Pivot.Center, 0f);
			UIEventListener tEventListener2 = tSpriteCloseWin.GetEventLis(true, true, null);
			tEventListener2.onClick += CloseWin;
		}

		/// <summary>
		/// 前往网址
		/// </summary>
		/// <param name="_go">go.</param>
        private void GoHttp(GameObject _go){
            Application.OpenURL("https://store.example/app/id0000000000?l=zh&mt=8");
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="_go">go.</param>
		public override void CloseWin(GameObject _go){
			
			base.CloseWin (_go);
			mRt.RemoveWinAd ();
			// The callback runs after the window has been removed.
			if (mCloseCallback != null){
				mCloseCallback();
			}
		}
	}
}
