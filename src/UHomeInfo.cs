/*
 * Builds and updates the home-screen HUD from the player data in Dt.inst.dCub. The HUD has a head
 * panel with avatar, name, level and experience, a resource column with power, PK points, gold and
 * gems, a right-hand grid of menu buttons with two link rows that fold out, a left column of task,
 * unlock, PvP, rune and summon icons, and task bars that fade away after a short time. Init stores
 * the UMain root and calls AddStatic, which creates the containers and then runs AllResource,
 * UpdateInfoBtn, ReceiveData, UpdateLeftIconMask and ShowEffect in that order. ReceiveData writes
 * into labels that AllResource creates, so that order must hold. The goldNum and gemNum fields
 * cache the last value shown, so NumScroll can animate from the old value to the new one. Each
 * left-column icon takes its row from the current count of mLeftMenuContList, so the order of the
 * IsAdd calls decides the vertical layout.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace com.rg.VeldeTor {
/// <summary>
/// HUD root container. Delayed steps and repeating work go through the RegisterDelay and
/// RegisterTimedUpdate members it inherits from RgContainer, which are called here without a
/// receiver.
/// </summary>
public class UHomeInfo : RgContainer {

	/// <summary>
	/// Root UI controller. It opens the other windows and is passed as the caller of
	/// RgNetwork.SendHttp.
	/// </summary>
	public	UMain			mRt;
	/// <summary>
	/// Parent of the head, resource, menu, chat and link-row containers, so destroying it would
	/// take the whole HUD with it.
	/// </summary>
	public RgContainer 		mHomeInfo;
	//体力时间
	private int 			powerTime;
	//Pk时间
	private int 			pkTime;
	//体力最大值
	private int				powerMax;		
	//体力当前值
	private int				powerCur;
	//Pk最大值
	private int				pkMax;
	//Pk当前值
	private int 			pkCur;
	
	/*************静态********************/
	//头部
	private RgContainer 	mHead;
	//右侧资源
	private RgContainer 	mResource;
	//左侧菜单
	private RgContainer 	mLeftMenuCont;
	//右侧菜单
	private RgContainer 	mRightMenuCont;
	//左侧菜单列表
	private List<RgContainer> mResourceContList = new List<RgContainer>();
	/// <summary>
	/// Left-column icons in creation order. Its Count is read as the row index of the next icon, at
	/// y = 160 + Count * -75. UpdateLeftIconMask clears it before rebuilding.
	/// </summary>
	private List<RgContainer> mLeftMenuContList = new List<RgContainer>();
	/// <summary>
	/// Right-hand buttons. Its Count picks the grid cell of the next button: five rows per column,
	/// with columns stepping left by 90.
	/// </summary>
	private List<RgContainer> mRightMenuContList = new List<RgContainer>();
	//头像高亮显示
	private RgSprite 		lightIcon;
	///角色名称
	private RgLabel 		mCharName;
	//角色等级
	private RgLabel 		mLevelNum;
	//角色当前经验
	private RgLabel 		mExpNum;
	//经验进度条
	private RgSprite 		mExpBar;
	//角色头像
	private RgTexture		mHeadIcon;
	//按钮连成线
	private List<RgContainer> mLinkBtns = new List<RgContainer>();
	/// <summary>
	/// Buttons of link row type 2, built under the slot 9 button and shown or hidden by
	/// OnHandleLinkBtns. mLinkBtns above does the same for slot 8 and type 1.
	/// </summary>
	private List<RgContainer> mLinkBtns2 = new List<RgContainer>();
	//Rd批量赋值
	int goldNum;
	/// <summary>
	/// Last gold and gem values shown. NumScroll scrolls from these to the new dCub values, and
	/// then they are overwritten.
	/// </summary>
	int gemNum;
	/**右侧资源**************************************/
	//金币Tween容器
	private RgContainer		mGoldCont;
	//金币数量
	private RgLabel			mGoldNum;
	//金币Icon
	private RgSprite 		mGoldIcon;
	//宝石Cont
	private RgContainer		mGemCont;
	//宝石数量
	private RgLabel 		mGemNum;
	//宝石Icon
	private RgSprite 		mGemIcon;
	private RgContainer		mTimeCont;
	///体力点数量
	private RgLabel			mPowerNum;
	///体力点时间
	private RgLabel			mPowerTime;
	///PK点数量
	private RgLabel			mPkNum;
	/// <summary>
	/// PK countdown label. ResourceCont first sets it to "--:--", and it is then handed to
	/// UtilIcon.CountDown.
	/// </summary>
	private RgLabel			mPkTime;
	
	//聊天，广播背景
	private RgContainer 	mChatCont;
	//广播的消失按钮
	private RgSprite 		mDisappear;
	//跑马灯容器
	private RgContainer 	mRunHorseCont;
	//体力激活闹钟
	private MDele.MCallback powerTimeCall;
	//pk激活闹钟
	private MDele.MCallback pkTimeCall;
	
	private bool 			isFengce = true;
	//任务ICON
	private RgContainer 	mTaskInfoParentCont;
	//关卡提示条
	private RgContainer 	mTaskInfoCont;
	//开启任务条
	private RgContainer 	mOpenBuildParentCont;
	//开启关卡提示条
	private RgContainer 	mOpenBuildTaskIconCont;
	//符文任务条
	private RgContainer 	mRuneTaskCont;
	//符文关卡提示条
	private RgContainer 	mRuneTaskIconCont;
	//召唤任务条
	private RgContainer 	mSummonTaskCont;
	//召唤任务提示条
	private RgContainer 	mSummonTaskBarCont;
	//pvp图标
	private RgContainer		mPvpPromptCont;
	//剪切ICON区域
	private RgContainer		mLeftIconMask;
	
	/// <summary>
	/// True while the row 1 link animation runs. Clicks on slot 8 are ignored until LinkBtnAction
	/// or ReverseLinkAction clears it.
	/// </summary>
	private bool			mIsAction;
	/// <summary>
	/// Same guard as mIsAction, for link row 2 and slot 9.
	/// </summary>
	private bool			mIsAction2;
	/// <summary>
	/// Whether link row 1 is open. The click handler flips it after starting the open or close
	/// animation.
	/// </summary>
	private bool			mLinkIsOpening;
	/// <summary>
	/// Open state of link row 2, flipped by the slot 9 click.
	/// </summary>
	private bool			mLinkIsOpening2;
	/// <summary>
	/// The constructor does nothing. All building happens in Init.
	/// </summary>
	public UHomeInfo ()
	{
	}

	/// <summary>
	/// Must run before any other public member, because they all touch containers and labels that
	/// AddStatic creates.
	/// </summary>
	public void Init(UMain _uMain)
	{
		mRt = _uMain;
		AddStatic();
	
	}
	
	/*******************************************************************静态*************************************************************************************/
	private void AddStatic()
	{
		// Most parts start off screen (x ±1000 or y 1000). ShowEffect(true) at the end of
		// AddStatic tweens them into place.
		mHomeInfo = RgCreator.CreateContainer(this, "mHomeInfo", 0, 0, 0);
		mHead = RgCreator.CreateContainer(mHomeInfo, "mHead", -360, 1000, 0);
		// Anchors the head panel to the top-left corner. The other containers call RegulateAdapter
		// with their own pivots.
		mHead.RegulateAdapter(UIWidget.Pivot.TopLeft);
		
		mResource = RgCreator.CreateContainer(mHomeInfo, "mResource", 1000, 60, 0);
		// The resource column is drawn at 0.8 scale, so its local offsets come out smaller on
		// screen.
		mResource.SetScale(0.8f);
		
		mLeftMenuCont = RgCreator.CreateContainer(mHomeInfo, "mLeftMenuCont", -1000, 0, 0);
		mLeftMenuCont.RegulateAdapter(UIWidget.Pivot.TopLeft);
		mRightMenuCont = RgCreator.CreateContainer(mHomeInfo, "mRightMenuCont", 1000, 0, 0);
		
		RgTexture _headBg = RgCreator.CreateTexture(mHead, "internalNGUI/Textures/BaseBig/char_head_bg", "char_head_bg",  0, 0, 1, UIWidget.Pivot.Center);
		//经验背景
		RgCreator.CreateSprite(mHead, "externalNGUI/Atlas/Base/Base", "exp_bg", 41, -34, -1, UIWidget.Pivot.Center);
		//等级提示
		RgCreator.CreateSprite(mHead, "externalNGUI/Atlas/Base/Base", "level_flag", -61, -42.0f, 12, UIWidget.Pivot.Center);
		//头像点击
		RgSprite HeadIcon = RgCreator.CreateSprite(mHead, "externalNGUI/Atlas/Base/Base", "bg_white", -60,0, 20, UIWidget.Pivot.Center);
		// A sliced bg_white sprite of 120x100 over the avatar acts as the click area.
		// CharHeadClick then opens the settings window.
		HeadIcon.SetStyle( UIBasicSprite.Type.Sliced );
		HeadIcon.SetWH( 120, 100);
		HeadIcon.SetColor(0x00000001u);
		UIEventListener headEventListener = HeadIcon.GetEventLis( false, false);
		headEventListener.onClick+=this.CharHeadClick;
		
		
		//月卡，周卡
		if(Dt.inst.dCub.idfa == 1 || Dt.inst.dCub.cbfa == 1)
		{
			
		}
		else
		{
			// Built only when neither idfa nor cbfa is 1: a 200x70 click area that sends the
			// payratio request, plus the month, season and VIP badges.
			RgSprite setBtn = RgCreator.CreateSprite(mHead, "externalNGUI/Atlas/Base/Base", "bg_white", 105, 20, 20, UIWidget.Pivot.Center);
			setBtn.SetStyle( UIBasicSprite.Type.Sliced );
			setBtn.SetWH( 200, 70);
			setBtn.SetColor(0x00000001u);
			UIEventListener setBtnEventListener = setBtn.GetEventLis( false, false);
			setBtnEventListener.onClick += (GameObject _go)=>
			{
				RgNetwork.SendHttp(mRt, "payratio", string.Empty, 4);
			};
			
			// Running x offset for the badges. Each shown badge adds half its Width, so the next
			// one is placed to its right. For example, a month icon 80 wide moves the next badge
			// 40 to the right.
			float gap = 0;
			if(Dt.inst.dCub.GetTipShow(20))
			{
				RgSprite monthIcon = RgCreator.CreateSprite(mHead, "externalNGUI/Atlas/Base/Base", "month_icon", 32+gap, 32, 3, UIWidget.Pivot.Center);
				monthIcon.SetScale(0.5f);
				gap += monthIcon.Width*0.5f;
			}
			
			if(Dt.inst.dCub.GetTipShow(21))
			{
				RgSprite seasonIcon = RgCreator.CreateSprite(mHead, "externalNGUI/Atlas/Base/Base", "season_icon", 32+gap, 32, 3, UIWidget.Pivot.Center);
				seasonIcon.SetScale(0.5f);
				gap += seasonIcon.Width*0.5f;
			}
			
			//显示Vip数字
			if(Dt.inst.dCub.v >= 0)
			{
				// A 5-pixel spacer is added only when a month or season badge came before the VIP
				// number.
				if(gap != 0)
				{
					gap += 5;
				}
				// The sprite name comes from the VIP level, so v = 3 loads "vip_3" from the text
				// atlas.
				RgCreator.CreateSprite(mHead, "externalNGUI/Atlas/Text/Text", "vip_"+Dt.inst.dCub.v, 32+gap, 32, 3, UIWidget.Pivot.Center);
			}
		}
		

		
		// The chat strip starts at y 1000. ShowEffect and SetChatContPos tween it down.
		mChatCont = UWinChat.CreateChat( mHomeInfo, -58, 1000, 1, mRt, 400, false);
		mChatCont.RegulateAdapter(UIWidget.Pivot.TopLeft);
		
		
		// A 154x170 sprite at alpha 0.01 over the resource column. Clicking it refreshes the shop,
		// switches it to index 2 and removes the initial view.
		RgSprite tResourceSpr = RgCreator.CreateSprite(mResource, "externalNGUI/Atlas/Base/Base", "bg_white",  400, 230, 2, UIWidget.Pivot.Center);
		tResourceSpr.SetWH(154,170);
		tResourceSpr.SetAlpha(0.01f);
		UIEventListener _shopEvnentLis = tResourceSpr.GetEventLis( false, false);
		_shopEvnentLis.onClick += (GameObject _obj)=>{
			
			mRt.UpdateShop();
			mRt.uWinShop.ChangeIndex(2);
			mRt.RemoveInitial();
			
		};
	
		// AllResource must come before ReceiveData, which sets text on mGoldNum, mGemNum,
		// mPowerNum and mPkNum. ShowEffect runs last, once every container exists.
		AllResource();
		UpdateInfoBtn();
		ReceiveData();
		
		UpdateLeftIconMask();
		ShowEffect(true);
	}
	
	/// <summary>
	/// Rebuilds the whole left column from current data. The old mask container is destroyed with
	/// its children, the list is cleared, and the icons are created again. A repeat call therefore
	/// does not stack icons.
	/// </summary>
	public void UpdateLeftIconMask()
	{
		if(mLeftIconMask != null)
		{
			mLeftIconMask = mLeftIconMask.Destory<RgContainer>();
		}
		// New parent for every left-column icon, placed at (-260, -10) inside mLeftMenuCont.
		mLeftIconMask = RgCreator.CreateContainer(mLeftMenuCont, "mLeftIconMask", -260, -10, 0);
		mLeftMenuContList.Clear();
		
		UpdateLeftIcon();
	}
	
	private void UpdateLeftIcon()
	{
		// The loop runs once, for the mail icon. Index 0 puts it at row 0 (y 160), and the
		// conditional icons then fill the rows below.
		for ( int i = 0; i < 1; i++ )
		{
			int index = i;
			float mX = -145.0f;
			float mY = 160.0f;
			float offsetY = -75f;
			string mIcon = string.Empty;
			MDele.MCallback mClickFunc = null;
			int tip = 0;
			bool effect = true;
			
			RgContainer tCont;
			switch( index )
			{
				case 0:
					tip = Dt.inst.dCub.GetTipNum(4);
					mIcon = "home_icon_email";
					mClickFunc = () =>
					{
							mRt.UpdateWinMail();
							mRt.RemoveInitial();
							mRt.RemoveUBg();
					};
					effect = false;
					break;
			}
			// Row position y = 160 + index * -75. For the single mail icon that is 160.
			tCont = MenuIconBtn(mLeftIconMask, mIcon, mClickFunc, mX, mY + index * offsetY, index , 0, tip, effect);
			tCont.SetScale(0.8f);
			mLeftMenuContList.Add(tCont);
		}
		
		// Each call below appends at most one icon at the next free row, so this call order is the
		// top-to-bottom order on screen.
		IsAddTaskIcon();
		IsAddOpenBuildTaskIcon();
		IsAddPvpPrompt();
		IsAddRuneTaskPrompt();
		IsAddSummonTaskPrompt();
	}
	
	
	
	
	
	/// <summary>
	/// Creates four rows at x 400 with y stepping by -45: power at 290, PK at 245, gold at 200 and
	/// gem at 155.
	/// </summary>
	private void AllResource()
	{
		float x = 400.0f;
		float y = 290.0f;
		float offsetY = -45.0f;
		int index = 0;
		// index is raised after each row so the next row sits 45 lower. The gem row uses index 3.
		mResourceContList.Add(ResourceCont(Cf.ItemKindEnum.Power, mResource, x, y + index * offsetY, 1, UIWidget.Pivot.TopRight));index++;
		mResourceContList.Add(ResourceCont(Cf.ItemKindEnum.PVPPower, mResource, x, y + index * offsetY, 1, UIWidget.Pivot.TopRight));index++;
		mResourceContList.Add(ResourceCont(Cf.ItemKindEnum.Gold, mResource, x, y + index * offsetY, 1, UIWidget.Pivot.TopRight));index++;
		mResourceContList.Add(ResourceCont(Cf.ItemKindEnum.Gem, mResource, x , y + index * offsetY, 1, UIWidget.Pivot.TopRight));
		
		// UtilIcon.disappear decides whether the power and PK count labels are shown.
		if (UtilIcon.disappear)
		{
			mPowerNum.active = true;
			mPkNum.active = true;
			UtilIcon.disappear = true;
		}
		else
		{
			mPowerNum.active = false;
			mPkNum.active = false;
			UtilIcon.disappear = false;
		}
		
	}
	
	/// <summary>
	/// Creates one resource row. For each kind it also stores the label fields that later updates
	/// write to, so a second call for the same kind replaces the field with the new label.
	/// </summary>
	private RgContainer ResourceCont(Cf.ItemKindEnum _style, RgContainer _parent, float _x, float _y, int _depth = 0, UIWidget.Pivot _align = UIWidget.Pivot.Center)
	{
		RgContainer tCont1 = RgCreator.CreateContainer(_parent, "tResourceCont", _x, _y, _depth);
		tCont1.RegulateAdapter(_align);
		int icon_id = 0;
		switch( _style)
		{
			case Cf.ItemKindEnum.Power:
				icon_id = 2003;
				// Shows "cur/max" from powerCur and powerMax. At this point they are still 0, so
				// the label reads "0/0" until ReceiveData fills it.
				mPowerNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", powerCur+"/"+powerMax, 65, 0,  22, 22, UIWidget.Pivot.Right, 0, 0xfaecbbff);
				mPowerNum.SetOutline(Color.black, 1, 1);
				mPowerTime = RgCreator.CreateText(tCont1, "NGUI/Font/num", "--:--", -90, 0,  22, 22, UIWidget.Pivot.Right, 0, 0xfaecbbff);
				mPowerTime.SetColor(0xffef03ff);
				mPowerTime.SetOutline(0x333333ff, 1, 1);
				break;
			case Cf.ItemKindEnum.PVPPower:
				icon_id = 2004;
				mPkNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", pkCur+"/"+pkMax, 65, 0, 22, 22, UIWidget.Pivot.Right, 0, 0xfaecbbff);
				mPkNum.SetOutline(Color.black, 1, 1);
				mPkTime = RgCreator.CreateText(tCont1, "NGUI/Font/num", "--:--", -90, 0,  22, 22, UIWidget.Pivot.Right, 0, 0xfaecbbff);
				mPkTime.SetColor(0xffef03ff);
				mPkTime.SetOutline(0x333333ff, 1, 1);
				break;
			case Cf.ItemKindEnum.Gold:
				icon_id = 2002;
				mGoldNum = mGoldNum.Destory<RgLabel>();
				mGoldNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", goldNum+"", 65, 0,  22, 22, UIWidget.Pivot.Right, 0, 0xfaecbbff);
				mGoldNum.SetOutline(Color.black, 1, 1);
				// With a 98-pixel max width and ShrinkContent, a long number shrinks to fit the
				// slot instead of running past it.
				mGoldNum.SetMaxWidth(98);
				mGoldNum.Overflow = UILabel.Overflow.ShrinkContent;
				break;
			case Cf.ItemKindEnum.Gem:
				icon_id = 2001;
				mGemNum = RgCreator.CreateText(tCont1, "NGUI/Font/num", gemNum+"", 65, 0,  22, 22, UIWidget.Pivot.Right, 0, 0xfaecbbff);
				mGemNum.SetOutline(Color.black, 1, 1);
				mGemNum.SetMaxWidth(98);
				mGemNum.Overflow = UILabel.Overflow.ShrinkContent;
				break;
			default:
				break;
		}
		
		RgSprite tBg = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", "status_bg",  0, 0, 1, UIWidget.Pivot.Center);
		// The icon comes from the item id picked in the switch. A kind not listed there leaves
		// icon_id at 0.
		RgSprite tIcon = RgCreator.CreateSprite(tCont1, "externalNGUI/Atlas/Base/Base", UtilUI.GetPngByIdSmall(icon_id),  -60, 2, 2, UIWidget.Pivot.Center);
		
		tIcon.SetScale(0.5f);
		return tCont1;
	}
	
	
	/// <summary>
	/// Walks slots 0 to 9, drops those hidden by the idfa, cbfa and tip25 flags, then picks an icon
	/// and click action per slot. A slot that ends with an empty icon creates no button and takes
	/// no grid cell.
	/// </summary>
	public void UpdateInfoBtn()
	{
		int num = 5;
		int tip = 0;
		// Layout values are reset on each pass. tip and effect feed MenuIconBtn's corner badge and
		// particle.
		for (int i = 0; i < 10; i++)
		{
			float mX = 380.0f;
			float mY = 120.0f;
			float mOffsetY = - 90.0f;
			float mOffsetX = -85.0f;
			string icon = string.Empty;
			MDele.MCallback mClickFunc = null;
			tip = 0;
			bool effect = true;
			bool left = true;//默认在右边
			
			//关闭 充值 礼包 首冲
			if(Dt.inst.dCub.cbfa == 1 && (i == 0 || i == 3 || i == 5))
			{
				// cbfa equal to 1 removes slots 0, 3 and 5 before the switch.
				continue;
			}
			
			//关闭 仙师信 礼包 招财猫 首冲 链接
			if(Dt.inst.dCub.idfa == 1 && (i == 2 || i == 3|| i == 4|| i == 5|| i == 8|| i == 9))
			{
				// idfa equal to 1 removes slots 2, 3, 4, 5, 8 and 9.
				continue;
			}
			
			// tip25 is a comma list and only its first item is read. int.Parse throws
			// FormatException if that item is not an integer.
			string[] tTaskArr1 = Dt.inst.dCub.tips.tip25.Split(',');
			//第一个值为0时关闭按钮
			if(int.Parse(tTaskArr1[0]) == 0)
			{
				if(i == 3)//礼包按钮
					continue;
			}
			
			switch ( i )
			{
			case 0:
				tip = 0;
				icon = "home_btn_pay";
				mClickFunc = () => { ClickPay(null); };
				break;
			
			case 1:
				tip = 0;
				icon = "home_btn_notice";
				mClickFunc = () => {  mRt.UpdateWinActivityNotice(); };
				break;
			
			case 2://仙师信
				// The tip count from GetTipNum(17) becomes the corner badge number. The local
				// named left is passed as MenuIconBtn's _right argument.
				tip = Dt.inst.dCub.GetTipNum(17);
				left = false;
				icon = "home_icon_event";
				mClickFunc = () =>
				{
					UWinActivity.ActKind = UWinActivity.Kind.Recharge;
					mRt.UpdateWinActivity();
					mRt.RemoveInitial();
					mRt.RemoveUBg();
				};
				left = false;
				effect = false;
				break;
			
			case 3://礼包按钮
				icon = "home_btn_libao";
				mClickFunc = () => { RgNetwork.SendHttp(mRt, "saleact", string.Empty, 0); };
				break;
				
			// The tip is read first, but the icon and action are set only when GetTipShow(7) is
			// true. Otherwise slot 4 stays empty and no button is built.
			case 4://招财猫按钮
				tip = Dt.inst.dCub.GetTipNum(7);
				if(Dt.inst.dCub.GetTipShow(7))
				{
					icon = "home_btn_zhaocaimao";
					mClickFunc = () =>
					{
						
						mRt.UpdateWinZhaocaimao();
						mRt.RemoveInitial();
						mRt.RemoveUBg();
					};
				}
				left = false;
				effect = false;
				break;
				
			case 5://首冲
				tip = Dt.inst.dCub.GetTipNum(12);
				if(Dt.inst.dCub.GetTipShow(12))
				{
					icon = "home_btn_firstpay";
					mClickFunc = () =>
					{
							UWinActivity.ActKind = UWinActivity.Kind.AwardFirstCharge;
							mRt.UpdateWinActivity();
							mRt.RemoveInitial();
					};
				}
				effect = false;
				break;
			
			case 6://在线奖励
				tip = Dt.inst.dCub.GetTipNum(19);
				if(Dt.inst.dCub.GetTipShow(19))
				{
					icon = "home_btn_online";
					mClickFunc = () =>
					{
						mRt.UpdateWinOnlineAward();
						mRt.RemoveInitial();
						mRt.RemoveUBg();
					};
					left = false;
					effect = false;
				}
				break;
			
			case 7://福利
				
				tip = Dt.inst.dCub.GetTipNum(18);
				if(Dt.inst.dCub.GetTipShow(18))
				{
					icon = "home_btn_award";
					mClickFunc = () =>
					{
						mRt.UpdateWinServerAward();
						mRt.RemoveInitial();
						mRt.RemoveUBg();
					};
				}
				left = false;
				effect = false;
				break;
			// Slot 8 toggles link row 1. The guard drops clicks during an animation,
			// OnHandleLinkBtns gets the new state (!mLinkIsOpening), and the stored state is
			// flipped afterwards.
			case 8:	//链接
				icon = "home_btn_urlbt";
				mClickFunc = () =>
				{
					if(mIsAction)
					{
						return;
					}
					mIsAction = true;
					OnHandleLinkBtns(!mLinkIsOpening, mLinkBtns, 1);
					mLinkIsOpening = !mLinkIsOpening;
				};
				break;
			case 9:	//链接
				icon = "home_btn_strategy";
				mClickFunc = () =>
				{
					if(mIsAction2)
					{
						return;
					}
					mIsAction2 = true;
					OnHandleLinkBtns(!mLinkIsOpening2, mLinkBtns2, 2);
					mLinkIsOpening2 = !mLinkIsOpening2;
				};
				break;
			default:
				break;
			}
			
			// Only slots with an icon are placed. Skipped slots leave no gap, because the cell
			// comes from the current list count.
			if(!string.IsNullOrEmpty(icon))
			{
				int tColNum = 5;
				// Column-major grid with five rows. The column is Count / 5 (x steps -90) and the
				// row is Count % 5 (y steps -85). For example, with Count 6: column 1 gives nX
				// 290, row 1 gives nY 35.
				float nX = mX + mRightMenuContList.Count / tColNum * mOffsetY;
				float nY = mY + mRightMenuContList.Count % tColNum * mOffsetX;
				RgContainer tCont = MenuIconBtn(mRightMenuCont, icon, mClickFunc, nX, nY, i, 1, tip, effect, left);
				tCont.SetScale(0.8f);
				tCont.RegulateAdapter(UIWidget.Pivot.TopRight);
				
				//按钮上增加链接
				//链接
				if(i == 8)
				{
					OnBuilLinkBtns(nX, nY, 1);
				}
				//链接
				else if(i == 9)
				{
					OnBuilLinkBtns(nX, nY, 2);
				}
				
				
				mRightMenuContList.Add(tCont);
			}
		}
		
		// With more than five buttons (a second column), every button moves 30 to the right. With
		// six buttons, each X grows by 30.
		if(mRightMenuContList.Count > num)
		{
			int tCount = mRightMenuContList.Count;
			for(int j = 0; j < tCount; j++)
			{
				mRightMenuContList[j].X = mRightMenuContList[j].X + 30;
			}
		}
		
	}
	
	/// <summary>
	/// Creates one menu icon: a container at (_x, _y), a button sprite and a click that calls _func
	/// when it is not null. It adds a rotating particle when _effect is true and tip &gt; 0, and a
	/// CornerInfo badge in both cases.
	/// </summary>
	private RgContainer MenuIconBtn(RgContainer _parent, string _btnName, MDele.MCallback _func, float _x, float _y, int idx, int _depth, int tip=0, bool _effect = true, bool _right = true)
	{
		RgContainer mMenuIconCont = RgCreator.CreateContainer(_parent, "mMenuIconCont", _x, _y, _depth);
		RgSprite mBtn=null;
		
		// Slots 8 and 9 take their sprite from the Url atlas and every other index from Base. The
		// left-column icons pass idx 0 and so use Base.
		if(idx == 8 || idx == 9)
			mBtn = RgCreator.CreateSprite(mMenuIconCont, "externalNGUI/Atlas/Url/Url", _btnName, 0, 0, 3, UIWidget.Pivot.Center);
		else
			mBtn = RgCreator.CreateSprite(mMenuIconCont, "externalNGUI/Atlas/Base/Base", _btnName, 0, 0, 3, UIWidget.Pivot.Center);
		
		UIEventListener mBtnEventListener = mBtn.GetEventLis( true, true );
		// A null _func gives a button that does nothing, which is the case for empty right-hand
		// slots.
		mBtnEventListener.onClick+= (GameObject _obj)=>{if(_func!=null){_func();}};
		
		if(_effect)
		{
			if(tip > 0)
			{
				// The particle is parented to the icon container at the local origin and scaled by
				// 450. It is turned 180 degrees on Y, and its whole tree is moved to Layer_UI.
				GameObject tRotateEf = Util3D.PlayParticleEffectRg(mMenuIconCont.tf, "internalEffect/Rg/Prefab/Icon_effects/Icon_effects",new Vector3(0,0,0), -1, -1, true);
				tRotateEf.transform.localScale = new Vector3(450, 450, 450);
				tRotateEf.transform.localEulerAngles = new Vector3(0,180,0);
				UtilG.SetTreeLayer(tRotateEf.transform, "Layer_UI");
			}
			// CornerInfo runs in both branches. _effect only decides whether the rotating particle
			// is added.
			UtilUI.CornerInfo(mMenuIconCont, tip, _right, 2);
		}
		else
		{
			UtilUI.CornerInfo(mMenuIconCont, tip, _right, 2);
		}
		return mMenuIconCont;
	}
	
	//显示（缓动）资源条和子菜单
	public void ShowEffect(bool _show)
	{
		// Target values. On show, resource x 88, right menu 0, left menu 0, chat y 220 and head y
		// 260. On hide, they move off screen at ±1000.
		float x1 = _show ? 88 : 1000;
		float x2 = _show ? 0 : 1000;
		float x3 =  _show ? 0 : -1000;
		float tY = _show ? 220 : 1000;
		float tSetY = _show ? 260 : 1000;
		// Showing tweens everything over 0.5 seconds. Hiding jumps to the off-screen positions at
		// once, with no tween.
		if(_show)
		{
			UtilUI.ContHorizontalTweenEffect(mResource, x1, 0.5f);
			UtilUI.ContHorizontalTweenEffect(mRightMenuCont, x2, 0.5f);
			UtilUI.ContHorizontalTweenEffect(mLeftMenuCont, x3, 0.5f, null, true);
			UtilUI.ContVerticalTweenEffect(mChatCont, tY, 0.5f);
			UtilUI.ContVerticalTweenEffect(mHead, tSetY, 0.5f);
		}
		else
		{
			mResource.X = x1;
			mRightMenuCont.X = x2;
			mLeftMenuCont.X = x3;
			mChatCont.Y = tY;
			mHead.Y = tSetY;
		}
	}
	
	
	/// <summary>
	/// Moves the chat strip to y 220 while a running-text container exists (uRunHorse.mCont not
	/// null), or to y 290 otherwise, over 0.5 seconds.
	/// </summary>
	public void SetChatContPos()
	{
		if(mRt.uRunHorse.mCont != null)
		{
			//聊条
			UtilUI.ContVerticalTweenEffect(mChatCont, 220, 0.5f);
		}
		else
		{
			//聊条
			UtilUI.ContVerticalTweenEffect(mChatCont, 290, 0.5f);
		}
	}
	
	
	/// <summary>
	/// Starts a downward show effect on _list[index] and recurses to the end of the list. index
	/// must be a valid position on entry.
	/// </summary>
	private void LoopDown(List<RgContainer> _list, int index, float _startY, float _offsetY, float _duration)
	{
		// Each item starts at _startY + index * _offsetY, and every later item gets 0.05 seconds
		// more duration. Three items with duration d get d, d+0.05 and d+0.1.
		float _startXX = _startY + index*_offsetY;
		UtilUI.ContDownShowEffect(_list[index],  _startXX, _duration, 600f,-35f);
		
		index++;
		if(index < _list.Count)
		{
			LoopDown(_list, index, _startY, _offsetY, _duration + 0.05f);
		}
	}
	
	
	//构建所有的链接按钮 type(1-游戏展示;2-玩法攻略)
	private void OnBuilLinkBtns(float posx, float posy, int type)
	{
		// A list that exists but is empty is loaded through RDUrl.InitAll. A null list skips both
		// the load and the build.
		if(RDUrl.Urllist != null && RDUrl.Urllist.Count == 0)
		{
			RDUrl.InitAll();
		}
		//构建按钮
		if(RDUrl.Urllist != null && RDUrl.Urllist.Count > 0)
		{
			
			// One row container per call, at x 0 and the menu button's y, anchored to the top
			// right.
			RgContainer linkContainer = RgCreator.CreateContainer(mHomeInfo, "tLinkContainer", 0, posy, 0);
			linkContainer.RegulateAdapter(UIWidget.Pivot.TopRight);
			//游戏展示
			List<RDUrlItem> linkinfos1 = RDUrl.Urllist.Where( ( RDUrlItem a ) => a.type == 1 ).ToList();//第1排
			//玩发攻略
			List<RDUrlItem> linkinfos2 = RDUrl.Urllist.Where( ( RDUrlItem a ) => a.type == 2 ).ToList();//第2排
			// Links sit at x = 234 + k * -90, so the first three sit at 234, 144 and 54.
			int positionx = 234;//初始一排位置
			List<RDUrlItem> linkinfos = null;
			if(type == 1)
			{
				linkinfos = linkinfos1;
			}
			else
			{
				linkinfos = linkinfos2;
			}
			for(int k = 0; k < linkinfos.Count; k++)
			{
				// Each link gets an icon from the Url atlas and a bold white label 30 below it.
				// Only entries whose type matches the requested row are used.
				RgContainer linkOne = RgCreator.CreateContainer(linkContainer, "tLinkOne", positionx + k*-90, 0, 0);
				RgSprite btnIcon = RgCreator.CreateSprite(linkOne, "externalNGUI/Atlas/Url/Url", linkinfos[k].icon, 0, 0, 9, UIWidget.Pivot.Center);
				RgLabel btnName = RgCreator.CreateText(linkOne, linkinfos[k].name, 0, -30,  10, 18, UIWidget.Pivot.Center, 0, 0xfaecbbff);
				btnName.SetColor(Color.white);
				btnName.SetOutline(Color.black, 1, 1);
				btnName.FontStyle = FontStyle.Bold;
				// Links start hidden. OnHandleLinkBtns makes them visible one by one when the row
				// opens.
				linkOne.active = false;
				//添加事件
				UIEventListener bgEventLis = btnIcon.GetEventLis( true, true);
				// url is a new local on each pass, so each click closure keeps its own link.
				// Surrounding whitespace is trimmed when the url is not empty.
				string url = linkinfos[k].url;
				if(!string.IsNullOrEmpty(url))
				{
					url = url.Trim();
				}
				// Assigning with = replaces any earlier click delegate on this listener instead of
				// adding to it.
				bgEventLis.onClick = (GameObject go) =>
				{
						UnityEngine.Debug.Log("url = "+url+", go.name = "+go.name);
					
						// The value "LOBI" clears Cf.isGuildUri and calls the SDK community
						// handler. Any other value is opened with Application.OpenURL.
						if(url.Equals("LOBI"))
						{
							Cf.isGuildUri = false;
							TheSDK.instance.OfficialCommunityHandler();
						}
						else
						{
							Application.OpenURL(url);
						}
				};
				
				if(type == 1)
				{
					mLinkBtns.Add(linkOne);
				}
				else
				{
					mLinkBtns2.Add(linkOne);
				}
			}
		}
	}
	
	//根据开关控制事件，图标 type 1-游戏展示，2-玩法攻略
	private void OnHandleLinkBtns(bool open, List<RgContainer> btns, int type)
	{
		//关闭
		if(open == false)
		{
			// Closing hides the buttons from last to first, through ReverseLinkAction.
			ReverseLinkAction(btns, btns.Count - 1, type);
		}
		else
		{
			// Opening shows the first button at once with a rotate effect. The rest follow from
			// index 1 through LinkBtnAction.
			if(btns.Count > 0)
			{
				UtilUI.ContRotXShowEffect(btns[0], 30);
				btns[0].active = true;
			}
			// With an empty or one-element list, LinkBtnAction(…, 1, …) clears the busy flag at
			// once.
			LinkBtnAction(btns, 1, true, type);
		}
	}
	//推链接动作 type 1-游戏展示，2-玩法攻略
	private void LinkBtnAction(List<RgContainer> btns, int index, bool isActive, int type)
	{
		// Once index passes the end, the busy flag for this row type is cleared so clicks work
		// again.
		if(index >= btns.Count)
		{
			if(type == 1)
			{
				mIsAction = false;
			}
			else
			{
				mIsAction2 = false;
			}
			return;
		}
		
		// Every 0.1 seconds the next step is scheduled and then btns[index] is shown. With three
		// buttons: button 0 shows at 0, button 1 at 0.1, and button 2 plus the flag reset at 0.2.
		RegisterDelay(() => 
		{
				if(index >= btns.Count)
				{
					if(type == 1)
					{
						mIsAction = false;
					}
					else
					{
						mIsAction2 = false;
					}
					return;
				}
				LinkBtnAction(btns, index + 1, isActive, type);
				btns[index].active = isActive;
			
				UtilUI.ContRotXShowEffect(btns[index], 30);
		}, 0.1f);
	}
	//关闭链接按钮动作
	private void ReverseLinkAction(List<RgContainer> btns, int index, int type)
	{
		// Below index 0 the row is fully hidden and the busy flag is cleared. An empty list starts
		// at -1, so the flag is cleared at once.
		if(index < 0)
		{
			if(type == 1)
			{
				mIsAction = false;
			}
			else
			{
				mIsAction2 = false;
			}
			return;
		}
		// Steps every 0.06 seconds, and each step schedules the next before hiding. With three
		// buttons, 2 hides at 0.06, 1 at 0.12, and 0 plus the flag reset at 0.18.
		RegisterDelay(() => 
		{
				if(index < 0)
				{
					if(type == 1)
					{
						mIsAction = false;
					}
					else
					{
						mIsAction2 = false;
					}
					return;
				}

				ReverseLinkAction(btns, index - 1, type);
				btns[index].active = false;
		}, 0.06f);
	}
	
	
	
	
	/*******************************************************************事件*************************************************************************************/
	//购买VIP
	private void ClickPay(GameObject _obj)
	{
		UtilG.Log("打开了  充值返利");
		// Slot 0 (and any caller) goes straight to the SDK pay action. The GameObject argument is
		// not read.
		TheSDK.instance.ZalvaliaPayAction();
	}
	
	
	//点击任务
	public void ClickTask(GameObject _obj)
	{
		// taskguide holds "dupId,checkPoint". Both are read through UtilG.Int, so a string with
		// fewer than two items throws IndexOutOfRangeException.
		string[] mTaskGuideStrArr = Dt.inst.dCub.taskguide.Split(',');
		int mDupkucateId = UtilG.Int(mTaskGuideStrArr[0]);
		int mCheckPoint = UtilG.Int(mTaskGuideStrArr[1]);
		// Works as a toggle: while a task bar exists, the click only destroys it.
		if(mTaskInfoCont != null)
		{
			mTaskInfoCont = mTaskInfoCont.Destory();
		}
		else
		{
			//还有至少一关可以战斗
			if(mCheckPoint >= 7)
			{
				if(mDupkucateId >= 8)
				{
					ShowTaskInfoBar(mDupkucateId);
				}
				else//引到下一关
				{
					RgNetwork.SendHttp(mRt, "action", "&key=h5", 0);
					if(Cf.IS_GUIDE)
					{
						// For stages 1 to 7, a pending guide step for that stage starts its guide
						// at step index 1. Otherwise the bar for the next stage is shown. For
						// example, stage 3 with Step_thirty_one not pending shows the bar for
						// stage 4.
						switch(mDupkucateId)
						{
							case 1://需要输入引导
								if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixteen))
								{
									Cf.GUIDE_STEP = Cf.GuideStep.Step_sixteen;
									Cf.GUIDE_STEP_IDX = 1;
									UI.instance.uMain.UpdateGuide();
								}
								else
								{
									mDupkucateId += 1;
									mCheckPoint = 1;
									ShowTaskInfoBar(mDupkucateId);
								}
								break;
							case 2:
								if(Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_seven))
								{
									Cf.GUIDE_STEP = Cf.GuideStep.Step_twenty_seven;
									Cf.GUIDE_STEP_IDX = 1;
									UI.instance.uMain.UpdateGuide();
								}
								else
								{
									mDupkucateId += 1;
									mCheckPoint = 1;
									ShowTaskInfoBar(mDupkucateId);
								}
								break;
							case 3:
								if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_one))
								{
									Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_one;
									Cf.GUIDE_STEP_IDX = 1;
									UI.instance.uMain.UpdateGuide();
								}
								else
								{
									mDupkucateId += 1;
									mCheckPoint = 1;
									ShowTaskInfoBar(mDupkucateId);
								}
								break;
							case 4:
								if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_five))
								{
									Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_five;
									Cf.GUIDE_STEP_IDX = 1;
									UI.instance.uMain.UpdateGuide();
								}
								else
								{
									mDupkucateId += 1;
									mCheckPoint = 1;
									ShowTaskInfoBar(mDupkucateId);
								}
								break;
							case 5:
								if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_nine))
								{
									Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_nine;
									Cf.GUIDE_STEP_IDX = 1;
									UI.instance.uMain.UpdateGuide();
								}
								else
								{
									mDupkucateId += 1;
									mCheckPoint = 1;
									ShowTaskInfoBar(mDupkucateId);
								}
								break;
							case 6:
								if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_three))
								{
									Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_three;
									Cf.GUIDE_STEP_IDX = 1;
									UI.instance.uMain.UpdateGuide();
								}
								else
								{
									mDupkucateId += 1;
									mCheckPoint = 1;
									ShowTaskInfoBar(mDupkucateId);
								}
								break;
							case 7:
								if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_seven))
								{
									Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_seven;
									Cf.GUIDE_STEP_IDX = 1;
									UI.instance.uMain.UpdateGuide();
								}
								else
								{
									mDupkucateId += 1;
									mCheckPoint = 1;
									ShowTaskInfoBar(mDupkucateId);
								}
								break;
						}
					}
				}
			}
			else
			{
				// An unfinished stage (checkpoint below 7) just shows its own bar.
				ShowTaskInfoBar(mDupkucateId);
			}
		}
	}
	
	//拿初始化数据
	public void ReceiveData()
	{
		
		// e, p and pp are "current/max" strings. For example, p = "35/60" gives powerCur 35 and
		// powerMax 60. A part that is not an integer makes int.Parse throw.
		string[] saveStr = Dt.inst.dCub.e.Split('/');
		string[] ePlus = Dt.inst.dCub.p.Split('/');
		powerCur = int.Parse(ePlus[0]);
		powerMax = int.Parse(ePlus[1]);
		string[] powerStr = Dt.inst.dCub.pp.Split('/');
		pkCur = int.Parse(powerStr[0]);
		pkMax = int.Parse(powerStr[1]);
		
		RDUnit mRDUnit = RDUnit.GetBaseByKindId(Dt.inst.dCub.img);
		KeyValuePair<string,string> mInfo=UtilItem.GetUIHeadInfo(mRDUnit);
		// The old avatar is destroyed before the new one is built from the unit's head info.
		mHeadIcon = mHeadIcon.Destory();
		mHeadIcon = RgCreator.CreateTexture(mHead, mInfo.Value, mInfo.Key, -47, -55, 2, UIWidget.Pivot.Bottom);
		
		mCharName = RgCreator.CreateText(mHead, Dt.inst.dCub.n,  8,-1, 22, 23, UIWidget.Pivot.Left, 0, 0xfaecbbff);
		mCharName.SetColor(0xffef03ff);
		mLevelNum = RgCreator.CreateText(mHead, "NGUI/Font/num",Dt.inst.dCub.l+"",  -38,-42.1f, 22, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
		mLevelNum.SetOutline(Color.black, 1, 1);
		// Experience percent: e = "30/120" gives 0.25 * 100 = 25, shown as "25%". The int cast
		// drops the fraction, so 33.3 shows as 33.
		mExpNum = RgCreator.CreateText(mHead, "NGUI/Font/num", (int)(float.Parse( saveStr[0] ) / float.Parse( saveStr[1])*100.0f) + "%", 39,-33.5f,  22, 18, UIWidget.Pivot.Center, 0, 0xfaecbbff);
		mExpNum.SetOutline(Color.black, 1, 1);
		mExpBar = RgCreator.CreateSprite( mHead, "externalNGUI/Atlas/Base/Base", "exp_bar", 41, -34, 0, UIWidget.Pivot.Center );
		// The fill amount is the same ratio, so "30/120" fills the bar to 0.25.
		mExpBar.SetFillAmount(0.0f, UIBasicSprite.FillDirection.Horizontal, 0.0f, ((float.Parse( saveStr[0] ) / float.Parse( saveStr[1])) ));
		
		// These caches are the starting points for later NumScroll animations and for the
		// countdown restart in UpdateTime.
		goldNum = Dt.inst.dCub.s;
		gemNum = Dt.inst.dCub.g;
		powerTime = Dt.inst.dCub.t;
		pkTime = Dt.inst.dCub.pt;
		mGoldNum.Text = Dt.inst.dCub.s+"";
		mGemNum.Text = Dt.inst.dCub.g+"";
		mPowerNum.Text =powerCur+"/"+powerMax;
		mPkNum.Text = pkCur+"/"+pkMax;
		
		
		// Countdowns start one second after the labels are filled.
		RegisterDelay(() =>
		{
			UpdateTime();
		}, 1f);
	}
	
	//更新名字
	public void UpdateName()
	{
		mCharName.Text = Dt.inst.dCub.n;
	}
	//更新时间
	private void UpdateTime()
	{
		// The previous power countdown is removed from mResource first, so repeated calls do not
		// stack timers.
		if(powerTimeCall != null)
		{
			mResource.UnRegisterTimedUpdate(powerTimeCall);
		}
		
		// The value UtilIcon.CountDown returns is kept, so the next call can pass it to
		// mResource.UnRegisterTimedUpdate.
		powerTimeCall = UtilIcon.CountDown(mResource, powerTime, 5, powerCur, powerMax, mPowerTime,mPowerNum, Cf.ItemKindEnum.Power);
		
		
		if(pkTimeCall != null)
		{
			mResource.UnRegisterTimedUpdate(pkTimeCall);
		}
		
		// The PK countdown follows the same pattern, with its own time, values and labels.
		pkTimeCall = UtilIcon.CountDown(mResource, pkTime, 30, pkCur, pkMax, mPkTime, mPkNum, Cf.ItemKindEnum.PVPPower);
		
		
	}
	
	//更新头像
	public void UpdateHead()
	{
		// Same lookup as in ReceiveData, but the new avatar is created at depth 10 instead of 2.
		RDUnit mRDUnit = RDUnit.GetBaseByKindId(Dt.inst.dCub.img);
		KeyValuePair<string,string> mInfo = UtilItem.GetUIHeadInfo( mRDUnit );
		mHeadIcon = mHeadIcon.Destory();
		mHeadIcon = RgCreator.CreateTexture(mHead, mInfo.Value, mInfo.Key, -47, -55, 10, UIWidget.Pivot.Bottom );
	}
	
	
	//更新右侧资源数量
	public void UpdateRightData()
	{
		
		// Scrolls from the cached values to the current dCub values. This must run before the
		// caches are refreshed below, or the scroll would start at the new value.
		mGoldNum.NumScroll(goldNum, Dt.inst.dCub.s, Cf.ItemKindEnum.Gold, 1);
		mGemNum.NumScroll(gemNum, Dt.inst.dCub.g, Cf.ItemKindEnum.Gem, 1);
		
		
		// Power and PK are parsed again from the "cur/max" strings, with the same format rules as
		// in ReceiveData.
		string[] ePlus = Dt.inst.dCub.p.Split('/');
		powerCur = int.Parse(ePlus[0]);
		powerMax = int.Parse(ePlus[1]);
		
		
		string[] tPowerStr = Dt.inst.dCub.pp.Split('/');
		pkCur = int.Parse(tPowerStr[0]);
		pkMax = int.Parse(tPowerStr[1]);
		
		mPowerNum.Text = powerCur+"/"+powerMax;
		mPkNum.Text = pkCur+"/"+pkMax;
		
		// The caches are refreshed only after the scrolls have read their old values.
		goldNum = Dt.inst.dCub.s;
		gemNum = Dt.inst.dCub.g;
		powerTime = Dt.inst.dCub.t;
		pkTime = Dt.inst.dCub.pt;
		
		// Restarts both countdowns with the new times. UpdateTime unregisters the old callbacks
		// first.
		UpdateTime();
	}
	
	
	//头像点起高亮
	private void IconPress(GameObject _obj, bool _pressed)
	{
		// The click parameter of the listener is expected to be the RgContainer that receives the
		// highlight. Releasing removes the highlight, and pressing replaces it.
		RgContainer toG = (RgContainer)RgView.GetListener(_obj).parameter;
		if(_pressed == false)
		{
			lightIcon = lightIcon.Destory();
		}
		else
		{
			lightIcon = lightIcon.Destory();
			lightIcon = RgCreator.CreateSprite(toG, "externalNGUI/Atlas/Base/Base", "icon_bg_2" ,0,0,2, UIWidget.Pivot.Center);
		}
	}
	private void IconClick(GameObject _obj)
	{
		RgContainer toG = (RgContainer)RgView.GetListener(_obj).parameter;
		lightIcon = lightIcon.Destory();
		lightIcon = RgCreator.CreateSprite(toG, "externalNGUI/Atlas/Base/Base", "icon_bg_2" ,0,0,2, UIWidget.Pivot.Center);
	}
	
	/// <summary>
	/// Clicking the avatar area opens the settings window.
	/// </summary>
	private void CharHeadClick(GameObject _obj)
	{
		mRt.UpdateWinSetting();
	}
	

	
	//更新右侧金币，宝石
	public void UpdateGoldAndGem()
	{
		// Sets the numbers at once, with no scroll. goldNum and gemNum are left unchanged, so a
		// later scroll still starts from the older cached value.
		mGemNum.Text = Dt.inst.dCub.g+"";
		mGoldNum.Text = Dt.inst.dCub.s+"";
	}
	
	//掉落图标飞行
	//**********************************************
	public void UpdateCollectTween(Cf.ItemKindEnum _kind,  Vector3 _worldPos, int _addNum = 0)
	{
		// Only Gem and Gold start a floating pickup, and each goes to its own label. Other kinds
		// are ignored.
		switch(_kind)
		{
			case Cf.ItemKindEnum.Gem:
				ShowAddDropTwo(mHomeInfo, mGemNum,_worldPos , UtilUI.GetPngByIdSmall(2001), _addNum, Cf.ItemKindEnum.Gem);
				break;
			case Cf.ItemKindEnum.Gold:
				ShowAddDropTwo(mHomeInfo, mGoldNum,_worldPos , UtilUI.GetPngByIdSmall(2002), _addNum, Cf.ItemKindEnum.Gold);
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Plays the pickup sound for the kind and shows a floating icon with the added amount. When
	/// its position tween ends, it is destroyed and the matching label scrolls to the current
	/// total.
	/// </summary>
	public void ShowAddDropTwo(RgContainer _parent, RgLabel _numLabel, Vector3 _worldPos,string dropIconName, int addNum,  Cf.ItemKindEnum type = Cf.ItemKindEnum.Gem)
	{
		if(type==Cf.ItemKindEnum.Gem)
		{
			Sound.instance.Play("externalSound/Effect/main_shuijing_collect");
		}
		else if(type==Cf.ItemKindEnum.Gold)
		{
			Sound.instance.Play("externalSound/Effect/main_golden_collect");
		}
		Vector2 tmpPos = new Vector2();
		Vector2 goalPos = new Vector2();
		// With the click-menu flag set, the start point is fixed at (-100, -200). Otherwise the
		// world position is projected through the scene camera into pixel space under _parent.
		if(Cf.IS_GET_GEM_OR_GOLD_CLICK_MENU)
		{
			goalPos = new Vector2(-100,-200);
		}
		else
		{
			tmpPos =  Cam.instance.cameraScene.WorldToScreenPoint(_worldPos);
			goalPos = NGUIMath.ScreenToPixels(tmpPos, _parent.tf);
		}
		
		RgContainer tShowCont = RgCreator.CreateContainer(_parent, "tShowCont", goalPos.x, goalPos.y, 0);
		RgSprite dropIcon = RgCreator.CreateSprite(tShowCont, "externalNGUI/Atlas/Base/Base", dropIconName, -20, 3, 0, UIWidget.Pivot.Center);
		dropIcon.SetScale(1.0f);
		RgLabel tAddNum = RgCreator.CreateText(tShowCont, "NGUI/Font/num", addNum+"",  22, 0,  22, 44, UIWidget.Pivot.Left, 0, 0xfaecbbff);
		tAddNum.SetOutline(Color.black, 2, 2);
		
		// A one-shot position tween lasting one second. Its end drives the cleanup below.
		TweenPosition mPos = tShowCont.SetTweenPos(0,100,1.0f, UITweener.Style.Once);
		// After one second the group starts a 0.5-second fade to alpha 0.
		tShowCont.RegisterDelay(()=>{
			tShowCont.SetTweenTowardAlpha(0, 0.5f, UITweener.Style.Once);
		}, 1.0f);
		// EventDelegate.Add with oneShot true runs this once. It scrolls from the cached count to
		// the dCub value and then stores that value as the new cache.
		EventDelegate.Add(mPos.onFinished, ()=>{
				tShowCont = tShowCont.Destory();
				if(_numLabel!=null)
				{
					if(type==Cf.ItemKindEnum.Gem)
					{
						_numLabel.NumScroll(gemNum, Dt.inst.dCub.g, Cf.ItemKindEnum.Gem, 1);
						gemNum = Dt.inst.dCub.g;
					}
					else if(type==Cf.ItemKindEnum.Gold)
					{
						_numLabel.NumScroll(goldNum, Dt.inst.dCub.s, Cf.ItemKindEnum.Gold, 1);
						goldNum = Dt.inst.dCub.s;
					}
				}
		}, true);
	}
	
	/// <summary>
	/// Flies a 32x32 drop icon from the projected world position to 30 to the right of _cont over
	/// 0.5 seconds with ease-in. On arrival it pulses the target sprite, sets the label text and
	/// pulses the label at 1.8.
	/// </summary>
	public void ShowAddDrop(RgContainer _parent, RgContainer _cont, RgSprite  _toSprite, RgLabel _numLabel, Vector3 _worldPos, string dropIconName, int addNum,  Cf.ItemKindEnum type = Cf.ItemKindEnum.Gem)
	{
		Vector2 tmpPos = (Vector2)Cam.instance.cameraScene.WorldToScreenPoint(_worldPos);
		Vector2 goalPos = NGUIMath.ScreenToPixels(tmpPos, _parent.tf);
		
		RgSprite dropIcon = RgCreator.CreateSprite(_parent, "externalNGUI/Atlas/Base/Base", dropIconName, goalPos.x, goalPos.y, 0, UIWidget.Pivot.Center);
		dropIcon.SetWH(32,32);
		
		// The target is local to _parent, so _cont is expected to share that coordinate space.
		TweenPosition dropMove = dropIcon.SetTweenTowardPos(_cont.X + 30, _cont.Y, .5f, UITweener.Style.Once);
		RgView.SetTweenMethod(dropMove, UITweener.Method.EaseIn);
		// Unlike ShowAddDropTwo, this sets the text straight from dCub and does not touch the
		// goldNum or gemNum caches.
		EventDelegate.Add(dropMove.onFinished, ()=>{
				dropIcon = dropIcon.Destory();
				UtilUI.ScalePingPangOnce(_toSprite);
				if(type==Cf.ItemKindEnum.Gem)
				{
					_numLabel.Text = Dt.inst.dCub.g+"";
				}
				else if(type==Cf.ItemKindEnum.Gold)
				{
					_numLabel.Text = Dt.inst.dCub.s+"";
				}
				UtilUI.ScalePingPangOnce(_numLabel, 1.8f);
		}, true);
	}

	//任务图标开启
	//**************************************************
	public void IsAddTaskIcon()
	{
		// Reads the same "dupId,checkPoint" pair as ClickTask, and needs at least two items.
		string[] mTaskGuideStrArr = Dt.inst.dCub.taskguide.Split(',');
		int mDupkucateId = UtilG.Int(mTaskGuideStrArr[0]);
		int mCheckPoint = UtilG.Int(mTaskGuideStrArr[1]);
		
		// No task icon while guide mode has Step_seven pending.
		if(Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_seven))
		{
			return;
		}
		// Stage 8 or above with checkpoint 8 or above counts as fully cleared, so no icon is
		// added.
		if(mDupkucateId >= 8 && mCheckPoint >= 8)//副本已经通关
		{
			return;
		}
		// Rule per stage n from 1 to 7, when done (checkpoint 7 or more): if that stage's guide
		// step is pending, add the type 3 guide icon, else the icon for n+1. The steps are 1
		// Step_thirteen, 2 twenty_seven, 3 thirty_one, 4 thirty_five, 5 thirty_nine, 6
		// forty_three, 7 forty_seven. Stage values not listed here add nothing.
		switch(mDupkucateId)
		{
			// Stage 1 has no checkpoint-0 branch. Any unfinished checkpoint adds the plain icon
			// for stage 1.
			case 1:
				if(mCheckPoint >= 7)//副本完成
				{
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirteen))//世界树Icon引导结束
					{
						AddTaskIcon(mDupkucateId, 3);
					}
					else
					{
						AddTaskIcon(mDupkucateId + 1);
					}
				}
				else
				{
					AddTaskIcon(mDupkucateId);
				}
				break;
			case 2:
				if(mCheckPoint >= 7)//副本完成
				{
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_seven))//世界树Icon引导结束
					{
						AddTaskIcon(mDupkucateId, 3);
					}
					else
					{
						AddTaskIcon(mDupkucateId + 1);
					}
				}
				else
				{
					// From stage 2 on, checkpoint 0 tests the previous stage's step. For example,
					// stage 4 at checkpoint 0 with Step_thirty_one pending gets AddTaskIcon(4, 3),
					// and otherwise type 1.
					if(mCheckPoint == 0)//不是第一次进入战斗
					{
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirteen))//引导完成
						{
							AddTaskIcon(mDupkucateId, 3);
						}
						else
						{
							AddTaskIcon(mDupkucateId, 1);
						}
					}
					else
					{
						AddTaskIcon(mDupkucateId);
					}
				}
				break;
			case 3:
				if(mCheckPoint >= 7)//副本完成
				{
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_one))//世界树Icon引导结束
					{
						AddTaskIcon(mDupkucateId, 3);
					}
					else
					{
						AddTaskIcon(mDupkucateId + 1);
					}
				}
				else
				{
					if(mCheckPoint == 0)//不是第一次进入战斗
					{
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_seven))//引导完成
						{
							AddTaskIcon(mDupkucateId, 3);
						}
						else
						{
							AddTaskIcon(mDupkucateId, 1);
						}
					}
					else
					{
						AddTaskIcon(mDupkucateId);
					}
				}
				break;
			case 4:
				if(mCheckPoint >= 7)//副本完成
				{
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_five))//世界树Icon引导结束
					{
						AddTaskIcon(mDupkucateId, 3);
					}
					else
					{
						AddTaskIcon(mDupkucateId + 1);
					}
				}
				else
				{
					if(mCheckPoint == 0)//不是第一次进入战斗
					{
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_one))//引导完成
						{
							AddTaskIcon(mDupkucateId, 3);
						}
						else
						{
							AddTaskIcon(mDupkucateId, 1);
						}
					}
					else
					{
						AddTaskIcon(mDupkucateId);
					}
				}
				break;
			case 5:
				if(mCheckPoint >= 7)//副本完成
				{
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_nine))//世界树Icon引导结束
					{
						AddTaskIcon(mDupkucateId, 3);
					}
					else
					{
						AddTaskIcon(mDupkucateId + 1);
					}
				}
				else
				{
					if(mCheckPoint == 0)//不是第一次进入战斗
					{
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_five))//引导完成
						{
							AddTaskIcon(mDupkucateId, 3);
						}
						else
						{
							AddTaskIcon(mDupkucateId, 1);
						}
					}
					else
					{
						AddTaskIcon(mDupkucateId);
					}
				}
				break;
			case 6:
				if(mCheckPoint >= 7)//副本完成
				{
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_three))//世界树Icon引导结束
					{
						AddTaskIcon(mDupkucateId, 3);
					}
					else
					{
						AddTaskIcon(mDupkucateId + 1);
					}
				}
				else
				{
					if(mCheckPoint == 0)//不是第一次进入战斗
					{
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_nine))//引导完成
						{
							AddTaskIcon(mDupkucateId, 3);
						}
						else
						{
							AddTaskIcon(mDupkucateId, 1);
						}
					}
					else
					{
						AddTaskIcon(mDupkucateId);
					}
				}
				break;
				
			case 7:
				if(mCheckPoint >= 7)//副本完成
				{
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_seven))//世界树Icon引导结束
					{
						AddTaskIcon(mDupkucateId, 3);
					}
					else
					{
						AddTaskIcon(mDupkucateId + 1);
					}
				}
				else
				{
					if(mCheckPoint == 0)//不是第一次进入战斗
					{
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_three))//引导完成
						{
							AddTaskIcon(mDupkucateId, 3);
						}
						else
						{
							AddTaskIcon(mDupkucateId, 1);
						}
					}
					else
					{
						AddTaskIcon(mDupkucateId);
					}
				}
				break;
				
			// Stage 8 done removes both the bar and the task icon and adds nothing. Stage 8
			// unfinished follows the same rules as the other stages, using Step_forty_seven.
			case 8:
				if(mCheckPoint >= 7)//副本完成
				{
					if(mTaskInfoCont != null)
					{
						mTaskInfoCont = mTaskInfoCont.Destory();
					}
					if(mTaskInfoParentCont != null)
					{
						mTaskInfoParentCont = mTaskInfoParentCont.Destory();
					}
				}
				else
				{
					if(mCheckPoint == 0)//不是第一次进入战斗
					{
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_seven))//引导完成
						{
							AddTaskIcon(mDupkucateId, 3);
						}
						else
						{
							AddTaskIcon(mDupkucateId, 1);
						}
					}
					else
					{
						AddTaskIcon(mDupkucateId);
					}
				}
				break;
		}
	}
	

	/// <summary>
	/// Places the task icon at the next free left row and replaces any earlier one. Type 3 clicks
	/// start a guide step. Other types open the task bar, unless one is already showing.
	/// </summary>
	public void AddTaskIcon(int _id, int _type = 1)
	{
		// Row index taken from the list count. For example, with the mail icon alone, Count 1
		// gives y = 160 - 75 = 85.
		int tColNum = mLeftMenuContList.Count;
		float mX2 = -145.0f;
		float mY = 160.0f;
		float mOffsetY = -75f;
		// Destroying the old icon also removes its child bar, but the old icon stays in
		// mLeftMenuContList.
		if(mTaskInfoParentCont != null)
		{
			mTaskInfoParentCont = mTaskInfoParentCont.Destory();
		}
			mTaskInfoParentCont = MenuIconBtn(mLeftIconMask, "home_btn_task",()=>{
				// A type 3 click sends the h5 action and sets the guide step for stage 1 to 7,
				// with the same step table as IsAddTaskIcon and step index 1. Stage 8 only sends
				// the action.
				if(_type == 3)//特殊触发 主要是副本第一次引导阶段，减少图标操作流程
				{
					RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=h5", 0);
					switch( _id )
					{
							case 1:
								Cf.GUIDE_STEP = Cf.GuideStep.Step_thirteen;
								Cf.GUIDE_STEP_IDX = 1;
								UI.instance.uMain.UpdateGuide();
								break;
							case 2:
								Cf.GUIDE_STEP = Cf.GuideStep.Step_twenty_seven;
								Cf.GUIDE_STEP_IDX = 1;
								UI.instance.uMain.UpdateGuide();
								break;
							case 3:
								Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_one;
								Cf.GUIDE_STEP_IDX = 1;
								UI.instance.uMain.UpdateGuide();
								break;
							case 4:
								Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_five;
								Cf.GUIDE_STEP_IDX = 1;
								UI.instance.uMain.UpdateGuide();
								break;
							case 5:
								Cf.GUIDE_STEP = Cf.GuideStep.Step_thirty_nine;
								Cf.GUIDE_STEP_IDX = 1;
								UI.instance.uMain.UpdateGuide();
								break;
							case 6:
								Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_three;
								Cf.GUIDE_STEP_IDX = 1;
								UI.instance.uMain.UpdateGuide();
								break;
							case 7:
								Cf.GUIDE_STEP = Cf.GuideStep.Step_forty_seven;
								Cf.GUIDE_STEP_IDX = 1;
								UI.instance.uMain.UpdateGuide();
								break;
							case 8:
								break;
					}
				}
				else
				{
					// While a bar exists, clicks are ignored. The bar removes itself after about
					// 3.5 seconds.
					if(mTaskInfoCont != null)
					{
						return;
					}
					ShowTaskInfoBar(_id, _type);
				}
			},
			mX2, mY + tColNum * mOffsetY, 0, 1, 0);
			
			mTaskInfoParentCont.SetScale(0.8f);
			
			// The type 3 icon gets a pulsing question mark, a looping click animation and a finger
			// that moves back and forth.
			if(_type == 3)
			{
				RgSprite f = RgCreator.CreateSprite(mTaskInfoParentCont, "externalNGUI/Atlas/Base/Base", "question_mark", 26,35, 5, UIWidget.Pivot.Center);
				f.SetTweenScale(0.7f, 0.5f, UITweener.Style.PingPong);
				
				//引导点击动画
				RgAnimation tClickAnim = RgCreator.CreateAnimation(mTaskInfoParentCont, "externalNGUI/Atlas/Anim/guide/guide", 0, 0, 25, UIWidget.Pivot.Center);
				tClickAnim.Play(1, 30);
				tClickAnim.SetScale(1.5f);
				tClickAnim.SetColor(0xfff462ff);
				// Every second the guide animation is destroyed and created again, so it starts
				// over from frame 1.
				mTaskInfoParentCont.RegisterTimedUpdate(() => {
					tClickAnim = tClickAnim.Destory();
					tClickAnim = RgCreator.CreateAnimation(mTaskInfoParentCont, "externalNGUI/Atlas/Anim/guide/guide", 0, 0, 25, UIWidget.Pivot.Center);
					tClickAnim.Play(1, 30);
					tClickAnim.SetScale(1.5f);
					tClickAnim.SetColor(0xfff462ff);
					}, 1f, false);
				RgTexture tftn = RgCreator.CreateTexture(mTaskInfoParentCont, "internalNGUI/Textures/Guide/finger", "finger", 0, 0, 26, UIWidget.Pivot.TopLeft);
				tftn.SetTweenPos(-10, 10, 0.5f, UITweener.Style.PingPong);
			}
			
			
			// Every type except 3 opens its task bar at once. That bar uses the default type 1.
			if(_type != 3)
			{
				
				ShowTaskInfoBar(_id);
			}
			
			// Appended last, so the next left icon is placed one row below this one.
			mLeftMenuContList.Add(mTaskInfoParentCont);
	}
	
	//显示任务条
	public void ShowTaskInfoBar(int id, int type = 1)//type=1副本任务，2开启关卡任务
	{
		UtilG.Log("显示任务条===============ShowTaskInfoBar=========================>>>>");
		
		// Types 1, 2, 5 and 6 each own one bar field under one parent icon. An earlier bar of the
		// same type is replaced, and the call stops if the parent icon is missing.
		RgContainer tCont = null;
		
		// Each bar holds an inner container offset 70 to the right of its icon, and the
		// background, head and text are built inside it.
		if(type == 1)
		{
			//任务条容器
			if(mTaskInfoCont != null)
			{
				mTaskInfoCont = mTaskInfoCont.Destory();
			}
			if(mTaskInfoParentCont == null)
			{
				return;
			}
			mTaskInfoCont = RgCreator.CreateContainer(mTaskInfoParentCont, "mTaskInfoCont", 0, 0, 1);
			
			//内部容器
			tCont = RgCreator.CreateContainer(mTaskInfoCont, "tCont",  70, 0, 1);
		}
		else if(type == 2)
		{
			//开启关卡任务条容器
			if(mOpenBuildTaskIconCont != null)
			{
				mOpenBuildTaskIconCont = mOpenBuildTaskIconCont.Destory();
			}
			if(mOpenBuildParentCont == null)
			{
				return;
			}
			mOpenBuildTaskIconCont = RgCreator.CreateContainer(mOpenBuildParentCont, "mOpenBuildTaskIconCont", 0, 0, 1);
			//内部容器
			tCont = RgCreator.CreateContainer(mOpenBuildTaskIconCont, "tCont",  70, 0, 1);
		}
		else if(type == 5)
		{
			//关卡容器
			if(mRuneTaskIconCont != null)
			{
				mRuneTaskIconCont = mRuneTaskIconCont.Destory();
			}
			if(mRuneTaskCont == null)
			{
				return;
			}
			mRuneTaskIconCont = RgCreator.CreateContainer(mRuneTaskCont, "mRuneTaskIconCont", 0, 0, 1);
			//内部容器
			tCont = RgCreator.CreateContainer(mRuneTaskIconCont, "tCont",  70, 0, 1);
		}
		else if(type == 6)
		{
			//召唤任务条容器
			if(mSummonTaskBarCont != null)
			{
				mSummonTaskBarCont = mSummonTaskBarCont.Destory();
			}
			if(mSummonTaskCont == null)
			{
				return;
			}
			mSummonTaskBarCont = RgCreator.CreateContainer(mSummonTaskCont, "mSummonTaskBarCont", 0, 0, 1);
			//内部容器
			tCont = RgCreator.CreateContainer(mSummonTaskBarCont, "tCont",  70, 0, 1);
		}
		
		
			//任务条背景
			RgSprite tTaskTxtBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_18", 0, 0, 3, UIWidget.Pivot.Left);
			// The sliced background is sized once the text width is known.
			tTaskTxtBg.SetStyle(UIBasicSprite.Type.Sliced);
			
			//增加事件
			UIEventListener tCalBg = tTaskTxtBg.GetEventLis(false, false);
			// The click is decided by type. Type 1 opens the world map on the stage, type 2 guides
			// to an unlocked building, type 4 does nothing, type 5 opens the pet window and type 6
			// goes to summon.
			tCalBg.onClick += (GameObject _obj) =>
			{
				
				// For type 1 the other views are closed, the world map opens, stage id is selected
				// and the map slides to the block with the same number, for ids 1 to 8.
				if(type ==1)
				{
					mRt.RemoveWinAd();
					mRt.RemoveInitial();
					mRt.RemoveUBg();
					UI.instance.uMain.UpdateWorldMap();
					if(UI.instance.uMain.uWorldMap != null)
					{
						UI.instance.uMain.uWorldMap.SelectClick(id);
						//滑动界面
						switch(id)
						{
							case 1:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block1, true);
								break;
							case 2:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block2, true);
								break;
							case 3:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block3, true);
								break;
							case 4:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block4, true);
								break;
							case 5:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block5, true);
								break;
							case 6:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block6, true);
								break;
							case 7:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block7, true);
								break;
							case 8:
								UI.instance.uMain.uWorldMap.SlideMap(UWorldMap.MapPart.Block8, true);
								break;
						}
					}
				}
				else if(type == 3)//开启任务触发进入系统
				{
				}
				else if(type == 2)//开启关卡前往
				{
					// Ids 80 to 86 act only when the player level is at least the unlock level of
					// the matching function. Below it the click does nothing.
					switch(id)
					{
						case 80://竞技场
							// Covers the shelter guide, moves the camera to the building and, when
							// the move ends, sets the building's guide step at index 1 and calls
							// GuideBuildingTweenEnd.
							if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(2))
							{
								UtilG.Log("开启竞技场===============================》》》》》");
								GuideManager.ShelterGuide();
								EHomeScene.instance.SetSceneBuildCamPos(Cf.BuildEnum.JingJiChang, false, ()=>
								{
									UtilG.Log("移动完成===============================》》》》》");
									Cf.GUIDE_STEP = Cf.GuideStep.Step_eighty;
									Cf.GUIDE_STEP_IDX = 1;
									EHomeScene.instance.GuideBuildingTweenEnd();
								}, true, true, true);
							}
							break;
						case 81://魔法商店
							if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(6))
							{
								GuideManager.ShelterGuide();
								EHomeScene.instance.SetSceneBuildCamPos(Cf.BuildEnum.MagicShop, false, ()=>
								{
									UtilG.Log("移动完成===============================》》》》》");
									Cf.GUIDE_STEP = Cf.GuideStep.Step_eighty_one;
									Cf.GUIDE_STEP_IDX = 1;
									EHomeScene.instance.GuideBuildingTweenEnd();
								}, true, true, true);
							}
							break;
						case 82://酒馆
							if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(7))
							{
								GuideManager.ShelterGuide();
								EHomeScene.instance.SetSceneBuildCamPos(Cf.BuildEnum.Pubs, false, ()=>
								{
									UtilG.Log("移动完成===============================》》》》》");
									Cf.GUIDE_STEP = Cf.GuideStep.Step_eighty_two;
									Cf.GUIDE_STEP_IDX = 1;
									EHomeScene.instance.GuideBuildingTweenEnd();
								}, true, true, true);
							}
							break;
						case 83://酒馆，去世界树
							// Id 83 reports its step to the server, clears it locally, then sets
							// Step_nineteen and opens the world map instead of moving the camera.
							if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(1))
							{
								RgNetwork.SendHttp(mRt, "guide", "&a="+UtilG.Int(Cf.GuideStep.Step_eighty_three), 0);
								Cf.RemoveGuideInfo(Cf.GuideStep.Step_eighty_three);//清除掉服务器中和本地的数据，防止系统退出后再打开又跳出的问题
								
								GuideManager.ShelterGuide();
								
								Cf.GUIDE_STEP = Cf.GuideStep.Step_nineteen;
								Cf.GUIDE_STEP_IDX = 1;
								mRt.UpdateWorldMap();
								mRt.RemoveInitial();
							}
							break;
						case 84://寓神殿
							if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(8))
							{
								GuideManager.ShelterGuide();
								EHomeScene.instance.SetSceneBuildCamPos(Cf.BuildEnum.YuShenTan, true, ()=>
								{
									UtilG.Log("移动完成===============================》》》》》");
									Cf.GUIDE_STEP = Cf.GuideStep.Step_eighty_four;
									Cf.GUIDE_STEP_IDX = 1;
									EHomeScene.instance.GuideBuildingTweenEnd();
								}, true, true, true);
							}
							break;
						case 85://试炼塔
							if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(9))
							{
								GuideManager.ShelterGuide();
								EHomeScene.instance.SetSceneBuildCamPos(Cf.BuildEnum.ShiLianTa, true, ()=>
								{
									UtilG.Log("移动完成===============================》》》》》");
									Cf.GUIDE_STEP = Cf.GuideStep.Step_eighty_five;
									Cf.GUIDE_STEP_IDX = 1;
									EHomeScene.instance.GuideBuildingTweenEnd();
								}, true, true, true);
							}
							break;
						case 86://生命湖
							if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(10))
							{
								GuideManager.ShelterGuide();
								EHomeScene.instance.SetSceneBuildCamPos(Cf.BuildEnum.Pool, true, ()=>
								{
									UtilG.Log("移动完成===============================》》》》》");
									Cf.GUIDE_STEP = Cf.GuideStep.Step_eighty_six;
									Cf.GUIDE_STEP_IDX = 1;
									EHomeScene.instance.GuideBuildingTweenEnd();
								}, true, true, true);
							}
							break;
					}
				}
				else if(type == 4)//符文任务条
				{
					return;
				}
				else if(type == 5)//打开符文界面
				{
					UtilG.Log("打开符文面板====================》》》");
					mRt.UpdateWinPet();
				}
				else if(type == 6)//打开召唤界面
				{
					UtilG.Log("前去召唤========================》》》");
					EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Summon, true);
					mRt.UpdateWinSummon();
				}
			};
			
			//神祖头像
			RgSprite tShenzhuHead = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "shenzhu_head", 0, 20, 4, UIWidget.Pivot.Left);
			
			//任务内容
			RgLabel tTaskInfoTxt = RgCreator.CreateText(tCont,SetDupkucateStr(id, type), 40, 0,  22, 22, UIWidget.Pivot.Left, 0, 0xfaecbbff);
			tTaskInfoTxt.SetOutline(Color.black, 1, 1);
			
			//根据字符长度重新设定背景长度
			tTaskTxtBg.SetWH(tTaskInfoTxt.Width + 155, 82);
			// The background width is the text width plus 155, and the head goes 39 past the text.
			// Text 200 wide gives a 355x82 background with the head at x 239.
			tShenzhuHead.X = 39 + tTaskInfoTxt.Width;
			
			RgAnimation tClickAnim = null;
			RgTexture tftn = null;
			//引导时去注册
			if(IsAddClickAnim(id))
			{
				// The guide pointer shows only when IsAddClickAnim reports a pending step for this
				// id.
				tClickAnim = RgCreator.CreateAnimation(tCont, "externalNGUI/Atlas/Anim/guide/guide", 138, 0, 25, UIWidget.Pivot.Center);
				tClickAnim.Play(1, 30);
				tClickAnim.SetScale(1.5f);
				tClickAnim.SetColor(0xfff462ff);
				// As with the task icon, the animation is created again every second so it keeps
				// playing.
				tCont.RegisterTimedUpdate(() => { 
					tClickAnim = tClickAnim.Destory();
					tClickAnim = RgCreator.CreateAnimation(tCont, "externalNGUI/Atlas/Anim/guide/guide", 138, 0, 25, UIWidget.Pivot.Center);
					tClickAnim.Play(1, 30);
					tClickAnim.SetScale(1.5f);
					tClickAnim.SetColor(0xfff462ff);
					}, 1f, false);
				tftn = RgCreator.CreateTexture(tCont, "internalNGUI/Textures/Guide/finger", "finger", 138, 0, 26, UIWidget.Pivot.TopLeft);
				tftn.SetTweenPos(-10, 10, 0.5f, UITweener.Style.PingPong);
			}
			
			
			// After 3 seconds every part fades to alpha 0 over 0.5 seconds. Another 0.5 seconds
			// later, IS_SHOW_TASKBAR is cleared and this type's bar is destroyed, so the bar lives
			// about 3.5 seconds.
			tCont.RegisterDelay(()=>
			{
				float mTime = 0.5f;
				tTaskTxtBg.SetTweenTowardAlpha(0, mTime, UITweener.Style.Once);
				tShenzhuHead.SetTweenTowardAlpha(0, mTime, UITweener.Style.Once);
				tTaskInfoTxt.SetTweenTowardAlpha(0, mTime, UITweener.Style.Once);
				if(tClickAnim != null)tClickAnim.SetTweenTowardAlpha(0, mTime, UITweener.Style.Once);
				if(tftn != null)tftn.SetTweenTowardAlpha(0, mTime, UITweener.Style.Once);
				tCont.RegisterDelay(() =>{ 
					Cf.IS_SHOW_TASKBAR = false;
					if(type == 1)
					{
						mTaskInfoCont = mTaskInfoCont.Destory();
					}
					else if(type == 2)
					{
						mOpenBuildTaskIconCont = mOpenBuildTaskIconCont.Destory();
					}
					else if(type == 5)
					{
						mRuneTaskIconCont = mRuneTaskIconCont.Destory();
					}
					else if(type == 6)
					{
						mSummonTaskBarCont = mSummonTaskBarCont.Destory();
					}
					}, mTime);
			}, 3);
	}
	/// <summary>
	/// Returns true when the guide pointer should be shown for this task id.
	/// </summary>
	private bool IsAddClickAnim(int _id)
	{
		bool temp = false;
		// Ids 1 to 8 map to Step_sixty through Step_sixty_seven. Ids 80 to 86 also need the player
		// level to reach the function's unlock level. Any other id gives false.
		switch(_id)
		{
			case 1:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty))//第八步引导需要提示
				{
					temp = true;
				}
				break;
			case 2:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty_one))//第八步引导需要提示
				{
					temp = true;
				}
				break;
			case 3:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty_two))//第八步引导需要提示
				{
					temp = true;
				}
				break;
			case 4:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty_three))//第八步引导需要提示
				{
					temp = true;
				}
				break;
			case 5:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty_four))//第八步引导需要提示
				{
					temp = true;
				}
				break;
			case 6:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty_five))//第八步引导需要提示
				{
					temp = true;
				}
				break;
			case 7:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty_six))//第八步引导需要提示
				{
					temp = true;
				}
				break;
			case 8:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixty_seven))//第八步引导需要提示
				{
					temp = true;
				}
				break;
				
			case 80:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty))//竞技场
				{
					if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(2))
					{
						temp = true;
					}
				}
				break;
			case 81:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_one))//魔法商店
				{
					if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(6))
					{
						temp = true;
					}
				}
				break;
			case 82:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_two))//酒馆
				{
					if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(7))
					{
						temp = true;
					}
				}
				break;
			case 83:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_three))//酒馆
				{
					if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(1))
					{
						temp = true;
					}
				}
				break;
			case 84:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_four))//魔法矿山
				{
					if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(8))
					{
						temp = true;
					}
				}
				break;
			case 85:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_five))//神之泪
				{
					if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(9))
					{
						temp = true;
					}
				}
				break;
			case 86:
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_six))//生命湖
				{
					if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(10))
					{
						temp = true;
					}
				}
				break;
		}
		return temp;
	}
	
	/// <summary>
	/// Chooses the bar text from language group 2 by id, with a default entry for unknown ids.
	/// Types 5 and 6 replace it with the description from RDBuild.GetRuneTaskInfo(_id).
	/// </summary>
	private string SetDupkucateStr(int _id, int _type)
	{
		string str = string.Empty;
		switch(_id)
		{
			case 1:
				str = Lang.inst().Get(2, 582);
				break;
			case 2:
				str = Lang.inst().Get(2, 583);
				break;
			case 3:
				str = Lang.inst().Get(2, 584);
				break;
			case 4:
				str = Lang.inst().Get(2, 585);
				break;
			case 5:
				str = Lang.inst().Get(2, 586);
				break;
			case 6:
				str = Lang.inst().Get(2, 587);
				break;
			case 7:
				str = Lang.inst().Get(2, 588);
				break;
			case 8:	
				str = Lang.inst().Get(2, 589);
				break;
				
			// Ids 80 to 86 give the unlocked text once the level is reached. Below that, a second
			// entry is formatted with the required level in place of {0}.
			case  80:
				if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(2))
				{
					str = Lang.inst().Get(2, 591);
				}else{
					str = String.Format(Lang.inst().Get(2, 592), RDBuild.GetFunctionUnlockLv(2));
				}
				break;
			case  81:
				if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(6))
				{
					str = Lang.inst().Get(2, 593);
				}else{
					str = String.Format(Lang.inst().Get(2, 594), RDBuild.GetFunctionUnlockLv(6));
				}
				break;
			case  82:
				if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(7))
				{
					str = Lang.inst().Get(2, 595);
				}else{
					str = String.Format(Lang.inst().Get(2, 596), RDBuild.GetFunctionUnlockLv(7));
				}
				break;
			case  83:
				if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(1))
				{
					str = Lang.inst().Get(2, 597);
				}else{
					str = String.Format(Lang.inst().Get(2, 598), RDBuild.GetFunctionUnlockLv(1));
				}
				break;
			case  84:
				if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(8))
				{
					str = Lang.inst().Get(2, 599);
				}else{
					str = String.Format(Lang.inst().Get(2, 601), RDBuild.GetFunctionUnlockLv(8));
				}
				break;
			case  85:
				if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(9))
				{
					str = Lang.inst().Get(2, 602);
				}else{
					str = String.Format(Lang.inst().Get(2, 603), RDBuild.GetFunctionUnlockLv(9));
				}
				break;
			case  86:
				if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(10))
				{
					str = Lang.inst().Get(2, 604);
				}else{
					str = String.Format(Lang.inst().Get(2, 605), RDBuild.GetFunctionUnlockLv(10));
				}
				break;
				
			default:
				str = Lang.inst().Get(2, 606);
				break;
		}
		// Types 5 and 6 both read from GetRuneTaskInfo, so the id must exist there or .desc is
		// read from whatever that call returns.
		if(_type == 5)
		{
			str = RDBuild.GetRuneTaskInfo(_id).desc;
		}
		else if(_type == 6)
		{
			str = RDBuild.GetRuneTaskInfo(_id).desc;
		}
		return str;
	}
	
	//返回是否是特写任务条
	private bool GetIsTaskEf(int _dupId, int _checkPoint)
	{
		// True only in guide mode, with checkpoint 7 or more, and with the stage's guide step
		// pending for stages 1 to 7. Stage 8, other stages and every other case give false.
		if(_checkPoint >= 7 && Cf.IS_GUIDE)//引导前先移除事件,只对非城市专用
		{
			switch(_dupId)
			{
				case 1://需要输入引导
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixteen))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 2:
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_twenty_seven))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 3:
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_one))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 4:
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_five))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 5:
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_thirty_nine))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 6:
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_three))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 7:
					if(Cf.IsHaveGuide(Cf.GuideStep.Step_forty_seven))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 8:
						return false;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Destroys the type 1 bar if it exists and removes itself from timed updates, so it runs only
	/// once after being registered.
	/// </summary>
	private void TaskCallBack()
	{
		if(mTaskInfoCont != null)
		{
			mTaskInfoCont.Destory();
			mTaskInfoCont = null;
		}
		UnRegisterTimedUpdate(TaskCallBack);
	}
	//开启任务条**************************************
	//-----------------
	/// <summary>
	/// Ises the add open build task icon.
	/// </summary>
	/// <param name='_bool'>
	/// _bool .表示不是第一次进入游戏（会引起引导），  true 是  false  否
	/// </param>
	public void IsAddOpenBuildTaskIcon(bool _bool = true)
	{
		// The old bar and icon are always removed first, so if no step is pending the column ends
		// up with no unlock icon.
		if(mOpenBuildTaskIconCont != null)
		{
			mOpenBuildTaskIconCont = mOpenBuildTaskIconCont.Destory();
		}
		if(mOpenBuildParentCont != null)
		{
			mOpenBuildParentCont = mOpenBuildParentCont.Destory();
		}
		
		
		//第一个引导前隐藏图标
		if(Cf.IsHaveGuide(Cf.GuideStep.Step_ten))
		{
			// While Step_ten is still pending, the icon stays hidden.
			return;
		}
		// Only the first pending step in this order gets an icon: 80, 81, 82, 83, 86, 84, 85. The
		// icon is lit when the player level reaches that function's unlock level and grey
		// otherwise. For example, with 81 and 84 pending and the level too low for function 6, the
		// result is a grey icon for 81.
		if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty))
		{
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(2))
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty), _bool, true);
			}
			else
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty), _bool, false);
			}
		}
		else if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_one))
		{
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(6))
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_one), _bool, true);
			}
			else
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_one), _bool, false);
			}
		}
		else if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_two))
		{
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(7))
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_two), _bool, true);
			}
			else
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_two), _bool, false);
			}
		}
		else if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_three))
		{
                if (Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(1))
                {
                    AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_three), _bool, true);
                }
                else
                {
                    AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_three), _bool, false);
                }
		}
		else if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_six))
		{
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(10))
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_six), _bool, true);
			}
			else
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_six), _bool, false);
			}
		}
		else if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_four))
		{
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(8))
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_four), _bool, true);
			}
			else
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_four), _bool, false);
			}
		}
		else if(Cf.IsHaveGuide(Cf.GuideStep.Step_eighty_five))
		{
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(9))
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_five), _bool, true);
			}
			else
			{
				AddOpenBuildTaskIcon(UtilG.Int(Cf.GuideStep.Step_eighty_five), _bool, false);
			}
		}
		
	}
	
	//开启-对应功能开启时的icon
	//---------------
	private void AddOpenBuildTaskIcon(int _id, bool _bool = true, bool _IsOpen = false)
	{
		// Places the unlock icon at the next free left row. _id is the integer value of the guide
		// step, and ShowTaskInfoBar reads it as a type 2 id from 80 to 86.
		int tColNum = mLeftMenuContList.Count;
		float mX2 = -145.0f;
		float mY = 160.0f;
		float mOffsetY = -75f;
		if(mOpenBuildParentCont != null)
		{
			mOpenBuildParentCont = mOpenBuildParentCont.Destory();
		}
		
		// A click shows the type 2 bar, unless one is already showing.
		mOpenBuildParentCont = MenuIconBtn(mLeftIconMask, "home_btn_open",()=>{
				if(mOpenBuildTaskIconCont != null)
				{
					return;
				}
				ShowTaskInfoBar(_id, 2);
		},
		mX2, mY + tColNum * mOffsetY, 0, 1, 0);
		mOpenBuildParentCont.SetScale(0.8f);
		
		// Lit icons get a question mark that pulses in scale. Locked icons get a grey question
		// mark with no tween.
		if(_IsOpen)
		{
			RgSprite f = RgCreator.CreateSprite(mOpenBuildParentCont, "externalNGUI/Atlas/Base/Base", "question_mark", 26,35, 5, UIWidget.Pivot.Center);
			f.SetTweenScale(0.7f, 0.5f, UITweener.Style.PingPong);
		}
		else
		{
			RgSprite f = RgCreator.CreateSprite(mOpenBuildParentCont, "externalNGUI/Atlas/Base/Base", "question_mark_grey", 26,35, 5, UIWidget.Pivot.Center);
		}
		
		
		mLeftMenuContList.Add(mOpenBuildParentCont);
	}
	
	//开启pvp图标
	private void IsAddPvpPrompt()
	{
		// The PvP icon appears only after the arena guide step (Step_eighty) is no longer pending
		// and the level reaches the unlock level of function 2.
		if(mPvpPromptCont != null)
		{
			mPvpPromptCont = mPvpPromptCont.Destory();
		}
		if(!Cf.IsHaveGuide(Cf.GuideStep.Step_eighty))
		{
			if(Dt.inst.dCub.l >= RDBuild.GetFunctionUnlockLv(2))
			{
				AddPvpPrompt(1000, true);
			}
		}
	}
	
	private void AddPvpPrompt(int _id, bool _bool = true)
	{
		int tColNum = mLeftMenuContList.Count;
		float mX2 = -145.0f;
		float mY = 160.0f;
		float mOffsetY = -75f;
		if(mPvpPromptCont != null)
		{
			mPvpPromptCont = mPvpPromptCont.Destory();
		}
		
		// A click opens the PK window and then sets its style to 2. The badge count is dCub.pnum,
		// and _effect false means no particle.
		mPvpPromptCont = MenuIconBtn(mLeftIconMask, "home_btn_pvp",()=>{
			
			UI.instance.uMain.UpdateWinPk();
			UI.instance.uMain.uWinPk.style = 2;
		},
		mX2, mY + tColNum * mOffsetY, 0, 1, Dt.inst.dCub.pnum, false);
		mPvpPromptCont.SetScale(0.8f);
		
		
		mLeftMenuContList.Add(mPvpPromptCont);
	}
	
	
	//符文任务条
	private void IsAddRuneTaskPrompt()
	{
		// The rune icon shows once the stage is 2 or higher, or the checkpoint is 7 or higher.
		if(mRuneTaskCont != null)
		{
			mRuneTaskCont = mRuneTaskCont.Destory();
		}
		
		string[] mTaskGuideStrArr = Dt.inst.dCub.taskguide.Split(',');
		int mDupkucateId = UtilG.Int(mTaskGuideStrArr[0]);
		int mCheckPoint = UtilG.Int(mTaskGuideStrArr[1]);
		
		bool isOpen = false;
		
		if(mDupkucateId >= 2)//副本已经到神殿外
		{
			isOpen = true;
		}
		else if(mCheckPoint >= 7)//副本完成
		{
			isOpen = true;
		}
		
		
		// RuneTaskListData holds [task id, ready flag] and needs at least two entries. An id of 0
		// or 10000 and above adds no icon.
		if(isOpen && Cf.RuneTaskListData != null && Cf.RuneTaskListData.Count >= 2)
		{
			if(Cf.RuneTaskListData[0] >= 10000)
			{
				return;
			}
			
			if(Cf.RuneTaskListData[0] == 0)
			{
				return;
			}
			
			// A flag of 1 builds the lit, ready icon. Any other value builds the grey one.
			if(Cf.RuneTaskListData[1] == 1)
			{
				AddRuneTaskPrompt(Cf.RuneTaskListData[0], true, true);
			}
			else
			{
				AddRuneTaskPrompt(Cf.RuneTaskListData[0], true, false);
			}
		}
	}
	
	
	
	
	
	/// <summary>
	/// Places the rune icon at the next free left row. Ids 1001 and 1002 use home_btn_rune, and
	/// every other id uses home_btn_rune_2.
	/// </summary>
	private void AddRuneTaskPrompt(int _id, bool _bool = true, bool _IsOpen = false)
	{
		int tColNum = mLeftMenuContList.Count;
		float mX2 = -145.0f;
		float mY = 160.0f;
		float mOffsetY = -75f;
		if(mRuneTaskCont != null)
		{
			mRuneTaskCont = mRuneTaskCont.Destory();
		}
		
		
		
		
		string icon = string.Empty;
		
		switch(_id)
		{
			case 1001:
				icon = "home_btn_rune";
				break;
			case 1002:
				icon = "home_btn_rune";
				break;
			default:
				icon = "home_btn_rune_2";
				break;
		}
		
		mRuneTaskCont = MenuIconBtn(mLeftIconMask, icon,()=>{
			
			//点开方清除任务条,前往宝箱界面
			if(_IsOpen)
			{
				// A ready icon sends the h8 action with a=1 and the task id in c. A not-ready icon
				// shows the type 5 bar instead, unless one is already showing.
				RgNetwork.SendHttp(mRt, "action", "&key=h8&a=1&c="+_id, _id);//通知服务器开启，本事件只触发一次
			}
			else
			{
				if(mRuneTaskIconCont != null)
				{
					return;
				}
				ShowTaskInfoBar(_id, 5);
			}
			
		},
		mX2, mY + tColNum * mOffsetY, 0, 1, 0);
		
		mRuneTaskCont.SetScale(0.8f);
		// Added to the list before the question-mark sprite. The row was already fixed from the
		// count when the icon was created.
		mLeftMenuContList.Add(mRuneTaskCont);
		
		
		
		if(_IsOpen)
		{
			//提示箭头
			RgSprite f = RgCreator.CreateSprite(mRuneTaskCont, "externalNGUI/Atlas/Base/Base", "question_mark", 26,35, 5, UIWidget.Pivot.Center);
			f.SetTweenScale(0.7f, 0.5f, UITweener.Style.PingPong);
		}
		else
		{
			//未开启
			RgSprite f = RgCreator.CreateSprite(mRuneTaskCont, "externalNGUI/Atlas/Base/Base", "question_mark_grey", 26,35, 5, UIWidget.Pivot.Center);
		}
	}
	
	
	//召唤任务条
	private void IsAddSummonTaskPrompt()
	{
		// Same flow as the rune icon, but with no stage check. It is skipped only while Step_three
		// is pending.
		if(mSummonTaskCont != null)
		{
			mSummonTaskCont = mSummonTaskCont.Destory();
		}
		
		if(Cf.IsHaveGuide(Cf.GuideStep.Step_three))//引导开启中，不触发任务条
		{
			return;
		}
		
		// SummonTaskListData follows the rune layout: [id, ready flag], with at least two entries.
		// An id of 0 or 10000 and above adds no icon.
		if(Cf.SummonTaskListData != null && Cf.SummonTaskListData.Count >= 2)
		{
			if(Cf.SummonTaskListData[0] >= 10000)
			{
				return;
			}
			
			if(Cf.SummonTaskListData[0] == 0)
			{
				return;
			}
			
			if(Cf.SummonTaskListData[1] == 1)
			{
				AddSummonTaskPrompt(Cf.SummonTaskListData[0], true, true);
			}
			else
			{
				AddSummonTaskPrompt(Cf.SummonTaskListData[0], true, false);
			}
		}
	}
	
	/// <summary>
	/// Places the summon icon at the next free left row, always with the home_btn_summon sprite.
	/// </summary>
	private void AddSummonTaskPrompt(int _id, bool _bool = true, bool _IsOpen = false)
	{
		int tColNum = mLeftMenuContList.Count;
		float mX2 = -145.0f;
		float mY = 160.0f;
		float mOffsetY = -75f;
		if(mSummonTaskCont != null)
		{
			mSummonTaskCont = mSummonTaskCont.Destory();
		}
		
		
		
		
		string icon = "home_btn_summon";
		
		
		mSummonTaskCont = MenuIconBtn(mLeftIconMask, icon,()=>{
			
				//点开方清除任务条,前往宝箱界面
			if(_IsOpen)
			{
				// A ready click sends h8 with a=2 and the id. A not-ready click shows the type 6
				// bar, unless one is already showing.
				RgNetwork.SendHttp(mRt, "action", "&key=h8&a=2&c="+_id, _id);//通知服务器开启，本事件只触发一次
			}
			else
			{
				if(mSummonTaskBarCont != null)
				{
					return;
				}
				ShowTaskInfoBar(_id, 6);
			}
		},
		mX2, mY + tColNum * mOffsetY, 0, 1, 0);
		
		mSummonTaskCont.SetScale(0.8f);
		mLeftMenuContList.Add(mSummonTaskCont);
		
		
		
		if(_IsOpen)
		{
			//提示箭头
			RgSprite f = RgCreator.CreateSprite(mSummonTaskCont, "externalNGUI/Atlas/Base/Base", "question_mark", 26,35, 5, UIWidget.Pivot.Center);
			f.SetTweenScale(0.7f, 0.5f, UITweener.Style.PingPong);
		}
		else
		{
			//未开启
			RgSprite f = RgCreator.CreateSprite(mSummonTaskCont, "externalNGUI/Atlas/Base/Base", "question_mark_grey", 26,35, 5, UIWidget.Pivot.Center);
		}
	}
	
	
	
	}
}
