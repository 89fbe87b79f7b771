/*
 * Shows the level-up celebration for a given level. It draws a dimming cover, an animation, a
 * rotating light, the level number and two rewards read from the level table. Init stores the
 * UMain used on close. UpdateCont builds the window and keeps the callback. Tapping the cover
 * closes the window: it is removed through UMain, the base close runs, the callback is invoked,
 * and a request is sent to the server when the player's level is 10, 20 or 30.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinLvUp:UWin
	{	
		public UMain mRt;
		public RgContainer mWinLvUp = null;
		private RgContainer mLvTextInfo;

		
		private MDele.MCallback mCallback;
		private int mLv;
		public UWinLvUp ()
		{
		}
		
		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			base.Init(_uMain);
		}
		
		public void UpdateCont(int lv , MDele.MCallback _callback)
		{
			mCallback = _callback;
			mLv = lv;
			
			// During the first guide step, reaching level 2 removes the guide overlay before the
			// window is built.
			if(Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_one&&mLv ==2 )
			{
				GuideManager.RemoveGuideCont();
			}
			mWinLvUp = RgCreator.CreateContainer(this, "mWinLvUp", 0, 0, 0, 0);
			mWinLvUp.SetPanel(false).depth = 20;
			//半透层
			RgSprite tCover = UtilUI.CreateCoverLayer(mWinLvUp, 0x00000070);
			// The collider lets the cover receive the tap that closes the window, which is the
			// only close path set up here.
			tCover.GetCollider();//添加碰撞
			
			//升级动画
			RgAnimation anim = RgCreator.CreateAnimation(mWinLvUp, "externalNGUI/Atlas/Anim/LvUp/LvUp", 0, 0, 1, UIWidget.Pivot.Center);
			anim.SetWHScale(1.5f);
			
			//光芒
			RgTexture light = RgCreator.CreateTexture(mWinLvUp, "externalNGUI/Textures/light_flash", "light_flash", 0, 20, 0, UIWidget.Pivot.Center);
			// Turns a full 360 degrees over 10, looping.
			light.SetTweenRot(0f,0,360.0f,10,UITweener.Style.Loop ,false);
			
			//LevelText
			mLvTextInfo = UtilG.Destory(mLvTextInfo);
			mLvTextInfo = RgCreator.CreateContainer(mWinLvUp,"mLvTextInfo", 0 , 20 , 0 , 0);
			mLvTextInfo.SetPanel(false).depth = 6;
			mLvTextInfo.SetPanel(false).sortingOrder = 21;
			RgCreator.CreateSprite(mLvTextInfo,"externalNGUI/Atlas/Text/Text","levelup",0,85,1);
			
			RgLabel lvlab = RgCreator.CreateText(mLvTextInfo, "" + lv, 0, -4, 1, 60,UIWidget.Pivot.Center, 0, 0xFAECBBFF);
			lvlab.SetColor(Color.yellow);
			lvlab.SetOutline(0x00000099, 3, 3);
			
			
			//奖励组
			RgSprite goodsIcon = RgCreator.CreateSprite(mLvTextInfo, "externalNGUI/Atlas/Base/Base",  "gem_icon", 52.2f, -88, 2, UIWidget.Pivot.Center, 0);
			goodsIcon.SetScale(0.6f);
			// Both reward figures come from the RDLvUp entry for lv: goldAdd beside the gem icon,
			// and powerAdd beside the small icon for 2003.
			RgLabel goodsLab = RgCreator.CreateText(mLvTextInfo, "+ " + RDLvUp.GetById(lv).goldAdd, 78.8f, -88, 2, 20,  UIWidget.Pivot.Left, 0, 0xFAECBBFF);
			goodsLab.SetColor(0xFBE3A9FF);
			goodsLab.SetOutline(0x0000008D, 1, 1);

			RgSprite personalityLabIcon = RgCreator.CreateSprite(mLvTextInfo, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(2003), -105.3f, -88, 2, UIWidget.Pivot.Center, 0);
			personalityLabIcon.SetScale(0.6f);
			RgSprite max = RgCreator.CreateSprite(mLvTextInfo,"externalNGUI/Atlas/Base/Base","max",-55,-88,21);
			RgLabel personalityLab = RgCreator.CreateText(mLvTextInfo, "+ " + RDLvUp.GetById(lv).powerAdd, -26.4f, -88, 2, 20,  UIWidget.Pivot.Left, 0, 0xFAECBBFF);
			personalityLab.SetColor(0xFBE3A9FF);
			personalityLab.SetOutline(0x0000008D, 1, 1);
			
			//规则tips
			RgSprite bg = RgCreator.CreateSprite(mLvTextInfo, "externalNGUI/Atlas/Base/Base",  "bg_20", 0, -90, 1, UIWidget.Pivot.Center, 0f);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(420f,48f);
			
			UIEventListener tLis = tCover.GetEventLis(false, false);
			tLis.onClick += CloseWin;
			
			Sound.instance.Play ("externalSound/Effect/music_lv_up");

		}
		
		
		
		//--------------------------------事件监听-------------------------------------	
		public override void CloseWin(GameObject _go)
		{
			
			mRt.RemoveWinLvUp();
			base.CloseWin(_go);
			
			// The callback runs only after the window has been removed, and a null callback is
			// skipped.
			if(mCallback != null)
			{
				mCallback();
			}
			
			//评论3个等级
			// the window's parent is UMain (its own tf is gone once removed)
			UtilG.Log("this.tf.parent.GetType().Name==================" + mRt.tf.GetType().Name);
			if(UI.instance.uMain != null){

				// Checks the player's stored level Dt.inst.dCub.l, not the lv passed to
				// UpdateCont. The check runs only while UI.instance.uMain exists.
				if(Dt.inst.dCub.l==10 || Dt.inst.dCub.l==20 || Dt.inst.dCub.l==30)
				{
					RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=v2", 5);
				}
			}
		}
	}
}
