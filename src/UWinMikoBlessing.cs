/*
 * Builds a window that lists each entry of Dt.inst.dWitchwish.ts as a row with icon, name, level
 * and effect text, and opens a detail sub-panel when a row's button is clicked. Init turns the
 * tree camera on and builds the static frame, which adds the row list and then the bag-item count
 * box. AddItem records each unlocked row's widgets in mBtnList by entry id, and UpdateBtn later
 * rewrites those widgets from the current data. A row click stores the row index in mClickIdx and
 * calls UpdateMikoSmallPanelCont, which rebuilds the count box and the sub-panel; that panel's
 * confirm button checks costs and then sends an "action" request with the entry id. CloseWin plays
 * the close effect and only then turns the camera off, resets the light and calls back into mRt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinMikoBlessing : UWin
	{
		public UMain mRt;
		public RgContainer mWinCont;
		/// <summary>
		/// Holds the list rows; AddListCont destroys and rebuilds it.
		/// </summary>
		private RgContainer mMikoCont;
		/// <summary>
		/// Detail sub-panel for one entry. It is destroyed by its close button, by the confirm
		/// button at max level, or when UpdateMikoSmallPanelCont rebuilds it.
		/// </summary>
		public RgContainer MikoSmallPanelCont;
		/// <summary>
		/// Box showing the count of bag item 40010, rebuilt by UpdateGoddessCont.
		/// </summary>
		private RgContainer mGoddessCont;
		/// <summary>
		/// Position in Dt.inst.dWitchwish.ts of the last clicked row, not the entry id. It keeps
		/// its value between calls, so a later call to UpdateMikoSmallPanelCont shows the same
		/// entry again.
		/// </summary>
		private int mClickIdx;
		/// <summary>
		/// Keyed by entry id; each value is laid out as [id, max-level sprite, upgrade sprite,
		/// level label, description label]. UpdateBtn casts by these positions, so the order must
		/// stay in step with it. Only unlocked rows are stored, and for a repeated id the first row
		/// wins.
		/// </summary>
		private Dictionary<int, object[]> mBtnList = new Dictionary<int, object[]>();

		public override void Init(UMain _uMain)
		{
			base.Init(_uMain);
			mRt = _uMain;
			// The camera is switched on here and switched off only in CloseWin's callback.
			Cam.instance.TreeCamera(true);
			AddStatic();
		}

		private void AddStatic()
		{
			// The old container is destroyed first so that building again does not leave a
			// duplicate frame.
			mWinCont = UtilG.Destory(mWinCont);
			mWinCont = RgCreator.CreateContainer(this, "mWinCont");
			UtilUI.CreateCoverLayerBg(mWinCont);
			RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/tree_bg", "tree_bg", 0f, 0f, 1);
			RgSprite tPanelBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 2);
			tPanelBg.SetStyle(UIBasicSprite.Type.Sliced);
			tPanelBg.SetWH(458f, 626f);
			RgSprite tClose = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 418f, 284f, 10);
			var tCloseEvLis = tClose.GetEventLis(false, true);
			tCloseEvLis.onClick += CloseWin;
			RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248f, 290f, 3);
			RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "wunvzhizhufu", 248f, 292f, 5);
			RgSprite tWinBox = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 242f, -20f, 3);
			tWinBox.SetStyle(UIBasicSprite.Type.Sliced);
			tWinBox.SetWH(424f, 530f);
			RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", 14f, 267f, 5);
			var tFlag2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", 463f, 274f, 5);
			tFlag2.tf.eulerAngles = new Vector3(0, 180, 0);
			RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", 14f, -285f, 5);
			var tFlag4 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", 464f, -285f, 5);
			tFlag4.tf.eulerAngles = new Vector3(0, 180, 0);
			// The list is added before the count box, and both are children of mWinCont.
			AddListCont();
			UpdateGoddessCont();
		}

		/// <summary>
		/// 更新女神相关的信息框
		/// </summary>
		private void UpdateGoddessCont()
		{
			if (mGoddessCont != null) {
				mGoddessCont = UtilG.Destory(mGoddessCont);
			}
			mGoddessCont = RgCreator.CreateContainer(mWinCont, "mGoddessCont", -545f, 370f, 5);
			RgSprite tGoldSp = RgCreator.CreateSprite(mGoddessCont, "externalNGUI/Atlas/Base/Base", "star_water", 105f, -100f, 7);
			tGoldSp.SetScale(0.5f);
			// The count is read once, when the box is built, and does not update live;
			// UpdateMikoSmallPanelCont rebuilds the box to refresh it.
			RgLabel tGoldVal2 = RgCreator.CreateText(mGoddessCont, "NGUI/Font/num", RDBag.GetBagItemNum(40010).ToString(), 123f, -102f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tGoldVal2.SetColor(uint.MaxValue);
		}
		
		/// <summary>
		/// 添加列表
		/// </summary>
		private void AddListCont()
		{
			if (mMikoCont != null) {
				mMikoCont = UtilG.Destory(mMikoCont);
			}
			mMikoCont = RgCreator.CreateContainer(mWinCont, "mMikoCont", 0, 0, 5);
			// The mask is centred on the same point as the panel box (242, -20), so rows outside
			// the 420 by 508 area are clipped.
			RgContainer tMaskCont = UtilUI.CreateMask(mMikoCont, new Vector3(242f, -20f), new Vector4(0, 0, 420, 508));
			// Cleared before the rows are rebuilt so that no references to destroyed widgets
			// remain.
			mBtnList.Clear();
			if (Dt.inst.dWitchwish != null && Dt.inst.dWitchwish.ts.Count > 0) {
				int tLen3 = Dt.inst.dWitchwish.ts.Count;
				for (int i = 0; i < tLen3; i++) {
					// Rows sit 110 units apart, starting at y 202: i 0 goes to 202, i 1 to 92, i 2
					// to -18. The index is passed so the row's click can find its entry again.
					AddItem(tMaskCont, 0, (202 - i * 110), Dt.inst.dWitchwish.ts[i], i);
				}
			}
		}
		
		private void AddItem(RgContainer _parent, float _x, float _y, RDWitchwish.Ts _ts, int _i)
		{
			var tCont = RgCreator.CreateContainer(_parent, "tCont", _x, _y);
			var tBg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_17");
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(400f, 100f);
			tBg.SetColor(new Color(0.8f, 0.72f, 0.54f));
			// Vertical drags on the row background are forwarded to the transform of the mask's
			// parent, so the list scrolls when a row is dragged.
			tBg.SetDragScroll(_parent.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring);
			RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "tree_frame", -150f, 0f, 3);
			RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "tree_icon_" + _ts.id, -150f, 0f, 2);
			var tName = RgCreator.CreateText(tCont, GetString(_ts.id, 1), -100f, 15f, 12, 28, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tName.SetOutline(0x877456ff, 1f, 1f);
			tName.SetColor(0xf9f30fff);
			var tLv = RgCreator.CreateText(tCont, string.Empty, 41, 11f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tLv.SetOutline(0x877456ff, 1f, 1f);
			tLv.SetColor(uint.MaxValue);
			// An entry is locked while its open level is above dCub.l; for example, open 20 with l
			// 15 is locked. A locked row shows unlock text in place of its level, gets no button
			// and is not put in mBtnList.
			if (_ts.open > Dt.inst.dCub.l) {
				// Placed directly after the name by offsetting x by the name label's width.
				var tL = RgCreator.CreateText(tCont, Lang.inst().Get(2, 759, _ts.open), -100f + tName.Width, 15f, 2, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
				tL.SetOutline(0x877456ff, 1f, 1f);
				tL.SetColor(uint.MaxValue);
			} else {
				tLv.Text = " Lv." + _ts.lv;
			}
			// Starts with an empty value argument; for unlocked rows the text is replaced below
			// with the value for the current level.
			var tDesc = RgCreator.CreateText(tCont, GetString(_ts.id, 2), -100f, -18f, 2, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tDesc.SetColor(0x000000ff);
			tDesc.CancelOutline();
			tDesc.Overflow = UILabel.Overflow.ShrinkContent;
			tDesc.SetWH(330f, 22);
			if (_ts.open <= Dt.inst.dCub.l) {
				// addvals is a comma list in which entry lv-1 is the value at level lv, and level
				// 0 shows "0". For example, "5,10,15" at lv 2 gives "10". The list needs at least
				// lv entries.
				string[] tAddvals = _ts.addvals.Split(',');
				string tValue = string.Empty;
				if (_ts.lv == 0) {
					tValue = "0";
				} else {
					tValue = tAddvals[_ts.lv - 1];
				}
				tDesc.Text = GetString(_ts.id, 2, tValue);
				RgSprite tUp = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_75", 155f, 22f, 5);
				tUp.SetStyle(UIBasicSprite.Type.Sliced);
				tUp.SetWH(86f, 48f);
				var tUpEvLis = tUp.GetEventLis(false, true);
				// The row index goes into the listener parameter, and the handler reads it back
				// from the clicked object rather than capturing _i.
				tUpEvLis.parameter = _i;
				tUpEvLis.onClick += delegate(GameObject _go)
				{
					int tI = (int)RgView.GetListener(_go).parameter;
					mClickIdx = tI;
					UpdateMikoSmallPanelCont();
				};
				RgSprite tUpRg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "chakan", 155f, 21f, 6);
				tUpRg.SetScale(0.8f);
				RgSprite tUpSf = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Text/Text", "shengji_1", 155f, 21f, 6);
				tUpSf.SetScale(0.8f);
				// At max level the "chakan" sprite is shown; otherwise the "shengji_1" sprite is
				// shown. UpdateBtn toggles the same pair.
				if (_ts.lv == _ts.maxlv) {
					tUpRg.active = true;
					tUpSf.active = false;
				} else {
					tUpRg.active = false;
					tUpSf.active = true;
				}
				if (!mBtnList.ContainsKey(_ts.id)) {
					var tObjs = new object[]{ _ts.id, tUpRg, tUpSf, tLv, tDesc};
					mBtnList.Add(_ts.id, tObjs);
				}
			}
		}

		/// <summary>
		/// Walks the current data and refreshes only rows found in mBtnList. A row that was locked
		/// when the list was built stays as it is until AddListCont runs again.
		/// </summary>
		private void UpdateBtn()
		{
			if (Dt.inst.dWitchwish != null && Dt.inst.dWitchwish.ts.Count > 0) {
				int tLen3 = Dt.inst.dWitchwish.ts.Count;
				for (int i = 0; i < tLen3; i++) {
					if (mBtnList.ContainsKey(Dt.inst.dWitchwish.ts[i].id)) {
						object[] tObjs = mBtnList[Dt.inst.dWitchwish.ts[i].id];
						RgSprite tSp1 = (RgSprite)tObjs[1];
						RgSprite tSp2 = (RgSprite)tObjs[2];
						RgLabel tLabel = (RgLabel)tObjs[3];
						RgLabel tLabel2 = (RgLabel)tObjs[4];
						RDWitchwish.Ts tWitchTs = Dt.inst.dWitchwish.ts[i];
						if (tWitchTs.lv == tWitchTs.maxlv) {
							tSp1.active = true;
							tSp2.active = false;
						} else {
							tSp1.active = false;
							tSp2.active = true;
						}
						
						if (tLabel != null) {
							tLabel.Text = " Lv." + tWitchTs.lv.ToString();
						}
						if (tLabel2 != null) {
							// Uses the same addvals rule as AddItem: entry lv-1, or "0" at level
							// 0.
							string[] tAddvals = tWitchTs.addvals.Split(',');
							string tValue = string.Empty;
							if (tWitchTs.lv == 0) {
								tValue = "0";
							} else {
								tValue = tAddvals[tWitchTs.lv - 1];
							}
							tLabel2.Text = GetString(tWitchTs.id, 2, tValue);
						}
						
					}
				}
			}
		}

		/// <summary>
		/// 打开女神子面板
		/// </summary>
		public void UpdateMikoSmallPanelCont()
		{
			// Rebuilt first so the bag count matches the one the panel shows below.
			UpdateGoddessCont();
			if (MikoSmallPanelCont != null) {
				MikoSmallPanelCont = UtilG.Destory<RgContainer>(MikoSmallPanelCont);
			}
			MikoSmallPanelCont = RgCreator.CreateContainer(mWinCont, "MikoSmallPanelCont", 0, 0, 100);
			// The panel depth is 100, so the sub-panel draws above the window.
			MikoSmallPanelCont.SetPanel(false).depth = 100;
			UtilUI.CreateCoverLayer(MikoSmallPanelCont);
			UpdateBtn();
			// mClickIdx must be a valid index into the current ts list.
			RDWitchwish.Ts tTs = Dt.inst.dWitchwish.ts[mClickIdx];
			//背景大框
			var tBg = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 2);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(458f, 455f);
			//左右花样
			RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "flag_130", -228, -120f, 5);
			var tSp = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "flag_130", 228f, -120f, 5);
			tSp.tf.eulerAngles = new Vector3(0, 180, 0);
			RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "flag_30", -188f, 190f, 3);
			RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "flag_30", 188f, 190f, 3);
			var tTitle = RgCreator.CreateText(MikoSmallPanelCont, GetString(tTs.id, 1), 0f, 190f, 14, 28, UIWidget.Pivot.Center, 0f, 0xfaecbbff);
			tTitle.SetOutline(0x877456ff, 1f, 1f);
			tTitle.SetColor(0xf9f30fff);
			var tWinBox = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, 13f, 3);
			tWinBox.SetStyle(UIBasicSprite.Type.Sliced);
			tWinBox.SetWH(430f, 310f);
			RgSprite tHead = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 0, 13f, 4);
			tHead.SetStyle(UIBasicSprite.Type.Sliced);
			tHead.SetWH(405f, 290f);
			RgCreator.CreateTexture(MikoSmallPanelCont, "externalNGUI/Textures/panel_33", "panel_33", 67f, 103f, 5);
			var tTex1 = RgCreator.CreateTexture(MikoSmallPanelCont, "externalNGUI/Textures/panel_33", "panel_33", -67f, 103f, 5);
			tTex1.tf.eulerAngles = new Vector3(0, 180, 0);
			RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "tree_frame", 0f, 103f, 7);
			RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "tree_icon_" + tTs.id, 0f, 103f, 6);

			//当前生效
			var tI0 = RgCreator.CreateText(MikoSmallPanelCont, Lang.inst().Get(2, 740), -190f, 36f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tI0.SetColor(uint.MaxValue);
			tI0.CancelOutline();
			// For example, addvals "5,10,15" with lv 1 and maxlv 3 gives a current line "Lv.1"
			// with "5" and a next line "Lv.2" with "10", which is tAddvals[lv]. At max level the
			// next line stays empty.
			string[] tAddvals = tTs.addvals.Split(',');
			string tValue = string.Empty;
			string tValue2 = string.Empty;
			if (tTs.lv == 0) {
				tValue = "Lv." + tTs.lv + " " + GetString(tTs.id, 2, "0");
			} else {
				tValue = "Lv." + tTs.lv + " " + GetString(tTs.id, 2, tAddvals[tTs.lv - 1]);
			}
			if (tTs.lv == tTs.maxlv) {
				tValue2 = string.Empty;
			} else {
				tValue2 = "Lv." + (tTs.lv + 1) + " " + GetString(tTs.id, 2, tAddvals[tTs.lv]);
			}
			var tI1 = RgCreator.CreateText(MikoSmallPanelCont, tValue, -134f, 36f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tI1.SetColor(0x8fc31fff);
			tI1.CancelOutline();
			var tI2 = RgCreator.CreateText(MikoSmallPanelCont, tValue2, -134f, 6f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tI2.SetColor(0xf39800ff);
			tI2.CancelOutline();
			// These flags are worked out when the panel is built and captured by the confirm
			// handler, so they reflect the amounts at that moment.
			bool tIsboolGlod = false;
			bool tIsboolPro = false;
			// Costs appear only below max level. Entry lv of the silvers and items lists is the
			// cost of going from lv to lv+1; for example, silvers "100,200" at lv 0 costs 100.
			if (tTs.lv != tTs.maxlv) {
				//需要突破
				var tI3 = RgCreator.CreateText(MikoSmallPanelCont, Lang.inst().Get(2, 741), -190f, -50f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
				tI3.SetColor(uint.MaxValue);
				tI3.CancelOutline();
				RgSprite tGoldSp = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "gold_icon", -68f, -50f, 7);
				tGoldSp.SetScale(0.5f);
				string[] tSilvers = tTs.silvers.Split(',');
				var tGoldVal = RgCreator.CreateText(MikoSmallPanelCont, "NGUI/Font/num", tSilvers[tTs.lv], -48f, -52f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
				tGoldVal.SetColor(uint.MaxValue);
				// The gold cost is compared with dCub.s, the same amount shown on the "have" line.
				if (UtilG.Int(tSilvers[tTs.lv]) > Dt.inst.dCub.s) {
					tIsboolGlod = true;
				}
				RgSprite tGoldSp2 = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "star_water", 105f, -50f, 7);
				tGoldSp2.SetScale(0.5f);
				string[] tItmes = tTs.items.Split(',');
				var tGoldVal2 = RgCreator.CreateText(MikoSmallPanelCont, "NGUI/Font/num", tItmes[tTs.lv], 123f, -52f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
				tGoldVal2.SetColor(uint.MaxValue);
				// The item cost is compared with the count of bag item 40010.
				if (UtilG.Int(tItmes[tTs.lv]) > RDBag.GetBagItemNum(40010)) {
					tIsboolPro = true;
				}
			}
			//拥有
			var tHave = RgCreator.CreateText(MikoSmallPanelCont, Lang.inst().Get(2, 742), -190f, -100f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tHave.SetColor(uint.MaxValue);
			tHave.CancelOutline();
			RgSprite tHaveGoldSp = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "gold_icon", -68f, -100f, 7);
			tHaveGoldSp.SetScale(0.5f);
			var tHaveGold = RgCreator.CreateText(MikoSmallPanelCont, "NGUI/Font/num", Dt.inst.dCub.s.ToString(), -48f, -102f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tHaveGold.SetColor(uint.MaxValue);
			RgSprite tHaveGoldSp2 = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "star_water", 105f, -100f, 7);
			tHaveGoldSp2.SetScale(0.5f);
			var tHaveGold2 = RgCreator.CreateText(MikoSmallPanelCont, "NGUI/Font/num", RDBag.GetBagItemNum(40010).ToString(), 123f, -102f, 12, 22, UIWidget.Pivot.Left, 0f, 0xfaecbbff);
			tHaveGold2.SetColor(uint.MaxValue);
			var tCheckBg = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -176f, 8);
			tCheckBg.SetStyle(UIBasicSprite.Type.Sliced);
			tCheckBg.SetWH(430f, 66f);
			string tCkeckS = string.Empty;
			// The button label sprite depends on whether the entry is at max level.
			if (tTs.lv == tTs.maxlv) {
				tCkeckS = "queren";
			} else {
				tCkeckS = "shengji_2";
			}
			RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Text/Text", tCkeckS, 0f, -176f, 10);
			var tCheckEvLis = tCheckBg.GetEventLis(false, true);
			// The entry is stored in the listener parameter and read back when the button is
			// clicked.
			tCheckEvLis.parameter = tTs;
			tCheckEvLis.onClick += delegate(GameObject _go)
			{
				// At max level the button only closes the sub-panel. Otherwise the gold check runs
				// before the item check, so when both are short only the gold prompt appears;
				// either prompt returns without sending anything.
				if (tTs.lv == tTs.maxlv) {
					MikoSmallPanelCont = UtilG.Destory<RgContainer>(MikoSmallPanelCont);
				} else {
					if (tIsboolGlod) {
						UWinTool.ShowTextPrompt(UI.instance.uMain, Lang.inst().Get(2, 212), 30);
						return;
					} else if (tIsboolPro) {
						UWinTool.ShowTextPrompt(UI.instance.uMain, Lang.inst().Get(2, 757), 30);
						return;
					}
					RDWitchwish.Ts tClickTs = (RDWitchwish.Ts)RgView.GetListener(_go).parameter;
					UWinTool.ShowSubmitAlert(UI.instance.uMain, Lang.inst().Get(2, 758, GetString(tClickTs.id, 1)), 300, delegate
					{
						// Sent only after the alert is confirmed; for id 3 the query is
						// "&key=n1&a=3". No level change is made locally here.
						RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=n1&a=" + tClickTs.id, 0);
					}, null, 2, false, true);
				}
			};
			RgSprite tClose = RgCreator.CreateSprite(MikoSmallPanelCont, "externalNGUI/Atlas/Base/Base", "close_btn", 175f, 208f, 10);
			var tCloseEvLis = tClose.GetEventLis(false, true);
			tCloseEvLis.onClick += delegate(GameObject _go)
			{
				MikoSmallPanelCont = UtilG.Destory<RgContainer>(MikoSmallPanelCont);
			};
		}

		/// <summary>
		/// Maps ids 1 to 7 to Lang keys: type 1 gives name keys 743 to 749, and type 2 gives
		/// description keys 750 to 756 with _str passed in. Any other id or type returns an empty
		/// string. For example, id 3, type 2 and "10" give key 752 with "10".
		/// </summary>
		private string GetString(int _id, int _type, string _str = "")
		{
			string tStr = string.Empty;
			if (_type == 1) {
				switch (_id) {
				case 1:
					tStr = Lang.inst().Get(2, 743);
					break;
				case 2:
					tStr = Lang.inst().Get(2, 744);
					break;
				case 3:
					tStr = Lang.inst().Get(2, 745);
					break;
				case 4:
					tStr = Lang.inst().Get(2, 746);
					break;
				case 5:
					tStr = Lang.inst().Get(2, 747);
					break;
				case 6:
					tStr = Lang.inst().Get(2, 748);
					break;
				case 7:
					tStr = Lang.inst().Get(2, 749);
					break;
				}
			} else if (_type == 2) {
				switch (_id) {
				case 1:
					tStr = Lang.inst().Get(2, 750, _str);
					break;
				case 2:
					tStr = Lang.inst().Get(2, 751, _str);
					break;
				case 3:
					tStr = Lang.inst().Get(2, 752, _str);
					break;
				case 4:
					tStr = Lang.inst().Get(2, 753, _str);
					break;
				case 5:
					tStr = Lang.inst().Get(2, 754, _str);
					break;
				case 6:
					tStr = Lang.inst().Get(2, 755, _str);
					break;
				case 7:
					tStr = Lang.inst().Get(2, 756, _str);
					break;
				}
			}
			return tStr;
		}

		/// <summary>
		/// Teardown runs inside the effect callback, so the camera, light and mRt updates happen
		/// only after the close effect.
		/// </summary>
		public override void CloseWin(GameObject _go)
		{
			UtilUI.SetWinNewEffect3(mWinCont, delegate
			{
				Cam.instance.TreeCamera(false);
				// Sets the light's local rotation back to (0, 20, 0) when the window closes.
				World.mLight.transform.localEulerAngles = new Vector3(0, 20, 0);
				base.CloseWin(_go);
				mRt.RemoveWinMikoBlessing();
				mRt.UpdateInitial(false);
			});
		}
	}
}
