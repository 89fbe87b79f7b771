/*
 * Builds a modal info window that shows a building description, a gem recovery rate and a storage
 * cap taken from the player's VIP tier, plus a countdown label. Init stores the UMain owner,
 * builds every widget through AddStatic, then plays an opening effect. The close sprite and the
 * bottom bar both route to CloseWin. CloseWin slides the side container out, then runs the
 * window's exit effect and only afterwards tells UMain to remove the window and background and
 * refresh. GoWin does the same removal at once, with no effects.
 */
using UnityEngine;

namespace com.rg.VeldeTor{
	public class UWinZhaocaimaoMes : UWin {  
		
		public UMain mRt;			
		public RgContainer mWinZhaocaimaoMes;
		private RgContainer mBgCont;
		

		public UWinZhaocaimaoMes(){}

		public override void Init(UMain _uMain){

		  // CloseWin and GoWin call back into mRt, so it must be set before any click can reach
		  // them.
		  mRt =_uMain;
          AddStatic();

		  // The opening effect runs only when the container and its transform exist.
		  if(mWinZhaocaimaoMes != null && mWinZhaocaimaoMes.tf != null) UtilUI.SetWinNewEffect2 (mWinZhaocaimaoMes, null);
		}

		
		private void AddStatic(){
			

			UtilUI.CreateColorCoverLayer(this, 1);
			// The value UtilG.Destory returns replaces any container from an earlier build before
			// a new one is created.
			mWinZhaocaimaoMes= UtilG.Destory (mWinZhaocaimaoMes);
			mWinZhaocaimaoMes=RgCreator.CreateContainer (this, "mWinZhaocaimaoMes", 0, 0, 0, 0);
			mWinZhaocaimaoMes.SetPanel(false).depth = 3;
			
			RgSprite pBg = RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7",242,-6, 1, UIWidget.Pivot.Center, 0);
			pBg.SetStyle(UIBasicSprite.Type.Sliced);
			pBg.SetWH(458,626);
			
		 	// The container is created at x -1000, and CloseWin slides it back to that same x.
		 	mBgCont=UWinTool.CreatPetPainted (this, -1000,-86,5,15, 1,true, 2,false);
			UtilUI.ContLeftShowEffect(mBgCont,-323,0.35f,-800,35);
			
			RgSprite pClose = RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "close_btn",418,284, 5, UIWidget.Pivot.Center, 0);
			UIEventListener tClose = pClose.GetEventLis (true,true);
			tClose.onClick +=CloseWin;	
			 
			
			RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248,290, 2, UIWidget.Pivot.Center, 0);
			

            RgCreator.CreateSprite(mWinZhaocaimaoMes, "externalNGUI/Atlas/Text/Text", "hongshikuangmai", 248, 292, 4, UIWidget.Pivot.Center, 0);

            RgCreator.CreateTexture(mWinZhaocaimaoMes, "externalNGUI/Textures/panel_tx_1", "panel_tx_1", 242, 113, 2, UIWidget.Pivot.Center);
		UtilIcon.GetResourceIcon(mWinZhaocaimaoMes,-57.5f, 233, 3, Cf.ItemKindEnum.Gem);
		UtilIcon.GetResourceIcon(mWinZhaocaimaoMes,-57.5f, 273, 3, Cf.ItemKindEnum.Gold);
		RgSprite pBg2 = RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1",242,-131, 2, UIWidget.Pivot.Center, 0);
		pBg2.SetStyle(UIBasicSprite.Type.Sliced);
		pBg2.SetWH(426,188);
		
		
		//简介文本
		RgLabel tSBuild = RgCreator.CreateText (mWinZhaocaimaoMes, RDBuild.GetById(Cf.BuildEnum.Pool).desc, 40, -49, 10, 18, UIWidget.Pivot.TopLeft,0,0xFAECBBFF);
		tSBuild.SetMaxWidth (404);
		tSBuild.SetSpacling(1,5);
		tSBuild.SetShadow(Color.black);
		
	    
	    
	    RgSprite pBg3 = RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "bg_3",242,-266, 9, UIWidget.Pivot.Center, 0);
		pBg3.SetStyle(UIBasicSprite.Type.Sliced);
		pBg3.SetWH(430,66);
		
		RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Text/Text", "fanhui", 242,-266, 10, UIWidget.Pivot.Center, 0);
		
		UIEventListener pBg3Lis = pBg3.GetEventLis (false,true);
		pBg3Lis.onClick += CloseWin;
		// The press overlay sits on the bar's layer and is hidden until the bar is pressed.
		RgSprite tAct=UtilUI.AddPressEffect(mWinZhaocaimaoMes, "bg_3", 242,-266, 9);	
		tAct.SetStyle(UIBasicSprite.Type.Sliced);
		tAct.SetWH (430,66);
		tAct.active=false;	
		// The overlay stays visible only while the bar is held, giving press feedback.
		pBg3Lis.onPress+=delegate(GameObject _go, bool _press) {
			if (_press) {tAct.active=true;} else {tAct.active=false;}
		};		
		
		
		
		
		RgSprite pB5 = RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "panel_bg_10",242,-146.8f, 3, UIWidget.Pivot.Center, 0);
		pB5.SetStyle(UIBasicSprite.Type.Sliced);
		pB5.SetWH(410,144);
		
		RgSprite pXuanfu = RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "panel_bg_9",242,-124.4f, 4, UIWidget.Pivot.Center, 0);
		pXuanfu.SetStyle(UIBasicSprite.Type.Sliced);
		pXuanfu.SetWH(380,38);
		
		RgSprite pB7 = RgCreator.CreateSprite (mWinZhaocaimaoMes, "externalNGUI/Atlas/Base/Base", "panel_bg_9",242,-190.9f, 4, UIWidget.Pivot.Center, 0);
		pB7.SetStyle(UIBasicSprite.Type.Sliced);
		pB7.SetWH(380,38);
		
		//钻石恢复速度
		RgLabel tMsgTitle1 =RgCreator.CreateText (mWinZhaocaimaoMes,Lang.inst().Get(2, 245),53.7f,-91.9f, 5, 18, UIWidget.Pivot.Left);
		// The rate is 1 scaled by (1 + gemAddSpeed), so a gemAddSpeed of 0.5 shows "+1.5" followed
		// by the localized unit text.
		RgLabel tMsg1 = RgCreator.CreateText (mWinZhaocaimaoMes,"+"+(1*(1+RDVIP.GetVIPInfo(Dt.inst.dCub.v).gemAddSpeed))+Lang.inst().Get(2, 250),419.5f,-124.4f, 5, 18, UIWidget.Pivot.Right);
		// This label uses the same row (-124.4) as the rate label, with a right pivot at x 410
		// instead of 419.5.
		RgLabel tMsgTime = RgCreator.CreateText (mWinZhaocaimaoMes,"00:00:00",410,-124.4f, 5, 18, UIWidget.Pivot.Right);
		
		//最大钻石存储量
		RgLabel tMsgTitle2 = RgCreator.CreateText (mWinZhaocaimaoMes,Lang.inst().Get(2, 247),53.7f,-157.4f, 5, 18, UIWidget.Pivot.Left);
		
		// Concatenating with string.Empty turns the numeric cap into text before the localized
		// suffix is appended.
		RgLabel tMsg2 = RgCreator.CreateText (mWinZhaocaimaoMes,string.Empty+RDVIP.GetVIPInfo(Dt.inst.dCub.v).gemMax+Lang.inst().Get(2, 248),426.3f,-190.9f, 5, 18, UIWidget.Pivot.Right);	
			// The countdown starts from dCsb.gt cast to int, so any fractional part is dropped.
			UtilUI.CountDown(mWinZhaocaimaoMes,(int)Dt.inst.dCsb.gt,tMsgTime);
					
		             


		}

		/// <summary>
		/// Unlike CloseWin, this removes the window at once, with no exit effects and no
		/// base.CloseWin call.
		/// </summary>
		public void GoWin(GameObject _go){
			 UtilG.Log("打开了哥这个板子");

			mRt.RemoveWinZhaocaimaoMes();
			mRt.RemoveUBg();
			mRt.UpdateInitial (false);
		}

		/// <summary>
		/// 关闭窗口的方法。
		/// </summary>
		
		public override void CloseWin(GameObject _go){	
			UtilUI.ContLeftOutEffect(mBgCont, -1000,0.35f,35);
			// The removal and refresh run inside the callback so the window stays in place until
			// its exit effect finishes.
			UtilUI.SetWinNewEffect3(mWinZhaocaimaoMes,delegate() {
				
 	  		  base.CloseWin(_go);
			  mRt.RemoveWinZhaocaimaoMes();
			  mRt.RemoveUBg();
		 	  mRt.UpdateInitial (false);			
			});
		}
		
		
	}	

}
