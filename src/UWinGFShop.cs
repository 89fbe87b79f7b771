/*
 * Builds and runs a guild-shop window. Init loads guild shop helper data, stores the UMain root,
 * draws the fixed frame and then the goods list. AddGuildShop joins the ts and gs entries of
 * Dt.inst.dGuildShop into mShopList and lays out one card per entry in a horizontally scrolling
 * mask, picking the icon by iid range. ClickShopItem reads a card's index back from its listener
 * and indexes mShopList, so the list must match the cards on screen. Buying an item sends an HTTP
 * action with the entry id, and closing asks UMain to remove the window.
 */
namespace com.rg.VeldeTor
{
	using System;
	using System.Collections.Generic;

	using UnityEngine;

	using Random = UnityEngine.Random;
	
	public class UWinGFShop : UWin
	{
		#region 成员
		public UMain mRt;
		public RgContainer mWinCont;
		
		private RgContainer mInfoCont;
		private RgContainer mMask;

		private static MDele.MCallback apc;
		#endregion
		/// <summary>
		/// Holds the ts entries and then the gs entries. A position here equals the card's position
		/// and the click parameter.
		/// </summary>
		private List<RDGuildShop.Ts> mShopList = new List<RDGuildShop.Ts>();
		#region Lf

		public UWinGFShop ()
		{
		}
		
		/// <summary>
		/// AddStatic must run before AddGuildShop, because mInfoCont is created inside mWinCont.
		/// </summary>
		public override void Init (UMain _uMain)
		{
			RDGFHelp.InitAll();
			mRt = _uMain;
			this.AddStatic();
			this.AddGuildShop();
		}
		
		
		
		/// <summary>
		/// 公会商店
		/// </summary>
		private void AddStatic ()
		{
			mWinCont = RgCreator.CreateContainer (this, "mWinCont", 0f, 0f, 0);
			mWinCont.SetPanel (false).depth = 3;
			mWinCont.SetPanel (false).sortingOrder = 3;

			RgSprite tMask = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			tMask.GetCollider ();
			tMask.SetStyle (UIBasicSprite.Type.Sliced);
			tMask.SetColor (1u);
			// The white sprite is sized 50 units past the app screen in both dimensions, so it
			// covers the whole screen behind the window.
			tMask.SetWH (Cf.screenToAppWidth + 50f, Cf.screenToAppHeight + 50f);
			
			RgSprite tBg = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 16f, 2, UIWidget.Pivot.Center, 0f);
			tBg.SetStyle (UIBasicSprite.Type.Sliced);
			tBg.SetWH (800f, 504f);
			
			
			UtilUI.WinScaleEffect (mWinCont, tBg);
			
			RgSprite tName = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 254f, 3, UIWidget.Pivot.Center, 0f);
			tName.SetStyle (UIBasicSprite.Type.Sliced);
			tName.SetWH (386f, 48f);
			
			RgSprite tNameText = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Text/Text", "gonghuishangdian2", 0f, 256f, 4, UIWidget.Pivot.Center, 0  );
			
			RgSprite tBtnClose = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 338f, 246f, 2, UIWidget.Pivot.Center, 0f);
			UIEventListener tLisClose = tBtnClose.GetEventLis (false, true);
			tLisClose.onClick += CloseWin;
			
			
			
		}
		
		
		/// <summary>
		/// 公会商店
		/// </summary>
		public void AddGuildShop ()
		{
			// Destroys the earlier goods container before building a new one, so repeated calls
			// replace the cards instead of stacking them.
			mInfoCont = UtilG.Destory (mInfoCont);
			mInfoCont = RgCreator.CreateContainer (mWinCont, "mInfoCont", 0f, 0f, 5, 0f);
			RgSprite tTileBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "status_bg", 257f, 170f, 2, UIWidget.Pivot.Center);
			RgSprite tIcon = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 200f, 174f, 3, UIWidget.Pivot.Center);
			tIcon.SetScale (0.6f);
			RgLabel tOwnGold = RgCreator.CreateText (mInfoCont, "" + Dt.inst.dGuildShop.f + "",314f, 170f, 20, 25, UIWidget.Pivot.Right, 0, 4209818623u);  
			
			
			RgSprite tBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",0,-3,1, UIWidget.Pivot.Center);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(720f,418f);
			RgContainer mask = UtilUI.CreateMask (mInfoCont, new Vector3 (0f, -30, 0), new Vector4 (0, 0, 690, 360));
			// Cleared before refilling, so calling this again does not duplicate entries or shift
			// card indexes.
			this.mShopList.Clear();

			for(int i=0;i<Dt.inst.dGuildShop.ts.Count ;++i) 
			{
				mShopList.Add( Dt.inst.dGuildShop.ts[i]);
			}
			for(int i=0;i<Dt.inst.dGuildShop.gs.Count ;++i) 
			{
				mShopList.Add( Dt.inst.dGuildShop.gs[i]);
			}
			for(int i=0;i<mShopList.Count ;++i) 
			{
				// Cards sit 246 units apart starting at -224: i=0 gives -224, i=1 gives 22, i=2
				// gives 268.
				RgContainer tItemCont = RgCreator.CreateContainer (mask, "tItemCont",  -224 + i* 246, 0, 5, 0);
				RgTexture tItemBg = RgCreator.CreateTexture (tItemCont, "externalNGUI/Textures/panel_12", "tItemBg", 0f, 0f, 1, UIWidget.Pivot.Center);
				
				// Dragging on a card scrolls the mask's parent horizontally.
				tItemBg.SetDragScroll (mask.parent.tf, UIScrollView.Movement.Horizontal);
				Debug.Log("mShopList[i].maxlvl================" + mShopList[i].maxlvl);
				// An entry with leftcnt 0 and maxlvl 0 counts as locked. It gets a lock sprite and
				// no click listener, so it cannot be opened.
				if(mShopList[i].leftcnt == 0 && mShopList[i].maxlvl == 0) {
					RgSprite tlock = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "lock_10", 0, 0 ,15, UIWidget.Pivot.Center);
				}else {
					UIEventListener tItemLis = tItemBg.GetEventLis (false, true);
					// The card index stored here is what ClickShopItem uses to find the entry.
					tItemLis.parameter = i;
					//打开信息
					tItemLis.onClick += ClickShopItem;
				}
								
				RgLabel tname = RgCreator.CreateText (tItemCont, "", 0f, 136f, 20, 22,UIWidget.Pivot.Center, 0, 4209818623u);	
				
				RgSprite tGoldIcon = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", -30f, -120f, 6, UIWidget.Pivot.Center);
				tGoldIcon.SetScale (0.5f);
				RgLabel tGoldNum = RgCreator.CreateText (tItemCont, ""+mShopList[i].price+"", 4f, -120f, 20, 22,UIWidget.Pivot.Left, 0, 4209818623u);

				RgLabel tLv = RgCreator.CreateText (tItemCont, Lang.inst ().Get (2, 1014, mShopList[i].cdday, mShopList[i].buymax), 0f, 80, 20, 16,UIWidget.Pivot.Center, 0, 4209818623u);	
				tLv.SetColor(4288938239u); 
				RgLabel tNum = RgCreator.CreateText (tItemCont, mShopList[i].leftcnt +"/"+ mShopList[i].buymax, 0f, -30f, 20, 22,UIWidget.Pivot.Center, 0, 4209818623u);
				tNum.SetColor(4284743935u);

				// Locked cards hide the remaining/maximum count.
				if(mShopList[i].leftcnt == 0 && mShopList[i].maxlvl == 0) {
					tNum.active = false;
				}
				RgLabel tTimer = RgCreator.CreateText (tItemCont, "NGUI/Font/num","", 0f, -58f, 20, 22,UIWidget.Pivot.Center, 0, 4209818623u);
				tTimer.SetColor(4288938239u); 
				// When none are left, a countdown to btime runs in the timer label. On completion
				// it only logs.
				if(mShopList[i].leftcnt == 0 ) {
					UtilUI.CountDown(tItemCont,mShopList[i].btime,tTimer,delegate{
						UtilG.Log("倒计时结束，可以刷新了！");
					});
				}
				//物品
				if(mShopList[i].iid >= 10000 && mShopList[i].iid <= 89999){
					RDItem tItem = new RDItem ();
					tItem = RDItem.GetById( mShopList[i].iid);
					tItem.count = mShopList[i].num;
					RgContainer tItemIcon = UtilIcon.GetItemIcon (tItemCont, tItem);
					tname.Text = tItem.name;
					
					// Items from iid 60000 up have their icon drawn at half scale.
					if(mShopList[i].iid >= 60000) {
						tItemIcon.SetScale(0.5f);
					}
					//名望
					if(tItem.kind == Cf.ItemKindEnum.GuildWarPower){
						tLv.Text = Lang.inst ().Get (2, 830) + "：" + mShopList[i].nowlvl;
						tNum.active = false;
						tTimer.active = false;
					}
					
				}
				//符文
				else if(mShopList[i].iid >= 90000 && mShopList[i].iid <= 99999){
					
					RDRune tRune = new RDRune ();
					// The last two digits give the rune index, and the two before them give the
					// set. For example, 91203 gives index 3 and set 12. Quality comes from num.
					tRune.runeIdx = (RDRune.RuneIdx)(mShopList[i].iid % 100);
					tRune.runeSet = (RDRune.RuneSet)(mShopList[i].iid / 100 % 100);
					tRune.quality = (RDRune.RuneQuality)mShopList[i].num;
					UtilIcon.GetRuneItem2(tItemCont,tRune,0f,0f,(byte)10,null,null,true);
					tname.Text  = RDRune.GetById(mShopList[i].iid).name;
				}
				//英雄
				else if(mShopList[i].iid >= 100000 && mShopList[i].iid <= 999999){
					
					RDUnit tUnit = RDUnit.GetBaseByKindId(mShopList[i].iid);
						
					UtilIcon.GetUnitIconImage(tUnit,tItemCont);
					tname.Text = RDUnit.GetBaseByKindId(mShopList[i].iid).name;

				}
				
			}
			
		}
		
		/// <summary>
		/// 公会商店
		/// </summary>
		/// <param name="_go">_go.</param>
		private void ClickShopItem ( GameObject _go )
		{
			// This is the index assigned as the listener parameter in AddGuildShop.
			int tIdx = (int)RgView.GetListener (_go).parameter;
			Debug.Log("点击了第=============" + tIdx + "个商品");
			//物品
			if(mShopList[tIdx].iid >= 10000 && mShopList[tIdx].iid <= 89999){
				RDItem tItem = new RDItem ();
				tItem = RDItem.GetById (mShopList[tIdx].iid);

				UWinTool.ShowItem(mInfoCont, delegate {
					// The price is checked against the guild currency f. If it is short, alert
					// 1133 appears. Otherwise an m13 action is sent with the entry id. f is not
					// changed here.
					if(mShopList[tIdx].price > Dt.inst.dGuildShop.f){
						UWinTool.ShowSubmitAlert(mInfoCont,Lang.inst().Get(2,1133),11);
					}else{
						Debug.Log("购买了这个商品");
						RgNetwork.SendHttp (mRt, "action", "&key=m13&a=" + mShopList[tIdx].id ,15);
					}
				},null,2,1,0f, 0f, 10, tItem);
				
			}
			//符文
			else if(mShopList[tIdx].iid >= 90000 && mShopList[tIdx].iid <= 99999){
				
				// The rune and hero branches only look up data. They open no dialog and send no
				// request.
				RDRune tRune = new RDRune ();
				tRune = RDRune.GetById (mShopList[tIdx].iid);
			}
			//英雄
			else if(mShopList[tIdx].iid >= 100000 && mShopList[tIdx].iid <= 999999){
				
				RDUnit tUnit = RDUnit.GetBaseByKindId(mShopList[tIdx].iid);
			}
		}
		
		public override void CloseWin ( GameObject _go )
		{
			// Window removal is left to UMain.
			mRt.RemoveWinGFShop ();
		}
		#endregion
	}
}
