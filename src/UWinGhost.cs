/*
 * Builds and refreshes a limited-time event window from the shared event data in Dt.inst.dGhost,
 * and turns player input into HTTP requests sent through mRt. Init lays down the fixed frame once.
 * UpdateUI rebuilds every data-driven part, so it must run after the event data is loaded: it
 * derives the event phase (mStateType) and the distinct creature list, which the exchange rows,
 * footer buttons and model loader all read. An exchange click stores the chosen row in mTempIdx,
 * and UpdateRemainPT later uses it to show either a reward popup or the mystery-chest animation.
 * The chest opening and OpenMysBox meet through mReceived, and long presses on reward icons drive
 * a per-frame timer that shows item tips.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace com.rg.VeldeTor
{
	public class UWinGhost : UWin
	{
		/// <summary>
		/// Owning UI root; every network request, the fight button and the close sequence go
		/// through it.
		/// </summary>
		public UMain mRt;
		private bool mFirstLoad = true;

		public override void Init(UMain _uMain)
		{
			// AddStatic must run before the effect below, because it creates mCont; the null
			// checks skip the effect when mCont or its transform is missing.
			mRt = _uMain;
			AddStatic(); // Add some static texture base on the active container
			if (mCont != null && mCont.tf != null)
			{
				UtilUI.SetWinNewEffect2(mCont, null);
			}
		}

		/// <summary>
		/// Root container that dynamic parts, overlays and popups are parented to; the open and
		/// close effects are applied to it.
		/// </summary>
		private RgContainer mCont;

		// Three main containter
		public RgContainer mTaskMain; // Main part
		private RgContainer mSense; // The sense part
		private RgContainer mSenseContent; // The sense content to udpate
		private RgContainer mSetPet; // The pet part
		private RgContainer mSetPetContent; // The pet content to udpate
		private RgLabel mPetPropDecr; // 属性说明

		private RgContainer mExchange; // The exchange list part
		private RgContainer mExchangeListCont; // The exchange list to update
		private RgContainer mBottomBtnCont; // The base button part
		private RgContainer mBottomDataContent; // The base middle data content can be update
		private RgContainer mAwardInfoCont; // Container the touchit container and it's content
		private RgLabel mRemainPtPoints; // The data of remain points

		/// <summary>
		/// Clipped scroll area of the exchange list. Its parent's position is compared with
		/// mScrollInitPos to find how many rows have scrolled out of view.
		/// </summary>
		private RgContainer mMask; 
		private float mMaskPosY;
		private float mMaskOffsetPosY;

		/// <summary>
		/// mScale is handed to every creature model. mBaseSize is the reference height that the
		/// load callback measures each model's bounds against.
		/// </summary>
		private float mScale = 0.6f;
		private float mBaseSize = 0.6f;
		/// <summary>
		/// Index into Dt.inst.dGhost.ts of the last exchange row clicked. It is -1 until then, and
		/// ShowAwardItems refuses values outside the list.
		/// </summary>
		private int mTempIdx = -1; // A temp index to restore which option exchange

		private int mLongClickId = -1; // The lang click hole model
		private int mLongClickType = -1; // The one type of item 
		/// <summary>
		/// Vertical spacing between exchange rows in layout units; CalcuatePassCount also divides
		/// by it.
		/// </summary>
		private int mCellHeight = 70;
		/// <summary>
		/// Number of creature models created so far. AddUnit stops once it reaches the distinct
		/// creature count and uses it as the next slot index.
		/// </summary>
		private int mAddCount;

		/// <summary>
		/// Both arrays are indexed by mStateType, so each must keep three entries in phase order 0,
		/// 1, 2.
		/// </summary>
		private string[] mWordPic = new string[3] { "moshenjianglin_0", "moshenjianglin_1", "moshenjianglin_2" };
		private string[] mTimeWord = new string[3] { Lang.inst().Get(2, 1420), Lang.inst().Get(2, 1404), Lang.inst().Get(2, 1405) };
		/// <summary>
		/// Set by UpdateSense. Phase 2 also disables the exchange and ranking buttons, and phases 0
		/// and 2 disable the fight button.
		/// </summary>
		private int mStateType = -1; // 0 --> 碎片期间，1 --> 降临中，2 --> 开放时间 
		public int WenQuan = 400101;
		public int Huanshen = 1003;
		/// <summary>
		/// Handshake between the chest animation and OpenMysBox, starting at 0. It is 1 when
		/// OpenMysBox ran first, 3 when the animation finished first, and 2 once the animation has
		/// shown the award.
		/// </summary>
		private uint mReceived;
		private bool mIsActive;
		// ------------------------------------------- AddStatic ------------------------------------------
		private void AddStatic()
		{
			// Builds the parts that never change: the frame, the section headers, the exchange
			// panel frame, and the rule and close buttons. Data-driven content is added later by
			// UpdateUI into separate containers, so it can be rebuilt without touching these.
			UtilUI.CreateColorCoverLayer(this, 1f);
			mCont = RgCreator.CreateContainer(this, "Cont", 0, 0, 0, 0);
			// ----------------------------- main part for touching time and Pet prop -----------------------------
			mTaskMain = RgCreator.CreateContainer(mCont, "mTaskMain", 0, 0, 0, 0);
			RgSprite panel_bg = RgCreator.CreateSprite(mTaskMain, "externalNGUI/Atlas/Base/Base", "panel_name_bg",
			                                           0, 293, 1, UIWidget.Pivot.Center, 0);
			RgSprite title = RgCreator.CreateSprite(mTaskMain, "externalNGUI/Atlas/Text/Text", "moshenjianglin_3",
			                                        0, 298, 2, UIWidget.Pivot.Center, 0);
			RgTexture panel = RgCreator.CreateTexture(mTaskMain, "internalNGUI/Textures/panel_0", "panel_0",
			                                          0, -5, 0, UIWidget.Pivot.Center);
			panel.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			panel.SetWH(952, 627);
			panel.GetCollider();
			UtilUI.WinScaleEffect(mTaskMain, panel);
			// ======================= The sense part =======================
			mSense = RgCreator.CreateContainer(mTaskMain, "mSense", 0, 0, 0, 0);
			RgLabel title_time = RgCreator.CreateText(mSense, Lang.inst().Get(2, 1400), -151, 243, 5, 25, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			title_time.SetColor(0xEFE1FFFF);
			RgSprite panel_bg_4_1 = RgCreator.CreateSprite(mSense, "externalNGUI/Atlas/Base/Base", "panel_bg_4",
			                                               -150, 242, 4, UIWidget.Pivot.Center, 0);
			panel_bg_4_1.SetStyle(UIBasicSprite.Type.Sliced);
			panel_bg_4_1.SetWH(176, 48);
			RgSprite panel_bg_2 = RgCreator.CreateSprite(mSense, "externalNGUI/Atlas/Base/Base", "panel_bg_2",
			                                             -148, 173, 1, UIWidget.Pivot.Center, 0);
			panel_bg_2.SetStyle(UIBasicSprite.Type.Sliced);
			panel_bg_2.SetWH(606, 158);
			RgSprite panel_box_3 = RgCreator.CreateSprite(mSense, "externalNGUI/Atlas/Base/Base", "panel_box_3",
			                                              -150, 172, 3, UIWidget.Pivot.Center, 0);
			panel_box_3.SetStyle(UIBasicSprite.Type.Sliced);
			panel_box_3.SetWH(584, 138);

			// ======================= The pet part =======================
			mSetPet = RgCreator.CreateContainer(mTaskMain, "mSetPet", 0, 0, 0, 0);
			RgLabel title_2 = RgCreator.CreateText(mSetPet, Lang.inst().Get(2, 1401), -151, 68, 3, 25, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			title_2.SetColor(0xEFE1FFFF);
			RgSprite panel_bg_4_2 = RgCreator.CreateSprite(mSetPet, "externalNGUI/Atlas/Base/Base", "panel_bg_4",
			                                               -151, 66, 2, UIWidget.Pivot.Center, 0);
			panel_bg_4_2.SetStyle(UIBasicSprite.Type.Sliced);
			panel_bg_4_2.SetWH(176, 48);
			RgSprite panel_bg_2_2 = RgCreator.CreateSprite(mSetPet, "externalNGUI/Atlas/Base/Base", "panel_bg_2",
			                                               -150, -70, 1, UIWidget.Pivot.Center, 0);
			panel_bg_2_2.SetStyle(UIBasicSprite.Type.Sliced);
			panel_bg_2_2.SetWH(604, 290);
			RgSprite panel_box_2_2 = RgCreator.CreateSprite(mSetPet, "externalNGUI/Atlas/Base/Base", "panel_box_2",
			                                                -150, -66, 2, UIWidget.Pivot.Center, 0);
			panel_box_2_2.SetStyle(UIBasicSprite.Type.Sliced);
			panel_box_2_2.SetWH(579, 269);
			// ------------- The Pet prop decription -------------
			string t1_1 = Lang.inst().Get(2, 1402);
			mPetPropDecr = RgCreator.CreateText(mSetPet, t1_1, -424, -175, 17, 20, UIWidget.Pivot.Center, 
			                                         0, 0xF4E9FFFF);
			mPetPropDecr.Overflow = UILabel.Overflow.ShrinkContent;
			mPetPropDecr.SetAlign(UIWidget.Pivot.TopLeft);
			mPetPropDecr.SetPos(new Vector3(-424, -150, 0));
			mPetPropDecr.SpacingY = 2;
			mPetPropDecr.SetWH(556, 46);
			mPetPropDecr.SetColor(0x78728FFF);
			mPetPropDecr.CancelOutline();

			// --------------- The award list part -----------------
			LoadStaticExchangeAward();

			// ---------------- The rule btn & close btn ------------
			RgSprite icon_2 = RgCreator.CreateSprite(mTaskMain, "externalNGUI/Atlas/Base/Base", "flag_123",
			                                         348, 287, 2, UIWidget.Pivot.Center, 0);
			// Both the flag background and its scaled icon open the rules, so a tap on either part
			// works.
			icon_2.GetEventLis(false, true).onClick += OnOpenRule;
			RgSprite icon = RgCreator.CreateSprite(mTaskMain, "externalNGUI/Atlas/Base/Base", "flag_118",
			                                       348, 287, 3, UIWidget.Pivot.Center, 0);
			icon.SetScale(0.6f);
			icon.GetEventLis(false, true).onClick += OnOpenRule;
			RgSprite close_btn = RgCreator.CreateSprite(mTaskMain, "externalNGUI/Atlas/Base/Base", "close_btn",
			                                            419, 287, 2, UIWidget.Pivot.Center, 0);
			close_btn.GetEventLis(false, true).onClick += CloseWin;
		}
		
		/// <summary>
		/// The create units.
		/// </summary>		
		private void CreateUnits()
		{
			// Drops the previous slots and models so that repeated UpdateUI calls do not stack
			// them.
			if (mSetPetContent != null)
				UtilG.Destory(mSetPetContent);
			mAddCount = 0;
			mSetPetContent = RgCreator.CreateContainer(mCont, "mSetPetContent", 0.0f, 0.0f, 0, 0.0f);
			// Three fixed slots at x = -338, -149 and 40. AddUnit places models with the same -338
			// + i * 189 formula, so each model lands in its slot.
			for (int i = 0; i < 3; i++)
			{
				RgSprite panel_box_3 = RgCreator.CreateSprite(mSetPetContent, "externalNGUI/Atlas/Base/Base", "panel_box_3",
				                                              -338 + i * 189, -55, 3, UIWidget.Pivot.Center, 0);
				panel_box_3.SetStyle(UIBasicSprite.Type.Sliced);
				panel_box_3.SetWH(174, 182);
				RgSprite bg_white = RgCreator.CreateSprite(mSetPetContent, "externalNGUI/Atlas/Base/Base", "bg_white",
				                                           -338 + i * 189, -55, 3, UIWidget.Pivot.Center, 0);
				bg_white.SetStyle(UIBasicSprite.Type.Sliced);
				bg_white.SetWH(170, 180);
				bg_white.SetAlpha(0.01f);
			}
			// Rightly Light
			World.mLight.transform.localEulerAngles = Vector3.zero;
			// First Add call back use to add the seconde unit  
			AddUnit(0);
		}

		/// <summary>
		/// Adds the unit.
		/// </summary>
		/// <param name="_ind">_ind.</param>
		private void AddUnit(int _ind)
		{
			// sum is the number of distinct creature ids, from 1 to 3.
			int sum = 0; 
			if(mPetIdCounts == 1)
				sum = 1;
			else if (mPetIdCounts == 2)
				sum = 2;
			else 
				sum = 3;

			// Ends the load chain after the last distinct creature has been created.
			if (mAddCount >= sum)
				return;
			RDUnit _baseData = null;
			// With one distinct id all three are equal, so cid3 alone is shown. With two, the
			// distinct ids from HandlePetIds are used in first-seen order. Otherwise slots 0 to 2
			// map to cid3, cid4 and cid5.
			if (mPetIdCounts == 1)
			{
				_baseData = RDUnit.GetBaseByKindId(Dt.inst.dGhost.cid3);
			}
			else if (mPetIdCounts == 2)
			{
				if (_ind == 0)
				{
					_baseData = RDUnit.GetBaseByKindId(mDistinOne);
				}
				else if (_ind == 1)
				{
					_baseData = RDUnit.GetBaseByKindId(mOneOfTwo);
				}
			}
			else 
			{
				if (_ind == 0)
				{
					_baseData = RDUnit.GetBaseByKindId(Dt.inst.dGhost.cid3);
				}
				else if (_ind == 1)
				{
					_baseData = RDUnit.GetBaseByKindId(Dt.inst.dGhost.cid4);
				}
				else 
				{
					_baseData = RDUnit.GetBaseByKindId(Dt.inst.dGhost.cid5);
				}
			}
			UtilG.Log("开始加载模型------>" + _ind);
			// A missing record stops the chain here, because mAddCount is not advanced and no
			// callback is registered to load the next model.
			if (_baseData == null)
			{
				UtilG.LogWarning("模型数据为null");
				return;
			}

			RgContainer tUnitModelCont = RgCreator.CreateContainer(mSetPetContent, "tUnitModelCont", 0.0f, 0.0f, 0, 0.0f);
			// The model is placed at the slot's x and pushed back in z, with mScale as its
			// requested scale.
			EPreFightUnit eUnit = EPreFightUnit.Get(new Vector3(0,-180,0), this, tUnitModelCont, _baseData, true, -338 + _ind * 189, -114, -500, mScale);
			eUnit.delayFrameLoad = 2;

			string eleSpr = string.Empty;
			switch (_baseData.element)
			{
				case Cf.ElementEnum.Common:
					break;
				case Cf.ElementEnum.Dark:
					eleSpr = "element_dark";
					break;
				case Cf.ElementEnum.Fire:
					eleSpr = "element_fire";
					break;
				case Cf.ElementEnum.Light:
					eleSpr = "element_light";
					break;
				case Cf.ElementEnum.Water:
					eleSpr = "element_water";
					break;
				case Cf.ElementEnum.Wind:
					eleSpr = "element_wind";
					break;
			}
			// The element icon and the level/name label sit in their own container. It is shifted
			// by _ind * 190 so they follow the slot.
			RgContainer tPropCont = RgCreator.CreateContainer(mSetPetContent, "tPropCont", -86 + _ind * 190, 48, 0, 0);
			RgSprite eSpr = RgCreator.CreateSprite(tPropCont, "externalNGUI/Atlas/Base/Base", eleSpr,
			                                       -310, -173, 3, UIWidget.Pivot.Center, 0);
			RgLabel lvName = RgCreator.CreateText(tPropCont, string.Empty, -292, -174, 23, 16, UIWidget.Pivot.Left, 0, 0xF4E9FFFF);
			lvName.Overflow = UILabel.Overflow.ShrinkContent;
			lvName.SetWH(120, 18);
			lvName.Text = "lv." + _baseData.lv + " " + _baseData.name;
			lvName.SetColor(uint.MaxValue);
			// Counted before the load finishes, so the callback asks for the next slot index.
			mAddCount++;
			eUnit.initCallBack += () =>
			{
				UtilG.Log("模型加载完毕------>" + _ind);
				Bounds b = Util3D.GetModelLocalBounds(eUnit.mModelGo);
				UtilG.Log("Bound Size" + b.size);
				// The bounds height is compared with mBaseSize. A model 1.1 tall gives 0.5, which
				// is over the 0.2 margin, so it is shrunk to 0.6. A model 0.7 tall gives 0.1 and
				// keeps its scale.
				float curSize = b.size.y - mBaseSize;
				if (curSize > 0.2f)
				{
					eUnit.mModelGo.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
				}
				// Chains the next model only after this one has loaded, so the models load one
				// after another.
				AddUnit(mAddCount);
			};
			eUnit.Load();
			eUnit.tf.localEulerAngles = new Vector3(-10, 0, 0);
		}
		
		/// <summary>
		/// Loads the static award list.
		/// </summary>
		private void LoadStaticExchangeAward()
		{
			// Builds only the frame and title of the exchange list. The rows are built by
			// UpdateExchangeAwards into mExchangeListCont inside mExchange.
			mExchange = RgCreator.CreateContainer(mTaskMain, "mExchange", 0, 0, 0, 0);
			// ------------------ Exchange Part ----------------------- 
			RgSprite panel_bg_2_3 = RgCreator.CreateSprite(mExchange, "externalNGUI/Atlas/Base/Base", "panel_bg_2",
			                                               306, 20, 1, UIWidget.Pivot.Center, 0);
			panel_bg_2_3.SetStyle(UIBasicSprite.Type.Sliced);
			panel_bg_2_3.SetWH(292, 464);
			RgSprite panel_box_2_3 = RgCreator.CreateSprite(mExchange, "externalNGUI/Atlas/Base/Base", "panel_box_2",
			                                                307, 19, 2, UIWidget.Pivot.Center, 0);
			panel_box_2_3.SetStyle(UIBasicSprite.Type.Sliced);
			panel_box_2_3.SetWH(268, 446);
			RgSprite panel_bg_1 = RgCreator.CreateSprite(mExchange, "externalNGUI/Atlas/Base/Base", "panel_bg_1",
			                                             306, 213, 3, UIWidget.Pivot.Center, 0);
			panel_bg_1.SetStyle(UIBasicSprite.Type.Sliced);
			panel_bg_1.SetWH(248, 36);
			RgLabel title_5 = RgCreator.CreateText(mExchange, Lang.inst().Get(2, 1403), 306, 213, 4, 25, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			title_5.SetColor(0xEFE1FFFF);
			title_5.CancelOutline();
			RgSprite Bottom = RgCreator.CreateSprite(mExchange, "externalNGUI/Atlas/Base/Base", "flag_30",
			                                         202, 213, 4, UIWidget.Pivot.Center, 0);
			RgSprite Bottom1 = RgCreator.CreateSprite(mExchange, "externalNGUI/Atlas/Base/Base", "flag_30",
			                                          412, 213, 4, UIWidget.Pivot.Center, 0);
		}
		public void UpdateUI()
		{	
			// Order matters. HandlePetIds fills the counts that AddUnit reads, and UpdateSense
			// sets mStateType before UpdateExchangeAwards and LoadFootBtn decide which buttons are
			// disabled.
			HandlePetIds();
			// Create sence content for show
			UpdateSense();
			// Create The unit into the panel
			UpdateDown();
			// Create the up exchange part of the up 
			UpdateExchangeAwards();
			// Initialize the prop data
			UpdatePetInfo(null);
			// Load the pet units
			CreateUnits();
			// Load The Footer Button
			LoadFootBtn();
		}
		private int mPassCount;
		private int mPetIdCounts;
		private int mOneOfTwo;
		private int mDistinOne;
		private void HandlePetIds()
		{
			// Distinct keeps first-seen order. For cid3 = A, cid4 = A, cid5 = B the result is [A,
			// B], so mPetIdCounts = 2, mDistinOne = A and mOneOfTwo = B.
			List<int> mPetIds = new List<int>();
			mPetIds.Add(Dt.inst.dGhost.cid3);
			mPetIds.Add(Dt.inst.dGhost.cid4);
			mPetIds.Add(Dt.inst.dGhost.cid5);
			// Clear the repetitions
			List<int> distinctPetIds = mPetIds.Distinct().ToList();
			// Remain the count of different pets
			mPetIdCounts = distinctPetIds.Count;

			if (mPetIdCounts == 2)
			{
				mDistinOne = distinctPetIds[0];
				mOneOfTwo = distinctPetIds[1];
			}
		}
		/// <summary>
		/// The update of the sense part 
		/// </summary>
		private void UpdateSense()
		{
			// Rebuilt on every update so the old countdown and icons are removed with their
			// container.
			if (mSenseContent != null)
				UtilG.Destory(mSenseContent);
			mSenseContent = RgCreator.CreateContainer(mCont, "mSenseContent", 0, 0, 0, 0);

			// The first positive timer picks the phase: dtime gives 0, etime gives 1, stime gives
			// 2. If none is positive, the phase falls back to 2 with useSec 0, so no countdown
			// starts.
			int useSec = 0;
			DNetGhost _d = Dt.inst.dGhost;
			if (_d.dtime > 0)
			{
				mStateType = 0;
				useSec = _d.dtime;
			}
			else if (_d.etime > 0)
			{
				mStateType = 1;
				useSec = _d.etime;
			}
			else if (_d.stime > 0)
			{
				mStateType = 2;
				useSec = _d.stime;
			}
			else 
			{
				mStateType = 2;
				UtilG.LogWarning("服务器返回魔神面板，降临状态时间错误，没有时间大于0的");
			}
			// Create the define state picture
			RgSprite stateIcon = RgCreator.CreateSprite(mSenseContent, "externalNGUI/Atlas/Text/Text", mWordPic[mStateType], -136, 183, 4, UIWidget.Pivot.Center, 0);
			string _t = mTimeWord[mStateType]; 

			// Over one day (86400 s) the text shows days and hours and stays static; otherwise a
			// live countdown is shown.
			if (useSec > 86400)
			{
				string senseDayHour = string.Format(_t, SecondToDH(useSec));
				RgLabel timeCount = RgCreator.CreateText(mSenseContent, senseDayHour, -310, 134, 4, 25, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
				timeCount.SetAlign(UIWidget.Pivot.Left);
				timeCount.SetPos(new Vector3(-424, 134, 0));
			}
			else 
			{
				// The localized text is cut after its first colon, ASCII or full-width, and the
				// countdown label is placed after it. With no colon, lenth stays -1 and the prefix
				// is empty.
				int lenth = _t.IndexOf(":");
				if (lenth == -1)
					lenth = _t.IndexOf("：");
				string tmpTxt = _t.Substring(0, lenth + 1);
				RgCreator.CreateText(mSenseContent, tmpTxt, -350, 134, 4, 24, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
				RgLabel curTime = RgCreator.CreateText(mSenseContent, "00:00:00", -230, 134, 4, 25, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
				if (useSec > 0)
				{
					// When the countdown ends, the event data is requested again with the ghost
					// request in every phase; the two branches differ only in what they log.
					UtilUI.CountDown(mSenseContent, useSec, curTime, () =>
						{
							// Send http to request 魔神面板
							if (mStateType == 1)
							{
								UtilG.Log("降临结束，重新请求消息");
							}
							else 
							{
								UtilG.Log("等待降临结束，重新请求消息");
							}
							RgNetwork.SendHttp(mRt, "ghost", string.Empty, 0);
						}, true);
				}
			}


			RgLabel cur = RgCreator.CreateText(mSenseContent, Lang.inst().Get(2, 1406), 45, 135, 4, 21, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			int prop = Dt.inst.dGhost.gattr;
			// gattr indexes the element array below, whose slot 0 has no sprite. Values outside 0
			// to 5 are logged and replaced by 1.
			if (prop < 0 || prop > 5)
			{
				UtilG.LogError("服务器下发的魔神属性值索引出错啦 ---> prop = " + prop);
				prop = 1;
			}
			string[] element = new string[]
			{ 
				string.Empty, "element_water_big","element_fire_big", "element_wind_big", "element_light_big", "element_dark_big"
			}; 
			
			RgSprite curEle = RgCreator.CreateSprite(mSenseContent, "externalNGUI/Atlas/Base/Base", element[prop],
			                                         113, 134, 4, UIWidget.Pivot.Center, 0);

		}
		/// <summary>
		/// Seconds to day and hours
		/// </summary>
		/// <returns>The to DH.</returns>
		/// <param name="nTime">N time.</param>
		/// 
		public string SecondToDH(int nTime)
		{
			// Whole days and the remaining whole hours; minutes and seconds are dropped. Example:
			// 90000 s gives 1 day and (90000 % 86400) / 3600 = 1 hour.
			int day = nTime / (3600 * 24);
			int hour = (nTime % (3600 * 24)) / 3600;
			// The two numbers are joined with localized unit words.
			string append = "{0}"+Lang.inst().Get(2, 87)+"{1}"+Lang.inst().Get(2, 157);

			string outDay = string.Format(append, day, hour);
			return outDay;
		}

		/// <summary>
		/// The update prop data
		/// </summary>
		/// <param name="_go">_go.</param>
		private void UpdatePetInfo(GameObject _go)
		{
			// Fills the description's two placeholders with ph and ri from the event data.
			string s2 = string.Format(Lang.inst().Get(2, 1402), Dt.inst.dGhost.ph, Dt.inst.dGhost.ri);
			mPetPropDecr.Text = s2;
		}

		/// <summary>
		/// The update down data for point totles and point remains.
		/// </summary>
		private void UpdateDown()
		{
			// Recreated on each update so the point labels always reflect the latest data.
			if (mBottomDataContent != null)
				UtilG.Destory(mBottomDataContent);
			mBottomDataContent = RgCreator.CreateContainer(mCont, "mBottomDataContent", 0, 0, 0, 0);
			// The total memory points
			string t1 = Lang.inst().Get(2, 1407) + Dt.inst.dGhost.tPT;
			RgLabel totalPoints = RgCreator.CreateText(mBottomDataContent, t1, -300, -264, 2, 22, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			totalPoints.SetAlign(UIWidget.Pivot.Left);
			totalPoints.SetPos(new Vector3(-290, -264, 0));
			totalPoints.SetColor(0xEFE1FFFF);
			// The remain memory points
			string t2 = Lang.inst().Get(2, 1408) + Dt.inst.dGhost.sPT;
			// Kept in a field so UpdateRemainPT can change the remaining points without rebuilding
			// the section.
			mRemainPtPoints = RgCreator.CreateText(mBottomDataContent, t2, -76, -264, 2, 22, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			mRemainPtPoints.SetAlign(UIWidget.Pivot.Left);
			mRemainPtPoints.SetPos(new Vector3(-76, -264, 0));
			mRemainPtPoints.SetColor(0xEFE1FFFF);
		}

		/// <summary>
		/// The update the clicked remain point.
		/// </summary>
		/// <param name="_pt">_pt.</param>
		public void UpdateRemainPT(int _pt)
		{
			// Replaces the remaining-points text, then shows the reward of the row last clicked,
			// through mTempIdx.
			string s1 = Lang.inst().Get(2, 1408) + _pt;
			mRemainPtPoints.Text = s1;
			// Confirm the Id
			ShowAwardItems();
		}

		/// <summary>
		/// Shows the award items.
		/// </summary>
		private void ShowAwardItems()
		{
			// Rejects -1, meaning no row has been clicked, and any index beyond the current list.
			if (mTempIdx < 0 || mTempIdx > Dt.inst.dGhost.ts.Count - 1)
			{
				UtilG.LogWarning("使用的兑换列表Index 数值不对" + mTempIdx);
				return;
			}
			int pid = Dt.inst.dGhost.ts[mTempIdx].pid;
			int _typ = Dt.inst.dGhost.ts[mTempIdx].type;
			int _num = Dt.inst.dGhost.ts[mTempIdx].num;
			int star = Dt.inst.dGhost.ts[mTempIdx].star;
			// A pid of 0 marks the mystery-chest row. Any other pid is shown directly with the
			// row's type, count and star.
			if (pid == 0)
			{
				// Creat mystible Box
				CreateMysBox();
			}
			else 
			{
				PopAwardItem(pid, _typ, _num, star);
			}
		}

		/// <summary>
		/// Creates the mys box.
		/// </summary>
		private void CreateMysBox()
		{
			// The bottom black color
			RgContainer tBaoxiangCont = RgCreator.CreateContainer(mCont, "tBaoxiangCont", 0, 0, 50, -600f);
			// Panel depth and sorting order 8 draw the chest overlay above the window, with a
			// cover layer underneath.
			tBaoxiangCont.SetPanel().depth = 8;
			tBaoxiangCont.SetPanel().sortingOrder = 8;
			UtilUI.CreateCoverLayer(tBaoxiangCont, 0x80);
			// The baoxiang
			RgContainer tMysBox = RgCreator.CreateContainer(tBaoxiangCont, "tBaoxiangCont1", 0, 0, 50, 0);
			RgTexture tBaoxiang1 = RgCreator.CreateTexture(tMysBox, "externalNGUI/Textures/victory_baoxiang_1",
			                                          "victory_baoxiang_1", 0, 0, 1, UIWidget.Pivot.Center);
			// The chest scales to 1.5 over 0.2 s, then back to 1 over 0.2 s. The tweened texture
			// is then replaced by a fresh one that shakes and waits for a tap.
			TweenScale tWType1 = tBaoxiang1.SetTweenTowardScale(1.5f, 0.2f, UITweener.Style.Once);
			EventDelegate.Add(tWType1.onFinished, () =>
				{
					TweenScale tWType2 = tBaoxiang1.SetTweenTowardScale(1f, 0.2f, UITweener.Style.Once);
					EventDelegate.Add(tWType2.onFinished, () =>
						{
							tBaoxiang1 = UtilG.Destory(tBaoxiang1);
							RgTexture tBaoxiang2 = RgCreator.CreateTexture(tMysBox, "externalNGUI/Textures/victory_baoxiang_1",
							                                               "victory_baoxiang_1", 0, 0, 1, UIWidget.Pivot.Center);
							// Add shake effect
							tMysBox.RegisterTimedUpdate(() =>
								{
									UtilUI.SetShakeEffectWithAtten(tMysBox, 20, 30, 13, 16);
								}, 1, true);
							// A tap requests the chest opening from the server, removes the
							// shaking chest, plays the burst effect and shows the opened chest.
							tBaoxiang2.GetEventLis().onClick = (_obj) =>
							{
								// Send http --- open chest 
								RgNetwork.SendHttp(mRt, "action", "&key=t3", 2);
								// Destroy the container
								tMysBox = UtilG.Destory(tMysBox);
								// play the effect video
								GameObject effect = Util3D.PlayParticleEffect(tBaoxiangCont.tf, "Effect/Rg/Prefab/_Xinzengchangjingtexiao20150513/baoxiangtexiao",
								                        new Vector3(0, 0, 0), -1, -1, true);
								// Puts the particle effect and its children on the UI layer so it
								// is drawn together with the window's widgets.
								UtilG.SetTreeLayer(effect.transform, "Layer_UI");
								RgTexture tOpenedBaoxiang = RgCreator.CreateTexture(tBaoxiangCont, "externalNGUI/Textures/victory_baoxiang_3",
								                                                    "victory_baoxiang_3", 0, 0, 3, UIWidget.Pivot.Center);
								// After 0.4 s on the overlay and another 0.5 s on the window, the
								// overlay is removed. The award is shown here only if OpenMysBox
								// has already run (mReceived 1); otherwise 3 tells OpenMysBox to
								// show it when it runs.
								tBaoxiangCont.RegisterDelay(()=>
								{
									RegisterDelay(()=>
									{
										// After show the award
										tBaoxiangCont = UtilG.Destory(tBaoxiangCont);
										if (mReceived == 1)
										{
											// Only has been received!
											mReceived = 2;
											PopAwardItem(Dt.inst.dPackage.iid, Dt.inst.dPackage.type, Dt.inst.dPackage.num, 0);
										}
										else 
										{
											mReceived = 3;
										}
											
									}, 0.5f);
								}, 0.4f);
							};
						}, true);
				}, true);

		}

		/// <summary>
		/// Opens the mys box.
		/// </summary>
		public void OpenMysBox()
		{
			// Whichever of this method and the chest animation finishes second shows the award
			// from Dt.inst.dPackage. If the animation already ended (3), the award is shown now;
			// setting 1 lets a still-running animation show it instead.
			if (mReceived == 3)
			{
				PopAwardItem(Dt.inst.dPackage.iid, Dt.inst.dPackage.type, Dt.inst.dPackage.num, 0);
				mReceived = 2;
			}
			else
				mReceived = 1;
		}
		/// <summary>
		/// The update of exchange list. 
		/// </summary>
		public void UpdateExchangeAwards()
		{
			// The old list is destroyed and the field reassigned before the new list is built, so
			// rows never duplicate.
			if (mExchangeListCont != null)
				mExchangeListCont = UtilG.Destory(mExchangeListCont);
			mExchangeListCont = RgCreator.CreateContainer(mExchange, "mExchangeListCont", 307, 40, 0, 0);
			mMask = UtilUI.CreateMask(mExchangeListCont, new Vector3(0, mMaskPosY, 0), new Vector4(0, -45, 268, 390), 
			                                    2, 0, true);
			UIPanel tPanel = mMask.parent.SetPanel(false);
			tPanel.clipOffset = new Vector2(tPanel.clipOffset.x, tPanel.clipOffset.y);
			// Start position of the scroll view, kept so CalcuatePassCount can measure how far the
			// list has scrolled.
			mScrollInitPos = mMask.parent.tf.localPosition;
			int offsetPos = mCellHeight;
			List<RDGhost.ExchangeAward> awards = Dt.inst.dGhost.ts;
			int count = awards.Count;
			for (int i = 0; i < count; i++)
			{
				// Rows are spaced mCellHeight apart from y = 110 downward: row 0 at 110, row 1 at
				// 40, row 2 at -30.
				RgContainer mListBarCont = RgCreator.CreateContainer(mMask, "mListBarCont", 0, 110 - i * offsetPos, 0, 0);
				// Each row's widgets are built i + 1 frames later, which spreads a long list over
				// several frames. The index and container arrive through the parameter array
				// rather than the loop variable.
				mListBarCont.RegisterFrameDelay((_params) =>
				{
					int _tIdx = (int)_params[0];
					RgContainer mListBarCont2 = (RgContainer)_params[1];
					RgSprite bg_2 = RgCreator.CreateSprite(mListBarCont2, "externalNGUI/Atlas/Base/Base", "panel_bg_1",
					                                       0, 0, 1, UIWidget.Pivot.Center, 0);
					bg_2.SetStyle(UIBasicSprite.Type.Sliced);
					bg_2.SetWH(250, 64);
					// Dragging on a row background moves the clipped list vertically with momentum
					// and spring.
					bg_2.SetDragScroll(mMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
					// Create award icon small 
					RgSprite tItem1 = UWinTool.CreateItemIconSmall(mListBarCont2, awards[_tIdx].type, awards[_tIdx].pid, awards[_tIdx].num, awards[_tIdx].star,
						                  -90, 0, 2);
					UIEventListener event0 = tItem1.GetEventLis();
					// The order pid, type, index, count, star must match the casts in OnPressItem.
					object[] awardParam = new object[] { awards[_tIdx].pid, awards[_tIdx].type, _tIdx,
						awards[_tIdx].num, awards[_tIdx].star};
					event0.parameter = awardParam;
					// register
					event0.onDrag = OnDragHandle;
					event0.onPress = OnPressItem;
						// Award's xxP
					string t2 = string.Format(Lang.inst().Get(2, 1409), awards[_tIdx].PT);
					RgLabel mAwardPT = RgCreator.CreateText(mListBarCont2, t2, -3, 2, 2, 20, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
					// The chest row (pid 0) shows no percentage, and negative per values display
					// as 0.
					if (awards[_tIdx].pid != 0)
					{
						// percentile
						int per = awards[_tIdx].per;
						if (per < 0)
							per = 0;
						string t3 = string.Format(Lang.inst().Get(2, 1421), per);
						RgLabel mRate = RgCreator.CreateText(mListBarCont2, t3, 0, -20, 2, 16, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
					}
					// exchange btn
					RgContainer tBtnCont = RgCreator.CreateContainer(mListBarCont2, "tBtnCont", 90, 0, 0, 0);
					RgSprite tExchangeBtn = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_75",
					                                               0, 0, 3, UIWidget.Pivot.Center, 0);
					tExchangeBtn.SetStyle(UIBasicSprite.Type.Sliced);
					RgSprite tPressBg = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_76",
					                                           0, 0, 4, UIWidget.Pivot.Center, 0);
					tPressBg.SetStyle(UIBasicSprite.Type.Sliced);
					tPressBg.active = false;
					RgLabel t4 = RgCreator.CreateText(tBtnCont, Lang.inst().Get(2, 1410), 
					                                  0, 0, 5, 20, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
					t4.SetOutline(0x9595FFFF);  
					t4.SetColor(Color.white);
					// In phase 2 the button gets a dimming cover and no handlers, so nothing can
					// be exchanged.
					if (mStateType == 2)
					{
						// create invalid mask in the exchange of
						RgSprite tgCover = RgCreator.CreateSprite(tBtnCont, "externalNGUI/Atlas/Base/Base", "bg_75",
						                                               0, 0, 5, UIWidget.Pivot.Center, 0);
						tgCover.SetColor(96);
					}
					else 
					{
						UIEventListener event1 = tExchangeBtn.GetEventLis();
						// The request parameter carries the row's presentid and pid; it is stored
						// on the listener and read back on click.
						string param = string.Format("&key=t1&a={0}&c={1}",awards[_tIdx].presentid, awards[_tIdx].pid);
						// Text params: presentId
						event1.parameter = param;
						event1.onPress += (GameObject _obj, bool _press) => 
						{
							tPressBg.active = _press;
						};
						event1.onClick += (GameObject _go) => 
						{
							// Saved for ShowAwardItems, which UpdateRemainPT calls to show what
							// this exchange gave.
							mTempIdx = _tIdx;
							// Get Param
							string curParam = (string)RgView.GetListener(_go).parameter;
							UtilG.Log("点击兑换啦,兑换的参数 = " + curParam);
							RgNetwork.SendHttp(mRt, "action", curParam, 1);
						};
					}
				}, i + 1, new object[] { i, mListBarCont });
			}
		}

		/// <summary>
		/// Loads the footer button.
		/// </summary>
		private void LoadFootBtn()
		{
			// The footer is rebuilt so each button's enabled state follows the current mStateType.
			if (mBottomBtnCont != null)
				UtilG.Destory(mBottomBtnCont);
			mBottomBtnCont = RgCreator.CreateContainer(mTaskMain, "mBottomBtnCont", 0, 0, 0, 0);
			// ------------------- The tudong btns --------------------------
			RgSprite panel_bg_5 = RgCreator.CreateSprite(mBottomBtnCont, "externalNGUI/Atlas/Base/Base", "panel_box_2",
			                                             1, -259, 1, UIWidget.Pivot.Center, 0);
			panel_bg_5.SetStyle(UIBasicSprite.Type.Sliced);
			panel_bg_5.SetWH(906, 81);

			RgContainer tFightBt = RgCreator.CreateContainer(mBottomBtnCont, "tFightBt", -372, -259, 0, 0);
			RgSprite tFightBg1 = RgCreator.CreateSprite(tFightBt, "externalNGUI/Atlas/Base/Base", "bg_3", 

			                                            0, 0, 2, UIWidget.Pivot.Center, 0);
			tFightBg1.SetStyle(UIBasicSprite.Type.Sliced);
			tFightBg1.SetWH(130, 66);
			RgSprite tTigger = RgCreator.CreateSprite(tFightBt, "externalNGUI/Atlas/Base/Base", "bg_3", 
			                                          0, 0, 3, UIWidget.Pivot.Center, 0);
			tTigger.SetStyle(UIBasicSprite.Type.Sliced);
			tTigger.SetWH(130, 66);
			tTigger.active = false;
			RgSprite _t1 = RgCreator.CreateSprite(tFightBt, "externalNGUI/Atlas/Text/Text", "kaishizhandou", 
			                                      0, 0, 4, UIWidget.Pivot.Center, 0);
			// The fight button responds only in phase 1; phases 0 and 2 get a grey cover instead
			// of a click handler.
			if (mStateType == 2 || mStateType == 0)
			{
				// The cover
				RgSprite cover = RgCreator.CreateSprite(tFightBt, "externalNGUI/Atlas/Base/Base", "bg_3", 
				                                        0, 0, 5, UIWidget.Pivot.Center, 0);
				cover.SetColor(96);
				cover.SetWH(130, 66);
			}
			else 
			{
				// add event
				UIEventListener event0 = tFightBg1.GetEventLis();
				event0.onClick += (GameObject go) =>
				{
					mRt.UpdateUWinGhostRule();
				};
			}

			RgContainer tRankBt = RgCreator.CreateContainer(mBottomBtnCont, "tRankBtn", 227, -259, 0, 0);
			RgSprite tRankBg = RgCreator.CreateSprite(tRankBt, "externalNGUI/Atlas/Base/Base", "bg_3",
			                                          0, 0, 2, UIWidget.Pivot.Center, 0);
			RgSprite tRankTigger = RgCreator.CreateSprite(tRankBt, "externalNGUI/Atlas/Base/Base", "bg_3",
			                                              0, 0, 3, UIWidget.Pivot.Center, 0);
			tRankTigger.active = false;
			RgSprite _t2 = RgCreator.CreateSprite(tRankBt, "externalNGUI/Atlas/Text/Text", "paihangbang_2",
			                                      0, 0, 4, UIWidget.Pivot.Center, 0);
			// The ranking and ranking-reward buttons are disabled only in phase 2; otherwise each
			// sends its own request.
			if (mStateType == 2)
			{
				// The cover
				RgSprite cover = RgCreator.CreateSprite(tRankBt, "externalNGUI/Atlas/Base/Base", "bg_3", 
				                                        0, 0, 5, UIWidget.Pivot.Center, 0);
				cover.SetColor(96);
			}
			else 
			{
				// add event
				UIEventListener event2 = tRankBg.GetEventLis();
				event2.onClick += (GameObject _go) =>
				{
					RgNetwork.SendHttp(mRt, "ptRanking", string.Empty, 0);
				};
			}

			RgContainer tAwardRankBt = RgCreator.CreateContainer(mBottomBtnCont, "tAwardRankBt", 377, -259, 0, 0);
			RgSprite tAwardRankBg = RgCreator.CreateSprite(tAwardRankBt, "externalNGUI/Atlas/Base/Base", "bg_3",
			                                          0, 0, 2, UIWidget.Pivot.Center, 0);
			RgSprite tAwardRankTigger = RgCreator.CreateSprite(tAwardRankBt, "externalNGUI/Atlas/Base/Base", "bg_3",
			                                          0, 0, 3, UIWidget.Pivot.Center, 0);
			tAwardRankTigger.active = false;
			RgSprite _t3 = RgCreator.CreateSprite(tAwardRankBt, "externalNGUI/Atlas/Text/Text", "paimingjiangli_2",
			                                          0, 0, 4, UIWidget.Pivot.Center, 0);

			if (mStateType == 2)
			{
				// The cover
				RgSprite cover = RgCreator.CreateSprite(tAwardRankBt, "externalNGUI/Atlas/Base/Base", "bg_3", 
				                                        0, 0, 5, UIWidget.Pivot.Center, 0);
				cover.SetColor(96);
			}
			else 
			{
				// Add event 
				UIEventListener event3 = tAwardRankBg.GetEventLis();
				event3.onClick += (GameObject _go) =>
				{
					RgNetwork.SendHttp(mRt, "rankreward", string.Empty, 0);
				};
			}
		}
		private RgContainer mRuleBoard;
		/// <summary>
		/// Called when on open rule.
		/// </summary>
		/// <param name="_go">_go.</param>
		private void OnOpenRule(GameObject _go)
		{
			AddRuleBoard();
		}

		/// <summary>
		/// Adds the rule board.
		/// </summary>
		private void AddRuleBoard()
		{
			// The help list is loaded on first open when it exists but is empty. A null list is
			// left as it is, and the board then shows no text.
			if (RDGhostHelp.helpList != null && RDGhostHelp.helpList.Count == 0)
			{
				RDGhostHelp.InitAll();
			}
			string s = string.Empty;
			// Joins the help entries in list order, one desc per line.
			if (RDGhostHelp.helpList != null && RDGhostHelp.helpList.Count > 0)
			{
				List<RDGhostHelpItem> item = RDGhostHelp.helpList;
				for (int i = 0; i < item.Count; i++)
				{
					s += (item[i].desc);
					s += "\n";
				}
			}
			// A second open replaces the board instead of stacking another one.
			if (mRuleBoard != null)
				UtilG.Destory(mRuleBoard);
			mRuleBoard = RgCreator.CreateContainer(mCont, "tRuleCont", 0, 0, 0, -600f);
			// Depth 20 places the board above the window and the chest overlay (8). The scroll
			// panel below uses 21 so the text draws over the board.
			mRuleBoard.SetPanel().depth = 20;
			mRuleBoard.SetPanel().sortingOrder = 20;
			UtilUI.CreateCoverLayer(mRuleBoard , 0x01);
			RgSprite board = RgCreator.CreateSprite(mRuleBoard, "externalNGUI/Atlas/Base/Base", "panel_bg_7",
			                                        0, -10, 2, UIWidget.Pivot.Center, 0);
			board.SetStyle(UIBasicSprite.Type.Sliced);
			board.SetWH(680, 520 + 4);
			RgCreator.CreateSprite(mRuleBoard, "externalNGUI/Atlas/Base/Base", "flag_30",
			                       -188, 204, 3, UIWidget.Pivot.Center, 0);
			RgCreator.CreateSprite(mRuleBoard, "externalNGUI/Atlas/Base/Base", "flag_30",
			                       188, 204, 3, UIWidget.Pivot.Center, 0);

			// The contenct for creat mask 
			RgLabel title = RgCreator.CreateText(mRuleBoard, Lang.inst().Get(2, 1433), 0, 207, 3, 25, 
			                                     UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			title.SetOutline(0x879FFFFF);  
			title.SetColor(uint.MaxValue);
			RgContainer mask =  UtilUI.CreateMask(mRuleBoard, new Vector3(0, mMaskPosY, 0), new Vector4(0, -45, 680, 420), 2, 0, true);
			
			UIPanel panel = mask.parent.SetPanel(false);
			panel.depth = 21;
			panel.sortingOrder = 21;
			panel.clipOffset = new Vector2(panel.clipOffset.x, panel.clipOffset.y);
			RgLabel tContent = RgCreator.CreateText(mask, "hegeo", -316, 147, 4, 20, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
			tContent.SpacingY = 10;
			tContent.SetAlign(UIWidget.Pivot.TopLeft);
			// ResizeHeight lets the label grow with the text while its width is capped at 640, and
			// dragging the label scrolls the clipped area.
			tContent.Overflow = UILabel.Overflow.ResizeHeight;
			tContent.SetMaxWidth(680 - 40);
			tContent.SetPos(new Vector3(-340 + 16, 152, 0));
			tContent.Text = s;
			tContent.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);

			RgSprite close = RgCreator.CreateSprite(mRuleBoard, "externalNGUI/Atlas/Base/Base", "close_btn",
			                                        290, 228, 10, UIWidget.Pivot.Center, 0);
			close.GetEventLis(false, true).onClick =
			(GameObject a) =>
			{
				UtilG.Destory(mRuleBoard);
			};
		}

		/// <summary>
		/// Calculates the pass count.
		/// </summary>
		/// <returns>The pass count.</returns>
		private int CalcuatePassCount()
		{
			// Rows scrolled past the top are the upward scroll distance divided by mCellHeight,
			// rounded down. Example: 150 units gives floor(150 / 70) = 2. It is 0 before any
			// scroll and when no list exists; pulling below the start gives a negative count.
			if (mMask != null)
			{
				Vector3 v3 = mMask.parent.tf.localPosition;
				float dis = v3.y - mScrollInitPos.y;
				int passCount = Mathf.FloorToInt(dis / mCellHeight);
				UtilG.Log("The Pass Count = " + passCount);
				return passCount;
			}
			return 0;
		}
		#region Long Press deal with
		// At Least should press 0.2s
		private float mLongClickDelta;
		// Pass the count;  
		private int mLongClickCount;
		private int mLongClickStar;
		private int mLongClickIndex;
		/// <summary>
		/// Set once the 0.2 s threshold has fired, so one press shows at most one tip.
		/// </summary>
		private bool mLongClickInvalid;
		private bool mLongClickDraged;

		private Vector3 mScrollInitPos;

		private void OnDragHandle(GameObject _obj, Vector2 _delta)
		{
			if (_delta != Vector2.zero)
				mLongClickDraged = true;
		}

		/// <summary>
		/// Ons the press item.
		/// </summary>
		/// <param name="_go">_go.</param>
		/// <param name="_pressed">If set to <c>true</c> _pressed.</param>
		private void OnPressItem(GameObject _go, bool _pressed)
		{
			// Every press and release reloads the row's values from the listener parameter and
			// resets the timer state.
			object[] param = (object[])RgView.GetListener(_go).parameter;
			// The id
			mLongClickId = (int)param[0];
			mLongClickType = (int)param[1];
			mLongClickIndex = (int)param[2];
			mLongClickCount = (int)param[3];
			mLongClickStar = (int)param[4];
			mLongClickInvalid = false;
			mLongClickDraged = false;
			mLongClickDelta = 0;
			if (_pressed)
			{
				// Unregistering first keeps LongPressCount registered only once even if presses
				// overlap.
				UnRegisterUpdate(LongPressCount);
				RegisterUpdate(LongPressCount);
			}
			else
			{
				// Reset the time 
				UnRegisterUpdate(LongPressCount);
				// Create Tips
				ShowItemTips(mLongClickId, -1, false);
			}
		}

		private void LongPressCount()
		{
			// Accumulates frame time while registered and fires once at 0.2 s.
			mLongClickDelta += Time.deltaTime;
			if (mLongClickDelta >= 0.2f && !mLongClickInvalid)
			{
				mLongClickInvalid = true;
				// Create Tips
				if (mLongClickId != 0 && !mLongClickDraged)
				{
					ShowItemTips(mLongClickId, mLongClickIndex, true);
				}
				if (mLongClickId == 0 && mLongClickType != -1)
				{
					ShowItemTips(mLongClickId, mLongClickIndex, true);
				}
				// Resets only after ShowItemTips has read mLongClickId, which its branches depend
				// on, then stops the per-frame update.
				mLongClickId = -1;
				mLongClickType = -1;
				mLongClickIndex = 0;
				mLongClickDelta = 0f;
				mLongClickCount = 0;
				mLongClickStar = 0;
				UnRegisterUpdate(LongPressCount);
			}
		}
		// The Index 
		private void ShowItemTips(int _id, int _index, bool _press)
		{
			// _index is an  invalid index
			int passCount = CalcuatePassCount();
			int curIndex = _index - passCount;
			if (curIndex < 0)
			{
				curIndex = 0;
			}
			if (_id == -1)
			{
				UtilG.LogWarning("The Item Id is -1--------> ->_->");
				return;
			}
			if (_press)
			{
				// Create a container follow finger
				mAwardInfoCont = UtilG.Destory(mAwardInfoCont);

				// The singe offset is 66
				mAwardInfoCont = RgCreator.CreateContainer(mCont, "mStoneInfoCont", 0, 
				                                          170 - curIndex * 66, 10, -600f);
				
				RgSprite baseBg = RgCreator.CreateSprite(mAwardInfoCont, "externalNGUI/Atlas/Base/Base", "bg_36", 
				                                              0, 0, 20, UIWidget.Pivot.Center, 0);
				baseBg.SetStyle(UIBasicSprite.Type.Sliced);
				baseBg.SetWH(360, 134);
				// title
				// Content
				RgLabel title = RgCreator.CreateText(mAwardInfoCont, Lang.inst().Get(2, 1531), 0, 56, 30, 20, 
				                                     UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
				RgLabel content = RgCreator.CreateText(mAwardInfoCont, Lang.inst().Get(2, 1532),
				                                            0, -22.2f, 30, 18, UIWidget.Pivot.Center, 0, 0xF4E9FFFF);
				content.Overflow = UILabel.Overflow.ShrinkContent;
				content.SetWH(332, 60);
				content.SpacingY = 5;
				// The branches test mLongClickId, so this must run before LongPressCount clears
				// it; the lookups use _id, which holds the same value.
				if (mLongClickId == 0)
				{
					title.Text = Lang.inst().Get(2, 1535);
					content.Text = Lang.inst().Get(2, 1536);
				}
				else if (mLongClickId == Huanshen)
				{
					string s = Lang.inst().Get(1, 1);
					title.Text = s;
					content.Text = s + "+" + mLongClickCount;
				}
				else if (mLongClickId == UWinLongPress.Instance.Tongbi)
				{
					string s = Lang.inst().Get(1, 2);
					title.Text = s;
					content.Text = s + "+" + mLongClickCount;
				}
				else if (mLongClickId == UWinLongPress.Instance.Pvptilie)
				{
					string s = Lang.inst().Get(1, 6);
					title.Text = s;
					content.Text = s + "+" + mLongClickCount;
				}
				else if (mLongClickId == UWinLongPress.Instance.JingjiHonor)
				{
					string s = Lang.inst().Get(2, 14);
					title.Text = s;
					content.Text = s + "+" + mLongClickCount;
				}
				else if (mLongClickId == UWinLongPress.Instance.FriendP)
				{
					string s = Lang.inst().Get(1, 3);
					title.Text = s;
					content.Text = s + "+" + mLongClickCount;
				}
				else if (mLongClickId >= 100000 && mLongClickId <= 999999)
				{
					RDUnitDescItem item = RDUnitDesc.GetUnitDesc(_id);
					title.Text = item.name;
					content.Text = item.evaluate5;
				}
				else if (mLongClickId >= 90000 && mLongClickId <= 99999)
				{
					RDRune rune = new RDRune();
					// The last two digits give the rune index and the two before them the set, so
					// 91203 gives index 3 and set 12. The row's star is the quality.
					rune.runeIdx = (RDRune.RuneIdx) (_id % (100));
					rune.runeSet = (RDRune.RuneSet) ((_id / 100) % 100);
					rune.quality = (RDRune.RuneQuality)mLongClickStar;
					title.Text = "御守";
					content.Text = UtilText.RuneName(rune, true, false);
				}
				else 
				{
					RDItem item = RDItem.GetById(_id);
					// A missing item returns early, leaving the tip frame showing its default
					// title and content.
					if (item == null)
					{
						UtilG.LogWarning("This Item is null, The Item Id is " + _id);
						return;
					}
					title.Text = item.name;
					content.Text = item.desc;
				}
			}
			else 
			{
				UtilG.Destory(mAwardInfoCont);
			}
		}
		#endregion

		/// <summary>
		/// Closes the bord.
		/// </summary>
		/// <param name="_go">_go.</param>
		public override void CloseWin(GameObject _go)
		{
			// The closing effect plays first. Only when it finishes is the window closed, and the
			// root is told to remove it, refresh its initial view and drop the background.
			UtilUI.SetWinNewEffect3(mCont, delegate()
				{
					base.CloseWin(_go);
					mRt.RemoveWinGhost();
					mRt.UpdateInitial();
					mRt.RemoveUBg();
				});
		}

		/// <summary>
		/// Pops the award item. <param name="_id" />.
		/// </summary>
		/// <param name="_id">Identifier.</param>
		/// <param name="_type">Type.</param>
		/// <param name="_count">Count.</param>
		private void PopAwardItem(int _id, int _type, int _count, int star)
		{
			// The i with start position and the index of the picture to show and 
			List<object> mSpeAward = new List<object>();
			// Wraps the reward in the record type UWinTool expects: a creature base for six-digit
			// ids, a rune for 90000 to 99999 (with star 0 raised to 1), otherwise an item with id
			// and count.
			if (_id >= 100000 && _id <= 999999)
			{
				RDUnit _baseData = RDUnit.GetBaseByKindId(_id);
				mSpeAward.Add(_baseData);
			}
			else if (_id >= 90000 && _id <= 99999)
			{
				RDRune rune = new RDRune();
				rune.runeIdx = (RDRune.RuneIdx) (_id % (100));
				rune.runeSet = (RDRune.RuneSet) ((_id / 100) % 100);
				if (star == 0)
					star = 1;
				rune.quality = (RDRune.RuneQuality)star;
				mSpeAward.Add(rune);
			}
			else 
			{
				RDItem _dt = new RDItem();
				_dt.id = _id;
				_dt.count = _count;
				mSpeAward.Add(_dt);
			}
			// Offset = 800
			UWinTool.GetSpeacialAward(SpeacialAward.NewItem, mSpeAward, mCont, OnCloseCallBack, 0, 0, 0, -800, 1);
		}

		private void OnCloseCallBack()
		{
			// Runs when the reward popup closes and shows a short localized text prompt.
			UWinTool.ShowTextPrompt(mRt, Lang.inst().Get(2, 240), 10);
		}
	}
}
