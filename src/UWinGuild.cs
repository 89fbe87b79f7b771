/*
 * Builds the guild panel on the friend window's background container. A three-entry side menu
 * switches one content container, mInfoCont, between a guild search page, a guild creation form
 * and the guild shop. Each page is destroyed and rebuilt in full from data held in Dt.inst
 * (dGuildSearch, dGuildShop, dCub), never updated in place. Buttons only check input and send an
 * HTTP request through RgNetwork, and nothing in this class reads the replies. Click handlers get
 * their target from the UIEventListener parameter, so the value stored when a page is built must
 * match the type the handler casts it to. AddGuildInfo draws a modal guild-detail popup whose
 * member rows take their rank marks from StarCont.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/**工会的主界面 **/
	public class UWinGuild : UWin {
		/// <summary>
		/// Owner window. It is passed to every RgNetwork.SendHttp call and used in CloseWin, so it
		/// must be set before any page is built.
		/// </summary>
		public UMain mRt;

		/// <summary>
		/// Root of everything this window draws; the menu and every page container hang from it, so
		/// a null value here leaves them without the intended parent.
		/// </summary>
		public RgContainer mGuildMain;
		public RgContainer mMenuCont;
		public RgContainer mInfoCont;
		public RgContainer mGuildShopItemCont;
		/// <summary>
		/// Index into mMenuName of the highlighted menu entry. It starts at 0, so the search entry
		/// is drawn selected on first open, and ClickMenu compares against it to ignore a click on
		/// the entry already shown.
		/// </summary>
		private int mSelectMenuIndex = 0;
		private RgSprite mMenuSelectBg;
		private RgInput mSearchGuildName;
		/// <summary>
		/// Placeholder shown in the empty search field. The search click handler compares the field
		/// text against it to spot input that was never edited.
		/// </summary>
		private string mSearchText = Lang.inst().Get(2, 1001);
		private RgInput mCreateGuildName;
		private RgInput mCreateGuildDesc;
		/// <summary>
		/// Sprite on the name-check button. It is replaced, not edited, by SameNameBtn, so it
		/// always refers to the current sprite.
		/// </summary>
		private RgSprite mSameName;
		/// <summary>
		/// Placeholders for the create form; the name-check and create handlers compare field text
		/// against these to reject untouched fields.
		/// </summary>
		private string mCreateNameText = Lang.inst().Get(2, 1002); 
		private string mCreateDescText = Lang.inst().Get(2, 1003);
		/// <summary>
		/// Flat list of shop entries rebuilt by AddGuildShop, dGuildShop.ts first and then
		/// dGuildShop.gs. ClickShopItem indexes it with the listener parameter, so the order must
		/// match the order the tiles were drawn in.
		/// </summary>
		private List<RDGuildShop.Ts> mShopList = new List<RDGuildShop.Ts>();
		/// <summary>
		/// Sprite names of the menu labels, one per entry. The array length sets how many menu rows
		/// AddMenu draws, and the position of each name is the index ClickMenu receives.
		/// </summary>
		private string[] mMenuName = new string[]{"sousuogonghui","chuangjiangonghui2","gonghuishangdian"};
		public UWinGuild () {
		}
		/// <summary>
		/// Setup order matters: mRt is stored before base.Init, AddCont creates mGuildMain before
		/// AddMenu parents the menu to it, and the "searchguild" request goes out last. No page
		/// content is drawn here.
		/// </summary>
		public void Init(UMain _uMain){
			this.mRt = _uMain;
			base.Init(_uMain);

			// Creates the root container that every later call in this window parents to.
			AddCont ();
			AddMenu ();
			// Only requests search data. AddSearchGuildInfo returns early while
			// Dt.inst.dGuildSearch is null, so it cannot draw anything before data arrives.
			RgNetwork.SendHttp (mRt, "searchguild", string.Empty);
		}
		/// <summary>
		/// Creates mGuildMain only when the friend window and its bgContainer both exist. Otherwise
		/// mGuildMain keeps whatever value it had before.
		/// </summary>
		public void AddCont(){
			if(mRt.uWinFriend != null && mRt.uWinFriend.bgContainer != null){
				mGuildMain = RgCreator.CreateContainer(mRt.uWinFriend.bgContainer, "mGuildMain",0f, 0f,0);
			}
		}
		public void AddMenu(){
			// The whole menu is destroyed and redrawn on each selection change, which is how the
			// highlight moves. UtilG.Destory's return value is stored back so the field drops the
			// old container.
			mMenuCont = UtilG.Destory<RgContainer> (mMenuCont);
			mMenuCont = RgCreator.CreateContainer(mGuildMain, "mMenuCont",0f,0f,0);
			int iType = 1;
			if (iType == 1) {
				for (int i = 0; i < mMenuName.Length; i++){
					// Rows stack downward 80 units apart: y = 118 - 80*i gives 118, 38 and -42 for
					// the three entries.
					RgContainer cont1 = RgCreator.CreateContainer (mMenuCont, "mItem", -368, 118-80*i, 1);

					RgSprite tBtnBg = null;
					// The selected entry gets an extra 154x68 panel_bg_5 frame behind a bg_75
					// face. The others get only a bg_76 face of the same 146x47 size.
					if (i == mSelectMenuIndex) {
						RgSprite tBtnBg2 = RgCreator.CreateSprite (cont1, "externalNGUI/Atlas/Base/Base", "panel_bg_5", -1, 0, 1, UIWidget.Pivot.Center, 0);
						tBtnBg2.SetStyle (UIBasicSprite.Type.Sliced);
						tBtnBg2.SetWH (154, 68);
						tBtnBg = RgCreator.CreateSprite (cont1, "externalNGUI/Atlas/Base/Base", "bg_75", 0, 0, 2, UIWidget.Pivot.Center, 0);
						tBtnBg.SetStyle (UIBasicSprite.Type.Sliced);
						tBtnBg.SetWH (146, 47);
					} else {
						tBtnBg = RgCreator.CreateSprite (cont1, "externalNGUI/Atlas/Base/Base", "bg_76", 0, 0, 2, UIWidget.Pivot.Center, 0);
						tBtnBg.SetStyle (UIBasicSprite.Type.Sliced);
						tBtnBg.SetWH (146, 47);
					}
					// The label sprite sits on depth 3, above the face at depth 2, and gets no
					// listener. The click is registered on the face sprite tBtnBg only.
					RgSprite tBtnBg1 = RgCreator.CreateSprite (cont1, "externalNGUI/Atlas/Text/Text", mMenuName [i], 0, 0, 3, UIWidget.Pivot.Center, 0);

					UIEventListener uEL = tBtnBg.GetEventLis (false, true, null);  
					// The row index is boxed into the listener parameter; ClickMenu unboxes it
					// with an int cast.
					uEL.parameter = i;  
					uEL.onClick += ClickMenu;
				}
			}
		}
		/// <summary>
		/// Switches pages. The menu is redrawn with the new highlight first, then the page is
		/// built. Index 0 redraws search from cached data, index 1 builds the create form, and
		/// index 2 only sends the "guildshop" request without drawing here.
		/// </summary>
		void ClickMenu(GameObject _go){
			int tIdx = (int)RgView.GetListener (_go).parameter;
			// A click on the entry already selected does nothing, so the current page and its
			// typed input stay.
			if(mSelectMenuIndex == tIdx)
				return;
			mSelectMenuIndex = tIdx;
			AddMenu ();
			if(tIdx==0){
				AddSearchGuildInfo();
			}else if(tIdx==1){
				AddCreateGuildInfo();
			}else if(tIdx==2){
				RgNetwork.SendHttp(mRt, "guildshop", string.Empty);
			}
		}
		/// <summary>
		/// Draws the search page. It has a search bar, the "gonghuishenqing" section showing either
		/// a no-data text or the first entry of dGuildSearch.ns with a cancel button, and a
		/// scrolling list of dGuildSearch.ts rows, each with apply and info buttons. With no search
		/// data it returns before touching mInfoCont, so the previous page stays visible.
		/// </summary>
		public void AddSearchGuildInfo(){
			if (Dt.inst.dGuildSearch == null)
				return;
			// Every page shares mInfoCont. Destroying it first makes sure one page replaces
			// another instead of stacking on it.
			mInfoCont = UtilG.Destory<RgContainer> (mInfoCont);
			mInfoCont = RgCreator.CreateContainer (mGuildMain, "mInfoCont", 0, 0, 5);

			RgSprite tInputBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 74, 140, 1, UIWidget.Pivot.Center);
			tInputBg.SetStyle (UIBasicSprite.Type.Sliced);
			tInputBg.SetWH (716, 90);

			RgSprite tInputBg2 = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", -4, 140, 1, UIWidget.Pivot.Center);
			tInputBg2.SetStyle (UIBasicSprite.Type.Sliced);
			tInputBg2.SetWH (534, 68);
			RgSprite tBtnIcon = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "flag_62", -246, 140, 1, UIWidget.Pivot.Center);

			// Single-line input capped at 16 characters, drawn in the same colour used by the
			// create form fields.
			mSearchGuildName = RgCreator.CreateInput (mInfoCont, string.Empty, -220, 140, 23, 20, 20, UIWidget.Pivot.Left, UIInput.KeyboardType.Default);
			mSearchGuildName.SetMaxLimit (16);
			mSearchGuildName.SetDefalutInput (this.mSearchText);
			mSearchGuildName.SetColor (0xFADCA6FF);
			mSearchGuildName.SetHotRect (480, 50);
			mSearchGuildName.SetMaxLines (1);

			RgSprite tsearchBg1 = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 344, 140, 1, UIWidget.Pivot.Center);
			RgSprite tsearchText = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "sousuo", 344, 140, 3, UIWidget.Pivot.Center);

			UIEventListener uiDetailBtnUIEL = tsearchBg1.GetEventLis (true, true, null);  
			uiDetailBtnUIEL.onClick += (GameObject _go) => {
				UnityEngine.Debug.Log ("搜索了  一个牛逼的工会");
				// Rejects a search whose text is still the placeholder or empty and shows prompt
				// 1007 instead of sending.
				if(mSearchGuildName.Text == mSearchText || mSearchGuildName.Text == string.Empty){
					UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1007), 20, 0);
					return;
				}
				// Sends key m2 with the URL-escaped name as parameter b. XinXi sends the same key
				// with a guild name from a list row, so both paths go through the same request.
				RgNetwork.SendHttp (mRt, "action", "&key=m2"+ "&b=" + WWW.EscapeURL (mSearchGuildName.Text), 2);
			};

			RgSprite tInfo = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 74f, -97, 1, UIWidget.Pivot.Center);
			tInfo.SetStyle (UIBasicSprite.Type.Sliced);
			tInfo.SetWH (714, 362);
			RgSprite tInfoTitle = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "gonghuishenqing", 74, 64, 3, UIWidget.Pivot.Center);
			RgSprite tInfoLine = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 74, 38, 2, UIWidget.Pivot.Center);
			tInfoLine.SetStyle (UIBasicSprite.Type.Sliced);
			tInfoLine.SetWH (3, 696);
			// The bar is sized 3 wide by 696 tall and turned 90 degrees about Z, so it draws as a
			// horizontal divider 696 wide under the section title.
			tInfoLine.tf.localEulerAngles = new Vector3(0,0,90);

			// Only ns[0] is ever drawn; any further entries in ns are not shown.
			if(Dt.inst.dGuildSearch.ns.Count <= 0){
				RgLabel tInfoNo = RgCreator.CreateText(mInfoCont, Lang.inst().Get(2, 1004), 74, -16, 20, 30, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
			}else{
				RgContainer tCont = RgCreator.CreateContainer (mInfoCont, "tCont", 74f, -22, 1);
				RgSprite tMaskMirror = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 1, UIWidget.Pivot.Center);
				tMaskMirror.SetStyle (UIBasicSprite.Type.Sliced);
				tMaskMirror.SetWH (696, 90);
				RgLabel tMaskMirrorTitle = RgCreator.CreateText (tCont, Dt.inst.dGuildSearch.ns [0].gn, -342, 24, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				RgLabel tMaskMirrorTitle2 = RgCreator.CreateText (tCont, "("  + Dt.inst.dGuildSearch.ns[0].hc + "/"  + Dt.inst.dGuildSearch.ns[0].tc + ")" , -164, 24, 20, 18, UIWidget.Pivot.Left, 0, 0xFAECBBFF); 
				tMaskMirrorTitle2.SetColor (Color.white);
				RgSprite tMaskGongGaoIcon = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "flag_24", -70, 24, 4, UIWidget.Pivot.Center);
				RgLabel tMaskIcon23 = RgCreator.CreateText (tCont, "LV." + Dt.inst.dGuildSearch.ns[0].plv, -52, 24, 20, 18, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				tMaskIcon23.SetColor (Color.white);
				RgLabel tMaskIcon24 = RgCreator.CreateText (tCont, Dt.inst.dGuildSearch.ns[0].pn, 11, 24, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				tMaskIcon24.SetColor (Color.white);
				RgSprite tMaskMirror1 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", -88, -20, 1, UIWidget.Pivot.Center);
				tMaskMirror1.SetStyle (UIBasicSprite.Type.Sliced);
				tMaskMirror1.SetWH (510, 42);
				RgLabel tMaskMirrorContent = RgCreator.CreateText (tCont, Dt.inst.dGuildSearch.ns[0].gd, -334, -20, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				tMaskMirrorContent.SetMaxWidth (490);
				tMaskMirrorContent.SetMaxLines (1);
				tMaskMirrorContent.SetColor (Color.white);
				RgSprite tMaskMirror4 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "bg_3", 300f, 0, 1, UIWidget.Pivot.Center);
				tMaskMirror4.SetStyle (UIBasicSprite.Type.Sliced);
				tMaskMirror4.SetWH (80, 66);
				RgSprite tMaskMirror41 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "flag_65", 300f, 0, 1, UIWidget.Pivot.Center);
				// The cancel button's listener carries the guild id gi as an int, which
				// CancelShenQing unboxes.
				UIEventListener uiDetailBtnUIEL1 = tMaskMirror4.GetEventLis (false, true, null);  
				uiDetailBtnUIEL1.parameter = Dt.inst.dGuildSearch.ns[0].gi;  
				uiDetailBtnUIEL1.onClick += CancelShenQing;
			}


			//推荐工会
			RgSprite tInfoTitle2 = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "tuijiangonghui", 74, -106, 3, UIWidget.Pivot.Center);
			// Same rotated 3x696 bar as above, serving as the divider for the recommended list.
			RgSprite tInfoLine2 = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 74, -130, 2, UIWidget.Pivot.Center);
			tInfoLine2.SetStyle (UIBasicSprite.Type.Sliced);
			tInfoLine2.SetWH (3, 696);
			tInfoLine2.tf.localEulerAngles = new Vector3(0,0,90);

			// Clipping mask of 730x130 centred at (74, -204). Only about one 90-tall row is
			// visible at once, and the rest is reached by dragging.
			RgContainer tMaskCont2= UtilUI.CreateMask (mInfoCont, new Vector3 (74, -204), new Vector4 (0, 0, 730, 130), 2, 0);
			for (int i = 0; i < Dt.inst.dGuildSearch.ts.Count; i++) {
				// Rows are spaced 100 units apart inside the mask: y = 14 - 100*i gives 14, -86,
				// -186 for i = 0, 1, 2.
				RgContainer tCont = RgCreator.CreateContainer (tMaskCont2, "tCont", 0f, 14-100*i, 1);
				RgSprite tMaskMirror = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_10", 0, 0, 1, UIWidget.Pivot.Center);
				tMaskMirror.SetStyle (UIBasicSprite.Type.Sliced);
				tMaskMirror.SetWH (696, 90);
				// Drag scrolling is attached to each row background so that dragging anywhere on a
				// row moves the mask's scroll view vertically.
				tMaskMirror.SetDragScroll(tMaskCont2.parent.tf, UIScrollView.Movement.Vertical, 100);

				RgLabel tMaskMirrorTitle = RgCreator.CreateText (tCont, Dt.inst.dGuildSearch.ts [i].gn, -342, 24, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				RgLabel tMaskMirrorTitle2 = RgCreator.CreateText (tCont, "("  + Dt.inst.dGuildSearch.ts[i].hc + "/"  + Dt.inst.dGuildSearch.ts[i].tc + ")" , -164, 24, 20, 18, UIWidget.Pivot.Left, 0, 0xFAECBBFF); 
				tMaskMirrorTitle2.SetColor (Color.white);
				RgSprite tMaskGongGaoIcon = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "flag_24", -70, 24, 4, UIWidget.Pivot.Center);
				RgLabel tMaskIcon23 = RgCreator.CreateText (tCont, "LV." + Dt.inst.dGuildSearch.ts[i].plv, -52, 24, 20, 18, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				tMaskIcon23.SetColor (Color.white);
				RgLabel tMaskIcon24 = RgCreator.CreateText (tCont, Dt.inst.dGuildSearch.ts[i].pn, 11, 24, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				tMaskIcon24.SetColor (Color.white);

				RgSprite tMaskMirror1 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", -88, -20, 1, UIWidget.Pivot.Center);
				tMaskMirror1.SetStyle (UIBasicSprite.Type.Sliced);
				tMaskMirror1.SetWH (510, 42);
				RgLabel tMaskMirrorContent = RgCreator.CreateText (tCont, Dt.inst.dGuildSearch.ts[i].gd, -334, -20, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				tMaskMirrorContent.SetMaxWidth (490);
				tMaskMirrorContent.SetMaxLines (1);
				tMaskMirrorContent.SetColor (Color.white);

				RgSprite tMaskMirror41 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "bg_3", 214, 0, 5, UIWidget.Pivot.Center);
				tMaskMirror41.SetStyle (UIBasicSprite.Type.Sliced);
				tMaskMirror41.SetWH (80, 66);
				RgSprite tMaskMirror4 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Text/Text", "shenqing", 214, 0, 6, UIWidget.Pivot.Center);
				UIEventListener uiDetailBtnUIEL1 = tMaskMirror41.GetEventLis (true, true, null);  
				// The apply button carries gi, an int, while the info button below carries gn, a
				// string. ShenQing and XinXi cast to those exact types, so swapping them would
				// throw an invalid cast on click.
				uiDetailBtnUIEL1.parameter = Dt.inst.dGuildSearch.ts[i].gi;  
				uiDetailBtnUIEL1.onClick += ShenQing;

				RgSprite tMaskMirror42 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "bg_3", 300f, 0, 5, UIWidget.Pivot.Center);
				tMaskMirror42.SetStyle (UIBasicSprite.Type.Sliced);
				tMaskMirror42.SetWH (80, 66);
				RgSprite tMaskMirror5 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Text/Text", "xinxi", 300f, 0, 6, UIWidget.Pivot.Center);
				UIEventListener uiDetailBtnUIEL2 = tMaskMirror42.GetEventLis(true, true, null);  
				uiDetailBtnUIEL2.parameter = Dt.inst.dGuildSearch.ts[i].gn;  
				uiDetailBtnUIEL2.onClick += XinXi;
			}
		}

		/// <summary>
		/// Sets Cf.isGuildUri before calling the SDK's community handler, so the flag is already
		/// set when that handler runs.
		/// </summary>
		void OpenLobiUrl(GameObject _obj){
			Cf.isGuildUri = true;
			TheSDK.instance.OfficialCommunityHandler ();
		}
		/// <summary>
		/// Sends key m5 with the guild id taken from the listener parameter as a.
		/// </summary>
		void CancelShenQing(GameObject _go){
			int tIdx = (int)RgView.GetListener (_go).parameter;
			UnityEngine.Debug.Log ("取消申请了================" + tIdx);
			RgNetwork.SendHttp (mRt, "action", "&key=m5&a=" + tIdx, 5);
		}
		/// <summary>
		/// Sends an application (key m4) for the guild id in the listener. When ns already holds an
		/// entry, alert 1015 is shown first, but the method does not return, so the request is sent
		/// in both cases.
		/// </summary>
		void ShenQing(GameObject _go){
			int tIdx = (int)RgView.GetListener (_go).parameter;
			if (Dt.inst.dGuildSearch.ns.Count > 0) {
				UWinTool.ShowSubmitAlert (mInfoCont, Lang.inst ().Get (2, 1015),10,null, null,1);	
			}
			RgNetwork.SendHttp (mRt, "action", "&key=m4"+ "&a=" + tIdx, 14);
		}
		/// <summary>
		/// Requests the detail of the guild whose name is in the listener parameter, URL-escaped so
		/// spaces and symbols survive the query string.
		/// </summary>
		void XinXi(GameObject _go){
			string tIdx = (string)RgView.GetListener (_go).parameter;
			UnityEngine.Debug.Log ("申请了================" + tIdx);
			RgNetwork.SendHttp (mRt, "action", "&key=m2" + "&b=" + WWW.EscapeURL (tIdx), 12);
		}
		/// <summary>
		/// Draws the create form: a name input with a name-check button, a description input,
		/// requirement texts 1009 and 1011, and a create button. Every request goes out only from
		/// the two click handlers.
		/// </summary>
		public void AddCreateGuildInfo(){
			mInfoCont = UtilG.Destory<RgContainer> (mInfoCont);
			mInfoCont = RgCreator.CreateContainer (mGuildMain, "mInfoCont", 0, 0, 5);

			RgSprite tInputBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 74, 140, 1, UIWidget.Pivot.Center);
			tInputBg.SetStyle (UIBasicSprite.Type.Sliced);
			tInputBg.SetWH (716, 90);

			RgSprite tInputBg2 = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", -36, 140, 1, UIWidget.Pivot.Center);
			tInputBg2.SetStyle (UIBasicSprite.Type.Sliced);
			tInputBg2.SetWH (470, 68);
			mCreateGuildName = RgCreator.CreateInput (mInfoCont, string.Empty, -246, 140, 23, 20, 20, UIWidget.Pivot.Left, UIInput.KeyboardType.Default);
			// The guild name is capped at 14 characters, two fewer than the search field allows.
			mCreateGuildName.SetMaxLimit (14);
			mCreateGuildName.SetDefalutInput (this.mCreateNameText);
			mCreateGuildName.SetColor (0xFADCA6FF);
			mCreateGuildName.SetHotRect (430, 50);
			mCreateGuildName.SetMaxLines (1);

			// The check button is drawn as a separate bg_3 sprite under mSameName. SameNameBtn can
			// therefore swap the sprite on top without losing the click listener on this one.
			RgSprite sameNameBtn = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_3", 312f, 140, 1, UIWidget.Pivot.Center);
			sameNameBtn.SetStyle (UIBasicSprite.Type.Sliced);
			sameNameBtn.SetWH (210, 66);

			mSameName = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "chongfumingcheng", 312, 140, 3, UIWidget.Pivot.Center);
			UIEventListener uiDetailBtnUIEL = sameNameBtn.GetEventLis (true, true, null);  
			// Reads mCreateGuildDesc, which is only assigned further down in this method. It is
			// set by the time a click can happen, since the click cannot arrive before the method
			// returns.
			uiDetailBtnUIEL.onClick += (GameObject _go) => {
				UnityEngine.Debug.Log ("名字可用吗？？？？？？？");
				if(mCreateGuildName.Text == mCreateNameText || mCreateGuildName.Text == string.Empty){
					UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1008), 20, 0);
					return;
				}
				// The name check sends key m15 with both the escaped name b and the escaped
				// description d. An untouched description is sent as whatever the input reports
				// for its text.
				RgNetwork.SendHttp (mRt, "action", "&key=m15"+ "&b=" + WWW.EscapeURL (mCreateGuildName.Text)+ "&d=" + WWW.EscapeURL(mCreateGuildDesc.Text), 15);
			};

			RgSprite tInfo = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 74, -39, 1, UIWidget.Pivot.Center);
			tInfo.SetStyle (UIBasicSprite.Type.Sliced);
			tInfo.SetWH (714, 252);
			RgSprite tInfoTitle = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "gonghuijianjie", 74, 64, 3, UIWidget.Pivot.Center);
			RgSprite tInfoLine = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 74, 40, 2, UIWidget.Pivot.Center);
			tInfoLine.SetStyle (UIBasicSprite.Type.Sliced);
			tInfoLine.SetWH (3, 696);
			tInfoLine.tf.localEulerAngles = new Vector3(0,0,90);
			// Multi-line description input anchored top-left, up to 200 characters over 8 lines,
			// with a 700x170 touch area covering the panel.
			mCreateGuildDesc = RgCreator.CreateInput (mInfoCont, string.Empty, -276, 30, 23, 22, 22, UIWidget.Pivot.TopLeft, UIInput.KeyboardType.Default);
			mCreateGuildDesc.SetMaxLimit (200);
			mCreateGuildDesc.SetSpacling (0, 3);
			mCreateGuildDesc.SetDefalutInput (this.mCreateDescText);
			mCreateGuildDesc.SetColor (0xFADCA6FF);
			mCreateGuildDesc.SetHotRect (700, 170);
			mCreateGuildDesc.SetMaxLines (8);

			RgLabel tInfoTitleText = RgCreator.CreateText (mInfoCont, Lang.inst ().Get (2, 1016), 348, -146, 20, 20, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

			RgSprite tInfoDesc = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 74, -228, 1, UIWidget.Pivot.Center);
			tInfoDesc.SetStyle (UIBasicSprite.Type.Sliced);
			tInfoDesc.SetWH (714, 104);

			RgLabel tDesc1 = RgCreator.CreateText (mInfoCont, Lang.inst().Get(2, 1009), -260, -216, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
			RgLabel tDesc3 = RgCreator.CreateText (mInfoCont, Lang.inst().Get(2, 1011), -260, -250, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);

			RgSprite tCreateBtnBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "bg_5", 345, -228, 1, UIWidget.Pivot.Center);
			RgSprite tCreateBtnIcon = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "chuangjiangonghui", 345, -228, 3, UIWidget.Pivot.Center);

			UIEventListener uiDetailBtnUIEL2 = tCreateBtnBg.GetEventLis (true, true, null);  
			// Checks run in order and stop at the first failure: name set, description length,
			// description not placeholder, Dt.inst.dCub.s at least 300000, Dt.inst.dCub.l at least
			// 10. Only then is key m1 sent.
			uiDetailBtnUIEL2.onClick += (GameObject _go) => {
				UnityEngine.Debug.Log ("创建了  工会？？？？？？？");
				if(mCreateGuildName.Text == mCreateNameText || mCreateGuildName.Text == string.Empty){
					UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1018), 20, 0);
					return;
				}
				// The length check runs before the placeholder check. A 5-character description
				// fails here with prompt 1012, while a placeholder of 10 or more characters passes
				// this check and is then caught by the next one with prompt 1013.
				if(mCreateGuildDesc.Text.Length < 10){
					UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1012), 20, 0);
					return;
				}
				if(mCreateGuildDesc.Text == mCreateDescText || mCreateGuildDesc.Text == string.Empty){
					UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1013), 20, 0);
					return;
				}
				//创建工会需要钱
				if(Dt.inst.dCub.s < 300000){
					// A value of 299999 is rejected and 300000 passes, because the test is
					// strictly less than.
					UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 212), 20, 0);
					return;
				}
				//15-37【优化】加入或创建工会弹出提示问题优化
				if(Dt.inst.dCub.l < 10){
					// Level 9 is rejected with prompt 1017 and level 10 passes.
					UWinTool.ShowTextPrompt(mInfoCont, Lang.inst().Get(2, 1017), 20, 0);
					return;
				}
				// Same b and d parameters as the name check, sent under key m1.
				RgNetwork.SendHttp (mRt, "action", "&key=m1"+ "&b=" + WWW.EscapeURL (mCreateGuildName.Text)+ "&d=" + WWW.EscapeURL(mCreateGuildDesc.Text), 0);
			};
		}
		/// <summary>
		/// Replaces the name-check sprite at (312, 140): hook_1 when the flag is true, the original
		/// chongfumingcheng sprite when false. It draws into mInfoCont, so it only fits while the
		/// create form is the current page.
		/// </summary>
		public void SameNameBtn(bool _bool){
			mSameName =  UtilG.Destory<RgSprite>(mSameName);
			if (_bool) {
				 mSameName = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "hook_1", 312, 140, 3, UIWidget.Pivot.Center);
			} else {
				 mSameName = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Text/Text", "chongfumingcheng", 312, 140, 3, UIWidget.Pivot.Center);
			}
		}
		/// <summary>
		/// Draws the guild shop from Dt.inst.dGuildShop: the currency balance f at the top, then a
		/// horizontal strip of item tiles inside a mask. Each tile shows its name, price, limits
		/// and a countdown, and gets an icon chosen by item id range.
		/// </summary>
		public void AddGuildShop(){
			mInfoCont = UtilG.Destory<RgContainer> (mInfoCont);
			mInfoCont = RgCreator.CreateContainer (mGuildMain, "mInfoCont", 0, 0, 5);

			RgSprite tMoneyBg = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "status_bg", -194, 156, 1, UIWidget.Pivot.Center);
			RgSprite tMoneyIcon = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", -245, 164, 1, UIWidget.Pivot.Center);
			tMoneyIcon.SetScale (0.6f);
			// The balance is right-aligned at x = -130, so its digits grow leftward toward the
			// icon.
			RgLabel tMoney = RgCreator.CreateText (mInfoCont, Dt.inst.dGuildShop.f + string.Empty, -130, 157, 20, 25, UIWidget.Pivot.Right, 0, 0xFAECBBFF);

			RgSprite tMaskMirror = RgCreator.CreateSprite (mInfoCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 74f, -78, 1, UIWidget.Pivot.Center);
			tMaskMirror.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskMirror.SetWH (714, 402);
			mGuildShopItemCont =  UtilG.Destory<RgContainer>(mGuildShopItemCont);
			mGuildShopItemCont = RgCreator.CreateContainer (mInfoCont, "mGuildShopItemCont");
			// Mask of 690x360. The tiles inside scroll horizontally through the drag handlers
			// attached to each tile background.
			RgContainer tMaskCont = UtilUI.CreateMask (mGuildShopItemCont, new Vector3 (72, -80, 0), new Vector4 (0, 0, 690, 360), 2, 0);
			// Clearing before filling keeps indexes in line with the tiles drawn by this call. ts
			// entries take the first indexes and gs entries follow them.
			mShopList.Clear ();
			for (int i = 0; i < Dt.inst.dGuildShop.ts.Count; i++) {
				mShopList.Add (Dt.inst.dGuildShop.ts[i]);
			}
			for (int i = 0; i < Dt.inst.dGuildShop.gs.Count; i++) {
				mShopList.Add (Dt.inst.dGuildShop.gs[i]);
			}
			for (int i = 0; i < mShopList.Count; i++) {

				// Tiles are laid out left to right 246 apart: x = -224 + 246*i gives -224, 22, 268
				// for i = 0, 1, 2.
				RgContainer tShopItemCont = RgCreator.CreateContainer (tMaskCont, "tItemCont", -224 + i * 246, 0);
				RgTexture tShopItemBg = RgCreator.CreateTexture (tShopItemCont, "externalNGUI/Textures/panel_12", "tItemBg", 0, 0, 1, UIWidget.Pivot.Center);
				tShopItemBg.SetDragScroll (tMaskCont.parent.tf, UIScrollView.Movement.Horizontal, 100);

				UnityEngine.Debug.Log ("mShopList[i].maxlvl================" + mShopList[i].maxlvl);
				// A tile with leftcnt 0 and maxlvl 0 is locked: it gets a lock sprite and no click
				// listener, and further down its limit label is hidden. Every other tile is
				// clickable, with the list index as its parameter.
				if (mShopList [i].leftcnt == 0 && mShopList [i].maxlvl == 0) {
					RgSprite tLocker = RgCreator.CreateSprite (tShopItemCont, "externalNGUI/Atlas/Base/Base", "lock_10", 0, 0, 15, UIWidget.Pivot.Center);
				} else {
					UIEventListener uiDetailBtnUIEL = tShopItemBg.GetEventLis (false, true, null);  
					uiDetailBtnUIEL.parameter = i;  
					uiDetailBtnUIEL.onClick += ClickShopItem;
				}
				// Created with empty text; the item-kind branch below fills in the name. An iid
				// outside all three ranges leaves the name blank and draws no icon.
				RgLabel tShopItemName = RgCreator.CreateText (tShopItemCont, string.Empty, 0, 136, 20, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

				RgSprite tMoneyIcon2 = RgCreator.CreateSprite (tShopItemCont, "externalNGUI/Atlas/Base/Base", "guildmoney_icon", -30, -120, 6, UIWidget.Pivot.Center);
				tMoneyIcon2.SetScale (0.5f);
				RgLabel tShopItemPrice = RgCreator.CreateText (tShopItemCont, mShopList[i].price + string.Empty, 4, -120, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);

				// Header text 1014 formatted with cdday and buymax.
				RgLabel tShopItemTitle = RgCreator.CreateText (tShopItemCont, Lang.inst().Get(2, 1014, mShopList[i].cdday, mShopList[i].buymax), 0, 80, 20, 16, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
				tShopItemTitle.SetColor (0xFFA400FF);
				// Shows leftcnt over buymax, for example 2/5 when two of five purchases remain.
				RgLabel tShopItemLimit = RgCreator.CreateText (tShopItemCont, mShopList[i].leftcnt + "/" + mShopList[i].buymax, 0, -30, 20, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
				tShopItemLimit.SetColor (0xFF6400FF);
				if (mShopList [i].leftcnt == 0 && mShopList [i].maxlvl == 0) {
					tShopItemLimit.active = false;
				}
				RgLabel tShopItemTime = RgCreator.CreateText (tShopItemCont, "NGUI/Font/num", string.Empty, 0, -58, 20, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
				tShopItemTime.SetColor (0xFFA400FF);
				// A countdown to btime runs only on sold-out tiles (leftcnt 0), writing into
				// tShopItemTime. Its completion callback only logs.
				if (mShopList [i].leftcnt == 0) {
					UtilUI.CountDown (tShopItemCont, mShopList[i].btime, tShopItemTime, delegate{
						UtilG.Log("倒计时结束，可以刷新了！");
					}, true);
				}

				//判断商品是卡牌、装备还是卷轴
				if (mShopList[i].iid >= 10000 && mShopList[i].iid <= 89999) {
					RDItem sdItem = new RDItem();
					sdItem = RDItem.GetById(mShopList[i].iid);
					// The icon shows the shop entry's quantity by overwriting count on the RDItem
					// returned by GetById.
					sdItem.count = mShopList[i].num;
					RgContainer tShopItem = UtilIcon.GetItemIcon(tShopItemCont, sdItem, 0, 0,10);
					tShopItemName.Text =  sdItem.name;
					// Item ids from 60000 to 89999 get a half-size icon; ids from 10000 to 59999
					// keep full size.
					if(mShopList[i].iid >= 60000){
						tShopItem.SetScale(0.5f);
					}
					//42-3工会商店中贡献植物消耗掉后商品内的商品名称改成“贡献植物充值——获得100点神秘代币”，不显示剩余购买限制
					if(sdItem.kind == Cf.ItemKindEnum.GuildWarPower){
						tShopItemTitle.Text = Lang.inst().Get(2, 830) + "：" + mShopList[i].nowlvl;
						tShopItemLimit.active = false;
						tShopItemTime.active = false;
					}
				} else if (mShopList[i].iid >= 90000 && mShopList[i].iid <= 99999) {
					RDRune sdRune = new RDRune();
					// The rune is built from the id itself: the last two digits give runeIdx and
					// the two digits before them give runeSet. For example, 91203 gives runeIdx 3
					// and runeSet 12, and quality comes from num instead of the id.
					sdRune.runeIdx = (RDRune.RuneIdx)(mShopList[i].iid % 100);
					sdRune.runeSet = (RDRune.RuneSet)(( mShopList[i].iid / 100) % 100);
					sdRune.quality = (RDRune.RuneQuality)mShopList[i].num;
					UtilIcon.GetRuneItem2(tShopItemCont, sdRune, 0, 0, 10);
					tShopItemName.Text =  RDRune.GetById(mShopList[i].iid).name;
				} else if (mShopList[i].iid >= 100000 && mShopList[i].iid <= 999999) {
					// Ids of six digits are looked up as unit kinds; their icon and name both come
					// from RDUnit.GetBaseByKindId.
					RDUnit sdUnit = RDUnit.GetBaseByKindId(mShopList[i].iid);
					UtilIcon.GetUnitIconImage(sdUnit, tShopItemCont, 0, 0, 10);
					tShopItemName.Text =  RDUnit.GetBaseByKindId(mShopList[i].iid).name;
				}
			}
		}
		/// <summary>
		/// Handles a shop tile tap. The listener index points into mShopList, which is why that
		/// list must not be reordered while these tiles exist.
		/// </summary>
		void ClickShopItem(GameObject _go){
			int tIdx = (int)RgView.GetListener (_go).parameter;
			UnityEngine.Debug.Log ("点击了第============="+tIdx+"个商品");
			// Only the item range opens a dialog with a buy action. The rune and unit branches
			// below only look up their record.
			if (mShopList[tIdx].iid >= 10000 && mShopList[tIdx].iid <= 89999) {
				RDItem sdItem = new RDItem ();
				sdItem = RDItem.GetById(mShopList[tIdx].iid);
				UWinTool.ShowItem (mInfoCont, delegate {
					// The buy is blocked only when price is strictly greater than the balance f. A
					// price equal to the balance goes through and sends key m13 with the shop
					// entry id, not the item id.
					if(mShopList[tIdx].price > Dt.inst.dGuildShop.f){
						UWinTool.ShowSubmitAlert (mInfoCont, Lang.inst ().Get (2, 1005),11,null, null,1);	
					}else{
						UnityEngine.Debug.Log ("购买了这个商品");
						RgNetwork.SendHttp (mRt, "action", "&key=m13&a=" + mShopList[tIdx].id, 14);
					}
				}, null, 2, 1, 0f, 0f, 10, sdItem, false);
			} else if (mShopList[tIdx].iid >= 90000 && mShopList[tIdx].iid <= 99999) {
				RDRune sdItem = new RDRune ();
				sdItem = RDRune.GetById(mShopList[tIdx].iid);
			} else if (mShopList[tIdx].iid >= 100000 && mShopList[tIdx].iid <= 999999) {
				RDUnit sdItem = RDUnit.GetBaseByKindId(mShopList[tIdx].iid);
			}
		}
		
		/// <summary>
		/// Opens a modal guild-detail popup under _parent. It has a dimming cover, a left column
		/// with name, leader, a scrolling notice and, for some members, an apply button, and a
		/// right column listing _data.ts members with level, name, text, role flag, rank stars and
		/// score. The popup owns itself: both the close and apply buttons destroy tCont.
		/// </summary>
		public void AddGuildInfo(RgContainer _parent, DNetGuild _data, float _x = 0, float _y = 0, int _depth = 5) {
			RgContainer tCont = RgCreator.CreateContainer (_parent, "tCont", _x, _y, _depth);
			// Gives the popup its own panel at depth 3 so it draws over the page beneath, and the
			// 0x99 cover layer dims and blocks the rest of the window.
			tCont.SetPanel (false).depth = 3;
			RgSprite tMaskBg = UtilUI.CreateCoverLayer (tCont, 0x99);

			RgSprite tMaskMirror = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 1, UIWidget.Pivot.Center);
			tMaskMirror.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskMirror.SetWH (800, 504);

			RgSprite tMaskMirror2 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "close_btn", 340, 232, 5, UIWidget.Pivot.Center);
			UIEventListener uiDetailBtnUIEL = tMaskMirror2.GetEventLis (true, true, null);  
			uiDetailBtnUIEL.onClick += delegate {
				// Destroys the whole popup. The captured variable tCont is reassigned to the
				// returned value, so any later use inside these closures sees the destroyed state.
				tCont = UtilG.Destory<RgContainer>(tCont);
			};
			RgSprite tMaskMirror3 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0, 236+4, 4, UIWidget.Pivot.Center);
			RgSprite tMaskMirror31 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Text/Text", "gonghuixinxi", 0, 240+3, 7, UIWidget.Pivot.Center);

			RgSprite tMaskMirror33 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0, 192, 1, UIWidget.Pivot.Center);
			tMaskMirror33.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskMirror33.SetWH (760, 6);

			RgLabel tMaskMirrorTitle1 = RgCreator.CreateText (tCont, Lang.inst ().Get (2, 1006), 260, 172, 20, 18, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
			// Member count hc over capacity tc, right-aligned at x = 372 in the numeric font.
			RgLabel tMaskMirrorTitle2 = RgCreator.CreateText (tCont, "NGUI/Font/num"  , _data.hc + "/"  + _data.tc, 372, 172, 20, 18, UIWidget.Pivot.Right, 0, 0xFAECBBFF); 
			RgSprite tMaskGongGaoIcon = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "flag_76", -256, 148, 8, UIWidget.Pivot.Center);
			tMaskGongGaoIcon.RZ = -90;
			tMaskGongGaoIcon.SetScale (0.8f);
			RgLabel tGongGaoIcon1 = RgCreator.CreateText (tCont, "NGUI/Font/num", "IV", -256, 155, 20, 40, UIWidget.Pivot.Center, 0, 0xFAECBBFF);

			RgSprite tMaskMirror4 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -256, -24, 2, UIWidget.Pivot.Center);
			tMaskMirror4.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskMirror4.SetWH (250, 410);

			RgSprite tMaskMirror5 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_14", -256, 155, 2, UIWidget.Pivot.Center);
			tMaskMirror5.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskMirror5.SetWH (238, 43);
			tMaskMirror5.RZ = 180;
			RgSprite tMaskMirror50 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "flag_30", -256-90, 155, 4, UIWidget.Pivot.Center);
			RgSprite tMaskGongGaoIcon3 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "flag_30", -256+86, 155, 4, UIWidget.Pivot.Center);
			RgSprite tMaskMirror6 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", -256, 66, 2, UIWidget.Pivot.Center);
			tMaskMirror6.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskMirror6.SetWH (226, 46);
			RgLabel tMaskMirrorTitle = RgCreator.CreateText (tCont, _data.gn, -256, 66, 20, 26, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
			RgSprite tMaskMirror50a = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "flag_24", -256-94, 24, 4, UIWidget.Pivot.Center);
			RgLabel tMaskIcon2 = RgCreator.CreateText (tCont, _data.pn, -240, 24, 20, 22, UIWidget.Pivot.Center, 0, 0xFAECBBFF);
			tMaskIcon2.SetColor (Color.white);
			RgSprite tMaskMirror8 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", -256, -108, 2, UIWidget.Pivot.Center);
			tMaskMirror8.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskMirror8.SetWH (226, 222);

			// Clipping region of 260x128 for the guild notice, which scrolls vertically when the
			// text runs taller than the box.
			RgContainer tMaskCont2= UtilUI.CreateMask (tCont, new Vector3 (-256, -70), new Vector4 (0, 0, 260, 128), 4, 0, false);
			RgSprite tMaskt1 =RgCreator.CreateSprite(tMaskCont2, "externalNGUI/Atlas/Base/Base", "bg_white", 0, -38, 2, UIWidget.Pivot.Center);
			tMaskt1.SetStyle (UIBasicSprite.Type.Sliced);
			tMaskt1.SetWH (210, 200);
			// A nearly transparent 210x200 sprite behind the notice gives the drag handler a
			// surface covering the whole box, so dragging over empty space scrolls as well.
			tMaskt1.SetAlpha (0.02f);
			tMaskt1.SetDragScroll (tMaskCont2.parent.tf, UIScrollView.Movement.Vertical, 100);
			RgLabel tMaskMirrorContent = RgCreator.CreateText (tMaskCont2, _data.gnotice, -100, 60, 20, 22, UIWidget.Pivot.TopLeft, 0, 0xFAECBBFF);
			tMaskMirrorContent.SpacingY = 4;
			tMaskMirrorContent.SetMaxWidth (210);
			tMaskMirrorContent.SetColor (Color.white);

			// The apply button is skipped when Dt.inst.dCub.guildlvl is 1, 2 or 3 and drawn for
			// any other value, including 0.
			if (Dt.inst.dCub.guildlvl == 1 || Dt.inst.dCub.guildlvl == 2|| Dt.inst.dCub.guildlvl == 3) {
			} else {
			RgSprite tMaskMirror9 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Base/Base", "bg_3", -256, -170, 2, UIWidget.Pivot.Center);
			RgSprite tMaskMirror91 = RgCreator.CreateSprite (tCont, "externalNGUI/Atlas/Text/Text", "shenqingjiaru", -256, -170, 7, UIWidget.Pivot.Center);
			UIEventListener uiBtnUIEL = tMaskMirror9.GetEventLis (true, true, null);  
			uiBtnUIEL.onClick += (GameObject _go) =>  {
				UnityEngine.Debug.Log ("申请了这个工会！！！！！！！！！！！！！！！！！！！");
				// The popup is closed before the request goes out. The key m4 call with _data.gi
				// still runs because it only uses captured values.
				tCont = UtilG.Destory<RgContainer>(tCont);
			RgNetwork.SendHttp(mRt, "action", "&key=m4&a=" + _data.gi, 4);
			};
			}
			// Member list mask of 520x386 on the right side. Rows are 100 apart starting at y =
			// 142, so about four show at once and the rest scroll.
			RgContainer tmCont = UtilUI.CreateMask (tCont, new Vector3 (132, -36), new Vector4 (0, 0, 520, 386), 4, 0, false);

			for (int i = 0; i < _data.ts.Count; i++) {
				RgContainer tItemCont = RgCreator.CreateContainer (tmCont, "tItemCont", 0, 142-100*i, 5);

				RgSprite tLine = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0, 0, 1, UIWidget.Pivot.Center);
				tLine.SetStyle (UIBasicSprite.Type.Sliced);
				tLine.SetWH (504, 90);
				tLine.SetDragScroll (tmCont.parent.tf, UIScrollView.Movement.Vertical, 100);

				RgSprite tItemPanel = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -204, 0, 2, UIWidget.Pivot.Center);
				RDUnit sdUnit = RDUnit.GetBaseByKindId(_data.ts[i].i);
				// GetUnitIconInfo returns the sprite name as Key and the atlas path as Value,
				// which are passed in that swapped order to CreateSprite.
				KeyValuePair<string, string> pair = UtilItem.GetUnitIconInfo(sdUnit);
				RgSprite tUnitIcon = RgCreator.CreateSprite(tItemCont, pair.Value, pair.Key, -204, 0, 3, UIWidget.Pivot.Center);

				RgLabel tStrLevel = RgCreator.CreateText (tItemCont, "LV." + _data.ts[i].l, -148, 18, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				RgLabel tName = RgCreator.CreateText (tItemCont, _data.ts[i].n, -78, 18, 20, 20, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				RgLabel tPower = RgCreator.CreateText (tItemCont, _data.ts[i].d, -148, -16, 20, 24, UIWidget.Pivot.Left, 0, 0xFAECBBFF);
				tPower.SetColor (Color.white);

				//图标
				if (_data.ts [i].m == 3) {
					// m value 3 adds the flag_110 marker and 2 adds flag_201, both at (131, 28).
					// Other values add no marker.
					RgSprite tStrLevel1 = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "flag_110",131, 28, 2, UIWidget.Pivot.Center);
				}
				if(_data.ts[i].m == 2){
					RgSprite tStrLevel2 = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "flag_201", 131, 28, 2, UIWidget.Pivot.Center);
				}

				//绘制积分标示在图片上
				RgSprite tGongGaoIcon3 = RgCreator.CreateSprite (tItemCont, "externalNGUI/Atlas/Base/Base", "jifen",132, -15, 2, UIWidget.Pivot.Center);
				// Draws the jifen badge at 0.8 scale, then the rank marks from s at (200, 18) and
				// the numeric score beside the badge.
				tGongGaoIcon3.SetScale (0.8f);
				StarCont (_data.ts [i].s, tItemCont, 200, 18, 8);

				RgLabel tGongGaoIcon2 = RgCreator.CreateText (tItemCont, "NGUI/Font/num", _data.ts[i].score + string.Empty, 170, -16, 20, 22, UIWidget.Pivot.Left, 0, 0xFAECBBFF);

			}
		}
		//绘制积分等级
		private RgContainer StarCont (int id, RgContainer _parent, float _x, float _y, int _dep) {
			// Draws the rank marks for rank value id into a new container and returns it. The
			// award record is looked up as 15 - id, so id 3 reads award 12 and id 14 reads award
			// 1.
			RgContainer cont = RgCreator.CreateContainer (_parent, "mStarCont", _x, _y, _dep);
			RDPVPWeeklyAward.RDPVPWeeklyAwardItem tAward = RDPVPWeeklyAward.GetById(15-id);
			// titleId 1 shows a single half-scale medal_1 sprite and returns, so no star row is
			// drawn for it.
			if (tAward.titleId == 1) {
				RgSprite tStar4 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", "medal_1", 0 , 0, 1, UIWidget.Pivot.Center);
				tStar4.SetScale (0.5f);
				return cont;
			}
			int tNum = tAward.star;
			string tStr = string.Empty;

			// titleId picks the sprite used for filled positions: 5 gives star_5, 4 gives star_4,
			// 3 gives star_6 and 2 gives star_3. titleId 6 forces the count to 0, so all three
			// positions show star_7.
			if (tAward.titleId == 5) {
				tStr = "star_5";
			} else if (tAward.titleId == 4) {
				tStr ="star_4";
			} else if (tAward.titleId == 3) {
				tStr = "star_6";
			} else if (tAward.titleId == 2) {
				tStr = "star_3";
			}else if (tAward.titleId == 6) {
				tStr = string.Empty;
				tNum = 0;
			}

			RgSprite tStar1 = null;
			RgSprite tStar2 = null;
			RgSprite tStar3 = null;
			// Three positions at x = -20, 0 and 20. The first tNum positions use tStr and the rest
			// use star_7, so tNum 2 draws tStr, tStr, star_7. A count outside 0 to 3 draws nothing
			// and returns an empty container.
			switch (tNum) {
			case 0:
				
			tStar1 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", "star_7", -20, 0, 4, UIWidget.Pivot.Center);
			tStar2 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4, UIWidget.Pivot.Center);
			tStar3 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4, UIWidget.Pivot.Center);
				break;
			case 1:
				tStar1 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", tStr, -20, 0, 4, UIWidget.Pivot.Center);
				tStar2 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4, UIWidget.Pivot.Center);
				tStar3 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4, UIWidget.Pivot.Center);
				break;
			case 2:
				tStar1 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", tStr, -20, 0, 4, UIWidget.Pivot.Center);
				tStar2 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", tStr, 0, 0, 4, UIWidget.Pivot.Center);
				tStar3 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4, UIWidget.Pivot.Center);
				break;
			case 3:
				tStar1 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", tStr, -20, 0, 4, UIWidget.Pivot.Center);
				tStar2 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", tStr, 0, 0, 4, UIWidget.Pivot.Center);
				tStar3 = RgCreator.CreateSprite (cont, "externalNGUI/Atlas/Base/Base", tStr, 20, 0, 4, UIWidget.Pivot.Center);
				break;
			default:
				break;
			}
			return cont;
		}
		//重写关闭方法
		override public void CloseWin (GameObject _go){
			// RemoveWinLvUp on the owner runs before the base close.
			mRt.RemoveWinLvUp ();
			base.CloseWin (_go);
		}
	}
}
