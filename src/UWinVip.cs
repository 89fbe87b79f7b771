/*
 * Builds and runs the VIP window: a paged view of VIP levels that shows, for the chosen level, its
 * perks and its gift pack with a buy button, under a header with the player's VIP progress. Init
 * reads the player's VIP level into mVipLv. It then builds the fixed frame (AddStatic), the
 * progress header (UpdateVipCont) and the per-level page (UpadateVipContents), in that order,
 * because each later part is parented to mWinCont. Paging by arrow click or by swiping the
 * background changes mVipLv and rebuilds only the page section. The header stays tied to the
 * player's real level.
 */
using UnityEngine;
namespace com.rg.VeldeTor
{
	/**
	 * VIP界面
	 */
	public class UWinVip : UWin {
		/// <summary>
		/// Main UI owner, used to remove this window, open the activity window and restore the main
		/// screen on close.
		/// </summary>
		public UMain mRt;
		//--------------------------------------------------------------
		//---------------------------------{    mWinCont
		public RgContainer mWinCont;
		/// <summary>
		/// Resource icon label at the top of the window, created on the first UpdateGemLabel call
		/// and only updated by text after that.
		/// </summary>
		private RgLabel mGemLabel;//宝石
		//------------------------------------{  mVipCont
		private RgContainer mVipCont;
		//------------------------------------{  mVipDescCont
		private RgContainer mVipDescCont;
		//------------------------------------{  mVipPackageCont
		private RgContainer mVipPackageCont;
		//------------------------------------{  mVipNextPageBtn
		private RgContainer mVipNextPageBtn;
		/// <summary>
		/// Set by the first drag event of a touch so later drag events of the same touch cannot
		/// change the chosen direction; cleared on release.
		/// </summary>
		private bool isTouch;						//  是否触摸滑动
		/// <summary>
		/// A leftward swipe (negative x delta) that turns to the next level when the touch is
		/// released.
		/// </summary>
		private bool isRight;						//  是否向右滑动
		/// <summary>
		/// A rightward swipe (positive x delta) that turns to the previous level when the touch is
		/// released.
		/// </summary>
		private bool isLeft;							//  是否向左滑动
		/// <summary>
		/// Level whose page is shown, not the player's own level; kept between 1 and vipmax by the
		/// hidden arrows and the checks in OnPress.
		/// </summary>
		private int mVipLv=1;//vip等级
		//---------------------------------}
		//--------------------------------------------------------------
		public UWinVip () {

		}

		/// <summary>
		/// Each UI part below is created inside mWinCont, so AddStatic must run first.
		/// </summary>
		public override void Init (UMain _uMain) {
			base.Init (_uMain);
			mRt = _uMain;
			// A player without VIP (0) still starts on the level-1 page, because pages exist only
			// for levels 1 and up and vflag is indexed by mVipLv-1.
			if (Dt.inst.dPayradio.vip == 0) {
				mVipLv = 1;
			} else {
				mVipLv = Dt.inst.dPayradio.vip;
			}
			
			//添加静态内容
			AddStatic ();
			UpdateVipCont ();
			//刷新活动内容
			UpadateVipContents ();
		}
		//添加静态内容
		private void AddStatic () {
			// Destroys any earlier frame before rebuilding, so a repeated call does not stack a
			// second window.
			mWinCont = UtilG.Destory (mWinCont);
			mWinCont = RgCreator.CreateContainer (this, "mWinCont", 0f, 0f, 0, 0f);
			UtilUI.CreateCoverLayerBg (mWinCont, 1.00f);
			//刷新宝石
			UpdateGemLabel ();
			//添加界面
			RgTexture mWin = RgCreator.CreateTexture (mWinCont, "internalNGUI/Textures/panel_0", "panel_0", 0f, -34f, 1, UIWidget.Pivot.Center);
			mWin.SetStyle (UIBasicSprite.Type.Sliced, new Vector4 (53f, 35f, 53f, 125f));
			mWin.SetWH (905f, 564f);
			mWin.GetCollider ();
			UtilUI.WinScaleEffect (mWinCont, mWin);
			//添加人物
			RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/lihui_1", "lihui_1", 396f, -191f, 3, UIWidget.Pivot.Center);

			RgSprite mBgSprite = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, -89f, 2, UIWidget.Pivot.Center, 0);
			mBgSprite.SetStyle (UIBasicSprite.Type.Sliced);
			mBgSprite.SetWH (860f, 410f);
			// The large background panel also serves as the swipe surface. Drags pick a direction
			// and the press release applies it.
			UIEventListener mUIE = mBgSprite.GetEventLis (false, false, null);
			mUIE.onDrag += OnDragBg;
			// Assigned with = rather than +=, so this replaces any press handler already on the
			// listener.
			mUIE.onPress = OnPress;


			RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "award_title_bg", 0f, 251f, 2, UIWidget.Pivot.Center, 0);

			RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/activity_vip", "activity_vip", 0f, 268f, 3, UIWidget.Pivot.Center);

			RgSprite tCloseBtnSprite = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 400f, 280f, 10, UIWidget.Pivot.Center, 0);
			UIEventListener tUie = tCloseBtnSprite.GetEventLis (false, true, null);
			tUie.onClick += CloseWin;
			
		}
		//vip--------------------------------------------------
		#region
		public void UpdateVipCont () {
			// The header is rebuilt from scratch each call: the old container is destroyed and a
			// new one is made.
			if (mVipCont != null) {
				mVipCont = UtilG.Destory <RgContainer> (mVipCont);
			}
			//容器
			mVipCont = RgCreator.CreateContainer (mWinCont, "mVipCont", 0f, 0f, 5, 0f);
			//vip当前等级
			RgSprite tVip=RgCreator.CreateSprite (mVipCont, "externalNGUI/Atlas/Text/Text", "vip_" + Dt.inst.dPayradio.vip,-385f, 196f, 3, UIWidget.Pivot.Center, 0);
			string tTextStr = string.Empty;
			int mCount=0;
			Vector2 mPos = Vector2.zero;
			// Locked state is only when the player has no VIP and dCub.l is below 20. A player
			// with no VIP but l of 20 or more falls through to the upgrade branch below.
			if(Dt.inst.dPayradio.vip<1 && Dt.inst.dCub.l<20){//未开启vip功能
				tTextStr = Lang.inst().Get (2, 614, new object[]{RDVIP.GetVIPInfo (1).openGold});//消费一次就解锁vip
				mCount = RDVIP.GetVIPInfo (1).openGold.ToString().Length;
				// The gem icon sits after the amount in the text and moves 8 units right for each
				// extra digit. For example, a 4-digit openGold gives x = -235 + 3*8 = -211.
				mPos = new Vector2(-235+(mCount-1)*8,196f);
			}else{
				// At max level tTextStr stays empty, and only mCount is set, for positioning a gem
				// icon that is hidden below.
				if(Dt.inst.dPayradio.vip>=Dt.inst.dPayradio.vipmax){//vip等级达到满
					mCount = RDVIP.GetVIPInfo(Dt.inst.dPayradio.vipmax).openGold.ToString().Length;
				}else{
					// Shows the remaining amount to the next level. For example, next level
					// openGold 1000 and gold 350 shows 650.
					tTextStr = Lang.inst().Get(2, 613,new object[]{RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip+1).openGold - Dt.inst.dPayradio.gold});//充值n钻石升级vip
					mCount = (RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip+1).openGold - Dt.inst.dPayradio.gold).ToString().Length;
				}
				// For 650 (3 digits), mCount is 3, so the gem icon goes to x = -164.2 + 2*8 =
				// -148.2.
				mPos = new Vector2(-164.2f+(mCount-1)*8,196f);
			}
			
			
			//--钻石
			//------------
			RgSprite mGemSprite = RgCreator.CreateSprite (mVipCont, "externalNGUI/Atlas/Base/Base", "gem_icon",mPos.x, mPos.y, 5, UIWidget.Pivot.Center, 0);
			mGemSprite.SetScale(0.5f);

			// The text and the next-level badge are only added below max level. At max the gem
			// icon is hidden, so the header shows just the current level badge.
			if(Dt.inst.dPayradio.vip<Dt.inst.dPayradio.vipmax){//vip等级未满
				RgLabel tGemLabel = RgCreator.CreateText(mVipCont,tTextStr, -150f, 196f, 20, 22, UIWidget.Pivot.Center, 0,0xFAECBBFF);//name
				tGemLabel.SetMaxWidthAndHeight(400,24);
				tGemLabel.SetColor (0xFFFFFFFF);
				
				RgCreator.CreateSprite (mVipCont, "externalNGUI/Atlas/Text/Text", "vip_" + (Dt.inst.dPayradio.vip+1),93f, 196f, 3, UIWidget.Pivot.Center, 0);
				
			}else{
				mGemSprite.active=false;
			}
			
			
			//--
			RgContainer tContBar = RgCreator.CreateContainer (mVipCont, "tContBar", 0f, 0f, 5, 0f);
			RgSprite tBar = RgCreator.CreateSprite (tContBar, "externalNGUI/Atlas/Base/Base", "panel_box_3",-150f, 156f, 0, UIWidget.Pivot.Center, 0);
			tBar.SetStyle (UIBasicSprite.Type.Sliced);
			tBar.SetWH(516f,50f);
			//左右标志
			RgCreator.CreateSprite (tContBar, "externalNGUI/Atlas/Base/Base", "flag_130",-404f, 156f, 3, UIWidget.Pivot.Center, 0);
			RgSprite tBarFlag=	RgCreator.CreateSprite (tContBar, "externalNGUI/Atlas/Base/Base", "flag_130",108f, 156f, 3, UIWidget.Pivot.Center, 0);
			// The right-hand flag is the same sprite turned 180 degrees around Y, so it mirrors
			// the left one.
			tBarFlag.tf.localEulerAngles=new Vector3(0f,180f,0f);
			RgSprite mBar = RgCreator.CreateSprite (tContBar, "externalNGUI/Atlas/Base/Base", "flag_94",-388f, 156f, 3, UIWidget.Pivot.Left, 0);
			mBar.SetStyle (UIBasicSprite.Type.Sliced);
			mBar.SetWH(480f,25f);
			
			RgSprite mBar1 = RgCreator.CreateSprite (tContBar, "externalNGUI/Atlas/Base/Base", "flag_92",-388f, 156f, 7, UIWidget.Pivot.Left, 0);
			mBar1.SetStyle (UIBasicSprite.Type.Sliced);
			mBar1.SetWH(480f,25f);
			RgLabel mBarLabel = RgCreator.CreateText(mVipCont,"NGUI/Font/num","0/0", -150f, 156f, 20, 20, UIWidget.Pivot.Center, 0,0xFAECBBFF);//name
			mBarLabel.SetColor (0xFFFFFFFF);
			mBarLabel.SetOutline (0x000000FF,1,1);
			
			RgLabel mVipLabel = RgCreator.CreateText(mVipCont,Lang.inst().Get(2, 650), -150f, 125f, 20, 16, UIWidget.Pivot.Center, 0,0xFAECBBFF);//name
			
			// Fill of the progress bar. Its width is set below from the ratio; its height is fixed
			// at 27.
			RgSprite tBarMask = RgCreator.CreateSprite (tContBar, "externalNGUI/Atlas/Base/Base", "flag_129",-391f, 156f, 4, UIWidget.Pivot.Left, 0);
			tBarMask.SetStyle (UIBasicSprite.Type.Sliced);
			
			
			float ratio = 0;
			// At max level the bar is full and the label shows openGold over itself.
			if(Dt.inst.dPayradio.vip>=Dt.inst.dPayradio.vipmax){//vip等级达到满
				ratio=1;
				mBarLabel.Text = RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip).openGold +"/"+ RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip).openGold;
			}else{
				mBarLabel.Text = Dt.inst.dPayradio.gold +"/"+ RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip+1).openGold;
				// Progress is the player's gold over the next level's openGold. For example,
				// 350/1000 gives 0.35, and the fill width is 0.35*485 = 169.75.
				ratio = UtilG.Float(Dt.inst.dPayradio.gold,2) / UtilG.Float(RDVIP.GetVIPInfo(Dt.inst.dPayradio.vip+1).openGold,2);
			}
			float width = ratio * 485f;
			tBarMask.SetWH(width, 27f);
			
			//首冲大礼按钮
			RgSprite tFisrt = RgCreator.CreateSprite (mVipCont, "externalNGUI/Atlas/Base/Base", "home_btn_firstpay",195f, 163f, 7, UIWidget.Pivot.Center, 0);
			UIEventListener tHandle = tFisrt.GetEventLis(false,true,null);
			// Jumps to the first-charge activity. It calls base.CloseWin, not this class's
			// override, so the main-screen restore and camera move in the override are skipped.
			tHandle.onClick += delegate(GameObject _go) {
				//关闭界面
				base.CloseWin(_go);
				//移除vip界面
				mRt.RemoveWinVip();
				//jump to 首冲大礼
				UWinActivity.ActKind = UWinActivity.Kind.AwardFirstCharge;
				// ActKind must be set before UpdateWinActivity so the activity window opens on the
				// first-charge tab.
				mRt.UpdateWinActivity();
			};
			//充值按钮
			RgSprite tCharge = RgCreator.CreateSprite (mVipCont, "externalNGUI/Atlas/Base/Base", "bg_3",340f, 160f, 7, UIWidget.Pivot.Center, 0);
			RgCreator.CreateSprite (mVipCont, "externalNGUI/Atlas/Text/Text", "chongzhi_2",340f, 160f, 8, UIWidget.Pivot.Center, 0);
			UIEventListener tChargeHandle = tCharge.GetEventLis(false,true,null);
			tChargeHandle.onClick += delegate(GameObject _go) {
				
				// Payment is handed entirely to the SDK. This window does not refresh itself here.
				TheSDK.instance.GamedreamerPayAction();
			};
			// Refreshes the top resource label after the header is rebuilt.
			UpdateGemLabel();
			
		}
		#endregion

		//界面顶部图标和数量
		public void UpdateGemLabel () {
			// The first call creates the icon with its label; later calls only set the label text
			// to Dt.inst.dCub.g.
			if (mGemLabel == null) {
				mGemLabel = UtilIcon.GetResourceIcon (mWinCont, -383f, 280f, 1, Cf.ItemKindEnum.Gem, Vector3.zero, false);
			} else {
				mGemLabel.Text = Dt.inst.dCub.g.ToString();
			}
		}
		/// <summary>
		/// Rebuilds every per-level section for the current mVipLv; used by Init, the arrow clicks
		/// and swipe release.
		/// </summary>
		public void UpadateVipContents () {
			UpdateVipDesc ();
			UpdateVipPackage ();
			UpdateNextPageBtn ();
		}
		/// <summary>
		/// Lists only the perks that are nonzero for mVipLv, so the number of lines changes from
		/// level to level.
		/// </summary>
		private void UpdateVipDesc () {
			if (mVipDescCont != null) {
				mVipDescCont = UtilG.Destory <RgContainer> (mVipDescCont);
			}
			mVipDescCont = RgCreator.CreateContainer (mWinCont, "mVipDescCont", 0f, 0f, 4, 0f);
			
			RgSprite mHonourBg = RgCreator.CreateSprite (mVipDescCont, "externalNGUI/Atlas/Base/Base", "bg_93",
			                                             -50f, 0, 0, UIWidget.Pivot.Center, 0);
			mHonourBg.SetStyle (UIBasicSprite.Type.Sliced);
			mHonourBg.SetWH (744f, 220);
			
			RgCreator.CreateSprite (mVipDescCont, "externalNGUI/Atlas/Base/Base", "star_1",
			                        -340f, 74f, 0, UIWidget.Pivot.Center, 0);
			RgCreator.CreateSprite (mVipDescCont, "externalNGUI/Atlas/Base/Base", "star_1",
			                        240f, 74f, 0, UIWidget.Pivot.Center, 0);
			
			//"VIP0-VIP10等级特权"
			RgLabel tOpenGold = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 630,new object[]{RDVIP.GetVIPInfo(mVipLv).openGold}),
			                                         -50f, 73f, 20, 24, UIWidget.Pivot.Center, 0,0xFAECBBFF);
			
			tOpenGold.SetOutline (0x320503FF, 1.5f, 1.5f);
			tOpenGold.SetGradient (0xFFFF00FF, 0xEB8A00FF);
			
			
			int tCount = 0;
			RDVIP.VIPInfo mInfo = RDVIP.GetVIPInfo(mVipLv);
			// Perks fill a two-column grid in the order checked: x = -345 + (tCount % 2)*315, y =
			// 40 - (tCount / 2)*25. For example, the third shown perk (tCount 2) lands at (-345,
			// 15), and the fourth at (-30, 15).
			int mPosX = -345;
			int mPosY = 40;
			int tGapX = 315;
			int tGapY = 25;
			if(mInfo.powerNum!=0){
				RgLabel tPowerNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 631,new object[]{mInfo.powerNum}),
				                    						 mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;
			}
			
			if(mInfo.zhaocaimaoNum!=0){
				RgLabel tZhaocaimaoNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 632,new object[]{mInfo.zhaocaimaoNum}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.blockNum!=0){
				RgLabel tBlockNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 633,new object[]{mInfo.blockNum}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.activityCityNum!=0){
				RgLabel tActivityCityNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 635,new object[]{mInfo.activityCityNum}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.pubNum!=0){
				RgLabel tPubNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 636,new object[]{mInfo.pubNum}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.gemAddSpeed!=0){
				// The two speed perks are multiplied by 100 before being inserted into their
				// texts.
				RgLabel tGemAddSpeedNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 637,new object[]{(mInfo.gemAddSpeed*100f)}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.gemMax!=0){
				RgLabel tGemMaxNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 638,new object[]{mInfo.gemMax}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.goldAddSpeed!=0){
				RgLabel tGoldAddSpeedNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 639,new object[]{mInfo.goldAddSpeed*100f}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.goldMax!=0){
				RgLabel tGoldMaxNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 640,new object[]{mInfo.goldMax}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.yushentanUpdateNum!=0){
				RgLabel tYushentanUpdateNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 641,new object[]{mInfo.yushentanUpdateNum}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			
			if(mInfo.yushoubaoxiangBuyNum!=0){
				RgLabel tYushoubaoxiangBuyNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 642,new object[]{mInfo.yushoubaoxiangBuyNum}),
				                     						  mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
			if(mInfo.waterBuyNum!=0){
				RgLabel tWaterBuyNum = RgCreator.CreateText (mVipDescCont, Lang.inst().Get(2, 649,new object[]{mInfo.waterBuyNum}),
				                                                      mPosX + tCount % 2 * tGapX, mPosY - (int)(tCount / 2) * tGapY, 20, 18, UIWidget.Pivot.Left, 0,0xFAECBBFF);
				tCount++;						
			}
		}
		
		/// <summary>
		/// Builds the gift pack for mVipLv: its item icons, its price, and a buy button whose
		/// behaviour depends on the level's flag in vflag.
		/// </summary>
		private void UpdateVipPackage () {
			if (mVipPackageCont != null) {
				mVipPackageCont = UtilG.Destory <RgContainer> (mVipPackageCont);
			}
			mVipPackageCont = RgCreator.CreateContainer (mWinCont, "mVipPackageCont", 0f, 0f, 4, 0f);
			RgSprite mCont = RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7",
			                                             -51f, -198f, 0, UIWidget.Pivot.Center, 0);
			mCont.SetStyle (UIBasicSprite.Type.Sliced);
			mCont.SetWH (730f, 176);
			RgSprite mLineSprite = RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2",
			                                           -51f, -168f, 2, UIWidget.Pivot.Center, 0);
			mLineSprite.SetStyle (UIBasicSprite.Type.Sliced);
			mLineSprite.SetWH (3f, 714f);
			mLineSprite.tf.localEulerAngles = new Vector3 (0f, 0f, 90f);
			RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Base/Base", "flag_30",
			                        -315f, -147f, 2, UIWidget.Pivot.Center, 0);
			RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Base/Base", "flag_30",
			                        215f, -147f, 2, UIWidget.Pivot.Center, 0);
			RgSprite mLvSprite = RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Text/Text", "vip_"+mVipLv,
			                                      -106f, -147f, 3, UIWidget.Pivot.Center, 0);
			RgLabel mPackage = RgCreator.CreateText(mVipPackageCont,Lang.inst().Get(2, 643), mLvSprite.X + mLvSprite.Width/2 + 76f, -147f, 20, 25, UIWidget.Pivot.Center, 0,0xFAECBBFF);//name
			mPackage.SetColor(0xFFFFFFFF);
			
			
			// content holds entries separated by ';', each "kind,count". For example,
			// "1003,50;10001,2" gives two icons at x -135 and -47 inside the mask.
			RDVIP.VIPBox mBoxInfo = RDVIP.GetVIPBox(mVipLv);
			int tCount = 0;
			RgContainer tMask = UtilUI.CreateMask(mVipPackageCont,new Vector3(-215f,-220f,0),new Vector4(0,0,364,100),2,0);
			string [] tTmpArr = mBoxInfo.content.Split (';');
			if (tTmpArr.Length >= 1) {
				for (int i = 0; i < tTmpArr.Length; i++) {
					string [] tTmpStr = tTmpArr [i].Split (',');
					// Entries without a comma are skipped and do not advance tCount, so the icons
					// after them stay evenly spaced.
					if (tTmpStr.Length > 1) {
						int tKind = UtilG.ConvertToInt32 (tTmpStr [0]);
						int tNum = UtilG.ConvertToInt32 (tTmpStr [1]);
						RgContainer tSp = ItemIcon(tMask,tKind,tNum,-135 + 88 * tCount,0,5);
						// Each icon forwards drags to the mask's parent so the icon row can be
						// scrolled sideways.
						tSp.SetDragScroll (tMask.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring);
						tCount++;
					}
				}
			}
			//----------------------------
			RgSprite tCostCont = RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Base/Base", "panel_box_3",
			                                     50f, -223f, 2, UIWidget.Pivot.Center, 0);
			tCostCont.SetStyle (UIBasicSprite.Type.Sliced);
			tCostCont.SetWH (138f, 60);
			//---宝石
			RgSprite mGemSprite = RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Base/Base", "gem_icon",
			                                             9f, -223f, 3, UIWidget.Pivot.Center, 0);
			mGemSprite.SetScale(0.6f);
			
			RgLabel mPriceLabel = RgCreator.CreateText(mVipPackageCont,"NGUI/Font/num",mBoxInfo.price.ToString(), 98f, -223f, 20, 26, UIWidget.Pivot.Right, 0,0xFAECBBFF);//name
			mPriceLabel.SetColor(0xFFFF00FF);
			
			RgSprite mPutOnSprite = RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Base/Base", "bg_3",
			                                            220f, -233f, 7, UIWidget.Pivot.Center, 0);
			RgCreator.CreateSprite (mVipPackageCont, "externalNGUI/Atlas/Text/Text", "goumai",
			                        220f, -233f, 8, UIWidget.Pivot.Center, 0);

			string tTips=string.Empty;
			UtilG.Log("Dt.inst.dPayradio.vflag================="+Dt.inst.dPayradio.vflag);
			string[] tStrArr = Dt.inst.dPayradio.vflag.Split(',');
			UtilG.Log("tStrArr.length================="+tStrArr.Length);
			UtilG.Log("mVipLv=================="+mVipLv);
			// vflag holds one comma-separated flag per level, read at index mVipLv-1. It must have
			// at least mVipLv entries, or this index throws.
			int tFlag = UtilG.Int(tStrArr[mVipLv-1]);

			// For any flag other than 1, a dim copy of the button sprite is drawn above it at
			// depth 9.
			if(tFlag!=1){
				RgSprite mDisPutOnSprite = RgCreator.CreateSprite(mVipPackageCont,"externalNGUI/Atlas/Base/Base", "bg_3",
				                                            220f, -233f, 9, UIWidget.Pivot.Center, 0);
				mDisPutOnSprite.SetColor (0x60);
				
			}
			UIEventListener tUie = mPutOnSprite.GetEventLis(false,true,null);
			// The handler keeps the tFlag read at build time. A changed vflag shows only after the
			// page is rebuilt.
			tUie.onClick += delegate(GameObject _go) {
				if(tFlag==0){
					UWinTool.ShowTextPrompt(UI.instance.uMain,"VIP"+mVipLv+Lang.inst().Get(2, 646),30);
				}else if(tFlag==2){
					UWinTool.ShowTextPrompt(UI.instance.uMain,Lang.inst().Get(2, 647),30);
				}else{
					UWinTool.ShowSubmitAlert (UI.instance.uMain, 
					                          Lang.inst().Get(2, 648,new object[]{"VIP"+mVipLv+Lang.inst().Get(2, 643)}), 300, 
					delegate {
						// Only flag 1, after confirmation, sends the purchase request, with the
						// level as both the a parameter and the last argument.
						RgNetwork.SendHttp(UI.instance.uMain,"action","&key=o13&a="+mVipLv,mVipLv);
						} );
				}
			};
			// The hint above the button matches the click prompt for flags 0 and 2. It stays empty
			// for 1 and for any other value.
			if (tFlag == 0) { //已领
				tTips = "vip"+mVipLv+Lang.inst().Get(2, 646);
			} else if (tFlag == 1) {
			} else if (tFlag == 2) {
				tTips =Lang.inst().Get(2, 647);
			}
			RgLabel tLabel = RgCreator.CreateText(mVipPackageCont,tTips,
			                                      219f, -186f, 20, 20, UIWidget.Pivot.Center, 0,0xFAECBBFF);//name
			tLabel.SetColor(0xF39800FF);
		}
		/// <summary>
		/// Each arrow pairs a visible flag_1 sprite with a larger 100x100 bg_white sprite on top
		/// that takes the clicks.
		/// </summary>
		private void UpdateNextPageBtn () {
			if (mVipNextPageBtn != null) {
				mVipNextPageBtn = UtilG.Destory <RgContainer> (mVipNextPageBtn);
			}
			mVipNextPageBtn = RgCreator.CreateContainer (mWinCont, "mVipNextPageBtn", 0f, 0f, 8, 0f);
			RgSprite mPreSprite = RgCreator.CreateSprite (mVipNextPageBtn, "externalNGUI/Atlas/Base/Base", "flag_1",
			                                             -409f, -54f, 2, UIWidget.Pivot.Center, 0);
			RgSprite mPreBtnSprite = RgCreator.CreateSprite (mVipNextPageBtn, "externalNGUI/Atlas/Base/Base", "bg_white",
			                                             -409f, -54f, 3, UIWidget.Pivot.Center, 0);
			mPreBtnSprite.SetStyle (UIBasicSprite.Type.Sliced);
			mPreBtnSprite.SetWH (100f, 100);
			mPreBtnSprite.SetColor (0x01);
			UIEventListener mPreUie = mPreBtnSprite.GetEventLis(false,false,null);
			mPreUie.onClick += delegate(GameObject _go) {
				// There is no bounds check here; the button is hidden at level 1, and that hiding
				// is the only thing keeping mVipLv from going below 1.
				mVipLv --;
				UpadateVipContents ();
			};
			RgSprite mNextSprite = RgCreator.CreateSprite (mVipNextPageBtn, "externalNGUI/Atlas/Base/Base", "flag_1",
			                                             309f, -54f, 2, UIWidget.Pivot.Center, 0);
			// The next arrow is the same sprite as the previous arrow, turned 180 degrees.
			mNextSprite.tf.eulerAngles = new Vector3(0f, 0f, 180f);
			RgSprite mNextBtnSprite = RgCreator.CreateSprite (mVipNextPageBtn, "externalNGUI/Atlas/Base/Base", "bg_white",
			                                                 309f, -54f, 3, UIWidget.Pivot.Center, 0);
			mNextBtnSprite.SetStyle(UIBasicSprite.Type.Sliced);
			mNextBtnSprite.SetWH (100f, 100);
			mNextBtnSprite.SetColor (0x01);
			UIEventListener mNextUie = mNextBtnSprite.GetEventLis(false,false,null);
			mNextUie.onClick += delegate(GameObject _go) {
				mVipLv ++;
				UpadateVipContents ();
			};
			// Hides the arrow that would leave the range 1..vipmax, so the click handlers above
			// need no bounds checks.
			if (mVipLv == 1) {
				mPreSprite.active=false;
				mPreBtnSprite.active=false;
			} else if(mVipLv == Dt.inst.dPayradio.vipmax){
				mNextSprite.active = false;
				mNextBtnSprite.active = false;
			}else {
				mPreSprite.active=true;
				mNextSprite.active = true;
			}
		}
	
		/// <summary>
		/// Only the first drag event of a touch counts. A delta within ±0.5 picks no direction but
		/// still sets isTouch, so that touch does nothing on release.
		/// </summary>
		void OnDragBg (GameObject _go, Vector2 _delta) {
			if (!isTouch) {
				if (_delta.x > 0.5) {
					isLeft = true;
				}else if (_delta.x < -0.5) {
					isRight = true;
				}
				isTouch = true;
			}
		}

		/// <summary>
		/// Press-down is ignored; on release at most one page turn is made, and then all three
		/// flags are reset for the next touch.
		/// </summary>
		void OnPress (GameObject _go, bool _isPressed) {
			UtilG.Log("_isPressed==================="+_isPressed);
			if (_isPressed) {
				return;
			}
			// A rightward swipe goes back one level unless already on level 1.
			if (mVipLv != 1 && isLeft) {
				mVipLv --;
				UpadateVipContents ();
			}
			
			// Only one of isLeft and isRight can be set per touch, so these two steps never both
			// run.
			if (mVipLv != Dt.inst.dPayradio.vipmax && isRight) {
				mVipLv ++;
				UpadateVipContents ();
			}
			isTouch = false;
			isLeft = false;
			isRight = false;
		}
		
		//奖励显示
		private RgContainer ItemIcon(RgContainer _parent, int _id, int _num,
		                             float _x, float _y, int _depth){
			// The frame is always created. An id outside every range below gets only the empty
			// frame.
			RgContainer container = RgCreator.CreateContainer(_parent,"tItemIconCont", _x, _y, 0, 0f);
			RgSprite kuang=RgCreator.CreateSprite(container,"externalNGUI/Atlas/Base/Base","head_frame",0f,0f,1,UIWidget.Pivot.Center,0);
			RgSprite icon = null;
			RgLabel numb = null;

			// Ids 1001 to 1005 map to fixed resource sprites. Other ids from 1000 to 9999 leave
			// spriteName empty.
			if(_id >= 1000 && _id <= 9999){
				string spriteName = string.Empty; 
				switch(_id){
				case 1001:
					spriteName = "physical_icon";
					break;
				case 1002:
					spriteName = "gold_icon";
					break;
				case 1003:
					spriteName = "gem_icon";
					break;
				case 1004:
					spriteName = "pvp_icon";
					break;
				case 1005:
					spriteName = "flag_21";
					break;

				}			
				icon = RgCreator.CreateSprite(container,"externalNGUI/Atlas/Base/Base",spriteName,0f,0f,2,UIWidget.Pivot.Center,0);
				icon.SetScale(0.8f);
				numb = RgCreator.CreateText(container,"NGUI/Font/num",_num+(string.Empty),0f,-25f,9,18,UIWidget.Pivot.Center,0,0xFAECBBFF);				
			}else if(_id >= 10000 && _id <= 89999){			
				// Item ids name their icon directly, for example 10001 uses "icon_award_10001".
				icon = RgCreator.CreateSprite(container,"externalNGUI/Atlas/IconItem/IconItem","icon_award_"+_id,0f,0f,2,UIWidget.Pivot.Center,0);
				icon.SetScale(0.92f);
				numb = RgCreator.CreateText(container,"NGUI/Font/num","x"+_num,30f,-26f,9,18,UIWidget.Pivot.Right,0,0xFAECBBFF);				
			}else if (_id >= 90000 && _id <= 99999){
				// Rune ids pack two fields: for example, 90312 gives index 12 (id % 100) and set 3
				// (id/100 % 100). For runes, _num is used as the quality, and no count label is
				// drawn.
				RDRune mRune = new RDRune();
				mRune.runeIdx = (RDRune.RuneIdx)(_id % 100);
				mRune.runeSet = (RDRune.RuneSet)(_id/100 % 100);
				mRune.quality = (RDRune.RuneQuality)_num;
				UtilIcon.GetRuneItem2(container, mRune, 0, 0, 2, null, null,true, 0,null, false);
			}else if(_id >= 100000 && _id <= 999999){
				// Ids from 100000 to 999999 are unit kind ids, shown by their unit icon with an
				// "x" count.
				RDUnit tBase = RDUnit.GetBaseByKindId(_id);
				UtilIcon.GetUnitIcon(tBase,container,0f, 0f, 2, 1f,0,null, false,true);
				numb = RgCreator.CreateText(container,"NGUI/Font/num","x"+_num,30f,-26f,9,18,UIWidget.Pivot.Right,0,0xFAECBBFF);				
			}

			return container;
		}
		//---------------------
		public override void CloseWin (GameObject _go) {
			base.CloseWin (_go);

			mRt.RemoveWinVip ();
			mRt.UpdateInitial(false);
			mRt.RemoveUBg();
			Cam.instance.MoveOutCameraScene(true);
		}
		
	}
}
