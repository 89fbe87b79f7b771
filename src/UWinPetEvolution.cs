/*
 * Builds and runs a pet evolution window: a scrolling grid of the player's pets, a target slot, a
 * row of up to five material slots, a before/after stat panel and a gold cost button. Grid clicks
 * go through ClickPetIcon, which updates the shared selection state (mSeletPetUnit,
 * mPetMaterialDic, mPetPosDic, mStrengthContDic) and then rebuilds the panels, star markers and
 * dimming masks from it. EvolveClick checks that state, asks for confirmation and sends the
 * evolution request. UpdateEvolutionSuccess then chains a cover layer, the summon view, a star
 * animation, skill level-up pop-ups and a result card, and refreshes the panels at the end.
 * Per-icon widgets are found through mPetEvolutionData, which the grid fills on delayed callbacks,
 * so every lookup tolerates a missing id.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class UWinPetEvolution : UWin
	{
		/// <summary>
		/// Main UI root set by Init; used as the network sender, as the parent of the skill pop-up
		/// and for the removal calls in CloseWin.
		/// </summary>
		public UMain mRt;
		
		/// <summary>
		/// Root container of the window, created in AddStatic; every panel below is rebuilt as a
		/// child of it.
		/// </summary>
		public RgContainer mWinPetEvolution;
		
		/// <summary>
		/// Pets in grid order: the grid cell for index i shows mPetList[i], and AddBlackMask walks
		/// the same list to set each cell's mask.
		/// </summary>
		List<RDUnit> mPetList = new List<RDUnit>();
		
		RgContainer mPetEvolutionInfo;
		
		RgContainer mPetEvolutionProInfo;
		
		RgContainer mPetEvolutionBtnCont;
		
		RgContainer mPetTeamCont;
		
		RgLabel mGoldLabel;
		
		RgLabel mGemLabel;
		
		RgContainer mSelectIconCont;
		
		RgContainer mEvolutionCover;
		/// <summary>
		/// Gold cost shown on the button row, indexed by the selected pet's current star; a 3-star
		/// target shows 6000. It is only read while star is below MaxStar, so indexes stay within
		/// 0..5.
		/// </summary>
		int[] mCostArray = new int[] { 0, 1000, 2000, 6000, 24000, 120000 };
		
		/// <summary>
		/// Pet chosen as the evolution target; null means nothing is chosen, which switches the
		/// info panel, the cost, the star markers and the masks to their no-selection form.
		/// </summary>
		RDUnit mSeletPetUnit = null;
		
		/// <summary>
		/// Pets chosen as materials, keyed by unit id; EvolveClick requires their count to equal
		/// the target's star.
		/// </summary>
		Dictionary<int, RDUnit> mPetMaterialDic = new Dictionary<int, RDUnit>();
		
		/// <summary>
		/// Maps a material's unit id to the slot key it occupies in mStrengthContDic, so removing
		/// that material frees the right slot.
		/// </summary>
		Dictionary<int, int> mPetPosDic = new Dictionary<int, int>();
		
		/// <summary>
		/// Material slot key (1 to MaxStar-1) to the icon drawn in that slot; a null value marks a
		/// free slot. AddUnitFrame seeds the keys and ClickPetIcon reseeds them when the target is
		/// deselected.
		/// </summary>
		Dictionary<int, RgContainer> mStrengthContDic = new Dictionary<int, RgContainer>();
		
		public const int MaxStar = 6;
		
		/// <summary>
		/// Required counts parsed by UpdatePetEvolutionInfo from the second field of the first and
		/// second ';'-separated entries after the head.
		/// </summary>
		int evolutionOneNum = 0;
		
		int evolutionTwoNum = 0;
		
		/// <summary>
		/// Per grid icon, keyed by unit id: [0] id, [1] unit, [2] hook sprites {hook_1, hook_2},
		/// [3] icon container, [4] mask parent, [5] dimming sprite. ClickState, CreateHook and
		/// UpdatePetItemIcon read these indexes, so the layout must stay in this order.
		/// </summary>
		Dictionary<int, object[]> mPetEvolutionData = new Dictionary<int, object[]>();
		
		RgContainer mEvolveEffectCont;
		
		RgContainer mStoneCont;
		
		public RgTexture mBg;
		
		public RgContainer mBgCont;
		
		/// <summary>
		/// AddStatic must run first, because the window effect below needs mWinPetEvolution to
		/// exist.
		/// </summary>
		public override void Init(UMain _uMain)
		{
			mRt = _uMain;
			AddStatic();
			
			if (mWinPetEvolution != null && mWinPetEvolution.tf != null) {
				UtilUI.SetWinNewEffect2(mWinPetEvolution);
			}
			
			InitGuide();
		}
		
		RgContainer mEvolutionStarCont;
		//第四阶段指引，选择宠物
		void InitGuide()
		{
			// Only guide step fifteen at sub-step 5 or 10 advances the guide here; every other
			// guide state is left untouched.
			if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen) {
				//这里显示宠物列表中宠物
				if (Cf.GUIDE_STEP_IDX == 5) {
					UI.instance.uMain.UpdateGuide();
				} else if (Cf.GUIDE_STEP_IDX == 10) { //点击entreat按钮
					UI.instance.uMain.UpdateGuide();
				}
			}
		}
		
		/// <summary>
		/// Order matters: InitDate fills mPetList before AddPetTeam builds the grid from it, and
		/// AddUnitFrame seeds the slot keys that ClickPetIcon later fills.
		/// </summary>
		void AddStatic()
		{
			//底部背景点击层
			mBg = UtilUI.CreateColorCoverLayer(this, 1f);
			//主界面容器
			mWinPetEvolution = RgCreator.CreateContainer(this, "mWinSkillLvUP");
			//面板层级
			mWinPetEvolution.SetPanel(false).depth = 3;
			InitDate();
			//添加背景
			AddBg();
			
			UpdateStrengthPetInfo();
			
			UpdatePetEvolutionBtnCont();
			
			AddPetTeam();
			
			AddUnitFrame();
		}
		
		
		//标识升星图标
		void AddUnitFrame()
		{
			// Index 0 is the target frame at (75,190) with an extra flag sprite; indexes 1..5 form
			// the material row at x = 76 + (i-1)*82, so i=1 is at 76 and i=5 is at 404. The slot
			// icons in ClickPetIcon and the star markers in AddEvolutionStar use the same x
			// values.
			for (int i = 0; i < MaxStar; i++) {
				string tSp = string.Empty;
				Vector2 tPos = Vector2.zero;
				if (i == 0) {
					tSp = "frame_3";
					tPos = new Vector2(75f, 190f);
					RgSprite pBg = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "flag_79", tPos.x, tPos.y, 4, UIWidget.Pivot.Center);
				} else {
					tSp = "frame_3";
					tPos = new Vector2(76 + (i - 1) * 82, 104);
				}
				
				RgSprite tHookBg = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, tSp, tPos.x, tPos.y, 3, UIWidget.Pivot.Center);
			}
			
			// One free slot per material key 1..5; ClickPetIcon only fills keys up to the target's
			// star.
			for (int i = 1; i < MaxStar; i++) {
				mStrengthContDic.Add(i, null);
			}
		}
		
		/// <summary>
		/// Pets that are at their level cap and below MaxStar, which can become targets, keep their
		/// source order and go first; all others are sorted by UWinTool.SortUnit and follow. For A
		/// (eligible), B (not) and C (eligible) the result is [A, C, sorted B]. If unitList is
		/// null, the list stays empty.
		/// </summary>
		public void InitDate()
		{
			mPetList.Clear();
			if (Dt.inst.dPetTest.unitList != null) {
				List<RDUnit> tTempList = new List<RDUnit>();
				int tLeng = Dt.inst.dPetTest.unitList.Count;
				for (int i = 0; i < tLeng; i++) {
					RDUnit tUnit = Dt.inst.dPetTest.unitList[i];
					if (tUnit.lv >= tUnit.lvMax && tUnit.star < UWinPetEvolution.MaxStar) {
						tTempList.Add(tUnit);
					} else {
						mPetList.Add(tUnit);
					}
				}
				// SortUnit's result is assigned back, so the list this method fills afterwards is
				// the one it returns.
				mPetList = UWinTool.SortUnit(mPetList);
				if (tTempList != null && tTempList.Count > 0) {
					mPetList.InsertRange(0, tTempList);
				}
			}
		}
		
		RgSprite tSkillBg;
		
		RgContainer mSkillUpdateCont;
		
		RgContainer mSkillUpdateIconCont;
		
		RgContainer mSkillUpdateNameCont;
		
		List<RDSkill> skillUpdateList = new List<RDSkill>();
		
		void AddBg()
		{
			// Layered background panels; the depth argument (0, 1, 3) sets which panel draws on
			// top.
			RgSprite mask = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "panel_bg_7", 240, -6,
				0, UIWidget.Pivot.Center);
			mask.SetStyle(UIBasicSprite.Type.Sliced);
			mask.SetWH(480, 626);
			
			RgSprite mask2 = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "panel_bg_2", 240, 15,
				1, UIWidget.Pivot.Center);
			mask2.SetStyle(UIBasicSprite.Type.Sliced);
			mask2.SetWH(450, 470);
			
			RgSprite mask3 = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "panel_bg_1", 240, 15,
				1, UIWidget.Pivot.Center);
			mask3.SetStyle(UIBasicSprite.Type.Sliced);
			mask3.SetWH(425, 450);
			
			RgSprite mask4 = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "panel_box_2", 240, -260,
				1, UIWidget.Pivot.Center);
			mask4.SetStyle(UIBasicSprite.Type.Sliced);
			mask4.SetWH(450, 75);
			RgSprite mUnitHead = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "panel_name_bg", 248, 290,
				0, UIWidget.Pivot.Center);
			RgSprite mUnitHeadName = RgCreator.CreateSprite(mWinPetEvolution, "externalNGUI/Atlas/Text/Text", "shishenjinhua_1", 248, 292,
				10, UIWidget.Pivot.Center);
			
			RgSprite mClosebtn = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "close_btn", 430, 284,
				1, UIWidget.Pivot.Center);
			// The close button goes through CloseWin, which runs the exit animations before the
			// window is removed.
			UIEventListener tCorrelationClose = mClosebtn.GetEventLis();
			tCorrelationClose.onClick += CloseWin;
			
			RgSprite mpetNature1= RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "flag_127", 231, -75,
				3, UIWidget.Pivot.Center);
			
			RgSprite mask5 = RgCreator.CreateSprite(mWinPetEvolution, UtilUI.Anchor_Base, "panel_bg_9", 239, 104,
				3, UIWidget.Pivot.Center);
			mask5.SetStyle(UIBasicSprite.Type.Sliced);
			mask5.SetWH(413, 87);
			
			
			// The pet painting is created off screen at x -1000 and slid in; CloseWin slides it
			// back out with ContLeftOutEffect.
			mBgCont = UWinTool.CreatPetPainted(this, -1000f, -86f, 5, 13, 2, true, 2, true);
			UtilUI.ContLeftShowEffect(mBgCont, -323f, 0.35f, -800);
			
			// Gold and gem counters of the player, placed in the top-left corner.
			mGoldLabel = UtilIcon.GetResourceIcon(mWinPetEvolution, -77, 273, 1, Cf.ItemKindEnum.Gold, Vector3.zero);
			
			mGemLabel =  UtilIcon.GetResourceIcon(mWinPetEvolution, -77, 233, 1, Cf.ItemKindEnum.Gem, Vector3.zero);
			
		}
		
		void UpdateStrengthPetInfo()
		{
			// Destroys the previous panel and builds a new one, so this method can be called after
			// every state change without stacking widgets.
			mPetEvolutionInfo = UtilG.Destory(mPetEvolutionInfo);
			mPetEvolutionInfo = RgCreator.CreateContainer(mWinPetEvolution, "mPetEvolutionInfo", 237, 196, 10);
			//强化等级文字显示
			
			const int tId = 391;
			const int tDesc = 392;
			const int tStar = 393;
			const int tAtk = 394;
			
			// With no target chosen, only the two prompt texts are drawn and the stat columns are
			// skipped.
			if (mSeletPetUnit == null) {
				
				RgLabel tExp = RgCreator.CreateText(mPetEvolutionInfo, Lang.inst().Get(2, 407), -110, 29, 3, 20, UIWidget.Pivot.Left,
					0, 0xFAECBBFF);
				tExp.SetColor(0xF39700FF);
				tExp.SetShadow(Color.black, 1, 1);
				
				RgLabel tExpMax = RgCreator.CreateText(mPetEvolutionInfo, Lang.inst().Get(2, 408), -110, 13, 3, 20, UIWidget.Pivot.TopLeft,
					0, 0xFAECBBFF);
				
				tExpMax.SetColor(Color.white);
				tExpMax.SetShadow(Color.black, 1, 1);
				tExpMax.SetMaxWidth(320);
				
				return;
			}
			
			// The target's icon uses ClickPetIcon as its handler, so clicking it goes through the
			// same-id branch there and clears the whole selection.
			mSelectIconCont = UtilIcon.GetUnitIconTwo(mSeletPetUnit, mPetEvolutionInfo, -163, -5, 6, 1f, 0, this.ClickPetIcon, true, true, false);
			
			// Number shown in the top-right cell, indexed by star: star 2 shows 20, and its
			// preview at star 3 shows 25. Indexes up to 7 are defined, and both star and star+1
			// (capped at MaxStar) are used.
			int[] tStarArray = new int[] { 0, 15, 20, 25, 30, 35, 40, 50 };
			// 文字间隔距离
			const int tGap = 22;
			//2行行距
			const int tGapRow = 25;
			//列距
			int tGapCol = 168;
			
			//当前等级
			RgLabel mNatureLv = RgCreator.CreateText(mPetEvolutionInfo, "MaxLv", -119 + tGapCol, -3 + tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			
			RgLabel mNatureDesc = RgCreator.CreateText(mPetEvolutionInfo, Lang.inst().Get(2, tId), -119, -3 + tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			
			RgLabel mNatureStar = RgCreator.CreateText(mPetEvolutionInfo, Lang.inst().Get(2, tDesc), -119, -3, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			
			RgLabel mNatureAtk = RgCreator.CreateText(mPetEvolutionInfo, Lang.inst().Get(2, tStar), -119, -3 - tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			
			RgLabel mNatureHp = RgCreator.CreateText(mPetEvolutionInfo, Lang.inst().Get(2, tAtk), -119 + tGapCol, -3, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			
			RgLabel mNatureDef = RgCreator.CreateText(mPetEvolutionInfo, Lang.inst().Get(2, 395), -119 + tGapCol, -3 - tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			
			mNatureLv.SetColor(0xFFF799FF);
			mNatureDesc.SetColor(0xFFF799FF);
			mNatureStar.SetColor(0xFFF799FF);
			mNatureHp.SetColor(0xFFF799FF);
			mNatureAtk.SetColor(0xFFF799FF);
			mNatureDef.SetColor(0xFFF799FF);
			
			//箭头图标
			for (int i = 0; i < 6; i++) {
				// i/3 picks the column (x -9 or 159) and the y term restarts for the second
				// column: i = 0, 1, 2 give y 23, -2, -27, and i = 3, 4, 5 give the same values
				// again. This puts one arrow on each of the three label rows (22, -3, -28) in both
				// columns.
				RgSprite tArrow = RgCreator.CreateSprite(mPetEvolutionInfo, UtilUI.Anchor_Base, "flag_22", -9 + (i / 3) * tGapCol, 22 - tGapRow * i - 1 + (i / 3) * tGapRow * 3 + 2,
					3, UIWidget.Pivot.Center);
				tArrow.SetScale(0.5f);
			}
			
			//当前等级数据
			RgLabel tNatureLvNum = RgCreator.CreateText(mPetEvolutionInfo, "" + tStarArray[mSeletPetUnit.star], -17 + tGapCol, -3 + tGapRow, 2, tGap, UIWidget.Pivot.Right,
				0, 0xFAECBBFF);
			RgLabel tNatureStarNum = RgCreator.CreateText(mPetEvolutionInfo, "" + mSeletPetUnit.lv, -17, -3 + tGapRow, 2, tGap, UIWidget.Pivot.Right,
				0, 0xFAECBBFF);
			RgLabel tNatureAtkNum = RgCreator.CreateText(mPetEvolutionInfo, "" + mSeletPetUnit.star, -17, -3, 2, tGap, UIWidget.Pivot.Right,
				0, 0xFAECBBFF);
			RgLabel tNatureHpNum = RgCreator.CreateText(mPetEvolutionInfo, "" + mSeletPetUnit.atkBase, -17, -3 - tGapRow, 2, tGap, UIWidget.Pivot.Right,
				0, 0xFAECBBFF);
			RgLabel tNatureDefNum = RgCreator.CreateText(mPetEvolutionInfo, "" + mSeletPetUnit.hpBase, -17 + tGapCol, -3, 2, tGap, UIWidget.Pivot.Right,
				0, 0xFAECBBFF);
			RgLabel tNatureIntelligenceNum = RgCreator.CreateText(mPetEvolutionInfo, "" + mSeletPetUnit.defBase, -17 + tGapCol, -3 - tGapRow, 2, tGap, UIWidget.Pivot.Right,
				0, 0xFAECBBFF);
			tNatureLvNum.CancelOutline();
			tNatureStarNum.CancelOutline();
			tNatureAtkNum.CancelOutline();
			tNatureDefNum.CancelOutline();
			tNatureHpNum.CancelOutline();
			tNatureIntelligenceNum.CancelOutline();
			
			tNatureLvNum.SetMaxWidthAndHeight(50, 18);
			tNatureStarNum.SetMaxWidthAndHeight(50, 18);
			tNatureAtkNum.SetMaxWidthAndHeight(50, 18);
			tNatureDefNum.SetMaxWidthAndHeight(50, 18);
			tNatureHpNum.SetMaxWidthAndHeight(50, 18);
			tNatureIntelligenceNum.SetMaxWidthAndHeight(50, 18);
			
			//绿色数据
			RDUnit tNewUnitData = new RDUnit();
			
			tNewUnitData.kindId = mSeletPetUnit.kindId;
			tNewUnitData.hp = mSeletPetUnit.hp;
			tNewUnitData.atk = mSeletPetUnit.atk;
			tNewUnitData.def = mSeletPetUnit.def;
			tNewUnitData.atkSpeed = mSeletPetUnit.atkSpeed;
			
			if (mSeletPetUnit.star >= MaxStar) {
				tNewUnitData.star = mSeletPetUnit.star;
			} else {
				tNewUnitData.star = mSeletPetUnit.star + 1;
			}
			
			
			tNewUnitData.kindFunc = mSeletPetUnit.kindFunc;
			tNewUnitData.element = mSeletPetUnit.element;
			
			//进化后等级数据
			RgLabel tNatureLvPro = RgCreator.CreateText(mPetEvolutionInfo, "" + tStarArray[tNewUnitData.star], -2 + tGapCol, -3 + tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			// The level after evolution is always shown as 1.
			RgLabel tNatureStarPro = RgCreator.CreateText(mPetEvolutionInfo, "" + 1, -2, -3 + tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			RgLabel tNatureAtkPro = RgCreator.CreateText(mPetEvolutionInfo, "" + tNewUnitData.star, -2, -3, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			// Each preview stat calls UWinStrength.CurrentProperty again on the preview unit with
			// argument 1 and truncates the result to int.
			RgLabel tNatureHpPro = RgCreator.CreateText(mPetEvolutionInfo, "" + (int)UWinStrength.CurrentProperty(tNewUnitData, 1).atk, -2, -3 - tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			RgLabel tNatureDefPro = RgCreator.CreateText(mPetEvolutionInfo, "" + (int)UWinStrength.CurrentProperty(tNewUnitData, 1).hp
				, -2 + tGapCol, -3, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			RgLabel tNatureIntelligenceProm = RgCreator.CreateText(mPetEvolutionInfo, "" + (int)UWinStrength.CurrentProperty(tNewUnitData, 1).def, -2 + tGapCol, -3 - tGapRow, 2, tGap, UIWidget.Pivot.Left,
				0, 0xFAECBBFF);
			//绿色
			tNatureStarPro.SetColor(0x6FBA2CFF);
			tNatureLvPro.SetColor(0x6FBA2CFF);
			tNatureAtkPro.SetColor(0x6FBA2CFF);
			tNatureHpPro.SetColor(0x6FBA2CFF);
			tNatureDefPro.SetColor(0x6FBA2CFF);
			tNatureIntelligenceProm.SetColor(0x6FBA2CFF);
			
			tNatureStarPro.CancelOutline();
			tNatureLvPro.CancelOutline();
			tNatureAtkPro.CancelOutline();
			tNatureHpPro.CancelOutline();
			tNatureDefPro.CancelOutline();
			tNatureIntelligenceProm.CancelOutline();
			
			
			tNatureStarPro.SetMaxWidthAndHeight(50, 18);
			tNatureLvPro.SetMaxWidthAndHeight(50, 18);
			tNatureAtkPro.SetMaxWidthAndHeight(50, 18);
			tNatureHpPro.SetMaxWidthAndHeight(50, 18);
			tNatureDefPro.SetMaxWidthAndHeight(50, 18);
			tNatureIntelligenceProm.SetMaxWidthAndHeight(50, 18);
		}
		
		/// <summary>
		/// Listener parameter index 2 holds the clicked unit. This handler removes that unit's hook
		/// and clears the target, then rebuilds the info panel and the button row; material state
		/// is left as it is.
		/// </summary>
		void ClickPetInfoIcon(GameObject _go)
		{
			List<object> tListenerParams = (List<object>)RgView.GetListener(_go).parameter;
			RDUnit tUnit = (RDUnit)tListenerParams[2];
			if (tUnit == null) {
				return;
			}
			CreateHook(tUnit.id, 0);
			mSeletPetUnit = null;
			UpdateStrengthPetInfo();
			UpdatePetEvolutionBtnCont();
		}
		
		
		/// <summary>
		/// Recomputes the required item counts for the selected pet's star and shows each as
		/// owned/required. If no pet is selected, the counts from the previous call are kept.
		/// </summary>
		void UpdatePetEvolutionInfo()
		{
			mPetEvolutionProInfo = UtilG.Destory(mPetEvolutionProInfo);
			mPetEvolutionProInfo = RgCreator.CreateContainer(mWinPetEvolution, "mPetEvolutionProInfo",
				0, 0, 2, 0);
			int tTextSize = 20;
			RDUnit tUnit = mSeletPetUnit;
			if (tUnit != null)
			{
				// The evolve-point string for this star is split on ';' and each entry after the
				// first on ','. Only the second value of entries 1 and 2 is used: for head;x,3;y,5
				// the counts are 3 and 5. A string with fewer than three entries resets both
				// counts to 0.
				if (!string.IsNullOrEmpty(RDUnitExp.GetMaxEvolvePoint(tUnit.star)))
				{
					string evolveItem = RDUnitExp.GetMaxEvolvePoint(tUnit.star);
					string[] evolveItemNumThriesArray = evolveItem.Split(new char[] { ';' });

					if (evolveItemNumThriesArray.Length > 2)
					{
						for (int i = 1; i < evolveItemNumThriesArray.Length; i++)
						{
							string[] evolveItemNumTwoArray = evolveItemNumThriesArray[i].Split(new char[] { ',' });
							if (i == 1)
							{
								evolutionOneNum = int.Parse(evolveItemNumTwoArray[1]);
							}
							else if (i == 2)
							{
								evolutionTwoNum = int.Parse(evolveItemNumTwoArray[1]);
							}

						}

						UtilG.Log("evolveItemNum = " + evolutionOneNum + "evolveItemNum2 = " + evolutionTwoNum);
					}
					else
					{
						evolutionOneNum = 0;
						evolutionTwoNum = 0;
					}

				}
				else
				{
					evolutionOneNum = 0;
					evolutionTwoNum = 0;
				}
			}
			string tMaxString = string.Empty;
			string tMinString = string.Empty;
			// NGUI colour tags mark the owned count green when it covers the requirement and red
			// otherwise: owning 4 of a required 5 renders the 4 in red, followed by /5.
			if (evolutionTwoNum <= Dt.inst.dCub.dan2)
			{
				//升星消耗数量颜色
				tMaxString = "[00ff00]" + Dt.inst.dCub.dan2 + "[-]/" + evolutionTwoNum;
			}
			else
			{
				//升星消耗数量颜色
				tMaxString = "[ff0000]" + Dt.inst.dCub.dan2 + "[-]/" + evolutionTwoNum;
			}


			if (evolutionOneNum <= Dt.inst.dCub.dan)
			{
				//升星消耗数量颜色
				tMinString = "[00ff00]" + Dt.inst.dCub.dan + "[-]/" + evolutionOneNum;
			}
			else
			{
				//升星消耗数量颜色
				tMinString = "[ff0000]" + Dt.inst.dCub.dan + "[-]/" + evolutionOneNum;
			}
			RgLabel tMaxExp = RgCreator.CreateText(mPetEvolutionProInfo, tMaxString, 226, 78, 10, tTextSize, UIWidget.Pivot.Center);
			tMaxExp.SetMaxWidth(tTextSize * 5);
			RgLabel tMinExp = RgCreator.CreateText(mPetEvolutionProInfo, tMinString, 395, 78, 10, tTextSize, UIWidget.Pivot.Center);
			tMinExp.SetMaxWidth(tTextSize * 5);
			
		}
		
		/// <summary>
		/// Rebuilt on each change like the info panel. The cost is 0 while nothing is selected or
		/// the target is already at MaxStar.
		/// </summary>
		void UpdatePetEvolutionBtnCont()
		{
			mPetEvolutionBtnCont = UtilG.Destory(mPetEvolutionBtnCont);
			mPetEvolutionBtnCont = RgCreator.CreateContainer(mWinPetEvolution, "mPetEvolutionBtnCont",
				0, 0, 5, 0);
			
			int tCost = 0;
			if ((mSeletPetUnit != null) && (mSeletPetUnit.star < UWinPetEvolution.MaxStar)) {
				tCost = mCostArray[mSeletPetUnit.star];
			}
			
			RgCreator.CreateText(mPetEvolutionBtnCont, Lang.inst().Get(2, 396), 77, -263, 5, 22, UIWidget.Pivot.Center);
			
			RgLabel tGlodText = RgCreator.CreateText(mPetEvolutionBtnCont, "NGUI/Font/num", "" + Mathf.RoundToInt(tCost), 168, -263, 5, 22, UIWidget.Pivot.Left);
			
			RgSprite tGlodIcon = RgCreator.CreateSprite(mPetEvolutionBtnCont, UtilUI.Anchor_Base, "gold_icon", 144, -260, 5, UIWidget.Pivot.Center);
			
			tGlodIcon.SetScale(0.5f);
			
			RgSprite tBg = RgCreator.CreateSprite(mPetEvolutionBtnCont, UtilUI.Anchor_Base, "bg_3", 385.5f, -260, 1, UIWidget.Pivot.Center);
			
			RgSprite tPressBg = RgCreator.CreateSprite(mPetEvolutionBtnCont, UtilUI.Anchor_Base, "btn_3", 385.5f, -260, 2, UIWidget.Pivot.Center);
			tPressBg.SetStyle(UIBasicSprite.Type.Sliced);
			tPressBg.active = false;
			RgSprite tSpText = RgCreator.CreateSprite(mPetEvolutionBtnCont, "externalNGUI/Atlas/Text/Text", "jinhua", 385.5f, -260, 10, UIWidget.Pivot.Center);
			
			UIEventListener tSpEventLis = tBg.GetEventLis(false);
			// The pressed sprite is visible only while the button is held; the click itself goes
			// to EvolveClick.
			tSpEventLis.onPress += delegate(GameObject _obj, bool _press) {
				tPressBg.active = _press;
			};
			
			tSpEventLis.onClick += EvolveClick;
		}
		
		/// <summary>
		/// Checks run in order and stop at the first failing one: a target is chosen, the material
		/// count and star match, and gold is enough. Only then does a confirmation appear, and the
		/// request is sent only from its confirm callback.
		/// </summary>
		void EvolveClick(GameObject _obj)
		{
			
			if (mSeletPetUnit == null) {
				
				UWinTool.ShowSubmitAlert(mWinPetEvolution, Lang.inst().Get(2, 397), 100);
				
				return;
			}
			bool tFlag = false;
			
			// The number of materials must equal the target's star, so a 3-star target needs
			// exactly three materials.
			if (mPetMaterialDic.Count == mSeletPetUnit.star) {
				foreach (int key in mPetMaterialDic.Keys) {
					if (mPetMaterialDic[key].star == mSeletPetUnit.star)
					{
						tFlag = true;
					}
					else
					{
						tFlag = false;
					}
				}
			} else {
				tFlag = false;
			}
			
			if (!tFlag) {
				UWinTool.ShowSubmitAlert(mWinPetEvolution, Lang.inst().Get(2, 398), 100);
				
				return;
			}
			
			// The gold requirement comes from RDPetMoney rather than mCostArray, indexed by
			// star-1: a 1-star target reads element 0. It is compared with Dt.inst.dCub.s.
			int tEvolveMoneyMax = UtilG.Int(RDPetMoney.GetPetMoney(1)[mSeletPetUnit.star-1]);
			if (Dt.inst.dCub.s < tEvolveMoneyMax) {
				UWinTool.ShowSubmitAlert(mWinPetEvolution, Lang.inst().Get(2, 116), 100);
				
				return;
			}
			
			// During guide step fifteen, sub-step 6 is advanced to 7 before the confirmation
			// opens; the confirm callback and EvloveEffect both check for 7.
			if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen && Cf.GUIDE_STEP_IDX == 6) {
				Cf.GUIDE_STEP_IDX = 7;
				GuideManager.DoCompulsionGuide(this, UI.instance.uMain);
			}
			
			UWinTool.ShowSubmitAlert(mWinPetEvolution, Lang.inst().Get(2, 401), 100,
				delegate() {
					
					// Joins the material ids with commas and no leading comma: ids 12 and 40 give
					// "12,40". The request then sends the target id as a and this list as b.
					string petIdListStr = string.Empty;
					foreach (int key in mPetMaterialDic.Keys) {
						if (string.IsNullOrEmpty(petIdListStr)) {
							petIdListStr += string.Empty + mPetMaterialDic[key].id;
						} else {
							petIdListStr += "," + mPetMaterialDic[key].id;
						}
					}
					RgNetwork.SendHttp(mRt, "action", "&key=e2&a=" + mSeletPetUnit.id + "&b=" + petIdListStr);
					//引导第四阶段生物进化后的引导
					if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen && Cf.GUIDE_STEP_IDX == 7) {
						GuideManager.ShelterGuide();
					}
                    
				}, null, 2, false);
		}
		
		/// <summary>
		/// Rebuilds the scrollable grid: 4 columns spaced 99 apart and rows spaced 90 apart, inside
		/// a 394x250 mask. Each icon is created on its own delayed callback, so mPetEvolutionData
		/// is cleared first and fills gradually after this method returns.
		/// </summary>
		public void AddPetTeam()
		{
			
			mPetEvolutionData.Clear();
			
			mPetTeamCont = UtilG.Destory(mPetTeamCont);
			
			mPetTeamCont = RgCreator.CreateContainer(mWinPetEvolution, "mPetTeamCont", 0, 0, 5);
			
			RgContainer tScroll = UtilUI.SetScrollBar(mPetTeamCont, 250, 10);
			
			tScroll.X = 441;
			
			tScroll.Y = -75f;
			
			UIScrollBar tComponent = tScroll.go.GetComponent<UIScrollBar>();
			
			// The mask clips the grid to its 394x250 view; all icons are parented to it and
			// dragged through its parent's scroll view.
			RgContainer tMask = UtilUI.CreateMask(mPetTeamCont, new Vector3(224, -73, 0), new Vector4(0, 0, 394, 250), 4, 0);
			
			int tLeng = 4;
			int tDistance = 99;
			if (mPetList != null) {
				int tcontrast = mPetList.Count;
				RgSprite pWhiteBg = RgCreator.CreateSprite(tMask, UtilUI.Anchor_Base, "bg_white", 0, 133,
					1, UIWidget.Pivot.Top);
				
				pWhiteBg.SetStyle(UIBasicSprite.Type.Sliced);
				
				pWhiteBg.SetColor(0x00000001);
				
				// Drag background height: count/4+1 rows at 90 each once that exceeds 3 rows,
				// otherwise the 250 view height. 14 pets give 14/4+1 = 4 rows, so 360.
				if (tcontrast / tLeng + 1 > 3)
					pWhiteBg.SetWH(394, (tcontrast / tLeng + 1) * 90);
				else
					pWhiteBg.SetWH(394, 250);
				pWhiteBg.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, tComponent);
				for (int i = 0; i < tcontrast; i++) {
					tMask.RegisterDelay(delegate(object[] _params) {
						
						int tIndex = (int)_params[0];
						
						RDUnit tUnit = mPetList[tIndex];
						
						// Column is index mod 4 and row is index div 4: index 5 sits at (-150+99,
						// 85-90) = (-51, -5).
						Vector2 tPos = new Vector2(-150 + (tIndex % tLeng) * tDistance, 85 - (tIndex / tLeng) * 90);
						
						RgContainer mCont = UtilIcon.GetUnitIconTwo(tUnit, tMask, tPos.x, tPos.y, 4, 1f, 2, this.ClickPetIcon, true, true, true);
						
						RgSprite mHook = RgCreator.CreateSprite(mCont, UtilUI.Anchor_Base, "hook_1", -20, 20
							, 40, UIWidget.Pivot.Center);
						mHook.active = false;
						RgSprite mHook1 = RgCreator.CreateSprite(mCont, UtilUI.Anchor_Base, "hook_2", -20, 20
							, 40, UIWidget.Pivot.Center);
						mHook1.active = false;
						List<RgSprite> tHookList = new List<RgSprite>();
						tHookList.Add(mHook);
						tHookList.Add(mHook1);
						// Locked, defence and guild-defence pets get a lock icon; AddBlackMask and
						// ClickPetIcon also refuse them as materials.
						if (tUnit.locked || (tUnit.defence == true) || (tUnit.guildef == true)) {
							RgSprite mLockSp = RgCreator.CreateSprite(mCont, UtilUI.Anchor_Base, "lock_3",
								22.2f, 21.3f, 8, UIWidget.Pivot.Center);
						}
						RgSprite mUseLimitMask = RgCreator.CreateSprite(mCont, UtilUI.Anchor_Base, "panel_bg_10",
							0, 0, 10, UIWidget.Pivot.Center);
						mUseLimitMask.SetColor(0x00000060);
						mUseLimitMask.active = false;
						// The dimming sprite starts visible for pets that cannot become a target:
						// below their level cap, already at MaxStar, or of material kind.
						if ((tUnit.lv < tUnit.lvMax) || (tUnit.star >= UWinPetEvolution.MaxStar) || (tUnit.kindFunc == Cf.AtkOrDef.Material)) {
							mUseLimitMask.active = true;
						}
						
						object[] tParams = new object[] {
							tUnit.id,
							tUnit,
							tHookList,
							mCont,
							tMask,
							mUseLimitMask
						};
						
						// Dictionary.Add throws on a duplicate key, which is why the dictionary is
						// cleared at the start of AddPetTeam.
						mPetEvolutionData.Add(tUnit.id, tParams);
						
					},
						(i + 1) * 0.03f//给滑轮一帧时间添加背包icon
					, new object[] {
							i
						});
				}
			}
		}
		//添加黑色阻挡层  和 是否可被选择层
		void ClickState(int id, bool _click)
		{
			
			if (mPetEvolutionData.ContainsKey(id)) {
				
				object[] tParams = mPetEvolutionData[id];
				
				RgSprite tSpTwo = (RgSprite)tParams[5];
				RgContainer tContTwo = (RgContainer)tParams[3];
				if (_click) {
					
					tSpTwo.active = false;
					
				} else {
					
					tSpTwo.active = true;
				}
			} else {
				RegisterDelay(delegate() {
					if (!mPetEvolutionData.ContainsKey(id)) {
						return;
					}

					object[] tParams = mPetEvolutionData[id];

					RgSprite tSpTwo = (RgSprite)tParams[5];
					RgContainer tContTwo = (RgContainer)tParams[3];
					if (_click)
					{

						tSpTwo.active = false;

					}
					else
					{

						tSpTwo.active = true;
					}
				},3f );
			}
		}
		
		/// <summary>
		/// Listener parameters: index 2 is the unit and index 4 the container to shake on
		/// rejection. Pets at MaxStar, pets below their cap while no target is chosen, and
		/// material-kind pets are refused with a prompt, an error sound and a shake.
		/// </summary>
		void ClickPetIcon(GameObject _go)
		{
			List<object> tListenerParams = (List<object>)RgView.GetListener(_go).parameter;
			RDUnit tUnit = (RDUnit)tListenerParams[2];
			RgContainer cont = (RgContainer)tListenerParams[4];
			if (tUnit == null) {
				return;
			}
			
			if (tUnit.star >= UWinPetEvolution.MaxStar) {
				UWinTool.ShowTextPrompt(mWinPetEvolution, Lang.inst().Get(2, 402, UWinPetEvolution.MaxStar), 10, 0f);
				Sound.instance.Play("internalSound/Sound/UIError");
				if(cont != null)
				{
					UtilUI.SetShakeEffectWithAtten(cont);
				}
				return;
			}
			
			if ((tUnit.lv < tUnit.lvMax) && (mSeletPetUnit == null)) {
				UWinTool.ShowTextPrompt(mWinPetEvolution, Lang.inst().Get(2, 403, tUnit.lv, tUnit.lvMax), 10, 0f);
				Sound.instance.Play("internalSound/Sound/UIError");
				if(cont != null)
				{
					UtilUI.SetShakeEffectWithAtten(cont);
				}
				return;
			}
			
			if (tUnit.kindFunc == Cf.AtkOrDef.Material) {
				UWinTool.ShowTextPrompt(mWinPetEvolution, Lang.inst().Get(2, 404), 10, 0f);
				Sound.instance.Play("internalSound/Sound/UIError");
				if(cont != null)
				{
					UtilUI.SetShakeEffectWithAtten(cont);
				}
				return;
			}
			
			// With no target yet, the clicked pet becomes the target and gets hook 1.
			if (mSeletPetUnit == null) {
				UtilG.Log("11111");
				mSeletPetUnit = tUnit;
				CreateHook(tUnit.id, 1);
			} else {
				UtilG.Log("222222");
				//是否选择的是已选择的头像
				if (tUnit.id == mSeletPetUnit.id) {
					UtilG.Log("333333");
					mSeletPetUnit = null;
					CreateHook(tUnit.id, 0);
					//清空列表所有强化次数图标
					for (int i = 0; i < mPetList.Count; i++) {
						CreateHook(mPetList[i].id, 0);
					}

					if (mStrengthContDic != null)
					{
						UtilG.Log("9999999999");

						foreach (int key in mStrengthContDic.Keys)
						{
							UtilG.Destory(mStrengthContDic[key]);
						}

						mStrengthContDic.Clear();

						//强化次数图标显示位
						for (int i = 1; i < MaxStar; i++)
						{
							mStrengthContDic.Add(i, null);
						}
					}
					mPetMaterialDic.Clear();
					mPetPosDic.Clear();
				} else {
					UtilG.Log("444444");
					//如果此次记录发现要增加的宠物已存在，那么说明此次选择中是去掉此封灵纸
					if (mPetMaterialDic.ContainsKey(tUnit.id)) {
						UtilG.Log("55555");
						CreateHook(tUnit.id, 0);
						mStrengthContDic[mPetPosDic[tUnit.id]] = UtilG.Destory(mStrengthContDic[mPetPosDic[tUnit.id]]);
						mPetMaterialDic.Remove(tUnit.id);
						mPetPosDic.Remove(tUnit.id);
					} else if (mPetMaterialDic.Count >= mSeletPetUnit.star) {
						UtilG.Log("77777777");
					} else if ((mSeletPetUnit.star == tUnit.star) && !tUnit.defence && !tUnit.locked && !tUnit.guildef) {
						UtilG.Log("666666");
						CreateHook(tUnit.id, 2);
						mPetMaterialDic.Add(tUnit.id, tUnit);
						
						// The icon goes into the first free key, in enumeration order, that is no
						// higher than the target's star. With a 3-star target and slot 1 already
						// filled, slot 2 is used at x = 76+82 = 158.
						foreach (int key in mStrengthContDic.Keys) {
							if ((key <= mSeletPetUnit.star) && (mStrengthContDic[key] == null)) {
								
								// Slot icons also use ClickPetIcon, so clicking one takes the
								// already-a-material branch and removes that material.
								mStrengthContDic[key] = UtilIcon.GetUnitIconTwo(tUnit, mWinPetEvolution, 76 + (key - 1) * 82, 104, 5,1f, 0, this.ClickPetIcon, true, true, true);
								
								mPetPosDic.Add(tUnit.id, key);
								
								break;
							}
						}
					} else {
						UtilG.Log("888888888");
					}
				}
			}
			// Every branch that reaches this point redraws the info panel, cost, star markers and
			// masks from the updated selection state.
			UpdateStrengthPetInfo();
			UpdatePetEvolutionBtnCont();
			AddEvolutionStar();
			//提示是否继续点击
			AddBlackMask();
			if ((tUnit.lv < tUnit.lvMax) || (tUnit.star >= UWinPetEvolution.MaxStar) || (tUnit.kindFunc == Cf.AtkOrDef.Material)) {
				object[] tNewDatas = mPetEvolutionData[tUnit.id];
				RgContainer tNewCont = (RgContainer)tNewDatas[3];
			}
		}
		
		/// <summary>
		/// 0 clears both hooks, 1 shows only hook_1 (the target) and 2 shows only hook_2 (a
		/// material); other values change nothing. Ids whose icon has not been created yet are
		/// skipped.
		/// </summary>
		void CreateHook(int id, int hook = 0)
		{
			
			if (!mPetEvolutionData.ContainsKey(id)) {
				return;
			}
			
			object[] tDatas = mPetEvolutionData[id];
			List<RgSprite> tHookList = (List<RgSprite>)tDatas[2];
			
			if (hook == 0) {
				tHookList[0].active = false;
				tHookList[1].active = false;
			} else if (hook == 1) {
				tHookList[0].active = true;
				tHookList[1].active = false;
			} else if (hook == 2) {
				tHookList[0].active = false;
				tHookList[1].active = true;
			}
			
		}
		
		/// <summary>
		/// Draws, in each of material slots 1..star, a group of star sprites equal to the target's
		/// star. A 2-star target shows two slots each with stars at x -15 and +15. Star counts
		/// outside 1..5 hit the default case and draw no sprites.
		/// </summary>
		void AddEvolutionStar()
		{
			mEvolutionStarCont = UtilG.Destory<RgContainer>(mEvolutionStarCont);
			
			if (mSeletPetUnit != null)
			{
				mEvolutionStarCont = RgCreator.CreateContainer(mWinPetEvolution, "mEvolutionStarCont",
				                                               0, 0, 0);
				
				// Slot i+1 sits at x = 76 + i*82, the same position as the matching frame and slot
				// icon.
				for (int i = 0; i < mSeletPetUnit.star; i++)
				{
					
					RgContainer tStarCont = RgCreator.CreateContainer(mEvolutionStarCont, "tStarCont", 76 + i * 82,
					                                                  104, 0);
					switch(mSeletPetUnit.star)
					{
					case 1:
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8", 
						                       0, 0
						                       , 3, UIWidget.Pivot.Center);
						break;
					case 2:
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       -15, 0
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       15, 0
						                       , 3, UIWidget.Pivot.Center);
						break;
					case 3:
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       0, 10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       -12, -10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       12, -10
						                       , 3, UIWidget.Pivot.Center);
						break;
					case 4:
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       12, 10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       12, -10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       -12, 10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       -12, -10
						                       , 3, UIWidget.Pivot.Center);
						break;
					case 5:
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       10, 10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       -10, 10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       -20, -10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       0, -10
						                       , 3, UIWidget.Pivot.Center);
						RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "star_8",
						                       20, -10
						                       , 3, UIWidget.Pivot.Center);
						break;
					default:
						break;
					}
					
				}
				
			}
			
			AddBlackMask();
			
		}
		
		
		/// <summary>
		/// With a target chosen, the target and every unprotected pet of the same star are
		/// selectable and all others are dimmed. With no target, pets at their level cap and below
		/// MaxStar are selectable, the same rule InitDate uses to put pets first.
		/// </summary>
		void AddBlackMask()
		{
			if (mSeletPetUnit != null)
			{
				for (int i = 0; i < mPetList.Count; i++)
				{
					if ((mSeletPetUnit.id != mPetList[i].id))
					{
						if (mSeletPetUnit.star == mPetList[i].star)
						{
							if (mPetList[i].defence || mPetList[i].locked || mPetList[i].guildef)
							{
								ClickState(mPetList[i].id, false);
							}
							else
							{
								ClickState(mPetList[i].id, true);
							}

						}

						else
						{
							ClickState(mPetList[i].id, false);
						}


					}
					else
					{
						ClickState(mPetList[i].id, true);
					}

				}

			}
			else
			{
				for (int i = 0; i < mPetList.Count; i++)
				{
					if (mPetList[i].lv >= mPetList[i].lvMax && mPetList[i].star < UWinPetEvolution.MaxStar)
					{
						ClickState(mPetList[i].id, true);
					}
					else
					{
						ClickState(mPetList[i].id, false);
					}

				}
			}
		}
		
		/// <summary>
		/// Starts the success sequence. The cover at depth 30 blocks input to the window while
		/// effects play. After 1 second the summon view opens, and its callback starts
		/// EvloveEffect.
		/// </summary>
		public void UpdateEvolutionSuccess()
		{
			Sound.instance.Play("externalSound/Effect/shishenjinhua");
			
			//进化动效
			mEvolutionCover = UtilG.Destory<RgContainer>(mEvolutionCover);
			
			mEvolutionCover = RgCreator.CreateContainer(mWinPetEvolution, "mEvolutionCover",
			                                            0, 0, 30, 0);
			mEvolutionCover.SetPanel(false).depth = 30;
			mEvolutionCover.SetPanel(false).sortingOrder = 10;
			UtilUI.CreateCoverLayer(mEvolutionCover, 0x00000001);
			
			GameObject tParticle = Util3D.PlayParticleEffect(mWinPetEvolution.tf, "Effect/Rg/Prefab/hecheng",
			                                                 new Vector3(72f, 196f, 0f));
			UtilG.SetTreeLayer(tParticle.transform, "Layer_UI");
			
			mWinPetEvolution.RegisterDelay(delegate() {
				//召唤放大框
				ESummon.Create(this, mRt, mSeletPetUnit, 
				               delegate() {
					
					EvloveEffect();
					
				},Cf.BuildEnum.Strength, 2);
				
				
			},1f);
			
		}
		
		/// <summary>
		/// Plays the star animation over an input-blocking cover. When it finishes, the guide is
		/// removed at step fifteen sub-step 7, skill level-ups are checked against the refreshed
		/// unit, and the result card is shown.
		/// </summary>
		public void EvloveEffect()
		{
			mEvolveEffectCont = UtilG.Destory<RgContainer>(mEvolveEffectCont);
			
			mEvolveEffectCont = RgCreator.CreateContainer(this, "mEvolveEffectCont", 0, 0, 0);
			
			RgSprite bg = UtilUI.CreateCoverLayer(mEvolveEffectCont, 0x00000001);
			
			
			
			StarEffect(mEvolveEffectCont, mSeletPetUnit,
			           delegate() {
				
				//移除指引
				if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen && Cf.GUIDE_STEP_IDX == 7) {
					GuideManager.RemoveGuideCont();
				}
				
				// Replaced by the entry in the data list with the same id as the target, which
				// carries the post-evolution data; if several match, the last one wins.
				RDUnit tUnit = new RDUnit();
				
				for(int i = 0; i < Dt.inst.dPetTest.unitList.Count; i ++)
				{
					if(mSeletPetUnit.id == Dt.inst.dPetTest.unitList[i].id)
					{
						tUnit = Dt.inst.dPetTest.unitList[i];
					}
				}
				
				if(tUnit != null)
				{
					CheckSkillUpdate(tUnit);
				}
				
				//弹出升级后的英雄卡
				MDele.MCallback tCardFinish = delegate() {
					
					mEvolutionCover = UtilG.Destory(mEvolutionCover);
					
					UpdateStrengthPetInfo();
					
					UpdatePetEvolutionBtnCont();
					
					UpdatePetItemIcon();
					
					//引导第四阶段生物进化后的引导
					if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen && Cf.GUIDE_STEP_IDX == 7) {
						Cf.GUIDE_STEP_IDX = 8;
						UI.instance.uMain.UpdateGuide();
					}
					
					//清除进化召唤界面
					ESummon.instance.EvoloveFinish();
					
				};
				
				// The same callback is passed for both card callbacks, so either way the card ends
				// leads to the same refresh.
				UWinTool.ShowMonsterCard(this, tCardFinish, tCardFinish, 1, 1, 0, 0, 5, tUnit);

				
			});

		}
		
		/// <summary>
		/// Shows star+1 icons in a scaled-in row. Counts above 5 switch to diamond sprites minus 5,
		/// so a 5-star unit shows one diamond. If star+1 exceeds 7, the method returns before
		/// _finish, and the follow-up steps of the caller do not run.
		/// </summary>
		void StarEffect(RgContainer _parent, RDUnit _unit, MDele.MCallback _finish = null)
		{
			
			RgContainer tStarCont = RgCreator.CreateContainer(_parent, "mEvolveEffectCont", 0f, 200f, 0);
			

			int tStar = _unit.star + 1;
			if (tStar > 7)
			{
				UtilG.LogWarning("已经不能进化了");
				return;
			}

			
			Color tIconColor = Color.white;
			
			string tSuffix = "star";
			
			if (_unit != null) {
				if (tStar > 5) {
					tStar -= 5;
					tSuffix = "diamond";
				}
				
				// Tint: yellow when the unit can awaken and has a result, the second colour when
				// it has awaken-from data, grey otherwise.
				if (_unit.wakeable && _unit.wakeResultData != null)
				{
					tIconColor = Color.yellow;
				}
				else if (_unit.wakeFromData != null)
				{
					tIconColor = new Color(255,0,255);
				}
				else
				{
					tIconColor = Color.grey;
				}
			}
			
			for (int i = 0; i < tStar; i ++) {
				RgContainer tCont = RgCreator.CreateContainer(tStarCont, "tStar", 0, 0);
				RgSprite mStarSp = RgCreator.CreateSprite(tCont, UtilUI.Anchor_Base, 
				                                          tSuffix + "_mask_big", 0, 0, 2,
				                                          UIWidget.Pivot.Center);
				RgSprite mStarSpIcon = RgCreator.CreateSprite(tCont, UtilUI.Anchor_Base, 
				                                              tSuffix + "_white_big", 0, 0, 1,
				                                              UIWidget.Pivot.Center);
				mStarSpIcon.SetColor(tIconColor);
				// Fixed x/y per icon for one to five icons; the four- and five-icon layouts form
				// an arc, and the fifth icon sits below the middle.
				switch (tStar) {
				case 1:
					if (i == 0) {
						tCont.X = 15;
						tCont.Y = 20;
					}
					break;
				case 2:
					if (i == 0) {
						tCont.X = -60;
						tCont.Y = 20;
					}
					if (i == 1) {
						tCont.X = 60;
						tCont.Y = 20;
					}
					break;
				case 3:
					if (i == 0) {
						tCont.X = -120;
						tCont.Y = 20;
					}
					if (i == 1) {
						tCont.X = 0;
						tCont.Y = 20;
					}
					if (i == 2) {
						tCont.X = 120;
						tCont.Y = 20;
					}
					break;
				case 4:
					if (i == 0) {
						tCont.X = -150;
						tCont.Y = 0;
					}
					if (i == 1) {
						tCont.X = -55;
						tCont.Y = 50;
					}
					if (i == 2) {
						tCont.X = 55;
						tCont.Y = 50;
					}
					if (i == 3) {
						tCont.X = 150;
						tCont.Y = 0;
					}
					break;
				case 5:
					if (i == 0) {
						tCont.X = -150;
						tCont.Y = 0;
					}
					if (i == 1) {
						tCont.X = -55;
						tCont.Y = 50;
					}
					if (i == 2) {
						tCont.X = 55;
						tCont.Y = 50;
					}
					if (i == 3) {
						tCont.X = 150;
						tCont.Y = 0;
					}
					if (i == 4) {
						tCont.X = 0;
						tCont.Y = -30;
					}
					break;
				default:
					break;
				}
			}
			
			GameObject tParticle = Util3D.PlayParticleEffect(this.tf, "Effect/Rg/Prefab/_Xinzengchangjingtexiao20150513/shengxingtexiao",
			                                                 new Vector3(0f, 180f, 0f));
			UtilG.SetTreeLayer(tParticle.transform, "Layer_UI");
			
			// The row starts at scale 0; after 1 second it grows to 1 over 0.2 seconds with
			// ease-in, and _finish runs when that tween ends.
			tStarCont.SetScale(0);
			tStarCont.RegisterDelay(delegate() {
				TweenScale tTweenScale = tStarCont.SetTweenTowardScale(1, 0.2f, UITweener.Style.Once);
				tTweenScale.method = UITweener.Method.EaseIn;
				EventDelegate.Add(tTweenScale.onFinished,
				                  delegate() {
					
					if (_finish != null) {
						_finish();
					}
					
				});
			},1f);
			
		}
		
		//判断选用细胞里面是否有技能升级
		void CheckSkillUpdate(RDUnit _unit)
		{
			UtilG.Log("这里");
			
			List<RDSkill> tNewSkillList = new List<RDSkill>();
			
			for (int i = 0; i < _unit.skillList.Count; i++)
			{
				if (_unit.skillList[i].kind == RDSkill.Kind.Leader)
				{
					continue;
				}
				
				tNewSkillList.Add(_unit.skillList[i]);
			}
			List<RDSkill> tOldSkillList = new List<RDSkill>();
			
			//根据KindID生成真正的升星前宠物的数据
			RDUnit tRDUnit = new RDUnit();
			
			tRDUnit = RDUnit.GetBaseByKindId(_unit.kindId);
			
			List<RDSkill> tTempSkillDataList = new List<RDSkill>();
			
			for (int i = 0; i < mSeletPetUnit.skillList.Count; i++) {
				tTempSkillDataList.Add(mSeletPetUnit.skillList[i]);
			}
			
			if (mSeletPetUnit.leaderSkill != null) {
				tTempSkillDataList.Add(mSeletPetUnit.leaderSkill);
			}
			
			for (int i = 0; i < tTempSkillDataList.Count; i ++) {
				
				if (tTempSkillDataList[i].kind == RDSkill.Kind.Leader)
				{
					continue;
				}
				
				tOldSkillList.Add(tTempSkillDataList[i]);
			}
			
			//检测是否有技能升级
			for (int i = 0; i < tNewSkillList.Count; i ++) {
				
				for(int j = 0; j < tOldSkillList.Count; j ++)
				{
					
					if(tOldSkillList[j].id ==  tNewSkillList[i].id)
					{
						
						int tSkillLvNum = tNewSkillList[i].lv - tOldSkillList[j].lv;
						UtilG.Log("tNewSkillList[i].lv========检测是否有技能升级======CheckSkillUpdate===============" + tNewSkillList[i].id + " , lv = " + tNewSkillList[i].lv);
						UtilG.Log("tOldSkillList[j].lv========检测是否有技能升级======CheckSkillUpdate===============" + tOldSkillList[j].id + " , lv = " + tOldSkillList[j].lv);
						
						if(tSkillLvNum > 0)
						{
							//循环次数为升过等级技能的差值
							for(int k = tOldSkillList[j].lv; k < tNewSkillList[i].lv; k++)
							{
								RDSkill tSkill = (RDSkill)RDSkill.GetByIdFromDb(tNewSkillList[i].id).Clone();
								
								tSkill.lv = k;
								
								if(tSkill.kind == RDSkill.Kind.Leader)
								{
									continue;
								}
								
								skillUpdateList.Add(tSkill);
							} 
						}
					}
				} 
			}
			
			UtilG.Log("skillUpdateList.Count = " + skillUpdateList.Count);

			// The pop-up layer hangs off the main root at depth 11, with a cover layer and a light
			// texture that rotates 360 degrees every 10 seconds; it shows the queue one entry at a
			// time.
			if (skillUpdateList.Count > 0)
			{
				mSkillUpdateCont = UtilG.Destory<RgContainer>(mSkillUpdateCont);
				mSkillUpdateCont = RgCreator.CreateContainer(mRt, "mSkillUpdateCont",	0f, 0f, 0);
				mSkillUpdateCont.SetPanel(false).depth = 11;

				tSkillBg = UtilG.Destory(tSkillBg);
				tSkillBg = UtilUI.CreateCoverLayer(mSkillUpdateCont, 0x00000020);

				RgTexture light_flash = RgCreator.CreateTexture(mSkillUpdateCont, "externalNGUI/Textures/light_flash", "light_flash", 0f, 0f, 0, UIWidget.Pivot.Center);//光芒
				light_flash.SetTweenRot(0, 0, 360, 10f, UITweener.Style.Loop);
				SkillUpdateEffect(skillUpdateList[0]);

			}
		}
		//技能升级提示
		void SkillUpdateEffect(RDSkill _skill)
		{
			if (skillUpdateList.Count == 0)
			{
				return;
			}

			mSkillUpdateIconCont = UtilG.Destory(mSkillUpdateIconCont);
			mSkillUpdateIconCont = RgCreator.CreateContainer(mSkillUpdateCont, "mSkillUpdateIconCont",
			                                                 0f, 0f, 1);
			
			mSkillUpdateNameCont = UtilG.Destory(mSkillUpdateNameCont);
			mSkillUpdateNameCont = RgCreator.CreateContainer(mSkillUpdateCont, "mSkillUpdateNameCont",
			                                                 0f, -100f, 1);
			
			UtilIcon.SkillCont(mSkillUpdateIconCont, _skill, 0f, 0f, 1);
			
			GameObject tParticle = Util3D.PlayParticleEffect(mSkillUpdateIconCont.tf, "Effect/Rg/Prefab/hecheng",
			                                                 new Vector3(0f, 0f, 0f));
			UtilG.SetTreeLayer(tParticle.transform, "Layer_UI");
			
			RgSprite tNameBg = RgCreator.CreateSprite(mSkillUpdateNameCont, UtilUI.Anchor_Base, "bg_16", 0f, 0f,
			                                          1, UIWidget.Pivot.Center);
			
			RgLabel tSkillLv = RgCreator.CreateText(mSkillUpdateNameCont, "Lv.    " + _skill.name, 0f, 0f, 2, 25,
			                                       UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
			// The level number is shifted left by 12.5 per extra character of the name so it sits
			// in the gap after "Lv.": a 4-character name puts it at x -37.5.
			RgLabel tSkillLvFor = RgCreator.CreateText(mSkillUpdateNameCont, "[fff000]" + _skill.lv + "[-]", -12.5f * (_skill.name.Length - 1), 0f, 2,
			                                          25, UIWidget.Pivot.Center);
			
			RgSprite tNameBgTitle = RgCreator.CreateSprite(mSkillUpdateNameCont, "externalNGUI/Atlas/Text/Text", "skilllevelup", 0f, -50f,
			                                               2, UIWidget.Pivot.Center);

			mSkillUpdateNameCont.SetScale(0.01f);
			mSkillUpdateIconCont.SetScale(0.01f);
			
			TweenScale tTweenScaleName = mSkillUpdateNameCont.SetTweenTowardScale(1f, 0.3f, UITweener.Style.Once);
			TweenScale tTweenScaleIcon = mSkillUpdateIconCont.SetTweenTowardScale(1f, 0.3f, UITweener.Style.Once);

			EventDelegate.Add(tTweenScaleIcon.onFinished, delegate() {
				
				mSkillUpdateIconCont.RegisterDelay(delegate() {

						tSkillLvFor = UtilG.Destory(tSkillLvFor);
						
						RgLabel tSkillLvBack = RgCreator.CreateText(mSkillUpdateNameCont, "[fff000]" + (_skill.lv + 1) + "[-]",
					                                               -12.5f * (_skill.name.Length - 1), 0f, 2, 25,
					                                               UIWidget.Pivot.Center, 0f, 0xFAECBBFF);
						tSkillLvBack.SetScale(0.1f);
					
						TweenScale tTweenScale1 = tSkillLvBack.SetTweenTowardScale(2f, 0.5f, UITweener.Style.Once);
						
						EventDelegate.Add(tTweenScale1.onFinished, delegate() {
							
							TweenScale tTweenScale2 = tSkillLvBack.SetTweenTowardScale(1f, 0.5f, UITweener.Style.Once);
							EventDelegate.Add(tTweenScale2.onFinished, delegate() {
								// Removal is by reference, so the entry passed in is the one
								// dropped from the queue.
								skillUpdateList.Remove(_skill);
								mSkillUpdateIconCont.RegisterDelay(delegate() {
									
									if (skillUpdateList.Count > 0)
									{
										SkillUpdateEffect(skillUpdateList[0]);
									}
									else
									{
										// The cover only becomes clickable after the last queued
										// skill, so the pop-up cannot be dismissed halfway through
										// the queue.
										tSkillBg.GetEventLis(false, false).onClick += delegate(GameObject _obj) {
											mSkillUpdateCont = UtilG.Destory(mSkillUpdateCont);
										};
									}
									
								}, 1f);
							});
							
						});

				},0.5f);
			});
		}
		
		/// <summary>
		/// Replaces the target's grid icon with one built from the current unit data at the same
		/// position and parent, with hook_2 shown and the dimming sprite hidden. The dictionary
		/// entry is swapped with the same tuple layout so later lookups reach the new widgets.
		/// </summary>
		void UpdatePetItemIcon()
		{
			if (mSeletPetUnit == null) {
				return;
			}
			
			if (mPetEvolutionData.ContainsKey(mSeletPetUnit.id)) {
				object[] tNewPetInfoData = mPetEvolutionData[mSeletPetUnit.id];
				RgContainer tNewMCont = (RgContainer)tNewPetInfoData[3];
				RgContainer tNewMUnitTeamCont = (RgContainer)tNewPetInfoData[4];
				Vector2 tPos = new Vector2(tNewMCont.X, tNewMCont.Y);
				tNewMCont = UtilG.Destory(tNewMCont);
				
				tNewMCont = UtilIcon.GetUnitIconTwo(mSeletPetUnit, tNewMUnitTeamCont, tPos.x, tPos.y, 4, 1f, 2, this.ClickPetIcon, true, true, true);
				
				RgSprite mHookOne = RgCreator.CreateSprite(tNewMCont, UtilUI.Anchor_Base, "hook_1", -20, 20
					, 40, UIWidget.Pivot.Center);
				mHookOne.active = false;
				RgSprite mHook = RgCreator.CreateSprite(tNewMCont, UtilUI.Anchor_Base, "hook_2", -20, 20
					, 40, UIWidget.Pivot.Center);
				mHook.active = true;
				RgSprite mUseLimitMask = RgCreator.CreateSprite(tNewMCont, UtilUI.Anchor_Base, "panel_bg_10",
					0, 0, 10, UIWidget.Pivot.Center);
				mUseLimitMask.SetColor(0x00000060);
				mUseLimitMask.active = false;
				
				mPetEvolutionData.Remove(mSeletPetUnit.id);
				
				object[] tParams = new object[] {
					
					mSeletPetUnit.id,
					
					mSeletPetUnit,
					new List<RgSprite> { mHookOne, mHook },
					tNewMCont,
					tNewMUnitTeamCont,
					mUseLimitMask
					
				};
				
				mPetEvolutionData.Add(mSeletPetUnit.id, tParams);
			}
			
			
		}
		
		/// <summary>
		/// Animates one star being added to an icon and, about 1 second later, raises
		/// mSeletPetUnit.star by one and redraws the panels and the target's grid icon. When the
		/// new count reaches 6, the existing stars slide together and are replaced by one diamond,
		/// which then moves into place.
		/// </summary>
		void AddStarEffect(RDUnit _unit, RgContainer _parent)
		{

			RgContainer mStar = RgCreator.CreateContainer(_parent, "mStar", -28f, 28f, 10);

			int tStar = 0;
			int tCoverStar = 0;
			int tStarW = 12;
			bool tBig = false;
			
			Color tIconColor = Color.white;
			
			string tSuffix = "star";
			if (_unit != null)
			{
				if (_unit.star > 5)
				{
					tStar = _unit.star - 5;
					tSuffix = "diamond";
				}
				else
				{
					tStar = _unit.star;
				}
				
				if (_unit.wakeable && _unit.wakeResultData != null)
				{
					tIconColor = Color.yellow;
				}
				else if (_unit.wakeFromData != null)
				{
					tIconColor = new Color(255,0,255);
				}
				else
				{
					tIconColor = Color.grey;
				}
			}
			
			if (tCoverStar == 1)
			{
				tIconColor = Color.yellow;
			}
			else if(tCoverStar == 2)
			{
				tIconColor = new Color(255,0,255);
			}
			else if(tCoverStar == 3)
			{
				tIconColor = Color.grey;
			}
			
			string tOneStar = string.Empty;
			if (tBig)
			{
				tOneStar = "_big";
			}
			
			// Star count after evolution; 6 is the step where stars become a diamond.
			int tLeng = _unit.star + 1;
			int tTweenX = 21;
			int tTweenY = 50;
			
			if (tLeng == 6)
			{
				RgContainer tItemCont = RgCreator.CreateContainer(mStar, "tItemCont", 28f, -28f, 0);
				
				var tUnitIconInfo = UtilItem.GetUnitIconInfo(_unit);
				RgSprite mHeadImg = RgCreator.CreateSprite(tItemCont, tUnitIconInfo.Value, tUnitIconInfo.Key, 0f,0f, 1, UIWidget.Pivot.Center);
				mHeadImg.SetWH(79f, 79f);
				RgSprite mHeadPro = RgCreator.CreateSprite(tItemCont, UtilUI.Anchor_Base, "head_frame",0f, 0f, 2, UIWidget.Pivot.Center);
				//星星展示
				RgContainer tStarCont = RgCreator.CreateContainer(mStar, "tStarCont", 0, 0);
				List<RgContainer> tContList = new List<RgContainer>();
				
				for (int i = 0; i < tStar; i++) {
					
					RgContainer tCont = RgCreator.CreateContainer(tStarCont, "tCont", 0, 0, 3);
					
					RgSprite mStarSp = RgCreator.CreateSprite(tCont, UtilUI.Anchor_Base,
					                                          tSuffix + "_white" + tOneStar, -3 + tStarW * i, 0, 0 + i,
					                                          UIWidget.Pivot.Center);
					mStarSp.SetColor(tIconColor);
					RgSprite mStarSpMask = RgCreator.CreateSprite(tCont, UtilUI.Anchor_Base,
					                                              tSuffix + "_mask" + tOneStar, -3 + tStarW * i, 0, 1 + i,
					                                              UIWidget.Pivot.Center);
					
					
					tContList.Add(tCont);
				}
				
				for (int i = 0; i < tStar; i++) {
					
					// Star i moves to x = -3 + (2-i)*12, so for five stars the targets run from 21
					// down to -27, at height 50.
					tContList[i].SetTweenPos(-3 + (2 - i) * tStarW, tTweenY, 1f);
					
				}
				
				mStar.RegisterDelay(delegate() {
					
					tStarCont = UtilG.Destory(tStarCont);
					tStarCont = RgCreator.CreateContainer(mStar, "tStarCont", 0, 0);
					
					RgSprite mStarSp = RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "diamond_white" + tOneStar, -3 + tStarW * 2
					                                          , tTweenY, 0 + 10, UIWidget.Pivot.Center);
					mStarSp.SetColor(tIconColor);
					RgSprite mStarSpMask = RgCreator.CreateSprite(tStarCont, UtilUI.Anchor_Base, "diamond_mask" + tOneStar, -3 + tStarW * 2
					                                              , tTweenY, 1 + 10, UIWidget.Pivot.Center);
					
					tStarCont.SetTweenPos(-3 - tTweenX, -tTweenY, 1f);
					
					mStar.RegisterDelay(delegate() {
						
						mStar = UtilG.Destory(mStar);
						mEvolutionCover = UtilG.Destory(mEvolutionCover);
						mSeletPetUnit.star = mSeletPetUnit.star + 1;
						UpdateStrengthPetInfo();
						
						UpdatePetEvolutionBtnCont();
						
						UpdatePetItemIcon();
						
					},1f);
				},1f);
				
			}
			else
			{
				
				// Below 6, only the new star is drawn, at x = -3 + 12*tStar in the next free
				// position, starting 50 higher and sliding down into the row.
				RgContainer tCont = RgCreator.CreateContainer(mStar, "tCont", 0, 0);
				
				RgSprite mStarSp = RgCreator.CreateSprite(tCont, UtilUI.Anchor_Base,
				                                          tSuffix + "_white" + tOneStar, -3 + tStarW * tStar, tTweenY, 0 + tStar,
				                                          UIWidget.Pivot.Center);
				mStarSp.SetColor(tIconColor);
				RgSprite mStarSpMask = RgCreator.CreateSprite(tCont, UtilUI.Anchor_Base,
				                                              tSuffix + "_mask" + tOneStar, -3 + tStarW * tStar, tTweenY, 1 + tStar,
				                                              UIWidget.Pivot.Center);
				
				
				tCont.SetTweenPos(0, -tTweenY, 1f);
				
				
				mStar.RegisterDelay(delegate() {
					
					mStar = UtilG.Destory(mStar);
					mEvolutionCover = UtilG.Destory(mEvolutionCover);
					mSeletPetUnit.star = mSeletPetUnit.star + 1;
					UpdateStrengthPetInfo();
					
					UpdatePetEvolutionBtnCont();
					
					UpdatePetItemIcon();
					//引导第四阶段生物进化后的引导
					if (Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_fifteen && Cf.GUIDE_STEP_IDX == 7) {
						Cf.GUIDE_STEP_IDX = 8;
						UI.instance.uMain.UpdateGuide();
					}
					
				},1f);
			}

		}
		
		/// <summary>
		/// The painting slides out first; base.CloseWin and the main root's removal calls run only
		/// in the callback of the window's exit effect.
		/// </summary>
		public override void CloseWin(GameObject _go)
		{
			UtilUI.ContLeftOutEffect(mBgCont, -1000, 0.35f, 35);
			UtilUI.SetWinNewEffect3(mWinPetEvolution, delegate() {
				base.CloseWin(_go);
				mRt.RemoveWinPetEvolution();
				mRt.RemoveUBg();
				mRt.UpdateInitial(false);
			});
		}
	}
}
