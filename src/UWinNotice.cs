/*
 * Shows an announcement window, but only when the SDK instance exists and its loginCount is 0; in
 * every other case the window closes at once. Init downloads a JSON notice from the SDK's notice
 * URL and parses it into the static mData. If the notice's apkcode is higher than the installed
 * version code, Init shows an update prompt instead of the notice. Otherwise AddStatic builds a
 * masked, scrollable panel with a title, a message with clickable links and an optional confirm
 * button. AddStatic reads mData, so it must run only after the download has filled it.
 */
using UnityEngine;
using System;


namespace com.rg.VeldeTor
{
	public class UWinNotice : UWin
	{
		public UMain mRt;
		public RgContainer mWinCont;

		/// <summary>
		/// Static, so the last parsed notice is kept across window instances and can be read by
		/// other code.
		/// </summary>
		public static NoticeConfig mData = null;

		public override void Init(UMain _uMain)
		{
			this.mRt = _uMain;

			//公告限制只在线上出现
			if(TheSDK.instance != null && TheSDK.instance.loginCount == 0)
			{
				// From here on, everything runs inside the download callback; on the else branch
				// below, the window closes without any request.
				UtilUI.SetWinNewEffect1(this, null);

				//目前仅加载json配置文件，无gameobject 资源加载
				NoticeConfig mNoticeConfig = null;

				//加载NOtice.json
				EWWW.Create(this.go, TheSDK.instance.getNoticeUrl(), true, delegate(bool _result, string _tip)
				{
					if (!_result)
					{
						// On failure the second callback argument carries the error text, and the
						// window closes without showing anything.
						UtilG.LogWarning("读取线上配置文件异常, error = " + _tip);
						this.CloseWin(null);
					}
					else
					{
						string _txt = _tip;
						// Trimming makes a body of only whitespace count as empty, which also
						// closes the window.
						_txt = _txt.Trim();
						
						if (!string.IsNullOrEmpty(_txt))
						{
							mNoticeConfig = LitJson.JsonMapper.ToObject<NoticeConfig>(_txt) as NoticeConfig;
							mData = mNoticeConfig;

							bool tIsContinue = true;
							#region getNoticeEle
							int tCodeNum = 0;
							string tOpenUrl = string.Empty;
							#region getAndroidInfo
							tCodeNum = mData.board.apkcode;
							tOpenUrl = mData.board.apkurl;
							#endregion
							#endregion
							// For example, apkcode 12 against installed version 11 shows the
							// alert, whose confirm opens apkurl; AddStatic is then skipped and the
							// window stays open with no notice content.
							if (tCodeNum > TheSDK.instance.getVersionCode())
							{
								tIsContinue = false;
								UWinTool.ShowSubmitAlert(UI.instance.uMain,Lang.inst().Get(2, 850),500, delegate()
								{
									Application.OpenURL(tOpenUrl);
								});
							}

							if (tIsContinue)
								AddStatic();
						}
						else
							this.CloseWin(null);
					}
				});
			}
            else
                CloseWin(null);
			
		}
		
		public void AddStatic()
		{
			// Replaces any earlier container, so a repeat call rebuilds the panel instead of
			// stacking a second one.
			mWinCont = UtilG.Destory(mWinCont);
			mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0, -500f);
			
			Sound.instance.PlayAccount();

            RgSprite tSpb = RgCreator.CreateSprite(mWinCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center);
            tSpb.SetStyle(UIBasicSprite.Type.Sliced);
            tSpb.SetWH(692f, 506f);
            tSpb.SetAlpha(0.9f);

            RgSprite tSpb1 = RgCreator.CreateSprite(mWinCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_3", 0f, 28f, 0, UIWidget.Pivot.Center);
            tSpb1.SetStyle(UIBasicSprite.Type.Sliced);
            tSpb1.SetWH(648f, 366f);
            tSpb1.SetAlpha(0.9f);

            RgSprite tSpb2 = RgCreator.CreateSprite(mWinCont, "internalNGUI/Atlas/BasePre/BasePre", "panel_name_bg", 0f, 240f, 1, UIWidget.Pivot.Center);
            RgSprite tSpl = RgCreator.CreateSprite(mWinCont, "internalNGUI/Atlas/BasePre/BasePre", "gonggao", 0f, 242f, 2, UIWidget.Pivot.Center);

            // The mask clips the scrolling text to a 650 by 350 area raised 28 units, the same
            // spot as the inner panel tSpb1.
            RgContainer tMaskContainer = UtilUI.CreateMask(mWinCont, new Vector3(0f, 28f, 0f), new Vector4(0f, 0f, 650f, 350f), 2, 0);
			
			float tY = 145f;
			float tHeight = 0f;
			
			RgLabel mLabTop = RgCreator.CreateText(tMaskContainer, string.Empty, 0f, tY, 9, 22);
			mLabTop.SetMaxWidth(610);
            mLabTop.CancelOutline();
            mLabTop.SetShadow(0x333333AF, 1f, 1f);
			mLabTop.Text = mData.board.top;
			// tHeight sums the content height: the title height plus 30, then the message height
			// plus 10.
			tHeight += mLabTop.Height + 30f;
			tY -= 35f;
			
			RgLabel tMes = RgCreator.CreateText(tMaskContainer, string.Empty, -300, tY, 9, 18, UIWidget.Pivot.TopLeft);
			tMes.SetMaxWidth(600);
			tMes.SpacingY = 5;
			tMes.Text = mData.board.mes;
			/** 加上拖动条 */
			RgContainer tBarCont = UtilUI.SetScrollBar(mWinCont, 344);
			tBarCont.X = 311f;
			tBarCont.Y = 28f;
			UIScrollBar mBar = tBarCont.go.GetComponent<UIScrollBar>();
			// Dragging the message scrolls the mask's parent vertically, and the scroll bar made
			// above tracks the position.
			tMes.SetDragScroll(tMaskContainer.parent.tf, UIScrollView.Movement.Vertical, 35f,
					UIScrollView.DragEffect.MomentumAndSpring,
					mBar);
			tMes.GetEventLis().onClick += delegate(GameObject obj) {
				// NGUI returns the link under the last touch position, so only taps on a link in
				// the message open a URL.
				string urlAtPosition = tMes.uiLabel.GetUrlAtPosition(UICamera.lastWorldPosition);
				if (!string.IsNullOrEmpty(urlAtPosition)) {
					Application.OpenURL(urlAtPosition);
				}
			};
			tHeight += tMes.Height + 10;
			tY -= (tHeight - 60);
			
			RgSprite tSpMit1 = RgCreator.CreateSprite(tMaskContainer, "internalNGUI/Atlas/BasePre/BasePre", "panel_5", 0, 145f, 4, UIWidget.Pivot.Center);
			tSpMit1.SetStyle(UIBasicSprite.Type.Sliced);
			tSpMit1.SetWH(610f, 42);
			
			RgSprite tSpMit2 = RgCreator.CreateSprite(tMaskContainer, "internalNGUI/Atlas/BasePre/BasePre", "panel_bg_3", 0, 171f, 4, UIWidget.Pivot.Top);
			// A nearly invisible sprite as tall as the content gives the scroll view its draggable
			// extent. For example, a 30 title and 200 message give 260, which is raised to 350 so
			// short text still fills the mask.
			tSpMit2.SetAlpha(0.01f);
			tSpMit2.SetStyle(UIBasicSprite.Type.Sliced);
			if(tHeight < 350f)
				tHeight = 350f;
			tSpMit2.SetWH(610f, tHeight);
			
			// A confirm button is created only when hid is 0; otherwise this method adds no close
			// control.
			if (mData.board.hid == 0)
			{

                RgSprite bg3 = RgCreator.CreateSprite(mWinCont, "internalNGUI/Atlas/BasePre/BasePre", "bg_3",0, -195f, 7, UIWidget.Pivot.Center);
                RgSprite queren = RgCreator.CreateSprite(mWinCont, "internalNGUI/Atlas/BasePre/BasePre", "queren", 0, -195f, 8, UIWidget.Pivot.Center);
                UIEventListener btn = bg3.GetEventLis(true, true);
				btn.onClick += CloseWin;
			}
		}

		public override void CloseWin(GameObject _go)
		{
			base.CloseWin(_go);
			
			// Removing the window and refreshing the account view wait until the closing effect
			// finishes.
			UtilUI.SetWinNewEffect3(mWinCont,delegate()
			{
				mRt.RemoveWinNotice();
				mRt.UpdateAccount();
			});
		}
    }
}
