/*
 * Builds and runs a window about one guild-fight defense point: a header for the point's owner
 * from Dt.inst.dGuildDefense, three menu tabs, and a content area (mInfoCont) that is torn down
 * and rebuilt for each view. Init builds the frame, the tabs and the defense layout in that order,
 * since every later container hangs off mWinCont. Cf.GF_SETDEF_TYPE picks how the defense view
 * works: 3 shows a close button, 2 shows an attack button, and any other value gives an editable
 * six-slot layout with a roster of the player's units and a submit button that sends the slot ids
 * to the server. In the editable layout, the slot dictionaries (mModelUnitDataDic, mModelDic,
 * mEffectDic) and the roster frames in mUnitListIcon are shared state that SetData keeps in step.
 * Clicking a tab sends an HTTP request for that view, and AddAtkMessage and AddDefMessage turn the
 * attack and defense records in Dt into scrolling lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Security.Cryptography;

namespace com.rg.VeldeTor{
	/// <summary>
	/// A UWin window. Its content is made of RgContainer trees, and destroying a container removes
	/// everything parented to it.
	/// </summary>
	public class UWinGFSetDefense : UWin
	{
		/// <summary>
		/// Main object. The window uses it to send HTTP requests and to remove itself and other
		/// windows.
		/// </summary>
		public UMain mRt;
		/// <summary>
		/// Root container of the window. Every other container here is created under it, directly
		/// or through mInfoCont.
		/// </summary>
		public RgContainer mWinCont;
		public RgContainer mMenuCont;
		/// <summary>
		/// Content of the current tab. It is destroyed and recreated by AddSetDefense,
		/// AddAtkMessage and AddDefMessage, and it takes mCardCont and mModelCont with it.
		/// </summary>
		public RgContainer mInfoCont;
		public RgContainer mCardCont;
		public RgContainer mModelCont;
		/// <summary>
		/// Sprite names in the Text atlas for the tab labels. The index is the tab index that
		/// ClickMenu branches on (0, 1, 2).
		/// </summary>
		private string[] mMenuName = new string[] { "buzhifangyu2", "gongjixinxi", "fangshouxinxi" };
		/// <summary>
		/// Unit id to that unit's selection frame in the roster. It is filled by
		/// AddUnitListForDefense and toggled by SetData, and Add throws if two roster units share
		/// an id.
		/// </summary>
		private Dictionary<int , RgSprite> mUnitListIcon = new Dictionary<int , RgSprite>();
		/// <summary>
		/// Index of the highlighted tab. It starts at 0, which matches the defense view that Init
		/// builds.
		/// </summary>
		private int mSelectMenuIndex = 0;
		/// <summary>
		/// Slot index (0-5) to the 3D model shown for that slot.
		/// </summary>
		private Dictionary<int , EPreFightUnit> mModelDic = new Dictionary<int, EPreFightUnit>();
		/// <summary>
		/// Slot index (0-5) to the unit placed there. Slots 0-2 form the first team and 3-5 the
		/// second, and empty slots are simply absent keys.
		/// </summary>
		private Dictionary<int , RDUnit> mModelUnitDataDic = new Dictionary<int, RDUnit>();
		/// <summary>
		/// Slot index to the selection particle effect created with that slot's model.
		/// </summary>
		private Dictionary<int , GameObject> mEffectDic = new Dictionary<int, GameObject>();
		/// <summary>
		/// Roster units in display order, as returned by UWinTool.SortUnit.
		/// </summary>
		public List<RDUnit> mCacheUnitList = new List<RDUnit>();
		/// <summary>
		/// Labels that show the leader skill of slot 0 and slot 3. They are created in
		/// AddSetDefense and refreshed whenever the slots change.
		/// </summary>
		private RgLabel mLeaderSkillText1 = null;
		private RgLabel mLeaderSkillText2 = null;

		/// <summary>
		/// Order matters: AddStatic creates mWinCont, which AddMenu and AddSetDefense both parent
		/// their containers to.
		/// </summary>
		public override void Init (UMain _uMain)
		{
			mRt = _uMain;
			AddStatic ();
			AddMenu ();
			AddSetDefense ();
			UtilUI.SetWinNewEffect2 (mWinCont, null);
		}

		private void AddStatic ()
		{
			// Resets the rotation of the shared world light while this window is open.
			World.mLight.transform.localEulerAngles = Vector3.zero;
			mWinCont = RgCreator.CreateContainer (this, "mWinCont", 0, 0, 0, 0);
			// SetPanel(false) is called once for depth and once for sortingOrder, so both settings
			// land on the panel of mWinCont.
			mWinCont.SetPanel (false).depth = 10;
			mWinCont.SetPanel (false).sortingOrder = 10;

			// Full-screen shade behind the window. It is 50 units larger than the app screen in
			// each direction so no edge shows.
			RgSprite shadeSprite = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1 , UIWidget.Pivot.Center);
			shadeSprite.GetCollider ();
			shadeSprite.SetStyle (UIBasicSprite.Type.Sliced);
			// RGBA hex, as with the label colors: black with almost zero alpha.
			shadeSprite.SetColor (0x00000001);
			shadeSprite.SetWH (Cf.screenToAppWidth + 50, Cf.screenToAppHeight + 50);

			RgTexture winBg = RgCreator.CreateTexture(mWinCont ,  "internalNGUI/Textures/panel_0" , "panel_0" , 0 , -5 , 0 , UIWidget.Pivot.Center);
			// Slice borders (left, bottom, right, top) so the panel texture stretches to 952x630
			// without distorting its edges.
			winBg.SetStyle (UIBasicSprite.Type.Sliced , new Vector4(53,35,53,125));
			winBg.SetWH (952,630);
			UtilUI.WinScaleEffect (mWinCont,winBg);

			//分割线
			RgSprite frameBg = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_6", 0, 222  , 1 , UIWidget.Pivot.Center);
			frameBg.SetStyle (UIBasicSprite.Type.Sliced);
			frameBg.SetWH (960,30);

			//切页按钮
			RgSprite menu1 = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 26, 239  , 2 , UIWidget.Pivot.Center);
			menu1.SetStyle (UIBasicSprite.Type.Sliced);
			menu1.SetWH (165,47);

			RgSprite menu2 = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 192, 239  , 2 , UIWidget.Pivot.Center);
			menu2.SetStyle (UIBasicSprite.Type.Sliced);
			menu2.SetWH (165,47);

			RgSprite menu3 = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_titlebtn_bg", 358, 239  , 2 , UIWidget.Pivot.Center);
			menu3.SetStyle (UIBasicSprite.Type.Sliced);
			menu3.SetWH (165,47);

			//板子和战斗信息
			RgSprite framenameBg = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 293  , 1 , UIWidget.Pivot.Center);

			RgSprite titleSprite = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Text/Text", "zhandouxinxi", 0, 298  , 2 , UIWidget.Pivot.Center);

			RgSprite closeSprite  = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 419, 287  , 2 , UIWidget.Pivot.Center);
			UIEventListener closeEvent = closeSprite.GetEventLis ();
			closeEvent.onClick += CloseWin;

			RgSprite  frameSprite = RgCreator.CreateSprite (mWinCont, "externalNGUI/Atlas/Base/Base", "frame_3", -395, 261  , 3 , UIWidget.Pivot.Center);
			// The header shows the defense point owner: the icon comes from dGuildDefense.i used
			// as a unit kind id, then level l, name n, and rank stars from s.
			RDUnit tUnit = RDUnit.GetBaseByKindId (Dt.inst.dGuildDefense.i);
			KeyValuePair<string , string> bKV = UtilItem.GetUnitIconInfo (tUnit);
			RgSprite icon = RgCreator.CreateSprite (mWinCont, bKV.Value, bKV.Key, -395, 261  , 4, UIWidget.Pivot.Center);
			icon.SetScale (0.9f);

			RgLabel LVLabel = RgCreator.CreateText (mWinCont, "LV." + Dt.inst.dGuildDefense.l , -346  , 263  , 20 , 20 , UIWidget.Pivot.Left , 0 , 0xFAECBBFF);
			RgLabel nameLabel = RgCreator.CreateText (mWinCont, Dt.inst.dGuildDefense.n , -346  , 234  , 20 , 20 , UIWidget.Pivot.Left , 0 , 0xFAECBBFF);

			StarCont (Dt.inst.dGuildDefense.s, mWinCont, -252, 263, 8);

		}

		/// <summary>
		/// Rebuilds the tab strip from scratch so the highlight follows mSelectMenuIndex. It is
		/// safe to call repeatedly because the old mMenuCont is destroyed first.
		/// </summary>
		public void AddMenu ()
		{
			mMenuCont = UtilG.Destory(mMenuCont);
			mMenuCont = RgCreator.CreateContainer (mWinCont, "mMenuCont", 0, 0, 0, 0);


			for (int i = 0; i < mMenuName.Length; i++) {
				// Tab i sits at x = 26 + 166*i, i.e. 26, 192 and 358, matching the backgrounds in
				// AddStatic.
				RgContainer mItem = RgCreator.CreateContainer(mMenuCont , "mItem" , 26 + (i* 166) , 235  , 1 , 0);
				RgSprite clickSprite = null;
				// Both branches create the same clickable bg_10 sprite. The selected tab also gets
				// a bg_13 overlay at depth 4, above the clickable sprite.
				if(i == mSelectMenuIndex)
				{
					RgSprite selectEffect = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "bg_13", 0, 0  , 4 , UIWidget.Pivot.Center);
					selectEffect.SetStyle (UIBasicSprite.Type.Sliced);
					selectEffect.SetWH (146,47);

					clickSprite = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "bg_10", 0, 0  , 2 , UIWidget.Pivot.Center);
					clickSprite.SetStyle (UIBasicSprite.Type.Sliced);
					clickSprite.SetWH (146,47);

				}else
				{

					clickSprite = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "bg_10", 0, 0  , 2 , UIWidget.Pivot.Center);
					clickSprite.SetStyle (UIBasicSprite.Type.Sliced);
					clickSprite.SetWH (146,47);
				}
				RgSprite nameSprite = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Text/Text", mMenuName[i], 0, 0  , 6 , UIWidget.Pivot.Center);
				// Only the first tab label is shrunk, to 85%.
				if(i == 0)
				{
					nameSprite.SetScale (0.85f);
				}
				UIEventListener nameSpriteLis  = clickSprite.GetEventLis ();
				// The tab index travels as the listener parameter and ClickMenu casts it back to
				// int.
				nameSpriteLis.parameter = i;
				nameSpriteLis.onClick += ClickMenu;
					
			}

		}

		/// <summary>
		/// Handles a tab click. A click on the tab already selected is ignored. Otherwise the strip
		/// is rebuilt to move the highlight and a request for that tab's data is sent with the
		/// defense point's u as fid. This method does not rebuild the content area itself.
		/// </summary>
		private void ClickMenu(GameObject _go)
		{
			int tInt = (int)RgView.GetListener (_go).parameter;
			if(mSelectMenuIndex == tInt)
			{
				return;
			}
			mSelectMenuIndex = tInt;
			AddMenu ();
			if(tInt == 0)
			{
				//布置防御
				RgNetwork.SendHttp (mRt, "gdefense", "&fid=" + Dt.inst.dGuildDefense.u, 0);
			}else if(tInt == 1)
			{
				//攻击信息
				RgNetwork.SendHttp (mRt, "gwaruserdek", "&fid=" + Dt.inst.dGuildDefense.u, 3);
			}else if(tInt == 2)
			{
				//防守记录
				RgNetwork.SendHttp (mRt, "gwaruserdef", "&fid=" + Dt.inst.dGuildDefense.u, 4);
			}
		}

		/// <summary>
		/// Builds the defense view into a fresh mInfoCont. It then loads the saved layout from
		/// Dt.inst.dGuildDefense.unitList into the slots, but only when that list has exactly six
		/// entries. Otherwise mModelUnitDataDic and mModelDic keep whatever they held before.
		/// </summary>
		public void AddSetDefense ()
		{
			mInfoCont = UtilG.Destory (mInfoCont);
			mInfoCont = RgCreator.CreateContainer (mWinCont, "mInfoCont", 0, 0, 0, 0);
			RgSprite menuinfoBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -8  , 2 , UIWidget.Pivot.Center);
			menuinfoBg.SetStyle (UIBasicSprite.Type.Sliced);
			menuinfoBg.SetWH (908,420);
			RgTexture  guideSprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/gf_panel_1", "gf_panel_1", 0, -8  , 2 , UIWidget.Pivot.Center);
			RgTexture  fmoldSprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/gf_panel_2", "gf_panel_2", -220, -122  , 3 , UIWidget.Pivot.Center);
			RgTexture  fmoldSprite2 = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/gf_panel_2", "gf_panel_2", 220, -122  , 3 , UIWidget.Pivot.Center);


			//阵1
			RgSprite team1Bg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_4", -220, -184  , 4 , UIWidget.Pivot.Center);
			team1Bg.SetStyle (UIBasicSprite.Type.Sliced);
			team1Bg.SetWH (432,42);

			RgSprite team1Name = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "diyizushishen", -220, -184  , 5 , UIWidget.Pivot.Center);

			//阵2
			RgSprite team2Bg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_4", 220, -184  , 4 , UIWidget.Pivot.Center);
			team2Bg.SetStyle (UIBasicSprite.Type.Sliced);
			team2Bg.SetWH (432,42);

			RgSprite team2Name = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "dierzushishen", 220, -184  , 5 , UIWidget.Pivot.Center);


			RgSprite leaderSkill1 = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_16", -350, -150  , 6 , UIWidget.Pivot.Center);
			leaderSkill1.SetWH (100,30);
			RgSprite leaderSkill1Icon = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "skill_flag_leader", -350, -150  , 7 , UIWidget.Pivot.Center);

			RgSprite leaderSkill2 = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_16", 88, -150  , 6 , UIWidget.Pivot.Center);
			leaderSkill2.SetWH (100,30);
			RgSprite leaderSkill2Icon = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "skill_flag_leader", 88, -150  , 7 , UIWidget.Pivot.Center);


			// Both leader skill texts start with the default string 831. The layout loading below,
			// and SetData, overwrite them.
			RgLabel lSLabel1 = RgCreator.CreateText (mInfoCont,Lang.inst().Get(2, 1185) +  " 1：" , -356  , 168  , 20 , 18 , UIWidget.Pivot.Center , 0 , 0xFAECBBFF);
			lSLabel1.SetColor (Color.yellow);
			mLeaderSkillText1 = RgCreator.CreateText (mInfoCont, Lang.inst().Get(2, 831), -278  , 168  , 20 , 18 , UIWidget.Pivot.Left , 0 , 0xFAECBBFF);
			mLeaderSkillText1.SetColor (Color.white);
			RgLabel lSLabel2 = RgCreator.CreateText (mInfoCont, Lang.inst().Get(2, 1185) + " 2：" , -356  , 136  , 20 , 18 , UIWidget.Pivot.Center , 0 , 0xFAECBBFF);
			lSLabel2.SetColor (Color.yellow);
			mLeaderSkillText2 = RgCreator.CreateText (mInfoCont,  Lang.inst().Get(2, 831), -278  , 136  , 20 , 18 , UIWidget.Pivot.Left , 0 , 0xFAECBBFF);
			mLeaderSkillText2.SetColor (Color.white);
			Debug.Log ("Cf.GF_SETDEF_TYPE==========================" + Cf.GF_SETDEF_TYPE);
			// Mode 3 is view-only: two decorative side textures and a close button that runs the
			// same steps as CloseWin.
			if(Cf.GF_SETDEF_TYPE == 3)
			{
				RgTexture model1Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", -416, -262 , 2 , UIWidget.Pivot.Center);
				RgTexture model2Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", 416, -262 , 2 , UIWidget.Pivot.Center);
				model2Sprite.RY = -180;

				RgSprite  guanbi = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 2 , UIWidget.Pivot.Center);
				RgSprite  guanbiText = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "guanbi", 0, -262  , 3 , UIWidget.Pivot.Center);
				guanbi.SetStyle (UIBasicSprite.Type.Sliced);
				guanbi.SetWH (240, 66);
				UIEventListener guanbiEvent = guanbi.GetEventLis(true, true);
				guanbiEvent.onClick += (_go) =>{
					base.CloseWin (_go);
					UtilUI.SetWinNewEffect3 (mWinCont, () => {
						mRt.RemoveWinGFSetDefense ();
					});
				};
			}else if(Cf.GF_SETDEF_TYPE == 2)
			{
				// Mode 2 shows an attack button. It stays inactive and covered when the point's
				// map item has flag 1, or when the attack count is used up.
				RgTexture model1Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", -416, -262 , 2 , UIWidget.Pivot.Center);
				RgTexture model2Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", 416, -262 , 2 , UIWidget.Pivot.Center);
				model2Sprite.RY = -180;

				RgSprite  gongji = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 2 , UIWidget.Pivot.Center);
				RgSprite  gongjiText = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "gongji", 0, -262  , 3 , UIWidget.Pivot.Center);
				gongji.SetStyle (UIBasicSprite.Type.Sliced);
				gongji.SetWH (240, 66);

				bool showBut = true;
				// pknum is split on '/' and its first field is read as the remaining attack count.
				// For example, "0/3" gives 0, so the button is disabled. int.Parse throws if that
				// field is not a number.
				if(!string.IsNullOrEmpty(Dt.inst.dGuildWar.pknum))
				{
					string[] s = Dt.inst.dGuildWar.pknum.Split('/');
					int atktimes = int.Parse (s [0]);
					if(atktimes <= 0)
					{
						showBut = false;
					}
				}
				// Flag 1 on the map item for this point wins over showBut: the button gets the
				// dark cover and no click handler at all.
				if(Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Dt.inst.dGuildDefense.u) != null && Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Dt.inst.dGuildDefense.u).flag == 1)
				{
					Debug.Log ("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
					RgSprite  gongjibg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 5 , UIWidget.Pivot.Center);
					// Semi-transparent black cover drawn at depth 5, over the button and its text,
					// to show that it is disabled.
					gongjibg.SetColor (0x00000099);
					gongjibg.SetStyle (UIBasicSprite.Type.Sliced);
					gongjibg.SetWH (240, 66);
				}else
				{
					if(showBut)
					{
						UIEventListener gongjiEvent = gongji.GetEventLis(true, true);
						// Attacking closes this window and the guild member window, then asks the
						// main object to update the team window.
						gongjiEvent.onClick += (_go) =>{
							mRt.RemoveWinGFSetDefense ();
							mRt.RemoveWinGuildMember ();
							mRt.UpdateWinGFTeam ();
						};
					}else
					{
						RgSprite  gongjibg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 5 , UIWidget.Pivot.Center);
						gongjibg.SetColor (0x00000099);
						gongjibg.SetStyle (UIBasicSprite.Type.Sliced);
						gongjibg.SetWH (240, 66);
						Debug.Log ("bbbbbbbbbbbbbbbbbbbbbbbbbbbbbb");
					}
				}

			}else
			{
				// Editable mode (any other type): six nearly transparent hit areas, one per slot.
				// Slots 0-2 sit at x -350, -220, -90 and slots 3-5 at 90, 220, 350, the same
				// formula AddDunit uses, so each area covers its model.
				for (int i = 0; i < 6; i++) {
					float x = 130;
					if(i < 3)
					{
						x = -350+ (i*130);
					}else
					{
						x = 90+ ((i-3)*130);
					}
					RgSprite modelSprite = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_white", x, -20 , 20 , UIWidget.Pivot.Center);
					modelSprite.SetStyle (UIBasicSprite.Type.Sliced);
					modelSprite.SetWH (140,260);
					modelSprite.SetAlpha (0.02f);
					UIEventListener bgLis = modelSprite.GetEventLis (false, false);
					// The slot index travels as the listener parameter to ClickOneModel.
					bgLis.parameter = i;
					bgLis.onClick += ClickOneModel;
				}
				RgSprite buzhiBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_5", 380, -260 ,5 , UIWidget.Pivot.Center);
				RgSprite buzhiText = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "buzhiwancheng", 380 , -260  , 6 , UIWidget.Pivot.Center);
				UIEventListener buzhiBtnBgLis = buzhiBg.GetEventLis (true, true);
				buzhiBtnBgLis.onClick += (_go) => {
					//检查任选一席位为空，那个修改文字提示

					if(!mModelUnitDataDic.ContainsKey (0) && !mModelUnitDataDic.ContainsKey (1) && !mModelUnitDataDic.ContainsKey (2))
					{
						UWinTool.ShowTextPrompt (mInfoCont, Lang.inst().Get(2, 1186), 20 , 0);
						return;
					}
					if(!mModelUnitDataDic.ContainsKey (3) && !mModelUnitDataDic.ContainsKey (4) && !mModelUnitDataDic.ContainsKey (5))
					{
						UWinTool.ShowTextPrompt (mInfoCont, Lang.inst().Get(2, 1186), 20 , 0);
						return;
					}

					// Builds six comma-separated ids in slot order, with -1 for an empty slot. For
					// example, id 12 in slot 0 and id 30 in slot 4 gives "12,-1,-1,-1,30,-1", with
					// no comma after the last one.
					string uStr = string.Empty;
					for (int i = 0; i < 6; i++) {
					
						if(i != 5)
						{
							if(mModelUnitDataDic.ContainsKey (i))
							{
								uStr = uStr + mModelUnitDataDic[i].id + ",";
							}else
							{
								uStr = uStr + "-1" + ",";
							}
						}else
						{
							if(mModelUnitDataDic.ContainsKey (i))
							{
								uStr = uStr + mModelUnitDataDic[i].id;
							}else
							{
								uStr = uStr + "-1";
							}

						}
					}


					RgNetwork.SendHttp (mRt, "action", "&key=s1&b=" + uStr , 2);

				};

				// The roster is only built in editable mode, so mUnitListIcon is filled only
				// there. The frame update below is therefore limited to type 1.
				AddUnitListForDefense ();
			}

			//添加上面的卡片
			AddUnitModel ();

			// Loads the saved layout. An id of 999999 marks an empty slot. Clearing first drops
			// entries from any earlier build, whose models went away with the old mInfoCont.
			if(Dt.inst.dGuildDefense.unitList != null && Dt.inst.dGuildDefense.unitList.Count == 6)
			{
				mModelUnitDataDic.Clear ();
				mModelDic.Clear ();
				for (int i = 0; i < 6; i++) {
					if(Dt.inst.dGuildDefense.unitList[i].id != 999999)
					{
						if (!mModelUnitDataDic.ContainsKey (i)) {
							mModelUnitDataDic.Add (i, Dt.inst.dGuildDefense.unitList[i]);
						}
					}
				}
				// The second pass spawns models in slot order and shows the roster frame of each
				// placed unit. The roster was built before the slots were filled, so IconSelect
				// found nothing there, and the frames are switched on here instead.
				for (int i = 0; i < 6; i++) {
				
					if(mModelUnitDataDic.ContainsKey (i))
					{
						AddDunit (mModelUnitDataDic[i], i);
						if(Cf.GF_SETDEF_TYPE == 1)
						{
							mUnitListIcon[mModelUnitDataDic[i].id].active = true;
						}
					}
				}
				// The leader skill text comes from the first unit of each team (slot 0 and slot
				// 3). It shows only when that unit has a leader skill with level above 0,
				// otherwise the default text.
				if (mModelUnitDataDic.ContainsKey (0) &&  mModelUnitDataDic[0].leaderSkill != null && mModelUnitDataDic[0].leaderSkill.lv > 0) {
					mLeaderSkillText1.Text = mModelUnitDataDic [0].leaderSkill.desc;
				} else {
					mLeaderSkillText1.Text = Lang.inst().Get(2, 831);
				}
				if (mModelUnitDataDic.ContainsKey (3) && mModelUnitDataDic[3].leaderSkill != null && mModelUnitDataDic[3].leaderSkill.lv > 0) {
					mLeaderSkillText2.Text = mModelUnitDataDic [3].leaderSkill.desc;
				} else {
					mLeaderSkillText2.Text = Lang.inst().Get(2, 831);
				}
			}



		}

		/// <summary>
		/// Rebuilds the horizontal roster from Dt.inst.dPetTest.unitList, sorted by
		/// UWinTool.SortUnit, inside a masked area of 755x123.
		/// </summary>
		public void AddUnitListForDefense ()
		{
			
			mCardCont = UtilG.Destory(mCardCont);
			mCardCont = RgCreator.CreateContainer (mInfoCont, "mCardCont", 0, 0, 0, 0);
			mUnitListIcon.Clear ();
			mCacheUnitList.Clear ();
			mCacheUnitList = UWinTool.SortUnit (Dt.inst.dPetTest.unitList);


			RgContainer cont = UtilUI.CreateMask (mCardCont, new Vector3 (-76, -260, 0), new Vector4 (0, 0, 755, 123), 11, 11, false, new Vector2 (0, 0));


			for (int i = 0 ; i < mCacheUnitList.Count ; i++){
				RDUnit tUnit = mCacheUnitList [i];
				// Items are 90 units apart, starting at -333: item 0 at -333, item 1 at -243, and
				// so on. The masked scroll view takes care of the items beyond its width.
				RgContainer mItem = RgCreator.CreateContainer (cont, "mItem", (-333 + (90*i)), 0, 1, 0);

				RgSprite headBg = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "head_bg", 0, 0 , 0 , UIWidget.Pivot.Center);
				// Dragging a head scrolls the enclosing scroll view (the mask's parent)
				// horizontally.
				headBg.SetDragScroll (cont.parent.tf, UIScrollView.Movement.Horizontal , 100 , UIScrollView.DragEffect.MomentumAndSpring);
				headBg.SetWH (93,93);

				KeyValuePair<string , string> bKV = UtilItem.GetUnitIconInfo (tUnit);
				RgSprite icon = RgCreator.CreateSprite (mItem, bKV.Value, bKV.Key, 0, 0  , 1, UIWidget.Pivot.Center);
				icon.SetWH (79,79);

				RgSprite headFrame= RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0  , 4 , UIWidget.Pivot.Center);

				if (tUnit.kindFunc == Cf.AtkOrDef.Material) {
					RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "lock_1" , 16 , -15 , 5 , UIWidget.Pivot.Center);
				}

				//选中边框
				RgSprite iconSelect = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base", "frame_4", 0, 0  , 6 , UIWidget.Pivot.Center);
				iconSelect.SetWH (103,103);
				// The frame starts visible if the unit already sits in a slot. SetData later
				// toggles it.
				iconSelect.active = IconSelect (tUnit);
				mUnitListIcon.Add (tUnit.id , iconSelect);

				UWinTool.GetUnitStar(tUnit , mItem, -27 ,29  , 4 , 0 , 22 , false);

				RgLabel lvLabel = RgCreator.CreateText (mItem , "NGUI/Font/num" , string.Empty , 32 , -22 , 4 , 20 , UIWidget.Pivot.Right , 0 , 0xFAECBBFF);
				lvLabel.Overflow = UILabel.Overflow.ResizeFreely;
				lvLabel.Text = tUnit.lv + string.Empty;
				lvLabel.SetOutline (255, 1, 1);

				string path = string.Empty;
				// The type badge sprite name is built from the numeric value of kindFunc.
				path = "pet_type_" + (int)tUnit.kindFunc;
				RgSprite typeSprite = RgCreator.CreateSprite (mItem, "externalNGUI/Atlas/Base/Base" , path ,  31 , 27.5f  , 12, UIWidget.Pivot.Center);
				typeSprite.SetScale (0.9f);

				UIEventListener mItemLis = headBg.GetEventLis (false, true);
				// Material units are locked: a click plays an error sound and shakes the item
				// instead of selecting it. Every other unit passes itself as the parameter to
				// ClickOneUnit.
				if (tUnit.kindFunc == Cf.AtkOrDef.Material) {
					mItemLis.onClick += (_go) => {
						Sound.instance.Play ("internalSound/Sound/UIError");
						UtilUI.SetShakeEffectWithAtten (mItem, 20,30,  13 ,16 );
					};
				} else {
					mItemLis.parameter = mCacheUnitList[i];
					mItemLis.onClick += ClickOneUnit;
				}

			}
		}

		/// <summary>
		/// Creates an empty container for the slot models inside mInfoCont. Its panel depth and
		/// sorting order of 11 draw the models above the window panel, which uses 10.
		/// </summary>
		public void AddUnitModel()
		{
			mModelCont = UtilG.Destory (mModelCont);
			mModelCont = RgCreator.CreateContainer (mInfoCont, "mModelCont", 0, 0, 0, 0);
			mModelCont.SetPanel (false).depth = 11;
			mModelCont.SetPanel (false).sortingOrder = 11;

		}

		/// <summary>
		/// Clicking a slot's hit area passes that slot's unit to SetData, which removes it because
		/// its id is found in the slots. A click on an empty slot does nothing.
		/// </summary>
		public void ClickOneModel(GameObject _go)
		{
			int tInt = (int)RgView.GetListener (_go).parameter;

			if(mModelUnitDataDic.ContainsKey (tInt))
			{
				SetData (mModelUnitDataDic [tInt]);
			}
		}

		/// <summary>
		/// Roster click. SetData decides whether to place the unit, remove it, or refuse it.
		/// </summary>
		public void ClickOneUnit(GameObject _go)
		{
			RDUnit tUnit = (RDUnit)RgView.GetListener(_go).parameter;

			Debug.Log ("tUnit==============" + tUnit.name);

			SetData (tUnit);
		}

		/// <summary>
		/// Spawns the model and selection effect for one slot. The x position uses the same formula
		/// as the hit areas: slot 4 gives 90 + 130 = 220.
		/// </summary>
		private void AddDunit(RDUnit _unit , int _idx)
		{
			float x = 130;
			if(_idx < 3)
			{
				x = -350+ (_idx*130);
			}else
			{
				x = 90+ ((_idx-3)*130);
			}
			EPreFightUnit item = EPreFightUnit.Create (new Vector3 (0 , 175 , 0), this, mModelCont, _unit, true, x ,-140 , -250 , 1.0f, true, false, true);
			item.SetIdleAnim ();
			
			//特效
			GameObject effect = Util3D.PlayParticleEffect (mModelCont.tf, "Effect/Rg/Prefab/renwu_selected_effects", new Vector3 (x, -165.7f, -600), -1, -1, true);
			// The effect's whole transform tree is moved to Layer_UI.
			UtilG.SetTreeLayer (effect.transform, "Layer_UI");
			// The indexer replaces any effect already stored for the slot. Add on mModelDic throws
			// if the slot still has a model, so callers must remove or clear it first.
			mEffectDic[_idx] = effect;
			mModelDic.Add (_idx , item);
		}

		/// <summary>
		/// Toggles a unit in the layout. Slots 0-5 are scanned in order and the first slot that
		/// matches stops the scan. Within a slot the same id is checked before the same kindId, so
		/// a slot holding this very unit means remove, and a slot holding a different unit of the
		/// same kind means refuse with alert 1148.
		/// </summary>
		private void SetData(RDUnit _unit)
		{
			bool isA = false;
			int index = -1;
			bool isB = false;
			for (int i = 0; i < 6; i++) {
			
				// Example: if slot 1 holds id 5 of kind 100, clicking id 5 removes it, while
				// clicking id 7 of kind 100 raises the alert and changes nothing.
				if(mModelUnitDataDic.ContainsKey (i) && mModelUnitDataDic[i].id == _unit.id)
				{
					isA = true;
					index = i;
					break;
				}

				if(mModelUnitDataDic.ContainsKey (i) && mModelUnitDataDic[i].kindId == _unit.kindId)
				{
					isB = true;
					break;
				}
			}
			if(isB)
			{
				UWinTool.ShowSubmitAlert (mWinCont, Lang.inst().Get(2, 1148), 20, null, null, 1, false, true);
				return;
			}
			// Removal disposes the model, destroys the effect, frees the slot and flips the roster
			// frame. The flip relies on the frame being shown while the unit is placed.
			if(isA)
			{
				//如果布阵，点击的是同样的，则退下来床位，卸下来模型
				EPreFightUnit item = mModelDic [index];
				mModelDic.Remove (index);
				item.Dispose ();
				GameObject effect;
				if (mEffectDic.TryGetValue (index, out effect)) {
					mEffectDic.Remove (index);
					GameObject.Destroy (effect);
				}
				mModelUnitDataDic.Remove (index);
				if(mUnitListIcon.ContainsKey (_unit.id))
				{
					mUnitListIcon [_unit.id].active = !mUnitListIcon [_unit.id].active;
				}
			}else
			{
				// Placement takes the lowest free slot. For example, with slots 0, 1 and 3 filled,
				// the unit goes to slot 2. If all six are full, mIsFinish stays true and prompt
				// 1187 is shown.
				bool mIsFinish = true;
				for (int i = 0; i < 6; i++) {
					if (!mModelUnitDataDic.ContainsKey (i)) {
						mIsFinish = false;
						mModelUnitDataDic.Add (i, _unit);
						AddDunit (_unit, i);
					break;
					}
				}
				if(!mIsFinish)
				{
					if(mUnitListIcon.ContainsKey (_unit.id))
					{
						mUnitListIcon [_unit.id].active = !mUnitListIcon [_unit.id].active;
					}
				}else
				{
					//已满
					UWinTool.ShowTextPrompt (mInfoCont, Lang.inst().Get(2, 1187), 20 , 0);
				}
			}
			// Both leader skill texts are refreshed after every change, since slot 0 or 3 may have
			// been filled or emptied.
			if (mModelUnitDataDic.ContainsKey (0) &&  mModelUnitDataDic[0].leaderSkill != null && mModelUnitDataDic[0].leaderSkill.lv > 0) {
				mLeaderSkillText1.Text = mModelUnitDataDic [0].leaderSkill.desc;
			} else {
				mLeaderSkillText1.Text = Lang.inst().Get(2, 831);
			}
			if (mModelUnitDataDic.ContainsKey (3) && mModelUnitDataDic[3].leaderSkill != null && mModelUnitDataDic[3].leaderSkill.lv > 0) {
				mLeaderSkillText2.Text = mModelUnitDataDic [3].leaderSkill.desc;
			} else {
				mLeaderSkillText2.Text = Lang.inst().Get(2, 831);
			}
		}

		/// <summary>
		/// Returns whether any of the six slots holds a unit with the same id (kindId is not
		/// compared).
		/// </summary>
		private bool IconSelect(RDUnit _unit)
		{
			bool isA = false;
			for (int i = 0; i < 6; i++) {

				if(mModelUnitDataDic.ContainsKey (i) && mModelUnitDataDic[i].id == _unit.id)
				{
					isA = true;
					break;
				}
			}
			return isA;
		}


		//攻击信息
		public void AddAtkMessage()
		{
			// Rebuilds mInfoCont as a list of attack records from Dt.inst.dGwaruserdek.ts. Type 2
			// uses a shorter list (400 high, centered at -8) plus the attack button. Any other
			// type uses a taller list (480 high, centered at -48) with no button.
			mInfoCont = UtilG.Destory (mInfoCont);
			mInfoCont = RgCreator.CreateContainer (mWinCont, "mInfoCont", 0, 0, 0, 0);

			if(Cf.GF_SETDEF_TYPE == 2)
			{
				RgSprite menuinfoBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -8  , 2 , UIWidget.Pivot.Center);
				menuinfoBg.SetStyle (UIBasicSprite.Type.Sliced);
				menuinfoBg.SetWH (908,420);

				RgTexture model1Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", -416, -262 , 2 , UIWidget.Pivot.Center);
				RgTexture model2Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", 416, -262 , 2 , UIWidget.Pivot.Center);
				model2Sprite.RY = -180;

				RgSprite  guanbi = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 2 , UIWidget.Pivot.Center);
				RgSprite  guanbiText = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "gongji", 0, -262  , 3 , UIWidget.Pivot.Center);
				guanbi.SetStyle (UIBasicSprite.Type.Sliced);
				guanbi.SetWH (240, 66);
				// Same flag 1 rule as the defense view, but the remaining attack count is not
				// checked here.
				if(Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Dt.inst.dGuildDefense.u) != null && Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Dt.inst.dGuildDefense.u).flag == 1)
				{
					RgSprite  gongjibg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 5 , UIWidget.Pivot.Center);
					gongjibg.SetColor (0x00000099);
					gongjibg.SetStyle (UIBasicSprite.Type.Sliced);
					gongjibg.SetWH (240, 66);
				}else
				{

					UIEventListener guanbiEvent = guanbi.GetEventLis(true, true);
					guanbiEvent.onClick += (_go) =>{
						mRt.RemoveWinGFSetDefense ();
						mRt.RemoveWinGuildMember ();
						mRt.UpdateWinGFTeam ();
					};
				}

				RgContainer listCont = UtilUI.CreateMask (mInfoCont, new Vector3 (0, -8, 0), new Vector4 (0, 0, 900, 400), 11, 11, false, new Vector2 (0, 0));
				for (int i = 0; i < Dt.inst.dGwaruserdek.ts.Count; i++) {
					// Rows are 100 units apart. Row 2 sits at 152 - 200 = -48 in this layout and
					// at 190 - 200 = -10 in the taller one.
					RgContainer tItemCont = RgCreator.CreateContainer (listCont, "tItemCont", 0, 152 - (i * 100), 5, 0);
					RgSprite br = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0, 1, UIWidget.Pivot.Center);
					br.SetStyle (UIBasicSprite.Type.Sliced);
					br.SetWH (880, 90);
					br.SetDragScroll (listCont.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
					RgSprite bgGlan = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -390, 0, 2, UIWidget.Pivot.Center);
					// Every row uses the icon of the base unit with kind 100001, not a unit from
					// the record.
					RDUnit tUnit = RDUnit.GetBaseByKindId(100001);
					KeyValuePair<string , string> bKV = UtilItem.GetUnitIconInfo (tUnit);
					RgSprite bgGlantx = RgCreator.CreateSprite (tItemCont, bKV.Value, bKV.Key, -390, 0, 3, UIWidget.Pivot.Center);
					RgLabel lvLabel = RgCreator.CreateText (tItemCont, "LV."+ Dt.inst.dGwaruserdek.ts [i].udeflvl, -332, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					lvLabel.SetColor (Color.white);
					RgLabel userNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdek.ts [i].udefname, -254, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					userNameLabel.SetColor (Color.white);
					RgLabel gNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdek.ts [i].gdefname, -332, 20, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					string resStr = string.Empty;
					string zongmengStr = string.Empty;

					// The result code maps to a pair of texts: 0 to 1172/1175, 1 to 1173/1177, and
					// -1 to 1174/1176. Any other value leaves both texts empty.
					if(Dt.inst.dGwaruserdek.ts[i].dekres == 0)
					{
						resStr = Lang.inst().Get(2, 1172);
						zongmengStr = Lang.inst().Get(2, 1175);
					}else if(Dt.inst.dGwaruserdek.ts[i].dekres== 1)
					{
						resStr = Lang.inst().Get(2, 1173);
						zongmengStr = Lang.inst().Get(2, 1177);
					}else if(Dt.inst.dGwaruserdek.ts[i].dekres == -1)
					{
						resStr = Lang.inst().Get(2, 1174);
						zongmengStr = Lang.inst().Get(2, 1176);
					}
					RgLabel resLabel = RgCreator.CreateText (tItemCont, Lang.inst().Get(2, 1171) + resStr, 0, 18, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					resLabel.SetColor (Color.white);

					RgLabel gfNameLabel = RgCreator.CreateText (tItemCont, zongmengStr, 0, -21, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gfNameLabel.SetColor (Color.white);


					RgSprite bgGlan3 = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", 318, 0, 3, UIWidget.Pivot.Center);
					bgGlan3.SetStyle (UIBasicSprite.Type.Sliced);
					bgGlan3.SetWH (226, 72);

					RgSprite feizheng = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 256, 0, 4, UIWidget.Pivot.Center);
					feizheng.SetScale (0.6f);

					// The record's score is shown with a leading "+" next to the guild money icon.
					RgLabel gNameLabel2 = RgCreator.CreateText (tItemCont, "+" + Dt.inst.dGwaruserdek.ts[i].score, 370, 0, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gNameLabel2.SetColor (Color.white);

				}
			}else
			{
				// Non-type-2 layout: the same rows without the button area, so the background and
				// mask are taller and shifted down.
				RgSprite menuinfoBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -48  , 2 , UIWidget.Pivot.Center);
				menuinfoBg.SetStyle (UIBasicSprite.Type.Sliced);
				menuinfoBg.SetWH (908,500);


				RgContainer listCont = UtilUI.CreateMask (mInfoCont, new Vector3 (0, -48, 0), new Vector4 (0, 0, 900, 480), 11, 11, false, new Vector2 (0, 0));
				for (int i = 0; i < Dt.inst.dGwaruserdek.ts.Count; i++) {
					RgContainer tItemCont = RgCreator.CreateContainer (listCont, "tItemCont", 0, 190 - (i * 100), 5, 0);
					RgSprite bx = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0, 1, UIWidget.Pivot.Center);
					bx.SetStyle (UIBasicSprite.Type.Sliced);
					bx.SetWH (880, 90);
					bx.SetDragScroll (listCont.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
					RgSprite bgGlan = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -390, 0, 2, UIWidget.Pivot.Center);
					RDUnit tUnit = RDUnit.GetBaseByKindId(100001);
					KeyValuePair<string , string> bKV = UtilItem.GetUnitIconInfo (tUnit);
					RgSprite bgGlantx = RgCreator.CreateSprite (tItemCont, bKV.Value, bKV.Key, -390, 0, 3, UIWidget.Pivot.Center);
					RgLabel lvLabel = RgCreator.CreateText (tItemCont, "LV."+ Dt.inst.dGwaruserdek.ts [i].udeflvl, -332, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					lvLabel.SetColor (Color.white);
					RgLabel userNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdek.ts [i].udefname, -254, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					userNameLabel.SetColor (Color.white);
					RgLabel gNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdek.ts [i].gdefname, -332, 20, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					string resStr = string.Empty;
					string zongmengStr = string.Empty;

					if(Dt.inst.dGwaruserdek.ts[i].dekres == 0)
					{
						resStr = Lang.inst().Get(2, 1172);
						zongmengStr = Lang.inst().Get(2, 1175);
					}else if(Dt.inst.dGwaruserdek.ts[i].dekres== 1)
					{
						resStr = Lang.inst().Get(2, 1173);
						zongmengStr = Lang.inst().Get(2, 1177);
					}else if(Dt.inst.dGwaruserdek.ts[i].dekres == -1)
					{
						resStr = Lang.inst().Get(2, 1174);
						zongmengStr = Lang.inst().Get(2, 1176);
					}
					RgLabel resLabel = RgCreator.CreateText (tItemCont, Lang.inst().Get(2, 1171) + resStr, 0, 18, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					resLabel.SetColor (Color.white);

					RgLabel gfNameLabel = RgCreator.CreateText (tItemCont, zongmengStr, 0, -21, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gfNameLabel.SetColor (Color.white);


					RgSprite bgGlan3 = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", 318, 0, 3, UIWidget.Pivot.Center);
					bgGlan3.SetStyle (UIBasicSprite.Type.Sliced);
					bgGlan3.SetWH (226, 72);

					RgSprite feizheng = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 256, 0, 4, UIWidget.Pivot.Center);
					feizheng.SetScale (0.6f);

					RgLabel gNameLabel2 = RgCreator.CreateText (tItemCont, "+" + Dt.inst.dGwaruserdek.ts[i].score, 370, 0, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gNameLabel2.SetColor (Color.white);

				}
			}


		}

		//防守信息
		public void AddDefMessage()
		{
			mInfoCont = UtilG.Destory (mInfoCont);
			mInfoCont = RgCreator.CreateContainer (mWinCont, "mInfoCont", 0, 0, 0, 0);


			if(Cf.GF_SETDEF_TYPE == 2)
			{
				RgSprite menuinfoBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -8  , 2 , UIWidget.Pivot.Center);
				menuinfoBg.SetStyle (UIBasicSprite.Type.Sliced);
				menuinfoBg.SetWH (908,420);

				RgTexture model1Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", -416, -262 , 2 , UIWidget.Pivot.Center);
				RgTexture model2Sprite = RgCreator.CreateTexture (mInfoCont, "externalNGUI/Textures/panel_33", "panel_33", 416, -262 , 2 , UIWidget.Pivot.Center);
				model2Sprite.RY = -180;

				RgSprite  guanbi = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 2 , UIWidget.Pivot.Center);
				RgSprite  guanbiText = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "gongji", 0, -262  , 3 , UIWidget.Pivot.Center);
				guanbi.SetStyle (UIBasicSprite.Type.Sliced);
				guanbi.SetWH (240, 66);
				// Same flag 1 rule and button behavior as in AddAtkMessage.
				if(Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Dt.inst.dGuildDefense.u) != null && Dt.inst.dGuildWar.GetGuideWarMapItemInfo(Dt.inst.dGuildDefense.u).flag == 1)
				{
					RgSprite  gongjibg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -262  , 5 , UIWidget.Pivot.Center);
					gongjibg.SetColor (0x00000099);
					gongjibg.SetStyle (UIBasicSprite.Type.Sliced);
					gongjibg.SetWH (240, 66);
				}else
				{
					UIEventListener guanbiEvent = guanbi.GetEventLis(true, true);
					guanbiEvent.onClick += (_go) =>{
						mRt.RemoveWinGFSetDefense ();
						mRt.RemoveWinGuildMember ();
						mRt.UpdateWinGFTeam ();
					};
				}

				RgContainer listCont = UtilUI.CreateMask (mInfoCont, new Vector3 (0, -8, 0), new Vector4 (0, 0, 900, 400), 11, 11, false, new Vector2 (0, 0));
				for (int i = 0; i < Dt.inst.dGwaruserdef.ts.Count; i++) {
					RgContainer tItemCont = RgCreator.CreateContainer (listCont, "tItemCont", 0, 152 - (i * 100), 5, 0);
					RgSprite br = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0, 1, UIWidget.Pivot.Center);
					br.SetStyle (UIBasicSprite.Type.Sliced);
					br.SetWH (880, 90);
					br.SetDragScroll (listCont.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
					RgSprite bgGlan = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -390, 0, 2, UIWidget.Pivot.Center);
					RDUnit tUnit = RDUnit.GetBaseByKindId(100001);
					KeyValuePair<string , string> bKV = UtilItem.GetUnitIconInfo (tUnit);
					RgSprite bgGlantx = RgCreator.CreateSprite (tItemCont, bKV.Value, bKV.Key, -390, 0, 3, UIWidget.Pivot.Center);
					RgLabel lvLabel = RgCreator.CreateText (tItemCont, "LV."+ Dt.inst.dGwaruserdef.ts [i].udeklvl, -332, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					lvLabel.SetColor (Color.white);
					RgLabel userNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdef.ts [i].udekname, -254, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					userNameLabel.SetColor (Color.white);
					RgLabel gNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdef.ts [i].gdekname, -332, 20, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					string resStr = string.Empty;
					string zongmengStr = string.Empty;

					// The result code maps to the same text pairs as in the attack list.
					if(Dt.inst.dGwaruserdef.ts[i].dekres == 0)
					{
						resStr = Lang.inst().Get(2, 1172);
						zongmengStr = Lang.inst().Get(2, 1175);
					}else if(Dt.inst.dGwaruserdef.ts[i].dekres== 1)
					{
						resStr = Lang.inst().Get(2, 1173);
						zongmengStr = Lang.inst().Get(2, 1177);
					}else if(Dt.inst.dGwaruserdef.ts[i].dekres == -1)
					{
						resStr = Lang.inst().Get(2, 1174);
						zongmengStr = Lang.inst().Get(2, 1176);
					}
					RgLabel resLabel = RgCreator.CreateText (tItemCont, Lang.inst().Get(2, 1178) + resStr, 0, 18, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					resLabel.SetColor (Color.white);

					RgLabel gfNameLabel = RgCreator.CreateText (tItemCont, zongmengStr, 0, -21, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gfNameLabel.SetColor (Color.white);


					RgSprite bgGlan3 = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", 318, 0, 3, UIWidget.Pivot.Center);
					bgGlan3.SetStyle (UIBasicSprite.Type.Sliced);
					bgGlan3.SetWH (226, 72);

					RgSprite feizheng = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 256, 0, 4, UIWidget.Pivot.Center);
					feizheng.SetScale (0.6f);

					RgLabel gNameLabel2 = RgCreator.CreateText (tItemCont, "+" + Dt.inst.dGwaruserdef.ts[i].score, 370, 0, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gNameLabel2.SetColor (Color.white);

				}
			}else
			{
				// Taller list layout for types other than 2, with no button.
				RgSprite menuinfoBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -48  , 2 , UIWidget.Pivot.Center);
				menuinfoBg.SetStyle (UIBasicSprite.Type.Sliced);
				menuinfoBg.SetWH (908,500);


				RgContainer listCont = UtilUI.CreateMask (mInfoCont, new Vector3 (0, -48, 0), new Vector4 (0, 0, 900, 480), 11, 11, false, new Vector2 (0, 0));
				for (int i = 0; i < Dt.inst.dGwaruserdef.ts.Count; i++) {
					RgContainer tItemCont = RgCreator.CreateContainer (listCont, "tItemCont", 0, 190 - (i * 100), 5, 0);
					RgSprite br = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0, 1, UIWidget.Pivot.Center);
					br.SetStyle (UIBasicSprite.Type.Sliced);
					br.SetWH (880, 90);
					br.SetDragScroll (listCont.parent.tf, UIScrollView.Movement.Vertical, 100, UIScrollView.DragEffect.MomentumAndSpring);
					RgSprite bgGlan = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -390, 0, 2, UIWidget.Pivot.Center);
					RDUnit tUnit = RDUnit.GetBaseByKindId(100001);
					KeyValuePair<string , string> bKV = UtilItem.GetUnitIconInfo (tUnit);
					RgSprite bgGlantx = RgCreator.CreateSprite (tItemCont, bKV.Value, bKV.Key, -390, 0, 3, UIWidget.Pivot.Center);
					RgLabel lvLabel = RgCreator.CreateText (tItemCont, "LV."+ Dt.inst.dGwaruserdef.ts [i].udeklvl, -332, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					lvLabel.SetColor (Color.white);
					RgLabel userNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdef.ts [i].udekname, -254, -20, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					userNameLabel.SetColor (Color.white);
					RgLabel gNameLabel = RgCreator.CreateText (tItemCont, Dt.inst.dGwaruserdef.ts [i].gdekname, -332, 20, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					string resStr = string.Empty;
					string zongmengStr = string.Empty;

					if(Dt.inst.dGwaruserdef.ts[i].dekres == 0)
					{
						resStr = Lang.inst().Get(2, 1172);
						zongmengStr = Lang.inst().Get(2, 1175);
					}else if(Dt.inst.dGwaruserdef.ts[i].dekres== 1)
					{
						resStr = Lang.inst().Get(2, 1173);
						zongmengStr = Lang.inst().Get(2, 1177);
					}else if(Dt.inst.dGwaruserdef.ts[i].dekres == -1)
					{
						resStr = Lang.inst().Get(2, 1174);
						zongmengStr = Lang.inst().Get(2, 1176);
					}
					RgLabel resLabel = RgCreator.CreateText (tItemCont, Lang.inst().Get(2, 1178) + resStr, 0, 18, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					resLabel.SetColor (Color.white);

					RgLabel gfNameLabel = RgCreator.CreateText (tItemCont, zongmengStr, 0, -21, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gfNameLabel.SetColor (Color.white);


					RgSprite bgGlan3 = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", 318, 0, 3, UIWidget.Pivot.Center);
					bgGlan3.SetStyle (UIBasicSprite.Type.Sliced);
					bgGlan3.SetWH (226, 72);

					RgSprite feizheng = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", 256, 0, 4, UIWidget.Pivot.Center);
					feizheng.SetScale (0.6f);

					RgLabel gNameLabel2 = RgCreator.CreateText (tItemCont, "+" + Dt.inst.dGwaruserdef.ts[i].score, 370, 0, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
					gNameLabel2.SetColor (Color.white);

				}
			}


		}



		// 星星
		private RgContainer StarCont(int id ,RgContainer _parent, float _x, float _y, int _dep)
		{
			// Draws the rank for s into a new container. The award looked up is 15 - id, so id 3
			// reads award 12.
			RgContainer mStarCont = RgCreator.CreateContainer (_parent, "mStarCont", _x, _y, _dep, 0);
			RDPVPWeeklyAward.RDPVPWeeklyAwardItem award = RDPVPWeeklyAward.GetById (15 - id);
			// Title 1 is drawn as a single half-size medal, and no stars are drawn.
			if (award.titleId == 1) {
				RgSprite titleSprite = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "medal_1", 0, 0 , 1, UIWidget.Pivot.Center);
				titleSprite.SetScale (0.5f);
				return mStarCont;
			}
			int star = award.star;

			string path2 = string.Empty;
			// The title picks the sprite for filled stars. Title 6 forces zero filled stars
			// whatever the award says.
			if(award.titleId == 5)
			{
				path2 = "star_5";
			}else if(award.titleId == 4)
			{
				path2 = "star_4";
			}else if(award.titleId == 3)
			{
				path2 = "star_6";
			}else if(award.titleId == 2)
			{
				path2 = "star_3";
			}else if(award.titleId == 6)
			{
				star = 0;
			}


			RgSprite star_1 = null;
			RgSprite star_2 = null;
			RgSprite star_3 = null;
			// Three stars at x -20, 0 and 20: the first star values use path2 and the rest use
			// star_7. For example, 2 gives two path2 stars and one star_7. A count outside 0-3
			// draws nothing.
			switch (star) {
			case 0:
				star_1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", -20, 0,  4, UIWidget.Pivot.Center);
				star_2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0,  4, UIWidget.Pivot.Center);
				star_3 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0,  4, UIWidget.Pivot.Center);
				break;
			case 1:
				star_1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", path2, -20, 0,  4, UIWidget.Pivot.Center);
				star_2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0,  4, UIWidget.Pivot.Center);
				star_3 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0,  4, UIWidget.Pivot.Center);
				break;
			case 2:
				star_1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", path2, -20, 0,  4, UIWidget.Pivot.Center);
				star_2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", path2, 0, 0,  4, UIWidget.Pivot.Center);
				star_3 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0,  4, UIWidget.Pivot.Center);
				break;
			case 3:
				star_1 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", path2, -20, 0,  4, UIWidget.Pivot.Center);
				star_2 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", path2, 0, 0,  4, UIWidget.Pivot.Center);
				star_3 = RgCreator.CreateSprite (mStarCont, "externalNGUI/Atlas/Base/Base", path2, 20, 0,  4, UIWidget.Pivot.Center);
				break;
			default:
				break;
			}

			return mStarCont;
		}

		/// <summary>
		/// Runs the base close, then starts the closing effect with a callback that removes this
		/// window through mRt.
		/// </summary>
		public override void CloseWin (GameObject _go)
		{
			base.CloseWin (_go);
			UtilUI.SetWinNewEffect3 (mWinCont, () => {
				mRt.RemoveWinGFSetDefense ();
			});

		}

	}
}
