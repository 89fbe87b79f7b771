/*
 * Builds a guild war information window out of NGUI sprites and labels made through RgCreator, all
 * hanging from one root container, mWinCont. Init draws the fixed frame and a footer read once
 * from Dt.inst.dGuild and Dt.inst.dGuildWar, then a six-entry side menu with the first entry
 * highlighted. A click on another entry stores its index, redraws the menu so the highlight moves,
 * and sends one RgNetwork.SendHttp request whose name depends on that index. The public Add… page
 * builders each destroy and rebuild mInfoCont from one Dt.inst data set, so only one page is on
 * screen at a time. CloseWin plays a closing effect and only asks UMain to remove the window once
 * that effect's callback runs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Window class: the static frame, the menu container and the page container are separate, so
	/// the menu and the page can each be rebuilt without touching the frame or each other.
	/// </summary>
	public class UWinGFMessage : UWin
	{
		/// <summary>
		/// UMain handed to Init; every request sent from ClickMenu passes it to RgNetwork.SendHttp,
		/// and CloseWin calls its removal method, so Init must run before either.
		/// </summary>
		public UMain mRt;
		//基础容器
		public RgContainer mWinCont;
		
		//信息容器
		public RgContainer mInfoCont;
		
		// 菜单
		string[] mMenuName	= new string[] { "gongji","fangshou","zhandoujilu","gongxiandu","gonghuipaiming","meizhoujiangli"};
		/// <summary>
		/// Holds one child container per menu row; AddMenu replaces the whole container on every
		/// call instead of editing rows in place.
		/// </summary>
		public RgContainer mMenuCont;
		/// <summary>
		/// Index into mMenuName of the highlighted row, also passed as the last argument of each
		/// request; it starts at 0, so the first entry is highlighted when the window opens, and
		/// ClickMenu ignores clicks on the row it names.
		/// </summary>
		int mSelectMenuIndex = 0;

		/// <summary>
		/// Empty on purpose as far as this class goes: all UI is built in Init, which receives the
		/// UMain the window needs.
		/// </summary>
		public UWinGFMessage()
		{
            
		}
		
		/// <summary>
		/// Order matters here: AddStatic creates mWinCont, and both AddMenu and the closing and
		/// opening effects use that container.
		/// </summary>
		public override void Init (UMain _uMain)
		{
			// Stored first so every later step, and every click handler registered below, can
			// reach the owning UMain.
			mRt	= _uMain;
			
			//增加静态UI
			AddStatic();
			
			// Must follow AddStatic, because the menu container is parented to mWinCont.
			AddMenu();
			
			// 动画效果
			UtilUI.SetWinNewEffect2(mWinCont);
			
		}
		
		/// <summary>
		/// Draws everything that does not change while the window is open: backgrounds, title,
		/// close button and the footer; the footer values are read here once, so later changes to
		/// Dt.inst are not shown until the window is rebuilt.
		/// </summary>
		private void AddStatic()
		{
			// Root container at the origin; the menu and every page container are created as its
			// children.
			mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0);
			// Depth and sorting order are both set to 3 on the object SetPanel(false) returns; the
			// next line repeats the call to set the second value.
			mWinCont.SetPanel(false).depth = 3;
			mWinCont.SetPanel(false).sortingOrder = 3;
			
			//背景 	
			RgSprite _bg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f);
			// Sliced style lets the white sheet stretch to any size without distorting its edges.
			_bg.SetStyle(UIBasicSprite.Type.Sliced);
			_bg.SetColor(1u);
			// Adds 50 to each Cf screen dimension, so the sheet is larger than the visible area in
			// both directions.
			_bg.SetWH(Cf.screenToAppWidth+50,Cf.screenToAppHeight+50);
			
			//颜色遮罩	
			UtilUI.CreateColorCoverLayer(mWinCont);
			
			// Main panel texture centred just below the origin; the Vector4 on the next line gives
			// its slice borders, so the corners keep their size when stretched to 952 by 630.
			RgTexture _mainBg	= RgCreator.CreateTexture(mWinCont,"internalNGUI/Textures/panel_0","panel_0",0,-5,0,UIWidget.Pivot.Center);
			_mainBg.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			_mainBg.SetWH(952f, 630f);
			
			//缩放动态效果
			UtilUI.WinScaleEffect(mWinCont, _mainBg);	
			
			//右上角标题
			RgSprite _flag	    = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", -418f, 260f, 3, UIWidget.Pivot.Center);
			// Rotating by -90 turns the flag to stand upright beside the title area.
			_flag.RZ	        = -90;
			
			// Large backing panel of 900 by 484 behind both the menu column and the page area.
			RgSprite _fontBg	= RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, 16f, 2);
			_fontBg.SetStyle(UIBasicSprite.Type.Sliced);
			_fontBg.SetWH(900f, 484f);
			
			// Inner box at x 74 with 728 by 466; the page masks created later sit over it at x 72
			// or 75 with width 720, so page rows stay inside this box.
			RgSprite _fontBgBox	= RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 74f, 16f, 2);
			_fontBgBox.SetStyle(UIBasicSprite.Type.Sliced);
			_fontBgBox.SetWH(728f, 466f);
			
			// Strip at the top of the panel that carries the title sprite created just below.
			RgSprite _fontTop	= RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 293f, 1);
			_fontTop.SetStyle(UIBasicSprite.Type.Sliced);
			_fontTop.SetWH(386f, 48f);
			
			//标题
			RgSprite _title = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "gonghuizhanxinxi", 0f, 298, 2);

			//关闭按钮
			RgSprite _quit = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 419, 287,2);
			// The close sprite gets a click listener wired to CloseWin, which starts the closing
			// effect.
			UIEventListener _quitEvn	= _quit.GetEventLis(false, true);
			_quitEvn.onClick	+= CloseWin;
			
			//获得人物信息
			RgSprite _guildIconBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 0f, -266f, 2);
			_guildIconBg.SetStyle(UIBasicSprite.Type.Sliced);
			_guildIconBg.SetWH(902f, 68f);

			// Flags at both ends of the footer; the right one is mirrored by RY 180 so the pair
			// faces inward.
			RgSprite _fontTopleft = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", -456f, -268f, 3);
			RgSprite _fontTopRight = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", 456, -268f, 3);
			_fontTopRight.RY = 180;
			
			// Guild name comes straight from Dt.inst.dGuild.gn and is centred at x -286.
			RgLabel _name		= RgCreator.CreateText(mWinCont, Dt.inst.dGuild.gn, -286f, -266f, 20, 26, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			RgSprite _jifenIcon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "jifen", 30f, -266f, 2);
			_jifenIcon.SetScale(0.6f);
			// Concatenation with an empty string turns the score into text; left pivot makes it
			// grow rightwards from x 104, clear of the score icon at x 30.
			RgLabel _jifen		= RgCreator.CreateText(mWinCont, "" + Dt.inst.dGuild.gscore, 104, -266f,20,22,UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			_jifen.SetColor(Color.white);
			
			RgSprite _rankIcon = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "rank_2", 268f, -266f,5);
			// Rank is read from Dt.inst.dGuildWar, a different data set from the name and score.
			RgLabel _rank		= RgCreator.CreateText(mWinCont, "" + Dt.inst.dGuildWar.rank, 364f, -266f,20,22,UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			_rank.SetColor(Color.white);
			
		}
		
		/// <summary>
		/// Rebuilds the whole menu: the previous container goes to UtilG.Destory and a fresh one is
		/// made under mWinCont, then one row per mMenuName entry is added with the highlight on
		/// mSelectMenuIndex.
		/// </summary>
		public void AddMenu()
		{
 			//菜单容器
			mMenuCont = UtilG.Destory(mMenuCont);
			mMenuCont = RgCreator.CreateContainer(mWinCont, "mMenuCont", 0f, 0f, 0);
			
			// Rows step down by 62 from y 200: index 0 sits at 200 and index 5 at 200 - 5 * 62 =
			// -110.
			for(int i = 0; i < mMenuName.Length; i++)
			{
				RgContainer _menuCont = RgCreator.CreateContainer(mMenuCont, "mItem", -362, 200 - i * 62, 1);
								
				RgSprite _bg;
				// The selected row gets an extra panel_bg_5 frame of 150 by 68 behind a bg_75
				// face; other rows get only bg_76; both faces are 146 by 47, so every row has the
				// same clickable size.
				if(i == mSelectMenuIndex)
				{
					RgSprite _tb = RgCreator.CreateSprite(_menuCont, "externalNGUI/Atlas/Base/Base", "panel_bg_5", 0f, 0f, 1);
					_tb.SetStyle(UIBasicSprite.Type.Sliced);
					_tb.SetWH(150f,68);
					_bg = RgCreator.CreateSprite(_menuCont, "externalNGUI/Atlas/Base/Base", "bg_75", 0f, 0f, 2);
					_bg.SetStyle(UIBasicSprite.Type.Sliced);
					_bg.SetWH(146f,47);
				}
				else
				{
					_bg = RgCreator.CreateSprite(_menuCont, "externalNGUI/Atlas/Base/Base", "bg_76", 0f, 0f, 2);
					_bg.SetStyle(UIBasicSprite.Type.Sliced);
					_bg.SetWH(146f,47);
				}
				// Each mMenuName entry is used directly as a sprite name in the Text atlas, so an
				// entry added to that array needs a sprite of the same name there.
				RgSprite _name = RgCreator.CreateSprite(_menuCont, "externalNGUI/Atlas/Text/Text", mMenuName[i], 0f, 0f, 3);
	
				// The click listener sits on the row background, and its parameter carries the row
				// index boxed as an int, which ClickMenu unboxes.
				UIEventListener _ele	= _bg.GetEventLis(false, true);
				_ele.parameter			= i;
				_ele.onClick			+= ClickMenu;
			}
		}
		
		
		/// <summary>
		/// Handles a menu click: reads the row index, returns early if it is already selected,
		/// otherwise moves the highlight and sends the request that matches the index.
		/// </summary>
		private void ClickMenu(GameObject _go)
		{

			// The cast only succeeds because AddMenu stored an int in parameter; storing any other
			// type there would make this unboxing throw.
			int _index			= (int)RgView.GetListener(_go).parameter;

			// A repeated click on the highlighted row sends nothing and redraws nothing.
			if(mSelectMenuIndex == _index)
			{
				return;
			
			}
			// Updated before AddMenu so the rebuilt menu highlights the new row, and before the
			// request so the new index is the one sent with it.
			mSelectMenuIndex = _index;
			
			//当前高亮菜单
			AddMenu();
		

			// Each index maps to one request name: 0 gwardek, 1 gwardef, 2 gwarrecord, 3 gwarcont,
			// 4 guildranking, 5 gwarweekawd; the menu has six rows, so every click lands in one
			// branch, and mSelectMenuIndex equals _index at this point.
			if(_index == 0)
			{
				RgNetwork.SendHttp(mRt,"gwardek", "", mSelectMenuIndex);
			}
			else if(_index == 1)
			{
				RgNetwork.SendHttp(mRt,"gwardef", "", mSelectMenuIndex);
			}
            else if (_index == 2)
            {
                RgNetwork.SendHttp(mRt,"gwarrecord", "", mSelectMenuIndex);
            }
            else if (_index == 3)
            {
                RgNetwork.SendHttp(mRt,"gwarcont", "", mSelectMenuIndex);
            }
            else if (_index == 4)
            {
                RgNetwork.SendHttp(mRt,"guildranking", "", mSelectMenuIndex);
            }
            else if (_index == 5)
            {
                RgNetwork.SendHttp(mRt,"gwarweekawd", "", mSelectMenuIndex);
            }
			
		}
		
		/// <summary>
		/// Builds the attack page from Dt.inst.dGwardek.gs: each group gives a 90-high header row
		/// naming both sides, followed by one 76-high row per entry in its ts list, all stacked in
		/// one scrolling column.
		/// </summary>
		public void AddAtkInfo()
		{
			// The old page is destroyed first, so switching pages never leaves rows of two pages
			// on screen together.
			mInfoCont = UtilG.Destory(mInfoCont);
			mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0f, 0f,0);
			
			// With no groups only a tip text is drawn and no mask is created, so there is nothing
			// to scroll.
			if(Dt.inst.dGwardek.gs.Count <= 0)
			{
				RgLabel _Tip = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2,1151), 67, 47f,20,24,UIWidget.Pivot.Center, 0f,0xfaecbbff);
				_Tip.SetColor(Color.white);
			    return;
			}
			// Clipping mask at (72, 16) sized 720 by 442, matching the inner box drawn in
			// AddStatic; rows outside it are clipped and can be scrolled into view.
			RgContainer mask = UtilUI.CreateMask(mInfoCont, new Vector3(72, 16,0), new Vector4(0,0,720,442));

			// One running y value is shared by headers and entry rows and drops by 100 after each;
			// with two groups where the first has two entries, rows land at 170, 70, -30 and the
			// second header at -130.
			float _posY = 170;
			for( int i = 0;i < Dt.inst.dGwardek.gs.Count;i++)
			{
				// Header rows are children of the mask itself, as are the entry rows below, so all
				// of them scroll together.
				RgContainer _tItemCont = RgCreator.CreateContainer(mask, "tItemCont", -2, _posY, 5);

				RgSprite _bgSp = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11",0,0);
				_bgSp.SetStyle(UIBasicSprite.Type.Sliced);
				_bgSp.SetWH(700f,90);
				// Dragging a row background is passed to mask.parent.tf as vertical movement, so
				// the list can be dragged from any row, not only from empty space.
				_bgSp.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);
				
				RgSprite _bgL = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",-302f,0f,2);
				//iconL	
				RDUnit _unit	= RDUnit.GetBaseByKindId(Dt.inst.dGwardek.gs[i].gdekimg);
				KeyValuePair<string, string> _iconData	= UtilItem.GetUnitIconInfo(_unit);
				RgSprite _spIconL	= RgCreator.CreateSprite(_tItemCont, _iconData.Value, _iconData.Key, -302f, 0, 3);
				
				// Attacker side is on the left with left pivot, and the defender name at 240
				// mirrors it with right pivot, so both names grow toward the centre.
				RgLabel _name = RgCreator.CreateText(_tItemCont,Dt.inst.dGwardek.gs[i].gdekname,-250,0f,20,18,UIWidget.Pivot.Left);
				_name.SetColor(Color.yellow);
				
				RgSprite _flag1 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "flag_76",-76,-4,4);
				_flag1.RZ= -90f;
				_flag1.SetScale(0.8f);
				
				// Two gf_flag_12 sprites share one spot and the second is mirrored by RY 180,
				// giving a symmetric badge for the left side.
				RgSprite _flag2 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", -76, 0,5);
				_flag2.SetScale(0.8f);
				RgSprite _flag3 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", -76, 0,5);
				_flag3.RY = 180f;
				_flag3.SetScale(0.8f);
				
				
				RgSprite _fightFlag = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_34", 0, 0,5);
				
				RgSprite _bgR = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",302f,0f,2);
				//iconR
				RDUnit _unit1	= RDUnit.GetBaseByKindId(Dt.inst.dGwardek.gs[i].gdefimg);
				KeyValuePair<string, string> _iconData1	= UtilItem.GetUnitIconInfo(_unit1);
				RgSprite _spIconR	= RgCreator.CreateSprite(_tItemCont, _iconData1.Value, _iconData1.Key, 302, 0, 3);
				
				RgLabel _name1 = RgCreator.CreateText(_tItemCont,Dt.inst.dGwardek.gs[i].gdefname,250,0f,20,18,UIWidget.Pivot.Right);
				_name1.SetColor(Color.yellow);
				
				RgSprite _flag4 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "flag_76",76,-4,4);
				_flag4.RZ= -90f;
				_flag4.SetScale(0.8f);
				
				// The right side gets a single gf_flag_35 instead of the mirrored pair used on the
				// left.
				RgSprite _flag5 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_35", 76, 0,5);
				_flag5.SetScale(0.8f);
				
				// Advances past the header before its entry rows are placed.
				_posY -= 100;
				// Entry rows for this group; an empty ts list leaves only the header and moves
				// straight to the next group.
				for(int j = 0; j <  Dt.inst.dGwardek.gs[i].ts.Count; j++)
				{
					
					// Entry rows are created under the mask, not inside the header container, so
					// each one is positioned only by _posY.
					RgContainer _tItemCont1 = RgCreator.CreateContainer(mask, "tItemCont", -2, _posY, 5);
					
					// Entry backgrounds are shifted down by 7 and are 76 high against the header's
					// 90, so they read as subordinate rows.
					RgSprite _bgSp1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "panel_bg_11",0,-7);
					_bgSp1.SetStyle(UIBasicSprite.Type.Sliced);
					_bgSp1.SetWH(700f,76);
					_bgSp1.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);
					RgSprite _bgL1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "panel_bg_2",-302f,0f,2);
					
					// Left column of an entry uses the udek fields and the right column the udef
					// fields, matching the header's attacker-left layout.
					RDUnit _unitLL	= RDUnit.GetBaseByKindId(Dt.inst.dGwardek.gs[i].ts[j].udekimg);
					KeyValuePair<string, string> _iconDataLL	= UtilItem.GetUnitIconInfo(_unitLL);
					RgSprite _spIconLL	= RgCreator.CreateSprite(_tItemCont1, _iconDataLL.Value, _iconDataLL.Key, -302f, 0, 3);
					//lv
					RgLabel _lv2 = RgCreator.CreateText(_tItemCont1, "lv." + Dt.inst.dGwardek.gs[i].ts[j].udeklvl,-250,2,20,20,UIWidget.Pivot.Left);
					_lv2.SetColor(Color.white);
					RgLabel _name3 = RgCreator.CreateText(_tItemCont1, Dt.inst.dGwardek.gs[i].ts[j].udekname,-250,-32,20,18,UIWidget.Pivot.Left);
					_name3.SetMaxWidthAndHeight(146,18);
					_name3.SetColor(Color.white);
					
					RgSprite _flag5_0 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "flag_130",-136,22,2);
					//flag
					RgSprite _result1 = null;
					string _tStr1 = string.Empty;
					// dekres chooses sprite and text per side: 0 gives gf_flag_32 and text 1175 on
					// the left but gf_flag_31 and text 1177 on the right, 1 swaps those, and -1
					// gives gf_flag_33 and text 1176 on both; any other value leaves both sides
					// without a sprite and with empty text.
					if(Dt.inst.dGwardek.gs[i].ts[j].dekres == 0)
					{
						_result1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_32",-77,0,2);
						_tStr1 = Lang.inst().Get(2,1175);
					}
					else if(Dt.inst.dGwardek.gs[i].ts[j].dekres == 1)
					{
						_result1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_31",-77,0,2);
						_tStr1 = Lang.inst().Get(2,1177);
					}
					else if(Dt.inst.dGwardek.gs[i].ts[j].dekres == -1)
					{
						_result1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_33",-77,0,2);
						_tStr1 = Lang.inst().Get(2,1176);
					}
					
					RgSprite _fightFlag1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_34", 0, 0,5);
					_fightFlag1.SetScale(0.8f);
					
					RgSprite _bgR1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "panel_bg_2",302f,0f,2);
					//iconR
					RDUnit _unitRL	= RDUnit.GetBaseByKindId(Dt.inst.dGwardek.gs[i].ts[j].udefimg);
					KeyValuePair<string, string> _iconDataRL	= UtilItem.GetUnitIconInfo(_unitRL);
					RgSprite _spIconRL	= RgCreator.CreateSprite(_tItemCont1, _iconDataRL.Value, _iconDataRL.Key, 302, 0, 3);
					//lv
					RgLabel _lv1 = RgCreator.CreateText(_tItemCont1, "lv." + Dt.inst.dGwardek.gs[i].ts[j].udeflvl,250,2,20,20,UIWidget.Pivot.Right);
					_lv1.SetColor(Color.white);
					//name
					RgLabel _name2 = RgCreator.CreateText(_tItemCont1, Dt.inst.dGwardek.gs[i].ts[j].udefname, 250,-32,20,18,UIWidget.Pivot.Right);
					_name2.SetMaxWidthAndHeight(146,18);
					_name2.SetColor(Color.white);
					
					RgSprite _flag4_0 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "flag_130", 136,22,2);
					_flag4_0.RY= 180f;
					
					//flag
					RgSprite _result2 = null;
					string _tStr2 = string.Empty;
					if(Dt.inst.dGwardek.gs[i].ts[j].dekres == 0)
					{
						_result2 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_31",77, 0,2);
						_tStr2 = Lang.inst().Get(2,1177);
					}
					else if(Dt.inst.dGwardek.gs[i].ts[j].dekres == 1)
					{
						_result2 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_32",77, 0,2);
						_tStr2 = Lang.inst().Get(2,1175);
					}
					else if(Dt.inst.dGwardek.gs[i].ts[j].dekres == -1)
					{
						_result2 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_33",77, 0,2);
						_tStr2	= Lang.inst().Get(2,1176);
					}
					
					// One combined line of left text, dektime and right text separated by spaces,
					// drawn in the centre of the row.
					string _s = _tStr1 + " " + Dt.inst.dGwardek.gs[i].ts[j].dektime + " " + _tStr2;
					
					RgLabel _result3 = RgCreator.CreateText(_tItemCont1,_s,0,-32,20,18,UIWidget.Pivot.Center); 
					// ShrinkContent inside a 260 by 24 box makes a long combined line shrink its
					// font to fit instead of spilling into the side columns.
					_result3.Overflow = UILabel.Overflow.ShrinkContent;
					_result3.SetWH(260f,24f);
					

					// Each entry row also takes 100 units of height, the same step as a header.
					_posY -= 100;
				}
			}		
		
		}
		
		/// <summary>
		/// Builds the defence page from Dt.inst.dGwardef.gs with the attack page's layout but with
		/// sides swapped: the gdef and udef fields go on the left, the gdek and udek fields on the
		/// right, and results and time appear as three separate labels.
		/// </summary>
		public void AddDesInfo()
		{
			mInfoCont = UtilG.Destory(mInfoCont);
			mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0f, 0f,0);
			
			// Same empty handling as the attack page: tip text only, no mask.
			if(Dt.inst.dGwardef.gs.Count <= 0)
			{
				RgLabel _Tip = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2,1151), 67, 47f,20,24,UIWidget.Pivot.Center, 0f,0xfaecbbff);
				_Tip.SetColor(Color.white);
			    return;
			}
			
			RgContainer mask = UtilUI.CreateMask(mInfoCont, new Vector3(72, 16,0), new Vector4(0,0,720,442));
			float _posY = 170;

			for(int i = 0;i < Dt.inst.dGwardef.gs.Count;i++)
			{
				RgContainer _tItemCont = RgCreator.CreateContainer(mask, "tItemCont", -2, _posY, 5);

				RgSprite _bgSp = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11",0,0);
				_bgSp.SetStyle(UIBasicSprite.Type.Sliced);
				_bgSp.SetWH(700f,90);
				_bgSp.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);
				
				RgSprite _bgL = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",-302f, 0,2);
				//iconL	
				RDUnit _unit	= RDUnit.GetBaseByKindId(Dt.inst.dGwardef.gs[i].gdefimg);
				KeyValuePair<string, string> _iconData	= UtilItem.GetUnitIconInfo(_unit);
				RgSprite _spIconL	= RgCreator.CreateSprite(_tItemCont, _iconData.Value, _iconData.Key, -302f, 0, 3);
				
				RgLabel _name = RgCreator.CreateText(_tItemCont,Dt.inst.dGwardef.gs[i].gdefname,-250f,0f,20,18,UIWidget.Pivot.Left);
				_name.SetColor(Color.yellow);
				
				RgSprite _flag1 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "flag_76",-76,-4, 4);
				_flag1.RZ= -90f;
				_flag1.SetScale(0.8f);
				
				// The badges are swapped too: single gf_flag_35 on the left, mirrored gf_flag_12
				// pair on the right.
				RgSprite _flag2 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_35", -76,0,5);
				_flag2.SetScale(0.8f);
				RgSprite _fightFlag = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_34", 0,0,5);
				
				RgSprite _bgR = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",302f,0,2);
				//iconR
				RDUnit _unit1	= RDUnit.GetBaseByKindId(Dt.inst.dGwardef.gs[i].gdekimg);
				KeyValuePair<string, string> _iconData1	= UtilItem.GetUnitIconInfo(_unit1);
				RgSprite _spIconR	= RgCreator.CreateSprite(_tItemCont, _iconData1.Value, _iconData1.Key, 302f, 0, 3);
				
				RgLabel _name1 = RgCreator.CreateText(_tItemCont,Dt.inst.dGwardef.gs[i].gdekname,250f,0f,20,18,UIWidget.Pivot.Right);
				_name1.SetColor(Color.yellow);
				
				RgSprite _flag4 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "flag_76",76,-4,4);
				_flag4.RZ= -90f;
				_flag4.SetScale(0.8f);
				
				RgSprite _flag5 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", 76,0,5);
				_flag5.SetScale(0.8f);
				RgSprite _flag6 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", 76, 0,5);
				_flag6.RY = 180f;
				_flag6.SetScale(0.8f);
				
				_posY -= 100;
				for(int j = 0; j <  Dt.inst.dGwardef.gs[i].ts.Count; j++)
				{
					RgContainer _tItemCont1 = RgCreator.CreateContainer(mask, "tItemCont", -2, _posY, 5);

					RgSprite _bgSp1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "panel_bg_11",0,-7);
					_bgSp1.SetStyle(UIBasicSprite.Type.Sliced);
					_bgSp1.SetWH(700f,76);
					_bgSp1.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);
					RgSprite _bgL1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "panel_bg_2",-302f,0f,2);
					
					RDUnit _unitLL	= RDUnit.GetBaseByKindId(Dt.inst.dGwardef.gs[i].ts[j].udefimg);
					KeyValuePair<string, string> _iconDataLL	= UtilItem.GetUnitIconInfo(_unitLL);
					RgSprite _spIconLL	= RgCreator.CreateSprite(_tItemCont1,_iconDataLL.Value, _iconDataLL.Key, -302f, 0f, 3);
					//lv
					RgLabel _lv2 = RgCreator.CreateText(_tItemCont1, "lv." + Dt.inst.dGwardef.gs[i].ts[j].udeflvl,-250f,2,20,20,UIWidget.Pivot.Left);
					_lv2.SetColor(Color.white);
					RgLabel _name3 = RgCreator.CreateText(_tItemCont1, Dt.inst.dGwardef.gs[i].ts[j].udefname,-250f,-32,20,18,UIWidget.Pivot.Left);
					_name3.SetMaxWidthAndHeight(146,18);
					_name3.SetColor(Color.white);
					
					RgSprite _flag5_0 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "flag_130",-136,22,2);
					//flag
					RgSprite _result1 = null;
					string _tStr1 = string.Empty;
					// The dekres to sprite and text mapping is the same as in AddAtkInfo's left
					// column, keyed on the column position rather than on which side is shown
					// there.
					if(Dt.inst.dGwardef.gs[i].ts[j].dekres == 0)
					{
						_result1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_32",-77,0, 2);
						_tStr1 = Lang.inst().Get(2,1175);
					}
					else if(Dt.inst.dGwardef.gs[i].ts[j].dekres == 1)
					{
						_result1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_31",-77,0,2);
						_tStr1 =  Lang.inst().Get(2,1177);
					}
					else if(Dt.inst.dGwardef.gs[i].ts[j].dekres == -1)
					{
						_result1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_33",-77,0,2);
						_tStr1 = Lang.inst().Get(2,1176);
					}

					
					// The left result text gets its own label at x -72 rather than being joined
					// with the time.
					RgLabel _result1S = RgCreator.CreateText(_tItemCont1, _tStr1,-72,-32,20,18,UIWidget.Pivot.Center); 
					
					RgSprite _fightFlag1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_34", 0f,0,5);
					_fightFlag1.SetScale(0.8f);
					
					// The time is a centred label with no size limit, unlike the shrink-to-fit
					// line on the attack page.
					RgLabel _result3 = RgCreator.CreateText(_tItemCont1,Dt.inst.dGwardef.gs[i].ts[j].dektime,0,-32,20,18,UIWidget.Pivot.Center); 
					
					RgSprite _bgR1 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "panel_bg_2",302f,0,2);
					//iconR
					RDUnit _unitRL	= RDUnit.GetBaseByKindId(Dt.inst.dGwardef.gs[i].ts[j].udekimg);
					KeyValuePair<string, string> _iconDataRL	= UtilItem.GetUnitIconInfo(_unitRL);
					RgSprite _spIconRL	= RgCreator.CreateSprite(_tItemCont1, _iconDataRL.Value, _iconDataRL.Key, 302, 0, 3);
					//lv
					RgLabel _lv1 = RgCreator.CreateText(_tItemCont1, "lv." + Dt.inst.dGwardef.gs[i].ts[j].udeklvl,250,2,20,20,UIWidget.Pivot.Right);
					_lv1.SetColor(Color.white);
					//name
					RgLabel _name2 = RgCreator.CreateText(_tItemCont1, Dt.inst.dGwardef.gs[i].ts[j].udekname,250,-32,20,18,UIWidget.Pivot.Right);
					_name2.SetMaxWidthAndHeight(146,18);
					_name2.SetColor(Color.white);
					
					RgSprite _flag4_0 = RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "flag_130",136,22,2);

					_flag4_0.RY= 180f;
					
					//flag
					RgSprite _result2 = null;
					string _tStr2 = string.Empty;
					if(Dt.inst.dGwardef.gs[i].ts[j].dekres == 0)
					{
						_result2 =	RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_31",77,0,2);
						_tStr2 =  Lang.inst().Get(2,1177);
					}
					else if(Dt.inst.dGwardef.gs[i].ts[j].dekres == 1)
					{
						_result2 =	RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_32",77,0,2);
						_tStr2 =  Lang.inst().Get(2,1175);
					}
					else if(Dt.inst.dGwardef.gs[i].ts[j].dekres == -1)
					{
						_result2 =	RgCreator.CreateSprite(_tItemCont1, "externalNGUI/Atlas/Base/Base", "gf_flag_33",77,0,2);
						_tStr2	= Lang.inst().Get(2,1176);
					}
					
					
					// The right result text mirrors the left label at x 72.
					RgLabel _result2S = RgCreator.CreateText(_tItemCont1, _tStr2,72,-32,20,18,UIWidget.Pivot.Center); 
					
					_posY -= 100;
				}
			}	
		}
		
		/// <summary>
		/// Builds the battle history page from Dt.inst.dGwarrecord.ts, one 90-high row per record;
		/// unlike the attack and defence pages, an empty list shows an empty mask with no tip text.
		/// </summary>
		public void AddFightRecord()
		{
			mInfoCont = UtilG.Destory(mInfoCont);
			mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0f, 0f,0);

			RgContainer mask = UtilUI.CreateMask(mInfoCont, new Vector3(72, 16,0), new Vector4(0,0,720,442));
			for(int i = 0; i < Dt.inst.dGwarrecord.ts.Count; i++)
			{
				// Row y is 170 - i * 100: record 0 at 170, record 3 at -130.
				RgContainer _tItemCont = RgCreator.CreateContainer(mask, "tItemCont", -2, 170 - i * 100, 5);
				
				RgSprite _bg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11",2f,0f,1);
				_bg.SetStyle(UIBasicSprite.Type.Sliced);
				_bg.SetWH(700f,90);

			    _bg.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);

				RgSprite _maskBg1 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",-298,0,2);
				//icon	
				RDUnit _unit	= RDUnit.GetBaseByKindId(Dt.inst.dGwarrecord.ts[i].limg);
				KeyValuePair<string, string> _iconData	= UtilItem.GetUnitIconInfo(_unit);
				
				RgSprite _maskIcon1 = RgCreator.CreateSprite(_tItemCont, _iconData.Value,_iconData.Key, -298,0,3);
				

				//名字
				RgLabel _maskName = RgCreator.CreateText(_tItemCont, Dt.inst.dGwarrecord.ts[i].gname,-240,0,20,22,UIWidget.Pivot.Left); 
				_maskName.SetColor(Color.white);
				
				//胜利 or 失败
				string _tStr = string.Empty;
				// f equal to 1 picks text 1173, any other value picks 1172; the same test sets the
				// score sign further down.
				if(Dt.inst.dGwarrecord.ts[i].f ==1)
				{
					_tStr =	Lang.inst().Get(2,1173);
				}
				else
				{
					_tStr =	Lang.inst().Get(2,1172);
				}
				
				string _tStr1 = string.Empty;
				//左边挑战or 右边挑战
				if(Dt.inst.dGwarrecord.ts[i].d ==1)
				{
					_tStr1 =	Lang.inst().Get(2,1181);
					RgSprite _fontBg1 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", -40, 12, 2);
					_fontBg1.SetScale(0.8f);
					RgSprite _fontBg2 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", -40, 12, 2);
					_fontBg2.RY= 180f;
					_fontBg2.SetScale(0.8f);
					
				}
				else
				{
					_tStr1 =	Lang.inst().Get(2,1182);
					RgSprite _fontBg1 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "gf_flag_35", -40, 12, 2);
					_fontBg1.SetScale(0.8f);
				}			
				
				// The two texts are joined with no separator, d text first and f text second.
				RgLabel _mainResult = RgCreator.CreateText(_tItemCont, _tStr1 + _tStr,46,12,20,26,UIWidget.Pivot.Center); 
				_mainResult.SetColor(Color.white);
				
				// The time is wrapped in full-width brackets on a second line under the result.
				RgLabel _matchTime = RgCreator.CreateText(_tItemCont, "（" + Dt.inst.dGwarrecord.ts[i].t + "）",46,-22,20,22,UIWidget.Pivot.Center); 
				_matchTime.SetColor(Color.white);
				
				RgSprite _scoreBg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3",248,0f,3);
				_scoreBg.SetStyle(UIBasicSprite.Type.Sliced);
				_scoreBg.SetWH(162,70);
				
				RgSprite _jifen = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "jifen",210,0,5);
				_jifen.SetScale(0.6f);
				
				// The sign comes from f, not from s: f 1 with s 30 shows "+30", any other f shows
				// "-30".
				if(Dt.inst.dGwarrecord.ts[i].f == 1)
				{
					RgLabel _jifen1 = RgCreator.CreateText(_tItemCont, "+" + Dt.inst.dGwarrecord.ts[i].s,280,0,20,22,UIWidget.Pivot.Center); 
					_jifen1.SetColor(Color.white);
				}
				else
				{
					RgLabel _jifen1 = RgCreator.CreateText(_tItemCont, "-" + Dt.inst.dGwarrecord.ts[i].s,280,0,20,22,UIWidget.Pivot.Center); 
					_jifen1.SetColor(Color.white);
				}
				
			}	
		}
		
		/// <summary>
		/// Builds the member contribution page from Dt.inst.dGwarcont.ts, one 90-high row per
		/// member at y 170 - i * 100, with no tip text when the list is empty.
		/// </summary>
		public void AddGongXian()
		{
			mInfoCont = UtilG.Destory(mInfoCont);
			mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0f, 0f,0);
			
			
			RgContainer mask = UtilUI.CreateMask(mInfoCont, new Vector3(72, 16,0), new Vector4(0,0,720,442));
			for(int i = 0; i < Dt.inst.dGwarcont.ts.Count; i++)
			{
				RgContainer _tItemCont = RgCreator.CreateContainer(mask, "tItemCont", -2, 170 - i * 100, 5);
				
				RgSprite _bg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11",2,0,1);
				_bg.SetStyle(UIBasicSprite.Type.Sliced);
				_bg.SetWH(700f,90);
				_bg.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);
				
				RgSprite _maskBg1 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",-298,0,2);
				//icon	
				RDUnit _unit	= RDUnit.GetBaseByKindId(Dt.inst.dGwarcont.ts[i].i);
				KeyValuePair<string, string> _iconData	= UtilItem.GetUnitIconInfo(_unit);
				
				RgSprite _maskIcon1 = RgCreator.CreateSprite(_tItemCont, _iconData.Value,_iconData.Key, -298,0,3);
				
				// Level on the upper line and the name n on the lower line, both left-aligned at x
				// -240.
				RgLabel _name = RgCreator.CreateText(_tItemCont, "LV." + Dt.inst.dGwarcont.ts[i].l,-240,12,20,22,UIWidget.Pivot.Left); 
				_name.SetColor(Color.white);
				
				RgLabel _count = RgCreator.CreateText(_tItemCont, Dt.inst.dGwarcont.ts[i].n,-240,-22,20,22,UIWidget.Pivot.Left); 
				_count.SetColor(Color.white);
				

				RgSprite _jifen = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon",-40,12,2); 
				_jifen.SetScale(0.6f);
				
				// Empty-string concatenation turns uscore into text.
				RgLabel _jifen1 = RgCreator.CreateText(_tItemCont, Dt.inst.dGwarcont.ts[i].uscore + "",46,12,20,22,UIWidget.Pivot.Center); 
				_jifen1.SetColor(Color.white);
				
				// cont gets a percent sign appended, so 12 is shown as "12%".
				RgLabel _jifen2 = RgCreator.CreateText(_tItemCont, Dt.inst.dGwarcont.ts[i].cont + "%",46,-22,20,22,UIWidget.Pivot.Center); 
				_jifen2.SetColor(Color.white);
				
				// A 220 by 70 box on the right holds the rank icon and the contrank value.
				RgSprite _scoreBg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3",230f,0f,3);
				_scoreBg.SetStyle(UIBasicSprite.Type.Sliced);
				_scoreBg.SetWH(220,70);

				
				RgSprite _rankIcon = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "rank_2",196f,0,5);
				
				RgLabel _rank = RgCreator.CreateText(_tItemCont, "" + Dt.inst.dGwarcont.ts[i].contrank, 294,0,20,22,UIWidget.Pivot.Center); 
				_rank.SetColor(Color.white);
				
			}	
		}
		
		/// <summary>
		/// Builds the guild ranking page: a header line at y 210 with a title and a text built from
		/// Dt.inst.dGuildranking.d, then one row per ranking entry in a shorter mask below it.
		/// </summary>
		public void AddGuildRank()
		{
			mInfoCont = UtilG.Destory(mInfoCont);
			mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0f, 0f,0);
			
			// bg_76 and flag_5 share one position; the flag's depth 4 above the background's 3
			// draws it on top.
			RgSprite _Flag = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_76",-228,210,3);

			RgSprite _FlagRankIcon = RgCreator.CreateSprite(mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_5",-228,210,4);
			RgLabel _titleRank = RgCreator.CreateText(mInfoCont,Lang.inst().Get(2,1152),-140,210,20,26,UIWidget.Pivot.Center); 
			_titleRank.SetColor(Color.yellow);
			
			// Lang entry 1153 is filled in with d, so the header text changes with the ranking
			// data.
			RgLabel _rankInfo = RgCreator.CreateText(mInfoCont,Lang.inst().Get(2,1153,Dt.inst.dGuildranking.d),0,210,20,22,UIWidget.Pivot.Center); 
			_rankInfo.SetColor(Color.white);
			
			
			// The mask is moved down to y -14 and cut to 386 high, against 442 on the other pages,
			// to leave room for the header.
			RgContainer mask = UtilUI.CreateMask(mInfoCont, new Vector3(72, -14,0), new Vector4(0,0,720,386));
			for(int i = 0; i < Dt.inst.dGuildranking.ts.Count; i++)
			{
				// Rows start lower, at 144 - i * 100, to fit the shorter mask.
				RgContainer _tItemCont = RgCreator.CreateContainer(mask, "tItemCont", -2, 144 - i * 100, 5);
				
				RgSprite _bg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11",2,0,1);
				_bg.SetStyle(UIBasicSprite.Type.Sliced);
				_bg.SetWH(700f,90);
				_bg.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);
				
				RgSprite _maskBg1 = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2",-298,0,2);
				//icon	
				RDUnit _unit	= RDUnit.GetBaseByKindId(Dt.inst.dGuildranking.ts[i].i);
				KeyValuePair<string, string> _iconData	= UtilItem.GetUnitIconInfo(_unit);
				
				RgSprite _maskIcon1 = RgCreator.CreateSprite(_tItemCont, _iconData.Value,_iconData.Key, -298,0,3);
				
				RgLabel _name = RgCreator.CreateText(_tItemCont, Dt.inst.dGuildranking.ts[i].gname,-240,12,20,22,UIWidget.Pivot.Left); 
				_name.SetColor(Color.white);
				
				// s is parsed with int.Parse, so a value that is not an integer throws
				// FormatException and stops the rest of the page from being built; the parsed
				// number picks the stars drawn by GuildLvIconCont2.
				GuildLvIconCont2(int.Parse(Dt.inst.dGuildranking.ts[i].s),_tItemCont,-198,0,8);
				
				RgSprite _jifen = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "jifen",-40,0,2); 
				_jifen.SetScale(0.6f);
				
				RgLabel _jifen1 = RgCreator.CreateText(_tItemCont, Dt.inst.dGuildranking.ts[i].uscore + "",46,0,20,22,UIWidget.Pivot.Center); 
				_jifen1.SetColor(Color.white);
				
				RgSprite _scoreBg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3",230f,0f,3);
				_scoreBg.SetStyle(UIBasicSprite.Type.Sliced);
				_scoreBg.SetWH(220,70);
				

				
				RgSprite _rankIcon = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "rank_2",196f,0,5);
				
				// The rank value comes from ranking, drawn next to the rank_2 icon inside the
				// score box.
				RgLabel _rank = RgCreator.CreateText(_tItemCont, "" + Dt.inst.dGuildranking.ts[i].ranking, 294,0,20,22,UIWidget.Pivot.Center); 
				_rank.SetColor(Color.white);
				
			}	
		}
		
		/// <summary>
		/// Builds the weekly reward page: two header labels at y 222, the second filled in with
		/// usernum, then one 104-high reward row per entry of Dt.inst.dGwarweekawd.ts.
		/// </summary>
		public void AddWeekAward()
		{
			mInfoCont = UtilG.Destory(mInfoCont);
			mInfoCont = RgCreator.CreateContainer(mWinCont, "mInfoCont", 0f, 0f,0);
			
			RgLabel _userCount = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2,1154), -280,222,20,20,UIWidget.Pivot.Left); 
			_userCount.SetColor(Color.white);
			
			RgLabel _userCount1 = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2,1155,Dt.inst.dGwarweekawd.usernum),330,222,20,20,UIWidget.Pivot.Center); 
			_userCount1.SetColor(Color.white);
			
			

			
			// The mask here sits at (75, 0) and is 410 high, shaped for the taller 112-step rows.
			RgContainer mask = UtilUI.CreateMask(mInfoCont, new Vector3(75, 0,0), new Vector4(0,0,720,410));
			for(int i = 0; i < Dt.inst.dGwarweekawd.ts.Count; i++)
			{
				// Rows step by 112 from y 154: entry 0 at 154, entry 2 at 154 - 224 = -70.
				RgContainer _tItemCont = RgCreator.CreateContainer(mask, "tItemCont", 0, 154 - i * 112, 5);
				
				// Every index except 11 is drawn; index 11 keeps its 112-unit slot and empty
				// container but shows nothing in it.
				if(i!=11)
				{
					RgSprite _bg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11",-2,0,1);
					_bg.SetStyle(UIBasicSprite.Type.Sliced);
					_bg.SetWH(706f,104);
					_bg.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100);
					
					RgSprite _bgUp = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3",-300,-2,2);
					_bgUp.SetStyle(UIBasicSprite.Type.Sliced);
					_bgUp.SetWH(98f,88);
					
					RgSprite _flag = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "flag_76",-300,-2,3);
					_flag.RZ = -90;
					_flag.SetScale(0.9f);
					
					// ranking picks the badge and stars drawn over the flag at x -298, via
					// GuildLvIconCont.
					GuildLvIconCont(Dt.inst.dGwarweekawd.ts[i].ranking,_tItemCont,-298,0,8);
					
					RgLabel _name = RgCreator.CreateText(_tItemCont, Dt.inst.dGwarweekawd.ts[i].name,-226,12,20,22,UIWidget.Pivot.Left); 
					_name.SetColor(Color.white);
					
					RgSprite _flagNum = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "flag_5",-208,-22,2); 
					_flagNum.SetScale(0.6f);
					
					// A fixed prefix string followed by sec forms the second line next to the
					// flag_5 icon.
					RgLabel _scroll = RgCreator.CreateText(_tItemCont, "ランキング " + Dt.inst.dGwarweekawd.ts[i].sec,-160,-22,20,22,UIWidget.Pivot.Left); 
					_scroll.SetColor(Color.white);
					
					
					RgSprite _awdFlagBg = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/Base/Base", "head_frame",300,0,5);
					
					// awd is split on commas: the first part forms the sprite name and the second
					// the count, so "3,500" would show icon_award_3 and "x500"; a value with no
					// comma makes _str[1] throw IndexOutOfRangeException.
					string[] _str = Dt.inst.dGwarweekawd.ts[i].awd.Split(',');
					
					// Reward icons come from the IconItem atlas rather than the Base atlas used
					// everywhere else on this page.
					RgSprite _shengMIng = RgCreator.CreateSprite(_tItemCont, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _str[0],300,0,6);
					
					RgLabel _shengMIngNum = RgCreator.CreateText(_tItemCont, "x" + _str[1],330,-22,20,18,UIWidget.Pivot.Right); 
					_shengMIngNum.SetColor(Color.white);
				}
			}	
		}
		
		/// <summary>
		/// Draws a three-slot star row from the RDPVPWeeklyAward entry with id 15 - id, so id 3
		/// looks up entry 12. titleId 1 draws only a half-scale medal_1 and returns; otherwise
		/// titleId picks the filled-star sprite (5 star_5, 4 star_4, 3 star_6, 2 star_3), titleId 6
		/// forces zero filled stars, and the entry's star count fills slots from the left.
		/// </summary>
		private RgContainer StarCont(int id,RgContainer _parent,float _x,float _y,int _dep)
		{
			RgContainer _container = RgCreator.CreateContainer(_parent, "mStarCont", _x, _y,_dep);
			
			RDPVPWeeklyAward.RDPVPWeeklyAwardItem _temp = RDPVPWeeklyAward.GetById(15 - id);
			
			if(_temp.titleId == 1)
			{
				RgSprite _star = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "medal_1", 0f, 0f, 1);
				_star.SetScale(0.5f);
				
				return _container;
			}
			
			int _tmpSt = _temp.star;
			string _str = string.Empty;
			if(_temp.titleId == 5)
			{
				_str = "star_5";
			}
			else if(_temp.titleId == 4)
			{
				_str = "star_4";
			}
			else if(_temp.titleId == 3)
			{
				_str = "star_6";
			}
			else if(_temp.titleId == 2)
			{
				_str = "star_3";
			}
			else if(_temp.titleId == 6)
			{
				_tmpSt = 0;
			}
			
			RgSprite _star1 = null;
			RgSprite _star2 = null;
			RgSprite _star3 = null;
			
			
			// Slots sit at x -20, 0 and 20 and are filled left to right; titleId 4 with star 2
			// gives star_4, star_4, star_7. A count outside 0 to 3 draws no stars and returns an
			// empty container.
			switch(_tmpSt)
			{
			case 0:
				
				_star1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", -20, 0,4);
				_star2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 0f, 0,4);
				_star3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0,4);
			    break;
			case 1:
				
				_star1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", _str, -20, 0,4);
				_star2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 0f, 0,4);
				_star3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0,4);
			break;
			case 2:
				
				_star1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", _str, -20, 0,4);
				_star2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", _str, 0f, 0,4);
				_star3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0,4);
			break;
			case 3:
				
				_star1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", _str, -20, 0,4);
				_star2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", _str, 0f, 0,4);
				_star3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", _str, 20, 0,4);
			break;
			default: 
				
			break;
			}
			
			return _container;
		}
		
		
		/// <summary>
		/// Draws a badge with an arc of three stars below it for _lv 1 to 11. Levels 2–4 use
		/// gf_flag_3 with star_6, 5–7 gf_flag_4 with star_3, and 8–10 gf_flag_2 with star_4; within
		/// each group the filled count falls as _lv rises, with the remaining slots star_7. _lv 6
		/// gives gf_flag_4 with star_3, star_3, star_7.
		/// </summary>
		private RgContainer GuildLvIconCont(int _lv,RgContainer _parent, float _x = 0f, float _y = 0f,int _dep = 8)
		{
			RgContainer _container = RgCreator.CreateContainer(_parent, "mStarCont", _x, _y,_dep);
			
			RgSprite _tempSprite1 = null;
			RgSprite _tempSprite2 = null;
			RgSprite _tempSprite3 = null;
			RgSprite _tempSprite4 = null;
			
			// Levels 1 and 11 draw only a badge, gf_flag_5 and gf_flag_1; any other value leaves
			// the container empty.
			switch(_lv)
			{
			case 1:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_5", 0f, 0f,3);
				break;
			case 2:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_3", 0f, 0f,3);
				// The stars sit at (-26, -26), (-2, -38) and (22, -26), so the middle one is lower
				// and the three form an arc under the badge.
				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -26, -26,3);

				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -2, -38,3);

				
				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", 22, -26,3);
				break;
			case 3:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_3", 0f, 0f,3);
				
				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -26, -26,3);
				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -2, -38,3);
				
				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 4:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_3", 0f, 0f,3);

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -26, -26,3);
				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", -2, -38,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 5:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_4", 0, 0,3);
				
				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -2, -38,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", 22, -26,3);
				break;
			case 6:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_4", 0, 0,3);
				
				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -2, -38,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 7:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_4", 0, 0,3);
				
				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3",-26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", -2, -38,3);
				
				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 8:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_2", 0, 0,3);

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -26, -26,3);
				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -2, -38,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", 22, -26,3);
				break;
			case 9:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_2", 0, 0,3);

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -2, -38,3);


				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 10:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_2", 0, 0,3);

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -26, -26,3);


				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", -2, -38,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 11:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_1", 0, 0,3);
				break;
			default: 
				break;
			}
			
			return _container;
		}
		/// <summary>
		/// Same level tiers as GuildLvIconCont but without a badge for levels 2–10, with the three
		/// stars in a straight row at y -26 (x -26, -2 and 22). Level 1 shows a half-scale
		/// gf_flag_21 in the first star slot, level 11 a centred gf_flag_1, and other values leave
		/// the container empty.
		/// </summary>
		private RgContainer GuildLvIconCont2(int _lv,RgContainer _parent, float _x = 0f, float _y = 0f,int _dep = 8)
		{
			RgContainer _container = RgCreator.CreateContainer(_parent, "mStarCont", _x, _y,_dep);
			
			RgSprite _tempSprite1 = null;
			RgSprite _tempSprite2 = null;
			RgSprite _tempSprite3 = null;
			RgSprite _tempSprite4 = null;
			
			switch(_lv)
			{
			case 1:
				
				// Placed on the first star position and halved in size so it lines up with the
				// star rows of the other levels.
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_21", -26, -26,3);
				_tempSprite1.SetScale(0.5f);
				break;
			case 2:

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -26, -26,3);

				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -2, -26,3);
				
				
				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", 22, -26,3);
				break;
			case 3:

				
				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -26, -26,3);
				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -2, -26,3);
				
				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 4:
				

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_6", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", -2, -26,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 5:
				

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -2, -26,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", 22, -26,3);
				break;
			case 6:
				

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -2, -26,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 7:
				

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_3", -26, -26,3);
				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", -2, -26,3);
				
				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 8:

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -2, -26,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", 22, -26,3);
				break;
			case 9:
				
				
				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -26, -26,3);
				
				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -2, -26,3);
				
				
				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 10:
				

				_tempSprite2 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_4", -26, -26,3);

				_tempSprite3 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", -2, -26,3);

				_tempSprite4 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "star_7", 22, -26,3);
				break;
			case 11:
				
				_tempSprite1 = RgCreator.CreateSprite(_container, "externalNGUI/Atlas/Base/Base", "gf_flag_1", 0f, 0f,3);
				break;
			default: 
				break;
			}
			
			return _container;
		}
		
		/// <summary>
		/// Closes in two stages: the base CloseWin runs first, then a closing effect on mWinCont
		/// runs, and the window is removed from UMain only in that effect's callback, so the frame
		/// stays in place until the effect calls back.
		/// </summary>
		public override void CloseWin(GameObject _go)
		{
			base.CloseWin(_go);
			
			UtilUI.SetWinNewEffect3(mWinCont, delegate{
				// Needs mRt, which Init sets; the close button only exists after Init, so any
				// click that reaches here has it.
				mRt.RemoveWinGuildFightMessage();
			});
		}
	}
}
