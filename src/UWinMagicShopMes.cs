/*
 * Builds a modal info window for the magic shop building from code-created widgets: a sliced
 * background, a side panel that slides in, a description, resource icons, a close button and a go
 * button. Init stores the UMain root and calls AddStatic, which replaces any earlier container so
 * repeated calls do not stack copies. GoWin and CloseWin both slide the side panel out and run an
 * exit effect. The follow-up calls to the root are made only in that effect's callback.
 */
using System;
using UnityEngine;
namespace com.rg.VeldeTor{
	public class UWinMagicShopMes:UWin{
		public UMain mRt;
		public RgContainer mWinMagicShopMes;//窗体
		RgContainer mBgCont;
		public UWinMagicShopMes(){
		}
		public override void Init(UMain _uMain) {
			mRt = _uMain;
			AddStatic ();
			// The entry effect runs only when the container and its tf exist.
			if (mWinMagicShopMes != null && mWinMagicShopMes.tf != null)
				UtilUI.SetWinNewEffect2(mWinMagicShopMes,null);
		}

		void AddStatic(){
			UtilUI.CreateColorCoverLayer (this, 1f);
			// Any previous container is destroyed before a fresh one is created under the same
			// field.
			mWinMagicShopMes = UtilG.Destory(mWinMagicShopMes);
			mWinMagicShopMes = RgCreator.CreateContainer(this, "mWinSummon", 0, 0, 0, 0);
			mWinMagicShopMes.SetPanel(false).depth = 3;
			RgSprite bg = RgCreator.CreateSprite(mWinMagicShopMes, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242, -6, 1);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(458, 626);
			// The panel starts off-screen at x -1000 and slides to -323 over 0.35s. The exit calls
			// slide it back to -1000.
			mBgCont = UWinTool.CreatPetPainted(this,-1000,-86,5,8,2);
			UtilUI.ContLeftShowEffect(mBgCont,-323,0.35f,-800,35,null);
			// 关闭按钮
			RgSprite close = RgCreator.CreateSprite(mWinMagicShopMes, "externalNGUI/Atlas/Base/Base", "close_btn", 418, 284, 5);
			UIEventListener closeLis = close.GetEventLis(true, true, null);
			closeLis.onClick += CloseWin;
			//⌒(*＾-゜)v  厂区名字框
			RgSprite nameBg = RgCreator.CreateSprite(mWinMagicShopMes, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248, 290, 2);
			RgSprite nameTitle = RgCreator.CreateSprite(mWinMagicShopMes, "externalNGUI/Atlas/Text/Text", "jujiuwu", 248, 292,4);
			RgCreator.CreateTexture(mWinMagicShopMes,"externalNGUI/Textures/panel_tx_5","panel_tx_5",242,113,2,UIWidget.Pivot.Center);

			UtilIcon.GetResourceIcon(mWinMagicShopMes,-57.5f,233,3,Cf.ItemKindEnum.Gem);//宝石
			UtilIcon.GetResourceIcon(mWinMagicShopMes,-57.5f,273,3,Cf.ItemKindEnum.Gold);//金币
			RgSprite leftBg = RgCreator.CreateSprite(mWinMagicShopMes, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 242, -131, 2);
			leftBg.SetStyle(UIBasicSprite.Type.Sliced);
			leftBg.SetWH(426, 188);
			//描述
			RgLabel ownText =RgCreator.CreateText(mWinMagicShopMes,RDBuild.GetById(Cf.BuildEnum.MagicShop).desc,40,-49,10,18,UIWidget.Pivot.TopLeft,0f,4209818623u);
			ownText.SetMaxWidth(404);
			ownText.SetSpacling(1,5);
			ownText.SetShadow(Color.black, 1f, 1f);
			//前往按钮
			RgSprite goBtn=RgCreator.CreateSprite(mWinMagicShopMes, "externalNGUI/Atlas/Base/Base", "bg_3", 242, -266, 9);
			goBtn.SetStyle(UIBasicSprite.Type.Sliced);
			goBtn.SetWH(430, 66);
			RgCreator.CreateSprite(mWinMagicShopMes, "externalNGUI/Atlas/Text/Text", "qianwangguanggu", 242, -266, 10);
			UIEventListener goBtnLis = goBtn.GetEventLis(false, true, null);
			goBtnLis.onClick += GoWin;

			// This overlay matches the go button's position and size. It stays hidden until
			// onPress shows it while the button is held.
			RgSprite pBg = UtilUI.AddPressEffect(mWinMagicShopMes,"bg_3",242,-266,9);
			pBg.SetStyle(UIBasicSprite.Type.Sliced);
			pBg.SetWH(430,66);
			pBg.active = false;
			goBtnLis.onPress += (GameObject _go, bool _press) => {
				if(_press){
					pBg.active = true;
				}else{
					pBg.active = false;
				}
			};
		}
		//GO
		public void GoWin(GameObject _go){
			// If the level is below the value returned for 6, an alert quoting that level is shown
			// instead.
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(6)){

				UtilG.Log("打开了哥这个板子");
				UtilUI.ContLeftOutEffect(mBgCont,-1000,0.35f,35,null);
				UtilUI.SetWinNewEffect3(mWinMagicShopMes,()=>{
					//移除界面载入下一界面
					mRt.RemoveWinMagicShopMes();
					mRt.UpdateWinMagicShop();
				});

			}else{
				UWinTool.ShowSubmitAlert(this, Lang.inst().Get(2,317,RDBuild.GetFunctionUnlockLv(6)));
			}
		}
		public override void CloseWin (GameObject _go)
		{
			UtilUI.ContLeftOutEffect(mBgCont,-1000,0.35f,35,null);
			UtilUI.SetWinNewEffect3(mWinMagicShopMes,()=>{
				// The base close runs first, then this window and the background are removed and
				// the initial view is refreshed.
				base.CloseWin(_go);
				mRt.RemoveWinMagicShopMes();
				mRt.RemoveUBg();
				mRt.UpdateInitial(false);
			});
		}
	}
}
