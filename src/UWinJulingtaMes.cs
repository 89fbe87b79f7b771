/*
 * Builds an information panel for the Strength building, with the same cover, frame, title, icons
 * and sliding illustration as a simple info window. Its bottom row holds two buttons that leave
 * for other windows. Init stores the UMain used by every exit path and then plays the opening
 * effect. All three exits start the same slide-out and window effect, then, inside a delegate,
 * remove this panel from UMain and refresh the main screen. The two button exits also ask UMain to
 * update their target window.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinJulingtaMes:UWin
	{	
		public UMain mRt;
		public RgContainer mWinJulingtaMes = null;

		private RgContainer mBgCont;
		
		public UWinJulingtaMes ()
		{
		}
		
		public override void Init(UMain _uMain)
		{
			mRt = _uMain;
			AddStatic();
			if(mWinJulingtaMes != null && mWinJulingtaMes.tf != null)
			{
				UtilUI.SetWinNewEffect2(mWinJulingtaMes,null);
			}
		}
		
		private void AddStatic()
		{
			UtilUI.CreateColorCoverLayer(this, 1.0f);
			// Destroys any container from an earlier build so a rebuild replaces the window.
			mWinJulingtaMes = UtilG.Destory(mWinJulingtaMes);
			mWinJulingtaMes = RgCreator.CreateContainer(this, "mWinSummon", 0, 0, 0, 0);
			mWinJulingtaMes.SetPanel(false).depth = 3;
			
			RgSprite bg1 = RgCreator.CreateSprite(mWinJulingtaMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 1);
			bg1.SetStyle(UIBasicSprite.Type.Sliced);
			bg1.SetWH(458f, 626f);
			
			//插画
			mBgCont = UtilIcon.CreatePanelBgShuangzi(this ,-1000 , -86.9f , 2);
			UtilUI.ContLeftShowEffect(mBgCont,-323,0.35f,-800,35);
			
			//窗口关闭
			RgSprite closeBtn = RgCreator.CreateSprite(mWinJulingtaMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418f, 284f, 5, UIWidget.Pivot.Center, 0f);
			UIEventListener closeBtnLis = closeBtn.GetEventLis(true, true);
			closeBtnLis.onClick += this.CloseWin;
			
			//title
			RgCreator.CreateSprite(mWinJulingtaMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248f, 290f, 2);
			RgCreator.CreateSprite(mWinJulingtaMes,"externalNGUI/Atlas/Text/Text","julingshi",248f,292f,4);
			
			//分割线
			RgCreator.CreateTexture(mWinJulingtaMes, "externalNGUI/Textures/panel_tx_3", "panel_tx_3", 242f, 113f, 2, UIWidget.Pivot.Center);
			
			//icon
			UtilIcon.GetResourceIcon(mWinJulingtaMes,-57.5f,233f,3,Cf.ItemKindEnum.Gem);
			UtilIcon.GetResourceIcon(mWinJulingtaMes,-57.5f,273f,3,Cf.ItemKindEnum.Gold);
			
			//二级
			RgSprite bg = RgCreator.CreateSprite(mWinJulingtaMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242f, 131f, 2, UIWidget.Pivot.Center, 0f);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(426f, 188f);
			
			RgLabel info2 = RgCreator.CreateText(mWinJulingtaMes, RDBuild.GetById(Cf.BuildEnum.Strength).desc, 40f, -42f, 10, 18, UIWidget.Pivot.TopLeft, 0f, 0xFAECBBFF);
			info2.SetMaxWidth(404);
			info2.SetSpacling(1,5);
			info2.SetShadow(Color.black, 1, 1);
			
			//三级
			RgSprite bg3 = RgCreator.CreateSprite(mWinJulingtaMes, "externalNGUI/Atlas/Base/Base", "bg_3", 132f, -266f, 9, UIWidget.Pivot.Center, 0f);
			bg3.SetStyle(UIBasicSprite.Type.Sliced);
			bg3.SetWH(200f, 66f);
			
			RgCreator.CreateSprite(mWinJulingtaMes,"externalNGUI/Atlas/Text/Text","shishenqianghua",132f,-266f,10);

			UIEventListener bg3lis = bg3.GetEventLis(false, true);
			bg3lis.onClick += this.GoWin;
			
			RgSprite bg4 = RgCreator.CreateSprite(mWinJulingtaMes, "externalNGUI/Atlas/Base/Base", "bg_3", 352f, -266f, 9, UIWidget.Pivot.Center, 0f);
			bg4.SetStyle(UIBasicSprite.Type.Sliced);
			bg4.SetWH(200f, 66f);

			RgCreator.CreateSprite(mWinJulingtaMes,"externalNGUI/Atlas/Text/Text","shishenjinhua",352f,-266f,10);

			UIEventListener bg4lis = bg4.GetEventLis(false, true);
			bg4lis.onClick += this.GoWin2;
		}
		
		
		/// <summary>
		/// Leaves for the strengthening window. After the exit effects, the delegate removes this
		/// panel, updates the strength window, removes the background and refreshes the main
		/// screen. Unlike CloseWin, it never calls base.CloseWin.
		/// </summary>
		public void GoWin(GameObject _go)
		{
			UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35);
			UtilUI.SetWinNewEffect3(mWinJulingtaMes,delegate {
				mRt.RemoveWinJulingtaMes();
				mRt.UpdateWinStrength();
				mRt.RemoveUBg();
				mRt.UpdateInitial(false);
			});
			UtilG.Log("打开了哥这个板子");
		}
		
		/// <summary>
		/// Same exit as GoWin, but it updates the pet evolution window, and it calls UpdateUBg
		/// where the other exits call RemoveUBg.
		/// </summary>
		public void GoWin2(GameObject _go)
		{
			UtilG.Log("打开了哥这个板子");
			UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35);
			UtilUI.SetWinNewEffect3(mWinJulingtaMes,delegate {
				mRt.RemoveWinJulingtaMes();
				mRt.UpdateWinPetEvolution();
				mRt.UpdateUBg();
				mRt.UpdateInitial(false);

			});

		}
		
		//--------------------------------事件监听-------------------------------------
		public override void CloseWin(GameObject _go)
		{
			// Starts the illustration's slide back to x=-1000; the removal steps wait in the
			// delegate handed to SetWinNewEffect3.
			UtilUI.ContLeftOutEffect(mBgCont, -1000f, 0.35f, 35);
			UtilUI.SetWinNewEffect3(mWinJulingtaMes,delegate {

				base.CloseWin(_go);
				
				mRt.RemoveWinJulingtaMes();
				mRt.RemoveUBg();
				mRt.UpdateInitial(false);
			});
		}
	}
}
