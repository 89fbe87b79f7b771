/*
 * Builds a modal user-agreement window. Init creates a container with a dim cover, background
 * panels, a masked scroll area listing each rule's name and description, a scroll bar and a
 * button. Clicking the button either sends an agree request over HTTP or, once SetConfirmBtn has
 * marked the window as opened from the photo list, just closes it. ProcessSignUserAgreement
 * handles the reply: it shows any status text, removes the window through UMain and goes home.
 * SetConfirmBtn must run after Init, since it adds to mWinCont.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	//使用者協議
	public class UWinUserAgreement:UWin{
		public UMain mRt;
		public RgContainer mWinCont;//總內容器
		RgSprite mConfirmSp;
		
		bool mIsFromPhoto = false;//是否來自相片列表
		public UWinUserAgreement(){}
		public override void Init (UMain _uMain)
		{
			mRt = _uMain;
			AddStatic();
		}

		void AddStatic ()
		{
			// Any earlier container goes to UtilG.Destory before a new one is built, so calling
			// Init again does not stack two windows.
			mWinCont = UtilG.Destory(mWinCont);
			mWinCont = RgCreator.CreateContainer(this, "mWinCont",0,0,0,0);
			mWinCont.SetPanel().depth = UIPanel.nextUnusedDepth;
			UtilUI.CreateCoverLayerForPre(mWinCont,0x000000cc);

			RgSprite wbg = RgCreator.CreateSprite(mWinCont,"internalNGUI/Atlas/BasePre/BasePre","panel_bg_7",0,0,0,UIWidget.Pivot.Center,0);
			wbg.SetStyle(UIBasicSprite.Type.Sliced);
			wbg.SetWH(692,506);
			wbg.SetAlpha(0.9f);

			RgSprite bg = RgCreator.CreateSprite(mWinCont,"internalNGUI/Atlas/BasePre/BasePre","panel_bg_3",0,28,0,UIWidget.Pivot.Center,0);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(648,366);
			bg.SetAlpha(0.9f);

			RgContainer sc = UtilUI.CreateMask(mWinCont,new Vector3(0,28,0),new Vector4(0,0,650,350),12,12,false);

			float y = 145;
			float mPanelNeedH = 0;

			RgLabel titTxt = RgCreator.CreateText(sc,string.Empty,0,y,9,22,UIWidget.Pivot.Center,0,0xfaecbbff);
			titTxt.SetMaxWidth(610);
			titTxt.CancelOutline();
			titTxt.SetShadow(0x333333af,1,1);
			titTxt.Text = "使用者協議";
			mPanelNeedH += titTxt.Height+30;
			y -= 35;

			// An empty but non-null list is loaded through InitAll. A null list is left as it is,
			// and then no rule text is added.
			if(RDUseRule.roleList!=null && RDUseRule.roleList.Count==0){
				RDUseRule.InitAll();
			}
			if(RDUseRule.roleList!=null && RDUseRule.roleList.Count>0){
				List<RDUseRoleItem> ls = RDUseRule.roleList;
				float pY = y;
				float sumH = 0;
				for (int i = 0; i < ls.Count; i++) {
					string itemTxt = string.Empty;
					itemTxt += ls[i].name;
					itemTxt += "\n";
					itemTxt += ls[i].des;
					itemTxt += "\n";
					RgLabel tex = RgCreator.CreateText(sc,string.Empty,-300,y,9,18,UIWidget.Pivot.TopLeft,0,0xfaecbbff);
					tex.CancelOutline();
					tex.uiLabel.applyGradient = false;
					tex.SetMaxWidth(600);
					tex.SpacingY = 6;
					tex.Text = itemTxt;
					// Each label sits below the previous one. For example, the first goes at y
					// 110; if it is 80 high, the next goes at 30.
					tex.SetPos(new Vector3(-300,pY-sumH,0));
					sumH = tex.Height;
					pY = tex.GetPos().y;
					tex.SetDragScroll(sc.parent.tf,UIScrollView.Movement.Vertical,35,UIScrollView.DragEffect.MomentumAndSpring);
				}
			}


			RgContainer bar = UtilUI.SetScrollBar(mWinCont,344,10);
			bar.X = 311;
			bar.Y = 28;
			UIScrollBar uibar = bar.go.GetComponent<UIScrollBar>();

			y -= (mPanelNeedH - 60);

			RgSprite xp = RgCreator.CreateSprite(sc,"internalNGUI/Atlas/BasePre/BasePre","panel_5",0,145,4,UIWidget.Pivot.Center,0);
			xp.SetStyle(UIBasicSprite.Type.Sliced);
			xp.SetWH(610,42);

			RgSprite waitter = RgCreator.CreateSprite(sc,"internalNGUI/Atlas/BasePre/BasePre","panel_bg_3",0,171,4,UIWidget.Pivot.Top,0);
			waitter.SetAlpha(0.01f);
			waitter.SetStyle(UIBasicSprite.Type.Sliced);
			// The almost invisible sprite is at least 350 high, matching the mask's height.
			if(mPanelNeedH<350) mPanelNeedH = 350;
			waitter.SetWH(610,mPanelNeedH);

			RgSprite sp = RgCreator.CreateSprite(mWinCont,"internalNGUI/Atlas/BasePre/BasePre","bg_3",0,-195,7,UIWidget.Pivot.Center,0);
			
			mConfirmSp = RgCreator.CreateSprite(mWinCont,"internalNGUI/Atlas/BasePre/BasePre","tongyi",0,-195,8,UIWidget.Pivot.Center,0);
			// The click handler is on the background sprite, not on mConfirmSp, so it survives
			// when SetConfirmBtn replaces that sprite.
			sp.GetEventLis().onClick += GetSignUserAgreement;
		}

		//來自相片列表時,改為確定按鈕
		public void SetConfirmBtn(){
			mIsFromPhoto = true;//来自照片墙界面
			// Only the caption sprite is swapped; the click still reaches GetSignUserAgreement.
			UtilG.Destory(mConfirmSp);
			mConfirmSp = RgCreator.CreateSprite(mWinCont,"internalNGUI/Atlas/BasePre/BasePre","queding",0,-195,8,UIWidget.Pivot.Center,0);
		}
		//同意使用者協議
		void GetSignUserAgreement (GameObject _go)
		{
			//如果是相册入口进来的，单纯关闭
			if(mIsFromPhoto){
				CloseWin(null);
				return;
			}
			RgNetwork.SendHttp(mRt,"login","&type=agree",9);
		}
		//同意使用者協議
		public void ProcessSignUserAgreement(string _stat){
			if(!string.IsNullOrEmpty(_stat)){
				UWinTool.ShowTextPrompt(mRt.uNetwork,_stat,10,0);
			}
			mRt.RemoveWinUserAgreement();
			mRt.uAccount.GetHome();
		}
		
		//關閉視窗
		public override void CloseWin(GameObject _go){
			base.CloseWin(_go);
			// The window is removed from UMain only in the callback, after the closing effect.
			UtilUI.SetWinNewEffect3(mWinCont,()=>{
				mRt.RemoveWinUserAgreement();
			});
		}
	}
}
