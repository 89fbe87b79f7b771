/*
 * Builds a rules panel inside one container, wiring a close sprite to CloseWin and a start sprite
 * to FightWin. Init must run before either handler, since it stores the UMain reference both
 * handlers use and creates the container they act on. Starting removes this window and several
 * other screens through UMain, then refreshes the world map.
 */
using System;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinGhostRule: UWin
	{
		public UMain mRt;
		public RgContainer mWinMoShenRule;
		public UWinGhostRule ()
		{
		}
		
		#region 基础函数
		
		public override void Init (UMain _uMain)
		{	
			mRt = _uMain;
			AddStatic();
			UtilUI.SetWinNewEffect2(mWinMoShenRule, null);
		}

		void AddStatic ()
		{
			mWinMoShenRule = RgCreator.CreateContainer (this, "mWinGhostRule",0,0,0,-1000);
			UtilUI.CreateCoverLayer(mWinMoShenRule,48);

			mWinMoShenRule.SetPanel(false).depth=7;
			mWinMoShenRule.SetPanel(false).sortingOrder=7;

			RgTexture t2 = RgCreator.CreateTexture(mWinMoShenRule,
				 "externalNGUI/Textures/ghostguide_bg","ghostguide_bg",0,-5,0,UIWidget.Pivot.Center);
			// With a sliced style the border insets keep the edges unstretched when SetWH enlarges
			// the texture to 951 by 554.
			t2.SetStyle(UIBasicSprite.Type.Sliced,new Vector4(53,35,53,125));
			t2.SetWH(951,554);
			// Called only for its side effect; the returned value is not used.
			t2.GetCollider();

			
			RgSprite s = RgCreator.CreateSprite(mWinMoShenRule,"externalNGUI/Atlas/Base/Base",
			                                   "close_btn",415,238,2,UIWidget.Pivot.Center,0);
			UIEventListener s_lis = s.GetEventLis(false,true);
			s_lis.onClick += CloseWin;	 


			RgSprite s1 = RgCreator.CreateSprite(mWinMoShenRule,"externalNGUI/Atlas/Base/Base",
			                                     "bg_3",0,-222,2,UIWidget.Pivot.Center,0);
			s1.SetStyle(UIBasicSprite.Type.Sliced);
			s1.SetWH(454,70);
			UIEventListener s1_lis = s1.GetEventLis(false,true);
			s1_lis.onClick += FightWin;	 


			RgSprite h1 = RgCreator.CreateSprite(mWinMoShenRule,"externalNGUI/Atlas/Text/Text","ghostStart",5,-218,3,
				                                   UIWidget.Pivot.Center,0);

		}
		#endregion

		public void FightWin (GameObject go)
		{

			mRt.RemoveUWinGhostRule();
			mRt.RemoveWinGhost();
			mRt.RemoveWinAd();
			mRt.RemoveInitial();
			mRt.RemoveUBg();


			// Runs only after every removal call above has returned.
			mRt.UpdateWorldMap();

		}

		public override void CloseWin (GameObject _go)
		{
			// Removal and the base close run inside the callback, so they wait until
			// SetWinNewEffect3 invokes it.
			UtilUI.SetWinNewEffect3(mWinMoShenRule,()=>{
				mRt.RemoveUWinGhostRule();
				base.CloseWin(_go);
			});
		}

	}


}
