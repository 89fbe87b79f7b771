/*
 * Builds and runs the task screen. Init lays out a static frame and three tab buttons, then asks
 * the server for task data. The public AddTaskBar and FinishNum later read the shared
 * Dt.inst.dAllTask to draw the scrolling rows of the current tab and the badge counts on each tab.
 * Clicking a row opens a detail popup (AddSonWin). Its button, or a row's claim button, goes to
 * ClickSonWinBtn, which either sends a claim request and remembers the task in mGetAward, or opens
 * a link and reports the task done. AddSonWinGet then turns mGetAward into a reward popup with
 * staggered pickup effects. The list's scroll position is saved before each action and restored
 * the next time the list is rebuilt.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using com.rg.VeldeTor;

namespace com.rg.VeldeTor
{
	//===========任务界面===============
	public class UWinTask : UWin
	{
		/// <summary>
		/// Root passed to Init. Every server request and the final window teardown go through it.
		/// </summary>
		public UMain mRt;
		
		//总容器
		private RgContainer mCont;
		//主容器
		public RgContainer mTaskMain;
		//按钮容器
		public RgContainer mTypeCont;
		//列表容器
		public RgContainer mEveryTaskCont;

		//遮罩
		public RgContainer mMask;

		//子弹窗
		public RgContainer mSonWinCont;

		//子获奖弹窗
		public RgContainer mSonWinGetCont;
		
		//任务按钮
		private RgSprite mTaskDayBtn;
		//挑战按钮
		private RgSprite mChallengeBtn;
		//成就按钮
		private RgSprite mAchievementBtn;
		
		//未完成个数容器
		private RgContainer mDailyCont;
		/// <summary>
		/// Badge containers for the challenge and achievement tabs. FinishNum destroys and
		/// recreates them on every call, like mDailyCont.
		/// </summary>
		private RgContainer mChallengeCont;
		private RgContainer mHonorCont;
		
		//未完成任务数
		private int dailyNum;
		//未完成挑战数
		private int challengeNum;
		//未完成成就数
		private int honorNum;

		//遮罩记录的坐标
		private float mMaskPosY = float.MaxValue;
		/// <summary>
		/// float.MaxValue in mMaskPosY is the sentinel for "no saved scroll position". AddTaskBar
		/// then resets both values to 0, and ClickSonWinBtn overwrites them with the live position.
		/// </summary>
		private float mMaskOffsetPosY = float.MaxValue;

		//1每日任务  2挑战任务  3成就
		public int mTaskType = 1;
		
		//临时记录领取的奖励
		private RDTaskItem mGetAward = null;

		/// <summary>
		/// Empty; all setup happens in Init, which needs the UMain root.
		/// </summary>
		public UWinTask ()
		{
		}
		
		/// <summary>
		/// Stores the root before building anything, because AddStatic uses mRt to send the first
		/// request.
		/// </summary>
		public override void Init (UMain _uMain)
		{
			// AddStatic already sends a request with mRt, so this assignment must come before it.
			mRt = _uMain;

			//添加静态图
			AddStatic ();
			//添加按钮
			AddTypeBtn ();
			
			//页面渐变出来
			if (mCont != null && mCont.tf != null) {
				// The fade-in runs only when the container and its transform exist, so a failed
				// build does not animate a null object.
				UtilUI.SetWinNewEffect2 (mCont);
			}	
		}
		
		private void AddStatic()
		{
			// Full-screen cover layer behind the panel; it is created before mCont so it sits
			// underneath the window.
			UtilUI.CreateColorCoverLayer(this,1f);
			mCont = RgCreator.CreateContainer (this, "Cont", 0, 0); 
			mTaskMain = RgCreator.CreateContainer (mCont, "mTaskMain", 0, 0); 
			
			// Debug log line; it has no effect on the UI.
			UtilG.Log("打开了挑战任务板！！！！");
			//创建挑战两字
			RgSprite textTaskCtrl = RgCreator.CreateSprite(mTaskMain,"externalNGUI/Atlas/Text/Text","tiaozhan_1",0,298,2);
			textTaskCtrl.SetScale(0.8f);

			//背景
			RgTexture bg = RgCreator.CreateTexture(mTaskMain,"internalNGUI/Textures/panel_0","panel_0",0,-5,0);
			// Sliced style with these borders lets the panel texture stretch to 952x627 without
			// distorting its edges.
			bg.SetStyle(UIBasicSprite.Type.Sliced,new Vector4(53,35,53,125));
			bg.SetWH(952,627);
			// Gives the background a collider, so touches on the panel body land on it.
			bg.GetCollider();
			UtilUI.WinScaleEffect(mTaskMain,bg);
			
			//名字底座
			RgSprite spriteNameBg = RgCreator.CreateSprite(mTaskMain,"externalNGUI/Atlas/Base/Base","panel_name_bg",0,293,1);
			
			RgSprite tasktitle = RgCreator.CreateSprite(mTaskMain,"externalNGUI/Atlas/Base/Base","panel_bg_6",0,222,1);
			tasktitle.SetStyle(UIBasicSprite.Type.Sliced);
			// Header strip under the tabs, stretched to the full 960 width.
			tasktitle.SetWH(960,30);

			//三个按钮的背景
			RgSprite dayBg = RgCreator.CreateSprite(mTaskMain,"externalNGUI/Atlas/Base/Base","panel_titlebtn_bg",-364,239,2);
			dayBg.SetStyle(UIBasicSprite.Type.Sliced);
			dayBg.SetWH(165,47);
			
			RgSprite challengeBg = RgCreator.CreateSprite(mTaskMain,"externalNGUI/Atlas/Base/Base","panel_titlebtn_bg",-192,239,2);
			challengeBg.SetStyle(UIBasicSprite.Type.Sliced);
			challengeBg.SetWH(165,47);
			
			RgSprite achievementBg = RgCreator.CreateSprite(mTaskMain,"externalNGUI/Atlas/Base/Base","panel_titlebtn_bg",-21,239,2);
			achievementBg.SetStyle(UIBasicSprite.Type.Sliced);
			achievementBg.SetWH(165,47);
			
			//关闭按钮
			RgSprite coseBtn = RgCreator.CreateSprite(mTaskMain,"externalNGUI/Atlas/Base/Base","close_btn",419,287,2);
			UIEventListener _lisClose = coseBtn.GetEventLis(false,true);
			// The close button goes through the overridden CloseWin, which plays the exit effect
			// before teardown.
			_lisClose.onClick += new UIEventListener.VoidDelegate(this.CloseWin);

			// Tabs are built here and built again by Init. AddTypeBtn destroys the previous
			// mTypeCont first, so the second call replaces the first rather than stacking on it.
			AddTypeBtn ();
			
			//请求服务器数据
			RgNetwork.SendHttp(mRt, "task", string.Empty, 0);
		}
		
		//添加类型切换按钮
		private void AddTypeBtn ()
		{
			// Destroy-then-create on the same field keeps exactly one tab container alive,
			// whatever the number of calls.
			mTypeCont = UtilG.Destory( mTypeCont);
			mTypeCont = RgCreator.CreateContainer (mCont, "mTypeCont", 0, 0);  

			// The active tab (mTaskType) gets sprite bg_13 and the other two get bg_10. With
			// mTaskType 2, only the middle tab at x -192 uses bg_13.
			if(mTaskType == 1){
				mTaskDayBtn = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Base/Base","bg_13",-364,236,2);
				mTaskDayBtn.SetStyle(UIBasicSprite.Type.Sliced);
				mTaskDayBtn.SetWH(144,43);
			}else{
				mTaskDayBtn = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Base/Base","bg_10",-364,236,2);
				mTaskDayBtn.SetStyle(UIBasicSprite.Type.Sliced);
				mTaskDayBtn.SetWH(144,43);
			}
			UIEventListener _lisDayBtn = mTaskDayBtn.GetEventLis(false,false);
			// The listener parameter holds the tab's type number. ClickTypeBtn casts it back to
			// int and compares it with mTaskType, so these values must stay 1, 2 and 3.
			_lisDayBtn.parameter = 1;
			_lisDayBtn.onClick += new UIEventListener.VoidDelegate(this.ClickTypeBtn);

			// Tab caption drawn at depth 4, above the button sprite at depth 2, at the same
			// position.
			RgSprite dayName = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Text/Text","meirirenwu",-364,236,4);
			
			
			if(mTaskType == 2){
				mChallengeBtn = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Base/Base","bg_13",-192,236,2);
				mChallengeBtn.SetStyle(UIBasicSprite.Type.Sliced);
				mChallengeBtn.SetWH(144,43);
			}else{
				mChallengeBtn = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Base/Base","bg_10",-192,236,2);
				mChallengeBtn.SetStyle(UIBasicSprite.Type.Sliced);
				mChallengeBtn.SetWH(144,43);
			}
			UIEventListener _lisChallengeBtn = mChallengeBtn.GetEventLis(false,false);
			_lisChallengeBtn.parameter = 2;
			_lisChallengeBtn.onClick += new UIEventListener.VoidDelegate(this.ClickTypeBtn);
			RgSprite challengeName = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Text/Text","tiaozhan_2",-192,236,4);
			
			
			if(mTaskType == 3){
				mAchievementBtn = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Base/Base","bg_13",-21,236,2);
				mAchievementBtn.SetStyle(UIBasicSprite.Type.Sliced);
				mAchievementBtn.SetWH(144,43);
			}else{
				mAchievementBtn = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Base/Base","bg_10",-21,236,2);
				mAchievementBtn.SetStyle(UIBasicSprite.Type.Sliced);
				mAchievementBtn.SetWH(144,43);
			}
			UIEventListener _lisAchievementBtn = mAchievementBtn.GetEventLis(false,false);
			_lisAchievementBtn.parameter = 3;
			_lisAchievementBtn.onClick += new UIEventListener.VoidDelegate(this.ClickTypeBtn);
			// Each caption is a separate sprite on mTypeCont, so it is destroyed together with the
			// buttons on the next rebuild.
			RgSprite achievementName = RgCreator.CreateSprite(mTypeCont,"externalNGUI/Atlas/Text/Text","chengjiu",-21,236,4);
		}
		
		//设置未完成个数
		public void FinishNum(){
			// Counts are reset on every call, so repeated calls recount rather than accumulate.
			dailyNum = 0;
			honorNum = 0;
			challengeNum = 0;

			List<RDTaskItem> _listDaily = new List<RDTaskItem> ();
			List<RDTaskItem> _listChallenge = new List<RDTaskItem> ();
			List<RDTaskItem> _listHonor = new List<RDTaskItem> ();

			// Only the lists may be null here. Dt.inst.dAllTask and its daily, challenge and honor
			// groups are dereferenced without checks and must exist before FinishNum is called.
			_listDaily = Dt.inst.dAllTask.daily.list;
			_listChallenge = Dt.inst.dAllTask.challenge.list;
			_listHonor = Dt.inst.dAllTask.honor.list;

			if (_listDaily != null){
				for (int i = 0; i < _listDaily.Count; i++) {
					// Only items with flag 1 are counted. These are the same items that AddTaskBar
					// gives a claim button and ClickSonWinBtn claims.
					if ( _listDaily[i].flag == 1){
						dailyNum ++;
					}
				}
			}
			if (_listChallenge != null){
				for (int i = 0; i < _listChallenge.Count; i++) {
					if ( _listChallenge[i].flag == 1){
						challengeNum ++;
					}
				}
			}
			if (_listHonor != null){
				for (int i = 0; i < _listHonor.Count; i++) {
					if ( _listHonor[i].flag == 1){
						honorNum ++;
					}
				}
			}

			//小泡泡
			mDailyCont = UtilG.Destory( mDailyCont);
			// Badge x positions sit 72 to right of each tab centre (-364 to -292, -192 to -120,
			// -21 to 51), on mTaskMain at depth 5.
			mDailyCont = Qipao(dailyNum,mTaskMain,-292,248,5);

			mChallengeCont = UtilG.Destory( mChallengeCont);
			mChallengeCont = Qipao(challengeNum,mTaskMain,-120,248,5);

			mHonorCont = UtilG.Destory( mHonorCont);
			mHonorCont = Qipao(honorNum,mTaskMain,51,248,5);
		}
		
		//创建小泡泡
		private RgContainer Qipao(int _num,RgContainer _parent,float _x,float _y,int _depth=0)
		{
			// The container is always created, even for a count of 0, so each badge field always
			// holds something that the next FinishNum call can destroy.
			RgContainer _cont = RgCreator.CreateContainer(_parent,"QiPao",_x,_y,_depth);
			// A zero or negative count leaves the container empty, so no bubble is shown.
			if(_num > 0)
			{
				RgSprite _qp = RgCreator.CreateSprite(_cont,"externalNGUI/Atlas/Base/Base","flag_7",0,0,0);
				
				// The count is drawn with the number font, offset by (-1, 1) to centre it on the
				// bubble.
				RgLabel _txt = RgCreator.CreateText(_cont,"NGUI/Font/num",(_num)+"",-1,1,1,18);
			}
			
			return _cont;
		}
		
		//创建任务条
		public void AddTaskBar ()
		{
			// The whole list is rebuilt from scratch on every call. The old rows and mask go with
			// the destroyed container.
			mEveryTaskCont = UtilG.Destory( mEveryTaskCont);
			mEveryTaskCont = RgCreator.CreateContainer (mCont, "mEveryTaskCont", 0, 0);  

			// No saved position, for example on first open or after a tab switch, means starting
			// at the top with both values at 0.
			if(mMaskPosY == float.MaxValue){
				mMaskPosY = 0;	
				mMaskOffsetPosY = 0;
			}
			// The mask is placed at the saved y position. Together with the clip offset below,
			// this restores where the player had scrolled before claiming or closing a popup.
			mMask = UtilUI.CreateMask (mEveryTaskCont,new Vector3(0,mMaskPosY,0),new Vector4 ( 0, -45, 960, 505 ), 4, 0, true,Vector2.zero );
			UIPanel _panel = mMask.parent.SetPanel (false);
			// Only the clip offset's y is restored; x keeps the panel's current value.
			_panel.clipOffset = new Vector2 (_panel.clipOffset.x,mMaskOffsetPosY);

			//类型
			RDTask tList = null;
			// Picks the task group for the current tab. A missing dAllTask or group leaves tList
			// null, and the method returns after creating only an empty mask.
			if(mTaskType == 1){
				//每日任务
				if(Dt.inst.dAllTask != null && Dt.inst.dAllTask.daily != null){
					tList = Dt.inst.dAllTask.daily;
				}
			}else if(mTaskType == 2){
				//挑战任务
				if(Dt.inst.dAllTask != null && Dt.inst.dAllTask.challenge != null){
					tList = Dt.inst.dAllTask.challenge;
				}
			}else if(mTaskType == 3){
				//成就
				if(Dt.inst.dAllTask != null && Dt.inst.dAllTask.honor != null){
					tList = Dt.inst.dAllTask.honor;
				}
			}
			
			//判断数据
			if( tList == null || tList.list == null || tList.list.Count <= 0) return;
			
			// Row spacing. Row i sits at y = 160 - 92*i, so row 0 is at 160 and row 3 at -116.
			// Rows are 90 tall, which leaves a 2 unit gap.
			int _jianGe = 92;
			for (int i = 0,l = tList.list.Count; i < l; i++) {
				RgContainer _cont = RgCreator.CreateContainer(mMask,"mTaskBarCont",0,160-i*_jianGe);

				// Each row's content is built in a deferred callback registered with a frame delay
				// of i+1. It receives i and _cont as _params[0] and _params[1], so the loop
				// variable is read through the parameters rather than captured.
				_cont.RegisterFrameDelay(delegate(object[] _params){
					int _i = (int)_params[0];
					RgContainer _c = (RgContainer)_params[1];

					// tList is captured by the callback, so the row reads whichever item sits at
					// index _i when the callback runs.
					RDTaskItem _item = tList.list[_i];
					RgSprite _taskBar = null;
					RgSprite _taskFrame = null;
					RgLabel _tLabAward  = null;
					
					// Rows with flag 2 show the name in a dark colour without outline, a fixed
					// status image and a check mark. They get no reward icons and no claim button,
					// but the whole bar still opens the detail popup.
					if(_item.flag == 2){
						//失效任务
						//底
						_taskBar = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","panel_bg_2",0,2);
						_taskBar.SetStyle(UIBasicSprite.Type.Sliced);
						_taskBar.SetWH(908,90);
						// Dragging a row scrolls the mask's parent vertically, so rows do not
						// block scrolling.
						_taskBar.SetDragScroll(mMask.parent.tf,UIScrollView.Movement.Vertical);
						_tLabAward = RgCreator.CreateText(_c,_item.name,-370,0,10,20,UIWidget.Pivot.Left);
						_tLabAward.SetColor(0x4D3F3FFF);
						_tLabAward.CancelOutline();
						RgSprite tAward = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Text/Text","wancheng_2",370,2,5);

						RgSprite _tCheck = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","flag_79",-409,2,4);
					}else{
						//正常任务
						//任务条
						_taskBar = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","panel_bg_2",0,2);
						_taskBar.SetStyle(UIBasicSprite.Type.Sliced);
						_taskBar.SetWH(908,90);
						_taskBar.SetDragScroll(mMask.parent.tf,UIScrollView.Movement.Vertical);
						//任务框
						if(_item.flag == 1){
							// Claimable rows (flag 1) get an extra tinted overlay at 30% alpha on
							// top of the bar.
							RgSprite _taskFan = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","bg_white",0,2);
							_taskFan.SetStyle(UIBasicSprite.Type.Sliced);
							_taskFan.SetWH(908,90);
							_taskFan.SetColor(0x9A8671FF);
							_taskFan.SetAlpha(0.3f);
						}
						_taskFrame = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","panel_bg_3",290,3,0,UIBasicSprite.Pivot.Right);
						_taskFrame.SetStyle(UIBasicSprite.Type.Sliced);
						_taskFrame.SetWH(362,66);
						_tLabAward = RgCreator.CreateText(_c,_item.name,-370,0,10,20,UIWidget.Pivot.Left);
						_tLabAward.SetShadow(Color.black);
						
						//内容
						int _tContPos = 180;
						List<RgContainer> _tAwardList = new List<RgContainer>();

						if(_item.awardXp > 0){
							RgContainer _tAwardCont = RgCreator.CreateContainer(_c,"tAwardCont",_tContPos,0);
							RgSprite tImg = RgCreator.CreateSprite(_tAwardCont,"externalNGUI/Atlas/Base/Base","exp",0,0,5);
							RgLabel _tAwardLab = RgCreator.CreateText(_tAwardCont,"NGUI/Font/num",_item.awardXp+"",70,0);
							_tContPos -= 160;
							_tAwardList.Add(_tAwardCont);
						}
						if(_item.awardVipXp > 0){
							RgContainer _tAwardCont = RgCreator.CreateContainer(_c,"tAwardCont",_tContPos,0);
							RgSprite tImg = RgCreator.CreateSprite(_tAwardCont,"externalNGUI/Atlas/Text/Text","vip",0,0,5);
							RgLabel _tAwardLab = RgCreator.CreateText(_tAwardCont,"NGUI/Font/num",_item.awardVipXp+"",70,0);
							_tContPos -= 160;
							_tAwardList.Add(_tAwardCont);
						}
						if(_item.awardSilver > 0){
							RgContainer _tAwardCont = RgCreator.CreateContainer(_c,"tAwardCont",_tContPos,0);
							RgSprite tImg = RgCreator.CreateSprite(_tAwardCont,"externalNGUI/Atlas/Base/Base","gold_icon",-10,0,4);
							tImg.SetScale(0.6f);
							RgLabel _tAwardLab = RgCreator.CreateText(_tAwardCont,"NGUI/Font/num",_item.awardSilver+"",55,0);
							_tContPos -= 160;
							_tAwardList.Add(_tAwardCont);
						}
						if(_item.awardGold > 0){
							RgContainer _tAwardCont = RgCreator.CreateContainer(_c,"tAwardCont",_tContPos,0);
							RgSprite tImg = RgCreator.CreateSprite(_tAwardCont,"externalNGUI/Atlas/Base/Base","gem_icon",-10,0,4);
							tImg.SetWHScale(0.6f);
							RgLabel _tAwardLab = RgCreator.CreateText(_tAwardCont,"NGUI/Font/num",_item.awardGold+"",55,0);
							_tContPos -= 160;
							_tAwardList.Add(_tAwardCont);
						}
						if(_item.awardPower > 0){
							RgContainer _tAwardCont = RgCreator.CreateContainer(_c,"tAwardCont",_tContPos,0);
							RgSprite tImg = RgCreator.CreateSprite(_tAwardCont,"externalNGUI/Atlas/Base/Base","physical_icon",-10,0,4);
							tImg.SetWHScale(0.6f);
							RgLabel _tAwardLab = RgCreator.CreateText(_tAwardCont,"NGUI/Font/num",_item.awardPower+"",55,0);
							_tContPos -= 160;
							_tAwardList.Add(_tAwardCont);
						}
						// awardItem must hold at least two comma-separated parts, item id then
						// count. For "12,3", this draws icon_shop_12 with "x3"; fewer parts make
						// the [1] index throw.
						if(_item.awardItem != null && _item.awardItem != string.Empty){
							RgContainer _tAwardCont = RgCreator.CreateContainer(_c,"tAwardCont",_tContPos,0);
							string[] tStrs = _item.awardItem.Split(new char[1]{','});
							RgSprite tImg = RgCreator.CreateSprite(_tAwardCont,"externalNGUI/Atlas/IconItem/IconItem","icon_shop_"+tStrs[0],0,0,4);
							tImg.SetWHScale(0.6f);
							RgLabel _tAwardLab = RgCreator.CreateText(_tAwardCont,"NGUI/Font/num","x"+tStrs[1],55,0);
							_tContPos -= 160;
							_tAwardList.Add(_tAwardCont);
						}
						if(_item.awardJJCPower > 0){
							RgContainer _tAwardCont = RgCreator.CreateContainer(_c,"tAwardCont",_tContPos,0);
							RgSprite tImg = RgCreator.CreateSprite(_tAwardCont,"externalNGUI/Atlas/Base/Base","pk_icon",0,0,4);
							RgLabel _tAwardLab = RgCreator.CreateText(_tAwardCont,"NGUI/Font/num",_item.awardJJCPower+"",55,0);
							_tContPos -= 160;
							_tAwardList.Add(_tAwardCont);
						}
						
						// Daily tasks widen the reward frame to 480. When a daily task has exactly
						// two rewards, the second slot moves from 20 to -150.
						if(_item.kind == TaskType.DayTask){
							//如果是日常任务
							_taskFrame.SetWH(480,66);
							//如果是前两个原样显示
							if(_tAwardList.Count == 2){
								_tAwardList[1].X = -150;
							}
						}
						
						RgSprite _tStateMask = null;
						RgSprite _tStateImg = null;
						RgSprite _tCheck = null;
						// Flag 0 rows show an in-progress image and have no claim handler; only
						// the bar's detail popup reacts to clicks.
						if(_item.flag == 0){
							//未完成
							_tStateMask = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","bg_65",370,2,4);
							_tStateImg = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Text/Text","jinxingzhong",370,2,5);
							_tLabAward.SetColor(Color.white);
							_tLabAward.SetShadow(Color.black);
							_tCheck = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","flag_80",-409,2,4);
						}else if(_item.flag == 1){
							//已完成未领取
							_tStateMask = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","bg_3",370,2,4);
							_tLabAward.SetColor(0xFFFFFFFF);
							_tLabAward.SetShadow(Color.black);
							_tStateImg = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Text/Text","lingqujiangli_2",370,2,5);
							_tCheck = RgCreator.CreateSprite(_c,"externalNGUI/Atlas/Base/Base","flag_18",-409,2,4);
							
							// The claim button carries the task as its parameter. ClickSonWinBtn
							// reads it from there, just as it does when called from the popup
							// button.
							UIEventListener _lis = _tStateMask.GetEventLis(true,true);
							_lis.parameter = _item;
							_lis.onClick += new UIEventListener.VoidDelegate(this.ClickSonWinBtn);
						}
					}
					
					// Every row bar, whatever its flag, opens the detail popup with its own item
					// as the parameter.
					UIEventListener _lisWinBtn = _taskBar.GetEventLis(false,true,_c);
					_lisWinBtn.parameter = _item;	
					_lisWinBtn.onClick += new UIEventListener.VoidDelegate (this.AddSonWin);
				},i+1,i,_cont);
			}
			// Runs after all rows are built. It pulls the content back inside the clip bounds,
			// for example when a restored offset lies past the end of a shorter list.
			RgContainer _tMask = mMask;
			_tMask.RegisterFrameDelay(delegate(object[] _params){
				UIScrollView _tScrollV = _tMask.parent.go.GetComponent<UIScrollView>();
				if (_tScrollV != null){
					_tScrollV.InvalidateBounds();
					_tScrollV.RestrictWithinBounds(false);
				}
			},tList.list.Count + 1,0);
		}
		
		//添加点击任务弹出小窗口
		private void AddSonWin(GameObject _obj)
		{
			// The parameter is the RDTaskItem set on the row bar in AddTaskBar.
			RDTaskItem task = (RDTaskItem)RgView.GetListener(_obj).parameter;
			
			// Only one detail popup exists at a time; any earlier one is destroyed first.
			mSonWinCont = UtilG.Destory( mSonWinCont);
			mSonWinCont = RgCreator.CreateContainer (this, "mSonWinCont", 0, 0);  
			// The popup gets its own panel at depth and sorting order 5, so it draws over the
			// list.
			mSonWinCont.SetPanel(false).depth = 5;
			mSonWinCont.SetPanel(false).sortingOrder = 5;
			UtilUI.WinScaleEffect2(mSonWinCont,mSonWinCont);
			
			RgContainer _tCont = RgCreator.CreateContainer (mSonWinCont, "mSonWinCont", 0, 0);  
			UtilUI.CreateCoverLayer(_tCont,0x000000CC);
			
			//背景图
			RgSprite bg = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","panel_bg_7",0,7,6);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(690,366);
			
			//标题久
			RgLabel lableTitle = RgCreator.CreateText( _tCont,task.name,0,138.2f,10,30);
			
			//任务内容文本
			RgLabel lableDest = null;
			// With a required count, progress "(num/needNum)" is added in orange while num <
			// needNum and in white once it is reached. For 3 of 5 it shows orange "(3/5)". The [-]
			// tags are NGUI colour resets.
			if(task.needNum > 0){
				if(task.needNum > task.num){
					lableDest = RgCreator.CreateText( _tCont,"[-]"+task.desc+" [f39800ff]（"+task.num+"/"+task.needNum+"）[-]",-313.6f,87,10,24,UIWidget.Pivot.TopLeft);
				}else{
					lableDest = RgCreator.CreateText( _tCont,"[-]"+task.desc+" [ffffffff]（"+task.num+"/"+task.needNum+"）[-]",-313.6f,87,10,24,UIWidget.Pivot.TopLeft);
				}
			}else{
				lableDest = RgCreator.CreateText( _tCont,task.desc,-313.6f,87,10,24,UIWidget.Pivot.TopLeft);
			}
			
			lableDest.SetMaxWidth(628);
			
			//分割线
			RgSprite line = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","panel_bg_bar_1",0,108.4f,6);
			line.SetStyle(UIBasicSprite.Type.Sliced);
			line.SetWH(628,6);
			
			//获得奖励
			RgSprite huoDe = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Text/Text","huodejiangli",-243,0,8);
			
			//奖品
			RgSprite cont = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","panel_bg_16",0,-29,6);
			cont.SetStyle(UIBasicSprite.Type.Sliced);
			cont.SetWH(633,112);
			
			// Reward slots go left to right starting at x -300 and stepping 210: -300, -90, 120,
			// 330. Text offsets differ by type: +90 for silver, +115 for most others, +145 for XP
			// and VIP XP.
			int _tPosX = -300;
			if(task.awardSilver > 0){
				RgSprite gold = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","gold_icon",_tPosX,-50,7,UIBasicSprite.Pivot.Left);
				gold.SetScale(0.6f);
				RgLabel goldNum = RgCreator.CreateText( _tCont,"NGUI/Font/num",task.awardSilver+"",_tPosX + 90,-50,10,24,UIBasicSprite.Pivot.Left);
				_tPosX += 210;
			}
			
			if(task.awardGold > 0)
			{
				//金币图标
				RgSprite gem = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","gem_icon",_tPosX,-50,7,UIBasicSprite.Pivot.Left);
				gem.SetScale(0.6f);
				//金币数量
				RgLabel gemNum = RgCreator.CreateText( _tCont,"NGUI/Font/num",task.awardGold+"",_tPosX+115,-50,10,24,UIBasicSprite.Pivot.Left);	
				_tPosX += 210;
			}
			
			if(task.awardPower > 0){
				
				RgSprite power = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","physical_icon",_tPosX,-50,7,UIBasicSprite.Pivot.Left);
				power.SetScale(0.6f);
				RgLabel powerNum = RgCreator.CreateText( _tCont,"NGUI/Font/num",task.awardPower+"",_tPosX+115,-50,10,24,UIBasicSprite.Pivot.Left);
				_tPosX += 210;
			}
			
			if(task.awardItem != null && task.awardItem != string.Empty)
			{
				string[] _tIt = task.awardItem.Split(',');
				
				RgSprite item = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/IconItem/IconItem","icon_shop_"+_tIt[0],_tPosX,-50,7,UIBasicSprite.Pivot.Left);
				item.SetScale(0.7f);
				RgLabel itemNum = RgCreator.CreateText( _tCont,"NGUI/Font/num",_tIt[1]+"",_tPosX+115,-50,10,24,UIBasicSprite.Pivot.Left);
				_tPosX += 210;
			}
			
			if(task.awardJJCPower > 0){
				RgSprite powerPK = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","pk_icon",_tPosX,-50,7,UIBasicSprite.Pivot.Left);
				RgLabel powerPKNum = RgCreator.CreateText( _tCont,"NGUI/Font/num",task.awardJJCPower+"",_tPosX+115,-50,10,24,UIBasicSprite.Pivot.Left);
				_tPosX += 210;
			}
			
			//经验
			if(task.awardXp > 0)
			{
				RgSprite jy = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","exp",_tPosX,-50,8,UIWidget.Pivot.Left);
				RgLabel jyNum = RgCreator.CreateText(_tCont,"NGUI/Font/num",task.awardXp+"",_tPosX+145,-50,10,24,UIWidget.Pivot.Left);
				_tPosX+=210;
			}
			
			//VIP经验
			if(task.awardVipXp > 0){
				RgSprite vxp = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Text/Text","vip",_tPosX,-50,8,UIWidget.Pivot.Left);
				RgLabel vxpNum = RgCreator.CreateText(_tCont,"NGUI/Font/num",task.awardVipXp+"",_tPosX+145,-50,10,24,UIWidget.Pivot.Left);
				_tPosX+=210;
			}
			
			RgSprite button = null;
			RgSprite buttonLabel = null;
			RgSprite tPress = null;
			// Flag 1 shows a claim label and a close button. Every other flag shows a confirm
			// label. In that case the popup closes through ClickSonWinBtn's final branch unless
			// the task is a link task.
			if (task.flag == 1) {
				//可领取奖励
				button = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","bg_3",0,-123.3f,6);
				buttonLabel = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Text/Text","lingqujiangli_2",0,-123.3f,8);
				tPress = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","btn_3",0,-123.3f,7);
				tPress.active = false;
				//关闭按钮
				RgSprite nobtn = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","close_btn",290.7f,172,10);
				UIEventListener _lisNobtn = nobtn.GetEventLis(false,true);
				_lisNobtn.onClick += delegate(GameObject _go) {
					CloseSonWin(null);
				};
			} else {
				button = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","bg_3",0,-123.3f,6);
				//判断是不是社区任务
				buttonLabel = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Text/Text","queren",0,-123.3f,8);
				tPress = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","btn_3",0,-123.3f,7);
				tPress.active = false;
				//是社区任务，且没有完成，且是链接任务
				if(task.kind == TaskType.Achievement && task.flag == 0){
					//社区任务url,链接任务，
					if(!string.IsNullOrEmpty(task.url)){
						//前往
						buttonLabel.mUISprite.spriteName = "website";
						// The sprite was swapped after creation, so MakePixelPerfect resizes it to
						// the new sprite's native size.
						buttonLabel.mUISprite.MakePixelPerfect();

						//关闭按钮
						RgSprite tNo = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","close_btn",290.7f,172,10);
						UIEventListener _lisNo = tNo.GetEventLis(false,true);
						_lisNo.onClick += delegate(GameObject go) {
							CloseSonWin(null);
						};
					}
				}
			}
			// The press handler shows the btn_3 overlay only while the button is held. The click
			// goes to the same handler as a row's claim button, with the task as the parameter.
			UIEventListener _buttonLis = button.GetEventLis(false,true);
			_buttonLis.parameter = task;
			_buttonLis.onPress += delegate(GameObject _go, bool _press) {
				if (_press)
				{
					tPress.active = true;
				}
				else
				{
					tPress.active = false;
				}
			};
			_buttonLis.onClick += new UIEventListener.VoidDelegate(this.ClickSonWinBtn);
		}
		
		//点击弹出小窗口获奖/完成任务
		private void ClickSonWinBtn(GameObject _obj)
		{
			RDTaskItem task = (RDTaskItem)RgView.GetListener(_obj).parameter;
			//记录偏移与坐标
			if(mMask != null && mMask.parent != null && mMask.parent.tf != null){
				//记录上一次的偏移
				mMaskPosY = mMask.parent.Y;
				UIPanel _panel = mMask.parent.SetPanel (false);
				mMaskOffsetPosY = _panel.clipOffset.y;
			}

			//key  k1.k2.k3   a   :     id
			if(task.flag == 1){
				//领取
				RgNetwork.SendHttp(mRt, "action","&key=k"+ (int)task.kind + "&a="+task.id, 6);  //领取奖励
				mGetAward = task;
				CloseSonWin(_obj);
			}else if(task.kind == TaskType.Achievement && task.flag == 0 && !string.IsNullOrEmpty(task.url)){
				//社区任务
				if(task.url.Equals("LOBI")){
					Cf.isGuildUri = false;
					TheSDK.instance.OfficialCommunityHandler();
				}else{
					//前往url任务
					Application.OpenURL(task.url);
				}
				//完成
				RgNetwork.SendHttp(mRt, "action","&key=w2&a="+ task.id,0);
				CloseSonWin(_obj);
			}else{
				//未完成
				CloseSonWin(_obj);
			}
		}

		//添加获得奖励弹窗
		public void AddSonWinGet(){
			// Does nothing unless a claim has been started by ClickSonWinBtn.
			if(mGetAward == null){
				return;
			}

			RDTaskItem _item = mGetAward;
			//奖励列表
			List<RDMail.Award> tAwardList = new List<RDMail.Award>();
			if(_item.awardGold > 0){
				RDMail.Award _tAward = new RDMail.Award();
				tAwardList.Add(_tAward);
				_tAward.flag = 5;
				_tAward.num = _item.awardGold;
			}
			
			if(!string.IsNullOrEmpty(_item.awardItem)){
				RDMail.Award _tAward = new RDMail.Award();
				tAwardList.Add(_tAward);
				_tAward.flag = 8;
				string[] _tAwards = _item.awardItem.Split(',');
				// int.Parse throws on non-numeric text, so the item string must be "id,count" with
				// both parts numeric.
				_tAward.cid = int.Parse(_tAwards[0]);
				_tAward.num = int.Parse(_tAwards[1]);
			}
			
			if(_item.awardJJCPower > 0){
				RDMail.Award _tAward = new RDMail.Award();
				tAwardList.Add(_tAward);
				_tAward.flag = 2;
				_tAward.num = _item.awardJJCPower;
			}

			if(_item.awardPower > 0){

				RDMail.Award _tAward = new RDMail.Award();
				tAwardList.Add(_tAward);
				_tAward.flag = 4;
				_tAward.num = _item.awardPower;
			}

			if(_item.awardSilver > 0)
			{
				RDMail.Award _tAward = new RDMail.Award();
				tAwardList.Add(_tAward);
				_tAward.flag = 6;
				_tAward.num = _item.awardSilver;
			}

			if(_item.awardVipXp > 0){
				RDMail.Award _tAward = new RDMail.Award();
				tAwardList.Add(_tAward);
				_tAward.flag = 11;
				_tAward.num = _item.awardVipXp;
			}

			if(_item.awardXp > 0){
				RDMail.Award _tAward = new RDMail.Award();
				tAwardList.Add(_tAward);
				_tAward.flag = 10;
				_tAward.num = _item.awardXp;
			}
			
			//一次一个动画显示
			for (int i = 0; i < tAwardList.Count; i++) {
				this.RegisterDelay(delegate(object[] _params) {
					int _i = (int)_params[0];
					UWinTool.GetSingleAward(tAwardList[_i],this);
				},i*0.1f,i);
			}
			
			//遮罩容器
			mSonWinGetCont = UtilG.Destory( mSonWinGetCont);
			mSonWinGetCont = RgCreator.CreateContainer (this, "mSonWinGetCont", 0, 0); 
			mSonWinGetCont.SetPanel(false).depth = 5;
			mSonWinGetCont.SetPanel(false).sortingOrder = 5;
			UtilUI.WinScaleEffect2(mSonWinGetCont,mSonWinGetCont);
			//遮罩
			RgContainer _tCont = RgCreator.CreateContainer (mSonWinGetCont, "TaskGetWin", 0, 0);  
			UtilUI.CreateCoverLayer(_tCont,0xCCFFFFFF);
			//背景图
			RgSprite bg = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","panel_bg_7",0,7,6);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(540,286);
			//标题久
			RgLabel lableTitle = RgCreator.CreateText( _tCont,_item.name,0,109.2f,10,30);
			//任务内容文本
			RgLabel lableDest = null;
			if(_item.needNum > 0){
				if(_item.needNum > _item.num){
					lableDest = RgCreator.CreateText( _tCont,"[-]"+_item.desc+" [f39800ff]（"+_item.num+"/"+_item.needNum+"）",-245.6f,68);
				}else{
					lableDest = RgCreator.CreateText( _tCont,"[-]"+_item.desc+" [ffffffff]（"+_item.num+"/"+_item.needNum+"）",-245.6f,68);
				}
			}else{
				lableDest = RgCreator.CreateText( _tCont,_item.desc,-245.6f,68);
			}
			// Multi-line text capped at width 500 keeps the description inside the 540 wide
			// background.
			lableDest.mUILabel.multiLine = true;
			lableDest.SetMaxWidth(500);
			lableDest.SetAnchor(UIAnchor.Side.Left);

			//奖品
			RgSprite bgWin = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","panel_bg_16",0,14,6);
			bgWin.SetStyle(UIBasicSprite.Type.Sliced);
			bgWin.SetWH(540,86);
			
			// Reward slots step 210 from x -210. Silver is always placed at -210, the starting
			// value, so the cursor stays in step. XP moves the cursor by only 160, and VIP XP,
			// being last, does not move it.
			int _tPosX = -210;
			if(_item.awardSilver > 0){
				// Reward icons are parented to mSonWinGetCont, not _tCont, but closing destroys
				// that root container, so they go away with the popup.
				RgContainer tContJy = RgCreator.CreateContainer(mSonWinGetCont,"tContJy",-210,14);
				RgSprite gold = RgCreator.CreateSprite(tContJy,"externalNGUI/Atlas/Base/Base","gold_icon",-10,0);
				gold.SetScale(0.6f);
				RgLabel goldNum = RgCreator.CreateText( tContJy,"NGUI/Font/num",_item.awardSilver+"",55,0);
				_tPosX += 210;
			}
			
			if(_item.awardGold > 0)
			{
				RgContainer tContJy = RgCreator.CreateContainer(mSonWinGetCont,"tContJy",_tPosX,14);
				RgSprite gem = RgCreator.CreateSprite(tContJy,"externalNGUI/Atlas/Base/Base","gem_icon",-10,0);
				gem.SetScale(0.6f);
				RgLabel gemNum = RgCreator.CreateText( tContJy,"NGUI/Font/num",_item.awardGold+"",55,0);	
				_tPosX += 210;
			}
			
			if(_item.awardPower > 0){
				
				RgContainer tContJy = RgCreator.CreateContainer(mSonWinGetCont,"tContJy",_tPosX,14);
				RgSprite power = RgCreator.CreateSprite(tContJy,"externalNGUI/Atlas/Base/Base","physical_icon",-10,0);
				power.SetScale(0.6f);
				RgLabel powerNum = RgCreator.CreateText( tContJy,"NGUI/Font/num",_item.awardPower+"",55,0);
				_tPosX += 210;
			}
			
			if(_item.awardItem != null && _item.awardItem != string.Empty)
			{
				string[] _tIt = _item.awardItem.Split(',');
				RgContainer tContJy = RgCreator.CreateContainer(mSonWinGetCont,"tContJy",_tPosX,14);
				RgSprite item = RgCreator.CreateSprite(tContJy,"externalNGUI/Atlas/IconItem/IconItem","icon_shop_"+_tIt[0],0,0);
				item.SetScale(0.6f);
				RgLabel itemNum = RgCreator.CreateText( tContJy,"NGUI/Font/num","x"+_tIt[1],55,0);
				_tPosX += 210;
			}
			
			if(_item.awardJJCPower > 0){
				RgContainer tContJy = RgCreator.CreateContainer(mSonWinGetCont,"tContJy",_tPosX,14);
				RgSprite powerPK = RgCreator.CreateSprite(tContJy,"externalNGUI/Atlas/Base/Base","pk_icon",0,0);
				RgLabel powerPKNum = RgCreator.CreateText( tContJy,"NGUI/Font/num",_item.awardJJCPower+"",55,0);
				_tPosX += 210;
			}
			
			//经验
			if(_item.awardXp > 0)
			{
				//经验
				RgContainer tContJy = RgCreator.CreateContainer(mSonWinGetCont,"tContJy",_tPosX,14);
				RgSprite jy = RgCreator.CreateSprite(tContJy,"externalNGUI/Atlas/Base/Base","exp",0,0);
				RgLabel jyNum = RgCreator.CreateText(tContJy,"NGUI/Font/num",_item.awardXp+"",70,0);
				_tPosX+=160;
			}
			
			//VIP经验
			if(_item.awardVipXp > 0){
				RgContainer tContJy = RgCreator.CreateContainer(mSonWinGetCont,"tContJy",_tPosX,14);
				RgSprite vxp = RgCreator.CreateSprite(tContJy,"externalNGUI/Atlas/Text/Text","vip",0,0);
				RgLabel vxpNum = RgCreator.CreateText(tContJy,"NGUI/Font/num",_item.awardVipXp+"",70,0);
			}
			
			//关闭按钮
			RgSprite btnClose = RgCreator.CreateSprite(_tCont,"externalNGUI/Atlas/Base/Base","close_btn",224.9f,122.6f,10);
			UIEventListener _lisClose = btnClose.GetEventLis(false,true);
			// Closing the reward popup only destroys it; the list and badges are not rebuilt here.
			_lisClose.onClick += new UIEventListener.VoidDelegate(this.CloseSonWinGet);
			
		}
		
		//关闭蒙版窗口
		public void CloseSonWin(GameObject _go){
			// UtilG.Destory's return value is stored back, so the field never keeps pointing at a
			// destroyed popup.
			mSonWinCont = UtilG.Destory( mSonWinCont);
		}
		public void CloseSonWinGet(GameObject _go){
			//记录
			if(Cf.IS_DEBUG_LOG)
			{
				// Logs only when Cf.IS_DEBUG_LOG is set, and has no effect on closing.
				UtilG.Log("Dt.inst.dCub.l==========新手引导执行============"+Dt.inst.dCub.l);
			}
			
			mSonWinGetCont = UtilG.Destory( mSonWinGetCont);
		}
		
		//关闭界面
		public override void CloseWin(GameObject _go){
			// Teardown runs inside the exit effect's callback, so the window is removed only after
			// the animation. The base close happens first, then the root removes this window,
			// refreshes and removes its background.
			UtilUI.SetWinNewEffect3(mCont,delegate() {
				base.CloseWin(_go);
				mRt.RemoveWinTask ();
				
				mRt.UpdateInitial (false);
				mRt.RemoveUBg ();
			});
		}
		
		//切换按钮
		private void ClickTypeBtn(GameObject _obj)
		{
			// The parameter is the tab number (1 to 3) set in AddTypeBtn.
			int _WinBtnType = (int)RgView.GetListener(_obj).parameter;
			//判断当前是否为任务状态
			if(mTaskType != _WinBtnType){
				mTaskType = _WinBtnType;
				mMaskPosY = float.MaxValue;
				AddTypeBtn ();
				AddTaskBar ();
			}
		}
	}
}
