/*
 * Builds and runs the 式神 window: a card list, a 3D model card and a tab area for info, skills,
 * awakening and runes, shown for the player's own units or a friend's units when
 * EHomeScene.friendHome is set. Init calls AddStatic, which creates the root container mWinPet and
 * calls ReloadData; that fetches and sorts petList from Dt.inst, then rebuilds each section
 * through Load* methods. Most of those methods destroy the section's old container and create a
 * new one under the window. Selection state is shared by every section: selectUnitID, cardIndex
 * and tabIndex. A list click runs ShowCardClick, then ShowCard, then ShowMiddleRegion, which
 * redraws the model card and the current tab; server replies come back through D1DataFinish,
 * D2DataFinish and DataFinish. The static PetShowStyle and nUnitDict outlive a single window, so
 * the list layout and the record of units already seen carry over when the window is opened again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class UWinPet : UWin
	{
		private const string CLICK_PET_NUM = "ClickWinPet";
		/// <summary>
		/// Main UI controller handed to Init; it is used to send requests through RgNetwork and to
		/// open or remove sibling windows such as the rune, collection and wake-result windows.
		/// </summary>
		public UMain mRt;
	
		/// <summary>
		/// Root container for the window's content; LoadBG, LoadTitle, LoadTab, LoadCard,
		/// LoadCardList and the tab loaders attach their containers to it.
		/// </summary>
		public RgContainer mWinPet;			//界面魔灵
		RgContainer titleContainer;	//魔灵标题
		RgContainer bgContainer;	//魔灵背景
		RgContainer tabContainer;	//魔灵tab
		RgContainer footContainer;	//魔灵底部
		RgContainer cardContainer;	//魔灵卡片容器
		RgContainer cardListContainer; //魔灵卡片列表容器
		RgContainer alertContainer;//預警容器
		RgContainer mShowPetBtn;	//显示风格切换按钮
		/// <summary>
		/// Starts at 3, so the first ShowMiddleRegion after opening goes to LoadTabRune; ChangeTab
		/// compares a clicked tab against this value and does nothing when they are equal.
		/// </summary>
		int tabIndex = 3;			//当前选中魔灵
	
		/// <summary>
		/// Position of the selected unit in petList; GetPetListDex and LoadCardList derive it from
		/// selectUnitID, and LoadData resets it to 0 when it falls outside the list.
		/// </summary>
		int cardIndex = 0;			//当前卡片index
		/// <summary>
		/// Id of the selected unit; ShowCard uses it to skip a redraw when the same icon is clicked
		/// again, and LoadData sets it from cardIndex until the list has been built once.
		/// </summary>
		public int selectUnitID = 0;//当前选中id
		/// <summary>
		/// Reset to 0 by ShowMiddleRegion whenever a unit is shown.
		/// </summary>
		int skillIndex = 0;			//魔灵界面技能索引
	
		RgContainer infoContainer;	//魔灵信息容器
		RgContainer skillContainer;	//魔灵技能容器
		RgContainer btContainer;	//魔灵突破容器
		RgContainer magicContainer;	//魔灵进化容器
		RgContainer mBigTex;		//魔灵大图容器
		RgContainer essContainer;	//精华信息容器
		RgContainer skillInfoContainer;//魔灵技能信息容器
		/// <summary>
		/// Maps a unit id to the container its list icon sits in, with the icon's x and y in the
		/// vector and its depth in z, so the selection frame can be moved onto another icon without
		/// rebuilding the list.
		/// </summary>
		Dictionary<int, KeyValuePair<RgContainer, Vector3>> mSplist = new Dictionary<int, KeyValuePair<RgContainer, Vector3>>();//卡片被選對象
		List<RDUnit> petList = new List<RDUnit>();//魔灵列表
		List<RDEssence> essList = new List<RDEssence>();//精华列表
		/// <summary>
		/// Filled by OneOrMoreLineShow(false) with one checkbox container per sort style;
		/// CurPetSort reads it to place mHook, so it must be built before a sort is applied.
		/// </summary>
		Dictionary<Cf.UnitSort, RgContainer> sortContDic = new Dictionary<Cf.UnitSort, RgContainer>();//排序界面容器对象
		RgSprite tBgSpriteTwo;  //魔灵信息背景
		RgSprite tBgSpriteOne; //技能信息背景
		Vector3 pos1 = Vector3.zero;
		RgContainer mMoreLineCont; //人物多行状态
		/// <summary>
		/// Becomes true after the first LoadCardList; while true the scroll mask's position is
		/// saved before a rebuild and restored after it, and switching the list style sets it back
		/// to false so the new list starts unscrolled.
		/// </summary>
		bool rememberPos = false;
		RgSprite mHook; //排序选中钩
		RgContainer mCardListMask; //卡片列表
		RgContainer mCardListScrollBarCont; //卡片进度条
		UIScrollBar mCardListScrollBar; //卡片进度条内核
	
		RgContainer mUnitModelCont; //卡片内人物容器
		EPreFightUnit fUnit;		//卡片内人物s
		/// <summary>
		/// Particle objects created by AddPetEffect; SetEffect shows or hides them together so they
		/// do not draw over overlays such as the settings dialog or the large card view.
		/// </summary>
		List<GameObject> mEffectList = new List<GameObject>();//需要隐藏的人物粒子
		List<RgContainer> mPetShowContList = new List<RgContainer>();//魔灵信息展示界面容器
		/// <summary>
		/// Guard for the tap animation: ClickCardAnim clears it while the win animation plays and
		/// the animation's callback sets it again, so taps during playback are ignored.
		/// </summary>
		bool isPlayWin = true;		//卡牌界面中点击人物是否播放动画
		public bool isRuneShow = true;
		/// <summary>
		/// 0 shows one horizontal row of icons plus the 3D model card; any other value shows a
		/// four-column vertical grid with sort checkboxes. Being static, the choice persists when
		/// the window is closed and reopened.
		/// </summary>
		public static int PetShowStyle = 0;//魔灵显示风格
		/// <summary>
		/// While true, the next model load in LoadCard is delayed by two frames; LoadCard clears it
		/// after the first load.
		/// </summary>
		bool mFirstLoad = true;
		/// <summary>
		/// Chooses the frame delay in LoadTabRune: one frame while true, zero frames otherwise.
		/// </summary>
		bool mFirstRune = true;
		RgContainer mSkillInfo;		//技能信息容器
		RgSprite mSelectSkillLight;	//技能选中光效
		RgContainer mRuneInfo;		//符文关卡介绍
		/// <summary>
		/// Result of the cost check in LoadTabBT: false when any awakening material is short;
		/// ShowSuperSkill reads it to decide whether to send the request.
		/// </summary>
		bool haveEss = true;		//是否满足魔灵觉醒所需消耗
		RgSprite mSelectedFlag;//标记已经选中卡牌
		RgLabel numLabel;
		RgSprite lockhook;
		RgSprite mianhook;
	
		public UWinPet() {

		}
	
		public override void Init (UMain _uMain)
		{
			// Stores the controller before AddStatic, because ReloadData and the list callbacks
			// reach mRt.
			mRt = _uMain;
			// Builds the whole window; UtilUI.SetWinNewEffect4 is applied afterwards to the
			// finished mWinPet.
			AddStatic();
			UtilUI.SetWinNewEffect4(mWinPet, null);
			isRuneShow = false;
		}
	
		/// <summary>
		/// 计算数量
		/// </summary>
		/// <returns>The list.</returns>
		/// <param name="list">List.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		int CountList<T>(List<T> list) {
			// Null-safe count: a null list counts as 0, so callers can bound-check petList and
			// essList without a separate null test.
			int count = 0;
			if(list != null) {
				count = list.Count;
			}
			return count;
		}
	
		/// <summary>
		/// 加载背景
		/// </summary>
		void LoadBG()
		{
			// Each Load* method starts this way: the previous container is destroyed and the
			// call's return value is stored back into the field, then a fresh container is
			// created, so repeated calls do not stack duplicate widgets.
			if(bgContainer != null)
			{
				bgContainer = UtilG.Destory(bgContainer);
			}
	
			bgContainer = RgCreator.CreateContainer(mWinPet, "bgContainer", 0, 0, 1, 0f);
	
			RgTexture bgcard = RgCreator.CreateTexture(bgContainer, "internalNGUI/Textures/panel_0", "panel_0", 0,-5,0,UIWidget.Pivot.Center);
			// Sliced with borders of 53, 35, 53 and 125 pixels, so the corners keep their size
			// when the texture is stretched to 956 by 630.
			bgcard.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
			bgcard.SetWH(956, 630);
			// Gives the panel background a collider, so touches inside the window land on it and
			// not on whatever lies behind the window.
			bgcard.GetCollider();
	
			RgSprite bgTitle = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 293, 1, UIWidget.Pivot.Center);

			RgSprite bgBlack1 = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, 24, 2, UIWidget.Pivot.Center);
			bgBlack1.SetStyle(UIBasicSprite.Type.Sliced);
			bgBlack1.SetWH(915, 470);
	
			RgTexture bgLeft = RgCreator.CreateTexture(bgContainer,"externalNGUI/Textures/panel_22", "panel_22",-212, 24,3, UIWidget.Pivot.Center);
			// The left texture also gets a collider, covering the area where the model card and
			// list sit.
			bgLeft.GetCollider();
			
			RgSprite bgDarkGray = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_box_2", 0, 24, 4, UIWidget.Pivot.Center);
			bgDarkGray.SetStyle(UIBasicSprite.Type.Sliced);
			bgDarkGray.SetWH(886, 450);
	
			RgSprite bgBar = RgCreator.CreateSprite(bgContainer, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 18, 24, 4, UIWidget.Pivot.Center);
			bgBar.SetStyle(UIBasicSprite.Type.Sliced);
			bgBar.SetWH(3, 450);
		}
	
		/// <summary>
		/// 加载标题
		/// </summary>
		void LoadTitle()
		{
			if(titleContainer != null)
			{
				titleContainer = UtilG.Destory(titleContainer);
			}
			
			titleContainer = RgCreator.CreateContainer(mWinPet, "titleContainer", 0, 0, 4, 0f);
			
			RgSprite bgTitleWord = RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Text/Text", "shishen", 0, 296, 1, UIWidget.Pivot.Center);
			
			// The count label is kept in numLabel so setUiForBuyPetBox can rewrite it later
			// without rebuilding the title.
			numLabel = RgCreator.CreateText(titleContainer, string.Empty, -329f, 269f, 21, 21, UIWidget.Pivot.Left, 0f, 0xFAECBBFF);
			// Shows units owned against slot capacity from Dt.inst.dPetTest; for example 12 units
			// and 50 slots read "式神: 12/50".
			numLabel.Text = "式神: " + CountList(petList) + "/" + Dt.inst.dPetTest.slot;
			numLabel.SetColor(Color.white);
			numLabel.SetOutline(255, 1, 1);
			
			RgSprite bgClose = RgCreator.CreateSprite(titleContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 420, 290, 1, UIWidget.Pivot.Center);
			UIEventListener cure = bgClose.GetEventLis(true, true);
			// The close sprite routes to the CloseWin override, which tears the window down and
			// returns to the previous screen.
			cure.onClick += CloseWin;
		}
	
		/// <summary>
		/// 改变tab
		/// </summary>
		/// <param name="_go">Go.</param>
		public void ChangeTab(GameObject _go) {		
			// Refetches and re-sorts petList before handling the click, using the friend's units
			// at a friend's home and the player's own units otherwise, so cardIndex below is
			// computed against the current order.
			if(Dt.inst != null) {
				if(EHomeScene.friendHome) {
					if(Dt.inst.dFriendHome != null) {
						petList = UWinTool.SortUnit(Dt.inst.dFriendHome.ts);
					}
				}
				else {
					if(Dt.inst.dPetTest != null)
						petList = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
				}
			}
			
			// Recomputes cardIndex from selectUnitID; the list may have been re-sorted since the
			// unit was chosen.
			cardIndex = GetPetListDex(selectUnitID);
			// The tab number comes from the string parameter LoadTab put on the button, "0" to
			// "3"; int.Parse turns it back into the index.
			string index = (string)(RgView.GetListener(_go).parameter);
			// Clicking the tab that is already open stops here, after the data refresh above has
			// already run.
			if(tabIndex == int.Parse(index)) return;
			tabIndex = int.Parse(index);
			// LoadTab is redrawn first so the highlight moves to the new tab, then
			// DestoryTabContent clears the old tab's content, including the rune window.
			LoadTab();
			DestoryTabContent();
			// Tabs 0 to 2 show the two panel backgrounds created by LoadTab; tabs 3 and 4 hide
			// them.
			if(tabIndex == 0) {
				LoadTabInfo();
				tBgSpriteTwo.active = true;
				tBgSpriteOne.active = true;
			}
			else if(tabIndex == 1) {
				LoadTabSkill();
				tBgSpriteTwo.active = true;
				tBgSpriteOne.active = true;
			}
			else if(tabIndex == 2) {
				LoadTabBT();
				tBgSpriteTwo.active = true;
				tBgSpriteOne.active = true;
			}
			else if(tabIndex == 3) {
				LoadTabRune();
				tBgSpriteTwo.active = false;
				tBgSpriteOne.active = false;
			}
			else if(tabIndex == 4) {
				LoadTabXQ();
				tBgSpriteTwo.active = false;
				tBgSpriteOne.active = false;
			}
		}
	
		/// <summary>
		/// 设置主力魔灵返回
		/// </summary>
		/// <param name="_data">_data.</param>
		public void D1DataFinish(RgModel _data) {
			UtilG.Log("D1DataFinish=======================设置单个魔灵返回数据=========================>>>>>>");
			// A result of "1" means the server applied the change; any other result shows the
			// returned stat text as a prompt.
			if("1".Equals(_data.rs))
			{
				// ReloadData rebuilds the whole window from fresh data; in single-row style the
				// model card and info tab are then drawn again so the new leader and lock flags
				// appear on them.
				ReloadData();
				if(PetShowStyle == 0) {
					Debug.Log("重新刷新LoadCard LoadTabInfo PetShowStyle = " + PetShowStyle);
					LoadCard();
					LoadTabInfo();
				}
			}
			else
			{
				UWinTool.ShowTextPrompt(mWinPet,_data.stat,12);
			}
		}
	
		/// <summary>
		/// 解除魔灵返回
		/// </summary>
		/// <param name="_data">_data.</param>
		public void D2DataFinish(RgModel _data) {
			UtilG.Log("D2DataFinish=======================解除魔灵返回数据=========================>>>>>>");
			// Same flow as D1DataFinish, but a failure is shown with a submit alert instead of a
			// text prompt.
			if("1".Equals(_data.rs))
			{
				ReloadData();
				if(PetShowStyle == 0) {
					LoadCard();
					LoadTabInfo();
				}
			}
			else
			{
				UWinTool.ShowSubmitAlert(mWinPet,_data.stat,12);
			}
		}
	
		/// <summary>
		/// 加载tab
		/// </summary>
		void LoadTab() {
			// rdunit stays null when cardIndex is past the end of petList, for instance when the
			// list is empty; the awakening label check below then takes its first branch.
			RDUnit rdunit = null;
			if(CountList(petList) > cardIndex) {
				rdunit = petList[cardIndex];
			}
			
			if(tabContainer != null) {
				tabContainer = UtilG.Destory(tabContainer);
			}
			
			tabContainer = RgCreator.CreateContainer(mWinPet, "tabContainer", 0, 0, 15, 0f);
		
			// Vertical spacing between tab buttons: tab n sits at y = 207 - 60 * n, so tab 0 is at
			// 207 and tab 3 at 27; the highlight below uses the same formula with tabIndex.
			int interval = 60;
	
			//信息背景
			tBgSpriteOne = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 230, 167, 1, UIWidget.Pivot.Center);
			// tBgSpriteOne and tBgSpriteTwo are kept in fields because ChangeTab toggles their
			// visibility after LoadTab returns.
			tBgSpriteOne.SetStyle(UIBasicSprite.Type.Sliced);
			tBgSpriteOne.SetWH(406, 138);
	
			//信息背景
			tBgSpriteTwo = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 230, -52, 1, UIWidget.Pivot.Center);
			tBgSpriteTwo.SetStyle(UIBasicSprite.Type.Sliced);
			tBgSpriteTwo.SetWH(406, 277);
	
			RgSprite bgLighttab = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_5", -18, 207 - interval * tabIndex, 2, UIWidget.Pivot.Center);
			bgLighttab.SetStyle(UIBasicSprite.Type.Sliced);
			bgLighttab.SetWH(74, 72);
	
			RgSprite bgGreen1 = null;
			// The open tab gets the bg_75 button sprite and the others get bg_76; the same pattern
			// repeats for tabs 1 to 3.
			if(tabIndex == 0)
			{
				bgGreen1 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 207, 3, UIWidget.Pivot.Center);
			}
			else
			{
				bgGreen1 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 207, 3, UIWidget.Pivot.Center);
			}
			// Each button carries its tab number as a string parameter; ChangeTab reads it back
			// through RgView.GetListener.
			UIEventListener btn1 = bgGreen1.GetEventLis(false, true);
			btn1.parameter = "0";
			btn1.onClick += ChangeTab;
	
			RgSprite pInfo1 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Text/Text", "xinxi", -17, 207, 4, UIWidget.Pivot.Center);
			
			RgSprite bgGreen2 = null;
			if(tabIndex == 1)
			{
				bgGreen2 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 207 - interval * 1, 3, UIWidget.Pivot.Center);
			}
			else
			{
				bgGreen2 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 207 - interval * 1, 3, UIWidget.Pivot.Center);
			}
			UIEventListener btn2 = bgGreen2.GetEventLis(false, true);
			btn2.parameter = "1";
			btn2.onClick += ChangeTab;
	
			RgSprite pInfo2 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Text/Text", "jineng", -17, 207 - interval * 1, 4, UIWidget.Pivot.Center);
			RgSprite bgGreen3 = null;
			if(tabIndex == 2)
			{
				bgGreen3 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 207 - interval * 2, 3, UIWidget.Pivot.Center);
			}
			else
			{
				bgGreen3 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 207 - interval * 2, 3, UIWidget.Pivot.Center);
			}
			UIEventListener btn3 = bgGreen3.GetEventLis(false, true);
			btn3.parameter = "2";
			btn3.onClick += ChangeTab;
			
			if(rdunit == null || (rdunit.wakeable && rdunit.wakeResultData != null) || rdunit.wakeFromData != null)
			{
				RgSprite pInfo3 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Text/Text", "juexing_1", -17, 207 - interval * 2, 4, UIWidget.Pivot.Center);
			}
			else
			{
				RgSprite pInfo3 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Text/Text", "juexing_1", -17, 207 - interval * 2, 4, UIWidget.Pivot.Center);
			}
			
			RgSprite bgGreen4 = null;
			// For the rune tab the two panel backgrounds are hidden as soon as they are created.
			if(tabIndex == 3)
			{
				tBgSpriteTwo.active = false;
				tBgSpriteOne.active = false;
				bgGreen4 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_75", -17, 207 - interval * 3, 3, UIWidget.Pivot.Center);
			}
			else
			{
				bgGreen4 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -17, 207 - interval * 3, 3, UIWidget.Pivot.Center);
			}
			UIEventListener btn4 = bgGreen4.GetEventLis(false, true);
			btn4.parameter = "3";
			btn4.onClick += ChangeTab;
			
			RgSprite pInfo4 = RgCreator.CreateSprite(tabContainer, "externalNGUI/Atlas/Text/Text", "yushou", -17, 207 - interval * 3, 4, UIWidget.Pivot.Center);
		}
	
		/// <summary>
		/// 加载符文tab
		/// </summary>
		void LoadTabRune() {
			// Logs the frame number, which is useful with the frame delay below.
			Debug.Log("LoadTabRune = Time.timeframe = " + Time.frameCount);
			// The rune window is updated after a delay of one frame while mFirstRune is true and
			// zero frames otherwise.
			int fc = mFirstRune ? 1 : 0;
			RegisterFrameDelay(() => {
				// Creates the rune window through the controller when none exists; otherwise
				// refreshes the existing one for the current unit.
				if(mRt.uWinRune == null) {
					mRt.UpdateWinRune ();
				}
				else {
					mRt.uWinRune.UpdatePetRune();
				}
			}, fc);
		}
	
		/// <summary>
		/// 加载底部
		/// </summary>
		void LoadFoot() {
			if(footContainer != null) {
				footContainer = UtilG.Destory(footContainer);
			}
			
			footContainer = RgCreator.CreateContainer(mWinPet, "footContainer", 0, 0, 10, 0f);
	
			// Footer button: bg_1 sits above bg_5 at the same spot and is shown only while the
			// button is pressed, giving press feedback.
			RgSprite bgBlue = RgCreator.CreateSprite(footContainer, "externalNGUI/Atlas/Base/Base", "bg_5", 380, -256, 1, UIWidget.Pivot.Center);
			RgSprite btnLightSp = RgCreator.CreateSprite(footContainer, "externalNGUI/Atlas/Base/Base", "bg_1", 380, -256, 2, UIWidget.Pivot.Center);
			btnLightSp.active = false;
	
			RgSprite bgPet = RgCreator.CreateSprite(footContainer, "externalNGUI/Atlas/Text/Text", "tujian", 380, -256, 3, UIWidget.Pivot.Center);
			
			UIEventListener btnPet = bgBlue.GetEventLis(false, false);
			// A click opens the collection window through the controller.
			btnPet.onClick += delegate(GameObject _obj) {
				mRt.UpdateWinPetCollection();
			};
			btnPet.onPress += delegate(GameObject _obj, bool _press) {
				if(_press) {
					btnLightSp.active = true;
				}
				else {
					btnLightSp.active = false;
				}
			};
	
		}
	
		/// <summary>
		/// 加载卡片
		/// </summary>
		void LoadCard() {
			if(cardContainer != null) {
				cardContainer = UtilG.Destory(cardContainer);
			}
			
			// The card container is recreated even when no unit is available, so the method can
			// return with an empty container.
			cardContainer = RgCreator.CreateContainer(mWinPet, "cardContainer", 0, 0, 14, 0f);
			
			RDUnit rdunit = null;
			// Bound check written as count >= cardIndex + 1, which is the same test as count >
			// cardIndex used elsewhere.
			if(CountList(petList) >= cardIndex + 1) {
				rdunit = petList[cardIndex];
			}
			
			if(rdunit == null) {
				return;
			}
	
			// Resets the global light rotation to zero for the model; CloseWin sets it back to (0,
			// 20, 0).
			World.mLight.transform.localEulerAngles = Vector3.zero;
			mUnitModelCont = UtilG.Destory(mUnitModelCont);
			mUnitModelCont = RgCreator.CreateContainer(cardContainer, "mUnitModelCont", 0, 0, 0, 0f);
	
			// The previous model is disposed before a new one is created, so switching units does
			// not leave old models in the scene.
			if(fUnit != null) {
				fUnit.Dispose();
				fUnit = null;
			}
			UtilG.Log("LoadCard fUnit = " + fUnit);
			// Creates the 3D model of the selected unit inside mUnitModelCont.
			fUnit = EPreFightUnit.Get(new Vector3(0, -180, 0), this, mUnitModelCont, rdunit, true, -221.4f,-128.5f,-500f,1,true);
			if(mFirstLoad) {
				// Only the first model loaded in this window is delayed by two frames.
				fUnit.delayFrameLoad = 2;
				mFirstLoad = false;
			}
			fUnit.Load();
			
			fUnit.tf.localEulerAngles = new Vector3(-10, 0, 0);
			
			// The win animation must wait for the model: it runs at once if loading has finished,
			// otherwise it is attached to initCallBack and runs when loading completes.
			MDele.MCallback cb = delegate() {
				fUnit.SetWinAnim();
			};
			
			if(fUnit.loadCompleted) {
				cb();
			} else {
				fUnit.initCallBack += cb;
			}
			
			// Re-enables tap animations for the new model.
			isPlayWin = true;
			
			RgSprite bgBlue = RgCreator.CreateSprite(mUnitModelCont, "externalNGUI/Atlas/Base/Base", "ShadowPlanTex", -221, -120, 3, UIWidget.Pivot.Center);
			
			bgBlue.SetWH(180, 64);
			
			//Label
			RgSprite labelSp = RgCreator.CreateSprite(mUnitModelCont, "externalNGUI/Atlas/Base/Base", "bg_white", -219, 11, 20, UIWidget.Pivot.Center);
			// A 300 by 300 white sprite at alpha 0.01 is nearly invisible but still receives
			// touches, so it acts as the touch area over the model: dragging rotates it, tapping
			// plays its animation, and drag end feeds the guide counter in OnDragEndRoation.
			labelSp.SetWH(300, 300);
			labelSp.SetAlpha(0.01f);
			
			//Eventlistener
			KeyValuePair<string, string> origInfo = UtilItem.GetUnitOrigInfo(rdunit);
			UIEventListener cdbTouchTips = labelSp.GetEventLis(false,false);
			cdbTouchTips.parameter = origInfo;
			cdbTouchTips.onDrag += UnitRoation;
			cdbTouchTips.onClick += ClickCardAnim;
			cdbTouchTips.onDragEnd += OnDragEndRoation;
			
			// Flag drawn on the card when the unit is the leader.
			if (rdunit != null && rdunit.leader) {
				RgSprite LeaderSp = RgCreator.CreateSprite(cardContainer, "externalNGUI/Atlas/Base/Base", "flag_24", -212, -144, 3, UIWidget.Pivot.Center);
			}

			RgSprite levelBg = RgCreator.CreateSprite(cardContainer, "externalNGUI/Atlas/Base/Base", "flag_62", -20.6f, -110.2f, 3, UIWidget.Pivot.Center);
			RgSprite levelSp = RgCreator.CreateSprite(cardContainer, "externalNGUI/Atlas/Base/Base", "bg_76", -20.6f, -110.2f, 2, UIWidget.Pivot.Center);
			levelSp.SetStyle(UIBasicSprite.Type.Sliced);
			levelSp.SetWH(66, 66);
			
			// The level button opens the large card view; the unit itself is the listener
			// parameter, which ClickCard casts back to RDUnit.
			UIEventListener levelUp = levelSp.GetEventLis(true,true);
			levelUp.parameter = rdunit;
			levelUp.onClick += ClickCard;
			
			string elementStr = string.Empty;
			// Maps the element to its badge sprite; Common has no case, so elementStr stays empty
			// for it.
			switch(rdunit.element) {
				case Cf.ElementEnum.Common:
					break;
				case Cf.ElementEnum.Dark:
					elementStr = "element_dark";
					break;
				case Cf.ElementEnum.Fire:
					elementStr = "element_fire";
					break;
				case Cf.ElementEnum.Light:
					elementStr = "element_light";
					break;
				case Cf.ElementEnum.Water:
					elementStr = "element_water";
					break;
				case Cf.ElementEnum.Wind:
					elementStr = "element_wind";
					break;
			}
			RgSprite Tag2Sp = RgCreator.CreateSprite(cardContainer, "externalNGUI/Atlas/Base/Base", elementStr, -300, -173, 3, UIWidget.Pivot.Center);
			
			RgLabel levelLabel = RgCreator.CreateText(cardContainer, string.Empty,-270,-186,23,20);
			// For example a level 35 unit named X reads "lv.35 X".
			levelLabel.Text = "lv." + rdunit.lv + " " + rdunit.name;
			levelLabel.SetColor(0xFFFFFFFF);
			
			// Centres the star row by shifting it left by 22 per two stars, using integer
			// division: 5 stars give 5 / 2 = 2, so x = -220 - 44 = -264.
			UWinTool.GetUnitStar(rdunit, cardContainer, -220 - rdunit.star / 2 * 22, -155, 3, 0, 28);
			
			// Adds the awakening particles and records them in mEffectList so SetEffect can hide
			// them.
			AddPetEffect(cardContainer, rdunit);
			
			// On the unit's birthday, when Dt.inst.dCub.md equals rdunit.birthDay and this is not
			// a friend's home, a marker appears; tapping it hides the model and particles while
			// the birthday message is open and restores them from the message's close callback.
			if(Dt.inst.dCub.md == rdunit.birthDay && !EHomeScene.friendHome){
				RgSprite nameLight = RgCreator.CreateSprite(cardContainer, "externalNGUI/Atlas/Base/Base", "flag_106", -5, -173, 6, UIWidget.Pivot.Center);
				nameLight.GetEventLis(false, false).onClick += delegate(GameObject _go) {
					SetModleActive(false);
					SetEffect(false);
					UtilUI.CreateBirthdayMes(cardContainer, delegate() {
						SetModleActive(true);
						SetEffect(true);
					}, rdunit);
				};
			}
	
			// Evaluation button at the top left of the card, which opens UWinTool.UnitEvaluate for
			// this unit.
			RgContainer evaluateCont = RgCreator.CreateContainer(cardContainer, "tEvaluateBtnCont", -400, 205, 5, 0f);
	
			RgSprite evaluateBg = RgCreator.CreateSprite(evaluateCont, "externalNGUI/Atlas/Base/Base", "bg_76", 0, 0, 1, UIWidget.Pivot.Center);
			RgSprite evaluateText = RgCreator.CreateSprite(evaluateCont, "externalNGUI/Atlas/Text/Text", "pingjia", 0, 0, 2, UIWidget.Pivot.Center);
	
			UIEventListener tBtnLis = evaluateBg.GetEventLis(true, true);
			tBtnLis.onClick += delegate(GameObject _obj) {
				UWinTool.UnitEvaluate(mWinPet, rdunit, 0, 0, 20, -1000, true);
			};
		}
	
		void UnitModelMove(bool _move) {
			// Does nothing when no model container exists, for example when multi-row style
			// destroyed the card.
			if(mUnitModelCont == null) {
				return;
			}
			
			if(_move) {
				// Moves the model to the right and far back on z while the large card view is
				// open; passing false returns it to the origin.
				mUnitModelCont.SetPos(new Vector3(225, 0, -1000), false);
			} else {
				mUnitModelCont.SetPos(new Vector3(0, 0, 0), false);
			}
		}
	
		/// <summary>
		/// 点击人物播放动画
		/// </summary>
		/// <param name="_go">_go.</param>
		public void ClickCardAnim(GameObject _go) {
			// Guide hook: in Step_nine_one at index 3, tapping the model completes that step and
			// advances the guide to index 4.
			if (Cf.IS_GUIDE) {
				UtilG.Log("Cf.GUIDE_STEP================播放式神动画========ClickCardAnim==========" + Cf.GUIDE_STEP);
				UtilG.Log("Cf.GUIDE_STEP_IDX============播放式神动画========ClickCardAnim==============" + Cf.GUIDE_STEP_IDX);
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_nine_one && Cf.GUIDE_STEP_IDX == 3) {
					GuideManager.RemoveGuideCont();
					Cf.GUIDE_STEP_IDX = 4;
					UI.instance.uMain.UpdateGuide();
				}
			}
			// Plays the win animation unless one is already running; the callback re-arms the flag
			// when it ends.
			if(isPlayWin) {
				isPlayWin = false;
				fUnit.SetWinAnim(delegate(){
					isPlayWin = true;
				});
				// UnityEngine.Random.Range with int bounds excludes the upper bound, so index is
				// 1, 2 or 3 and the sound path ends in "_01", "_02" or "_03".
				int index = UnityEngine.Random.Range(1, 4);
				Sound.instance.Play("externalSound/UnitSound/" + petList[cardIndex].model.modelName + "_0" + index);
			}
		}
	
		/// <summary>
		/// 旋转模型
		/// </summary>
		void UnitRoation(GameObject _obj,Vector2 delta) {
			if(fUnit != null) {
				// Horizontal drag turns the model around its up axis by -delta.x degrees; vertical
				// drag has no effect.
				fUnit.tf.Rotate(Vector3.up,-delta.x);
			}
		}
	
		/// <summary>
		/// 拖拽停止
		/// </summary>
		/// <param name="_go"></param>
		void OnDragEndRoation(GameObject _go) {
			UtilG.Log("=====================旋转模型-----------------拖拽结束");
			// Guide hook for Step_nine_one at index 4: drag ends are counted in PlayerPrefs under
			// the player id plus the step name. The first drag end stores "1", the second raises
			// it to "2", and the third, finding a value of at least 2, removes the guide overlay
			// and advances to index 5.
			if (Cf.IS_GUIDE) {
				UtilG.Log("Cf.GUIDE_STEP==================================" + Cf.GUIDE_STEP);
				UtilG.Log("Cf.GUIDE_STEP_IDX==================================" + Cf.GUIDE_STEP_IDX);
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_nine_one && Cf.GUIDE_STEP_IDX == 4) {
					string guideValue = PlayerPrefs.GetString(Dt.inst.dCub.i + Cf.GuideStep.Step_nine_one.ToString ());
					if (!string.IsNullOrEmpty(guideValue)) {
						if(UtilG.Int(guideValue) >= 2) {
							GuideManager.RemoveGuideCont();
							Cf.GUIDE_STEP_IDX = 5;
							UI.instance.uMain.UpdateGuide();
						}
						else {
							int value = UtilG.Int(guideValue) + 1;
							PlayerPrefs.SetString(Dt.inst.dCub.i + Cf.GuideStep.Step_nine_one.ToString (), value.ToString ());
						}
					}
					else {
						PlayerPrefs.SetString(Dt.inst.dCub.i + Cf.GuideStep.Step_nine_one.ToString (), "1");
					}
				}
			}
		}
	
		/// <summary>
		/// 增加觉醒特效
		/// </summary>
		void AddPetEffect(RgContainer _parent, RDUnit _unit) {
			GameObject goEffect = null;
			string prefabUrl = string.Empty;
			// Both effect paths use the element suffix and the star count capped at 6, so a 7-star
			// unit loads the "_LV06_" prefab.
			string eleStr = Cf.GetTexSuffixByElement(_unit.element);
			prefabUrl = "juexingxiaoguo_" + eleStr + "/juexingxiaoguo_" + eleStr + "_LV0" + (_unit.star <= 6 ? _unit.star : 6) + "_jiaoxiaguang";
			// The front glow effect is added only for units with 4 or more stars.
			if(_unit.star >= 4) {
				goEffect = Util3D.PlayParticleEffectAsync(_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + prefabUrl, new Vector3(-217.2f ,-114.5f, -350), -1, -1, true);
				// The effect is scaled up by 57 and moved to Layer_UI so it renders with the UI
				// camera at card size.
				goEffect.transform.localScale = new Vector3(57, 57, 57);
				UtilG.SetTreeLayer(goEffect.transform, "Layer_UI");
			}
	
			GameObject goEffect1 = null;
			string prefabUrl1 = string.Empty;
			prefabUrl1 = "juexingxiaoguo_" + eleStr + "/juexingxiaoguo_" + eleStr + "_LV0" + (_unit.star <= 6 ? _unit.star : 6) + "_beihouyan";
			// The back flame effect needs a unit that came from an awakening, wakeFromData set,
			// and more than 4 stars.
			if(_unit.wakeFromData != null && _unit.star > 4) {
				goEffect1 = Util3D.PlayParticleEffectAsync(_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + prefabUrl1, new Vector3(-217.2f ,-105, -350), -1, -1, true);
				goEffect1.transform.localScale = new Vector3(57, 57, 57);
				UtilG.SetTreeLayer(goEffect1.transform, "Layer_UI");
			}
	
			// Created effects are recorded so SetEffect can hide them behind overlays.
			if(goEffect != null) {
				mEffectList.Add(goEffect);
			}
	
			if(goEffect1 != null) {
				mEffectList.Add(goEffect1);
			}
		}
	
		/// <summary>
		/// 点击查看卡牌大图
		/// </summary>
		public void ClickCard(GameObject _obj) {
			// Moves the model aside and hides its particles before the large view is drawn over
			// them.
			UnitModelMove(true);
			SetEffect(false);
			// Guide hook: in Step_nine_one at index 5, opening the large view advances the guide
			// to index 6.
			if (Cf.IS_GUIDE) {
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_nine_one && Cf.GUIDE_STEP_IDX == 5) {
					GuideManager.RemoveGuideCont();
					Cf.GUIDE_STEP_IDX = 6;
					UI.instance.uMain.UpdateGuide();
				}
			}
			// The unit comes from the listener parameter LoadCard set on the level button.
			RDUnit unit = (RDUnit)RgView.GetListener(_obj).parameter;
			Sound.instance.Play("externalSound/UnitSound/" + unit.model.modelName + "_01");
			
			KeyValuePair<string, string> origInfo = UtilItem.GetUnitOrigInfo(unit);
			
			// The large view is rebuilt under cardContainer, pushed forward to z -800, and given
			// its own panel at depth 8 so it draws above the card.
			mBigTex = UtilG.Destory(mBigTex);
			mBigTex = RgCreator.CreateContainer(cardContainer, "mBigTex", 0, 0, 0, -800f);
			mBigTex.SetPanel(false).depth = 8;
	
			RgTexture bgBig = RgCreator.CreateTexture(mBigTex, "externalNGUI/Textures/summon_bg_2", "summon_bg_2", 0,0,0,UIWidget.Pivot.Center);
			bgBig.GetCollider();
			RgSprite blackBg = RgCreator.CreateSprite(mBigTex, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1, UIWidget.Pivot.Center);
			// 0x000000FF - 127 is 0x00000080: black with alpha 128, dimming the background texture
			// by about half.
			blackBg.SetColor (0x000000FF - 127);
			blackBg.SetWH(1280, 960);
	
			RgSprite labelSp = RgCreator.CreateSprite(mBigTex, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 20, UIWidget.Pivot.Center);
			labelSp.SetWH(300, 300);
			labelSp.SetAlpha(0.01f);
			
			//Eventlistener
			UIEventListener cdbTouchTips = labelSp.GetEventLis(false, false);
			// A second touch area for the large view; it rotates and animates the model but has no
			// drag-end handler, so drags here do not count for the guide.
			cdbTouchTips.parameter = origInfo;
			cdbTouchTips.onDrag += UnitRoation;
			cdbTouchTips.onClick += ClickCardAnim;
	
			//banner
			mPetShowContList.Clear();
			mPetShowContList.Add(InfoPanel(mBigTex, unit, 1, -336, 112, 1));
			mPetShowContList.Add(InfoPanel(mBigTex, unit, 2, -336, -286, 1));
			mPetShowContList.Add(InfoPanel(mBigTex, unit, 3, 334, 112, 1));
			
			RgContainer tNameCont = RgCreator.CreateContainer(mBigTex, "tNameCont", -60, 260, 0, 0f);
			RgLabel pName = RgCreator.CreateText(tNameCont, "Lv." + unit.lv + " " + unit.name, 15, -6, 5,20,UIWidget.Pivot.Left);
			pName.SetColor(Color.white);
			pName.CancelOutline();
			RgSprite element = RgCreator.CreateSprite(tNameCont, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement(unit.element), -5, -4, 4, UIWidget.Pivot.Center);
			float offset = 0;
			// Offsets that centre the star row: 1 to 5 stars step 0, -10, -20, -30, -40, while 6
			// and 7 restart at 0 and -10; other counts keep 0. The row is drawn at offset + 50, so
			// 4 stars start at x 20.
			switch(unit.star) {
				case(1):
					offset = 0;
					break;
				case(2):
					offset = -10;
					break;
				case(3):
					offset = -20;
					break;
				case(4):
					offset = -30;
					break;
				case(5):
					offset = -40;
					break;
				case(6):
					offset = 0;
					break;
				case(7):
					offset = -10;
					break;
			}
			UWinTool.GetUnitStar(unit, tNameCont, offset + 50, -35, 5, 0, 20);
			
			RgContainer closeCont = RgCreator.CreateContainer(mBigTex, "tCloseBtn", 0, 0, 0, 0f);
			
			RgSprite closeBg = RgCreator.CreateSprite(closeCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -280, 1, UIWidget.Pivot.Center);
			
			RgSprite btnPress = RgCreator.CreateSprite(closeCont, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -280, 2, UIWidget.Pivot.Center);
			btnPress.active = false;
			
			RgSprite closeText = RgCreator.CreateSprite(closeCont, "externalNGUI/Atlas/Text/Text", "guanbi", 0, -280, 3, UIWidget.Pivot.Center);
			
			// The close button calls CardClose; onPress shows the btn_3 sprite while held.
			UIEventListener onClose = closeBg.GetEventLis(false, true);
			onClose.onClick += CardClose;
			
			onClose.onPress += delegate(GameObject _go, bool _press) {
				btnPress.active = _press;
			};
		}
	
		/// <summary>
		/// 展示界面
		/// </summary>
		/// <returns>The panel.</returns>
		/// <param name="_parent">_parent.</param>
		/// <param name="_rdUnit">_rdUnit.</param>
		/// <param name="_style">_style.</param>
		RgContainer InfoPanel(RgContainer _parent, RDUnit _rdUnit, int _style, float _x, float _y, int _depth = 0) {
			string tTitle = string.Empty;
			float tInfoHeight = 0;
			
			float tBgFrameY = 0;
			float tTextMaskY = 0;
			float tTextY = 0;
			// The style selects the title sprite and geometry: text area height, mask y, frame y
			// and text y. For style 1 the height is 306; a style other than 1 to 3 leaves the
			// title empty and all sizes at 0.
			switch(_style) {
				case 1:
					tTitle = "jibenxinxi";
					tInfoHeight = 306;
					tTextMaskY = -19.3f;
					tBgFrameY = 134.2f;
					tTextY = 140f;
					break;
				case 2:
					tTitle = "qianshi";
					tInfoHeight = 136;
					tTextMaskY = 62f;
					tBgFrameY = 132.8f;
					tTextY = 59.9f;
					break;
				case 3:
					tTitle = "beijinggushi";
					tInfoHeight = 536;
					tTextMaskY = -135.3f;
					tBgFrameY = 135f;
					tTextY = 253.9f;
					break;
			}
			RgContainer tPanelCont = RgCreator.CreateContainer(_parent, "tTextCont", _x, _y, _depth, 0f);
	
			//base
			RgSprite tTextBg = RgCreator.CreateSprite(tPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 190f, 2, UIWidget.Pivot.Top);
			// The background is 84 pixels taller than the text area, for the title and the
			// padding; style 1 gives 306 + 84 = 390.
			tTextBg.SetStyle(UIBasicSprite.Type.Sliced);
			tTextBg.SetWH(280, tInfoHeight + 84);
			
			//title
			RgSprite tTitleSp = RgCreator.CreateSprite(tPanelCont, "externalNGUI/Atlas/Text/Text", tTitle, 0f, 150f, 3, UIWidget.Pivot.Center);
			
			//content
			RgContainer tMask = UtilUI.CreateMask(tPanelCont, new Vector3(0, tTextMaskY, 0), new Vector4(0, 0, 250, tInfoHeight - 12), 9, 9, false, default(Vector2));
			RgSprite tBgFrame1 = RgCreator.CreateSprite(tPanelCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 0, tBgFrameY, 5, UIWidget.Pivot.Top);
			tBgFrame1.SetStyle(UIBasicSprite.Type.Sliced);
			tBgFrame1.SetWH(240, tInfoHeight + 4);
			
			string content = string.Empty;
			RgLabel tTextLabel = RgCreator.CreateText(tMask, string.Empty, -110, tTextY, 2, 20, UIWidget.Pivot.TopLeft);
			// Style 1 lists six profile lines, each a localised label from Lang followed by the
			// value from the unit's RDUnitDesc entry.
			if(_style == 1) {
				content += Lang.inst().Get(2,323) + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).birth + "\n";
				content += Lang.inst().Get(2,324) + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).constellation + "\n";
				content += Lang.inst().Get(2,325) + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).blood + "\n";
				content += Lang.inst().Get(2,327) + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).height + "\n";
				content += Lang.inst().Get(2,329) + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).idol + "\n";
				content += Lang.inst().Get(2,331) + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).fear;
			}
			else if(_style == 2) {
				content = "\t\t\t\t" + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).introduction;
				// The longer texts of styles 2 and 3 can be dragged vertically inside their mask.
				tTextLabel.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
			}
			else if(_style == 3) {
				content += "    " + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).resume2 + "\n";
				content += "    " + RDUnitDesc.GetUnitDesc(_rdUnit.kindId).resume3;
				tTextLabel.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
			}
			tTextLabel.SetMaxWidth(220);
			tTextLabel.Text = content;
			tTextLabel.SpacingY = 6;
			tTextLabel.SetColor(0xC7C7B3FF);
			tTextLabel.CancelOutline();
			
			//btn
			RgSprite tBtn = RgCreator.CreateSprite(tPanelCont, "externalNGUI/Atlas/Base/Base", "flag_123", 93.8f, 174.8f - 0, 3, UIWidget.Pivot.Center);
			// The arrow sits over the flag_123 button; ClipPanel rotates it to show the panel's
			// state.
			RgSprite tArrow = RgCreator.CreateSprite(tPanelCont, "externalNGUI/Atlas/Base/Base", "flag_124", 92.6f, 174.8f - 0, 4, UIWidget.Pivot.Center);
			RgSprite tArrowBtnBlack = RgCreator.CreateSprite(tPanelCont, "externalNGUI/Atlas/Base/Base", "flag_123", 93.8f, 174.8f - 0, 5, UIWidget.Pivot.Center);
			// An almost transparent copy of the button with a collider; ClipPanel shows it during
			// the animation, so it takes taps meant for the button until the animation ends.
			tArrowBtnBlack.SetAlpha(0.01f);
			tArrowBtnBlack.GetCollider();
			tArrowBtnBlack.active = false;
			// spread is captured by the click handler and flipped after each ClipPanel call, so
			// taps alternate: the first collapses the open panel, the second expands it again.
			bool spread = false;
			UIEventListener tClipCont = tBtn.GetEventLis(true, true);
			// The parameter holds only the starting value of spread; the handler reads the
			// captured variable, not this parameter.
			tClipCont.parameter = spread;
			tClipCont.onClick = delegate(GameObject _go) {
				ClipPanel(tMask, spread, tArrow, tTextBg, tBgFrame1, tArrowBtnBlack, tTextLabel, 0.1f, _style);
				spread = !spread;
			};
			
			return tPanelCont;
		}
	
		/// <summary>
		/// 剪切突出面板
		/// </summary>
		/// <param name="_cont">_cont.</param>
		/// <param name="_spread">If set to <c>true</c> _spread.</param>
		/// <param name="_arrow">_arrow.</param>
		/// <param name="_panelBg">_panelBg.</param>
		/// <param name="_panelFrame1">_panelFrame1.</param>
		/// <param name="_btnBlack">_btnBlack.</param>
		/// <param name="_text">_text.</param>
		void ClipPanel(RgContainer _cont, bool _spread, RgSprite _arrow, RgSprite _panelBg, RgSprite _panelFrame1, RgSprite _btnBlack, RgLabel _text, float duration = 1f, int style = 1) {
			_btnBlack.active = true;
			// Reads the current clip region from the UIPanel on the mask's parent; y is the clip
			// centre and w the height.
			UIPanel tMaskPanel = _cont.parent.go.GetComponent<UIPanel>();
			Vector4 tOriginalVec = tMaskPanel.baseClipRegion;
			float offsetY = tOriginalVec.y;
			float heightSize = tOriginalVec.w;
			RgContainer tTimerCont = RgCreator.CreateContainer(_cont, "tTimerCont", 0, 0, 0, 0f);
			// The arrow points up (0 degrees) for expand and is turned 180 degrees for collapse.
			_arrow.tf.localEulerAngles = new Vector3(0, 0, _spread ? 0 : 180);
			
			float timer = 0f;
			float speed = 0f;
			int dir = 1;
			// The animation advances every 0.01 s, so a 0.1 s duration takes 10 steps. Expanding
			// moves the centre by offsetY / 10 per step; collapsing shrinks the height by
			// heightSize / 10 per step.
			if(_spread) {
				dir = 1;
				speed = offsetY / (duration / 0.01f);
			} else {
				dir = -1;
				speed = heightSize / (duration / 0.01f);
			}
			// The inner frame is hidden while the clip size changes and the text stays visible
			// during the animation; the final state is set when the timer ends.
			_panelFrame1.active = false;
			_text.active = true;
			MDele.MCallback tClipCall = null;
			tClipCall = delegate() {
				// The timer is rounded to two decimals after each step so repeated float additions
				// of 0.01 reach the duration exactly.
				timer += 0.01f;
				timer = (float)System.Math.Round(timer,2);
				// At the end the frame and text are shown for expand or hidden for collapse, the
				// blocker is removed, and the timer container is unregistered and destroyed; the
				// size update below still runs once in this same step.
				if(timer >= duration) {
					if(_spread) {
						_panelFrame1.active = true;
						_text.active = true;
					}
					else {
						_panelFrame1.active = false;
						_text.active = false;
					}
					_btnBlack.active = false;
					tTimerCont.UnRegisterTimedUpdate(tClipCall);
					tTimerCont = UtilG.Destory(tTimerCont);
				}
				// Both branches keep the clip's top edge fixed: the top is y + h / 2. Collapsing a
				// 294-tall clip changes y by +14.7 and h by -29.4 per step, and expanding changes
				// y by -speed and h by +2 * speed, so in each case the top does not move.
				if(_spread) {
					offsetY += -dir * speed;
					heightSize += dir * speed * 2;
				}
				else {
					offsetY += -dir * speed / 2;
					heightSize += dir * speed;
				}
				// Clamp so overshoot on the last step cannot give a negative centre or height.
				if(offsetY < 0) {
					offsetY = 0;
				}
				if(heightSize < 0) {
					heightSize = 0;
				}
				// The background follows the clip: 84 for the header plus the clip height plus 13,
				// so a height of 294 gives 391.
				_panelBg.Height = 84 + heightSize + 13;
				tMaskPanel.baseClipRegion = new Vector4(0, offsetY, tMaskPanel.baseClipRegion.z, heightSize);
			};
			tTimerCont.RegisterTimedUpdate(tClipCall, 0.01f, true);
			// Only for the style 1 panel, the style 2 panel below it slides over 0.5 s, down to y
			// -286 when expanding and up to y 12 when collapsing, so it stays next to the resized
			// panel.
			if(_spread) {
				Vector3 tArrowPos = new Vector3(-336, -286, 0);
				if(style == 1)
				mPetShowContList[1].SetTweenTowardPos(tArrowPos.x, tArrowPos.y, 0.5f, UITweener.Style.Once);
			}
			else {
				Vector3 tArrowPos = new Vector3(-336, 12, 0);
				if(style == 1)
				mPetShowContList[1].SetTweenTowardPos(tArrowPos.x, tArrowPos.y, 0.5f, UITweener.Style.Once);
			}
		}
	
		/// <summary>
		/// 关闭魔灵大图
		/// </summary>
		/// <param name="_obj">_obj.</param>
		public void CardClose(GameObject _obj) {
			// Undoes ClickCard in reverse: the model returns, the particles reappear and the large
			// view is destroyed.
			UnitModelMove(false);
			SetEffect(true);
			mBigTex = UtilG.Destory(mBigTex);
			// Guide hook: closing the large view in Step_nine_one at index 6 hands over to
			// Step_six at index 1 and starts its forced guide.
			if (Cf.IS_GUIDE) {
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_nine_one && Cf.GUIDE_STEP_IDX == 6) {
					Cf.GUIDE_STEP = Cf.GuideStep.Step_six;
					Cf.GUIDE_STEP_IDX = 1;
					GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
				}
			}
		}
	
		public void SetModleActive(bool _active) {
			// Does nothing without a loaded model; showing the model again also returns it to its
			// idle animation.
			if (fUnit != null) {
				fUnit.active = _active;
				if (_active) {
					fUnit.SetIdleAnim();
				}
			}
		}
	
		public void SetModleEffectActive(bool _active) {
			// Forwards to the model's own effect toggle; does nothing without a model.
			if (fUnit != null) {
				fUnit.SetModelEffect(_active);
			}
		}
		
		public void SetEffect(bool _show) {
			// Entries that compare equal to null, as destroyed Unity objects do, are skipped, so
			// effects removed with their container cause no error.
			if(mEffectList != null && mEffectList.Count > 0) {
				foreach(GameObject go in mEffectList) {
					if(go != null) {
						go.SetActive(_show);
					}
				}
			}
		}
	
		private void ShowCard(string sIndex)
		{
			// Re-arms tap animations for the unit about to be shown.
			isPlayWin = true;
			//点击显示的特殊需求处理
			if (Cf.IS_GUIDE) {
				// Guide hook: in Step_nine_one at index 2, choosing a unit advances the guide to
				// index 3.
				UtilG.Log("Cf.GUIDE_STEP================显示一个魔灵卡片========ShowCard==========" + Cf.GUIDE_STEP);
				UtilG.Log("Cf.GUIDE_STEP_IDX============显示一个魔灵卡片========ShowCard==============" + Cf.GUIDE_STEP_IDX);
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_nine_one && Cf.GUIDE_STEP_IDX == 2) {
					Cf.GUIDE_STEP_IDX = 3;
					GuideManager.RemoveGuideCont();
					UI.instance.uMain.UpdateGuide();
				}
			}
			// During the Step_eight_two guide the same-unit check is skipped, so the guide can
			// redraw the unit that is already selected.
			if (Cf.IsHaveGuide(Cf.GuideStep.Step_eight_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eight_two) {
	
			}
			else {
				//判断同一个卡片不继续刷新
				if(selectUnitID == int.Parse(sIndex)) return;
			}
	
			// The id arrives as the string set on the icon; int.Parse converts it back.
			selectUnitID = int.Parse(sIndex);
			// When the icon has been built, the pulsing 103 by 103 selection frame moves onto it,
			// using the position and depth stored in mSplist.
			if(mSplist.ContainsKey(selectUnitID)) {
				mSelectedFlag = UtilG.Destory(mSelectedFlag);
				RgContainer cont = mSplist[selectUnitID].Key;
				Vector3 vec = mSplist[selectUnitID].Value;
				mSelectedFlag = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "frame_4", vec.x, vec.y, (int)vec.z + 2, UIWidget.Pivot.Center);
				mSelectedFlag.SetWH(103, 103);
				mSelectedFlag.SetTweenTowardScale(1.03f, 1, UITweener.Style.PingPong);
			}
			cardIndex = GetPetListDex(selectUnitID);
			
			// Any board open in the rune window is removed before the middle region is redrawn.
			if(mRt != null && mRt.uWinRune != null) {
				mRt.uWinRune.RemoveBoard();
			}
	
			ShowMiddleRegion(sIndex);
			
		}
	
		/// <summary>
		/// 点击显示一个魔灵
		/// </summary>
		/// <param name="_go">_go.</param>
		private void ShowCardClick(GameObject _go)
		{
			string sIndex = (string)RgView.GetListener(_go).parameter;
			ShowCard(sIndex);
		}
	
		/// <summary>
		/// 获取卡牌列表位置
		/// </summary>
		/// <returns>The pet list dex.</returns>
		/// <param name="_id">_id.</param>
		private int GetPetListDex(int _id)
		{
			// Linear search by id; when the id is missing or the list is empty it returns 0, so
			// the first unit becomes the selection.
			int tCount = CountList(petList);
			int tIndex = 0;
			for (int i = 0; i < tCount; i++)
			{
				RDUnit t2 = petList[i];
				if(t2.id == _id)
				{
					tIndex = i;
					break;
				}
			}
			return tIndex;
		}
	
		/// <summary>
		/// 加载右手边区域
		/// </summary>
		/// <param name="sIndex">S index.</param>
		private void ShowMiddleRegion(string sIndex)
		{
			// selectUnitID is taken back from cardIndex, so the two agree even when the caller
			// only set the index.
			selectUnitID = petList[cardIndex].id;
			skillIndex = 0;
			
			// The model card is drawn only in single-row style; the grid style destroys
			// cardContainer and uses that space for the list.
			if (PetShowStyle == 0) {
				LoadCard();
			}
			
			// Tab contents are not cleared here; each LoadTab* destroys and recreates its own
			// container.
			LoadTab();
			if(tabIndex == 0) {
				LoadTabInfo();
			}
			else if (tabIndex == 1) {
				LoadTabSkill();
			}
			else if (tabIndex == 2) {
				LoadTabBT();
			}
			else if (tabIndex == 3) {
				LoadTabRune();
			}
			else if (tabIndex == 4) {
				LoadTabXQ();
			}
		}

		private void GetTeamCard(RDUnit unit, RgContainer parent, UIScrollView.Movement _dir, float x = 0, float y = 0, int depth = 1, int index = 0)
		{
			// _depth keeps the base depth as a float so it can be stored in the z of the mSplist
			// vector.
			float _x = x;
			float _y = y;
			float _depth = depth;
			RgSprite bg = null;
			if(unit!=null)
			{
				// Icon sprite and atlas come from UtilItem.GetUnitIconInfo, with the sprite name
				// in Key and the atlas path in Value.
				KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(unit);
				RgSprite spIcon = RgCreator.CreateSprite(parent, kvp.Value, kvp.Key, _x, _y, depth + 1, UIWidget.Pivot.Center);
				// Units of kind Material get a white frame tinted green instead of the normal head
				// frame.
				bg = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", unit.kindFunc == Cf.AtkOrDef.Material ? "frame_white" : "head_frame", _x, _y, depth + 4, UIWidget.Pivot.Center);
				if(unit.kindFunc == Cf.AtkOrDef.Material)
				{
					bg.SetColor(0x7DD632FF);
				}
				
				// The type badge sprite name is built from the numeric value of kindFunc.
				string imgStr = "pet_type_" + (int)(unit.kindFunc);
				RgSprite imgFlesh = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", imgStr, _x + 31, _y + 27.5f, depth + 12, UIWidget.Pivot.Center);
				imgFlesh.SetScale(0.9f);

				//是否为选中
				if(selectUnitID == unit.id || cardIndex == index) {
					selectUnitID = petList[cardIndex].id;
				}
				// Dictionary.Add throws on a repeated key, so LoadCardList clears mSplist before
				// queuing icons.
				mSplist.Add(unit.id, new KeyValuePair<RgContainer, Vector3>(parent, new Vector3(_x, _y, _depth)));
				// The icon that matches the selection gets the pulsing frame; creating it destroys
				// any previous frame first.
				if(selectUnitID == unit.id){
					mSelectedFlag = UtilG.Destory(mSelectedFlag);
					mSelectedFlag = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "frame_4", _x, _y, (int)_depth + 2, UIWidget.Pivot.Center);
					mSelectedFlag.SetWH(103, 103);
					mSelectedFlag.SetTweenTowardScale(1.03f, 1, UITweener.Style.PingPong);
				}

				//等级数字
				if(unit.lv == unit.lvMax)
				{
					RgSprite numLab = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "max", _x + 37.3f, _y - 22, depth + 12, UIWidget.Pivot.Right);
					numLab.Width *= 0.8f;
				}
				else
				{
					RgLabel numLab = RgCreator.CreateText(parent, "NGUI/Font/num", string.Empty, _x + 32, _y - 22, depth + 23, 25, UIWidget.Pivot.Right);
					numLab.Overflow = UILabel.Overflow.ResizeFreely;
					numLab.Text = unit.lv + "";

					numLab.SetOutline(255, 1, 1);
				}
		
				// A blinking evolve hint shows on units at max level with fewer than 6 stars,
				// excluding Material units.
				if(unit.lv >= unit.lvMax && unit.star < 6 && unit.kindFunc != Cf.AtkOrDef.Material) {
					RgSprite lvMaxLight = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "flag_evol", _x, _y + 52, depth + 20, UIWidget.Pivot.Center);
					lvMaxLight.SetTweenTowardAlpha(0, 0.3f, UITweener.Style.PingPong);
				}

				// The leader badge takes precedence: a unit that is both leader and locked shows
				// only the leader badge.
				if(unit.leader) {
					RgSprite lead = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "leader_frame", _x + 34, _y + 31, depth + 13, UIWidget.Pivot.Center);
				}
				else if(unit.locked) {
					RgSprite lockSp = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "lock_3", _x + 27, _y + 27, depth + 13, UIWidget.Pivot.Center);
				}

				// nUnitDict holds ids already seen. An id missing from it gets the "new" badge and
				// is added at once, so the badge shows the first time that unit is drawn;
				// AddStatic seeds the set with the units present at first opening.
				if(!EHomeScene.friendHome && nUnitDict != null && !nUnitDict.ContainsKey(unit.id)) {
					nUnitDict.Add(unit.id, unit.id);
					RgSprite general = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "new_1", _x + 14, _y - 30, depth + 25, UIWidget.Pivot.Center);
				}

				// Star row drawn at the icon's top left.
				UWinTool.GetUnitStarWhole(unit, parent, _x - 27, _y + 29, depth + 5);
			}
			else
			{
				bg = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "head_bg", _x, _y, depth, UIWidget.Pivot.Center);
			}

			// Dragging an icon scrolls the list, using the scroll bar from LoadCardList; the bars
			// are visible only while dragging.
			UIDragScrollView tDragView = bg.SetDragScroll(parent.parent.tf, _dir, 100, UIScrollView.DragEffect.MomentumAndSpring, mCardListScrollBar);
			if(tDragView != null && tDragView.scrollView != null) {
				tDragView.scrollView.showScrollBars = UIScrollView.ShowCondition.WhenDragging;
			}
			
			UIEventListener tBtnLis = bg.GetEventLis(false, true);
			// The unit id, as a string, is the click parameter that ShowCardClick passes on to
			// ShowCard.
			tBtnLis.parameter = unit.id + "";
			tBtnLis.onClick += ShowCardClick;
		}
	
		/// <summary>
		/// 展示魔灵卡片列表
		/// </summary>
		public void LoadCardList()
		{
			// While the Step_five guide is pending, the unit with kindId 500049 is swapped into
			// position 0 so the guide can point at the first icon.
			if(Cf.IsHaveGuide(Cf.GuideStep.Step_five)) {//新手指南要求的魔灵排在列表最前
				int t_list = petList.Count;
				RDUnit suShun = new RDUnit();
				for(int i = 0; i < t_list; i++) {
					if(petList[i].kindId == 500049) {
						suShun = petList[i];
						petList[i] = petList[0];
						petList[0] = suShun;
					}
				}
			}

			// Re-finds the selected unit's position, because the order may have changed since the
			// last build.
			for (int i = 0; i < petList.Count; i++) {
				if(petList[i].id == selectUnitID) {
					cardIndex = i;
					UtilG.Log("selectUnitID=" + selectUnitID + ",cardInex=" + i);
					break;
				}
			}
			// The default layout is one horizontal row clipped to 755 by 130. The grid style, not
			// used at a friend's home, uses a 380 by 430 vertical area with the first icon at
			// (-138, 163.5).
			Vector4 tClipPanelVec = new Vector4(0, 0, 755, 130);
			Vector3 tClipPanelOffset = new Vector3(-76, -255, 0);
			UIScrollView.Movement tMovement = UIScrollView.Movement.Horizontal;
			
			float itemX = -335;
			float itemY = 0;
	
			if(PetShowStyle != 0 && !EHomeScene.friendHome) {
				tClipPanelVec = new Vector4(0, 0, 380, 430);
				tClipPanelOffset = new Vector3(-244, 25, 0);
				tMovement = UIScrollView.Movement.Vertical;
	
				itemX = -138;
				itemY = 163.5f;
			}
			if(cardListContainer != null)
			{
				cardListContainer = UtilG.Destory(cardListContainer);
			}
			
			// The scroll position is read before the old list is destroyed so it can be restored
			// afterwards.
			if(rememberPos && mCardListMask != null) {
				pos1 = mCardListMask.tf.position;
			}

			cardListContainer = RgCreator.CreateContainer(mWinPet, "cardListContainer", 0, 0, 18, 0f);

			mCardListMask = UtilUI.CreateMask(cardListContainer, tClipPanelOffset, tClipPanelVec, 3, 0, true, default(Vector2));
			// The horizontal scroll bar is built vertical and rotated 90 degrees under the row;
			// the grid gets a vertical bar on the left.
			if(tMovement == UIScrollView.Movement.Horizontal) {
				mCardListScrollBarCont = UtilUI.SetScrollBar(cardListContainer, 750, 10);
				mCardListScrollBarCont.X = -72;
				mCardListScrollBarCont.Y = -308;
				mCardListScrollBarCont.RZ = 90;
			}
			else {
				mCardListScrollBarCont = UtilUI.SetScrollBar(cardListContainer, 430, 10);
				mCardListScrollBarCont.X = -444;
				mCardListScrollBarCont.Y = 24;
			}

			mCardListScrollBar = mCardListScrollBarCont.go.GetComponent<UIScrollBar>();

			// A saved position of exactly zero is treated as nothing saved and is not restored.
			if(rememberPos && !pos1.Equals(Vector3.zero)) {
				mCardListMask.tf.position = pos1;
			}

			// Cleared before the icons are queued, because GetTeamCard adds to it with
			// Dictionary.Add.
			mSplist.Clear();	
			
			int tCount = CountList(petList);
			int t_column = 0, t_line = 0;
			object[] obj = null;
			
			// During the Step_sixteen or Step_eight_two guide, LoserGuideCondition returns an
			// array whose element 1 is the target unit and, for Step_eight_two, element 2 is a
			// rune.
			if(Cf.IS_GUIDE) {
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixteen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_sixteen) {
					obj = UWinTool.LoserGuideCondition(2);
				}
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eight_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eight_two) {
					obj = UWinTool.LoserGuideCondition(3);
				}
			}
			// Icons are built one per frame: the unit at tIndex is delayed tIndex + 1 frames, so a
			// 30-unit list finishes on the 30th frame.
			for (int i = tCount, tIndex = 0; tIndex < i; tIndex++)
			{
				if(tIndex + 1 <= petList.Count && petList[tIndex] != null) {
					RDUnit tT = petList [tIndex];
					// Position values are passed in the parameter array rather than read from the
					// loop variables, because t_column and t_line change after the callback is
					// queued and the array keeps their values at queuing time.
					cardListContainer.RegisterFrameDelay(delegate(object[] _params) {
						RDUnit unit = (RDUnit)(_params[0]);
						RgContainer parent = (RgContainer)(_params[1]);
						int unitIndex = (int)(_params[2]);
						int column = (int)(_params[3]);
						int line = (int)(_params[4]);
						object[] guideObj = (object[])(_params[5]);
						RDUnit unitGuide = null;
						if(guideObj != null) {
							unitGuide = (RDUnit)guideObj[1];
						}
						GetTeamCard(unit, parent,  tMovement, itemX + 90 * column, itemY - line * 90, 1, unitIndex);
						// In Step_twelve_one the unit with kindId 500049 is selected automatically
						// as soon as its icon is built.
						if(Cf.IsHaveGuide(Cf.GuideStep.Step_twelve_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_twelve_one && unit.kindId == 500049) {
							ShowCard(unit.id.ToString());
						}
						if (Cf.IS_GUIDE && unitGuide != null) {
							// When the guide's target unit appears: report the finished step to
							// the server, drop the local guide record and select the unit;
							// Step_eight_two also opens rune strengthening with the rune from the
							// guide data.
							if (Cf.IsHaveGuide(Cf.GuideStep.Step_sixteen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_sixteen && unitGuide.id == unit.id) {
								GuideManager.RemoveGuideCont();
								RgNetwork.SendHttp(mRt, "guide", "&a=" + UtilG.Int(Cf.GuideStep.Step_sixteen));
								Cf.RemoveGuideInfo(Cf.GuideStep.Step_sixteen);
								ShowCard(unitGuide.id + "");
							}
	
							if (Cf.IsHaveGuide(Cf.GuideStep.Step_eight_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eight_two && unitGuide.id == unit.id) {
								RgNetwork.SendHttp(mRt, "guide", "&a=" + UtilG.Int(Cf.GuideStep.Step_eight_two));
								Cf.RemoveGuideInfo(Cf.GuideStep.Step_eight_two);
								RDRune runeD = (RDRune)guideObj[2];
								ShowCard(unitGuide.id + "");
								GuideManager.RemoveGuideCont();
								if(mRt != null && mRt.uWinRune != null && runeD != null) {
									mRt.uWinRune.RuneStrength(runeD);
								}
							}
						}
					},tIndex + 1, new object[] { tT, mCardListMask, tIndex, t_column, t_line, obj } );
				}
				// Columns advance after every unit; in grid style they wrap after four, so tIndex
				// 3 is the last icon of a line.
				t_column ++;
				if((tIndex + 1) % 4 == 0 && tMovement == UIScrollView.Movement.Vertical) {
					t_column = 0;
					t_line ++;
				}
			}

			if(mSplist.ContainsKey(selectUnitID)) {
				mSelectedFlag = UtilG.Destory(mSelectedFlag);
				RgContainer cont = mSplist[selectUnitID].Key;
				Vector3 vec = mSplist[selectUnitID].Value;
				mSelectedFlag = RgCreator.CreateSprite(cont, "externalNGUI/Atlas/Base/Base", "frame_4", vec.x, vec.y, (int)vec.z + 2, UIWidget.Pivot.Center);
				mSelectedFlag.SetWH(103, 103);
				mSelectedFlag.SetTweenTowardScale(1.03f, 1, UITweener.Style.PingPong);
			}

			// From now on rebuilds keep the scroll position.
			rememberPos = true;
		}
	
		/// <summary>
		/// 变更设定
		/// </summary>
		/// <param name="_go">_go.</param>
		private void ChangeSet(GameObject _go) {
			// Dispatches on the string parameter set in ShowSet: "1" closes the dialog, "2"
			// applies the checkbox changes, "3" and "4" toggle the leader and lock ticks, and "5"
			// starts a sale.
			string ind = (string)(RgView.GetListener(_go).parameter);
			if("1".Equals(ind)){
				if(alertContainer != null) {
					UtilG.Destory(alertContainer);
				}
				// Particles hidden by ShowSet are shown again on close.
				SetEffect(true);
			} else if("2".Equals(ind)){

				if(alertContainer != null) {
					UtilG.Destory(alertContainer);
				}
				SetEffect(true);

				int reqId = petList[cardIndex].id;
				int isMZ = 0;
				// The tick sprites' visibility is the dialog's state: a visible hook means
				// checked.
				if(mianhook.active == true) {
					isMZ = 1;
				}
				else {
					isMZ = 0;
				}
				int lock1 = 0;
				if(lockhook.active == true) {
					lock1 = 1;
				}
				else {
					lock1 = 0;
				}
				
				int isMZBefore = 0;
				int lockBefore = 0;
				
				if(petList[cardIndex].leader == true){
					isMZBefore = 1;
				}
				else {
					isMZBefore = 0;
				}

				if(petList[cardIndex].locked == true){
					lockBefore = 1;
				}
				else {
					lockBefore = 0;
				}
				
				// A request is sent only when a tick differs from the unit's current flags; for
				// example leaving leader as 0 and ticking lock sends c=0 and e=1 for the unit id
				// in a.
				if(isMZ == isMZBefore && lock1 == lockBefore) {
					
				}
				else {
					RgNetwork.SendHttp(mRt, "action", "&key=d1" + "&a=" + reqId + "&c=" + isMZ + "&e=" + lock1);	
				}
				
			}else if("3".Equals(ind)){
				mianhook.active = !mianhook.active;	
			}else if("4".Equals(ind)){
				lockhook.active = !lockhook.active;
			} else if("5".Equals(ind)){
				// The sale is refused, with a message, for a unit that is leader, locked, on
				// defence or on guild defence; the checks run in that order and the first match
				// decides the message.
				RDUnit unit = petList[cardIndex];
				if(unit.leader) {
					UWinTool.ShowSubmitAlert(mWinPet, Lang.inst().Get(2,332));
					return;
				}
				else if(unit.locked) {
					UWinTool.ShowSubmitAlert(mWinPet, Lang.inst().Get(2,333));
					return;
				}
				else if(unit.defence) {
					UWinTool.ShowSubmitAlert(mWinPet, Lang.inst().Get(2,334));
					return;
				}
				else if(unit.guildef) {
					UWinTool.ShowSubmitAlert(mWinPet, Lang.inst().Get(2,372));
					return;
				}
	
				if(alertContainer != null) {
					UtilG.Destory(alertContainer);
				}
				int tSalePrice = petList[cardIndex].sell;
				// The confirm panel shows the unit's sell price in gold; only on confirmation is
				// the d2 request sent, with that price as an extra argument.
				UWinTool.SaleSurePanel(mWinPet, tSalePrice, Cf.ItemKindEnum.Gold, 6, 10, delegate() {
					SetEffect(true);
					RgNetwork.SendHttp(mRt, "action", "&key=d2" + "&a=" + unit.id, tSalePrice);
				});
			}
		}
	
		/// <summary>
		/// 展示设定
		/// </summary>
		/// <param name="_go">_go.</param>
		public void ShowSet(GameObject _go) {
			// Any open dialog is destroyed and the particles are hidden before the new dialog is
			// built.
			if(alertContainer != null) {
				UtilG.Destory(alertContainer);
			}
			SetEffect(false);
			alertContainer = RgCreator.CreateContainer(mWinPet, "alertContainer", 0, 0, 10, -1000f);
	
			RDUnit unit = petList[cardIndex];
			
			// A full-screen clip mask with a 50 percent black cover that has a collider, blocking
			// input to the window behind while the dialog is open.
			RgContainer alertMask = UtilUI.CreateMask(alertContainer, new Vector3(0, 0, 0), new Vector4(0, 0, 1280, 800), 5, 5, true, new Vector2());
			RgSprite bg1 = RgCreator.CreateSprite(alertMask, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1, UIWidget.Pivot.Center);
			bg1.GetCollider();
			bg1.SetStyle(UIBasicSprite.Type.Sliced);
			bg1.SetColor(0x000000FF);
			bg1.SetAlpha(0.5f);
			bg1.SetWH(Cf.screenToAppWidth + 350,Cf.screenToAppHeight + 100);
			
			RgContainer submitAlertContent = RgCreator.CreateContainer(alertMask, "submitAlertContent", 0, -10, 2, 0f);
	
			RgSprite boxBg = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center);
			boxBg.SetStyle(UIBasicSprite.Type.Sliced);
			boxBg.SetWH(460, 280);
			boxBg.GetCollider();
	
			RgSprite boxBgDec = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0f, 20f, 2, UIWidget.Pivot.Center);
			boxBgDec.SetStyle(UIBasicSprite.Type.Sliced);
			boxBgDec.SetWH(400, 110);
	
			RgSprite boxBg3 = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, 20f, 1, UIWidget.Pivot.Center);
			boxBg3.SetStyle(UIBasicSprite.Type.Sliced);
			boxBg3.SetWH(428, 130);
	
			RgSprite signSp = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Text/Text", "shezhishishen", 0, 129, 3, UIWidget.Pivot.Center);
			RgSprite tBoxBg8 = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 127f, 2, UIWidget.Pivot.Center);
	
			RgLabel tMainTitleLabel = RgCreator.CreateText(submitAlertContent, string.Empty,-160, 40,23, 26);
			tMainTitleLabel.Text = Lang.inst().Get(2,336);
			tMainTitleLabel.SetShadow(255, 1, 1);
	
			RgSprite IsMZBg = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "flag_53", 150, 40, 3, UIWidget.Pivot.Center);
			RgSprite tBgIsMZ = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 3, UIWidget.Pivot.Center);
			tBgIsMZ.SetStyle(UIBasicSprite.Type.Sliced);
			tBgIsMZ.SetColor(1);
			tBgIsMZ.SetWH(150, 80);
			
			mianhook = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "hook_1", 150, 40, 4, UIWidget.Pivot.Center);
			mianhook.SetWH (34, 34);
			
			// The leader row gets a click handler only when the unit is not already leader, so the
			// leader tick cannot be cleared from this dialog.
			if (unit.leader == true) {
				mianhook.active = true;
			}
			else {
				mianhook.active = false;
				UIEventListener tBtnGoHouse1 = IsMZBg.GetEventLis(true, true);
				tBtnGoHouse1.parameter = "3";
				tBtnGoHouse1.onClick += ChangeSet;
			}
	
			RgLabel tMainTitleLabel1 = RgCreator.CreateText(submitAlertContent, string.Empty,-160, -5f,23, 26);
			tMainTitleLabel1.Text = Lang.inst().Get(2,337);
			tMainTitleLabel1.SetShadow(255, 1, 1);
			
			RgSprite lockBg = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "flag_53", 150, -5, 3, UIWidget.Pivot.Center);
			// The lock row can be toggled in both directions.
			UIEventListener tBtnGoHouse = lockBg.GetEventLis(true, true);
			tBtnGoHouse.parameter = "4";
			tBtnGoHouse.onClick += ChangeSet;
			
			lockhook = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "hook_1", 150, -5, 4, UIWidget.Pivot.Center);
			lockhook.SetWH (34, 34);
			
			if(unit.locked == true) {
				lockhook.active = true;
			}
			else {
				lockhook.active = false;
			}
			
			RgSprite quitBg = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "bg_3", -142f, -84, 3, UIWidget.Pivot.Center);
			quitBg.SetStyle(UIBasicSprite.Type.Sliced);
			quitBg.SetWH(144, 66);
			
			RgSprite quit = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Text/Text", "chushou", -142f, -84, 6, UIWidget.Pivot.Center);
			UIEventListener btnQuit = quitBg.GetEventLis(false, true);
			btnQuit.parameter = "5";
			btnQuit.onClick += ChangeSet;
			// Press feedback: the btn_3 sprite under each button's text is shown while it is held.
			RgSprite tPress1 = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "btn_3", -142f, -84, 5, UIWidget.Pivot.Center);
			tPress1.active = false;
			btnQuit.onPress += delegate(GameObject _obj, bool _press) {
				if(_press) {
					tPress1.active = true;
				}
				else {
					tPress1.active = false;
				}
			};
	
			RgSprite close = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "close_btn", 174f, 118, 3, UIWidget.Pivot.Center);
			UIEventListener tGoldPackageBtn = close.GetEventLis(true, true);
			tGoldPackageBtn.parameter = "1";
			tGoldPackageBtn.onClick += ChangeSet;
			
			RgSprite changeBg = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "bg_3", 142f, -84, 4, UIWidget.Pivot.Center);
			
			RgSprite change = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Text/Text", "biangeng", 142f, -84f, 6, UIWidget.Pivot.Center);
			
			UIEventListener btnChange = changeBg.GetEventLis(false, true);
			btnChange.parameter = "2";
			btnChange.onClick += ChangeSet;
			
			RgSprite tPress2 = RgCreator.CreateSprite(submitAlertContent, "externalNGUI/Atlas/Base/Base", "btn_3", 142f, -84f, 5, UIWidget.Pivot.Center);
			tPress2.active = false;
			btnChange.onPress += delegate(GameObject _obj, bool _press) {
				if(_press) {
					tPress2.active = true;
				}
				else {
					tPress2.active = false;
				}
			};
	
		}
	
		/// <summary>
		/// 信息标签页
		/// </summary>
		void LoadTabInfo() {
			// The old info container is destroyed; the new one is created whether or not a unit
			// exists.
			if(infoContainer != null) {
				UtilG.Destory(infoContainer);
			}
			infoContainer = RgCreator.CreateContainer(mWinPet, "infoContainer", 0, 0, 23, 0f);
			
			RDUnit rdunit = null;
			if(CountList(petList) > cardIndex) {
				rdunit = petList[cardIndex];
			}
			
			if(rdunit == null) {
				return;
			}
			
			RgContainer tRoleCont = RgCreator.CreateContainer(infoContainer, "tRoleContainer", -17, 15, 1, 0f);
			
			KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(rdunit);
			
			RgSprite headSp = RgCreator.CreateSprite(tRoleCont, kvp.Value, kvp.Key, 112, 150, 2, UIWidget.Pivot.Center);
			headSp.SetWH (79, 79);
			string imgStr = "head_frame";
			if(rdunit.kindFunc == Cf.AtkOrDef.Material)
			{
				imgStr = "frame_white";
			}
			RgSprite frameSp = RgCreator.CreateSprite(tRoleCont, "externalNGUI/Atlas/Base/Base", imgStr, 112, 150, 3, UIWidget.Pivot.Center);
			if(rdunit.kindFunc == Cf.AtkOrDef.Material)
			{
				frameSp.SetColor(0x7DD632FF);
			}
			
			RgSprite expSp1 = RgCreator.CreateSprite(tRoleCont, "externalNGUI/Atlas/Base/Base", "exp_bg_3", 358, 176, 2, UIWidget.Pivot.Center);
			RgSprite expSp2 = RgCreator.CreateSprite(tRoleCont, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 358, 176, 3, UIWidget.Pivot.Center);
			float qk = 0;
	
			if(rdunit != null && rdunit.exp != null)
			{
				// exp is a "current/required" string; for "150/600" the bar fills to 0.25 and the
				// label reads "25%". With fewer than two parts or a required value of 0 the ratio
				// stays 0, and a null exp draws an empty bar.
				string[] expinfo = rdunit.exp.Split(new char[]{'/'});
				if(expinfo.Length >= 2 && int.Parse(expinfo[1]) != 0)
				{
					qk = float.Parse(expinfo[0]) / float.Parse(expinfo[1]);
				}
				expSp2.SetFillAmount(0, UIBasicSprite.FillDirection.Horizontal, 0, qk);
			}
			else
			{
				expSp2.SetFillAmount(0, UIBasicSprite.FillDirection.Horizontal, 0, 0);
			}
			
			RgLabel expPecent = RgCreator.CreateText(tRoleCont, "NGUI/Font/num", string.Empty,382, 175, 24,22,UIWidget.Pivot.Right);
			expPecent.Overflow = UILabel.Overflow.ResizeFreely;
			// The percentage is truncated, not rounded: 0.999 shows as "99%".
			expPecent.Text = ((int)(qk * 100)) + "%";
			expPecent.SetOutline(255, 1, 1);
			
			RgSprite expTag = RgCreator.CreateSprite(tRoleCont, "externalNGUI/Atlas/Text/Text", "jingyanzhi", 217, 176, 2, UIWidget.Pivot.Center);
			expTag.SetScale(0.9f);
			
			RgLabel proptypeLab = RgCreator.CreateText(tRoleCont, "11111",190,124,2,25, UIWidget.Pivot.Center);
			// The element label uses a localised name and a colour per element.
			switch(rdunit.element)
			{
				case Cf.ElementEnum.Water:
					proptypeLab.Text = Lang.inst().Get(2,341);
					proptypeLab.SetColor(0x73D2F5FF);
					break;
				case Cf.ElementEnum.Fire:
					proptypeLab.Text = Lang.inst().Get(2,342);
					proptypeLab.SetColor(0xFE3333FF);
					break;
				case Cf.ElementEnum.Wind:
					proptypeLab.Text = Lang.inst().Get(2,343);
					proptypeLab.SetColor(0x2AF25EFF);
					break;
				case Cf.ElementEnum.Light:
					proptypeLab.Text = Lang.inst().Get(2,344);
					proptypeLab.SetColor(0xF9F731FF);
					break;
				case Cf.ElementEnum.Dark:
					proptypeLab.Text = Lang.inst().Get(2,345);
					proptypeLab.SetColor(0xF931E9FF);
					break;
				default:
					break;
			}
			// The raw exp string is also shown on its own, right-aligned.
			if(rdunit!=null && rdunit.exp != null)
			{
				RgLabel expNum = RgCreator.CreateText(tRoleCont, "NGUI/Font/num", string.Empty,420,122, 22,22,UIWidget.Pivot.Right);
				expNum.Overflow = UILabel.Overflow.ResizeFreely;
				expNum.Text = rdunit.exp;
				expNum.SetColor(0xFBE3A9FF);
				expNum.SetOutline(255, 1, 1);
			}
	
			RgContainer tRoleAttCont = RgCreator.CreateContainer(infoContainer, "tRoleAttContainer", -40, -9, 1, 0f);
	
			RgLabel lab6 = RgCreator.CreateText(tRoleAttCont, string.Empty,074, 77,22,20, UIWidget.Pivot.Left);
			lab6.Text = Lang.inst().Get(1, 10);
			lab6.SetColor(0xD1C0A5FF);
			if(rdunit != null)
			{
				RgLabel lab7 = RgCreator.CreateText(tRoleAttCont, "NGUI/Font/num", string.Empty,240, 77,22,19, UIWidget.Pivot.Right);
				lab7.Text = rdunit.lv + "/" + rdunit.lvMax;
			}
			RgLabel castLab = RgCreator.CreateText(tRoleAttCont, string.Empty,454.1f, 72.7f,22,20, UIWidget.Pivot.Right);
			string sword = string.Empty;
			// The range text is empty for Material units, one localised text when castRange is
			// above 1 and another otherwise; the function type name follows it.
			if(rdunit.kindFunc == Cf.AtkOrDef.Material)
			{
				
			}
			else if(rdunit.castRange > 1) {
				sword = Lang.inst().Get(2, 346);
			}
			else {
				sword = Lang.inst().Get(2,347);
			}
			string ss1 = UWinTool.FunType(rdunit.kindFunc);
			castLab.Text = sword + ss1;
			castLab.SetColor(0xD1C0A5FF);
	
			// The nine names, base values and extra values are index-aligned arrays, and row j is
			// drawn at y = 50 - 27 * j.
			string attributeNameStr = Lang.inst().Get(1,11) + "," + Lang.inst().Get(1, 12) + "," + Lang.inst().Get(1, 13) + "," + Lang.inst().Get(1,14) + "," + Lang.inst().Get(1,15)+ "," + Lang.inst().Get(1, 18) + "," + Lang.inst().Get(1, 19) + "," + Lang.inst().Get(1, 17)+ "," + Lang.inst().Get(1, 16);
			string[] attrNameArr = attributeNameStr.Split(new char[]{','});
			float[] originalStarArr = new float[] {rdunit.hpBase, rdunit.atkBase, rdunit.defBase, rdunit.atkSpeedBase, rdunit.critBase, rdunit.critHertBase, rdunit.hitOffsetBase, rdunit.hitBase, rdunit.resistanceBase};
			float[] extraStarArr = new float[] {rdunit.hpExt, rdunit.atkExt, rdunit.defExt, rdunit.atkSpeedExt, rdunit.critExt, rdunit.critHertExt, rdunit.hitOffsetExt, rdunit.hitExt, rdunit.resistanceExt};
	
			for(int j = 0; j < attrNameArr.Length; j++)
			{
				// Row 3, attack speed, shows base / 1000 divided by (1 + extra / 100), rounded to
				// two decimals with banker's rounding: base 1500 and extra 25 give 1.5 / 1.25 =
				// 1.2. The value turns green when extra is non-zero.
				if(j == 3)
				{
					RgLabel attrNameLabel = RgCreator.CreateText(tRoleAttCont, attrNameArr[j],074, 50 - j * 27,22,20, UIWidget.Pivot.Left);
					attrNameLabel.SetColor(0xD1C0A5FF);
					RgLabel attrValueLabel = RgCreator.CreateText(tRoleAttCont, "NGUI/Font/num", originalStarArr[j] + "",240, 50 - j * 27,22,19, UIWidget.Pivot.Right);
					float tempOriginalAttr = originalStarArr[j] / 1000;
					float tempExtraAttr = 1f + extraStarArr[j] / 100f;
					attrValueLabel.Text = System.Math.Round((double)(tempOriginalAttr / tempExtraAttr),2,System.MidpointRounding.ToEven) + "";
					RgLabel perMinLabel = RgCreator.CreateText(tRoleAttCont, Lang.inst().Get(2,348),260, 50 - j * 27,22,19, UIWidget.Pivot.Left);
					if(extraStarArr[j] != 0)
					{
						attrValueLabel.SetColor(0x8FC31FFF);
						perMinLabel.SetColor(0x8FC31FFF);
					}
				}
				else
				{
					RgLabel attrNameLabel = RgCreator.CreateText(tRoleAttCont, attrNameArr[j],074, 50 - j * 27,22,20, UIWidget.Pivot.Left);
					attrNameLabel.SetColor(0xD1C0A5FF);
					RgLabel attrValueLabel = RgCreator.CreateText(tRoleAttCont, "NGUI/Font/num", originalStarArr[j] + "",240, 50 - j * 27,22,19, UIWidget.Pivot.Right);
					
					// Other rows show the base value and, when the extra value is positive, a
					// green "+ extra" beside it.
					if(extraStarArr[j] > 0) {
						RgLabel attrValueLabel1 = RgCreator.CreateText(tRoleAttCont, "NGUI/Font/num", "+ " + extraStarArr[j],260, 50 - j * 27,22,19, UIWidget.Pivot.Left);
						attrValueLabel1.SetColor(0x8FC31FFF);
					}
				}
			}
			// The settings button is shown only when viewing the player's own units.
			if(!EHomeScene.friendHome) {
				RgSprite bgQuit = RgCreator.CreateSprite(tRoleAttCont, "externalNGUI/Atlas/Base/Base", "bg_74", 400f, -120, 2, UIWidget.Pivot.Center);
				RgSprite tPress3 = RgCreator.CreateSprite(tRoleAttCont, "externalNGUI/Atlas/Base/Base", "btn_12", 400f, -120, 3, UIWidget.Pivot.Center);
				tPress3.active = false;
				RgSprite quitSp = RgCreator.CreateSprite(tRoleAttCont, "externalNGUI/Atlas/Base/Base", "flag_32", 400f, -120, 4, UIWidget.Pivot.Center);
				
				UIEventListener btnCSYQ = bgQuit.GetEventLis(false, true);
				btnCSYQ.onClick += ShowSet;
				btnCSYQ.onPress += delegate(GameObject _obj, bool _press) {
					if(_press) {
						tPress3.active = true;
					}
					else {
						tPress3.active = false;
					}
				};
			}
		}
	
		void DestoryTabContent()
		{
			// Clears every tab's content and the rune window before a new tab is drawn; the fields
			// keep their references, and later loaders destroy those references again before
			// recreating.
			mRt.RemoveWinRune();
			
			if(infoContainer != null)
			{
				UtilG.Destory(infoContainer);
			}
			if(skillContainer != null)
			{
				UtilG.Destory(skillContainer);
			}
			if(btContainer != null)
			{
				UtilG.Destory(btContainer);
			}
			if(magicContainer != null)
			{
				UtilG.Destory(magicContainer);
			}
		}
	
		/// <summary>
		/// 加载技能标签页
		/// </summary>
		void LoadTabSkill() {
			if(skillContainer != null) {
				skillContainer = UtilG.Destory(skillContainer);
			}
			skillContainer = RgCreator.CreateContainer(mWinPet, "skillContainer", 0, 0, 23, 0f);
	
			if(Cf.IS_GUIDE) {
				// Entering the skill tab switches the guide to Step_Pet_two at index 1 when that
				// step is pending and not already current.
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_Pet_two) && Cf.GUIDE_STEP != Cf.GuideStep.Step_Pet_two) {
					Cf.GUIDE_STEP = Cf.GuideStep.Step_Pet_two;
					Cf.GUIDE_STEP_IDX = 1;
					UI.instance.uMain.UpdateGuide ();
				}
			}
	
			RDUnit rdunit = null;
			if(CountList(petList) > cardIndex) {
				rdunit = petList[cardIndex];
			}
			
			if(rdunit == null) {
				return;
			}
	
			RgContainer skillListCont = RgCreator.CreateContainer(skillContainer, "skillListContainer", 0, 0, 3, 0f);
			
			RgContainer skillListMask = UtilUI.CreateMask(skillListCont, new Vector3(230, 164, 0), new Vector4(0, 0, 386, 140),2,0);
			
			RgContainer skillInfoMask = UtilUI.CreateMask(skillListCont, new Vector3(230, -52.8f, 0), new Vector4(0, 0, 386, 260),2,0);
			
			// The full skill list comes from the base unit for this kindId; the unit's own skills,
			// plus its leader skill, tell which of them are learned.
			RDUnit bUnit = RDUnit.GetBaseByKindId(rdunit.kindId);
			
			List<RDSkill> tHaveList = new List<RDSkill>();
	
			List<RDSkill> tWholeList = new List<RDSkill>();
			
			for(int i = 0; i < rdunit.skillList.Count; i++)
			{
				tHaveList.Add(rdunit.skillList[i]);
			}
			if(rdunit.leaderSkill != null) {
				tHaveList.Add(rdunit.leaderSkill);
			}
			for(int i = 0; i < bUnit.skillList.Count; i++)
			{
				tWholeList.Add(bUnit.skillList[i]);
			}
			if(bUnit.leaderSkill != null) {
				tWholeList.Add(bUnit.leaderSkill);
			}
	
			for(int i = 0; i < tWholeList.Count; i++)
			{
				RDSkill arrSkill = tWholeList[i];
				
				// Skill icons are 90 apart from x -140, so the fourth sits at 130.
				RgContainer arrSkillCont = UtilIcon.SkillCont(skillListMask, arrSkill, -140+i * 90, 15, 2, null, null, false, true);
				
				RgSprite bgb = RgCreator.CreateSprite(arrSkillCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 6, UIWidget.Pivot.Center);
				bgb.SetWH(100, 100);
				bgb.SetAlpha(0.01f);
				
				bool skillGet = false;
				for(int j=0; j<tHaveList.Count; j++)
				{
					// A skill counts as learned when the unit has the same id at level above 0,
					// and its level is printed on the icon; a leader skill of level 1 or more also
					// counts.
					if(arrSkill.id == tHaveList[j].id && tHaveList[j].lv > 0)
					{
						RgLabel skillNumLab = RgCreator.CreateText(arrSkillCont, "NGUI/Font/num", "" + tHaveList[j].lv,31,-27,3,20,UIWidget.Pivot.Right);
						skillNumLab.SetOutline(Color.black, 1, 1);
						skillGet = true;
						break;
					}
				}
				if(arrSkill.kind == RDSkill.Kind.Leader && arrSkill.lv >=1) {
					skillGet = true;
				}
				
				if(!skillGet)
				{
					RgLabel ll = RgCreator.CreateText(arrSkillCont, string.Empty, 31, -27,3,20,UIWidget.Pivot.Right);
					ll.SetOutline(Color.black, 1, 1);
					RgSprite graySp = RgCreator.CreateSprite(arrSkillCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 2, UIWidget.Pivot.Center);
					// Unlearned skills get a dark overlay: 0x000000FF - 159 is black with alpha
					// 96, plus a flag_118 marker.
					graySp.SetColor(0x000000FF - 159);
					RgSprite yy = RgCreator.CreateSprite(arrSkillCont, "externalNGUI/Atlas/Base/Base", "flag_118", 0, 0, 5, UIWidget.Pivot.Center);
					RgLabel tLabelUp = RgCreator.CreateText(arrSkillCont, string.Empty, 0, 0, 6, 20,UIWidget.Pivot.Center);
					tLabelUp.SetColor(Color.white);
				}
				
				// The first skill is selected and described as soon as the tab opens.
				if(i == 0) {
					mSelectSkillLight = UtilG.Destory(mSelectSkillLight);
					mSelectSkillLight = RgCreator.CreateSprite(arrSkillCont, "externalNGUI/Atlas/Base/Base", "effect_3", 0, 0, 5, UIWidget.Pivot.Center);
					SelectSkill(arrSkill, skillInfoMask, skillGet);
				}
				
				UIEventListener skillEvLis = bgb.GetEventLis(false, false);
				// arrSkill, arrSkillCont and skillGet are declared inside the loop, so each click
				// handler keeps the values of its own icon.
				skillEvLis.onClick += delegate(GameObject _obj) {
					mSelectSkillLight = UtilG.Destory(mSelectSkillLight);
					mSelectSkillLight = RgCreator.CreateSprite(arrSkillCont, "externalNGUI/Atlas/Base/Base", "effect_3", 0, 0, 5, UIWidget.Pivot.Center);
					SelectSkill(arrSkill, skillInfoMask, skillGet);
				};
			}
	
		}
	
		/// <summary>
		/// 选择技能
		/// </summary>
		/// <param name="_skill">_skill.</param>
		/// <param name="_parent">_parent.</param>
		/// <param name="_open">If set to <c>true</c> _open.</param>
		void SelectSkill(RDSkill _skill, RgContainer _parent, bool _open) {
			// The description area is rebuilt on each selection.
			mSkillInfo = UtilG.Destory(mSkillInfo);
			mSkillInfo = RgCreator.CreateContainer(_parent, "mSkillInfo", 0, 0, 0, 0f);
			
			float offsetY = 70;
			
			// An unlearned skill first gets an orange unlock line: one text for condition 99, a
			// number plus text for a positive condition, and no text for 0. The lines below then
			// start 20 lower.
			if(!_open) {
				RgLabel openLV = RgCreator.CreateText(mSkillInfo, string.Empty, -183, offsetY, 3, 22,UIWidget.Pivot.Left);
				openLV.SetColor(0xFFA400FF);
				if(_skill.openCondition == 99) {
					openLV.Text = Lang.inst().Get(2,349);
				}
				else if(_skill.openCondition > 0) {
					openLV.Text = _skill.openCondition + Lang.inst().Get(2,351);
				}
				offsetY -= 20;
			}
			
			RgLabel proptypeLab = RgCreator.CreateText(mSkillInfo, string.Empty, -183, offsetY, 1, 22, UIWidget.Pivot.TopLeft);
			proptypeLab.SpacingY = 5;
			proptypeLab.SetMaxWidth(366);
			proptypeLab.Text = _skill.desc;
			
			//魔灵技能效果
			RgLabel effectLab = RgCreator.CreateText(mSkillInfo, _skill.desc3, -183, offsetY - proptypeLab.Height - 5, 1, 22, UIWidget.Pivot.TopLeft);
			effectLab.SpacingY = 5;
			effectLab.SetMaxWidth(366);
			effectLab.SetColor(Color.white);
			
			//技能消耗背景
			RgSprite modelBg = RgCreator.CreateSprite(mSkillInfo, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 0, -113, 1, UIWidget.Pivot.Center);
			modelBg.SetStyle(UIBasicSprite.Type.Sliced);
			modelBg.SetWH(377, 28);
			
			//使用技能消耗或进度
			RgLabel skillDecLabel = RgCreator.CreateText(mSkillInfo, string.Empty, 0, -115, 2, 20, UIWidget.Pivot.Center);
			skillDecLabel.SpacingY = 5;
			skillDecLabel.SetMaxWidth(366);
			skillDecLabel.SetColor(Color.white);
	
			// Conditions 99 and 4 get a fixed text in the cost bar; any other skill shows a
			// right-aligned label and one gem icon per point of consumption, at x = 30 * i, so a
			// cost of 3 draws gems at 0, 30 and 60.
			if(_skill.openCondition == 99) {
				skillDecLabel.Text = Lang.inst().Get(2,352);
			}
			else if(_skill.openCondition == 4) {
				skillDecLabel.Text = Lang.inst().Get(2,353);
			}
			else {
				skillDecLabel = UtilG.Destory(skillDecLabel);
				string tStr2 = Lang.inst().Get(2,354);
				skillDecLabel = RgCreator.CreateText(mSkillInfo, tStr2, -17, -115, 2, 20, UIWidget.Pivot.Right);
				skillDecLabel.SpacingY = 5;
				skillDecLabel.SetColor(Color.white);
	
				for (int i = 0; i < _skill.consumption; i++)
				{
					RgSprite skillConsume = RgCreator.CreateSprite(mSkillInfo, "externalNGUI/Atlas/Base/Base", "gem_blue_icon", i * 30, -113, 2, UIWidget.Pivot.Center);
					skillConsume.SetWHScale(0.9f);
				}
				RgContainer tTipCont = null;
				UIEventListener evLis = modelBg.GetEventLis(false, true);
				// Holding the cost bar shows a tip built from the consumption value; releasing it
				// destroys the tip.
				evLis.onPress += delegate(GameObject _go, bool _pressed) {
					if(_pressed) {
						tTipCont = UtilG.Destory(tTipCont);
						
						object[] objArr = new object[]
						{ _skill.consumption};
						tTipCont = UWinTool.ShowTextInfo(Lang.inst().Get(2,371,objArr), mSkillInfo, 0, -18, 10, Lang.inst().Get(2,370));
					}
					else {
						tTipCont = UtilG.Destory(tTipCont);
					}
				};
			}
			
			//技能Tag
			RgLabel SkillTag = RgCreator.CreateText(mSkillInfo, _skill.name, 0, 108, 5,22,UIWidget.Pivot.Center);
			
			// Name bar behind the skill name at the top of the area.
			RgSprite skillNameTag = RgCreator.CreateSprite(mSkillInfo, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 0, 108,2, UIWidget.Pivot.Center);
			skillNameTag.SetStyle(UIBasicSprite.Type.Sliced);
			skillNameTag.SetWH(377, 38);
		}
		
		/// <summary>
		/// 显示精华信息
		/// </summary>
		/// <param name="_go">_go.</param>
		/// <param name="_isPress">If set to <c>true</c> _is press.</param>
		void ShowEssInfo(GameObject _go, bool _isPress) {
			
			// Pressing an essence icon shows details for the essence whose id is the listener
			// parameter; releasing removes them.
			if(_isPress) {
				string alertType = (string)(RgView.GetListener(_go).parameter);
				RDEssence tRD = RDEssence.GetById(int.Parse(alertType));
				if(essContainer != null) {
					UtilG.Destory(essContainer);
				}
				essContainer = RgCreator.CreateContainer(mWinPet, "essContainer", 0, 0, 20, 0f);
				UWinTool.ShowEssInfo(tRD, essContainer, 215, -14, 30);
			} else {
				if(essContainer != null) {
					UtilG.Destory(essContainer);
				}
			}
		}
		
		/// <summary>
		/// 显示精华
		/// </summary>
		/// <param name="ele">Ele.</param>
		/// <param name="parent">Parent.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">Y.</param>
		/// <param name="depth">Depth.</param>
		bool GetBTSkillItem(KeyValuePair<int,int> ele, RgContainer parent, float x, float y, int depth) {
			// Draws one awakening material with "owned/needed" under it and returns whether enough
			// is owned; owning 3 of 5 shows "3/5" in orange and returns false.
			RgContainer itemCont = RgCreator.CreateContainer(parent, "mSkillItem", x, y, depth, 0f);
			RDEssence tEss = RDEssence.GetById(ele.Key);
			KeyValuePair<string, string> kvp = UWinTool.EssIcon(tEss);
			RgSprite iconBg = RgCreator.CreateSprite(itemCont, kvp.Value, kvp.Key, 0, 0, 2, UIWidget.Pivot.Center);
			iconBg.SetWH (50, 50);
			// Icons scroll horizontally inside the cost mask.
			iconBg.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring);
	
			UIEventListener evLis = iconBg.GetEventLis(false, true);
			evLis.parameter = ele.Key + "";
			evLis.onPress += ShowEssInfo;
			
			RgSprite iconMask = RgCreator.CreateSprite(itemCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0, 3, UIWidget.Pivot.Center);
			iconMask.SetWH (60, 60);
			
			RgLabel iconCount = RgCreator.CreateText(itemCont, "NGUI/Font/num", string.Empty, 0, -42.8f, 24, 16, UIWidget.Pivot.Center);
			iconCount.Overflow = UILabel.Overflow.ResizeFreely;
			int tCount = CountList(essList);
			int ownNum = 0;
			if(tCount > 0) {
				for(int i = 0; i < tCount; i++) {
					// The owned count is taken from the first essence in essList with a matching
					// id; a missing id counts as 0.
					if(ele.Key == essList[i].id) {
						ownNum = essList[i].num;
						break;
					}
				}
			}
			
			iconCount.Text = ownNum + "/" + ele.Value;
			if(ownNum >= ele.Value) {
				iconCount.SetColor(0x00FFFFFF);
			}
			else {
				iconCount.SetColor(0xF39800FF);
			}
			return ownNum >= ele.Value;
		}
	
		/// <summary>
		/// 魔灵觉醒按钮点击
		/// </summary>
		/// <param name="_go">_go.</param>
		private void ShowSuperSkill(GameObject _go)
		{
			// Sends the d3 awakening request for the current unit when the last LoadTabBT found
			// enough materials; otherwise shows a shortage message.
			RDUnit unitj = petList[cardIndex];
			if(haveEss == true) {
				RgNetwork.SendHttp(mRt, "action", "&key=d3" + "&a=" + unitj.id);
			}
			else {
				UWinTool.ShowSubmitAlert(mWinPet, Lang.inst().Get(2,355));
			}
		}
	
		public void DataFinish(string rs)
		{
			UtilG.Log("rs:" + rs);
			// On success the awakening cost is subtracted locally from Dt.inst.dEssenceTest,
			// clamped at zero: owning 2 of a needed 5 leaves 0.
			if("1".Equals(rs)) {
				RDUnit unitu = null;
				if(CountList(petList) > cardIndex) {
					unitu = petList[cardIndex];
				}
				
				if(unitu.wakeNeed != null) {
					UtilG.Log("rdunit.wakeNeed.Count:" + unitu.wakeNeed.Count);
					foreach(KeyValuePair<int,int> ele in unitu.wakeNeed) 
					{
						if(Dt.inst.dEssenceTest != null && Dt.inst.dEssenceTest.essenceList != null) {
							List<RDEssence> rsList = Dt.inst.dEssenceTest.essenceList;
							for(int i = 0; i < rsList.Count; i++) {
								RDEssence rsess = rsList[i];
								if(rsess.id == ele.Key) {
									UtilG.Log("rsess.id:" + rsess.id);
									UtilG.Log("rsess.num:" + rsess.num);
									UtilG.Log("ele.Value:" + ele.Value);
									int tNum = rsess.num - ele.Value;
									if(tNum >= 0) {
										rsess.num = tNum;
									}
									else {
										rsess.num = 0;
									}
									UtilG.Log("rsess:" + rsess.num);
								}
							}
						}
					}
				}
	
	
				// This window is removed before the result window opens; the local unitu reference
				// is still used below.
				mRt.RemoveWinPet();
				mRt.UpdateWinWakeResult();
				
				RDUnit resultunit = null;
				// The result shown is a unit of the result kind already in petList when one is
				// found; otherwise the wakeResultData object itself.
				for (int i = 0; i < petList.Count; i++) {
					if(unitu.wakeResultData.kindId == petList[i].kindId) {
						resultunit = petList[i];
						break;
					}
				}
				if(resultunit == null) {
					resultunit = unitu.wakeResultData;
					UtilG.Log("1resultunit:" + resultunit.kindId);
				}
				else {
					UtilG.Log("2resultunit:" + resultunit.kindId);
				}
				mRt.uWinWakeResult.UpdateCont(unitu, resultunit);
			}
			else {
				UWinTool.ShowSubmitAlert(mWinPet,Lang.inst().Get(2,356));
			}
		}
		
		/// <summary>
		/// 显示技能信息
		/// </summary>
		/// <param name="_go">_go.</param>
		/// <param name="_isPress">If set to <c>true</c> _is press.</param>
		void ShowSkillInfo(GameObject _go, bool _isPress) {
			// The parameter is a slash-separated string; only one that splits into exactly five
			// parts opens the tip, which ShowSkillDesc receives whole.
			string skillInfo = (string)RgView.GetListener(_go).parameter;
			string[] skillInfoList = skillInfo.Split(new char[]{'/'});
			
			if(_isPress) {
				if(skillInfoList.Length == 5) {
					if(skillInfoContainer != null) {
						// Any previous tip is destroyed first, so one press shows one tip.
						skillInfoContainer = UtilG.Destory(skillInfoContainer);
					}
					skillInfoContainer = RgCreator.CreateContainer(mWinPet, "skillInfoContainer", -60, 0, 1, -1000f);
					UWinTool.ShowSkillDesc(skillInfo, skillInfoContainer);
				}
			} else {
				if(skillInfoContainer != null) {
					skillInfoContainer = UtilG.Destory(skillInfoContainer);
				}
			}
		}
	
		private void CreateUnitItem(RDUnit unit, RDUnit resultUnit, bool _isWake)
		{
			// disUnit picks whose stars are drawn on both icons: the result unit when showing a
			// completed awakening, the current unit otherwise.
			RDUnit disUnit = null;
			if(_isWake)	{
				disUnit = resultUnit;
			}
			else {
				disUnit = unit;
			}
			
			// Left icon is unit and right icon is resultUnit, with an arrow sprite between them at
			// x 169.
			RgContainer itemContainer = RgCreator.CreateContainer(btContainer, "mItem", 90, 167, 2, 0f);
			RgSprite qizi = RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0, 0, UIWidget.Pivot.Center);
			qizi.SetWH (93, 93);
			KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(unit);
			RgSprite headSp = RgCreator.CreateSprite(itemContainer, kvp.Value, kvp.Key, 0, 0, 1, UIWidget.Pivot.Center);
			headSp.SetWH (79, 79);
			string imgStr = "head_frame";
			if(unit.kindFunc == Cf.AtkOrDef.Material)
			{
				imgStr = "frame_white";
			}
			RgSprite frameSp = RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Base/Base", imgStr, 0, 0, 2, UIWidget.Pivot.Center);
			if(unit.kindFunc == Cf.AtkOrDef.Material)
			{
				frameSp.SetColor(0x7DD632FF);
			}
			//星级
			UWinTool.GetUnitStar(disUnit, itemContainer, -27, 29, 4, 1);
			
			RgLabel levelLabel = RgCreator.CreateText(itemContainer, string.Empty, 32, -22, 24, 25, UIWidget.Pivot.Right);
			levelLabel.Overflow = UILabel.Overflow.ResizeFreely;
			levelLabel.SetOutline(255, 1, 1);
			
			RgSprite halfSp = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "flag_22", 169, 167, 2, UIWidget.Pivot.Center);
	
			RgContainer itemContainer1 = RgCreator.CreateContainer(btContainer, "mItem1", 248, 167, 2, 0f);
			RgSprite qizi1 = RgCreator.CreateSprite(itemContainer1, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0, 0, UIWidget.Pivot.Center);
			qizi1.SetWH (93, 93);
			KeyValuePair<string, string> kvp1 = UtilItem.GetUnitIconInfo(resultUnit);
			RgSprite headSp1 = RgCreator.CreateSprite(itemContainer1, kvp1.Value, kvp1.Key, 0, 0, 1, UIWidget.Pivot.Center);
			headSp1.SetWH (79, 79);
			string imgStr1 = "head_frame";
			if(unit.kindFunc == Cf.AtkOrDef.Material)
			{
				imgStr1 = "frame_white";
			}
			RgSprite frameSp1 = RgCreator.CreateSprite(itemContainer1, "externalNGUI/Atlas/Base/Base", imgStr1, 0, 0, 2, UIWidget.Pivot.Center);
			if(unit.kindFunc == Cf.AtkOrDef.Material)
			{
				frameSp1.SetColor(0x7DD632FF);
			}
			//星级
			UWinTool.GetUnitStar(disUnit, itemContainer1, -27, 29, 4, 2);
			
			RgLabel levelLabel1 = RgCreator.CreateText(itemContainer1, string.Empty, 32, -22, 24, 25, UIWidget.Pivot.Right);
			levelLabel1.Overflow = UILabel.Overflow.ResizeFreely;
			levelLabel1.SetOutline(255, 1, 1);
			//两个魔灵区分了
			RgSprite upman = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "flag_30", 56, -20, 3, UIWidget.Pivot.Center);
			RgSprite downman = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "flag_30", 56, -63, 3, UIWidget.Pivot.Center);
			
			RgLabel hp1 = RgCreator.CreateText(btContainer, string.Empty, 74, -20, 24, 21, UIWidget.Pivot.Left);
			hp1.SetMaxWidth(320);
			hp1.Text = Lang.inst().Get(2,357);
			RgLabel hp2 = RgCreator.CreateText(btContainer, string.Empty, 74, -63, 24, 21, UIWidget.Pivot.Left);
			hp2.SetMaxWidth(320);
			hp2.Text = Lang.inst().Get(2,358);
		}
	
		/// <summary>
		/// 魔灵突破标签页
		/// </summary>
		void LoadTabBT() {
			// LoadTabBT has three layouts: a unit that can be awakened gets the before/after pair,
			// the new skill, its material cost and the button; a unit that came from an awakening
			// gets the reversed pair and a message; any other unit gets a single icon and a
			// message.
			if(btContainer != null) {
				UtilG.Destory(btContainer);
			}
			btContainer = RgCreator.CreateContainer(mWinPet, "btContainer", 0, 0, 23, 0f);
	
			// Entering the tab switches the guide to Step_Pet_three at index 1 when that step is
			// pending and not already current.
			if(Cf.IS_GUIDE) {
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_Pet_three) && Cf.GUIDE_STEP != Cf.GuideStep.Step_Pet_three) {
					Cf.GUIDE_STEP = Cf.GuideStep.Step_Pet_three;
					Cf.GUIDE_STEP_IDX = 1;
					UI.instance.uMain.UpdateGuide ();
				}
			}
			RDUnit unit = null;
			if(CountList(petList) > cardIndex) {
				unit = petList[cardIndex];
			}
			if(unit == null) {
				return;
			}
			
			if(unit.wakeable && unit.wakeResultData != null) {
				CreateUnitItem(unit, unit.wakeResultData, false);
				// The new skill is the first one in the result's list whose id is not in the
				// current list; it is searched for only when the result has more skills.
				if(unit.wakeResultData.skillList.Count > unit.skillList.Count){
					RDSkill tempRdSkill = null;
					for(int i = 0; i < unit.wakeResultData.skillList.Count; i++){
						int tempID = unit.wakeResultData.skillList[i].id;
						for(int j = 0; j < unit.skillList.Count; j++) {
							if(tempID == unit.skillList[j].id){
								tempID = 0;
								break;
							}
						}
						if(tempID > 0){
							tempRdSkill = unit.wakeResultData.skillList[i];
							break;
						}
					}
					if(tempRdSkill!=null)
					{
						RgSprite smSp = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "flag_30", 56, 43, 3, UIWidget.Pivot.Center);
						
						RgLabel hpmS = RgCreator.CreateText(btContainer, string.Empty, 136, 43, 24, 21, UIWidget.Pivot.Left);
						hpmS.SetMaxWidth(258);
						hpmS.Text = Lang.inst().Get(2,359);
						
						RgContainer skillMask = RgCreator.CreateContainer(btContainer, "mSkillItem", 100, 43, 2, 0f);
						// The skill icon's tip parameter is "10/0/42/name/desc", which
						// ShowSkillInfo splits on '/'.
						RgContainer skillCont = UtilIcon.SkillFightCont2(
							tempRdSkill,
							skillMask,
							0, 
							0, 
							3, 
							ShowSkillInfo,10+"/"+0+"/"+42+"/"+tempRdSkill.name+"/"+tempRdSkill.desc,
							true,
							-54
						);
						skillCont.SetScale(0.8f);
					}
				}
				else
				{
					RgSprite skillSp = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "flag_30", 56, 43, 3, UIWidget.Pivot.Center);
					
					RgLabel noupskill = RgCreator.CreateText(btContainer, string.Empty, 74, 43, 24, 21, UIWidget.Pivot.Left);
					noupskill.SetMaxWidth(258);
					noupskill.Text = Lang.inst().Get(2,361);
				}
				
				//觉醒
				if(!EHomeScene.friendHome) {
					RgSprite wakenBg13 = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 185, -135, 2, UIWidget.Pivot.Center);
					wakenBg13.SetStyle(UIBasicSprite.Type.Sliced);
					wakenBg13.SetWH(294, 90);
	
					RgSprite wakenBg0 = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "bg_74", 385, -135, 2, UIWidget.Pivot.Center);
					wakenBg0.SetWH(85, 85);
					
					RgSprite wakenBtn = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "btn_12", 385, -135, 3, UIWidget.Pivot.Center);
					wakenBtn.SetWH(85, 85);
					wakenBtn.active = false;
	
					UIEventListener evLis = wakenBg0.GetEventLis(false, true);
					evLis.onClick += ShowSuperSkill;
					evLis.onPress += delegate(GameObject _obj, bool _press) {
						if(_press) {
							wakenBtn.active = true;
						}
						else {
							wakenBtn.active = false;
						}
					};
	
					RgSprite juexing = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Text/Text", "juexing", 385, -135, 4, UIWidget.Pivot.Center);
					
					RgContainer skillListCont = RgCreator.CreateContainer(btContainer, "skillListContainer", 0, 0, 3, 0f);
					
					RgContainer skillListMask = UtilUI.CreateMask(skillListCont, new Vector3(185, -135, 0), new Vector4(0, 0, 294, 85),2,0);
					
					// Material icons are 70 apart starting at x -108, so the third sits at 32; y10
					// holds that spacing.
					float x10 = -108;
					float y10 = 70;
	
					// haveEss is reset before the cost items are checked and becomes false as soon
					// as one item is short.
					haveEss = true;
					if(unit.wakeNeed != null) {
						UtilG.Log("rdunit.wakeNeed.Count:" + unit.wakeNeed.Count);
						int index = 0;
						foreach(KeyValuePair<int,int> ele in unit.wakeNeed) 
						{
							bool isOK = GetBTSkillItem(ele, skillListMask, x10 + y10 * index, 10, 1);
							if(!isOK) {
								haveEss = false;
							}
							index ++;
						}
					}
				}
			}else if(unit.wakeFromData != null ) {
				CreateUnitItem(unit.wakeFromData, unit, true);
				// For an awakened unit, the skill it gained is found the same way, comparing its
				// list against its pre-awakening form.
				if(unit.skillList.Count > unit.wakeFromData.skillList.Count){
					RDSkill oldSkillList = null;
					for(int i = 0; i < unit.skillList.Count; i++){
						int tempID = unit.skillList[i].id;
						for(int j = 0; j < unit.wakeFromData.skillList.Count; j++) {
							if(tempID == unit.wakeFromData.skillList[j].id){
								tempID = 0;
								break;
							}
						}
						if(tempID > 0){
							oldSkillList = unit.skillList[i];
							break;
						}
					}
					if(oldSkillList!=null)
					{
						RgSprite smSp = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "flag_30", 56, 43, 3, UIWidget.Pivot.Center);
						
						RgLabel hpmS = RgCreator.CreateText(btContainer, string.Empty, 136, 43, 24, 21, UIWidget.Pivot.Left);
						hpmS.SetMaxWidth(258);
						hpmS.Text = Lang.inst().Get(2,359);
						
						RgContainer skillMask = RgCreator.CreateContainer(btContainer, "mSkillItem", 100, 43, 2, 0f);
						RgContainer skillCont = UtilIcon.SkillFightCont2(
							oldSkillList,
							skillMask,
							0, 
							0, 
							3, 
							ShowSkillInfo,10+"/"+0+"/"+42+"/"+oldSkillList.name+"/"+oldSkillList.desc,
							true,
							-62
						);
						skillCont.SetScale(0.8f);
					}
				}
				else
				{
					RgSprite skillSp = RgCreator.CreateSprite(btContainer, "externalNGUI/Atlas/Base/Base", "flag_30", 56, 43, 3, UIWidget.Pivot.Center);
					
					RgLabel noupskill = RgCreator.CreateText(btContainer, string.Empty, 74, 43, 24, 21, UIWidget.Pivot.Left);
					noupskill.SetMaxWidth(258);
					noupskill.Text = Lang.inst().Get(2,361);
				}
				RgLabel yujueming = RgCreator.CreateText(btContainer, string.Empty, 220, -132, 24, 30, UIWidget.Pivot.Center);
				yujueming.SetMaxWidth(258);
				yujueming.SetColor (0xFFE300FF);
				yujueming.SetShadow (Color.black, 1, 1);
				yujueming.Text = Lang.inst().Get(2,362);
				
			}else {
				RgContainer itemContainer = RgCreator.CreateContainer(btContainer, "mItem", 220, 150, 2, 0f);
				RgSprite qizi = RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0, 0, UIWidget.Pivot.Center);
				qizi.SetWH (93, 93);
				KeyValuePair<string, string> kvp = UtilItem.GetUnitIconInfo(unit);
				RgSprite headSp = RgCreator.CreateSprite(itemContainer, kvp.Value, kvp.Key, 0, 0, 1, UIWidget.Pivot.Center);
				headSp.SetWH (79, 79);
				string imgStr = "head_frame";
				if(unit.kindFunc == Cf.AtkOrDef.Material)
				{
					imgStr = "frame_white";
				}
				RgSprite frameSp = RgCreator.CreateSprite(itemContainer, "externalNGUI/Atlas/Base/Base", imgStr, 0, 0, 2, UIWidget.Pivot.Center);
				if(unit.kindFunc == Cf.AtkOrDef.Material)
				{
					frameSp.SetColor(0x7DD632FF);
				}
				//星级
				UWinTool.GetUnitStar(unit, itemContainer, -27, 29, 4);
				
				RgLabel levelLabel = RgCreator.CreateText(itemContainer, string.Empty, 32, -22, 24, 25, UIWidget.Pivot.Right);
				levelLabel.Overflow = UILabel.Overflow.ResizeFreely;
				levelLabel.SetOutline(255, 1, 1);
				RgLabel canBreLabel = RgCreator.CreateText(btContainer, string.Empty, 220, 20, 24, 30, UIWidget.Pivot.Center);
				canBreLabel.SetMaxWidth(258);
				canBreLabel.Text = Lang.inst().Get(2,363);
			}
		}
	
		void LoadTabXQ() {
		}
	
		/// <summary>
		/// 加载魔灵展示切换 ShowPet
		/// </summary>
		private void LoadShowPetBtn()
		{
			if(mShowPetBtn != null) {
				mShowPetBtn = UtilG.Destory(mShowPetBtn);
			}
			// Style toggle at the top left: the one-row and grid buttons each have a highlight
			// sprite, and the highlight matching PetShowStyle is shown.
			mShowPetBtn = RgCreator.CreateContainer(mWinPet, "mShowPetBtn", -424, 286.5f, 0, 0f);
			isPlayWin = true;
			
			RgSprite oneLineBtn = RgCreator.CreateSprite(mShowPetBtn, "externalNGUI/Atlas/Base/Base", "panel_btn_3", 0, 0, 2, UIWidget.Pivot.Center);
			RgSprite tOneLineBtnLight = RgCreator.CreateSprite(mShowPetBtn, "externalNGUI/Atlas/Base/Base", "panel_btn_4", 1, 0, 3, UIWidget.Pivot.Center);
			RgSprite moreLineBtn = RgCreator.CreateSprite(mShowPetBtn, "externalNGUI/Atlas/Base/Base", "panel_btn_5", 58, 0, 2, UIWidget.Pivot.Center);
			RgSprite tMoreLineBtnLight = RgCreator.CreateSprite(mShowPetBtn, "externalNGUI/Atlas/Base/Base", "panel_btn_2", 58, 0, 3, UIWidget.Pivot.Center);
			if(PetShowStyle == 0) {
				tOneLineBtnLight.active = true;
				tMoreLineBtnLight.active = false;
				OneOrMoreLineShow(true);
			}
			else {
				tOneLineBtnLight.active = false;
				tMoreLineBtnLight.active = true;
				OneOrMoreLineShow(false);
			}
			UIEventListener btn1 = oneLineBtn.GetEventLis(false, false);
			btn1.onClick += delegate(GameObject _obj) {
				// A click acts only when it changes the style; rememberPos is cleared so the
				// rebuilt list starts unscrolled.
				if(PetShowStyle == 1) {
					rememberPos = false;
					PetShowStyle = 0;
					tOneLineBtnLight.active = true;
					tMoreLineBtnLight.active = false;
					// The list is rebuilt before the sort panel is removed and the model card
					// redrawn, because grid style destroyed cardContainer.
					LoadCardList();
					OneOrMoreLineShow(true);
					LoadCard();
				}
			};
			UIEventListener btn2 = moreLineBtn.GetEventLis(false, false);
			btn2.onClick += delegate(GameObject _obj) {
				if(PetShowStyle == 0) {
					rememberPos = false;
					PetShowStyle = 1;
					tOneLineBtnLight.active = false;
					tMoreLineBtnLight.active = true;
					
					// The sort panel must be built before CurPetSort, since CurPetSort looks the
					// checkbox up in sortContDic.
					OneOrMoreLineShow(false);
					CurPetSort(UWinTool.sortStyle);
					if (Cf.IsHaveGuide(Cf.GuideStep.Step_Pet_six) && Cf.GUIDE_STEP == Cf.GuideStep.Step_Pet_six && Cf.GUIDE_STEP_IDX == 1) {
						GuideManager.RemoveGuideCont();
						Cf.GUIDE_STEP_IDX = 2;
						UI.instance.uMain.UpdateGuide();
					}
				}
			};
		}
		
		/// <summary>
		/// 加载多行人物排序
		/// </summary>
		/// <param name="one">If set to <c>true</c> one.</param>
		void OneOrMoreLineShow(bool one = true) {
			// true removes the sort panel; false clears sortContDic, destroys the model card and
			// builds the panel in its place.
			if(one) {
				mMoreLineCont = UtilG.Destory(mMoreLineCont);
			}
			else {
				sortContDic.Clear();
				
				cardContainer = UtilG.Destory(cardContainer);
				mMoreLineCont = UtilG.Destory(mMoreLineCont);
				mMoreLineCont = RgCreator.CreateContainer(mWinPet, "mMoreLineCont", 0, 0, 0, 0f);
				
				
				RgTexture tBgTexture = RgCreator.CreateTexture(mMoreLineCont, "externalNGUI/Textures/tree_bg_1", "tree_bg_1", -212, 25, 6, UIWidget.Pivot.Center);
				tBgTexture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
				tBgTexture.SetWH(457, 441);
				
				// Four checkboxes 190 apart from x -408; index 0 to 3 map to StrengthSort,
				// EvolveSort, ElementSort and RecentUseSort.
				for(int i = 0; i < 4; i++) {
					RgContainer tSelectSortCont = RgCreator.CreateContainer(mMoreLineCont, "tSelectSortCont", -408 + i * 190, -257.3f, 0, 0f);
					
					RgSprite tSortSelectHookBg = RgCreator.CreateSprite(tSelectSortCont, "externalNGUI/Atlas/Base/Base", "flag_53", 0, 0, 3, UIWidget.Pivot.Center);
					
					RgLabel tSelectSortLabel = RgCreator.CreateText(tSelectSortCont, string.Empty, 0 + 25, 0, 4,25, UIWidget.Pivot.Left);
					Cf.UnitSort tSortStyle = Cf.UnitSort.ElementSort;
					switch(i) {
						case 0:
							tSelectSortLabel.Text = Lang.inst().Get(2,364);
							tSortStyle = Cf.UnitSort.StrengthSort;
							break;
						case 1:
							tSelectSortLabel.Text = Lang.inst().Get(2,365);
							tSortStyle = Cf.UnitSort.EvolveSort;
							break;
						case 2:
							tSelectSortLabel.Text = Lang.inst().Get(2,366);
							tSortStyle = Cf.UnitSort.ElementSort;
							break;
						case 3:
							tSelectSortLabel.Text = Lang.inst().Get(2,367);
							tSortStyle = Cf.UnitSort.RecentUseSort;
							break;
					}
					if(!sortContDic.ContainsKey(tSortStyle)) {
						sortContDic.Add(tSortStyle, tSelectSortCont);
					}
					
					UIEventListener tBtnLis = tSortSelectHookBg.GetEventLis(false, false);
					// The sort style is the parameter; ChangeSort casts it back to Cf.UnitSort.
					tBtnLis.parameter = tSortStyle;
					tBtnLis.onClick += ChangeSort;
				}
			}
		}
	
		/// <summary>
		/// 切换排序
		/// </summary>
		/// <param name="_obj">_obj.</param>
		void ChangeSort(GameObject _obj) {
			// Reads the sort style from the clicked checkbox and applies it.
			Cf.UnitSort tChangeSortStyle = (Cf.UnitSort)(int)(RgView.GetListener(_obj).parameter);
			CurPetSort(tChangeSortStyle);
		}
	
		/// <summary>
		/// 变更当前宠物排序
		/// </summary>
		/// <param name="_sort">_sort.</param>
		void CurPetSort(Cf.UnitSort _sort) {
			// sortContDic[_sort] throws KeyNotFoundException when the panel has not been built, so
			// this needs OneOrMoreLineShow(false) first.
			mHook = UtilG.Destory(mHook);
			mHook = RgCreator.CreateSprite(sortContDic[_sort], "externalNGUI/Atlas/Base/Base", "hook_1", 3.5f, 10f, 5, UIWidget.Pivot.Center);
	
			// The style is stored on UWinTool, where it outlives this window; the data is then
			// reloaded and the list rebuilt.
			UWinTool.sortStyle = _sort;
			
			LoadData();
			LoadCardList();
		}
	
	
		/// <summary>
		/// 加载数据
		/// </summary>
		public void LoadData() {
			// petList comes from the friend's units at a friend's home and from the player's own
			// units otherwise, passed through UWinTool.SortUnit; a missing source leaves the
			// previous list.
			if(Dt.inst != null) {
				if(EHomeScene.friendHome) {
					if(Dt.inst.dFriendHome != null) {
						petList = UWinTool.SortUnit(Dt.inst.dFriendHome.ts);
					}
				}
				else {
					if(Dt.inst.dPetTest != null) {
						petList = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
					}
				}
				
				if(Dt.inst.dEssenceTest != null) {
					essList = Dt.inst.dEssenceTest.essenceList;
				}
			}
			
			// cardIndex is kept when it is 0 or still inside the list; otherwise it resets to 0,
			// so with 10 units an index of 12 becomes 0.
			if(cardIndex == 0 || (cardIndex != 0 && CountList(petList) > cardIndex)) {}
			else {
				cardIndex = 0;
			}
	
			// Same guide reordering as in LoadCardList, applied when loading data.
			if (Cf.IsHaveGuide(Cf.GuideStep.Step_five)) {
				int t_list = petList.Count;
				RDUnit suShun = new RDUnit();
				for(int i = 0; i < t_list; i++) {
					if(petList[i].kindId == 500049) {
						suShun = petList[i];
						petList[i] = petList[0];
						petList[0] = suShun;
					}
				}
			}
			// Until the list has been built once, the selection follows cardIndex.
			if (!rememberPos && CountList(petList) > 0) {
				selectUnitID = petList [cardIndex].id;
			}
		}
		
		/// <summary>
		/// Build order: guide check, data, background, then the style toggle for own units or the
		/// model card at a friend's home, then title, footer and list. Last, the middle region is
		/// shown if the selected unit is still in the list.
		/// </summary>
		private void ReloadData() {InitGuide();
			LoadData();//准备数据
	
			LoadBG();	//加载背景	ok
			if (!EHomeScene.friendHome) {
				LoadShowPetBtn();
				if(PetShowStyle == 0) {
					
				}
				else {
					// In grid style CurPetSort loads the data and builds the list as well, and
					// LoadCardList below rebuilds the list again.
					CurPetSort(UWinTool.sortStyle);
				}
			}
			else {
				LoadCard();	//加载操作人物	ok
			}
			LoadTitle();	//加载标题	ok
			LoadFoot();		//加载底部 ok
			LoadCardList();
			
			// If the selected id is no longer present, no middle region is drawn.
			for(int i = 0; i < petList.Count; i++) {
				if(petList[i].id == selectUnitID) {
					UtilG.Log("selectUnitID=" + selectUnitID + ",index=" + i);
					ShowMiddleRegion(i + "");
					break;
				}
			}
		}
		private void InitGuide() {
			if (Cf.IS_GUIDE) {
				// taskguide holds two comma-separated numbers; fuMa is true when the first is
				// above 1, or when it is 1 and the second is at least 2, so "1,3" gives true and
				// "1,1" false.
				string[] tStrings = Dt.inst.dCub.taskguide.Split(new char[]{','});
				int g_a = UtilG.Int(tStrings[0]);
				int g_b = UtilG.Int(tStrings[1]);
				bool fuMa = false;
				if(g_a > 1) {
					fuMa = true;
				}else if(g_a == 1 && g_b >= 2) {
					fuMa = true;
				}
				
				// isPanelScene is false while Step_sixteen or Step_eight_two is current, which
				// blocks the last two branches below.
				bool isPanelScene = true;//是否进入了指定场景
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_sixteen) && Cf.GUIDE_STEP == Cf.GuideStep.Step_sixteen) {
					isPanelScene = false;
				}
				if(Cf.IsHaveGuide(Cf.GuideStep.Step_eight_two) && Cf.GUIDE_STEP == Cf.GuideStep.Step_eight_two) {
					isPanelScene = false;
				}
				// The chain starts the first guide whose step and index match; Step_twelve_one is
				// set to index 2 and shown after 1.8 s, and Step_fourteen requires dCub.l of at
				// least 3.
				if (Cf.IsHaveGuide(Cf.GuideStep.Step_five_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_five_one) {
					if (Cf.GUIDE_STEP_IDX == 2) {
						GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
					}
				}
				else if (Cf.IsHaveGuide(Cf.GuideStep.Step_six_one) && Cf.GUIDE_STEP == Cf.GuideStep.Step_six_one && Cf.GUIDE_STEP_IDX == 1) {
					GuideManager.DoCompulsionGuide(UI.instance.uMain.uWinPet, UI.instance.uMain);
				}
				else if (Cf.IsHaveGuide(Cf.GuideStep.Step_five) && Cf.GUIDE_STEP == Cf.GuideStep.Step_five && Cf.GUIDE_STEP_IDX == 1) {
					GuideManager.DoCompulsionGuide(UI.instance.uMain.uWinPet, UI.instance.uMain);
				}
				else if (Cf.IsHaveGuide(Cf.GuideStep.Step_nine) && Cf.GUIDE_STEP == Cf.GuideStep.Step_nine && Cf.GUIDE_STEP_IDX == 1) {
					GuideManager.DoCompulsionGuide(UI.instance.uMain.uWinPet, UI.instance.uMain);
				}
				else if(Cf.IsHaveGuide(Cf.GuideStep.Step_twelve_one) && fuMa && isPanelScene) {
					Cf.GUIDE_STEP = Cf.GuideStep.Step_twelve_one;
					Cf.GUIDE_STEP_IDX = 2;
					RegisterDelay(delegate() {
						UI.instance.uMain.UpdateGuide();
					}, 1.8f);
				}
				else if (Cf.IsHaveGuide(Cf.GuideStep.Step_fourteen) && Dt.inst.dCub.l >= 3 && isPanelScene) {
					Cf.GUIDE_STEP = Cf.GuideStep.Step_fourteen;
					Cf.GUIDE_STEP_IDX = 1;
					GuideManager.DoCompulsionGuide(UI.instance.uMain.uWinPet, UI.instance.uMain);
				}
			}
		}
	
		/// <summary>
		/// 界面元素台词
		/// </summary>
		public void RuneInfo(MDele.MCallback _delegate = null) {
			// A modal dialog on its own panel at depth and sortingOrder 9, above the window; the
			// close button runs the optional callback and then destroys the dialog.
			mRuneInfo = UtilG.Destory(mRuneInfo);
			mRuneInfo = RgCreator.CreateContainer(mWinPet, "mRuneInfo", 0, 0, 1, -1000f);
			
			UtilUI.CreateCoverLayer(mRuneInfo, 0x00000001);
			
			mRuneInfo.SetPanel(false).depth = 9;
			mRuneInfo.SetPanel(false).sortingOrder = 9;
			
			RgSprite bgRuneInfo = RgCreator.CreateSprite(mRuneInfo, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 0, UIWidget.Pivot.Center);
			bgRuneInfo.SetStyle(UIBasicSprite.Type.Sliced);
			bgRuneInfo.SetWH(550, 410);
			
			RgSprite line1 = RgCreator.CreateSprite(mRuneInfo, "externalNGUI/Atlas/Base/Base", "flag_2", 0, 130, 1, UIWidget.Pivot.Center);
			line1.SetStyle(UIBasicSprite.Type.Sliced);
			line1.SetWH(484, 6);
			
			RgLabel note = RgCreator.CreateText(mRuneInfo, Lang.inst().Get(2,368), -240, 152, 1, 22, UIWidget.Pivot.Left);
			
			RgSprite bgBlackButton = RgCreator.CreateSprite(mRuneInfo, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -155, 2, UIWidget.Pivot.Center);
			
			RgSprite tBtnPress = RgCreator.CreateSprite(mRuneInfo, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -155, 3, UIWidget.Pivot.Center);
			tBtnPress.active = false;
			
			RgSprite tBlackBtnText = RgCreator.CreateSprite(mRuneInfo, "externalNGUI/Atlas/Text/Text", "guanbi", 0, -155, 4, UIWidget.Pivot.Center);
			
			UIEventListener tBlackBtnLis = bgBlackButton.GetEventLis(false, false);
			tBlackBtnLis.onClick += delegate(GameObject _obj) {
				if(_delegate != null) {
					_delegate();
				}
				mRuneInfo = UtilG.Destory(mRuneInfo);
			};
			
			tBlackBtnLis.onPress += delegate(GameObject _obj, bool _press) {
				tBtnPress.active = _press;
			};
			
			RgTexture tCenterBgTex = RgCreator.CreateTexture(mRuneInfo, "externalNGUI/Textures/BaseBig/fuwen_bg", "fuwen_bg", 140, 0,1, UIWidget.Pivot.Center);
	
			List<RgLabel> tLabelList = new List<RgLabel>();
			string tSceneName = RDMap.GetBlockById(1).name;
			// Six lines, each built from the step number, the name of map block 1, the step number
			// again and a localised suffix.
			for(int i = 0; i < 6; i++) {
				RgLabel tLabel = RgCreator.CreateText(mRuneInfo, (i + 1) + "." + tSceneName + ">" +(i+1) + Lang.inst().Get(2,369), -240, 95 - 40 * i, 1, 22, UIWidget.Pivot.Left);
				tLabel.SetColor(Color.white);
				tLabelList.Add(tLabel);
			}
			
			// The three arrays are indexed together: icon position, light offset and light
			// rotation for each of six runes, with rotations 60 degrees apart.
			Vector2[] tRunePosArray = new Vector2[]
			{
				new Vector2(140, 70),
				new Vector2(205, 36),
				new Vector2(200, -34),
				new Vector2(144, -71),
				new Vector2(73, -41),
				new Vector2(72, 34)
			};
			
			Vector2[] tRuneLightPosArray = new Vector2[]
			{
				new Vector2(6, 0),
				new Vector2(0, -6),
				new Vector2(-6, -4),
				new Vector2(-10, 0),
				new Vector2(0, 10),
				new Vector2(8, 4)
			};
			
			float[] tRuneRotArray = new float[]
			{
				180f,
				120f,
				60f,
				0f,
				-60f,
				-120f
			};
			
			int index = 0;
			RgContainer tRuneItem = null;
			
			// Every second, the rune at index is rebuilt at 1.2 scale and shrinks to 1.0 over 0.1
			// s. A light then grows on it over 0.5 s, and when that finishes the light is
			// destroyed and index moves on, wrapping from 5 to 0.
			mRuneInfo.RegisterTimedUpdate(delegate() {
				RDRune rd = new RDRune();
				rd.runeIdx = (RDRune.RuneIdx)(index + 1);
				rd.runeSet = RDRune.RuneSet.YongSheng;
				rd.quality = RDRune.RuneQuality.Common;
				
				tRuneItem = UtilG.Destory(tRuneItem);
				tRuneItem = UtilIcon.GetRuneItem1(mRuneInfo, rd, tRunePosArray[index].x, tRunePosArray[index].y, 2);
				tRuneItem.SetScale(1.2f);
				
				TweenScale tTempScale = tRuneItem.SetTweenTowardScale(1.0f, 0.1f);
				RgView.SetTweenMethod(tTempScale, UITweener.Method.EaseIn);
				EventDelegate.Add(tTempScale.onFinished, delegate() {
					RgSprite tRuneLight = RgCreator.CreateSprite(tRuneItem, "externalNGUI/Atlas/IconRune/IconRune", "rune_light", 
					                                      tRuneLightPosArray[index].x, 
					                                      tRuneLightPosArray[index].y, 3, UIWidget.Pivot.Center);
					
					tRuneLight.tf.localEulerAngles = new Vector3(0, 0, tRuneRotArray[index]);
					
					TweenScale tTempScale2 = tRuneLight.SetTweenScale(1.1f, 0.5f, UITweener.Style.Once);
					RgView.SetTweenMethod(tTempScale2, UITweener.Method.EaseOut);
					
					EventDelegate.Add(tTempScale2.onFinished, delegate() {
						tRuneLight = UtilG.Destory(tRuneLight);
						index ++;
						if(index == 6) {
							index = 0;
						}
					});
				});
				
				if(index - 1 >= 0) {
					tLabelList[index - 1].SetColor(Color.white);
				}
				else if(index == 0) {
					tLabelList[5].SetColor(Color.white);
				}
				tLabelList[index].SetColor(Color.yellow);
			}, 1, false);
		}
		
		/// <summary>
		/// 添加列表
		/// </summary>
		private void AddStatic()
		{
			// A colour cover layer goes behind the window, then the root container is created
			// before ReloadData fills it.
			UtilUI.CreateColorCoverLayer(this, 1f);
			mWinPet = RgCreator.CreateContainer(this, "mWinPet", 0, 0, 1, 0f);

			ReloadData();
			
			// nUnitDict is seeded once per run of the program, when null and not at a friend's
			// home, with every current unit id. List icons are built on later frames, after this
			// seeding, so units present now get no "new" badge.
			if(!EHomeScene.friendHome && nUnitDict == null) {
				nUnitDict = new Dictionary<int, int>();
				if(Dt.inst.dPetTest.unitList != null) {
					for(int i = 0; i < Dt.inst.dPetTest.unitList.Count; i++) {
						RDUnit rd = Dt.inst.dPetTest.unitList[i];
						nUnitDict.Add(rd.id,rd.id);
					}
				}
			}
		}
		
		/// <summary>
		/// Static, so ids seen stay recorded after the window closes.
		/// </summary>
		private static Dictionary<int, int> nUnitDict = null;
	
		public void setUiForBuyPetBox() {
			// Rewrites the count label with the current slot value, rebuilds the list and shows
			// the particles again.
			numLabel.Text = "式神: " + CountList(petList) + "/" + Dt.inst.dPetTest.slot;
			
			LoadCardList();
			
			SetEffect (true);
		}
		
		
		/// <summary>
		/// 重写关闭窗口
		/// </summary>
		/// <param name="_go">_go.</param>
		public override void CloseWin(GameObject _go) {
			// After the base close, this window is removed and the friend visit screen or the
			// initial screen is opened, followed by the background and rune window.
			base.CloseWin(_go);
			
			if(EHomeScene.friendHome) {       //好友界面
				mRt.RemoveWinPet();
				mRt.UpdateFriendVisit();
				mRt.RemoveUBg ();
				mRt.RemoveWinRune();
			}
			else {
				mRt.RemoveWinPet();
				mRt.UpdateInitial(false);
				mRt.RemoveUBg ();
				mRt.RemoveWinRune();
			}
			// Restores the light rotation that LoadCard set to zero.
			World.mLight.transform.localEulerAngles = new Vector3 (0, 20, 0);
		}
		
		
	}
}
