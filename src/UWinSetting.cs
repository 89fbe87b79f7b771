/*
 * Builds and runs a settings window with three tabs (account, options, help) plus two sub-panels:
 * a head-picker grid and a rename dialog. Init must run first: it loads help data and calls
 * AddStatic, which builds the fixed frame in mAccount, collects the head candidates and shows the
 * account tab. The tab content lives in the shared mReplace and mMask containers, which each tab
 * builder destroys and rebuilds. OpenAccountPart routes tab and button clicks to those builders
 * and moves the tab highlight. Option switches persist in PlayerPrefs, while head and name changes
 * are sent with RgNetwork.SendHttp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinSetting : UWin
	{
		public UMain mRt;
		public RgContainer mAccount;
		RgContainer mMask;
		RgSprite mLightSprite;
		RgContainer mReplace;
		RgSprite mHeadLight;
		RgSprite mBtnPress;
		RgContainer mReNameCont;
		RgInput mNameInput;
		
		/// <summary>
		/// Kind id of the head picked in the grid; -1 means no pick yet, and ReplaceClick sends
		/// nothing in that case.
		/// </summary>
		int mSelectKindID = -1;
		/// <summary>
		/// Used as a set of kind ids already accepted into mHeadList (key and value are the same
		/// id), so each head and its wake partner appear at most once.
		/// </summary>
		Dictionary<int, int> mHeadDic = new Dictionary<int, int>();
		List<RDUnit> mHeadList = new List<RDUnit>();
		/// <summary>
		/// Maps an option's PlayerPrefs key to the knob sprite of its switch; the knob's X is 92
		/// for stored 0 and 165 for stored 1.
		/// </summary>
		Dictionary<string, RgSprite> mSwitchDic = new Dictionary<string, RgSprite>();
		/// <summary>
		/// Starts as UserAccount, which matches the tab AddStatic shows first, so an unforced
		/// OpenAccountPart(UserAccount) returns early until another tab is opened.
		/// </summary>
		AccountPart mAccPart = AccountPart.UserAccount;
		RgLabel mUserName;
		/// <summary>
		/// Name-line prefix, evaluated once when the window object is constructed; UpDateData and
		/// UpdateName append the current player name to it.
		/// </summary>
		string mName = Lang.inst().Get(2, 508) + "\n";

        public UWinSetting()
        {
            
        }
		/// <summary>
		/// Values start at 1 so OpenAccountPart can turn them into tab X positions: -134 +
		/// 134*(value-1) gives -134, 0 and 134 for the three tabs.
		/// </summary>
		public enum AccountPart{
			UserAccount = 1,
			OptionWin,
			HelpWin,
			ReplaceHead,
		}

		public override void Init (UMain _uMain)
		{
			// Help data is loaded before the frame is built, so the help tab normally has a list
			// to show.
			RDHelp.InitAll();
			this.mRt = _uMain;
			this.AddStatic ();
			if (this.mAccount != null && this.mAccount.tf != null) {
				this.mAccount.SetWinNewEffect2(null);
			}
		}
		//动态创建
		private void AddStatic(){
			// The window panel gets depth 2 and the inner mAccount panel depth 3, so the frame
			// draws above the window's own layer.
			SetPanel(false).depth = 2;
			this.mAccount = this.CreateContainer("mAccount", 0, 0, 0);
			this.mAccount.SetPanel(false).depth = 3;

			this.CreateCoverLayer(127);

			RgSprite rgSprite = this.mAccount.CreateSprite("externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -6, 0, UIWidget.Pivot.Center, 0);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(458, 626);
			
			RgSprite rgSprite2 = this.mAccount.CreateSprite("externalNGUI/Atlas/Base/Base", "panel_box_2", 0, -60, 1, UIWidget.Pivot.Center, 0);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(430, 460);

			RgSprite rgSprite3 = this.mAccount.CreateSprite("externalNGUI/Atlas/Base/Base", "close_btn", 174, 287, 1, UIWidget.Pivot.Center, 0);
			
			this.mAccount.CreateSprite("externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 291, 0, UIWidget.Pivot.Center, 0);
			this.mAccount.CreateSprite("externalNGUI/Atlas/Text/Text", "youxishezhi", 0, 293, 1, UIWidget.Pivot.Center, 0);
			
			this.mAccount.CreateSprite ("externalNGUI/Atlas/Text/Text", "zhanghao", -134, 221, 5, UIWidget.Pivot.Center, 0);
			this.mAccount.CreateSprite ("externalNGUI/Atlas/Text/Text", "xuanxiang", 0, 221, 5, UIWidget.Pivot.Center, 0);
			this.mAccount.CreateSprite ("externalNGUI/Atlas/Text/Text", "bangzhu", 134, 221, 5, UIWidget.Pivot.Center, 0);
			
			RgSprite sprite2 = this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_bg_6", 0, 205, 3, UIWidget.Pivot.Center, 0);
			sprite2.SetStyle (UIBasicSprite.Type.Sliced);
			sprite2.SetWH (481, 30);
			
			this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", -134, 223, 3, UIWidget.Pivot.Center, 0);
			this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 0, 223, 3, UIWidget.Pivot.Center, 0);
			this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 134, 223, 3, UIWidget.Pivot.Center, 0);

			RgSprite accountBtn = this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_10", -134, 221, 4, UIWidget.Pivot.Center, 0);
			RgSprite optionBtn = this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_10", 0, 221, 4, UIWidget.Pivot.Center, 0);
			RgSprite helpBtn = this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_10", 134, 221, 4, UIWidget.Pivot.Center, 0);

			// Keeps a unit only if its kindId is new and neither its wakeFromData nor, when that
			// is null, its wakeResultData kind is already kept. Example: unit 10 (wake result 11)
			// is listed before unit 11 (wake from 10); 10 is added, and 11 is skipped because 10
			// is already in mHeadDic. Of each wake pair, only the one listed first survives.
			List<RDUnit> tPetTestList = Dt.inst.dPetTest.unitList;
			for (int i = 0; i < tPetTestList.Count; i++) {
				if(!mHeadDic.ContainsKey(tPetTestList[i].kindId))
				{
					if(tPetTestList[i].wakeFromData != null)
					{
						if(!mHeadDic.ContainsKey(tPetTestList[i].wakeFromData.kindId))
						{
							mHeadDic.Add(tPetTestList[i].kindId, tPetTestList[i].kindId);
							mHeadList.Add(tPetTestList[i]);
						}
					}
					else if(tPetTestList[i].wakeResultData != null)
					{
						if(!mHeadDic.ContainsKey(tPetTestList[i].wakeResultData.kindId))
						{
							mHeadDic.Add(tPetTestList[i].kindId, tPetTestList[i].kindId);
							mHeadList.Add(tPetTestList[i]);
						}
					}
					else
					{
						mHeadDic.Add(tPetTestList[i].kindId, tPetTestList[i].kindId);
						mHeadList.Add(tPetTestList[i]);
					}
				}

			}
			// The tab highlight starts under the account tab at X -134; OpenAccountPart later
			// moves this same sprite.
			if (mLightSprite == null) {
				mLightSprite = this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_13", -134, 221, 4, UIWidget.Pivot.Center, 0);
			}
			//初始化选中状态
			UserAccount ();

			UIEventListener tLisAccountClick = accountBtn.GetEventLis();
			// Each tab button carries its enum in parameter, which ClickTag casts back to choose
			// the tab.
			tLisAccountClick.parameter = AccountPart.UserAccount;
			tLisAccountClick.onClick += ClickTag;
			
			UIEventListener tLisOptionClick = optionBtn.GetEventLis();
			tLisOptionClick.parameter = AccountPart.OptionWin;
			tLisOptionClick.onClick += ClickTag;
			
			UIEventListener tLisHelpClick = helpBtn.GetEventLis();
			tLisHelpClick.parameter = AccountPart.HelpWin;
			tLisHelpClick.onClick += ClickTag;
			
			UIEventListener tLisCloseWin = rgSprite3.GetEventLis (true);
			tLisCloseWin.onClick += CloseWin;
		}

		//替换头像界面
		private void ReplaceHead(){
			// The head grid replaces whatever tab content is shown; its mask (420x330) is a child
			// of the new mReplace.
			mReplace = this.mReplace.Destory<RgContainer>();
			mReplace = this.mAccount.CreateContainer("mReplace", 0, -5, 0);

			mMask = mMask.Destory<RgContainer>();
			mMask = UtilUI.CreateMask(mReplace, new Vector3(0,-20,0), new Vector4(0,0,420,330), 4, 0);
			
			RgContainer rgBtnCont = this.mReplace.CreateContainer ("tReplaceCont", 0, -240, 0);


			RgSprite rgBtn1 = rgBtnCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 1, UIWidget.Pivot.Center, 0);
			rgBtnCont.CreateSprite ("externalNGUI/Atlas/Text/Text", "tihuan", 0, 0, 3, UIWidget.Pivot.Center, 0);

			UIEventListener tonReplaceClick = rgBtn1.GetEventLis();
			// The container is passed as parameter so BtnPress knows where to draw the pressed
			// overlay.
			tonReplaceClick.parameter = rgBtnCont;
			tonReplaceClick.onPress += BtnPress;
			tonReplaceClick.onClick += ReplaceClick;


			int tIndex = 0;
			// Lays out mHeadList four per row. The outer loop runs Count/4+1 times but breaks on
			// the extra row when Count is a multiple of 4, and the inner loop stops at Count%4 on
			// the last row. Example: 10 heads fill rows of 4, 4 and 2; 8 heads fill two rows; 0
			// heads build nothing.
			for (int i = 0; i < (mHeadList.Count / 4)+1; i++) {
				if(mHeadList.Count % 4 == 0 && i == mHeadList.Count / 4)
				{
					break;
				}
				for (int j = 0; j < 4; j++) {

					if(i == (mHeadList.Count / 4) && j == mHeadList.Count % 4)
					{
						break;
					}
					// Cells sit at X -140, -46, 48, 142 and step down 94 per row from Y 107.
					RgContainer tHeadCont = mMask.CreateContainer("mHead", -140 + j*94, 107 - i*94, 0);
					AddHeadIcon(mHeadList[tIndex], tHeadCont);

					tIndex++;
				}
			}
		}
		private void AddHeadIcon(RDUnit _unit, RgContainer _parent)
		{
			
			// The click callback captures this unit and cell, so selecting a head needs no lookup.
			UtilIcon.GetUserIconImage(_unit, _parent, 0, 0, 1, 1, 3, ()=>{
				SelectHead(_unit, _parent);
			});
			
		}
		private void SelectHead(RDUnit _unit, RgContainer _headCont)
		{
			// Only one highlight exists at a time: the previous one is destroyed before a new one
			// is drawn on the chosen cell.
			mHeadLight = mHeadLight.Destory<RgSprite>();
			mHeadLight = _headCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "effect_3", 0, 0, 5, UIWidget.Pivot.Center, 0);
			mSelectKindID = _unit.kindId;
		}
		private void ReplaceClick(GameObject _obj)
		{
			UtilG.Log("SelectID=" + mSelectKindID);
			// Picking the head already in use (dCub.img) only shows a notice. The equality test
			// runs before the -1 test, so an unselected state falls through to the next check.
			if (mSelectKindID == Dt.inst.dCub.img) {
				UtilUI.CreateInfo(this.mAccount, Lang.inst().Get(2,501));
				return;
			}
			if (mSelectKindID != -1) {
				// Sends the chosen kind id as the "a" argument under key h3; the window itself
				// does not change the displayed head here.
				RgNetwork.SendHttp(mRt, "action", "&key=h3&a=" + mSelectKindID, 0);
			}
		}
		//选项窗口
		private void OptionWin(){
			mReplace = this.mReplace.Destory<RgContainer>();
			mReplace = this.mAccount.CreateContainer("mReplace", 0, -5, 0);
			
			mMask = mMask.Destory<RgContainer>();
			// The options list uses a 420x250 mask under the new mReplace.
			mMask = UtilUI.CreateMask(mReplace, new Vector3(0,0,0), new Vector4(0,0,420,250), 4, 0);
			
			RgSprite tBar = mReplace.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_bar_2", 0, -200, 4, UIWidget.Pivot.Center, 0);
			tBar.SetStyle (UIBasicSprite.Type.Sliced);
			// A 3x424 bar rotated 90 degrees serves as a horizontal divider above the close
			// button.
			tBar.SetWH (3, 424);
			tBar.tf.localEulerAngles = new Vector3 (0, 0, 90);

			// Cleared because Dictionary.Add would throw on keys left from a previous visit to
			// this tab.
			mSwitchDic.Clear ();

			// The loop breaks at i == 2, so only two rows are built, at Y 95 and 20 (95 - i*75).
			for (int i = 0; i < 3; i++) {
				if(i == 2)
				{
					break;
				}
				
				RgContainer tItemCont = mMask.CreateContainer ("mItem", 0, 0, 0);
				
				RgSprite tDing = tItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_box_3", -80, 95-i*75, 1, UIWidget.Pivot.Center, 0);
				tDing.SetStyle (UIBasicSprite.Type.Sliced);
				tDing.SetWH (250, 48);
				
				RgSprite tDing2 = tItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_box_3", 128, 95-i*75, 1, UIWidget.Pivot.Center, 0);
				tDing2.SetStyle (UIBasicSprite.Type.Sliced);
				tDing2.SetWH (146, 48);
				
				RgSprite light = tItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_76", 165, 95-i*75, 3, UIWidget.Pivot.Center, 0);
				
				string tStr = string.Empty;
				switch (i) {
				case 0:
					tStr = Lang.inst().Get(2, 502);
					break;
				case 1:
					tStr = Lang.inst().Get(2, 503);
					break;
				case 2:
					tStr = Lang.inst().Get(2, 504);
					break;
				default:
					break;
				}
				tItemCont.CreateText (tStr, -184, 95-i*75, 2, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);

				tItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_on", 93, 95-i*75, 2, UIWidget.Pivot.Center, 0);
				tItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_off", 167, 95-i*75, 2, UIWidget.Pivot.Center, 0);
				tItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_bar_2", 129, 95-i*75, 2, UIWidget.Pivot.Center, 0);
				// Keys are the fixed names from ChangeEnglish rather than the localized label, so
				// the stored prefs do not depend on the display language.
				string tEnglish = ChangeEnglish(tStr);
				mSwitchDic.Add (tEnglish, light);
				if (PlayerPrefs.HasKey (tEnglish)) {
					// A stored 0 puts the knob at X 92.
					if (PlayerPrefs.GetInt (tEnglish) == 0) {
						mSwitchDic [tEnglish].X = 92;
					} else if (PlayerPrefs.GetInt (tStr) == 1) {
						mSwitchDic [tEnglish].X = 165;
					}
				} else {
					PlayerPrefs.SetInt (tEnglish, 1);
					mSwitchDic [tEnglish].X = 165;
				}

				UIEventListener tonSwitchClick = tDing2.GetEventLis ();
				// The right-hand box carries the PlayerPrefs key, which SwitchOption reads to know
				// which switch was clicked.
				tonSwitchClick.parameter = tEnglish;
				tonSwitchClick.onClick += SwitchOption;

			}
			
			RgContainer rgBtnCont = mReplace.CreateContainer ("tReplaceCont", 0, -240, 0);
			
			
			RgSprite rgBtn1 = rgBtnCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 1, UIWidget.Pivot.Center, 0);
			rgBtnCont.CreateSprite ("externalNGUI/Atlas/Text/Text", "guanbi", 0, 0, 3, UIWidget.Pivot.Center, 0);
			
			// The bottom button closes the whole settings window and uses the same press overlay
			// as the replace button.
			UIEventListener tCloseWinEvt = rgBtn1.GetEventLis();
			tCloseWinEvt.parameter = rgBtnCont;
			tCloseWinEvt.onPress += BtnPress;
			tCloseWinEvt.onClick += CloseWin;
			
		}
		/// <summary>
		/// Flips the stored value 1 to 0 or 0 to 1, moves the knob to match and applies the new
		/// state; any other stored value is only logged.
		/// </summary>
		private void SwitchOption(GameObject _obj)
		{
			string _name = (string)RgView.GetListener(_obj).parameter;
			if (PlayerPrefs.GetInt (_name) == 1) {
				mSwitchDic [_name].X = 92;
				PlayerPrefs.SetInt (_name, 0);
				ChangeFunction(_name, false);
			} else if (PlayerPrefs .GetInt(_name)== 0) {
				mSwitchDic [_name].X = 165;
				PlayerPrefs.SetInt (_name, 1);
				ChangeFunction(_name, true);
			} else {
				UtilG.Log("不存在？！");
			}
		}
		/// <summary>
		/// Only BackgroundSound acts at once, by pausing or resuming background sound. EffectSound
		/// writes its own pref again, and other keys have no immediate effect here.
		/// </summary>
		private void ChangeFunction(string _name, bool _state)
		{
			if (_name.Equals ("BackgroundSound")) {
				if (_state) {
					Sound.instance.SetBgSoundPause(false);
				} else {
					Sound.instance.SetBgSoundPause(true);
				}
			} else if (_name.Equals ("EffectSound")) {
				PlayerPrefs.SetInt ("EffectSound", (_state? 1 : 0));
			} 
		}
		/// <summary>
		/// Writes 1 for every key currently in mSwitchDic and applies each through ChangeFunction,
		/// so it covers only the rows built by the last OptionWin call.
		/// </summary>
		private void InitializationClick(GameObject _obj)
		{
			foreach(string lightKey in mSwitchDic.Keys)
			{
				PlayerPrefs.SetInt(lightKey, 1);
				mSwitchDic[lightKey].X = 92;
				ChangeFunction(lightKey, true);
			}
		}
		//帮助窗口
		private void HelpWin(){

			// With no help entries the tab stays empty and the data is reloaded; mAccPart is
			// already HelpWin, so a repeat click on the tab returns early in OpenAccountPart.
			if (RDHelp.list != null && RDHelp.list.Count>0) {
				var list = RDHelp.list;
				mReplace = mReplace.Destory<RgContainer>();
			
				mMask = mMask.Destory<RgContainer>();
				// Unlike the other tabs, the mask here hangs directly under mAccount with mReplace
				// removed, so switching tabs must destroy mMask as well.
				mMask = UtilUI.CreateMask(mAccount, new Vector3(0,-60,0), new Vector4(0,0,420,430), 4, 0);
				
				for (int i = 0; i < list.Count; i++) {

					// Entries step down 90 from Y 165, e.g. 165, 75, -15.
					RgContainer tHelpItemCont = mMask.CreateContainer("mHelpItem", 0, 165-i*90, 0);
					
					RgSprite tHelpItemBg = tHelpItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 0, 0, UIWidget.Pivot.Center, 0);
					tHelpItemBg.SetStyle (UIBasicSprite.Type.Sliced);
					tHelpItemBg.SetWH (412, 80);
					// Each entry background takes part in vertical drag scrolling on the mask's
					// parent transform, so dragging an entry scrolls the list.
					tHelpItemBg.SetDragScroll (mMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, null);
					
					UIEventListener tonShowHelp = tHelpItemBg.GetEventLis();
					// The help item is attached as parameter so OneHelpMessage can cast it back.
					tonShowHelp.parameter = list[i];
					tonShowHelp.onClick += OneHelpMessage;
					
					
					tHelpItemCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "flag_80", -170, 0, 0, UIWidget.Pivot.Center, 0);
					
					RgLabel tHelpItemLabel = tHelpItemCont.CreateText(list[i].name, -134, 0, 2, 25, UIWidget.Pivot.Left, 0, 0xfaecbbff);
					tHelpItemLabel.SetMaxWidthAndHeight (340, 30);
					tHelpItemLabel.SetOutline(0x412612ff, 1, 1);
					tHelpItemLabel.SetSpacling (4,4);

					}

			} else {
				RDHelp.InitAll();
			}
		}
		
		
		/// <summary>
		/// Replaces the help list with one entry's text. Its header row returns to the list through
		/// HelpWin. mAccPart still reads HelpWin meanwhile, so clicking the Help tab returns early,
		/// and the header is the way back.
		/// </summary>
		private void OneHelpMessage(GameObject _obj)
		{
			UtilG.Log("显示当前的帮助具体信息");
			RDHelpItem help = (RDHelpItem)RgView.GetListener(_obj).parameter;
			
			mReplace = mReplace.Destory<RgContainer>();
			mReplace = this.mAccount.CreateContainer("OneHelpMessage", 0, -5, 0);
			RgSprite tHelpItemBg = mReplace.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 120, 7, UIWidget.Pivot.Center, 0);
			tHelpItemBg.SetStyle (UIBasicSprite.Type.Sliced);
			tHelpItemBg.SetWH (412, 80);
			UIEventListener tonBecomeLastWin = tHelpItemBg.GetEventLis(false, false);
			tonBecomeLastWin.onClick += delegate (GameObject _go){
				UtilG.Log ("退到帮助界面");
				HelpWin ();
			}; 
			
			
			RgLabel tHelpNameLabel = mReplace.CreateText(help.name, 10, 120, 8, 24, UIWidget.Pivot.Center, 0, 0xfaecbbff);
			tHelpNameLabel.SetMaxWidthAndHeight (340, 30);
			
			mReplace.CreateSprite("externalNGUI/Atlas/Base/Base", "flag_1", -170, 120, 9, UIWidget.Pivot.Center, 0);
			
			
			mMask = mMask.Destory<RgContainer>();
			mMask = UtilUI.CreateMask(mReplace, new Vector3(0,-105,0), new Vector4(0,0,420,350), 4, 0);
			
			// realy is the Y cursor for the next label, moving down from 165; totalheight sums the
			// text height for the scroll background.
			float realy = 165;
			float totalheight = 0;
			RgLabel tHelpMessageLabel = null;
			// Without a full-width semicolon, the whole description goes in one 370-wide label and
			// the cursor is not advanced.
			if(help.desc.IndexOf("；") == -1)
			{//不一定有换行符？！

				tHelpMessageLabel = mMask.CreateText(string.Empty, -190, realy, 1, 18, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
				tHelpMessageLabel.SetMaxWidth(370);
				tHelpMessageLabel.CancelOutline ();
				tHelpMessageLabel.Text = help.desc;
				totalheight += tHelpMessageLabel.Height;
			}
			else{
				string[] strarray = null;
				// Each full-width-semicolon piece is a paragraph. A piece with a full-width colon
				// becomes a yellow key line and a value line; only the first two colon parts are
				// shown.
				strarray = help.desc.Split('；');
				for (int j = 0; j < strarray.Length; j++) {
					if(strarray[j].IndexOf("：") == -1)
					{

						tHelpMessageLabel = mMask.CreateText(strarray[j], -190, realy, 1, 18, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
						tHelpMessageLabel.SetMaxWidth(380);
						tHelpMessageLabel.CancelOutline();
						tHelpMessageLabel.Text = strarray[j];
						realy -= (tHelpMessageLabel.Height + 26);
						totalheight += (tHelpMessageLabel.Height + 26);
					}
					else{
						string[] keyvalue = null;
						keyvalue = strarray[j].Split ('：');
						RgLabel tHelpMessageKeyLabel = mMask.CreateText(string.Empty, -190, realy, 1, 18, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
						tHelpMessageKeyLabel.SetMaxWidth(380);
						tHelpMessageKeyLabel.SetColor(0xffff00ff);
						tHelpMessageKeyLabel.CancelOutline();
						tHelpMessageKeyLabel.Text = keyvalue[0];
						realy -= (tHelpMessageKeyLabel.Height + 6);
						totalheight += (tHelpMessageKeyLabel.Height + 6);
						
						tHelpMessageLabel = mMask.CreateText(string.Empty, -190, realy, 1, 18, UIWidget.Pivot.TopLeft, 0, 0xfaecbbff);
						tHelpMessageLabel.SetMaxWidth(380);
						tHelpMessageLabel.CancelOutline();
						tHelpMessageLabel.Text = keyvalue[1];
						realy -= (tHelpMessageLabel.Height + 26);
						totalheight += (tHelpMessageLabel.Height + 26);
					}
				}
			}
			
			// The height is raised to at least 350, the mask's height, so the background fills the
			// view even for short text.
			if (totalheight <= 350) {
				totalheight = 350;
			}
			RgSprite tTextBg = mMask.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_white", -190, 165, 3, UIWidget.Pivot.TopLeft, 0);
			tTextBg.SetStyle (UIBasicSprite.Type.Sliced);
			tTextBg.SetWH (390, totalheight);
			tTextBg.SetColor (1u);
			// The background is the drag surface that scrolls the text vertically.
			tTextBg.SetDragScroll (mMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, null);
			
		}
		//用户账号界面
		private void UserAccount(){
			// Both shared containers are cleared because HelpWin may have put mMask directly under
			// mAccount.
			mReplace = mReplace.Destory<RgContainer>();
			mMask = mMask.Destory<RgContainer>();
			mReplace = this.mAccount.CreateContainer("UserAccount", 0, -5, 0);

			RgSprite tBar = mReplace.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_bar_2", 0, -190, 4, UIWidget.Pivot.Center, 0);
			tBar.SetStyle (UIBasicSprite.Type.Sliced);
			tBar.SetWH (3, 424);
			tBar.tf.localEulerAngles = new Vector3 (0, 0, 90);

			//头像，玩家ID,玩家名字
			UpDateData ();

			RgContainer rgBtnCont = mReplace.CreateContainer ("tReplaceBtnCont", -114, -20, 0);


			RgSprite rgBtn1 = rgBtnCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 1, UIWidget.Pivot.Center, 0);
			rgBtnCont.CreateSprite ("externalNGUI/Atlas/Text/Text", "genghuantouxiang", 0, 1.6f, 2, UIWidget.Pivot.Center, 0);

			UIEventListener tonReplaceClick = rgBtn1.GetEventLis();
			tonReplaceClick.onClick += ReplaceHeadBtn;


			RgContainer rgBtn2Cont = mReplace.CreateContainer ("tExitBtnCont", 114, -20, 0);

			
			RgSprite rgBtn2 = rgBtn2Cont.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 1, UIWidget.Pivot.Center, 0);
			rgBtn2Cont.CreateSprite ("externalNGUI/Atlas/Text/Text", "qiehuanzhanghao", 0, 1.6f, 2, UIWidget.Pivot.Center, 0);

			// This listener is taken from the container, not the sprite, unlike the change-head
			// button.
			UIEventListener rgOnClickExit = rgBtn2Cont.GetEventLis(true);

			rgOnClickExit.onClick += delegate(GameObject _go) {
				TheSDK.instance.ZalvaliaSwitchAccount();
			};

			RgContainer rgBtn3Cont = mReplace.CreateContainer ("tExitBtnCont", -114, -90, 0);

			
			RgSprite rgBtn3 = rgBtn3Cont.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 1, UIWidget.Pivot.Center, 0);
			rgBtn3Cont.CreateSprite ("externalNGUI/Atlas/Text/Text", "kefuyouxiang", 0, 1.6f, 2, UIWidget.Pivot.Center, 0);

			UIEventListener onCServiceClick = rgBtn3.GetEventLis(true);
			
			// The customer-service call passes the player name dCub.n.
			onCServiceClick.onClick += delegate(GameObject _go) {

				string tTitleStr = Lang.inst().Get(2, 517);
				string tdefStr = Dt.inst.dCub.n;

				TheSDK.instance.ZalvaliaCSCenter(tdefStr);
			};

			// The guest-binding button is built only when dCub.idfa is not 1.
			if(Dt.inst.dCub.idfa == 1)
			{//已经绑定了账号
			}
			else{
				string tStrAccount = TheSDK.instance.GetGiftCode();

				RgContainer rgBtn4Cont = mReplace.CreateContainer ("tExitBtnCont", 114, -90, 0);
				
				
				RgSprite rgBtn4 = rgBtn4Cont.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 1, UIWidget.Pivot.Center, 0);
				rgBtn4Cont.CreateSprite ("externalNGUI/Atlas/Text/Text", "youkebangding", 0, 1.6f, 2, UIWidget.Pivot.Center, 0);

				UIEventListener onBindAccountClick = rgBtn4Cont.GetEventLis(true);
				
				onBindAccountClick.onClick += delegate(GameObject _go) {
					TheSDK.instance.ZalvaliaBindGuestUser();
				};

			}
			
			RgContainer rgLogoCont = mReplace.CreateContainer("tLogoCont", 157, 112, 0);
			RgSprite tLogo = rgLogoCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "flag_111", 4, 4, 2, UIWidget.Pivot.Center, 0);

			UIEventListener tonRenameClick = tLogo.GetEventLis (true);
			// The logo at the top right opens the rename dialog on top of the account tab.
			tonRenameClick.onClick += delegate (GameObject _go){
				//角色修正
				AddReName();
			};
		}

		//暂时无用。。
		private void OnOpenCenter(GameObject go) {
			TheSDK.instance.OnOpenCenter(true);
		}
		
		private void OnOpenUserAgree(GameObject go) {
			mRt.UpdateWinUserAgreement ();
			mRt.uWinUserAgreement.SetConfirmBtn ();
		}

		/// <summary>
		/// Builds the avatar from dCub.img and keeps the name label in mUserName so UpdateName can
		/// refresh it without a rebuild.
		/// </summary>
		private void UpDateData()
		{
			RDUnit tUnit = RDUnit.GetBaseByKindId(Dt.inst.dCub.img);
			RgContainer tIconBg = UtilIcon.GetUserIconImage(tUnit, mReplace, -142, 116);
			mUserName =  mReplace.CreateText(mName + Dt.inst.dCub.n, -92, 136, 1, 20, UIWidget.Pivot.Left);
			mUserName.SpacingY = 6;
			mUserName.SetColor (0xf8e1bfff);
			RgLabel tUserID = mReplace.CreateText("ID: " + Dt.inst.dUid, -90, 95, 1, 20, UIWidget.Pivot.Left);
			tUserID.SetColor (0xf8e1bfff);
		}

		/// <summary>
		/// Needs mUserName, which UpDateData sets the first time the account tab is built during
		/// Init.
		/// </summary>
		public void UpdateName()
		{
			mUserName.Text = mName + Dt.inst.dCub.n;
		}

		private void ReplaceHeadBtn(GameObject _obj)
		{
			OpenAccountPart (AccountPart.ReplaceHead);
		}

		private void ClickTag(GameObject _obj)
		{
			AccountPart _style = (AccountPart)RgView.GetListener(_obj).parameter;

			OpenAccountPart (_style);

		
		}
		/// <summary>
		/// Pressing draws a btn_3 overlay on the container carried in parameter, and releasing
		/// removes it; only one overlay exists at a time.
		/// </summary>
		private void BtnPress(GameObject _obj, bool _pressed)
		{
			RgContainer _Cont = (RgContainer)RgView.GetListener(_obj).parameter;
			if (!_pressed) {
				mBtnPress = mBtnPress.Destory<RgSprite>();
				return;
			}  
			mBtnPress = mBtnPress.Destory<RgSprite>();
			mBtnPress = _Cont.CreateSprite ("externalNGUI/Atlas/Base/Base", "btn_3", 0, 0, 2, UIWidget.Pivot.Center, 0);
			
		}
		/// <summary>
		/// Does nothing when the tab is already open unless forced. The highlight moves to the
		/// formula X for the three tabs; for ReplaceHead it is left where it was, so the account
		/// tab stays lit. Example: OptionWin (2) gives -134 + 134*1 = 0.
		/// </summary>
		public void OpenAccountPart(AccountPart _style, bool _forceUpdate = false)
		{
			if (!_forceUpdate && this.mAccPart == _style) {
				return;
			}
			switch (_style) {
			case AccountPart.UserAccount:
				mAccPart = AccountPart.UserAccount;
				UserAccount ();
				break;
			case AccountPart.OptionWin:
				mAccPart = AccountPart.OptionWin;
				OptionWin();
				break;
			case AccountPart.HelpWin:
				mAccPart = AccountPart.HelpWin;
				HelpWin ();
				break;
			case AccountPart.ReplaceHead:
				mAccPart = AccountPart.ReplaceHead;
				ReplaceHead();
				break;
			default:
				break;
			}
			if (mLightSprite == null) {
				mLightSprite = this.mAccount.CreateSprite ("externalNGUI/Atlas/Base/Base", "bg_13", -134+134*((int)_style -1), 221, 4, UIWidget.Pivot.Center, 0);
			} else if (_style != AccountPart.ReplaceHead) {
				mLightSprite.X = (-134+134*((int)_style -1));
			}
		}

		//改名界面
		public void AddReName()
		{
			// Any earlier dialog is destroyed first so only one exists. It uses its own panel with
			// depth 3 and sortingOrder 2 plus a cover layer, so it draws over the settings
			// content.
			mReNameCont = mReNameCont.Destory<RgContainer>();
			mReNameCont = this.mAccount.CreateContainer("mReNameCont", 0, 0, 8);
			mReNameCont.SetPanel(false).depth = 3;
			mReNameCont.SetPanel(false).sortingOrder = 2;
			mReNameCont.CreateCoverLayer(101);



			RgSprite tBg = mReNameCont.CreateSprite ("externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 1, UIWidget.Pivot.Center, 0);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(662, 266);

			tBg.GetCollider();

			RgSprite tDing = mReNameCont.CreateSprite("externalNGUI/Atlas/Base/Base", "panel_box_3", 0, 66, 2, UIWidget.Pivot.Center, 0);
			tDing.SetStyle(UIBasicSprite.Type.Sliced);
			tDing.SetWH(600, 60);
			tDing.SetAlpha(0.5f);

			mNameInput = mReNameCont.CreateInput(string.Empty, 0, 66, 23, 25, 25);

			// Names are limited to 16 characters on one line, and the placeholder text is Lang
			// entry 509.
			mNameInput.SetMaxLimit(16);
			mNameInput.SetDefalutInput(Lang.inst().Get(2, 509));
			mNameInput.SetColor(0xfadca6ff);
			mNameInput.SetHotRect(tDing.Width - 180, tDing.Height);
			mNameInput.SetMaxLines(1);

			int tCml = 0;

			RgLabel tReNameLabel = mReNameCont.CreateText(Lang.inst().Get(2, 511), -25, 0, 10, 24, UIWidget.Pivot.Center, tCml, 0xfaecbbff);

			RgSprite tGemIcon = mReNameCont.CreateSprite("externalNGUI/Atlas/Base/Base", "gem_icon", 100, 0, 3, UIWidget.Pivot.Center, 0);
			tGemIcon.SetScale(0.5f);
			RgSprite tDing0 = mReNameCont.CreateSprite("externalNGUI/Atlas/Base/Base", "bg_3", -108, -65, 3, UIWidget.Pivot.Center, 0);
			mReNameCont.CreateSprite("externalNGUI/Atlas/Text/Text", "queren", -108, -65, 5, UIWidget.Pivot.Center, 0);

			UIEventListener tonReNameClick = tDing0.GetEventLis(true);
			tonReNameClick.onClick += delegate(GameObject _go) {

				// Renaming needs at least 200 in dCub.g; below that, an alert offers the pay
				// action and nothing is sent.
				if(Dt.inst.dCub.g < 200)
				{//钻石不够，跳转充值界面

					UWinTool.ShowSubmitAlert(this.mAccount, Lang.inst().Get(2, 103), 10, delegate {

						TheSDK.instance.ZalvaliaPayAction();
						
					}, null, 5, false);
				}
				else {
					if (mNameInput != null) {
						// Text equal to the placeholder or empty is refused, and the alert reuses
						// the placeholder string.
						if(mNameInput.Text == Lang.inst().Get(2, 509) || mNameInput.Text == string.Empty)
						{

							UWinTool.ShowSubmitAlert(UI.instance.uMain, Lang.inst().Get(2, 509), 20, null ,null );
							return;
						}
						Dt.inst.dPlayerName = mNameInput.Text;
					}
					
						// The name is URL-escaped because it is appended to the query string. If
						// mNameInput is null, the previously stored dPlayerName is sent.
						RgNetwork.SendHttp(mRt, "action", "&key=a2&b=" + WWW.EscapeURL(Dt.inst.dPlayerName), 2);
					
				}
				
			};
			RgSprite tDing1 = mReNameCont.CreateSprite("externalNGUI/Atlas/Base/Base", "bg_3", 108, -65, 3, UIWidget.Pivot.Center, 0);
			mReNameCont.CreateSprite("externalNGUI/Atlas/Text/Text", "quxiao", 108, -65, 5, UIWidget.Pivot.Center, 0);
			UIEventListener tonReNameClick1 = tDing1.GetEventLis(true);

			tonReNameClick1.onClick += delegate(GameObject _go) {

				mReNameCont = mReNameCont.Destory<RgContainer>();
			};

		}
		
		/// <summary>
		/// Lets other code close the dialog, for example after the rename request is answered.
		/// </summary>
		public void RemoveReName()
		{
			mReNameCont = mReNameCont.Destory<RgContainer>();
		}
		
		public void UpdateReName(string _str)
		{
			if (mNameInput != null) {
				mNameInput.Text = _str;
			}
		}

		//请求兑换信息
		private void GetMoveCode()
		{
			// Requests a code under key a3, passing local use info and the player uid;
			// ProcessGetMoveCode shows the result.
			RgNetwork.SendHttp(mRt, "action", "&key=a3&b=" + TheSDK.instance.ReadLocalUseInfo() + "&d=" + Dt.inst.dUid);;

		}
		//兑换信息
		public void ProcessGetMoveCode(string _code, string _stat)
		{
			// The code is copied to the clipboard before the alert that displays it; a non-empty
			// status is shown as an extra prompt.
			UtilG.CopyToClipBoard(_code);
			UWinTool.ShowSubmitAlert (this.mReplace, Lang.inst().Get(2, 37) + _code, 100, delegate {
				
				UnityEngine.Debug.Log("the copy is  = " + UtilG.GetClipBoard());
			
			}, null, 1, false);
			if (!string.IsNullOrEmpty (_stat)) {
				UWinTool.ShowTextPrompt(this.mRt, _stat);
			}
		}

		public void ClearGiftCode(){
			TheSDK.instance.ClearGiftCode();
		}
		
		/// <summary>
		/// Turns the localized option label back into its fixed PlayerPrefs key; a label that
		/// matches none of the three returns string.Empty.
		/// </summary>
		private string ChangeEnglish(string name)
		{
			string tEnglishStr = string.Empty;
			if (name.Equals(Lang.inst().Get(2, 502))) {
				tEnglishStr = "EffectSound";
			} else if (name.Equals(Lang.inst().Get(2, 503))) {
				tEnglishStr = "BackgroundSound";
			} else if (name.Equals(Lang.inst().Get(2, 504))) {
				tEnglishStr = "BOSSAnimation";
			}
			return tEnglishStr;
		}

		//关闭窗口
		public override void CloseWin(GameObject _go)
		{
			// base.CloseWin and RemoveWinSetting run inside the callback given to
			// SetWinNewEffect3, not right away.
			this.mAccount.SetWinNewEffect3 (delegate {
				base.CloseWin(_go);
				mRt.RemoveWinSetting();
			});
		}
	}
}
