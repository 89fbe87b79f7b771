/*
 * Builds an information panel for the Mined building. The panel has a dimming cover, a framed
 * window with a title, resource icons, the building's description and two gold figures, and an
 * illustration that slides in from the left. Init must run first, because it stores the UMain that
 * every exit path later uses to remove the window and refresh the main screen. AddStatic creates
 * all widgets in one pass, and Init then plays the opening effect on the window container. Closing
 * starts the exit effects and hands the removal from UMain to the effect helper as a delegate.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinJubaoxiangMes:UWin
	{	
		public UMain mRt;
		public RgContainer mWinJubaoxiangMes = null;

		private RgContainer mBgCont;
		
		public UWinJubaoxiangMes ()
		{
		}
		
		public override void Init(UMain _uMain)
		{
			mRt = _uMain;
			AddStatic();
			// The opening effect is applied only when AddStatic produced a container that has a
			// transform.
			if(mWinJubaoxiangMes != null && mWinJubaoxiangMes.tf != null)
			{
				UtilUI.SetWinNewEffect2(mWinJubaoxiangMes,null);
			}
		}
		
		private void AddStatic()
		{
			UtilUI.CreateColorCoverLayer(this, 1.0f);
			// Destroys any container left from an earlier build and keeps the helper's return
			// value, so a second AddStatic rebuilds the window instead of stacking another one on
			// top.
			mWinJubaoxiangMes = UtilG.Destory(mWinJubaoxiangMes);
			mWinJubaoxiangMes = RgCreator.CreateContainer(this, "mWinSummon", 0, 0, 0, 0);
			mWinJubaoxiangMes.SetPanel(false).depth = 3;
			
			RgSprite bg1 = RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 1);
			bg1.SetStyle(UIBasicSprite.Type.Sliced);
			bg1.SetWH(458f, 626f);
			
			//插画
			mBgCont = UWinTool.CreatPetPainted(this, -1000, -86 , 5, 15, 1);
			// Moves the illustration from its creation point at x=-1000 toward x=-323.
			UtilUI.ContLeftShowEffect(mBgCont,-323,0.35f,-800,35);
	
			//窗口关闭
			RgSprite closeBtn = RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418f, 284f, 5, UIWidget.Pivot.Center, 0f);
			// The close sprite and the wide bottom button both route to CloseWin, so both take the
			// same animated exit.
			UIEventListener closeBtnLis = closeBtn.GetEventLis(true, true);
			closeBtnLis.onClick += this.CloseWin;
			
			//title
			RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248f, 290f, 2);
			RgCreator.CreateSprite(mWinJubaoxiangMes,"externalNGUI/Atlas/Text/Text","cangbaochuan",248f,292f,4);
			
			//分割线
			RgCreator.CreateTexture(mWinJubaoxiangMes, "externalNGUI/Textures/panel_tx_4", "panel_tx_4", 242f, 113f, 2, UIWidget.Pivot.Center);

			//icon
			UtilIcon.GetResourceIcon(mWinJubaoxiangMes,-57.5f,233f,3,Cf.ItemKindEnum.Gem);
			UtilIcon.GetResourceIcon(mWinJubaoxiangMes,-57.5f,273f,3,Cf.ItemKindEnum.Gold);
	
			//二级
			RgSprite bg = RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242f, -131f, 2, UIWidget.Pivot.Center, 0f);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(426f, 188f);

			RgLabel info2 = RgCreator.CreateText(mWinJubaoxiangMes, RDBuild.GetById(Cf.BuildEnum.Mined).desc, 40f, -49f, 10, 18, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
			info2.SetMaxWidth(404);
			info2.SetSpacling(1,4);
			info2.SetShadow(Color.black, 1, 1);

			//三级
			RgSprite bg3 = RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242f, -266f, 9, UIWidget.Pivot.Center, 0f);
			bg3.SetStyle(UIBasicSprite.Type.Sliced);
			bg3.SetWH(430f, 66f);

			RgCreator.CreateSprite(mWinJubaoxiangMes,"externalNGUI/Atlas/Text/Text","fanhui",242f,-266f,10);

			UIEventListener bg3lis = bg3.GetEventLis(false, true);
			bg3lis.onClick += CloseWin;
			// The highlight sprite repeats the button's sprite name, position and 430×66 size. It
			// starts hidden, is shown while the finger is down and is hidden again on release.
			RgSprite tPress = UtilUI.AddPressEffect(mWinJubaoxiangMes, "bg_3", 242, -266, 9); 
			tPress.SetStyle(UIBasicSprite.Type.Sliced);
			tPress.SetWH(430f, 66f);
			tPress.active = false;
			bg3lis.onPress += delegate(GameObject _go, bool _press) {
				if(_press){
					tPress.active = true;
				}else{
					tPress.active = false;
				}
			};
			RgSprite bg7 = RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 242f, -146.8f, 3, UIWidget.Pivot.Center, 0f);
			bg7.SetStyle(UIBasicSprite.Type.Sliced);
			bg7.SetWH(410f, 144f);
			
			// These two strips, at y=-124.4 and y=-190.9, sit behind the hourly gold figure and
			// the storage cap written below. The rate is (1 + goldAddSpeed) × 240 from the VIP
			// entry for Dt.inst.dCub.v, so a speed bonus of 0.5 shows +360. Both figures are read
			// once while building and don't change while the panel stays open.
			RgSprite bg8 = RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 242f, -124.4f, 4, UIWidget.Pivot.Center, 0f);
			bg8.SetStyle(UIBasicSprite.Type.Sliced);
			bg8.SetWH(380f, 38f);
			
			RgSprite bg9 = RgCreator.CreateSprite(mWinJubaoxiangMes, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 242f, -190.9f, 4, UIWidget.Pivot.Center, 0f);
			bg9.SetStyle(UIBasicSprite.Type.Sliced);
			bg9.SetWH(380f, 38f);
			
			//每小时
			RgLabel u1 =  RgCreator.CreateText(mWinJubaoxiangMes,Lang.inst().Get(2,249), 53.7f, -91.9f, 5, 18, UIWidget.Pivot.Left, 0f, 0xFAECBBFF);
			
			//金币每小时
			RgLabel u2 = RgCreator.CreateText(mWinJubaoxiangMes,"+" + (1.0f + RDVIP.GetVIPInfo(Dt.inst.dCub.v).goldAddSpeed)*240 + Lang.inst().Get(2,246), 419.5f, -124.4f, 5, 18, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
			
			//可累积
			RgLabel u3 = RgCreator.CreateText(mWinJubaoxiangMes,Lang.inst().Get(2,247),53.7f,-157.4f,5,18,UIWidget.Pivot.Left,0f,0xFAECBBFF);
			
			//金币累积数
			RgLabel u4 = RgCreator.CreateText(mWinJubaoxiangMes,"" + RDVIP.GetVIPInfo(Dt.inst.dCub.v).goldMax + Lang.inst().Get(2,248),426.3f,-190.9f,5, 18, UIWidget.Pivot.Right, 0f, 0xFAECBBFF);
		}
		
		
		/// <summary>
		/// Removes the window from UMain and refreshes the background and main screen at once,
		/// without the exit effects or the base.CloseWin call that CloseWin makes.
		/// </summary>
		public void GoWin(GameObject _go)
		{
			UtilG.Log("打开了哥这个板子");
			mRt.RemoveWinJubaoxiangMes();
			mRt.RemoveUBg();
			mRt.UpdateInitial(false);
		}
		
		//--------------------------------事件监听-------------------------------------
		public override void CloseWin(GameObject _go)
		{
			// Starts the illustration's slide back to x=-1000 alongside the window's exit effect.
			UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35);
			// base.CloseWin and the UMain removals sit inside the delegate given to
			// SetWinNewEffect3, so they run when that helper invokes it, not at this point.
			UtilUI.SetWinNewEffect3(mWinJubaoxiangMes,delegate {
				base.CloseWin(_go);
				
				mRt.RemoveWinJubaoxiangMes();
				mRt.RemoveUBg();
				mRt.UpdateInitial(false);
			});
		}
	}
}
