/*
 * Builds modal detail popups for an item, an essence, a rune and a shop gift out of NGUI sprites
 * and labels, all hung under the shared static maskContainer. Each Show method first destroys
 * whatever maskContainer holds, so a new call replaces the popup the previous one left there. It
 * then lays a full-screen mask, a 464 by 508 panel, the object's icon, name and description, and
 * finally the bottom buttons chosen by type. Type 1 gives one centred confirm button tied to
 * sulDelegate, and type 2 gives a confirm and cancel pair tied to sulDelegate and calDelegate. The
 * close button, when drawn, also uses calDelegate. Clicks go to the shared SubToolDelegate and
 * CalToolDelegate handlers, with the matching callback stored as each listener's parameter.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// U window general Widown
	/// </summary>
	public partial class UWinTool:Object
    {

        /// <summary>
        /// Show one tool use item
        /// sulDelegate, 查看使用的动作。 
        /// calDelegate 查看出售的动作。
        /// type = 1 查看， type = 2 出售。 
        /// mode = 1 关闭不处理，mode = 0关闭进行处理.        
        /// </summary>		
        public static void ShowItem(RgContainer parent, 
									MDele.MCallback sulDelegate = null, 
									MDele.MCallback calDelegate = null, 
									int type = 1, 
									int mode = 1,
                                    float x = 0, 
									float y = 0, 
									int depth = 1, 
									RDItem item = null,
                                    bool _fightResult = false)
        {
			// Tears down the popup left by the last Show call, so calling again replaces the
			// window instead of stacking a second one on top.
			if (maskContainer != null) {
				UtilG.Destory (maskContainer);
			}                 
            // The root sits at the parent's origin; only the inner window is moved by x and y, so
            // the mask stays centred however the window is placed.
            maskContainer = RgCreator.CreateContainer(parent, "maskContainer", 0, 0, 1, 0);
            // The one depth value sets both the panel depth and its sortingOrder, so it orders
            // this popup among NGUI panels and renderers alike; it must exceed the caller's own
            // panel for the popup to draw above it.
            maskContainer.SetPanel(false).depth = depth;
            maskContainer.SetPanel(false).sortingOrder = depth;
            UtilUI.WinScaleEffect2(maskContainer, maskContainer);
            // Full-screen backdrop sprite behind the window, drawn at depth 1 under every window
            // part.
            RgSprite maskAreaSpr = RgCreator.CreateSprite(maskContainer, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1, UIWidget.Pivot.Center, 0);
			// Only when mode is 1 does the backdrop get a collider, so touches outside the window
			// land on the mask; with mode 0 it has none.
			if (mode == 1) {
				maskAreaSpr.GetCollider ();
			}
            maskAreaSpr.SetStyle(UIBasicSprite.Type.Sliced);
            // Every bit but the lowest is zero, so read the same way as the FF-ending colours used
            // elsewhere, this is black at alpha 1/255: the mask is practically invisible yet still
            // covers the screen.
            maskAreaSpr.SetColor(0x00000001);
            // Double the screen size in app units, so the centred mask reaches past every screen
            // edge.
            maskAreaSpr.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);

            #region show window

            // All window parts go into this container so x and y move the whole panel as one.
            RgContainer windowContainer = RgCreator.CreateContainer(maskContainer, "contentContainer", x, y, 1);

            // Centred at y -55 with height 508, the panel spans y from -309 to 199, which holds
            // the buttons at -255 and the close button at 177.
            RgSprite bg = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -55, 0, UIWidget.Pivot.Center, 0);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(464, 508);
            // The panel gets its own collider, so touches on the window body stop at the panel
            // instead of reaching the mask below.
            bg.GetCollider();
            // Thin divider at y 131.8, just under the title label at 155.8.
            RgSprite ff = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "flag_61", 0, 131.8f, 3, UIWidget.Pivot.Center, 0);
            ff.SetStyle(UIBasicSprite.Type.Sliced);
            ff.SetWH(404, 6);
			// Fight-result popups draw no close button, so they can only be left through the
			// bottom buttons.
			if (!_fightResult) {
				RgSprite closeBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 192, 177, 2);
				// The close button reuses calDelegate, so closing acts the same as the cancel
				// button of type 2.
				UIEventListener closeLis = closeBtn.GetEventLis (true, true, null);
				closeLis.parameter = calDelegate;
				closeLis.onClick += CalToolDelegate;
			}

            // These stay empty unless item is non-null; the sprites and labels below are still
            // created with them.
            string itemName = string.Empty;
            string tIconAtlasStr = string.Empty;
            string tIconStr = string.Empty;
            string tDescription = string.Empty;
            // Groups icon, frame and count at the panel's upper left so they move together.
            RgContainer tItemContainer = RgCreator.CreateContainer(windowContainer, "tItemContainer", -150, 75);
            if (item != null)
            {
                itemName = item.name;
                tIconAtlasStr = "externalNGUI/Atlas/IconItem/IconItem";

                // Evolve materials get a quality frame from the rune atlas and a shop icon; every
                // other kind uses the award icon set. For id 1005 that gives "icon_shop_1005" or
                // "icon_award_1005".
                if (item.kind == Cf.ItemKindEnum.EvolveMaterial)
                {
                    RgSprite tQualitySpr = RgCreator.CreateSprite(tItemContainer, "externalNGUI/Atlas/Rune/Rune", "fuwen_quality_4", 0, 0, 2);
                    tIconStr = "icon_shop_" + item.id;
                }
                else
                {
                    tIconStr = "icon_award_" + item.id;
                }
                tDescription = item.desc;
            }
			// Depth 3 puts the icon above the quality frame (2) and under the item frame (4) and
			// count (5).
			RgSprite iconSpr = RgCreator.CreateSprite(tItemContainer, tIconAtlasStr, tIconStr, 0, -2.5f, 3);
			// Prop materials are shrunk to 70 percent and guild war power icons to 30 percent;
			// other kinds keep full size.
			if (item.kind == Cf.ItemKindEnum.PropMaterial) {
				iconSpr.SetScale (0.7f);
			} else if (item.kind == Cf.ItemKindEnum.GuildWarPower) {
				iconSpr.SetScale (0.3f);
			}
            RgSprite bgSpr = RgCreator.CreateSprite(tItemContainer, "externalNGUI/Atlas/Base/Base", "frame_1", 0, 0, 4, UIWidget.Pivot.Center, 0);
            bgSpr.SetWH(94, 94);
            // Counts at or below zero are shown as one: count 0 gives "x1", count 12 gives "x12".
            RgLabel numText = RgCreator.CreateText(tItemContainer, "NGUI/Font/num", "x" + ((item.count <= 0) ? 1 : item.count), 17, -22, 5, 25, UIWidget.Pivot.Center, 0, 0xFADED8FF);

            RgLabel itemNameText = RgCreator.CreateText(windowContainer, string.Empty, 0, 155.8f, 24, 25, UIWidget.Pivot.Center, 0, 0xFADED8FF);
            itemNameText.Text = itemName;
            // Only a name wider than 200 is capped; shorter names keep their natural width.
            if (itemNameText.Width > 200)
            {
                itemNameText.SetMaxWidth(200);
            }
            // Left-anchored at x -191 with a 390 width cap, the description runs to x 199, inside
            // the panel's right edge at 232, and stops after 12 lines.
            RgLabel descriptionText =RgCreator.CreateText(windowContainer, string.Empty, -191, -3, 24, 20, UIWidget.Pivot.Left, 0, 0xFADED8FF);
            descriptionText.SetMaxLines(12);
            descriptionText.SetMaxWidth(390);
            descriptionText.Text = tDescription;
            // The red tint is set after the text and replaces the colour passed at creation.
            descriptionText.SetColor(0xF28585FF);
			// Guild war power items show levels and gains in place of a count, so the count label
			// is hidden.
			if (item.kind == Cf.ItemKindEnum.GuildWarPower) {
				numText.active = false;
				RDGuildShop.Ts ts = new RDGuildShop.Ts ();
				// The loop does not stop at a match, so the last entry whose iid equals item.id
				// wins; with no match ts stays the freshly made default.
				for (int i = 0; i < Dt.inst.dGuildShop.gs.Count; i++) {
					if (Dt.inst.dGuildShop.gs [i].iid == item.id) {
						ts = Dt.inst.dGuildShop.gs [i];
					}
				}
				// At or past maxlvl the label shows nowlvl and the green max-level text; below it,
				// it shows ts.lvl and the gain. With nowlvl 3 and maxlvl 5 the second branch runs
				// and shows kindName + "+" + gain + "%".
				if (ts.nowlvl >= ts.maxlvl) {
					RgLabel nowlvlLabel = RgCreator.CreateText (windowContainer, "Lv." + ts.nowlvl, -90, 50, 24, 25, UIWidget.Pivot.Left, 0, 0xFADED8FF);
					RgLabel nowgainLabel1 = RgCreator.CreateText (windowContainer, "已满级", -191f, -200, 24, 22, UIWidget.Pivot.Left, 0, 0xFADED8FF);
					nowgainLabel1.SetColor (Color.green);
				} else {
					RgLabel nowlvlLabel = RgCreator.CreateText (windowContainer, "Lv." + ts.lvl, -90, 50, 24, 25, UIWidget.Pivot.Left, 0, 0xFADED8FF);
					RgLabel nowgainLabel2 = RgCreator.CreateText (windowContainer, item.kindName + "+" + ts.gain + "%", -191f, -200, 24, 22, UIWidget.Pivot.Left, 0, 0xFADED8FF);
					nowgainLabel2.SetColor (Color.green);
				}
				// The current gain line is drawn in both branches, at y -170, above the -200 line.
				RgLabel nowgainLabel = RgCreator.CreateText (windowContainer, item.kindName + "+" + ts.nowgain + "%", -191f, -170, 24, 22, UIWidget.Pivot.Left, 0, 0xFADED8FF);
			}
            // Any type other than 1 or 2 adds no bottom buttons.
            if (type == 1) {
				RgSprite confirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -255, 3, UIWidget.Pivot.Center, 0);
				// Fight-result popups swap the confirm caption sprite from "queren" to "shouqu".
				string shouString = "queren";
				if (_fightResult) {
					shouString = "shouqu";
				}
				RgSprite bgConfirm = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", shouString, 0, -255, 5, UIWidget.Pivot.Center, 0);
				// Only the bg_3 sprite listens; the caption and highlight above it carry no
				// listener.
				UIEventListener ConfirmLis = confirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				// Highlight at depth 4, between the button (3) and its caption (5), so it shows
				// through behind the text while pressed.
				RgSprite tPress = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -255, 4, UIWidget.Pivot.Center, 0);
				tPress.active = false;
				// Shows the highlight on press and hides it on release, giving visual feedback
				// only; the action still runs through onClick.
				ConfirmLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress.active = true;
					} else {
						tPress.active = false;
					};
				};
            }
            else if (type == 2) {
				// Confirm and cancel sit at x -100 and 100 on the same row, with captions "goumai"
				// and "quxiao".
				RgSprite ConfirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -100, -255, 3, UIWidget.Pivot.Center, 0);
				RgSprite ConfirmSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "goumai", -100, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener ConfirmLis = ConfirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				RgSprite cancelBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 100, -255, 3, UIWidget.Pivot.Center, 0);
				RgSprite cancelSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "quxiao", 100, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener cancelLis = cancelBtn.GetEventLis (false, true, null);
				// Cancel is bound to calDelegate, the same callback as the close button.
				cancelLis.parameter = calDelegate;
				cancelLis.onClick += CalToolDelegate;
            }
            #endregion
        }

        /// <summary>
        /// show one tool use EnhanceMaterial
        /// sulDelegate, 查看使用的动作。 
        /// calDelegate 查看出售的动作。
        /// type = 1 查看， type = 2 出售。 
        /// mode = 1 关闭不处理，mode = 0关闭进行处理.         
        /// </summary>
        public static void ShowEssence(RgContainer parent, 
			                        MDele.MCallback sulDelegate = null, 
									MDele.MCallback calDelegate = null,
			                        int type = 1, 
									int mode = 1, 
									float x = 0, 
									float y = 0, 
									int depth = 1, 
									RDEssence item = null,
									bool _fightResult = false)
        {
            // Same teardown as in ShowItem, so this popup also replaces any earlier one.
            if (maskContainer != null) {
                UtilG.Destory(maskContainer);
            }
            maskContainer = RgCreator.CreateContainer(parent, "maskContainer", 0, 0, 1, 0);                        
            UtilUI.WinScaleEffect2(maskContainer, maskContainer);

			// Unlike ShowItem, depth goes to UtilUI.CreateMask, and the backdrop and window are
			// children of the returned container, not of maskContainer directly.
			RgContainer maskContainer1 = UtilUI.CreateMask(maskContainer, new Vector3(0, 0, 0), new Vector4(0, 0, Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2),
				depth, depth, true);
            RgSprite maskAreaSpr = RgCreator.CreateSprite(maskContainer1, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1, UIWidget.Pivot.Center, 0);
			// As before, mode 1 adds the collider that lets the mask catch touches outside the
			// window.
			if (mode == 1) {
				maskAreaSpr.GetCollider ();
			}
            maskAreaSpr.SetStyle(UIBasicSprite.Type.Sliced);
            maskAreaSpr.SetColor(0x00000001);
            maskAreaSpr.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);

            #region show window

            // x and y move only this window container; the mask stays centred.
            RgContainer windowContainer = RgCreator.CreateContainer(maskContainer1, "contentContainer", x, y, 1);

            RgSprite bg = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -55, 0, UIWidget.Pivot.Center, 0);
            bg.SetStyle(UIBasicSprite.Type.Sliced);
            bg.SetWH(464, 508);
            bg.GetCollider();
            RgSprite ff = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "flag_61", 0, 131.8f, 3, UIWidget.Pivot.Center, 0);
            ff.SetStyle(UIBasicSprite.Type.Sliced);
            ff.SetWH(404, 6);
			// Fight-result popups again omit the close button.
			if (!_fightResult) {
				RgSprite closeBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 192, 177, 2);
				UIEventListener closeLis = closeBtn.GetEventLis (true, true, null);
				closeLis.parameter = calDelegate;
				closeLis.onClick += CalToolDelegate;
			}

            string itemName = string.Empty;
            string tIconAtlasStr = string.Empty;
            string tIconStr = string.Empty;
            string tDescription = string.Empty;
            RgContainer tItemContainer = RgCreator.CreateContainer(windowContainer, "tItemContainer", -150, 75);
            if (item != null)
            {
                itemName = item.name;
                tIconAtlasStr = "externalNGUI/Atlas/IconItem/IconItem";
                // Icon names join the kind as an integer and the level: kind 3 at lv 2 gives
                // "icon_ess_3_2".
                tIconStr = "icon_ess_" + UtilG.Int(item.kind) + "_" + item.lv;
                tDescription = item.desc;
            }
            RgSprite iconSpr = RgCreator.CreateSprite(tItemContainer, tIconAtlasStr, tIconStr, 0, -2.5f, 3);
            RgSprite bgSpr = RgCreator.CreateSprite(tItemContainer, "externalNGUI/Atlas/Base/Base", "frame_1", 0, 0, 4, UIWidget.Pivot.Center, 0);
            bgSpr.SetWH(94, 94);
            // Right-pivoted at x 32, the count grows leftward as digits are added; num 0 or below
            // shows "x1".
            RgLabel numText = RgCreator.CreateText(tItemContainer, "NGUI/Font/num", "x" + ((item.num <= 0) ? 1 : item.num), 32, -23, 5, 25, UIWidget.Pivot.Right, 0, 0xFADED8FF);

			// The name is left-anchored at x -90, beside the icon, instead of centred as in
			// ShowItem.
			RgLabel itemNameText = RgCreator.CreateText(windowContainer, string.Empty, -90, 155.8f, 24, 25, UIWidget.Pivot.Left, 0, 0xFADED8FF);
            itemNameText.Text = itemName;
            if (itemNameText.Width > 200) {
                itemNameText.SetMaxWidth(200);
            }
            RgLabel descriptionText = RgCreator.CreateText(windowContainer, string.Empty, -191, -3, 24, 20, UIWidget.Pivot.Left, 0, 0xFADED8FF);
            descriptionText.SetMaxLines(12);
            descriptionText.SetMaxWidth(390);
            descriptionText.Text = tDescription;
            // The description keeps the same 12-line, 390-wide box and red tint as in ShowItem.
            descriptionText.SetColor(0xF28585FF);
			// Same button rows as in ShowItem; only type 1 swaps its caption for fight results.
			if (type == 1) {
				RgSprite confirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -255, 3, UIWidget.Pivot.Center, 0);
				string shouString = "queren";
				if (_fightResult) {
					shouString = "shouqu";
				}
				RgSprite bgConfirm = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", shouString, 0, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener ConfirmLis = confirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				RgSprite tPress = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -255, 4, UIWidget.Pivot.Center, 0);
				tPress.active = false;
				ConfirmLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress.active = true;
					} else {
						tPress.active = false;
					};
				};
			} else if (type == 2) {
				RgSprite ConfirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -100, -255, 3, UIWidget.Pivot.Center, 0);
				RgSprite ConfirmSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "goumai", -100, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener ConfirmLis = ConfirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				RgSprite cancelBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 100, -255, 3, UIWidget.Pivot.Center, 0);
				RgSprite cancelSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "quxiao", 100, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener cancelLis = cancelBtn.GetEventLis (false, true, null);
				cancelLis.parameter = calDelegate;
				cancelLis.onClick += CalToolDelegate;
            }
            #endregion


        }

		public static void ShowRune(RgContainer parent,
									MDele.MCallback sulDelegate = null,
									MDele.MCallback calDelegate = null,
									int type = 1,
									int mode = 1,
									float x = 0, 
									float y = 0, 
									int depth = 1, 
									RDRune rune = null,
			                        bool _fightResult = false)		
		{
			if (maskContainer != null) {
				UtilG.Destory(maskContainer);
			}                 
			maskContainer = RgCreator.CreateContainer(parent, "maskContainer", 0, 0, 1, 0);                        
			UtilUI.WinScaleEffect2(maskContainer, maskContainer);
			// Same mask layering as ShowEssence: depth goes to CreateMask and all content hangs
			// under the returned container.
			RgContainer maskContainer1 = UtilUI.CreateMask(maskContainer, new Vector3(0, 0, 0), new Vector4(0, 0, Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2),
				depth, depth, true);
			RgSprite maskAreaSpr = RgCreator.CreateSprite(maskContainer1, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1, UIWidget.Pivot.Center, 0);
			if (mode == 1) {
				maskAreaSpr.GetCollider ();
			}
			maskAreaSpr.SetStyle(UIBasicSprite.Type.Sliced);
			maskAreaSpr.SetColor(0x00000001);
			maskAreaSpr.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);			
			
			#region show window
			
			RgContainer windowContainer = RgCreator.CreateContainer(maskContainer1, "contentContainer", x, y, 1);
			
			RgSprite bg = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, -55, 0, UIWidget.Pivot.Center, 0);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(464, 508);
			bg.GetCollider();
			RgSprite ff = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "flag_61", 0, 131.8f, 3, UIWidget.Pivot.Center, 0);
			ff.SetStyle(UIBasicSprite.Type.Sliced);
			ff.SetWH(404, 6);
			// In place of the close button, fight-result rune popups show two price lines at y
			// -170 and -202.
			if (!_fightResult) {
				RgSprite closeBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 192, 177, 2);
				UIEventListener closeLis = closeBtn.GetEventLis (true, true, null);
				closeLis.parameter = calDelegate;
				closeLis.onClick += CalToolDelegate;
			} else {
				// The [f0ff00]...[-] wrapper is NGUI colour markup that tints only the text
				// between the tags.
				RgLabel salePrice = RgCreator.CreateText (windowContainer, "[f0ff00]"+Lang.inst ().Get(2, 203)+"[-]", -205, -170, 22, 22, UIWidget.Pivot.Left, 0, 0xFADED8FF);
				RgLabel salePrice1 = RgCreator.CreateText (windowContainer, Lang.inst ().Get(2, 204, rune.salePrice), -205, -202, 22, 22, UIWidget.Pivot.Left, 0, 0xFADED8FF);
			}

			string tName = string.Empty;
			// uint.MaxValue sets every colour bit, so the name is drawn opaque white.
			uint tColor = uint.MaxValue;
			string mainPropStr = string.Empty;
			string vicePropStr = string.Empty;
			if (rune != null) {
                // The name text comes from UtilText.RuneName; the 1 and 2 false flags passed here
                // are kept as they are.
                tName = UtilText.RuneName(rune, true, false);
				// The rune icon is drawn straight into the window at (-150, 75), the same spot the
				// other popups use for their icon group.
				UtilIcon.GetRuneItem2(windowContainer, rune, -150, 75, 5);
				// The main property line stays empty unless the rune has a mainProp.
				if (rune.mainProp != null) {
					mainPropStr = UtilText.RuneMainPropText (rune);
				}
				// The secondary line needs both a prefProp and a propEnum other than None;
				// otherwise it stays empty.
				if ((rune.prefProp != null) && (rune.prefProp.propEnum != Cf.RunePropEnum.None)) {
					vicePropStr = UtilText.RunePrePropText (rune);
				}
            }
			RgLabel itemNameText = RgCreator.CreateText (windowContainer, string.Empty, 0, 155.8f, 24, 25, UIWidget.Pivot.Center, 0, 0xFADED8FF);
			// Name, main and secondary lines are single-line labels capped at 350, 330 and 330
			// wide.
			itemNameText.SetMaxLines (1);
			itemNameText.SetMaxWidth (350);
			itemNameText.SetColor (tColor);
			itemNameText.Text = tName;
			RgLabel mainPropText = RgCreator.CreateText (windowContainer, string.Empty, -90, 95, 24, 22, UIWidget.Pivot.Left, 0, 0xFADED8FF);
			mainPropText.SetMaxLines (1);
			mainPropText.SetMaxWidth (330);
			mainPropText.SetColor (uint.MaxValue);
			mainPropText.Text = mainPropStr;
			RgLabel vicePropText = RgCreator.CreateText (windowContainer, string.Empty, -90, 55, 24, 20, UIWidget.Pivot.Left, 0, 0xFADED8FF);
			vicePropText.SetMaxLines (1);
			vicePropText.SetMaxWidth (330);
			vicePropText.SetColor (uint.MaxValue);
			vicePropText.Text = vicePropStr;
			// Extra properties get a label only when present, top-left anchored at (-195, 0) and
			// wrapped at 412.
			if ((rune != null) && (rune.extProp != null)) {
				string extPropStr = string.Empty;
				extPropStr = UtilText.RuneExtPropText (rune);
				RgLabel extPropText = RgCreator.CreateText (windowContainer, extPropStr, -195, -0, 24, 20, UIWidget.Pivot.TopLeft, 0, 0xFADED8FF);
				extPropText.SetMaxWidth (412);
			}
			// Set-effect text is drawn for every non-null rune, top-left at (-195, -100), below
			// the extra properties.
			if (rune != null) {
				string setEffectStr = string.Empty;
				setEffectStr = UtilText.RuneSetEffectText (rune, true);
				RgLabel setEffectText = RgCreator.CreateText (windowContainer, setEffectStr, -195, -100, 24, 20, UIWidget.Pivot.TopLeft, 0, 0xFADED8FF);
			}
			if (type == 1) {
				RgSprite confirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -255, 3, UIWidget.Pivot.Center, 0);
				// The rune's type 1 caption is always "queren", whatever _fightResult is.
				RgSprite bgConfirm = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "queren", 0, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener ConfirmLis = confirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				RgSprite tPress = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -255, 4, UIWidget.Pivot.Center, 0);
				tPress.active = false;
				ConfirmLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress.active = true;
					} else {
						tPress.active = false;
					};
				};
			} else if (type == 2) {
				// Fight results swap the pair's captions to "chushou" and "shouqu"; the callbacks
				// bound below stay sulDelegate and calDelegate.
				string tContent1 = "goumai";
				string tContent2 = "quxiao";
				if (_fightResult) {
					tContent1 = "chushou";
					tContent2 = "shouqu";
				}
				RgSprite ConfirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -100, -255, 3, UIWidget.Pivot.Center, 0);
				RgSprite ConfirmSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", tContent1, -100, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener ConfirmLis = ConfirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				RgSprite cancelBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 100, -255, 3, UIWidget.Pivot.Center, 0);
				RgSprite cancelSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", tContent2, 100, -255, 5, UIWidget.Pivot.Center, 0);
				UIEventListener cancelLis = cancelBtn.GetEventLis (false, true, null);
				cancelLis.parameter = calDelegate;
				cancelLis.onClick += CalToolDelegate;
				// Each button of the pair gets its own highlight, placed at x -100 or 100 to match
				// it.
				RgSprite tPress = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", -100, -255, 4, UIWidget.Pivot.Center, 0);
				tPress.active = false;
				ConfirmLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress.active = true;
					} else {
						tPress.active = false;
					};
				};
				RgSprite tPress1 = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 100, -255, 4, UIWidget.Pivot.Center, 0);
				tPress1.active = false;
				// The cancel highlight follows the cancel button's press state alone.
				cancelLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress1.active = true;
					} else {
						tPress1.active = false;
					};
				};
			}
			#endregion
			
			
		}

		public static void ShowShopGift(RgContainer parent,
			MDele.MCallback sulDelegate = null,
			MDele.MCallback calDelegate = null,
			int type = 1,
			int mode = 1,
			float x = 0, 
			float y = 0, 
			int depth = 1, 
			RDShopGift shopgift = null)		
		{
			if (maskContainer != null) {
				UtilG.Destory(maskContainer);
			}                 
			maskContainer = RgCreator.CreateContainer(parent, "maskContainer", 0, 0, 1, 0);                        
			UtilUI.WinScaleEffect2(maskContainer, maskContainer);
			// Here the call passes 0 where the other popups pass depth a second time.
			RgContainer maskContainer1 = UtilUI.CreateMask(maskContainer, new Vector3(0, 0, 0), new Vector4(0, 0, Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2),
				depth, 0, true);
			RgSprite maskAreaSpr = RgCreator.CreateSprite(maskContainer1, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 1, UIWidget.Pivot.Center, 0);
			if (mode == 1) {
				maskAreaSpr.GetCollider ();
			}
			maskAreaSpr.SetStyle(UIBasicSprite.Type.Sliced);
			maskAreaSpr.SetColor(0x00000001);
			maskAreaSpr.SetWH(Cf.screenToAppWidth * 2, Cf.screenToAppHeight * 2);			
			
			#region show window
			RgContainer windowContainer = RgCreator.CreateContainer(maskContainer1, "contentContainer", x, y, 1);
			
			// The panel is centred at y 0 here, spanning -254 to 254, so the close button at (180,
			// 236) and the buttons at -200 fit inside.
			RgSprite bg = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 0, UIWidget.Pivot.Center, 0);
			bg.SetStyle(UIBasicSprite.Type.Sliced);
			bg.SetWH(464, 508);
			bg.GetCollider();
			// The close button is always drawn here; this method takes no _fightResult flag.
			RgSprite closeBtn = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 180, 236f, 2);
			UIEventListener closeLis = closeBtn.GetEventLis(true, true, null);
			closeLis.parameter = calDelegate;
			closeLis.onClick += CalToolDelegate;

			string itemName = string.Empty;
			string tIconAtlasStr = string.Empty;
			string tIconStr = string.Empty;
			string tDescription = string.Empty;
			if (shopgift != null) {
				itemName = shopgift.itemName;
				tIconAtlasStr = string.Empty;
				// Appending to the empty string leaves just the id as text: id 7 gives the sprite
				// name "7", looked up with an empty atlas path.
				tIconStr += shopgift.id;
				tDescription = shopgift.itemDesc;
			}
			// Without a container group, icon and frame are both placed directly at (-170, 170).
			RgSprite iconSpr = RgCreator.CreateSprite (windowContainer, tIconAtlasStr, tIconStr, -170, 170, 3, UIWidget.Pivot.Center, 0);

			RgSprite bgSpr = RgCreator.CreateSprite(windowContainer, "externalNGUI/Atlas/Base/Base", "frame_1", -170, 170, 4, UIWidget.Pivot.Center, 0);
			bgSpr.SetWH(94, 94);
			
			// Same 200-wide cap as the other popups, applied only to names wider than that.
			RgLabel itemNameText = RgCreator.CreateText(windowContainer, string.Empty, -90, 186, 24, 25, UIWidget.Pivot.Left, 0, 0xFADED8FF);
			itemNameText.Text = itemName;
			if (itemNameText.Width > 200) {
				itemNameText.SetMaxWidth(200);
			}
			
			// Top-left anchored at (-205, 100), the description wraps at 415 and stops after 5
			// lines, leaving room for the item grid below.
			RgLabel descriptionText =RgCreator.CreateText(windowContainer, string.Empty, -205, 100, 24, 20, UIWidget.Pivot.TopLeft, 0, 0xFADED8FF);
			descriptionText.SetMaxLines(5);
			descriptionText.SetMaxWidth(415);
			descriptionText.Text = tDescription;
			
			descriptionText.SetColor(0xF28585FF);
			
			// Lays the gift's items out two per row, even indexes on the right, odd on the left.
			for (int i = 0; i < shopgift.itemList.Count; i++) {
				RDItem item = shopgift.itemList [i];
				string iconAtlasStr = string.Empty;
				string iconStr = string.Empty;
				if (item != null) {
					iconAtlasStr = "externalNGUI/Atlas/IconItem/IconItem";
					iconStr = "icon_summon_" + item.id;
				}
				
				// startX is the y of the first row and extY the row step; startExtX is the icon x
				// and startExtY the label x.
				int startX = -18;
				int startExtX = 0;
				int startExtY = -164;
				int extY = 40;
				// Even items put the icon at x 0 and the name at 40; odd items put the icon at
				// -204 and the name at -164.
				if (i % 2 == 0)	{
					startExtX = 0;
					startExtY = 40;
				} else {
					startExtX = -204;
					startExtY = -164;
				}
				// row = i / 2 steps each pair down 40: i 0 and 1 sit at y -18, i 2 and 3 at y -58,
				// i 4 at y -98.
				int row = i / 2;
				RgSprite itemIconSpr = RgCreator.CreateSprite(windowContainer, iconAtlasStr, iconStr, startExtX, (startX - row * extY), 4, UIWidget.Pivot.Left, 0);
				itemIconSpr.SetWH(30, 30);
				
				RgLabel iconName = RgCreator.CreateText(windowContainer, string.Empty, startExtY, (startX - row * extY), 24, 15, UIWidget.Pivot.Left, 0, 0xFADED8FF);
				// ResizeFreely lets each name widen to fit its text instead of wrapping.
				iconName.Overflow = UILabel.Overflow.ResizeFreely;
				iconName.Text = item.name;
				
			}
			// Buttons sit at y -200 here, matching the panel centred at 0.
			if (type == 1) {
				RgSprite confirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0, -200, 3, UIWidget.Pivot.Center, 0);
				RgSprite bgConfirm = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "queren", 0, -200, 5, UIWidget.Pivot.Center, 0);
				UIEventListener ConfirmLis = confirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				RgSprite tPress = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 0, -200, 4, UIWidget.Pivot.Center, 0);
				tPress.active = false;
				ConfirmLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress.active = true;
					} else {
						tPress.active = false;
					};
				};
			} else if (type == 2) {
				// The pair sits at x -108 and 108, slightly wider apart than in the other popups.
				RgSprite ConfirmBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", -108, -200, 3, UIWidget.Pivot.Center, 0);
				RgSprite ConfirmSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "goumai", -108, -200, 5, UIWidget.Pivot.Center, 0);
				UIEventListener ConfirmLis = ConfirmBtn.GetEventLis (false, true, null);
				ConfirmLis.parameter = sulDelegate;
				ConfirmLis.onClick += SubToolDelegate;
				RgSprite cancelBtn = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 108, -200, 3, UIWidget.Pivot.Center, 0);
				RgSprite cancelSpr = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Text/Text", "quxiao", 108, -200, 5, UIWidget.Pivot.Center, 0);
				UIEventListener cancelLis = cancelBtn.GetEventLis (false, true, null);
				cancelLis.parameter = calDelegate;
				cancelLis.onClick += CalToolDelegate;
				RgSprite tPress = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", -108, -200, 4, UIWidget.Pivot.Center, 0);
				tPress.active = false;
				ConfirmLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress.active = true;
					} else {
						tPress.active = false;
					};
				};
				// The cancel highlight sits at x 108 to match its button and toggles with its
				// presses alone.
				RgSprite tPress1 = RgCreator.CreateSprite (windowContainer, "externalNGUI/Atlas/Base/Base", "btn_3", 108, -200, 4, UIWidget.Pivot.Center, 0);
				tPress1.active = false;
				cancelLis.onPress += delegate(GameObject _obj, bool _press) {
					if (_press) {
						tPress1.active = true;
					} else {
						tPress1.active = false;
					};
				};
			}
			#endregion
			
			
		}
    }	
}
