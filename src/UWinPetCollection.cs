/*
 * Builds a pet catalogue window with five element tabs, a delayed-fill grid of pet icons that
 * darkens the ones the player does not own, and a detail panel opened by clicking an icon. Init
 * sends an "image" HTTP request and builds the static frame. ReceiveData then loads the catalogue
 * ids per element through GetPetDB, parses the owned ids and draws the grid for selectElement. The
 * detail panel (PetPanel) lives in mPetPanelCont and hosts a rotatable model, stats, skill icons
 * and a press-and-hold wake popup, all replaced whenever another pet is opened. CloseWin restores
 * the pet window that AddStatic hid.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class UWinPetCollection : UWin
	{
		
		/// <summary>
		/// Set in Init and used to reach uWinPet, which is hidden on open and restored on close.
		/// </summary>
		public UMain mRt;
		public RgContainer mWinPetCollection;
		private RgContainer mPetPanelCont;
		private RgContainer mSkillPanel;
		private RgContainer tWakePanel;
		private RgContainer mPetMask;
		private RgContainer mPetMaskScrollBarCont;
		private RgSprite mBtnLight;
		
		/// <summary>
		/// Model shown in the detail panel; disposed before each new pet so only one exists, and
		/// rotated by UnitRoation.
		/// </summary>
		private EPreFightUnit mUnitGo;
		
		/// <summary>
		/// Filled once per element by GetPetDB; ShowPetList indexes it directly, so an element must
		/// be present before its grid is drawn.
		/// </summary>
		private Dictionary<Cf.ElementEnum, List<int>> mPetIDDic = new Dictionary<Cf.ElementEnum, List<int>>();
		private Cf.ElementEnum selectElement = Cf.ElementEnum.Water;	//初始选择为水属性
		private int allCount;	//总卡牌数
		/// <summary>
		/// Raw comma-separated owned ids copied from Dt.inst.dImage; parsed into possessUnitImage
		/// by ReceiveData.
		/// </summary>
		private string cids = string.Empty;
		List<int> possessUnitImage = new List<int>();	//已拥有的卡牌id
		
		
		public UWinPetCollection()
		{
			
		}
		
		/// <summary>
		/// The request goes out before the frame is built; the grid itself is only drawn later, in
		/// ReceiveData.
		/// </summary>
		public override void Init(UMain _uMain)
		{
			mRt = _uMain;
			RgNetwork.SendHttp(mRt, "image", string.Empty);
			AddStatic();
			UtilUI.SetWinNewEffect2(mWinPetCollection);
		}
		
		private void InitGuide()
		{
			// Advances the guide from index 5 to 6 only at guide step nine_one, then asks the main
			// UI to refresh the guide.
			if (Cf.IS_GUIDE
			    && Cf.GUIDE_STEP == Cf.GuideStep.Step_nine_one
			    && Cf.GUIDE_STEP_IDX == 5) 
			{
				Cf.GUIDE_STEP_IDX = 6;
				UI.instance.uMain.UpdateGuide();
			}
		}
		
		/// <summary>
		/// Hides the model and effect of uWinPet while this window is open; CloseWin turns them
		/// back on.
		/// </summary>
		private void AddStatic()
		{
			if (mRt.uWinPet != null)
			{
				mRt.uWinPet.SetModleActive(false);
				mRt.uWinPet.SetEffect(false);
				
			}
			mWinPetCollection = RgCreator.CreateContainer(this, "mWinPetCollection", 0, 0, 0, -1000);
			UtilUI.CreateCoverLayer(mWinPetCollection, 48);
			mWinPetCollection.SetPanel(false).depth = 7;
			mWinPetCollection.SetPanel(false).sortingOrder = 7;
			
			RgTexture tWindowBg = RgCreator.CreateTexture(mWinPetCollection, "internalNGUI/Textures/panel_0", "panel_0", 0f, -5f, 0, UIWidget.Pivot.Center);
			tWindowBg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53, 35, 53, 125));
			tWindowBg.SetWH(832f, 575f);
			tWindowBg.GetCollider ();
			
			RgSprite tTitleBg = RgCreator.CreateSprite(mWinPetCollection, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 269f, 1, UIWidget.Pivot.Center);
			RgSprite tTitleName = RgCreator.CreateSprite(mWinPetCollection, "externalNGUI/Atlas/Text/Text", "shishentujian", 0f, 272f, 4, UIWidget.Pivot.Center);
			
			RgSprite tPetListBg = RgCreator.CreateSprite(mWinPetCollection, "externalNGUI/Atlas/Base/Base", "panel_bg_6", 0f, 196f, 1, UIWidget.Pivot.Center);
			tPetListBg.SetStyle(UIBasicSprite.Type.Sliced);
			tPetListBg.SetWH(840f, 30f);
			
			// Five tabs spaced 146.6 apart from x = -316.8, so tab 4 sits at -316.8 + 586.4 =
			// 269.6; ShowPetList places its highlight with the same formula.
			for(int i = 0;i < 5;i ++)
			{
				RgContainer tBtnItem = RgCreator.CreateContainer(mWinPetCollection, "tBtnItem", -316.8f + i*146.6f, 213.5f);
				
				RgSprite tPetListBtnBg = RgCreator.CreateSprite(tBtnItem, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 0f, 0f, 2, UIWidget.Pivot.Center);
				tPetListBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
				tPetListBtnBg.SetWH(144f, 47f);
				
				RgSprite tPetListBtnUp = RgCreator.CreateSprite(tBtnItem, "externalNGUI/Atlas/Base/Base", "bg_10", 0f, 0f, 3, UIWidget.Pivot.Center);
				tPetListBtnUp.SetStyle(UIBasicSprite.Type.Sliced);
				tPetListBtnUp.SetWH(120f, 40f);
				UIEventListener tPetListBtnUpLis = tPetListBtnUp.GetEventLis();
				// Common is only a fallback; every index 0 to 4 is overwritten by the switch
				// below.
				Cf.ElementEnum tElement = Cf.ElementEnum.Common;
				string tTexName = string.Empty;
				switch(i)
				{
				case 0:
					tElement = Cf.ElementEnum.Water;
					tTexName = "shuishuxing";
					break;
				case 1:
					tElement = Cf.ElementEnum.Fire;
					tTexName = "huoshuxing";
					break;
				case 2:
					tElement = Cf.ElementEnum.Wind;
					tTexName = "fengshuxing";
					break;
				case 3:
					tElement = Cf.ElementEnum.Light;
					tTexName = "guangshuxing";
					break;
				case 4:
					tElement = Cf.ElementEnum.Dark;
					tTexName = "anshuxing";
					break;
				default:
					break;
					
				}
				RgSprite tPetListBtnTitle = RgCreator.CreateSprite(tBtnItem, "externalNGUI/Atlas/Text/Text", tTexName, 15.7f, 0f, 5, UIWidget.Pivot.Center);
				RgSprite tPetListBtnIcon = RgCreator.CreateSprite(tBtnItem, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement(tElement), -39.3f, 0f, 5, UIWidget.Pivot.Center);
				// The tab's element travels as the listener parameter and is read back in
				// PetListClick.
				tPetListBtnUpLis.parameter = tElement;
				tPetListBtnUpLis.onClick += PetListClick;
				
			}
			
			RgSprite tClosdWin = RgCreator.CreateSprite(mWinPetCollection, "externalNGUI/Atlas/Base/Base", "close_btn", 359f, 259f, 2, UIWidget.Pivot.Center);
			UIEventListener tClosdWinLis = tClosdWin.GetEventLis();
			tClosdWinLis.onClick += CloseWin;			
		}
		
		//接收数据
		public void ReceiveData()
		{
			//从数据库获取角色数据
			GetPetDB();
			
			// Without image data cids stays empty and every pet is drawn as not owned.
			if (Dt.inst.dImage != null)
	        {
				cids = Dt.inst.dImage.cids;       
				
	        }
			
			if (!string.IsNullOrEmpty(this.cids))
			{
				// For example "101,205" gives two owned ids, 101 and 205. Each segment goes
				// through int.Parse, which throws FormatException on a non-numeric or empty
				// segment.
				string[] tCids = cids.Split(',');
				
				for (int i = 0; i < tCids.Length; i++)
				{
					possessUnitImage.Add(int.Parse(tCids[i]));
				}
			}
			
			// Owned count against the catalogue total summed by GetPetDB, e.g. "(2/150)"; yellow
			// via NGUI colour markup.
			RgCreator.CreateText(mWinPetCollection, "[ffff00](" + possessUnitImage.Count+"/"+allCount+")[-]", 131f, 264f, 3, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
			
			//刷新显示
            ShowPetList(selectElement);
			
			return;
		}
		
		/// <summary>
		/// Reads the element stored on the clicked tab in AddStatic.
		/// </summary>
		private void PetListClick(GameObject _obj)
		{
			Cf.ElementEnum tElement = (Cf.ElementEnum)RgView.GetListener(_obj).parameter;
			
			// Clicking the tab that is already shown does nothing, so the grid is not rebuilt.
			if (this.selectElement == tElement)
			{
				return;
			}
			
			// An element with no id list is only recorded as selected, with no redraw, because
			// ShowPetList would fail the dictionary lookup.
			if (!this.mPetIDDic.ContainsKey(tElement))
			{
				this.selectElement = tElement;
				return;
			}
			
			ShowPetList(tElement);
		}
		
		/// <summary>
		/// Rebuilds the whole grid: old mask, scrollbar and tab highlight are destroyed first, so
		/// repeated calls never stack copies.
		/// </summary>
		private void ShowPetList(Cf.ElementEnum _element)
		{
			this.selectElement = _element;
			
			// The mask's parent is destroyed as well, since CreateMask may wrap the mask in an
			// extra container.
			if (this.mPetMask != null && this.mPetMask.parent != null)
			{
				UtilG.Destory(this.mPetMask.parent);
			}
			
			// The result of UtilG.Destory is stored back into the field, the same pattern used for
			// every rebuilt container in this class.
			this.mPetMask = UtilG.Destory(this.mPetMask);
			this.mPetMask = UtilUI.CreateMask(this.mWinPetCollection, new Vector3(0, -47, 0), new Vector4(0, 0, 790, 445), 8, 8);
			
			this.mPetMaskScrollBarCont = UtilG.Destory(this.mPetMaskScrollBarCont);
			
			this.mPetMaskScrollBarCont = UtilUI.SetScrollBar(this.mWinPetCollection, 420f, 10);
			this.mPetMaskScrollBarCont.X = 405f;
			this.mPetMaskScrollBarCont.Y = -48f;
			
			// Passed to each icon so dragging over an icon can scroll the list.
			UIScrollBar tScrollBar = this.mPetMaskScrollBarCont.go.GetComponent<UIScrollBar>();
			
			this.mBtnLight = UtilG.Destory(this.mBtnLight);
			// Same x step as the tabs, using (int)_element - 1 as the tab index, so the highlight
			// lines up with the tab whose slot matches that value.
			this.mBtnLight = RgCreator.CreateSprite(this.mWinPetCollection, "externalNGUI/Atlas/Base/Base", "bg_13", -316.8f + ((int)_element-1)*146.6f, 213.5f, 4, UIWidget.Pivot.Center);
			mBtnLight.SetWH(120f, 40f);
			
			int tNumPerRow = 0;	//每行的角色列数。
			int tRow = 0;		//初始的行数
			
			List<int> tElementPetIDList = this.mPetIDDic[_element];
			
			int tPetListCount = tElementPetIDList.Count;
			
			UtilG.Log("tPetListCount = " + tPetListCount + ", _element = " + _element);
			
			int t_count = 0;
			// Grid of 9 columns, 88 wide and 88.2 tall. Item 9 wraps to column 0, row 1, at (-354,
			// 88.8).
			for (int i = 0; i < tPetListCount; i++)
			{
				// Only the empty slot is created now; its contents are filled by the delayed
				// callback.
				RgContainer tItem = RgCreator.CreateContainer(this.mPetMask, "tItem", -354 + tNumPerRow*88, 177 - tRow*88.2f);
				
				//每张卡牌依次延迟 1/30 秒显示
				this.mPetMask.RegisterDelay((object[] _params)=>{
					
					//显示的是基础id
					int tIndex = (int)_params[0];
					// Index and container arrive through _params rather than a captured loop
					// variable, so each callback sees its own item.
					RgContainer t_item = (RgContainer)_params[1];
					
					// The catalogue stores base kind ids, so each icon shows the base unit data.
					RDUnit tParaUnit = RDUnit.GetBaseByKindId(tElementPetIDList[tIndex]);
					
					//创建头像
					UtilIcon.GetUnitIconImage(tParaUnit, t_item, 0f, 0f, 1, 1f, 2, ()=>{ PetPanel(tParaUnit); }, tScrollBar);
					//创建星
					UWinTool.GetUnitStar(tParaUnit, t_item, -28f, 28f, 4, 0, 22, false);
					
					//添加未拥有的阴影遮掩
					if(!possessUnitImage.Contains(tParaUnit.kindId)) 
					{
						// A grey 90x90 overlay covers the icon of any kind id missing from
						// possessUnitImage; ownership is checked when the callback runs.
						RgSprite tBlack = RgCreator.CreateSprite(t_item, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 13, UIWidget.Pivot.Center);
						tBlack.SetWH(90f, 90f);
						tBlack.SetColor(156);						
					}
					
					
				}, i / 30f, i, tItem);
				
				tNumPerRow ++;
				
				// t_count + 1 reaching a multiple of 9 marks the ninth item of a row, so the next
				// item starts a new row.
				if ((t_count+1) % 9 == 0)
				{
					tNumPerRow = 0;
					tRow ++;
					
				}
				
				t_count ++;
				
			}
		}
		
		//选择的宠物面板
		private void PetPanel(RDUnit _unit)
		{
			//设置灯光效果
			World.mLight.transform.localEulerAngles = Vector3.zero;
				
			// Opening another pet replaces the previous panel; the cover layer and depth 9 place
			// it above the grid at depth 7.
			mPetPanelCont = UtilG.Destory(mPetPanelCont);
			mPetPanelCont = RgCreator.CreateContainer(mWinPetCollection, "mPetPanelCont");
			mPetPanelCont.SetPanel(false).depth = 9;
			mPetPanelCont.SetPanel(false).sortingOrder = 9;
			UtilUI.CreateCoverLayer(mPetPanelCont, 124);
			
			//卡牌框背景
			RgSprite ScreenPanel = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, -14f, 0, UIWidget.Pivot.Center);
			ScreenPanel.SetStyle(UIBasicSprite.Type.Sliced);
			ScreenPanel.SetWH(620f, 515f);
			ScreenPanel.GetCollider ();
			
			//卡牌名字背景
			RgSprite tPetNameBg = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0f, 150f, 1, UIWidget.Pivot.Center);
			tPetNameBg.SetStyle(UIBasicSprite.Type.Sliced);
			tPetNameBg.SetWH(550f, 6f);
			
			//宠物名字
			RgLabel tPetName = RgCreator.CreateText(mPetPanelCont, _unit.name, 0, 185, 1, 28, UIWidget.Pivot.Center, 0f, 4209818623u);
			//属性类型, 在名字左边10px
			RgSprite tPetElement = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement(_unit.element), -10 - tPetName.Width/2f, 185, 1, UIWidget.Pivot.Right);
			
			//在名字右边20px开始显示星级
			UWinTool.GetUnitStar(_unit, mPetPanelCont, tPetName.Width/2f + 20f, 185, 1, 0, 20, false);
			
			//实例化出卡牌模型
			if (this.mUnitGo != null)
			{
				// Only one preview model exists; the previous one is released before the new one
				// is created.
				this.mUnitGo.Dispose();
			}
			
			//卡牌
			mUnitGo = EPreFightUnit.Create(new Vector3(0f, -180f, 0f), this, mPetPanelCont, 
			                               _unit, true, 0f, -165f, -500f, 
			                               1f, true, false, true);
			mUnitGo.SetIdleAnim();
			// Tilted 10 degrees about x; UnitRoation later spins it only about the vertical axis.
			mUnitGo.tf.localEulerAngles = new Vector3(-10f, 0f, 0f);
			
			//卡牌框蒙板
			RgSprite tPetPanelPlan = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "ShadowPlanTex", 0f, -170f, 5, UIWidget.Pivot.Center);
			tPetPanelPlan.SetWH(180f, 64f);
			
			AddPetEffect(mPetPanelCont, _unit);
			
			//放置拖动组件
			RgSprite tPetPanelRotate = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, -33f, 20, UIWidget.Pivot.Center);
			// A 300x300 sprite at alpha 0.005 is practically invisible and gives the model a drag
			// area without hiding it.
			tPetPanelRotate.SetWH(300f, 300f);
			tPetPanelRotate.SetAlpha(0.005f);
			UIEventListener tPanelRotateLis = tPetPanelRotate.GetEventLis(false, false);
			tPanelRotateLis.onDrag += UnitRoation;
			
			//宠物属性
			UnitProperty(_unit, mPetPanelCont);
			
			//宠物技能
			UnitSkill(_unit, mPetPanelCont);
			
			//放置在突破面板上的小卡牌
			
			RgContainer tWakePanelItem = RgCreator.CreateContainer(mPetPanelCont, "tItem", 232f, 92.5f);
			// Small icon at the top right of the panel. Holding it opens WakePanel and releasing
			// it destroys the popup again.
			UtilIcon.GetUnitIconImage(_unit, tWakePanelItem, 0f, 0f, 1, 1f, 0);
			
			RgSprite tWakePlan = RgCreator.CreateSprite(tWakePanelItem, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 5, UIWidget.Pivot.Center);
			tWakePlan.SetWH(80f, 80f);
			tWakePlan.SetAlpha(0.005f);
			UIEventListener tWakePlanLis = tWakePlan.GetEventLis(false, false);
            tWakePlanLis.onPress += (GameObject _obj, bool _press) =>
            {
				if(_press)
				{
					WakePanel(_unit, mPetPanelCont);
				}
				else {
                    tWakePanel = UtilG.Destory(tWakePanel);
				}
            };
			
			//关闭按钮
			RgSprite tClosePetPanel = RgCreator.CreateSprite(mPetPanelCont, "externalNGUI/Atlas/Base/Base", "close_btn", 260f, 224f, 1, UIWidget.Pivot.Center);
			UIEventListener tClosePetPanelLis = tClosePetPanel.GetEventLis();
			// Destroying the panel container removes everything built under it.
			tClosePetPanelLis.onClick += (GameObject _obj)=>{
				mPetPanelCont = UtilG.Destory(mPetPanelCont);
			};
			
            //评价按钮
			RgContainer tEvaluateBtnCont = RgCreator.CreateContainer(mPetPanelCont, "tEvaluateBtnCont", -255f, 110f, 5);
			
			RgSprite tEvaluateBtn = RgCreator.CreateSprite(tEvaluateBtnCont, "externalNGUI/Atlas/Base/Base", "bg_76", 0f, 0f, 1, UIWidget.Pivot.Center);
			RgSprite tEvaluateText = RgCreator.CreateSprite(tEvaluateBtnCont, "externalNGUI/Atlas/Text/Text", "pingjia", 0f, 0f, 2, UIWidget.Pivot.Center);
			
			UIEventListener tEvaluateeBtnLis = tEvaluateBtn.GetEventLis (true);
			tEvaluateeBtnLis.onClick += (GameObject _obj)=>{
                // Opens the shared evaluation view inside this panel.
                UWinTool.UnitEvaluate(mPetPanelCont, _unit, 0, 0, 12, -1000f, true);
			};
			
		}
		
		#region 卡牌进化特效
		/// <summary>
		/// Effect paths cap the level at 6, so star 7 still uses "_LV06". The front glow needs star
		/// 4 or higher. The back glow needs a wake source and star above 4.
		/// </summary>
		private void AddPetEffect(RgContainer _parent, RDUnit _unit)
		{
			// 属性对应的后缀
			string tTex = Cf.GetTexSuffixByElement(_unit.element);
			
			// 特效名
			GameObject tEffect = null;
			string tEffectPath = string.Empty;
			//正面周围光点
			tEffectPath = "juexingxiaoguo_" + tTex + "/juexingxiaoguo_" + tTex +"_LV0"+(_unit.star<=6?_unit.star:6) +"_jiaoxiaguang";
			
			UtilG.Log("tEffectPath = " + tEffectPath);
			
			if (_unit.star >= 4)
			{
				// The returned object is used right away, so the prefab must exist for each
				// element suffix and level; scale 57 and the UI layer make the particles render in
				// the UI camera.
				tEffect = Util3D.PlayParticleEffect(_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tEffectPath,
				                                    new Vector3(0, -167, -350), -1, -1, true);	
				tEffect.transform.localScale = new Vector3(57,57,57);
				////针对UI的摄像机层级
				UtilG.SetTreeLayer(tEffect.transform, "Layer_UI");
			}
			
			
			GameObject tEffect2 = null;
			string tEffectPath2 = string.Empty;
			//背后光点
			
			tEffectPath2 = "juexingxiaoguo_" + tTex + "/juexingxiaoguo_" + tTex +"_LV0"+(_unit.star<=6?_unit.star:6) +"_beihouyan";
			
			// A star-5 unit with no wakeFromData gets only the front glow.
			if (_unit.wakeFromData != null && _unit.star > 4)
			{
				tEffect2 = Util3D.PlayParticleEffect(_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tEffectPath2,
				                                     new Vector3(0, -175, -350), -1, -1, true);	
				tEffect2.transform.localScale = new Vector3(57,57,57);
				////针对UI的摄像机层级
				UtilG.SetTreeLayer(tEffect2.transform, "Layer_UI");   
			}
		}
		#endregion
		
		//卡牌属性面板
		private void UnitProperty(RDUnit _unit, RgContainer _parent)
		{
			// Stats are computed at the unit's max level for its star. Attack time is then
			// replaced by a seconds-per-attack value.
			RgContainer tPropertyCont = RgCreator.CreateContainer(_parent, "tPropertyCont", 0f, 0f);
			
			RgLabel tTitleProperty = RgCreator.CreateText(tPropertyCont, "Max Lv.", -285f, -107f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel tTitleHp = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 11), -285f, -139f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel tTitleDef = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 12), -285f, -170f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel tTitleAtk = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 13), -285f, -203f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel tTitleAtkTime = RgCreator.CreateText(tPropertyCont, Lang.inst().Get(1, 14), -285f, -234f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			tTitleProperty.SetColor(4294416895u);
			tTitleHp.SetColor(4294416895u);
			tTitleDef.SetColor(4294416895u);
			tTitleAtk.SetColor(4294416895u);
			tTitleAtkTime.SetColor(4294416895u);
			
			// Star 1 to 6 map to max levels 15 to 40 in steps of 5. Any other star throws
			// KeyNotFoundException in the lookups below.
			Dictionary<int, int> tMaxStarLv = new Dictionary<int, int>
				{ 
					{ 1, 15 }, 
					{ 2, 20 }, 
					{ 3, 25 }, 
					{ 4, 30 }, 
					{ 5, 35 }, 
					{ 6, 40 } 
				}; 
			
			RgLabel tPropertyMaxLv = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", tMaxStarLv[_unit.star]+"", -123, -107 , 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			// CurrentProperty is called once per stat with the same unit and level, and each value
			// is truncated to int.
			RgLabel tPropertyHp = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", (int)(UWinStrength.CurrentProperty(_unit, tMaxStarLv[_unit.star]).hp)+"", -123, -139 , 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			RgLabel tPropertyAtk = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", (int)(UWinStrength.CurrentProperty(_unit, tMaxStarLv[_unit.star]).atk) + "", -123, -170, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			RgLabel tPropertyDef = RgCreator.CreateText(tPropertyCont, "NGUI/Font/num", (int)(UWinStrength.CurrentProperty(_unit, tMaxStarLv[_unit.star]).def) + "", -123, -203, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			RgLabel tPropertyAtkTime = RgCreator.CreateText(tPropertyCont, (int)(UWinStrength.CurrentProperty(_unit, tMaxStarLv[_unit.star]).atkSpeed) + "", -70, -234, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			
			//算出秒/回
			float tBaseAtkSpeed = _unit.atkSpeedBase/1000f;
			// atkSpeedBase of 0 falls back to atkSpeed. For example, base 1500 with atkSpeedExt 50
			// gives 1.5 / 1.5 = 1, shown as "1秒/回"; the result is rounded to 2 decimals.
			if(_unit.atkSpeedBase == 0) tBaseAtkSpeed = _unit.atkSpeed/1000f;
			float tAddRatio = 1 + _unit.atkSpeedExt/100f;
			tPropertyAtkTime.Text = System.Math.Round((double)(tBaseAtkSpeed/tAddRatio), 2) + "秒/回";
			
			//生成属性图标文字
			string tAtkOrDef = string.Empty;
			switch(_unit.kindFunc)
			{
			case Cf.AtkOrDef.Aid:
				tAtkOrDef = "fuzhuxing";
				break;
			case Cf.AtkOrDef.Attack:
				tAtkOrDef = "gongjixing";
				break;
			case Cf.AtkOrDef.Defence:
				tAtkOrDef = "fangyuxing";
				break;
			case Cf.AtkOrDef.Power:
				tAtkOrDef = "tilixing";
				break;
			case Cf.AtkOrDef.Doctor:
				tAtkOrDef = "zhiliaoxing";
				break;
			case Cf.AtkOrDef.Material:
				tAtkOrDef = "cailiaoxing";
				break;
			default:
				break;
			}
			
			// Material units show only their role label. Others also get a melee or ranged label
			// placed before it.
			if (_unit.kindFunc == Cf.AtkOrDef.Material)
			{
				RgSprite tTitleTypeB = RgCreator.CreateSprite(tPropertyCont, "externalNGUI/Atlas/Text/Text", tAtkOrDef, -248f, -73f, 1, UIWidget.Pivot.Center);
			}
			else
			{
				string tBlock = string.Empty;
				// castRange above 1 counts as ranged; 1 or less counts as melee.
				if (_unit.castRange > 1)
				{
					tBlock = "yuancheng";
				}
				else
				{
					tBlock = "jinzhan";
				}

				RgSprite tTitleTypeA = RgCreator.CreateSprite(tPropertyCont, "externalNGUI/Atlas/Text/Text", tBlock, -247f, -73f, 1, UIWidget.Pivot.Center);
				
				RgSprite tTitleTypeB = RgCreator.CreateSprite(tPropertyCont, "externalNGUI/Atlas/Text/Text", tAtkOrDef, -154f, -73f, 1, UIWidget.Pivot.Center);
			}
		}	
		#region 技能图标
		private void UnitSkill(RDUnit _unit, RgContainer _parent)
        {
			// Skill list comes from the base record of the unit's kind id, not from the passed
			// instance.
			RgContainer tSkillCont = RgCreator.CreateContainer(_parent, "tSkillCont", 171.7f, -205.6f, 2);
			
            RDUnit paraUnit = RDUnit.GetBaseByKindId(_unit.kindId);

            List<RDSkill> pSkillList = new List<RDSkill>();

            //遍历技能 判断是否开启
            for (int i = 0; i < paraUnit.skillList.Count; i++)
            {
                // openCondition 99 means the skill appears only when the base unit has a wake
                // source. Any other value is a minimum star, e.g. a star-4 unit shows skills with
                // condition 0 to 4.
                if (paraUnit.skillList[i].openCondition == 99)
                {
                    if (paraUnit.wakeFromData != null)
                    {
                        pSkillList.Add(paraUnit.skillList[i]);
                    }
                }
                else if (paraUnit.star >= paraUnit.skillList[i].openCondition)
                {
                    pSkillList.Add(paraUnit.skillList[i]);
                }
            }

            //领袖技能特殊处理
            if (paraUnit.leaderSkill != null && paraUnit.star >= paraUnit.leaderSkill.openCondition)
            {
                // Added last, so the leader skill takes the final icon slot.
                pSkillList.Add(paraUnit.leaderSkill);
            }
            //如果开启技能列表不为空
			int count = 0;
			int row = 0;
            if (pSkillList != null)
            {
                for (int i = 0; i < pSkillList.Count; i++)
                {
					
					//生成技能图标
					RgContainer tSkillIcon = UtilIcon.SkillFightCont2(pSkillList[i], tSkillCont, 85 - count * 85, row*93, 2, SkillPress, pSkillList[i], true, -62f);
					tSkillIcon.SetScale(0.75f);
					
					count ++;

                    //换行
                    if (i % 2 == 1 && i != 0)
                    {
                        count = 0;
						row ++;
                    }
                }
            }
			
        }
		#endregion		
		
		#region 技能进化面板
		private void WakePanel(RDUnit rdunit, RgContainer _parent)
		{
			//释放已有的
			tWakePanel = UtilG.Destory(tWakePanel);
			// Rebuilt on every press; depth 10 keeps it above the detail panel.
			tWakePanel = RgCreator.CreateContainer(_parent, "tWakePanel", 26f, 80f, 0, -800);
			tWakePanel.SetPanel(false).depth = 10;
			tWakePanel.SetPanel(false).sortingOrder = 10;
			
            RDUnit dUnit = null;
			
            // Chooses the pre-wake record: the unit itself if it can still wake, otherwise its
            // wake source.
            if (rdunit.wakeResultData != null)
            {
                dUnit = rdunit;
            }
            else if (rdunit.wakeFromData != null)
            {
                dUnit = rdunit.wakeFromData;
            }
			
			// The popup body is drawn only when the wake result has strictly more skills than the
			// pre-wake record.
			if (dUnit != null && dUnit.wakeResultData.skillList.Count > dUnit.skillList.Count)
			{
                RDSkill dSkill = null;
                // Finds the first skill in the wake result whose id is absent from the pre-wake
                // list. _skillId is zeroed on a match, so only an unmatched id with a positive
                // value is picked.
                for (int i = 0; i < dUnit.wakeResultData.skillList.Count; i++)
                {
                    int _skillId = dUnit.wakeResultData.skillList[i].id;
                    for (int j = 0; j < dUnit.skillList.Count; j++)
                    {
                        if (_skillId == dUnit.skillList[j].id)
                        {
                            _skillId = 0;
                            break;
                        }
                    }
                    if (_skillId > 0)
                    {
                        dSkill = dUnit.wakeResultData.skillList[i];
                        break;
                    }
                }
				
				RgSprite tWakeBg = RgCreator.CreateSprite(tWakePanel, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0f, 5f, 1, UIWidget.Pivot.Center);
				tWakeBg.SetStyle(UIBasicSprite.Type.Sliced);
				tWakeBg.SetWH(300f, 100f);
				
				RgSprite tWakeBg2 = RgCreator.CreateSprite(tWakePanel, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0f, 20f, 1, UIWidget.Pivot.Center);
				tWakeBg2.SetStyle(UIBasicSprite.Type.Sliced);
				tWakeBg2.SetWH(270f, 6f);
				
				RgSprite tPetInfoFirL = RgCreator.CreateSprite (tWakePanel, "externalNGUI/Atlas/Base/Base", "flag_30", -130f, 34f, 1, UIWidget.Pivot.Center);
				RgSprite tPetInfoFirR = RgCreator.CreateSprite (tWakePanel, "externalNGUI/Atlas/Base/Base", "flag_30", 130f, 34f, 1, UIWidget.Pivot.Center);
				
				if (dSkill != null)
				{
                    //显示领悟技能名字
                    RgLabel tWakeSkill = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 359) + "：[" + dSkill.name + "]", 0f, -2f, 2, 16, UIWidget.Pivot.Center, 0f, 4209818623u);
					tWakeSkill.SetMaxWidth(258);
                    
					// The title depends on the displayed unit: one text for a unit that came from
					// a wake, another for a unit that can still wake.
					if (rdunit.wakeFromData != null)
					{
						RgLabel tWakeTitle = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 362), 0f, 34f, 2, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
						tWakeTitle.SetColor(Color.yellow);
					}
					else if(rdunit.wakeResultData != null)
					{
						RgLabel tWakeTitle = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 381), 0f, 34f, 2, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
						tWakeTitle.SetColor(Color.yellow);
					}
				}
				else {
					//领悟说明
                    RgLabel tWakeDesc = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 382), 0f, -2f, 2, 16, UIWidget.Pivot.Center, 0f, 4209818623u);
					tWakeDesc.SetMaxWidth(258);
				}

                RgLabel tWakeDesc2 = RgCreator.CreateText(tWakePanel, Lang.inst().Get(2, 383), 0f, -24f, 2, 16, UIWidget.Pivot.Center, 0f, 4209818623u);
				tWakeDesc2.SetMaxWidth(258);
			}
		}
		#endregion
		
		//显示技能描述面板
        private void SkillPress(GameObject _obj, bool _press)
        {
			//技能描述显示
			RDSkill tSkill = (RDSkill)RgView.GetListener(_obj).parameter;
			
			// Each press rebuilds the popup for the skill stored as the listener parameter;
			// release destroys it.
			if (_press)
			{
				mSkillPanel = UtilG.Destory(mSkillPanel);
				mSkillPanel = RgCreator.CreateContainer(mPetPanelCont, "mSkillPanel", 0f, -100f, 0, -800);
				mSkillPanel.SetPanel(false).depth = 10;
				mSkillPanel.SetPanel(false).sortingOrder = 12;
				
				RgSprite tSkillBg = RgCreator.CreateSprite(mSkillPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0f, 60f, 1, UIWidget.Pivot.Top);
				tSkillBg.SetStyle(UIBasicSprite.Type.Sliced);
				
				RgSprite tPetInfoFirL = RgCreator.CreateSprite (mSkillPanel, "externalNGUI/Atlas/Base/Base", "flag_30", -130f, 33f, 1, UIWidget.Pivot.Center);
				RgSprite tPetInfoFirR = RgCreator.CreateSprite (mSkillPanel, "externalNGUI/Atlas/Base/Base", "flag_30", 130f, 33f, 1, UIWidget.Pivot.Center);
				RgSprite tSkillBg2 = RgCreator.CreateSprite(mSkillPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0f, 15f, 1, UIWidget.Pivot.Center);
				tSkillBg2.SetStyle(UIBasicSprite.Type.Sliced);
				tSkillBg2.SetWH(270f, 6f);
				
				RgLabel tSkillName = RgCreator.CreateText(mSkillPanel, tSkill.name, 0f, 34f, 32, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
				tSkillName.SetMaxLines(1);
				tSkillName.SetMaxWidth(160);
				tSkillName.SetColor(Color.yellow);
				
				RgLabel tSkillDesc = RgCreator.CreateText(mSkillPanel, tSkill.desc, -130f, 0f, 22, 16, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
				tSkillDesc.SetMaxWidth(260);
				tSkillDesc.SpacingY = 10;
				UtilG.Log("_skill.desc.Length / 260 + 1======" + tSkill.desc.Length +"======"+ (tSkill.desc.Length * 16 / 260 + 1)); 
				// Height estimate assumes about 16 px per character in a 260 px line, using
				// integer division. A 40-character description gives 640 / 260 = 2, plus 1 is 3
				// lines, 3 * 26 + 60 = 138.
				tSkillBg.SetWH(300f, (tSkill.desc.Length * 16 / 260 + 1) * 26 + 60);
				
			}else {
					mSkillPanel = UtilG.Destory(mSkillPanel);
			}
			
 		}
		
		//宠物旋转
		private void UnitRoation(GameObject _obj, Vector2 delta)
		{
			// Dragging 10 px right turns the model -10 degrees about its up axis.
			if (this.mUnitGo != null)
			{
				this.mUnitGo.tf.Rotate(Vector3.up, -delta.x);
			}
			
		}
		
		
		//获取配置库的宠物基础ID
		private void GetPetDB()
		{
			// Only these five elements get a grid and a tab; Common is never queried.
			Cf.ElementEnum[] tArray = new Cf.ElementEnum[]
			{
				Cf.ElementEnum.Water,
				Cf.ElementEnum.Fire,
				Cf.ElementEnum.Wind, 
				Cf.ElementEnum.Light,
				Cf.ElementEnum.Dark
			};
			
			for (int i = 0; i < tArray.Length; i++) {
				// An element is queried only once, so a second call neither repeats the query nor
				// adds to allCount again.
				if (!this.mPetIDDic.ContainsKey(tArray[i]))
				{		
					// Keeps only rows with kindId above 0 and sell above 0 that pass the kindId
					// bound. Rows are ordered by whether wakeFromId > 0, then whether wakekindId >
					// 0, then star.
					string tSql = "SELECT kindId FROM config_base where kindId > 0 and kindId/100000 <= 5 and sell >0 and element = " + (int)tArray[i] + " order by wakeFromId > 0, wakekindId > 0, star" ;
								
					List<int> tlist = RDUnit.GetFromBaseDb(tSql);
					 
					// Running total across elements, shown as the denominator in ReceiveData's
					// count label.
					allCount += tlist.Count;
									
					mPetIDDic.Add(tArray[i], tlist);		
				}
			}
		}
		
		//对图鉴中的宠物排序。先按觉醒状态，再按稀有度从低到高。
		private List<RDUnit> ListSort(List<RDUnit> _list)
		{
			// Sorts the given list in place and returns the same instance.
			List<RDUnit> tlist = _list;

            tlist.Sort((RDUnit a, RDUnit b) =>
            {
                int _sortResult = 0;
                int ac = 0;
                int bc = 0;
                // Wake rank is -1 with no wake links, 0 with only a wake result and 1 with only a
                // wake source. A unit with both links keeps the default 0.
                if (a.wakeFromData == null && a.wakeResultData == null)
                {
                    ac = -1;
                }
                else if (a.wakeFromData == null && a.wakeResultData != null)
                {
                    ac = 0;
                }
                else if (a.wakeFromData != null && a.wakeResultData == null)
                {
                    ac = 1;
                }
                if (b.wakeFromData == null && b.wakeResultData == null)
                {
                    bc = -1;
                }
                else if (b.wakeFromData == null && b.wakeResultData != null)
                {
                    bc = 0;
                }
                else if (b.wakeFromData != null && b.wakeResultData == null)
                {
                    bc = 1;
                }
                // Lower wake rank first, then lower star, then lower modelId; equal on all three
                // returns 0.
                if (ac < bc)
                {
                    _sortResult = -1;
                }
                else if (ac == bc)
                {
                    if (a.star < b.star)
                    {
                        _sortResult = -1;
                    }
                    else if (a.star == b.star)
                    {
                        if (a.modelId < b.modelId)
                        {
                            _sortResult = -1;
                        }
                        else if (a.modelId == b.modelId)
                        {
                            _sortResult = 0;
                        }
                        else if (a.modelId > b.modelId)
                        {
                            _sortResult = 1;
                        }
                    }
                    else if (a.star > b.star)
                    {
                        _sortResult = 1;
                    }
                }
                else if (ac > bc)
                {
                    _sortResult = 1;
                }
                return _sortResult;
            });
			return tlist;
		}
		
		/// <summary>
		/// The close animation runs first, and the callback restores uWinPet, removes this window
		/// and finishes the base close.
		/// </summary>
		public override void CloseWin(GameObject _go)
		{
			UtilUI.SetWinNewEffect3(mWinPetCollection, ()=>{
				if (mRt.uWinPet != null)
				{
					mRt.uWinPet.SetModleActive(true);
					mRt.uWinPet.SetEffect(true);
					
				}
				mRt.RemoveWinPetCollection();
				base.CloseWin (_go);
			});
		}
	}
}
