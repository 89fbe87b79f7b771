/*
 * Builds and runs a fusion window with four parts: a static frame, a scrollable grid of targets
 * taken from Dt.inst.dPetFuse.ts, a detail panel for the selected target, and a pop-up that picks
 * owned units for each material slot. Picking a target in ChouseRhPet caches its recipe and calls
 * AddMes. AddMes draws the target's stats and skills, then one slot per requirement, and counts
 * the owned units that qualify for each slot. Clicking a slot opens AddChousePet, whose confirm
 * button stores the pick in mCacheNeedPetForPhp keyed by slot index. The main fuse button checks
 * that every slot is filled and the cost fits, then sends the recipe id and the picked unit ids.
 */
namespace com.rg.VeldeTor{

using System.Collections.Generic;
using UnityEngine;
public class UWinPetFuse : UWin{
	
	public UMain mRt;

	public RgContainer mWinCont;

	
	/// <summary>
	/// Pop-up for picking one owned unit for a material slot. AddChousePet rebuilds it, and its
	/// close or confirm button destroys it.
	/// </summary>
	private RgContainer mChousePetCont;

	/// <summary>
	/// Maps owned unit id to its check mark in the pop-up. It is cleared on each rebuild, so only
	/// the current pop-up's candidates are keys.
	/// </summary>
	private Dictionary<int,RgSprite> mCpHookDic = new Dictionary<int, RgSprite>();
	
	/// <summary>
	/// Unit currently checked in the pop-up. The pop-up's confirm button copies it into the slot
	/// map.
	/// </summary>
	private RDUnit mCacheCpUnit = null;
	
	/// <summary>
	/// Id of the checked pop-up unit, 0 when none. mCacheUpCpId mirrors it and names the hook to
	/// clear on the next click.
	/// </summary>
	private int mCacheCpId = 0;
	
	private int mCacheUpCpId = 0;
	
	/// <summary>
	/// Container for the pop-up's detail panel. ShowThisFuseMes replaces it on every pick.
	/// </summary>
	private RgContainer mFusedMesCont;

	private RgLabel mFuseNeedGoldTxt;


	private RgContainer mPetMesCont;
	
	
	private RgContainer mSkillInfo;
	
	/// <summary>
	/// Index of the highlighted skill icon. SelectSkill reads it to place the highlight, so it must
	/// be set before that call.
	/// </summary>
	private int mSkillIndex;

	/// <summary>
	/// Maps target kind id to its check mark in the target grid.
	/// </summary>
	private Dictionary<int,RgSprite> mRhHookDic = new Dictionary<int, RgSprite>();

	
	private RgContainer mPetListCont;
	
	
	/// <summary>
	/// Kind id of the selected fusion target, 0 when none. mCacheUpRhId holds the same value and
	/// names the hook to clear on the next click.
	/// </summary>
	private int mCacheRhId;
	
	private int mCacheUpRhId;

	
	private RDUnit mCacheUnit = null;
	
	/// <summary>
	/// Recipe entry of the selected target: p is the cost that is shown and checked, i is sent as
	/// the recipe id, and ns lists the required unit per slot.
	/// </summary>
	private RDYuShenTan.FTs mCacheFTsDate = null;



	/// <summary>
	/// Slot index mapped to the owned unit picked for that slot. Keys come only from slot indices
	/// within 0..ns.Count-1, so once Count reaches ns.Count every slot is filled.
	/// </summary>
	private Dictionary<int,RDUnit> mCacheNeedPetForPhp = new Dictionary<int, RDUnit>();
	/// <summary>
	/// Slot index mapped to {required unit template, slot background sprite, slot hook sprite}.
	/// AddMes fills it and AddNewChousePet reads it.
	/// </summary>
	private Dictionary<int,object[]> mNeedPetFuseList = new Dictionary<int, object[]>();


	/// <summary>
	/// Slot whose pop-up is open. ChouseNeedPet sets it before AddChousePet runs, and the pop-up's
	/// confirm button uses it.
	/// </summary>
	private int mNeedPetLocIndex;

	/// <summary>
	/// Number of slots that have at least one owned unit meeting the slot's requirements. The fuse
	/// button uses it to choose which prompt to show.
	/// </summary>
	private int mMeetPetNum;


	/// <summary>
	/// Builds the static frame first so mWinCont exists, then requests the fusion data. The target
	/// grid is drawn by AddFusePets, which returns early until Dt.inst.dPetFuse is filled.
	/// </summary>
	public override void Init(UMain _uMain){
		mRt = _uMain;
		
		AddStatic();

		if(mWinCont != null && mWinCont.tf != null){
			UtilUI.SetWinNewEffect2(mWinCont);
		}
		
		RgNetwork.SendHttp(mRt,"petfuse");

		InitGuide();

	}

	



	/// <summary>
	/// Advances the tutorial only at this one step with index 2. ChouseRhPet handles index 3 of the
	/// same step.
	/// </summary>
	private void InitGuide(){
		if(Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen_two && Cf.GUIDE_STEP_IDX == 2){
			UI.instance.uMain.UpdateGuide();
		}
	}



	
	private void AddStatic(){
		
		//add coverLayer
		UtilUI.CreateColorCoverLayer(this);


		// Destroying before creating lets AddStatic run again without stacking a second frame.
		mWinCont = UtilG.Destory<RgContainer>(mWinCont);
		mWinCont = RgCreator.CreateContainer(this, "mWinCont");
		mWinCont.SetPanel(false).depth = 3;
		//back
		RgTexture tTex = RgCreator.CreateTexture(mWinCont, "internalNGUI/Textures/panel_0", "panel_0", 0, -5);
		tTex.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
		tTex.SetWH(952 ,627);
		tTex.GetCollider();
		UtilUI.WinScaleEffect(mWinCont, tTex);
		
		//顶部名称背景
		RgSprite t_head_name_panel_sp = RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 293, 2);
		//"天地合璧"
		RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Text/Text", "shishenronghe", 0, 295, 5);
		//关闭按钮
		RgSprite tCloseSp = RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base", "close_btn", 419,287, 2);
		UIEventListener tCloseLis = tCloseSp.GetEventLis();
		// Closing goes through CloseWin, which plays the close effect before the window is
		// removed.
		tCloseLis.onClick += CloseWin;

		//左侧--------------
		//合成注意事项背景
		RgSprite tLeft_content_bg_sp = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -233, 19, 2);
		tLeft_content_bg_sp.SetStyle(UIBasicSprite.Type.Sliced);
		tLeft_content_bg_sp.SetWH(440, 470);
		
		RgSprite tLeft_top_content_bg_sp = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", -233, 201, 3);
		tLeft_top_content_bg_sp.SetStyle(UIBasicSprite.Type.Sliced);
		tLeft_top_content_bg_sp.SetWH(416, 85);
		
		RgSprite tLeft_down_content_bg_sp = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", -233, -120, 3);
		tLeft_down_content_bg_sp.SetStyle(UIBasicSprite.Type.Sliced);
		tLeft_down_content_bg_sp.SetWH(412, 140);

		
		RgSprite tPetBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "frame_3", -399, 202, 4);
		RgSprite tPetbg1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_18", -399, 202, 5);

		// Five empty slot frames at 83-unit steps. AddMes draws requirement slots at the same x,
		// -399 + i*83, so slot 0 sits at -399 and slot 4 at -67.
		for (int i = 0;  i < 5; i++) {
			RgSprite tPetBg1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "frame_3", -399 +  i  * 83, 110, 4);
			RgSprite tPetbg11 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_18", -399 +  i  * 83, 110, 5);
		}




		//合成注意事项背景色条
		RgSprite tLeft_note_content_bg_sp = RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base", "panel_box_2", -233, -260, 2);
		tLeft_note_content_bg_sp.SetStyle(UIBasicSprite.Type.Sliced);
		tLeft_note_content_bg_sp.SetWH(440, 78);
		
		//右侧--------------
		//本式神合成所需
		RgSprite tRight_content_bg_sp = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 223, -22, 2);
		tRight_content_bg_sp.SetStyle(UIBasicSprite.Type.Sliced);
		tRight_content_bg_sp.SetWH(464, 554);
		RgSprite t_right_content_3_bg_sp = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 223, -22, 3);
		t_right_content_3_bg_sp.SetStyle(UIBasicSprite.Type.Sliced);
		t_right_content_3_bg_sp.SetWH(438, 530);
		
		//需要的金币数
		RgLabel tLeft_note_need_gold = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 411), -434, -266, 10, 22, UIWidget.Pivot.Left, 0.0f, 4209818623U);
		tLeft_note_need_gold.SetColor(Color.white);

		RgSprite tLeft_note_need_gold_icon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "gold_icon", -320, -266);
		tLeft_note_need_gold_icon.SetScale(0.5f);

		// Cost label. ChouseRhPet sets it to the selected recipe's p, or back to 0 after a
		// deselect.
		mFuseNeedGoldTxt = RgCreator.CreateText(mWinCont, "NGUI/Font/num",  "" + 0, -293, -266, 10, 22, UIWidget.Pivot.Left, 0.0f, 4209818623U);
		mFuseNeedGoldTxt.SetColor(Color.white);

		
		
		//合成按钮
		RgSprite tLeft_note_find_btn_sp = RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Base/Base", "bg_3", -96, -260, 2);
		//"合成"
		RgSprite t_left_note_find_btn_txt_sp = RgCreator.CreateSprite(mWinCont,"externalNGUI/Atlas/Text/Text", "ronghe", -96, -260, 9);
		UIEventListener tLeft_note_find_btn_lis = tLeft_note_find_btn_sp.GetEventLis();
		tLeft_note_find_btn_lis.onClick += delegate(GameObject _go) {
			
			// Nothing happens until a target is selected, because mCacheFTsDate is null before
			// then.
			if(mCacheFTsDate != null && mCacheFTsDate.ns != null){
				// Fewer picks than slots gives one of two prompts. If every slot has a qualifying
				// owned unit (mMeetPetNum >= ns.Count), the player only still has to pick;
				// otherwise some unit is missing.
				if (mCacheFTsDate.ns.Count > mCacheNeedPetForPhp.Count) {
					if(mMeetPetNum >= mCacheFTsDate.ns.Count){
						UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 412), 10);
					}else{
						UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 413), 10);
					}
					return;	
				}
				
				// Cost is checked against Dt.inst.dCub.s, and an equal amount passes.
				if (mCacheFTsDate.p > Dt.inst.dCub.s) 
				{
					//金币不足
					UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 212), 10);
					return;
				}
				
				// The request is sent only after the player accepts the confirm dialog.
				UWinTool.ShowSubmitAlert(mWinCont, Lang.inst().Get(2,414),10,()=>{
					string tFuse = string.Empty;
					// Builds a comma list of unit ids in slot order; picks 101 in slot 0 and 205
					// in slot 1 give "101,205". Indexing by i needs keys 0..Count-1 all present,
					// which the slot-count check above ensures.
					for (int i = 0; i < mCacheNeedPetForPhp.Count; i++) {
						if (i == 0) {
							tFuse += ""+mCacheNeedPetForPhp[i].id+"";
						} else {
							tFuse += ","+mCacheNeedPetForPhp[i].id;
						}
						UtilG.Log("已选好的式神=========="+mCacheNeedPetForPhp[i].lv+"========="+mCacheNeedPetForPhp[i].name);
					}
					// The request carries key r1, the recipe id in a and the unit id list in b.
					RgNetwork.SendHttp(mRt,"action", "&key=r1&a=" + mCacheFTsDate.i + "&b=" + tFuse,1);
				});
				
			}


		};
		
		
		

		
		
		
	}
	
	//添加合成的主角式神列表
	public void AddFusePets(){
		// Returns without drawing if the fusion data is absent, so this must be called only after
		// that data is filled.
		DNetFuse tDNetFuse = Dt.inst.dPetFuse;
		if(tDNetFuse == null || tDNetFuse.ts == null){
			return;
		}
		
		// Recreating the list container and clearing the hook map keep exactly one hook per kind
		// id after a redraw.
		mPetListCont = UtilG.Destory<RgContainer>(mPetListCont);
		mPetListCont = RgCreator.CreateContainer(mWinCont,"mPetListCont");

		mRhHookDic.Clear();

		RgContainer t_pet_mask_cont = UtilUI.CreateMask(mPetListCont, 
		                                              new Vector3(223,-22,0), 
		                                              new Vector4(0, 0, 430, 510));

		// Background height is one row per four targets plus one. 22 targets give 22/4+1 = 6 rows,
		// more than the 5 the mask shows, so the background is 600 tall; 10 targets give 3 rows
		// and keep the 510 mask height.
		int tColum = 4;
		int tOffsetY = 100;//图标高度
		int tOffsetYInit = 510;//mask初始高度
		int tHeightMaxNum = 5;//mask默认可显示图标最大列数
		int tBackTopY = 254;//列表背景图片顶部高度

		if (tDNetFuse.ts != null && tDNetFuse.ts.Count != 0) {
			int tChouseCount = tDNetFuse.ts.Count;
			RgSprite t_pet_back_sp = RgCreator.CreateSprite(t_pet_mask_cont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, tBackTopY, 1, UIWidget.Pivot.Top);
			t_pet_back_sp.SetStyle(UIBasicSprite.Type.Sliced);
			t_pet_back_sp.SetColor(1u);
			if (tChouseCount/tColum + 1 > tHeightMaxNum) {
				t_pet_back_sp.SetWH(430, (tChouseCount/tColum + 1) * tOffsetY);
			} else {
				t_pet_back_sp.SetWH(430, tOffsetYInit);
			}
			// Dragging the background scrolls the mask vertically.
			t_pet_back_sp.SetDragScroll(t_pet_mask_cont.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring, null);



		}
		for (int i = 0;  i < tDNetFuse.ts.Count; i++) {
			// Grid of four columns 100 apart. Target 5 lands at column 1, row 1: x = -160+100 =
			// -60, y = 200-100 = 100.
			RgContainer tItem = RgCreator.CreateContainer(t_pet_mask_cont, "tCont", -160 + (i % 4) *100 , 200 - (i / 4) * 100);//创建容器

			RDUnit tUnitBase = RDUnit.GetBaseByKindId(tDNetFuse.ts[i].i);//拿到基础数据
			RDUnit tMasterUnit = (RDUnit)tUnitBase.Clone();
			// The icon shows the target at level 1.
			tMasterUnit.lv = 1;


			//拿到图标容器
			UtilIcon.GetUnitIconTwo(tMasterUnit,
			                     t_pet_mask_cont, 
			                     -160 + (i % 4) * 100,
			                     200 - (i / 4) * 100,
			                     5, 1.0f, 2, 
			                     ChouseRhPet, 
			                     true, true, false, i);
			//选中对勾
			RgSprite thook_sp = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "hook_1", -20, 20, 40);
			thook_sp.active = false;
			// Keys are kind ids, so kinds in ts must be distinct, because Dictionary.Add throws on
			// a repeated key. ChouseRhPet switches hooks by kind id.
			mRhHookDic.Add(tDNetFuse.ts[i].i, thook_sp);
		}


	}


	/// <summary>
	/// Toggles the selected target. Clicking a new target moves the hook to it and caches its unit
	/// and its recipe from ts at the clicked index. Clicking the selected target again clears both,
	/// resets the cost to 0, and lets AddMes remove the detail panel.
	/// </summary>
	private void ChouseRhPet(GameObject _go){
		//9、选择主角式神——需转至“选择副灵式神”界面

		if(Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen_two && Cf.GUIDE_STEP_IDX == 3){
			GuideManager.RemoveGuideCont();
			UI.instance.uMain.UpdateGuide();
		}

		// In the listener parameter list, element 2 is the clicked unit and element 3 is its index
		// into ts, matching the order AddFusePets drew the grid in.
		List<object> tObjs = (List<object>)RgView.GetListener(_go).parameter;
		RgContainer tCont = (RgContainer)tObjs[1];
		RDUnit tUnit = (RDUnit)tObjs[2];
		int tIndex = (int) tObjs[3];

		// Hides the previous target's hook before deciding between select and deselect.
		if (mRhHookDic.ContainsKey(mCacheUpRhId)) {
			mRhHookDic[mCacheUpRhId].active = false;
		}

		if (mCacheRhId != tUnit.kindId ) {
			mCacheRhId = tUnit.kindId;
			mCacheUpRhId = tUnit.kindId;
			mRhHookDic[mCacheRhId].active = true;
			
			mCacheUnit = tUnit;
			//拿到当前的文本数据
			mCacheFTsDate = Dt.inst.dPetFuse.ts[tIndex];

		} else {
			mRhHookDic[tUnit.kindId].active = false;
			mCacheUpRhId = 0;
			mCacheRhId = 0;
			
			mCacheUnit = null;
			mCacheFTsDate = null;
		}

		if (mCacheFTsDate != null) {
			mFuseNeedGoldTxt.Text =  mCacheFTsDate.p + "";
		} else {
			mFuseNeedGoldTxt.Text = 0 + "";
		}
		
		
		// AddMes rebuilds the detail panel and clears all slot picks, so switching targets
		// discards picks made for the previous one.
		AddMes();

	}

	//添加详细信息
	public void AddMes() {
		
		// With no target selected, the panel is removed and nothing else runs; slot picks and
		// mMeetPetNum stay as they were.
		if(mCacheUnit == null ){
			mPetMesCont = UtilG.Destory<RgContainer>(mPetMesCont);
			return;
		}
		
		mPetMesCont = UtilG.Destory<RgContainer>(mPetMesCont);
		mPetMesCont = RgCreator.CreateContainer(mWinCont,"mPetMesCont",0,0,30);


		// Clearing here means each rebuild starts with no picks and recounts the met slots.
		mCacheNeedPetForPhp.Clear();
		mNeedPetFuseList.Clear();
		mMeetPetNum = 0;


		//式神图标
		UtilIcon.GetUnitIconTwo(mCacheUnit, 
		                     mPetMesCont, 
		                     -399, 
		                     202,
		                     5, 1.0f,0,null,true,true,false,0);

		//名称
		RgLabel t_pet_mes_tit1 = RgCreator.CreateText(mPetMesCont, mCacheUnit.name + "", -350, 223, 10, 20, UIWidget.Pivot.Left, 0, 4209818623U);
		t_pet_mes_tit1.SetColor(Color.white);
		//气血
		RgLabel t_pet_mes_tit2 = RgCreator.CreateText(mPetMesCont, Lang.inst().Get(2, 124) + mCacheUnit.hp, -350, 197, 10, 18, UIWidget.Pivot.Left, 0, 4209818623U);
		t_pet_mes_tit2.SetColor(Color.white);
		//攻击
		RgLabel t_pet_mes_tit3 = RgCreator.CreateText(mPetMesCont, Lang.inst().Get(2, 123) + mCacheUnit.atk, -350, 174, 10, 18, UIWidget.Pivot.Left, 0, 4209818623U);
		t_pet_mes_tit3.SetColor(Color.white);
		//防御
		RgLabel t_pet_mes_tit4 = RgCreator.CreateText(mPetMesCont, Lang.inst().Get(2, 125) + mCacheUnit.def, -170, 197, 10, 18, UIWidget.Pivot.Left, 0, 4209818623U);
		t_pet_mes_tit4.SetColor(Color.white);





		//技能
		List<RDSkill> tMasterAttSkills = mCacheUnit.skillList; //拿到合成后的主角士神技能, 文字描述用
		// The icon list is the unit's skills followed by its leader skill, if any. Icons sit 100
		// apart from x -385, the same spacing SelectSkill uses for its highlight.
		List<RDSkill> tBaseSkills = new List<RDSkill>(); //用来创建图标
		for (int i = 0; i < mCacheUnit.skillList.Count; i++) {
			tBaseSkills.Add(mCacheUnit.skillList[i]);
		}
		//加上领袖, 技能
		if(mCacheUnit.leaderSkill != null){
			tBaseSkills.Add(mCacheUnit.leaderSkill);
		}

		if (tBaseSkills != null && tBaseSkills.Count > 0) {

			for (int i = 0; i < tBaseSkills.Count; i++) {
				RDSkill tSkill = tBaseSkills[i];
				// Copy of i for the click closure, so each icon reports its own index rather than
				// the loop variable's later value.
				int tIdx = i;
				UtilG.Log("baseSkills[i].id = " + tBaseSkills[i].id);
				RgContainer tCont = UtilIcon.SkillCont(mPetMesCont, tSkill, -385 + i * 100, 14);

			    tCont.SetScale(0.8f);

				RgSprite tListenerSp = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 6);
				tListenerSp.SetWH(100, 100);
				// Nearly transparent sprite over the icon that catches clicks.
				tListenerSp.SetAlpha(0.0100f);

				//技能等级
				RgLabel tLevel = RgCreator.CreateText(tCont, "Lv. 1", 31, -27, 3, 20, UIWidget.Pivot.Right, 0, 4209818623U);
				tLevel.SetOutline(Color.black, 1f , 1f);


				UIEventListener tLis = tListenerSp.GetEventLis(false, false);
				tLis.onClick += delegate(GameObject _obj) {
					mSkillIndex = tIdx;
					SelectSkill(tSkill, mPetMesCont);
				};
				// The first skill is shown by default on each rebuild.
				if (i == 0) {
					mSkillIndex = 0;
					SelectSkill(tSkill, mPetMesCont);
				}
			}
		}
			
			//添加合成需要的式神列表
			DNetFuse tDNetFuse = Dt.inst.dPetFuse;
			RDYuShenTan.FTs tTFs = null;
			UtilG.Log("mCacheUnit================"+mCacheUnit.name);
			// Finds the recipe for the selected kind by matching ts[i].i; the first match wins.
			for (int i = 0; i < tDNetFuse.ts.Count; i++) {
				if (tDNetFuse.ts[i].i == mCacheUnit.kindId) {
											
					tTFs = tDNetFuse.ts[i];
					break;
				}
			}
			
			if (tTFs != null) {
				
				 
				List<RDUnit> tDUnitUnits = null; //已经排序好的队伍



				// Owned units come from Dt.inst.dPetTest.unitList, sorted by UWinTool.SortUnit.
				if (Dt.inst.dPetTest.unitList != null) {
					tDUnitUnits = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
				}
				
				
				for (int i = 0; i < tTFs.ns.Count; i++) {

					RDUnit tUnitBase = RDUnit.GetBaseByKindId(tTFs.ns[i].i);//拿到基础数据
					RDUnit tMasterUnit = (RDUnit)tUnitBase.Clone();

					// Template of what a slot needs: the kind, a minimum level and a minimum star.
					tMasterUnit.lv = tTFs.ns[i].l;
					tMasterUnit.star = tTFs.ns[i].s;

					int tActualNum = 0; //实际数量

					// Counts owned units that meet the slot: same kind, with lv and star at or
					// above the template. If the slot needs lv 10 star 2, an owned lv 12 star 2
					// counts and lv 12 star 1 does not.
					for (int j = 0; j < tDUnitUnits.Count; j++) 
					{
						if (tDUnitUnits[j].kindId == tMasterUnit.kindId && tDUnitUnits[j].lv >= tMasterUnit.lv && tDUnitUnits[j].star >= tMasterUnit.star) {
							tActualNum++;
						} 
					}
					//背景
					RgSprite tPetBg = RgCreator.CreateSprite(mPetMesCont, "externalNGUI/Atlas/Base/Base", "flag_121", -399 + i * 83, 110, 30);
					// Background and hook start hidden. The background shows once the slot has a
					// qualifying unit, and AddNewChousePet swaps it for the hook when a pick is
					// confirmed.
					tPetBg.active = false;
					RgSprite thook_sp = RgCreator.CreateSprite(mPetMesCont, "externalNGUI/Atlas/Base/Base", "hook_1", -399 + i * 83, 110, 30);
					thook_sp.active = false;


					// A slot with no qualifying unit is dimmed, and its click only shows a prompt.
					if (tActualNum == 0) { //没找到对应等级的式神
						
						//覆盖色块
						RgSprite tCoverLayer = RgCreator.CreateSprite(mPetMesCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", -399 + i * 83, 110, 20);
						tCoverLayer.SetColor(Color.black);
						tCoverLayer.SetAlpha(0.4f);
						//图标
						UtilIcon.GetUnitIconTwo(tMasterUnit, 
						                     mPetMesCont, 
						                     -399 + i * 83, 
						                     110,
						                     5, 1.0f,0,
						                     delegate(GameObject _go) {
							UWinTool.ShowTextPrompt(mWinCont, Lang.inst().Get(2, 415), 10);
						},true,true,false,0);
					
					} else if (tActualNum >= 1) {//有对应的式神
						
						tPetBg.active = true;

						//图标
						UtilIcon.GetUnitIconTwo(tMasterUnit, 
						                     mPetMesCont, 
						                     -399 + i * 83, 
						                     110,
						                    
						    				 5, 1.0f,0, ChouseNeedPet, true, true, false, i);
						// Counted for the fuse button's choice of prompt. The slot index i travels
						// with the icon, so ChouseNeedPet knows which slot was clicked.
						mMeetPetNum++;
					}

					object[] tObject = new object[]{tMasterUnit,tPetBg, thook_sp };
					// Keyed by slot index, the same keys the picks map uses.
					mNeedPetFuseList.Add(i, tObject);
					
				}

			}
		
	}
	
	
	/// <summary>
	/// 选择具体的技能 详细
	/// </summary>
	private void SelectSkill(RDSkill _skill, RgContainer _parent){
		// Replaces the previous skill detail, places the highlight at -385 + mSkillIndex*100 and
		// stacks two description labels. With mSkillIndex 2 the highlight sits at -185.
		mSkillInfo = UtilG.Destory<RgContainer>(mSkillInfo);
		mSkillInfo = RgCreator.CreateContainer(_parent, "mSkillInfo");
		
		//创建当前选择项背景
		RgSprite tSeSp = RgCreator.CreateSprite(mSkillInfo, "externalNGUI/Atlas/Base/Base", 
		                                        "panel_bg_1", -385 + mSkillIndex * 100, -2, 2);
		tSeSp.SetStyle(UIBasicSprite.Type.Sliced);
		
		tSeSp.SetWH(107,128);
		
		
		RgLabel tDescTxt = RgCreator.CreateText(mSkillInfo, string.Empty, -428, -62, 10, 20, UIWidget.Pivot.TopLeft, 0, 4209818623U);
	
		tDescTxt.SpacingY = 4;
		
		tDescTxt.SetMaxWidth(390);
		tDescTxt.Text = _skill.desc;
		
		
		// The second text sits 10 below the first; a first text 40 tall puts it at -62-40-10 =
		// -112.
		RgLabel tDescTxt2 = RgCreator.CreateText(mSkillInfo, _skill.desc3, -428, -62 - tDescTxt.Height - 10, 10, 20, UIWidget.Pivot.TopLeft, 0, 4209818623U);
		tDescTxt2.SpacingY = 4;
		tDescTxt2.SetMaxWidth(390);
		tDescTxt2.SetColor(Color.white);
		

	}
	

	//增加选择的合成式神  替换     添加选中项, 添加选中效果
	private void AddNewChousePet(){
		// Runs after a pick is stored. For that slot it hides the background sprite (element 1)
		// and shows the hook (element 2); if either key is missing, nothing changes.
		if(mCacheNeedPetForPhp.ContainsKey(mNeedPetLocIndex) 
		   && mNeedPetFuseList.ContainsKey(mNeedPetLocIndex) ){
			
			object[] tObject = mNeedPetFuseList[mNeedPetLocIndex];
			RgSprite tBackHookSp = (RgSprite)tObject[1];

			RgSprite tBackNoHookSp = (RgSprite)tObject[2];
			tBackHookSp.active = false;
			tBackNoHookSp.active = true;
		}
	}



	//点击挑选合成需要的某个式神
	private void ChouseNeedPet(GameObject _go){
		// Reads the clicked slot's template unit and index, records the index, then opens the
		// pop-up filtered by that template.
		List<object> tObjs = (List<object>)RgView.GetListener(_go).parameter;
		RgContainer tCont = (RgContainer)tObjs[1];
		RDUnit tUnit = (RDUnit)tObjs[2];

		UtilG.Log("挑选 选择式神式神id=====" + tUnit.kindId + "===========name===========" + tUnit.name);
		
		mNeedPetLocIndex = (int)tObjs[3];
		
		UtilG.Log("mNeedPetLocIndex==========需要的材料式神===ChouseNeedPet=============="+mNeedPetLocIndex);
		
		AddChousePet(tUnit);
	}
	
	
	
	//添加挑选界面
	private void AddChousePet(RDUnit _needUnit = null){


		// Rebuilds the pop-up. It lists owned units that qualify for the slot template and
		// pre-checks the unit already stored for the slot, or else the first candidate. The
		// confirm button writes the checked unit back into the slot.
		mChousePetCont = UtilG.Destory<RgContainer>(mChousePetCont);
		mChousePetCont = RgCreator.CreateContainer(mWinCont,"mChousePetCont");

		//添加coverLayer
		UtilUI.CreateCoverLayer(mChousePetCont, 101u);

		// Panel depth 9 places the pop-up above the window's depth-3 panel.
		mChousePetCont.SetPanel(false).depth = 9;
		mCpHookDic.Clear();

		//back
		RgSprite tBackSp = RgCreator.CreateSprite(mChousePetCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 1);
		tBackSp.SetStyle(UIBasicSprite.Type.Sliced);

		tBackSp.SetWH(446,540);

		tBackSp.GetCollider();
		UtilUI.WinScaleEffect(mChousePetCont, tBackSp);
		
		//顶部名称背景
		RgSprite t_head_name_panel_sp = RgCreator.CreateSprite(mChousePetCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg",0 , 256, 8);
		RgCreator.CreateSprite(mChousePetCont,"externalNGUI/Atlas/Text/Text", "canyuronghe_1",0 , 257, 9);
		//关闭按钮
		RgSprite tCloseSp = RgCreator.CreateSprite(mChousePetCont,"externalNGUI/Atlas/Base/Base", "close_btn",172, 252, 5);
		UIEventListener tCloseLis = tCloseSp.GetEventLis(false, false);

		tCloseLis.onClick += delegate(GameObject _go) {

			// Closing only removes the pop-up; the slot keeps any earlier pick.
			mChousePetCont = UtilG.Destory<RgContainer>(mChousePetCont);
		
		};


		//背景
		RgSprite bkg = RgCreator.CreateSprite(mChousePetCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, 83, 2);
		bkg.SetStyle(UIBasicSprite.Type.Sliced);
		bkg.SetWH(410, 264);

		RgSprite t2 = RgCreator.CreateSprite(mChousePetCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 0, -152, 2);
		t2.SetStyle(UIBasicSprite.Type.Sliced);
		t2.SetWH(410, 196);


		RgSprite tHidFuseSp = RgCreator.CreateSprite(mChousePetCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 47, 150, 3);
		tHidFuseSp.SetStyle(UIBasicSprite.Type.Sliced);
		tHidFuseSp.SetWH(292, 52);

		RgLabel tHidFuseTxt = RgCreator.CreateText(mChousePetCont, Lang.inst().Get(2, 416), 0, -73, 10, 18, UIWidget.Pivot.Center, 0, 4209818623U);
		tHidFuseTxt.SetColor(Color.white);


		List<RDUnit> tDUnitUnits = null; //已经排序好的队伍
		List<RDUnit> tfinalUnits = new List<RDUnit>();
		// Same eligibility test as AddMes: the kind matches, and lv and star are at or above the
		// template.
		if (Dt.inst.dPetTest.unitList != null) {
			tDUnitUnits = UWinTool.SortUnit(Dt.inst.dPetTest.unitList);
			for (int i = 0; i < tDUnitUnits.Count; i++) {
				if(tDUnitUnits[i].kindId == _needUnit.kindId && tDUnitUnits[i].lv >= _needUnit.lv && tDUnitUnits[i].star >= _needUnit.star){
					tfinalUnits.Add(tDUnitUnits[i]);
				}

			}
		}
		
		RgContainer t_pet_mask_cont = UtilUI.CreateMask(mChousePetCont, 
		                                              new Vector3(0,-130,0), 
		                                              new Vector4(0, 0, 386, 100),20);
		UIPanel tPanel = t_pet_mask_cont.go.GetComponent<UIPanel>();
		if(tPanel != null ){
			Debug.LogError("tPanel.depth============="+tPanel.depth);
		}

		RgSprite t_pet_back_sp = RgCreator.CreateSprite(t_pet_mask_cont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1);

		t_pet_back_sp.SetColor(1u);
		t_pet_back_sp.SetWH(386, 92);

		
		// Candidates scroll horizontally and sit 83 apart from x -140.
		t_pet_back_sp.SetDragScroll(t_pet_mask_cont.parent.tf, UIScrollView.Movement.Horizontal, 100, UIScrollView.DragEffect.MomentumAndSpring, null);
		
		
		UtilG.Log("一共有几个符合要求的====="+tfinalUnits.Count);

		for (int i = 0;  i < tfinalUnits.Count; i++) {
			RgContainer tItem = RgCreator.CreateContainer(t_pet_mask_cont, "tCont", -140 + i * 83, 0);//创建容器
			UtilIcon.GetUnitIconTwo(tfinalUnits[i], tItem, 0, 0, 5, 1f, 4, ChouseThisPet, true, true, false, 0);
			
			//选中对勾
			RgSprite thook_sp = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "hook_1", -20, 20, 40);
			thook_sp.active = false;

			// Keys are owned unit ids, so ids in the list must be distinct for Add to succeed.
			mCpHookDic.Add(tfinalUnits[i].id, thook_sp);

			// If the slot already holds a pick, only that unit is checked and detailed; otherwise
			// the first candidate is. If the stored unit is not among the candidates, nothing is
			// pre-checked.
			if(mCacheNeedPetForPhp.ContainsKey(mNeedPetLocIndex)){
				if (tfinalUnits[i].id == mCacheNeedPetForPhp[mNeedPetLocIndex].id) {
					ShowThisFuseMes(tfinalUnits[i]);
					mCacheCpId = tfinalUnits[i].id;
					mCacheUpCpId = tfinalUnits[i].id;
					mCacheCpUnit = tfinalUnits[i];
					mCpHookDic[tfinalUnits[i].id].active = true;
				}
			} else {
				if(i == 0){
					ShowThisFuseMes(tfinalUnits[i]);
					mCacheCpId = tfinalUnits[i].id;
					mCacheUpCpId = tfinalUnits[i].id;
					mCacheCpUnit = tfinalUnits[i];
					mCpHookDic[tfinalUnits[i].id].active = true;
					
				}
			}

		}
		
		
		
		

		
		
		//合成按钮
		RgSprite tFuseBtnSp = RgCreator.CreateSprite(mChousePetCont,"externalNGUI/Atlas/Base/Base", "bg_3", 
		                                             0, -210, 2);
		RgSprite t_pet_find_btn_txt_sp = RgCreator.CreateSprite(mChousePetCont,"externalNGUI/Atlas/Text/Text", "xuanqu", 
		                                                       0, -210, 9);
		UIEventListener tFuseBtnLis = tFuseBtnSp.GetEventLis();
		tFuseBtnLis.onClick += delegate(GameObject _go) {
			
			// Stores the checked unit for the slot, replacing any earlier pick; AddNewChousePet
			// then marks the slot and the pop-up closes.
			if(mCacheNeedPetForPhp.ContainsKey(mNeedPetLocIndex)){
				mCacheNeedPetForPhp[mNeedPetLocIndex] = mCacheCpUnit;
			}else{
				mCacheNeedPetForPhp.Add(mNeedPetLocIndex, mCacheCpUnit);
			}
			
			AddNewChousePet();
			
			mChousePetCont = UtilG.Destory<RgContainer>(mChousePetCont);
		};

	}
	
	
	//挑选合成的式神
	private void ChouseThisPet(GameObject _go){
		// Moves the check to the clicked candidate and redraws the details. Clicking the currently
		// checked unit returns early, so a pick cannot be cleared here.
		List<object> tObjs = (List<object>)RgView.GetListener(_go).parameter;
		RgContainer tCont = (RgContainer)tObjs[1];
		RDUnit tUnit = (RDUnit)tObjs[2];
		
		if(mCacheCpUnit != null && mCacheCpUnit.id == tUnit.id){//如果第一次对同一个点击, 则无效
			return;
		}

		if (mCpHookDic.ContainsKey(mCacheUpCpId)) {
			mCpHookDic[mCacheUpCpId].active = false;
		}

		if (mCacheCpId != tUnit.id ) {
			mCacheCpId = tUnit.id;
			mCacheUpCpId = tUnit.id;
			mCpHookDic[mCacheCpId].active = true;
			mCacheCpUnit = tUnit;
		} else {
			mCpHookDic[tUnit.id].active = false;
			mCacheUpCpId = 0;
			mCacheCpId = 0;
			mCacheCpUnit = null;
		}
		
		ShowThisFuseMes(mCacheCpUnit);
		


	}
	
	//显示这个合成式神相关的内容
	private void ShowThisFuseMes(RDUnit _unit = null){

		// A null unit removes the detail panel. Otherwise the panel is rebuilt under the pop-up
		// with the icon, stats, runes and skills.
		if(_unit == null){
			mFusedMesCont = UtilG.Destory<RgContainer>(mFusedMesCont);
			return;
		}
		
		mFusedMesCont = UtilG.Destory<RgContainer>(mFusedMesCont);
		mFusedMesCont = RgCreator.CreateContainer(mChousePetCont,"mFusedMesCont");

		UtilG.Log("详细信息====="+ _unit.kindId +"===========name==========="+_unit.name);
		
		UtilIcon.GetUnitIconTwo(_unit, mFusedMesCont, -145, 160,5,1f,0,null,true,true,false,0);

		RgLabel tOtherMesName = RgCreator.CreateText(mFusedMesCont, _unit.name + "", -88, 190, 10, 20, UIWidget.Pivot.Left, 0, 4209818623U);
		tOtherMesName.SetColor(Color.white);
		RgLabel tOtherMesHp = RgCreator.CreateText(mFusedMesCont, Lang.inst().Get(2, 124) + " " + _unit.hp, -88, 161, 10, 18, UIWidget.Pivot.Left, 0, 4209818623U);
		tOtherMesHp.SetColor(Color.white);
		RgLabel tOtherMesAtk = RgCreator.CreateText(mFusedMesCont, Lang.inst().Get(2, 123) + " " + _unit.atk, -88, 139, 10, 18, UIWidget.Pivot.Left, 0, 4209818623U);
		tOtherMesAtk.SetColor(Color.white);
		RgLabel tOtherMesDef = RgCreator.CreateText(mFusedMesCont, Lang.inst().Get(2, 125) + " " + _unit.def , 58, 161, 10, 18, UIWidget.Pivot.Left, 0, 4209818623U);
		tOtherMesDef.SetColor(Color.white);

	
		
		//符痕列表
		for(int i=0; i<_unit.runeList.Count; i++){
			
			RDRune tRune = _unit.runeList[i];
			
			//信息窗口
			RgContainer tTatgetCont = UtilIcon.GetRuneItem2(mFusedMesCont,tRune, -162+ i*65, 83f, 4, null, null, false);
		  tTatgetCont.SetScale(0.8f);
		}
		

		
		//技能
		List<RDSkill> tMasterAttSkills = _unit.skillList; //拿到合成后的主角士神技能, 文字描述用
		// Skill icons come from the kind's base data, skills first and then the leader skill,
		// placed 92 apart from x -140. A skill counts as active when its id appears in the unit's
		// own skillList.
		RDUnit tUnitBase = RDUnit.GetBaseByKindId(_unit.kindId);//拿到基础数据
		List<RDSkill> tBaseSkills = new List<RDSkill>(); //用来创建图标

		for (int i = 0; i < tUnitBase.skillList.Count; i++) {
			tBaseSkills.Add(tUnitBase.skillList[i]);
		}

		
		//加上领袖, 技能
		if(tUnitBase.leaderSkill != null){
			tBaseSkills.Add(tUnitBase.leaderSkill);
		}
		
		for (int i = 0; i < tBaseSkills.Count; i++) {
			RDSkill tSkill = tBaseSkills[i];
			UtilG.Log("baseSkills[i].id = " + tBaseSkills[i].id);
			RgContainer tCont = UtilIcon.SkillCont(mFusedMesCont, tSkill, -140 + i * 92, 8);
			
			RgSprite tListenerSp = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 6);
			tListenerSp.SetWH(100, 100);
			tListenerSp.SetAlpha(0.0100f);
			
			
			bool tisMasterAttSkills = false;
			for (int j = 0; j < tMasterAttSkills.Count; j++) {
				if (tSkill.id == tMasterAttSkills[j].id) {
					//技能等级
					RgLabel tLevel = RgCreator.CreateText(tCont, "Lv. " + tSkill.lv, 31, -27, 3, 20, UIWidget.Pivot.Right, 0, 4209818623U);
					tLevel.SetOutline(Color.black, 1f , 1f);

					tisMasterAttSkills = true;
					break;
				}
			}
			//没激活的技能变成不点击
			if (!tisMasterAttSkills) {
				
				//技能等级
				RgLabel tLevel = RgCreator.CreateText(tCont, "Lv. " + 1, 31, -27, 3, 20, UIWidget.Pivot.Right, 0, 4209818623U);
				tLevel.SetOutline(Color.black, 1f , 1f);
				
				// An inactive skill gets a dark cover and a label giving its open condition.
				RgSprite tCoverLayer = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 4);
				tCoverLayer.SetWH(80, 80);
				tCoverLayer.SetColor(144u);

				//激活等级
				RgLabel tJieHuoDengJiTitle = RgCreator.CreateText(tCont, string.Empty, 0, 0, 6, 20, UIWidget.Pivot.Center, 0, 4209818623U);

				tJieHuoDengJiTitle.SetColor(Color.white);
		
						
						//激活等级
				if (tSkill.openCondition != 99) {
					tJieHuoDengJiTitle.Text = tSkill.openCondition + Lang.inst().Get(2, 351);
				} else {
					tJieHuoDengJiTitle.Text = Lang.inst().Get(2, 349);
				}

			
			}
			
			

			
		}

	}


	
	/// <summary>
	/// Rebuilds the detail panel from the cached target, which also clears slot picks and recounts
	/// met slots.
	/// </summary>
	public void UpdateForR1(){
		AddMes();
	}
	

	

	public override void CloseWin(GameObject _go)
	{
		// Closing waits for the close effect. The callback then runs the base close, removes this
		// window through mRt and refreshes it.
		UtilUI.SetWinNewEffect3(mWinCont, delegate() {
			base.CloseWin(_go);
			mRt.RemoveWinPetFuse();
			mRt.UpdateInitial(false);
			mRt.RemoveUBg();
		});
		
	}
}
}
