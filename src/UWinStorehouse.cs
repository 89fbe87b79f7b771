/*
 * Builds a storehouse window that shows how many of each essence the player holds. On Init it
 * creates a cover layer and a root container, then child containers for the background, the title,
 * a six-row menu and an eighteen-slot icon grid. LoadData has to run first: it turns the essence
 * records into "key:value" strings, InitList parses them into menuList and iconList, and LoadMenu
 * and LoadIcon then draw from those lists. Each icon carries a string parameter, so pressing it
 * looks up the matching essence through GetEss and shows its details, and releasing it hides them.
 * Closing plays an effect and only then tears the window down through the owning UMain.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// 仓库
	/// </summary>
	public class UWinStorehouse : UWin
	{
		/// <summary>
		/// Owner set in Init; CloseWin uses it after the closing effect to remove the background
		/// and this window.
		/// </summary>
		public UMain mRt;
		/// <summary>
		/// Root container created in AddStatic; every Load method attaches its child container to
		/// it.
		/// </summary>
		public RgContainer mWinStorehouse;

		RgContainer titleContainer;
		RgContainer bgContainer;
		RgContainer menuContainer;
		RgContainer iconContainer;
		RgContainer infoContainer;

		/// <summary>
		/// Each entry maps attribute names to values. Menu entries use "icon" and "name", and icon
		/// entries use "icon", "num" and "esskey", as InitList fills them from LoadData's strings.
		/// </summary>
		private List<Dictionary<string, string>> menuList = new List<Dictionary<string, string>>();
		private List<Dictionary<string, string>> iconList = new List<Dictionary<string, string>>();

		/// <summary>
		/// Records searched first by GetEss. LoadData may leave this null, and both GetEss and
		/// LoadData check for that.
		/// </summary>
		private List<RDEssence> essList = new List<RDEssence> ();
		/// <summary>
		/// Filled from RDEssence.GetAll in LoadData and read only as GetEss's fallback.
		/// </summary>
		public Dictionary<int, RDEssence> essDic;

		public UWinStorehouse () 
		{

		}

		void LoadBG() {
			// Destroying the previous container first lets this method run again without leaving a
			// second copy of the background.
			if (bgContainer != null) {
				UtilG.Destory (bgContainer);
			}
			bgContainer = RgCreator.CreateContainer (mWinStorehouse, "bgContainer", 0, 0, Lay.Uiwindow + 0, 0);

			RgTexture panelBg_0 = RgCreator.CreateTexture (bgContainer, "internalNGUI/Textures/panel_0", "panel_0", 0, -5, Lay.Uiwindow + 1, UIWidget.Pivot.Center);
			panelBg_0.SetStyle (UIBasicSprite.Type.Sliced, new Vector4 (53f, 35f, 53f, 125f));
			panelBg_0.SetWH (834f, 578f);
			panelBg_0.GetCollider ();
			UtilUI.WinScaleEffect (bgContainer, panelBg_0);//窗口背景大小缩放动画效果

			RgCreator.CreateSprite (bgContainer, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 268f, Lay.Uiwindow + 2, UIWidget.Pivot.Center, 0.0f);

			RgSprite panel_bg_2 = RgCreator.CreateSprite (bgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, -22f, Lay.Uiwindow + 3, UIWidget.Pivot.Center, 0);
			panel_bg_2.SetStyle (UIBasicSprite.Type.Sliced);
			panel_bg_2.SetWH (794f, 506f);

			RgSprite panel_box_2 = RgCreator.CreateSprite (bgContainer, "externalNGUI/Atlas/Base/Base", "panel_box_2", 0, -23f, Lay.Uiwindow + 5, UIWidget.Pivot.Center, 0);
			panel_box_2.SetStyle (UIBasicSprite.Type.Sliced);
			panel_box_2.SetWH (768f, 484f);
		}

		void LoadTitle() {
			// Same rebuild rule as the background: any earlier title container is removed before a
			// new one is made.
			if (titleContainer != null) {
				UtilG.Destory (titleContainer);
			}
			titleContainer = RgCreator.CreateContainer (mWinStorehouse, "titleContainer", 0, 0, Lay.Uiwindow + 3, 0);

			RgSprite cangku = RgCreator.CreateSprite (titleContainer, "externalNGUI/Atlas/Text/Text", "cangku", 0, 271, Lay.Uiwindow + 3, UIWidget.Pivot.Center, 0.0f);
			RgSprite closeBtn = RgCreator.CreateSprite (titleContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 360,260, Lay.Uiwindow, UIWidget.Pivot.Center, 0.0f);
			UIEventListener closeEL = closeBtn.GetEventLis (true, true, null);
			// The close sprite hands its GameObject to CloseWin, which defers the actual teardown
			// until the closing effect ends.
			closeEL.onClick += CloseWin;
		}

		void LoadMenu() {
			if (menuContainer != null) {
				UtilG.Destory (menuContainer);
			}
			menuContainer = RgCreator.CreateContainer (mWinStorehouse, "menuContainer", 0, 0, Lay.Uiwindow + 4, 0);

			// Rows are spaced 73 units apart starting at y 153, the same top and step as the icon
			// grid. Menu row i therefore lines up with icons 3i to 3i+2; for example, row 2 sits
			// at 153 - 146 = 7.
			int top = 153;
			int top2 = 153;
			for (int i = 0; i < menuList.Count; i++) {
				var dict = menuList [i];

				RgSprite panel_bg_9 = RgCreator.CreateSprite (menuContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 158, 
					                    top - 73 * i, 0, UIWidget.Pivot.Center, 0);
				panel_bg_9.SetStyle (UIBasicSprite.Type.Sliced);
				panel_bg_9.SetWH (430, 60);

				RgSprite panel_bg_1 = RgCreator.CreateSprite (menuContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_1", -225, 
					                      top - 73 * i, 0, UIWidget.Pivot.Center, 0);
				panel_bg_1.SetStyle (UIBasicSprite.Type.Sliced);
				panel_bg_1.SetWH (296, 60);

				RgSprite menuIcon = RgCreator.CreateSprite (menuContainer, "externalNGUI/Atlas/Base/Base", dict ["icon"], -318, 
					                    top - 73 * i, 1, UIWidget.Pivot.Center, 0);

				RgLabel menuName = RgCreator.CreateText (menuContainer, string.Empty, -267, 
					                   top2 - 73 * i, 21, 25, UIWidget.Pivot.Left, 0.0f, 0xFAECBBFF);
				menuName.Text = dict ["name"];
				menuName.SetOutline (0x000000FFu, 1, 1);
			}
		}

		void ShowInfo (GameObject _go, bool _isPress) {
			// The parameter is the "esskey,icon,x,y" string that GetIcon attaches to each icon.
			string param = (string)RgView.GetListener (_go).parameter;
			// A press builds the info popup at depth Uiwindow + 5, above the icons; the release
			// branch destroys it.
			if (_isPress) {
				infoContainer = RgCreator.CreateContainer (iconContainer, "infoContainer", 0, 0, Lay.Uiwindow + 5, 0);
				
				string[] attrs = param.Split (',');
				// The split must give exactly four parts. A key or icon name containing a comma
				// would give more parts, and the popup would stay empty.
				if (attrs != null && attrs.Length == 4) {
					string key = attrs [0];
					RDEssence ess = GetEss (key);

					// The popup is placed at the icon's own x and y, shifted 200 units left.
					// GetEss may return null when no record matches the key.
					UWinTool.ShowEssInfo (ess, infoContainer, UtilG.ConvertToFloat (attrs [2]) - 200, UtilG.ConvertToFloat (attrs [3]), 30);
				}
			} else {
				if (infoContainer != null) {
					UtilG.Destory (infoContainer);
				}
			}
		}

		/// <summary>
		/// Draws one slot: the icon with its press listener, a frame drawn one depth step above it,
		/// and an "X" followed by the count to its lower right. The slot container is returned.
		/// </summary>
		RgContainer GetIcon(Dictionary<string, string> dict, RgContainer parent, int x, int y, int depth, int index) {
			RgContainer container = RgCreator.CreateContainer (parent, "mItem", x, y, depth, 0);

			RgSprite item_icon = RgCreator.CreateSprite (container, "externalNGUI/Atlas/IconItem/IconItem", dict ["icon"], 0.0f, 0.0f, 1, UIWidget.Pivot.Center, 0.0f);
			item_icon.SetWH (50, 50);
			UIEventListener item_iconEL = item_icon.GetEventLis (false, true, null);
			// Example: esskey 9_1 and icon icon_ess_9_1 at x 5, y 153 give
			// "9_1,icon_ess_9_1,5,153", which ShowInfo splits back into four parts.
			item_iconEL.parameter = dict ["esskey"] + "," + dict ["icon"] + "," + x + "," + y;
			item_iconEL.onPress += ShowInfo;

			RgSprite headFrame = RgCreator.CreateSprite (container, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 0,
				                     2, UIWidget.Pivot.Center, 0f);
			headFrame.SetWH (60, 60);

			RgLabel mulitpliedLabel = RgCreator.CreateText (container, string.Empty, 30, -20, 21, 13, UIWidget.Pivot.Left, 0.0f, 0xFAECBBFF);
			mulitpliedLabel.Text = "X";

			RgLabel item_num = RgCreator.CreateText (container, "NGUI/Font/num", string.Empty, 40, -20, 21, 16, UIWidget.Pivot.Left, 0.0f, 0xFAECBBFF);
			item_num.Text = dict ["num"];

			return container;
		}

		void LoadIcon() {
			if (iconContainer != null) {
				UtilG.Destory (iconContainer);
			}
			iconContainer = RgCreator.CreateContainer (mWinStorehouse, "iconContainer", 0, 0, Lay.Uiwindow + 4, 0);
			int start = 5;
			int top = 153;
			for (int i = 0; i < iconList.Count; i++) {
				// Three slots per row. Column i % 3 steps 145 units right from x 5, and row i / 3
				// steps 73 units down from y 153; for i = 4 that gives x 150, y 80.
				GetIcon (iconList[i], iconContainer, start + i % 3 * 145, top + i / 3 * -73, Lay.Uiwindow, i);
			}
		}

		/// <summary>
		/// Parses "k:v,k:v;k:v,..." into one dictionary per ";" item and appends the results to
		/// list without clearing it. A part without ":" makes itemAttr2[1] throw, a repeated key
		/// within one item makes Add throw, and text after a second ":" is dropped. Values,
		/// including the localized menu names, must therefore contain no ";", "," or ":".
		/// </summary>
		void InitList(List<Dictionary<string, string>> list, string str) {
			string[] itemList = str.Split (';');
			for (int i = 0; i < itemList.Length; i++) {
				string itemInfo = itemList [i];
				Dictionary<string, string> itemAttrs = new Dictionary<string, string> ();
				string[] itemAttrList = itemInfo.Split (',');
				for (int j = 0; j < itemAttrList.Length; j++) {
					string itemAttr = itemAttrList [j];
					string[] itemAttr2 = itemAttr.Split (':');
					itemAttrs.Add (itemAttr2 [0], itemAttr2 [1]);
				}
				list.Add (itemAttrs);
			}
		}
			
		public override void Init (UMain _uMain)
		{
			// mRt must be set before AddStatic builds the window.
			mRt = _uMain;
			AddStatic ();
			// The entrance effect runs only once the root container and its transform exist.
			if (mWinStorehouse != null && mWinStorehouse.tf != null) {
				UtilUI.SetWinNewEffect2 (mWinStorehouse, null);
			}
		}

		/// <summary>
		/// Returns the stored count for a "kind_lv" key, or 0 when the key is absent.
		/// </summary>
		int GetEssNum(Dictionary<string, int> numDict, string key) {
			int res = 0;
			if (numDict.ContainsKey (key)) {//判断是否包含某个键 
				res = numDict [key];
			}
			return res;
		}

		RDEssence GetEss(string _key) {
			RDEssence result = null;
			if (essList != null) {
				for (int i = 0; i < essList.Count; i++) {
					RDEssence ess = essList [i];
					Cf.EssenceEnum kind = ess.kind;
					int lv = ess.lv;
					// A key is the enum's integer value, an underscore and the level; kind 2 at
					// level 3 gives "2_3", the same form LoadData writes as esskey.
					string key = (int)kind + "_" + ess.lv;
					if (_key.Equals (key)) {
						result = ess;
						break;
					}
				}
			}
			// This fallback loop has no break, so when several entries match, the last one visited
			// is returned.
			if (result == null && essDic != null) {
				foreach (KeyValuePair<int, RDEssence> item in essDic) {  
					if (_key.Equals ((int)item.Value.kind + "_" + item.Value.lv)) {
						result = item.Value;
					}
				} 
			}
			return result;
		}

		void LoadData() {
			essDic = RDEssence.GetAll ();
			essList = Dt.inst.dEssenceTest.essenceList;
			string menu = string.Empty;
			string icon = string.Empty;
			if (essList != null) {
				// Maps "kind_lv" to count. Dictionary.Add throws if two records share the same
				// kind and level.
				Dictionary<string, int> numDict = new Dictionary<string, int> ();
				for (int i = 0; i < essList.Count; i++) {
					RDEssence ess = essList [i];
					Cf.EssenceEnum kind = ess.kind;
					int lv = ess.lv;
					numDict.Add ((int)kind + "_" + ess.lv, ess.num);
					UtilG.Log ((int)kind + "_" + lv + "," + ess.num);
				}
				// The slot order and keys are fixed here: eighteen slots in six groups of three
				// levels. Only the counts come from the data, and a key with no record shows 0.
				icon = "icon:icon_ess_9_1,num:" + GetEssNum (numDict, "9_1") + ",esskey:9_1;icon:icon_ess_9_2,num:" + GetEssNum (numDict, "9_2") + ",esskey:9_2;" +
				"icon:icon_ess_9_3,num:" + GetEssNum (numDict, "9_3") + ",esskey:9_3;" +
				"icon:icon_ess_2_1,num:" + GetEssNum (numDict, "2_1") + ",esskey:2_1;" +
				"icon:icon_ess_2_2,num:" + GetEssNum (numDict, "2_2") + ",esskey:2_2;" +
				"icon:icon_ess_2_3,num:" + GetEssNum (numDict, "2_3") + ",esskey:2_3;" +
				"icon:icon_ess_1_1,num:" + GetEssNum (numDict, "1_1") + ",esskey:1_1;" +
				"icon:icon_ess_1_2,num:" + GetEssNum (numDict, "1_2") + ",esskey:1_2;" +
				"icon:icon_ess_1_3,num:" + GetEssNum (numDict, "1_3") + ",esskey:1_3;" +
				"icon:icon_ess_3_1,num:" + GetEssNum (numDict, "3_1") + ",esskey:3_1;" +
				"icon:icon_ess_3_2,num:" + GetEssNum (numDict, "3_2") + ",esskey:3_2;" +
				"icon:icon_ess_3_3,num:" + GetEssNum (numDict, "3_3") + ",esskey:3_3;" +
				"icon:icon_ess_4_1,num:" + GetEssNum (numDict, "4_1") + ",esskey:4_1;" +
				"icon:icon_ess_4_2,num:" + GetEssNum (numDict, "4_2") + ",esskey:4_2;" +
				"icon:icon_ess_4_3,num:" + GetEssNum (numDict, "4_3") + ",esskey:4_3;" +
				"icon:icon_ess_5_1,num:" + GetEssNum (numDict, "5_1") + ",esskey:5_1;" +
				"icon:icon_ess_5_2,num:" + GetEssNum (numDict, "5_2") + ",esskey:5_2;" +
				"icon:icon_ess_5_3,num:" + GetEssNum (numDict, "5_3") + ",esskey:5_3";
			} else {
				// With no records, every slot still appears, each with a count of 0.
				icon = "icon:icon_ess_9_1,num:" + 0 + ",esskey:9_1;" +
				"icon:icon_ess_9_2,num:" + 0 + ",esskey:9_2;" +
				"icon:icon_ess_9_3,num:" + 0 + ",esskey:9_3;" +
				"icon:icon_ess_2_1,num:" + 0 + ",esskey:2_1;" +
				"icon:icon_ess_2_2,num:" + 0 + ",esskey:2_2;" +
				"icon:icon_ess_2_3,num:" + 0 + ",esskey:2_3;" +
				"icon:icon_ess_1_1,num:" + 0 + ",esskey:1_1;" +
				"icon:icon_ess_1_2,num:" + 0 + ",esskey:1_2;" +
				"icon:icon_ess_1_3,num:" + 0 + ",esskey:1_3;" +
				"icon:icon_ess_3_1,num:" + 0 + ",esskey:3_1;" +
				"icon:icon_ess_3_2,num:" + 0 + ",esskey:3_2;" +
				"icon:icon_ess_3_3,num:" + 0 + ",esskey:3_3;" +
				"icon:icon_ess_4_1,num:" + 0 + ",esskey:4_1;" +
				"icon:icon_ess_4_2,num:" + 0 + ",esskey:4_2;" +
				"icon:icon_ess_4_3,num:" + 0 + ",esskey:4_3;" +
				"icon:icon_ess_5_1,num:" + 0 + ",esskey:5_1;" +
				"icon:icon_ess_5_2,num:" + 0 + ",esskey:5_2;" +
				"icon:icon_ess_5_3,num:" + 0 + ",esskey:5_3";
			}
			// Six menu rows, each an atlas sprite name paired with localized text.
			menu = 
			"icon:essence_magic_icon,name:" + Lang.inst().Get (1, 51) + ";" +
			"icon:element_fire,name:" + Lang.inst().Get (1, 52) + ";" +
			"icon:element_water,name:" + Lang.inst().Get (1, 53) + ";" +
			"icon:element_wind,name:" + Lang.inst().Get (1, 54) + ";" +
			"icon:element_light,name:" + Lang.inst().Get (1, 55) + ";" +
			"icon:element_dark,name:" + Lang.inst().Get (1, 56) + "";
			// Both strings must be built before these calls, and both lists must be filled before
			// LoadMenu and LoadIcon read them.
			InitList (menuList, menu);
			InitList (iconList, icon);
		}
			
		void AddStatic () {
			UtilUI.CreateColorCoverLayer (this);//覆盖层
			mWinStorehouse = (RgContainer)RgCreator.CreateContainer (this, "mWinStorehouse", 0, 0, Lay.Uiwindow, 0);
			// The root gets its own panel at depth Uiwindow + 2.
			mWinStorehouse.SetPanel (false).depth = Lay.Uiwindow + 2;

			// Data is loaded before any drawing, because LoadMenu and LoadIcon iterate lists that
			// are empty until LoadData fills them.
			LoadData ();
			LoadBG ();
			LoadTitle ();
			LoadMenu ();
			LoadIcon ();
		}

		public override void CloseWin(GameObject _go) {
			// Teardown runs inside the effect's callback, so the window stays visible until the
			// closing effect finishes. After that, the base close, background removal, window
			// removal and UpdateInitial(false) run in that order.
			UtilUI.SetWinNewEffect3 (mWinStorehouse, delegate {
				base.CloseWin (_go);
				mRt.RemoveUBg ();
				mRt.RemoveWinStorehouse ();
				mRt.UpdateInitial (false);
			});
		}
	}
}
