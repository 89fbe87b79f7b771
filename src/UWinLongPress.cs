/*
 * Shows a tooltip naming and describing a reward item while the player holds a finger on its
 * sprite. SetLongPress stores the parent, position and star count, and attaches press and drag
 * handlers that carry the item's id, type, count and star. A press starts a per-frame counter.
 * After 0.2 seconds, ShowItemTips builds the tooltip under the stored parent, unless the finger
 * dragged. Release stops the counter and destroys the tooltip. All of this state lives on one
 * shared instance reached through Instance, so only one tooltip exists at a time.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinLongPress : RgContainer
	{	
		/// <summary>
		/// ShowItemTips compares these ids with the pressed id before it tries the pet and rune id
		/// ranges.
		/// </summary>
		public int WenQuan = 400101;
		public int Tili = 1001;
		public int Tongbi = 1002;
		public int Huanshen = 1003;
		public int Pvptilie = 1004;
		public int FriendP = 1005;
		public int JingjiHonor = 1007;

		private RgContainer mParent;
		private RgContainer mAwardInfoCont;

		/// <summary>
		/// Seconds held so far, summed from Time.deltaTime on each counted frame.
		/// </summary>
		private float mLongClickDelta = 0;
		private int mLongClickId = 0;
		private int mLongClickType = 0;
		private int mLongClickIndex = 0;
		/// <summary>
		/// Set when the 0.2 second threshold fires, so the tooltip is built only once per press.
		/// </summary>
		private bool mLongClickInvalid = false;
		private bool mLongClickDraged = false;
		private int mCount = 0;
		private int mStar = 0;
		private int mPosX; 
		private int mPosY;
		/// <summary>
		/// When true, the tooltip's parent gets a panel with depth and sorting order 20.
		/// </summary>
		private bool mHadPanel = false;

		private static UWinLongPress _instance;
		public static UWinLongPress Instance{
			get{
				// Created on first access and reused afterwards.
				if(_instance == null)
				{
					_instance = new UWinLongPress();
				}
				return _instance;
			}
		}

		public UWinLongPress ()
		{
		}

		public bool SetHadPanel{
			get{return mHadPanel;}
			set{
				mHadPanel = value;
			}
		}
		
		/// <summary>
		/// Each call overwrites the parent, position and star on the one instance, so the tooltip
		/// uses the values from the latest call. The id, type, count and star travel per sprite in
		/// the listener's parameter. onDrag and onPress are assigned rather than added, which
		/// replaces any earlier handlers on that listener.
		/// </summary>
		public void SetLongPress(RgContainer _parent, RgSprite _pressSp, int _x, int _y, int _id, int _type, int _count, int _star)
		{
			mParent = _parent;
			mPosX = _x;
			mPosY = _y;
			mStar = _star;
			
			UIEventListener pressSpLis =  _pressSp.GetEventLis(false, false);
			pressSpLis.parameter = new object[4]{_id, _type,_count,_star};
			pressSpLis.onDrag = this.OnDragHandle;
			pressSpLis.onPress = this.OnPressItem;
			
		}
		
		private void OnDragHandle(GameObject _obj, Vector2 _delta)
		{
			if(_delta != Vector2.zero)
			{
				mLongClickDraged = true;
			}
		}
		
		private void OnPressItem(GameObject _go, bool _pressed)
		{
			object[] o = (object[])RgView.GetListener(_go).parameter;
			mLongClickId = (int)o[0];
			mLongClickType = (int)o[1];
			mCount = (int)o[2];
			mStar = (int)o[3];
			RgView itemView = null;
			if(o.Length > 3 && o[3] != null && o[3] is RgView){
				itemView = (RgView)o[3];
			}
			
			// Cleared on both press and release, so every press starts counting from zero without
			// a drag.
			mLongClickInvalid = false;
			mLongClickDraged = false;
			mLongClickDelta = 0;
			
			if(_pressed)
			{
				if(itemView != null){
					itemView.SetColor(0xCCCCCCFF);
				}
				// Removes any registration left from an earlier press before adding one.
				UnRegisterUpdate(this.LongPressCount);
				RegisterUpdate(this.LongPressCount);
			}
			else {
				//长按选中注销 
				if(itemView != null){
					itemView.SetColor(0xFFFFFFFF);
				}
				UnRegisterUpdate(this.LongPressCount);
				
				// Release always destroys the tooltip, whether or not one was shown.
				ShowItemTips(mLongClickId,0, false);
			}
		}
		
		private void LongPressCount()
		{
			mLongClickDelta += Time.deltaTime;
			if(mLongClickDelta >= 0.2f && !mLongClickInvalid)
			{
				mLongClickInvalid = true;
				
				// A drag during the hold suppresses the tooltip for a nonzero id. An id of 0 with
				// a nonzero type still gets one, whether or not it was dragged.
				if(mLongClickId != 0 && !mLongClickDraged)
				{
					ShowItemTips(mLongClickId, mLongClickIndex, true);
				}
				
				if(mLongClickId == 0 && mLongClickType != 0)
				{
					ShowItemTips(mLongClickId, mLongClickIndex, true);
				}
				
				// Cleared only after ShowItemTips has run, because ShowItemTips chooses its branch
				// from mLongClickId.
				mLongClickId = 0;
				mLongClickType = 0;
				mLongClickIndex = 0;
				

				mLongClickDelta = 0;
				
				UnRegisterUpdate(this.LongPressCount);
			}
		}
		
		private void ShowItemTips(int _id, int _index, bool _press)
		{	
			// An id of -1 logs a warning and returns before anything is built or destroyed.
			if(_id == -1)
			{
				UtilG.LogWarning("The Item Id is -1 --------> ->_->");
				return;
			}

			if(_press)
			{
				// Destroys the previous tooltip before building the new one.
				mAwardInfoCont = UtilG.Destory(mAwardInfoCont);
				mAwardInfoCont = RgCreator.CreateContainer(mParent,"mAwardInfoCont", mPosX, mPosY, 10 , -600);
				if(mHadPanel){
					UIPanel p = mAwardInfoCont.parent.SetPanel(false);
					p.depth = 20;
					p.sortingOrder = 20;
				}
				//背景图
				RgSprite bg = RgCreator.CreateSprite(mAwardInfoCont, "externalNGUI/Atlas/Base/Base", "bg_36", 0, 0, 20, UIWidget.Pivot.Center, 0f);
				bg.SetStyle(UIBasicSprite.Type.Sliced);
				bg.SetWH(360f, 134f);
				
				//名字
				RgLabel lblName = RgCreator.CreateText(mAwardInfoCont, "神秘宝箱", 0, 56, 30, 20,  UIWidget.Pivot.Center, 0, 0xFAECBBFF);
				//info
				RgLabel lblInfo = RgCreator.CreateText(mAwardInfoCont, "随机获得豪华礼品一件", 0, -22.2f, 30, 18,  UIWidget.Pivot.Center , 0, 0xFAECBBFF);
				lblInfo.Overflow = UILabel.Overflow.ShrinkContent;
				lblInfo.SetWH(332 , 60);
				lblInfo.SpacingY = 5;

				// The fixed ids show a localized name, and the count appended after a plus sign as
				// the description. For example, a count of 50 gives the name followed by "+50".
				// The branch is chosen from mLongClickId, while the lookups below use _id; when
				// called from LongPressCount, both hold the same value.
				if(mLongClickId == this.Pvptilie){
					string str = Lang.inst().Get(1,6);
					lblName.Text = str;
					lblInfo.Text = str +"+"+mCount;
				}else if(mLongClickId == this.JingjiHonor){
					string str = Lang.inst().Get(2,14);
					lblName.Text = str;
					lblInfo.Text = str+"+"+mCount;
				}else if(mLongClickId == this.Tili){
					string str = Lang.inst().Get(1,11);
					lblName.Text = str;
					lblInfo.Text = str +"+"+mCount;
				}else if(mLongClickId == this.Huanshen){
					string str = Lang.inst().Get(1,1);
					lblName.Text = str;
					lblInfo.Text = str+"+"+mCount;
				}else if(mLongClickId == this.Tongbi){
					string str = Lang.inst().Get(1,2);
					lblName.Text = str;
					lblInfo.Text = str +"+"+mCount;
				}else if(mLongClickId == this.FriendP){
					string str = Lang.inst().Get(1,3);
					lblName.Text = str;
					lblInfo.Text = str +"+"+mCount;
				}else if(mLongClickId>=100000 && mLongClickId<=999999){//宠物
					RDUnitDescItem Pet = RDUnitDesc.GetUnitDesc(_id);
					lblName.Text = Pet.name;
					lblInfo.Text = Pet.evaluate5;
				}else if(mLongClickId>=90000 && mLongClickId<=99999){//御守
					// Five-digit ids from 90000 to 99999 split into two-digit fields. For 91203,
					// the index is 91203 % 100 = 3 and the set is 91203 / 100 % 100 = 12. The
					// quality comes from mStar, as set by SetLongPress.
					RDRune rune=new RDRune();
					rune.runeIdx = (RDRune.RuneIdx)(_id%100);
					rune.runeSet = (RDRune.RuneSet)(_id/100%100);
					rune.quality = (RDRune.RuneQuality)mStar;
					
					lblName.Text = "御守";
					lblInfo.Text = UtilText.RuneName(rune, true, false);
				}else{//道具
					RDItem item = RDItem.GetById(_id);
					// An id found nowhere logs a warning and returns, leaving the placeholder name
					// and text set above.
					if(item == null) 
					{
						UtilG.LogWarning("This Item is null, The Item Id is " + _id);
						return;
					}
					lblName.Text = item.name;
					lblInfo.Text = item.desc;
					
				}
			}
			else{
				UtilG.Destory(mAwardInfoCont);
			}
		}
	}
}
