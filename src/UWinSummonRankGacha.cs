/*
 * Builds and drives the ranked summon window: a static layout of featured units, a point progress
 * bar, point-threshold rewards and single and ten-pull summon buttons, all drawn from the shared
 * Dt.inst.dRankGacha record. Tapping a featured unit opens a detail overlay with a rotatable 3D
 * model, stats, skills and a wake tooltip; each overlay is rebuilt from scratch and destroyed on
 * close or release. Sorting depths stack the layers: window 6, unit panel 9, wake tooltip 10,
 * skill tooltip 12. UpdateContents builds the remaining-time bar separately, either as static text
 * or as a per-second countdown. Closing plays an exit effect, restores the scene light angle and
 * asks mRt to remove the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinSummonRankGacha : UWin
	{
		private int PTState = 1;
		
		public UMain mRt;
		
		/// <summary>
		/// Root of every element in this window; AddStatic destroys and recreates it, so each
		/// rebuild starts from an empty tree.
		/// </summary>
		public RgContainer mWinCont;
		private RgTexture mBg;
		private RgContainer mUnitListCont;
		private RgContainer mInfoCont;
		private RgContainer mAwardListCont;
		private RgContainer mPetPanelCont;
		private RgContainer mSkillPanel;
		/// <summary>
		/// Wake tooltip; it exists only while the wake icon in the unit panel is held down.
		/// </summary>
		private RgContainer tWakePanel;
	    private RgContainer mRuleBoard;
		/// <summary>
		/// 3D preview model of the unit shown in the detail panel; PetPanel disposes the previous
		/// one before creating the next.
		/// </summary>
		private EPreFightUnit mUnitGo;
		
		private RgContainer mTimeCountCont;
		/// <summary>
		/// Remaining event seconds; the countdown closures in UpdateTimeCount decrement and read
		/// it, so it is shared state between timer ticks.
		/// </summary>
		private int mSecond = 0;

		//
		// Methods
		//
		public override void Init (UMain _uMain)
		{
			// mRt must be set before any click handler runs, because SummonClick, OnOpenRule and
			// CloseWin all call through it.
			this.mRt = _uMain;
			this.AddStatic ();
	        // The opening effect runs only after AddStatic has built the container, and is skipped
	        // if it has no transform.
	        if (mWinCont != null && mWinCont.tf != null)
	        {
	            UtilUI.SetWinNewEffect2(mWinCont, null);
	        }
		}
		
		private void AddStatic ()
		{
			// Zeroes the scene light rotation while this window is open; CloseWin sets it back to
			// (0, 20, 0).
			World.mLight.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
			// Destroying first makes repeated calls replace the old window tree instead of
			// stacking a second copy.
			this.mWinCont = UtilG.Destory<RgContainer> (this.mWinCont);
			this.mWinCont = RgCreator.CreateContainer (this, "mWinCont", 0f, 0f, 6, 0f);
			this.mWinCont.SetPanel (false).depth = 6;
			this.mWinCont.SetPanel (false).sortingOrder = 6;
			// Colored cover layer behind the window content.
			this.mBg = UtilUI.CreateColorCoverLayer (this.mWinCont, 1f);
			RgSprite panelBg = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 1, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle (UIBasicSprite.Type.Sliced);
			panelBg.SetWH (458f, 626f);
			RgSprite rgSprite = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "back_btn_1", 418f, 284f, 2, UIWidget.Pivot.Center, 0f);
			UIEventListener eventLis = rgSprite.GetEventLis (false, true);
			// Delegate.Combine appends to any handler already on the listener rather than
			// replacing it.
			eventLis.onClick = (UIEventListener.VoidDelegate)Delegate.Combine (eventLis.onClick, new UIEventListener.VoidDelegate (this.CloseWin));
			RgSprite nameBg = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248f, 290f, 2, UIWidget.Pivot.Center, 0f);
			RgSprite titleSprite = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Text/Text", "ranktitle", 248f, 292f, 3, UIWidget.Pivot.Center, 0f);
			titleSprite.SetScale (0.75f);
			RgLabel titleLabel1 = RgCreator.CreateText (this.mWinCont, Lang.inst ().Get (2, 1504, new object[0]), 240f, 245f, 12, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
			titleLabel1.SetColor (Color.white);
			RgSprite unitBox = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 237f, 189f, 1, UIWidget.Pivot.Center, 0f);
			unitBox.SetStyle (UIBasicSprite.Type.Sliced);
			unitBox.SetWH (424f, 118f);
			RgLabel titleLabel2 = RgCreator.CreateText (this.mWinCont, Lang.inst ().Get (2, 1521, new object[0]), 239f, 105f, 12, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
			titleLabel2.SetColor (Color.white);
			RgSprite infoBox = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 238f, -39f, 2, UIWidget.Pivot.Center, 0f);
			infoBox.SetStyle (UIBasicSprite.Type.Sliced);
			infoBox.SetWH (424f, 288f);
			RgLabel titleLabel3 = RgCreator.CreateText (this.mWinCont, Lang.inst ().Get (2, 1527, new object[0]), 238f, -48f, 12, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
			titleLabel3.SetColor (Color.white);
			RgSprite awardBox = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 237f, -114f, 2, UIWidget.Pivot.Center, 0f);
			awardBox.SetStyle (UIBasicSprite.Type.Sliced);
			awardBox.SetWH (424f, 135f);
			RgSprite titleBg1 = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 240f, 244.5f, 2, UIWidget.Pivot.Center, 0f);
			titleBg1.SetStyle (UIBasicSprite.Type.Sliced);
			titleBg1.SetWH (182f, 34f);
			RgSprite titleBg2 = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 238f, 107f, 2, UIWidget.Pivot.Center, 0f);
			titleBg2.SetStyle (UIBasicSprite.Type.Sliced);
			titleBg2.SetWH (163f, 34f);
			RgSprite titleBg3 = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 238f, -49f, 2, UIWidget.Pivot.Center, 0f);
			titleBg3.SetStyle (UIBasicSprite.Type.Sliced);
			titleBg3.SetWH (163f, 34f);
			RgSprite rgSprite2 = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "bg_5", 104f, -255f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite summonText = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Text/Text", "zhaohuan", 104f, -235f, 5, UIWidget.Pivot.Center, 0f);
			RgSprite gemIcon = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "gem_icon", 82f, -272f, 5, UIWidget.Pivot.Center, 0f);
			gemIcon.SetStyle (UIBasicSprite.Type.Sliced);
			gemIcon.SetWH (45f, 45f);
			// The costs 200 and 1800 and the +2 / +20 PT labels are fixed text; SummonClick sends
			// only the pull count, not these values.
			RgLabel costLabel = RgCreator.CreateText (this.mWinCont, "200", 130f, -272f, 12, 27, UIWidget.Pivot.Center, 0f, 4209818623u);
			costLabel.SetColor (Color.white);
			RgLabel ptLabel = RgCreator.CreateText (this.mWinCont, "[ffff00]+2[-]PT", 61f, -207f, 12, 14, UIWidget.Pivot.Center, 0f, 4209818623u);
	        // Pressed-state overlay for the single summon button; it starts hidden and is shown
	        // only while the button is held.
	        RgSprite tPress = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "bg_1", 104f, -255f, 4, UIWidget.Pivot.Center, 0f);
	        tPress.active = false;
			UIEventListener summonListener = rgSprite2.GetEventLis (false, true);
			// SummonClick reads this parameter back to decide between one pull and ten pulls.
			summonListener.parameter = 1;
	        summonListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(summonListener.onClick, new UIEventListener.VoidDelegate(this.SummonClick));
	        // Shows the pressed overlay on press and hides it on release, giving visual feedback
	        // without swapping the button sprite.
	        summonListener.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(summonListener.onPress, new UIEventListener.BoolDelegate((_obj, _press) =>
	        {
	            tPress.active = _press;
	        }));
			RgSprite rgSprite3 = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "flag_123", -443f, 286f, 2, UIWidget.Pivot.Center, 0f);
	        // Both the back flag and the icon drawn over it open the rule board, so a tap on
	        // either sprite works.
	        rgSprite3.GetEventLis(false, true).onClick = (UIEventListener.VoidDelegate)Delegate.Combine(rgSprite3.GetEventLis(false, true).onClick, new UIEventListener.VoidDelegate(this.OnOpenRule));
			RgSprite rgSprite4 = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "flag_118", -444f, 287f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite4.SetScale (0.6f);
	        rgSprite4.GetEventLis(false, true).onClick = (UIEventListener.VoidDelegate)Delegate.Combine(rgSprite4.GetEventLis(false, true).onClick, new UIEventListener.VoidDelegate(this.OnOpenRule));
			RgSprite rgSprite5 = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "bg_5", 317f, -255f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite5.SetStyle (UIBasicSprite.Type.Sliced);
			rgSprite5.SetWH (270f, 85f);
			RgSprite tenSummonText = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Text/Text", "shilianzhaohuan", 323f, -239f, 5, UIWidget.Pivot.Center, 0f);
			RgSprite tenGemIcon = RgCreator.CreateSprite (this.mWinCont, "externalNGUI/Atlas/Base/Base", "gem_icon", 272f, -272f, 5, UIWidget.Pivot.Center, 0f);
			tenGemIcon.SetStyle (UIBasicSprite.Type.Sliced);
			tenGemIcon.SetWH (45f, 45f);
			RgLabel tenCostLabel = RgCreator.CreateText (this.mWinCont, "1800", 333f, -275f, 12, 27, UIWidget.Pivot.Center, 0f, 4209818623u);
			tenCostLabel.SetColor (Color.white);
			RgLabel tenPtLabel = RgCreator.CreateText (this.mWinCont, "[ffff00]+20[-]PT", 423f, -200f, 12, 14, UIWidget.Pivot.Center, 0f, 4209818623u);
	        RgSprite tPressTen = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "btn_3", 317f, -255f, 4, UIWidget.Pivot.Center, 0f);
	        tPressTen.SetStyle(UIBasicSprite.Type.Sliced);
	        tPressTen.SetWH(270f, 90f);
	        tPressTen.active = false;
			UIEventListener tenSummonListener = rgSprite5.GetEventLis (false, true);
			// Ten-pull button; parameter 10 routes SummonClick to the a=10 request.
			tenSummonListener.parameter = 10;
			tenSummonListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine (tenSummonListener.onClick, new UIEventListener.VoidDelegate (this.SummonClick));
	        tenSummonListener.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(tenSummonListener.onPress, new UIEventListener.BoolDelegate((_obj, _press) =>
	        {
	            tPressTen.active = _press;
	        }));
			RgTexture bannerTexture = RgCreator.CreateTexture (this.mWinCont, "externalNGUI/Textures/summon_texture_200009", "summon_texture_200009", -235f, 0f, 1, UIWidget.Pivot.Center);
			bannerTexture.SetWH (472f, 622f);
			// The three lists are built last so they are drawn onto the finished frame; each one
			// reads dRankGacha, which must already be loaded.
			this.AddUnitList ();
			this.AddAwardList ();
			this.AddInfo ();
		}

		public void SummonClick (GameObject _obj)
		{
			// Only a parameter of exactly 1 sends the single-pull request; every other value,
			// including 10, sends the ten-pull request.
			int num = (int)RgView.GetListener (_obj).parameter;
			if (num == 1) {
				// The request carries the current gacha id, so the summon targets whichever event
				// dRankGacha currently holds.
				RgNetwork.SendHttp (this.mRt, "action", "&key=u1&a=1&c=" + Dt.inst.dRankGacha.gachaid);
			} else {
				RgNetwork.SendHttp (this.mRt, "action", "&key=u1&a=10&c=" + Dt.inst.dRankGacha.gachaid);
			}
		}
		
		private void AddUnitList ()
		{
			this.mUnitListCont = UtilG.Destory<RgContainer> (this.mUnitListCont);
			this.mUnitListCont = RgCreator.CreateContainer (this.mWinCont, "mUnitListCont", 0f, 0f);
			// Masked horizontal strip (400×130) that clips the unit icons; the icons are parented
			// to it rather than to mUnitListCont.
			RgContainer rgCont = UtilUI.CreateMask (this.mWinCont, new Vector3(240f, 181f, 0f), new Vector4(0f, 0f, 400f, 130f), 8, 8, false, default(Vector2));
			for (int i = 0; i < Dt.inst.dRankGacha.cts.Count; i++) {
				// Slots are 90 units apart starting at -152: i=0 at -152, i=1 at -62, i=4 at 208;
				// items past the mask width are reached by dragging.
				RgContainer unitCont = RgCreator.CreateContainer (rgCont, "tCont", -152 + i * 90, 0f, 1, 0f);
				// tUnit is declared inside the loop, so each click closure captures its own unit
				// rather than the last one.
				RDUnit tUnit = RDUnit.GetBaseByKindId (Dt.inst.dRankGacha.cts[i].cid);
				UtilIcon.GetUnitIcon (tUnit, unitCont, 0f, 0f, 1, 1f, 0, null, false, true, false, null);
				RgSprite rgSprite = RgCreator.CreateSprite (unitCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
				// The near-transparent frame is the hit area: it receives clicks for ShowPet and
				// forwards drags to the scroll view.
				rgSprite.SetAlpha (0.02f);
				rgSprite.SetDragScroll (rgCont.parent.tf, UIScrollView.Movement.Horizontal);
				UIEventListener clickListener = rgSprite.GetEventLis (false, true);
				clickListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine (clickListener.onClick, new UIEventListener.VoidDelegate ((GameObject _obj) => {
					ShowPet(tUnit);
				}));
			}
		}

		private void PetPanel (RDUnit _unit)
		{
			// Resets the light angle again, as this panel renders a lit 3D model.
			World.mLight.transform.localEulerAngles = Vector3.zero;
			this.mPetPanelCont = UtilG.Destory<RgContainer> (this.mPetPanelCont);
			this.mPetPanelCont = RgCreator.CreateContainer (this.mWinCont, "mPetPanelCont", 0f, 0f, 0, 0f);
			// Depth 9 places the unit panel above the main window at 6.
			this.mPetPanelCont.SetPanel (false).depth = 9;
			this.mPetPanelCont.SetPanel (false).sortingOrder = 9;
			// Cover layer under the panel, drawn with its own color value.
			UtilUI.CreateCoverLayer (this.mPetPanelCont, 124u);
			RgSprite panelBg = RgCreator.CreateSprite (this.mPetPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, -14f, 0, UIWidget.Pivot.Center, 0f);
			panelBg.SetStyle (UIBasicSprite.Type.Sliced);
			panelBg.SetWH (620f, 515f);
			// Requesting a collider makes the panel background catch touches so they do not reach
			// the window underneath.
			panelBg.GetCollider ();
			RgSprite divider = RgCreator.CreateSprite (this.mPetPanelCont, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0f, 150f, 1, UIWidget.Pivot.Center, 0f);
			divider.SetStyle (UIBasicSprite.Type.Sliced);
			divider.SetWH (550f, 6f);
			RgLabel nameLabel = RgCreator.CreateText (this.mPetPanelCont, _unit.name, 0f, 185f, 1, 28, UIWidget.Pivot.Center, 0f, 4209818623u);
			// The name label's width positions the element icon (right pivot) 10 units left of the
			// centered name, and the star row 20 units to its right.
			RgSprite elementIcon = RgCreator.CreateSprite (this.mPetPanelCont, "externalNGUI/Atlas/Base/Base", "element_" + Cf.GetTexSuffixByElement (_unit.element), -10f - nameLabel.Width / 2f, 185f, 1, UIWidget.Pivot.Right, 0f);
			UWinTool.GetUnitStar (_unit, this.mPetPanelCont, nameLabel.Width / 2f + 20f, 185f, 1, 0, 20, false);
			// Only one preview model exists at a time; the old one is disposed before a new one is
			// created.
			if (this.mUnitGo != null) {
				this.mUnitGo.Dispose ();
			}
			this.mUnitGo = EPreFightUnit.Create (new Vector3 (0f, -180f, 0f), this, this.mPetPanelCont, _unit, true, 0f, -165f, -500f, 1f, true, false, true);
			this.mUnitGo.SetIdleAnim ();
			// A slight forward tilt of -10° on X so the model is seen from a bit above.
			this.mUnitGo.tf.localEulerAngles = new Vector3 (-10f, 0f, 0f);
			RgSprite shadow = RgCreator.CreateSprite (this.mPetPanelCont, "externalNGUI/Atlas/Base/Base", "ShadowPlanTex", 0f, -170f, 5, UIWidget.Pivot.Center, 0f);
			shadow.SetWH (180f, 64f);
			this.AddPetEffect (this.mPetPanelCont, _unit);
			// Large almost invisible sprite on top (depth 20) that takes drag input and turns it
			// into model rotation through UnitRoation.
			RgSprite rgSprite = RgCreator.CreateSprite (this.mPetPanelCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, -33f, 20, UIWidget.Pivot.Center, 0f);
			rgSprite.SetWH (300f, 300f);
			rgSprite.SetAlpha (0.005f);
			UIEventListener dragListener = rgSprite.GetEventLis (false, false);
			dragListener.onDrag = (UIEventListener.VectorDelegate)Delegate.Combine (dragListener.onDrag, new UIEventListener.VectorDelegate (this.UnitRoation));
			this.UnitProperty (_unit, this.mPetPanelCont);
			this.UnitSkill (_unit, this.mPetPanelCont);
			RgContainer iconCont = RgCreator.CreateContainer (this.mPetPanelCont, "tItem", 232f, 92.5f);
			UtilIcon.GetUnitIconImage (_unit, iconCont, 0f, 0f, 1, 1f, 0, null, null, true);
			RgSprite rgSprite2 = RgCreator.CreateSprite (iconCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetWH (80f, 80f);
			rgSprite2.SetAlpha (0.005f);
			UIEventListener wakeListener = rgSprite2.GetEventLis (false, false);
			// Press shows the wake tooltip and release destroys it, so the tooltip stays visible
			// only while the icon is held.
			wakeListener.onPress = (UIEventListener.BoolDelegate)Delegate.Combine (wakeListener.onPress, new UIEventListener.BoolDelegate ((GameObject _obj, bool _press) => {
				if (_press) {
					WakePanel (_unit, mPetPanelCont);
				} else {
					tWakePanel = UtilG.Destory<RgContainer> (tWakePanel);
				}
			}));
			RgSprite rgSprite3 = RgCreator.CreateSprite (this.mPetPanelCont, "externalNGUI/Atlas/Base/Base", "back_btn_1", 260f, 224f, 1, UIWidget.Pivot.Center, 0f);
			UIEventListener backListener = rgSprite3.GetEventLis (false, true);
			backListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine (backListener.onClick, new UIEventListener.VoidDelegate ((GameObject _obj) => {
				// Back destroys the whole unit panel, along with any tooltip parented under it.
				mPetPanelCont = UtilG.Destory<RgContainer> (mPetPanelCont);
			}));
			RgContainer evaluateBtnCont = RgCreator.CreateContainer (this.mPetPanelCont, "tEvaluateBtnCont", -255f, 110f, 5, 0f);
			RgSprite evaluateBtn = RgCreator.CreateSprite (evaluateBtnCont, "externalNGUI/Atlas/Base/Base", "bg_76", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			RgSprite evaluateText = RgCreator.CreateSprite (evaluateBtnCont, "externalNGUI/Atlas/Text/Text", "pingjia", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
			// Opens the evaluation view under the unit panel for this unit.
			evaluateBtn.GetEventLis (true, true).onClick = (UIEventListener.VoidDelegate)Delegate.Combine (evaluateBtn.GetEventLis (true, true).onClick, new UIEventListener.VoidDelegate ((GameObject _obj) => {
					UWinTool.UnitEvaluate (mPetPanelCont, _unit, 0f, 0f, 12, -1000f, true);
				}));
		}
		
		private void AddPetEffect (RgContainer _parent, RDUnit _unit)
		{
			GameObject gameObject = null;
			 string tEffectPath = string.Empty;
			string texSuffixByElement = Cf.GetTexSuffixByElement (_unit.element);
			// The effect path uses the element suffix twice and caps the star at 6: star 5 gives
			// "_LV05", star 7 also gives "_LV06".
			tEffectPath = string.Concat (new object[] {
				"juexingxiaoguo_",
				texSuffixByElement,
				"/juexingxiaoguo_",
				texSuffixByElement,
				"_LV0",
				(_unit.star <= 6) ? _unit.star : 6,
				"_jiaoxiaguang"
			});
			UtilG.Log ("tEffectPath = " + tEffectPath);
			// The ground glow plays only for units of 4 stars or more.
			if (_unit.star >= 4) {
				gameObject = Util3D.PlayParticleEffect (_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tEffectPath, new Vector3 (0f, -167f, -350f), -1f, -1f, true);
				// Particle prefabs are scaled by 57 and moved to the UI layer so they appear at UI
				// scale and are seen by the UI camera.
				gameObject.transform.localScale = new Vector3 (57f, 57f, 57f);
				UtilG.SetTreeLayer (gameObject.transform, "Layer_UI");
			}
			GameObject gameObject2 = null;
			string tEffectPath2 = string.Empty;
			tEffectPath2 = string.Concat (new object[] {
				"juexingxiaoguo_",
				texSuffixByElement,
				"/juexingxiaoguo_",
			   texSuffixByElement,
				"_LV0",
			   (_unit.star <= 6) ? _unit.star : 6,
				"_beihouyan"
			});
			// The back aura needs both an awakened-from unit and more than 4 stars, which is
			// stricter than the glow's condition.
			if (_unit.wakeFromData != null && _unit.star > 4) {
				gameObject2 = Util3D.PlayParticleEffect (_parent.tf, "Effect/Rg/Prefab/juexingxiaoguo_20150406/" + tEffectPath2, new Vector3 (0f, -175f, -350f), -1f, -1f, true);
				gameObject2.transform.localScale = new Vector3 (57f, 57f, 57f);
				UtilG.SetTreeLayer (gameObject2.transform, "Layer_UI");
			}
		}

		private void UnitProperty (RDUnit _unit, RgContainer _parent)
		{
			RgContainer propertyCont = RgCreator.CreateContainer (_parent, "tPropertyCont", 0f, 0f, 0, 0f);
			RgLabel maxLvLabel = RgCreator.CreateText (propertyCont, "Max Lv.", -285f, -107f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel hpLabel = RgCreator.CreateText (propertyCont, Lang.inst ().Get (1, 11, new object[0]), -285f, -139f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel atkLabel = RgCreator.CreateText (propertyCont, Lang.inst ().Get (1, 12, new object[0]), -285f, -170f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel defLabel = RgCreator.CreateText (propertyCont, Lang.inst ().Get (1, 13, new object[0]), -285f, -203f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			RgLabel speedLabel = RgCreator.CreateText (propertyCont, Lang.inst ().Get (1, 14, new object[0]), -285f, -234f, 1, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
			maxLvLabel.SetColor (4294416895u);
			hpLabel.SetColor (4294416895u);
			atkLabel.SetColor (4294416895u);
			defLabel.SetColor (4294416895u);
			speedLabel.SetColor (4294416895u);
			// Maps star count to max level, 15 + 5 × (star − 1): star 1 → 15, star 6 → 40. Stars
			// outside 1–6 make the indexer throw KeyNotFoundException.
			Dictionary<int, int> dictionary = new Dictionary<int, int> {
				{ 1, 15 },
				{ 2, 20 },
				{ 3, 25 },
				{ 4, 30 },
				{ 5, 35 },
				{ 6, 40 }
			};
			RgLabel maxLvValue = RgCreator.CreateText (propertyCont, "NGUI/Font/num", string.Empty + dictionary [(int)_unit.star], -123f, -107f, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			// HP, ATK and DEF are computed by UWinStrength.CurrentProperty at the unit's max level
			// for its star count and truncated to int.
			RgLabel hpValue = RgCreator.CreateText (propertyCont, "NGUI/Font/num", string.Empty + (int)UWinStrength.CurrentProperty (_unit, dictionary [(int)_unit.star]).hp, -123f, -139f, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			RgLabel atkValue = RgCreator.CreateText (propertyCont, "NGUI/Font/num", string.Empty + (int)UWinStrength.CurrentProperty (_unit, dictionary [(int)_unit.star]).atk, -123f, -170f, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			RgLabel defValue = RgCreator.CreateText (propertyCont, "NGUI/Font/num", string.Empty + (int)UWinStrength.CurrentProperty (_unit, dictionary [(int)_unit.star]).def, -123f, -203f, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			// The numeric font is not used for speed, because the text is replaced below with a
			// decimal seconds value and a unit suffix.
			RgLabel speedValue = RgCreator.CreateText (propertyCont, string.Empty + (int)UWinStrength.CurrentProperty (_unit, dictionary [(int)_unit.star]).atkSpeed, -70f, -234f, 1, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
			// Attack interval in seconds: the base value in milliseconds, falling back to atkSpeed
			// when the base is zero.
			float num = _unit.atkSpeedBase / 1000f;
			if (_unit.atkSpeedBase == 0f) {
				num = _unit.atkSpeed / 1000f;
			}
			// atkSpeedExt is a percent bonus that shortens the interval: base 1500 with ext 50
			// gives 1.5 / 1.5 = 1 second per attack, shown with two decimals.
			float num2 = 1f + _unit.atkSpeedExt / 100f;
			speedValue.Text = Math.Round ((double)(num / num2), 2) + "秒/次";
			string text = string.Empty;
			// Chooses the role label sprite; a kindFunc outside these six cases leaves the sprite
			// name empty.
			switch (_unit.kindFunc) {
			case Cf.AtkOrDef.Aid:
				text = "fuzhuxing";
				break;
			case Cf.AtkOrDef.Attack:
				text = "gongjixing";
				break;
			case Cf.AtkOrDef.Defence:
				text = "fangyuxing";
				break;
			case Cf.AtkOrDef.Power:
				text = "tilixing";
				break;
			case Cf.AtkOrDef.Doctor:
				text = "zhiliaoxing";
				break;
			case Cf.AtkOrDef.Material:
				text = "cailiaoxing";
				break;
			}
			// Material units show only the role sprite; the rest also show a range sprite, with
			// castRange ≤ 1 choosing the first name.
			if (_unit.kindFunc == Cf.AtkOrDef.Material) {
				RgSprite kindSprite = RgCreator.CreateSprite (propertyCont, "externalNGUI/Atlas/Text/Text", text, -248f, -73f);
			} else {
				string text2 = string.Empty;
				text2 = ((_unit.castRange <= 1) ? "jinzhan" : "yuancheng");
				RgSprite rangeSprite = RgCreator.CreateSprite (propertyCont, "externalNGUI/Atlas/Text/Text", text2, -247f, -73f, 1, UIWidget.Pivot.Center, 0f);
				RgSprite kindSprite = RgCreator.CreateSprite (propertyCont, "externalNGUI/Atlas/Text/Text", text, -154f, -73f, 1, UIWidget.Pivot.Center, 0f);
			}
		}
		
		private void UnitSkill (RDUnit _unit, RgContainer _parent)
		{
			RgContainer skillCont = RgCreator.CreateContainer (_parent, "tSkillCont", 171.7f, -205.6f, 2, 0f);
			// Skills come from the base record for the unit's kind, so base star counts decide
			// which skills count as unlocked.
			RDUnit bass = RDUnit.GetBaseByKindId (_unit.kindId);
			List<RDSkill> list = new List<RDSkill> ();
			for (int i = 0; i < bass.skillList.Count; i++) {
				// openCondition 99 marks a skill that counts only when the base unit has
				// wakeFromData; other skills unlock once the base star count reaches
				// openCondition.
				if (bass.skillList [i].openCondition == 99) {
					if (bass.wakeFromData != null) {
						list.Add (bass.skillList [i]);
					}
				} else if (bass.star >= bass.skillList [i].openCondition) {
					list.Add (bass.skillList [i]);
				}
			}
			// The leader skill is added last, under the same star gate, when the unit has one.
			if (bass.leaderSkill != null && bass.star >= bass.leaderSkill.openCondition) {
				list.Add (bass.leaderSkill);
			}
			if (list != null) {
				int num = 0;
				int num2 = 0;
				for (int j = 0; j < list.Count; j++) {
					// Two icons per row: the column goes 85 then 0, and after each odd index the
					// row advances by 93 upward (j=0 at (85,0), j=1 at (0,0), j=2 at (85,93)).
					RgContainer skillIcon = UtilIcon.SkillFightCont2 (list [j], skillCont, 85 - num * 85, num2 * 93, 2, new UIEventListener.BoolDelegate (this.SkillPress), list [j], true, -62f, false);
					skillIcon.SetScale (0.75f);
					num++;
					if (j % 2 == 1 && j != 0) {
						num = 0;
						num2++;
					}
				}
			}
		}
		
		private void WakePanel (RDUnit rdunit, RgContainer _parent)
		{
			this.tWakePanel = UtilG.Destory<RgContainer> (this.tWakePanel);
			// The tooltip is pushed to -800 on Z and given depth 10 so it appears above the unit
			// panel.
			this.tWakePanel = RgCreator.CreateContainer (_parent, "tWakePanel", 26f, 80f, 0, -800f);
			this.tWakePanel.SetPanel (false).depth = 10;
			this.tWakePanel.SetPanel (false).sortingOrder = 10;
			RDUnit rDUnit = null;
			// Compares the pre-wake unit with its wake result: the unit itself if it has a wake
			// result, otherwise the unit it was awakened from.
			if (rdunit.wakeResultData != null) {
				rDUnit = rdunit;
			} else if (rdunit.wakeFromData != null) {
				rDUnit = rdunit.wakeFromData;
			}
			// The tooltip is drawn only when waking adds skills; otherwise tWakePanel stays an
			// empty container.
			if (rDUnit != null && rDUnit.wakeResultData.skillList.Count > rDUnit.skillList.Count) {
				RDSkill rDSkill = null;
				for (int i = 0; i < rDUnit.wakeResultData.skillList.Count; i++) {
					// Looks for the first skill of the wake result whose id is not in the pre-wake
					// list; a match sets num to 0, so only a positive unmatched id is chosen.
					int num = rDUnit.wakeResultData.skillList [i].id;
					for (int j = 0; j < rDUnit.skillList.Count; j++) {
						if (num == rDUnit.skillList [j].id) {
							num = 0;
							break;
						}
					}
					if (num > 0) {
						rDSkill = rDUnit.wakeResultData.skillList [i];
						break;
					}
				}
				RgSprite bg = RgCreator.CreateSprite (this.tWakePanel, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0f, 5f, 1, UIWidget.Pivot.Center, 0f);
				bg.SetStyle (UIBasicSprite.Type.Sliced);
				bg.SetWH (300f, 100f);
				RgSprite bar = RgCreator.CreateSprite (this.tWakePanel, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0f, 20f, 1, UIWidget.Pivot.Center, 0f);
				bar.SetStyle (UIBasicSprite.Type.Sliced);
				bar.SetWH (270f, 6f);
				RgSprite leftFlag = RgCreator.CreateSprite (this.tWakePanel, "externalNGUI/Atlas/Base/Base", "flag_30", -130f, 34f, 1, UIWidget.Pivot.Center, 0f);
				RgSprite rightFlag = RgCreator.CreateSprite (this.tWakePanel, "externalNGUI/Atlas/Base/Base", "flag_30", 130f, 34f, 1, UIWidget.Pivot.Center, 0f);
				if (rDSkill != null) {
					RgLabel skillLabel = RgCreator.CreateText (this.tWakePanel, Lang.inst ().Get (2, 359, new object[0]) + "：[" + rDSkill.name + "]", 0f, -2f, 2, 16, UIWidget.Pivot.Center, 0f, 4209818623u);
					skillLabel.SetMaxWidth (258);
					// The title differs depending on whether the shown unit is already awakened
					// (has wakeFromData) or can still awaken (has wakeResultData).
					if (rdunit.wakeFromData != null) {
						RgLabel titleLabel = RgCreator.CreateText (this.tWakePanel, Lang.inst ().Get (2, 362, new object[0]), 0f, 34f, 2, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
						titleLabel.SetColor (Color.yellow);
					} else if (rdunit.wakeResultData != null) {
						RgLabel titleLabel = RgCreator.CreateText (this.tWakePanel, Lang.inst ().Get (2, 381, new object[0]), 0f, 34f, 2, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
						titleLabel.SetColor (Color.yellow);
					}
				} else {
					// Used when no new skill id was found even though the result has more skills.
					RgLabel noSkillLabel = RgCreator.CreateText (this.tWakePanel, Lang.inst ().Get (2, 382, new object[0]), 0f, -2f, 2, 16, UIWidget.Pivot.Center, 0f, 4209818623u);
					noSkillLabel.SetMaxWidth (258);
				}
				RgLabel hintLabel = RgCreator.CreateText (this.tWakePanel, Lang.inst ().Get (2, 383, new object[0]), 0f, -24f, 2, 16, UIWidget.Pivot.Center, 0f, 4209818623u);
				hintLabel.SetMaxWidth (258);
			}
		}
		
		private void SkillPress (GameObject _obj, bool _press)
		{
			// The listener parameter is the RDSkill passed to SkillFightCont2 in UnitSkill.
			RDSkill rDSkill = (RDSkill)RgView.GetListener (_obj).parameter;
			if (_press) {
				this.mSkillPanel = UtilG.Destory<RgContainer> (this.mSkillPanel);
				// Depth 12 puts the skill tooltip above both the unit panel and the wake tooltip.
				this.mSkillPanel = RgCreator.CreateContainer (this.mPetPanelCont, "mSkillPanel", 0f, -100f, 0, -800f);
				this.mSkillPanel.SetPanel (false).depth = 12;
				this.mSkillPanel.SetPanel (false).sortingOrder = 12;
				RgSprite bg = RgCreator.CreateSprite (this.mSkillPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_8", 0f, 60f, 1, UIWidget.Pivot.Top, 0f);
				bg.SetStyle (UIBasicSprite.Type.Sliced);
				RgSprite leftFlag = RgCreator.CreateSprite (this.mSkillPanel, "externalNGUI/Atlas/Base/Base", "flag_30", -130f, 33f);
				RgSprite rightFlag = RgCreator.CreateSprite (this.mSkillPanel, "externalNGUI/Atlas/Base/Base", "flag_30", 130f, 33f);
				RgSprite bar = RgCreator.CreateSprite (this.mSkillPanel, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0f, 15f, 1, UIWidget.Pivot.Center, 0f);
				bar.SetStyle (UIBasicSprite.Type.Sliced);
				bar.SetWH (270f, 6f);
				RgLabel nameLabel = RgCreator.CreateText (this.mSkillPanel, rDSkill.name, 0f, 34f, 32, 21, UIWidget.Pivot.Center, 0f, 4209818623u);
				nameLabel.SetMaxLines (1);
				nameLabel.SetMaxWidth (160);
				nameLabel.SetColor (Color.yellow);
				RgLabel descLabel = RgCreator.CreateText (this.mSkillPanel, rDSkill.desc, -130f, 0f, 22, 16, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
				descLabel.SetMaxWidth (260);
				descLabel.SpacingY = 10;
				UtilG.Log (string.Concat (new object[] {
					"_skill.desc.Length / 260 + 1======",
					rDSkill.desc.Length,
					"======",
					rDSkill.desc.Length * 16 / 260 + 1
				}));
				// Height is estimated from text length at about 16 units per character in a
				// 260-wide box with integer division: 40 characters give 640/260 = 2, plus 1 is 3
				// lines, so 3 × 26 + 60 = 138.
				bg.SetWH (300f, (float)((rDSkill.desc.Length * 16 / 260 + 1) * 26 + 60));
			} else {
				// Release destroys the tooltip, so it lasts only as long as the press.
				this.mSkillPanel = UtilG.Destory<RgContainer> (this.mSkillPanel);
			}
		}
		
		private void UnitRoation (GameObject _obj, Vector2 delta)
		{
			if (this.mUnitGo != null) {
				// Horizontal drag spins the model around its vertical axis, opposite to the drag's
				// X delta, one degree per unit of delta.
				this.mUnitGo.tf.Rotate (Vector3.up, -delta.x);
			}
		}
		
		/// <summary>
		/// Public entry point to the unit detail panel, used by the unit strip's click handlers.
		/// </summary>
		public void ShowPet (RDUnit _rdUnit)
		{
			this.PetPanel (_rdUnit);
		}
		
		private void AddInfo ()
		{
			this.mInfoCont = UtilG.Destory<RgContainer> (this.mInfoCont);
			this.mInfoCont = RgCreator.CreateContainer (this.mWinCont, "mInfoCont", 0f, 15f, 0, 0f);
			RgLabel ptTitleLabel = RgCreator.CreateText (this.mInfoCont, Lang.inst ().Get (2, 1531, new object[0]), 94f, 39f, 12, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
			RgSprite barBg = RgCreator.CreateSprite (this.mInfoCont, "externalNGUI/Atlas/Base/Base", "exp_bar", 140f, 39f, 3, UIWidget.Pivot.Left, 0f);
			barBg.SetStyle (UIBasicSprite.Type.Sliced);
			barBg.SetWH (160f, 24f);
			RgSprite barFill = RgCreator.CreateSprite (this.mInfoCont, "externalNGUI/Atlas/Base/Base", "exp_bar_3", 140f, 39f, 4, UIWidget.Pivot.Left, 0f);
			float num = 0f;
	        int rate = 0;
			// Percent is userpt × 100 / clear in integer math; the bar is 1.6 units per percent,
			// so 160 at 100%: userpt 30 with clear 120 gives 25% and width 40.
			if (Dt.inst.dRankGacha.clear > 0) {
	            rate = Dt.inst.dRankGacha.userpt * 100 / Dt.inst.dRankGacha.clear;
	            num = 1.6f * (Dt.inst.dRankGacha.userpt * 100 / Dt.inst.dRankGacha.clear);
			} else {
				// When clear is not positive, division is skipped and the bar and percent stay at
				// 0.
				UtilG.LogWarning ("RankGacha TP上限值错误！！！");
			}
			barFill.SetStyle (UIBasicSprite.Type.Sliced);
			barFill.SetWH (num, 24f);
	        // A zero-width sliced sprite may still draw its borders, so the fill is hidden
	        // outright when the user has no points.
	        if (Dt.inst.dRankGacha.userpt == 0)
	        {
	            barFill.go.SetActive(false);
	        }
	        else
	        {
	            barFill.go.SetActive(true);
	        }
	        RgLabel rateLabel = RgCreator.CreateText(this.mInfoCont, rate.ToString() + "%", 220f, 39f, 13, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
			string text = "[ffff00]{0}[-] PT";
			RgLabel ptLabel = RgCreator.CreateText (this.mInfoCont, string.Format (text, Dt.inst.dRankGacha.userpt), 336f, 39f, 14, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
			RgLabel descLabel = RgCreator.CreateText (this.mInfoCont, Lang.inst ().Get (2, 1534, new object[0]), 246f, -10f, 15, 23, UIWidget.Pivot.Center, 0f, 4209818623u);
			descLabel.Alignment = NGUIText.Alignment.Left;
			// Gradient text whose content shrinks to fit the 420×50 box.
			descLabel.SetGradient (4290888191u, 64814591u);
			descLabel.Overflow = UILabel.Overflow.ShrinkContent;
			descLabel.SetWH (420f, 50f);
		}
		
		private void AddAwardList ()
		{
			this.mAwardListCont = UtilG.Destory<RgContainer> (this.mAwardListCont);
			this.mAwardListCont = RgCreator.CreateContainer (this.mWinCont, "mAwardListCont", 0f, 0f, 0, 0f);
			// Second masked strip for rewards, laid out like the unit strip with 90-unit slots
			// from -152.
			RgContainer rgCont = UtilUI.CreateMask (this.mWinCont, new Vector3(240f, -112f, 0f), new Vector4(0f, 0f, 400f, 130f), 8, 8, false, default(Vector2));
			for (int i = 0; i < Dt.inst.dRankGacha.rts.Count; i++) {
				RgContainer awardCont = RgCreator.CreateContainer (rgCont, "tCont", -152 + i * 90, 0f, 1, 0f);
				RgSprite frame = RgCreator.CreateSprite (awardCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
				// Both the slot and the icon forward drags so the strip scrolls whichever one is
				// touched.
				awardCont.SetDragScroll (rgCont.parent.tf, UIScrollView.Movement.Horizontal);
				int iid = Dt.inst.dRankGacha.rts[i].iid;
				int num = Dt.inst.dRankGacha.rts[i].num;
				int stype = Dt.inst.dRankGacha.rts[i].type;
	            RgSprite itemIcon = UWinTool.CreateGachaItemIcon(awardCont, stype, iid, num, num, 0f, 0f, 3, 1f);
	            itemIcon.SetDragScroll(rgCont.parent.tf, UIScrollView.Movement.Horizontal);
				// Long-pressing a reward opens its detail through the shared long-press helper,
				// anchored under mAwardListCont.
				UWinLongPress.Instance.SetLongPress (this.mAwardListCont, itemIcon, 240, 34, iid, stype, num, num);
				// Each slot shows the point threshold for its reward, formatted into a localized
				// template.
				RgLabel ptLabel = RgCreator.CreateText (awardCont, string.Format (Lang.inst ().Get (2, 1522, new object[0]), Dt.inst.dRankGacha.rts[i].pt), 2f, -57f, 10, 15, UIWidget.Pivot.Center, 0f, 4209818623u);
				ptLabel.SetColor (Color.white);
				RgSprite hook = RgCreator.CreateSprite (awardCont, "externalNGUI/Atlas/Base/Base", "hook_1", 38f, -30f, 10, UIWidget.Pivot.Center, 0f);
				// The check mark appears once the user's points reach that reward's threshold.
				hook.active = (Dt.inst.dRankGacha.userpt >= Dt.inst.dRankGacha.rts [i].pt);
			}
		}
		
		/// <summary>
		/// Refreshes the timed part of the window; it is built separately from Init's static
		/// layout.
		/// </summary>
		public void UpdateContents ()
		{
			this.UpdateTimeCount ();
		}
		
		private void UpdateTimeCount ()
		{
			if (this.mTimeCountCont != null) {
				// Old countdown container is destroyed before a new one is made, so repeated
				// refreshes do not stack timers or bars.
				UtilG.Destory<RgContainer> (this.mTimeCountCont);
			}
			this.mTimeCountCont = RgCreator.CreateContainer (this.mWinCont, "mTimeCountCont", 0f, 0f);
			this.mSecond = Dt.inst.dRankGacha.etime;
			// tRate is bar width per second of the event's full span (426 / (end − start)); it
			// stays 0 for a non-positive span, which keeps the bar empty.
			int i = Dt.inst.dRankGacha.end - Dt.inst.dRankGacha.start;
			float tRate = 0f;
			if (i > 0) {
				tRate = 426f / (float)i;
			}
			// Remaining time in days; more than one day left chooses static text, otherwise a live
			// countdown.
			float num = this.mSecond / 86400f;
			RgSprite bg = RgCreator.CreateSprite (this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -235f, -258f, 2, UIWidget.Pivot.Center, 0f);
			bg.SetStyle (UIBasicSprite.Type.Sliced);
			bg.SetWH (450f, 80f);
			bg.SetAlpha (0.8f);
			RgSprite barBg = RgCreator.CreateSprite (this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_94", -235f, -276f, 3, UIWidget.Pivot.Center, 0f);
			barBg.SetStyle (UIBasicSprite.Type.Sliced);
			barBg.SetWH (426f, 26f);
	        RgSprite barFrame = RgCreator.CreateSprite(this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_92", -235f, -276f, 5, UIWidget.Pivot.Center, 0f);
			barFrame.SetStyle (UIBasicSprite.Type.Sliced);
			barFrame.SetWH (426f, 26f);
			RgSprite tTimeBar = RgCreator.CreateSprite (this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_93", -448f, -276f, 4, UIWidget.Pivot.Left, 0f);
			tTimeBar.SetStyle (UIBasicSprite.Type.Sliced);
			tTimeBar.SetWH (426f, 26f);
			RgLabel titleLabel = RgCreator.CreateText (this.mTimeCountCont, Lang.inst ().Get (2, 1509, new object[0]), -447f, -245f, 3, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
			titleLabel.SetColor (Color.yellow);
			RgLabel tTimeText = RgCreator.CreateText (this.mTimeCountCont, string.Empty, -235f, -276f, 6, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
	        if (num > 1f) {
				// Shows only days and hours, with no timer: 200000 seconds is 2.31 days, shown as
				// 2 days 7 hours.
				TimeSpan span = new TimeSpan (0, 0, this.mSecond);
				tTimeText.Text = string.Concat (new object[] {
					span.Days,
					Lang.inst ().Get (2, 87, new object[0]),
					span.Hours,
					Lang.inst ().Get (2, 157, new object[0])
				});
				// The bar width is proportional to remaining time, so it shrinks toward zero as
				// the event nears its end.
				tTimeBar.Width = tRate * (float)this.mSecond;
			} else {
				// One tick per second lowers mSecond, stopping at zero.
				MDele.MCallback countDown = delegate 
	            {
					if (this.mSecond > 0) {
						this.mSecond--;
					}
				};
				this.mTimeCountCont.RegisterTimedUpdate (countDown, 1f, true);
				// Set to null first so the closure can refer to itself when unregistering.
				MDele.MCallback refreshText = null;
				refreshText = delegate 
	            {
					// At zero both timers are unregistered and the fixed end-of-event text
					// replaces the countdown.
					if (mSecond <= 0) {
						this.mTimeCountCont.UnRegisterTimedUpdate (countDown);
						this.mTimeCountCont.UnRegisterTimedUpdate (refreshText);
						tTimeText.Text = "活动结束了";
						return;
					}
					// Under one day, hours, minutes and seconds are shown, and the bar is updated
					// on each tick.
					TimeSpan ts = new TimeSpan(0, 0, mSecond);
					tTimeText.Text = string.Concat(new object[]
					{
						ts.Hours,
						Lang.inst().Get(2, 157),
						ts.Minutes,
						Lang.inst().Get(2, 158),
						ts.Seconds,
						Lang.inst().Get(2, 159)
					});
					tTimeBar.Width = tRate * mSecond;
				};
				this.mTimeCountCont.RegisterTimedUpdate (refreshText, 1f, true);
				// Handles a countdown already at zero at build time, so the end text appears at
				// once rather than after the first tick.
				if (this.mSecond <= 0) {
					this.mTimeCountCont.UnRegisterTimedUpdate (countDown);
					this.mTimeCountCont.UnRegisterTimedUpdate (refreshText);
					tTimeText.Text = "活动结束了";
				}
			}
		}

	    public void OnOpenRule(GameObject _go)
	    {
	        // The rule window is refreshed through mRt before its board is shown.
	        mRt.UpdateWinAWardRule();
	        mRt.uWinAwardRule.ShowRuleBoard(0);//显示排位召唤说明
	    }

		public override void CloseWin (GameObject _go)
		{
			// Exit effect first; the callback restores the light to (0, 20, 0), runs the base
			// close, then tells mRt to remove this window, in that order.
			UtilUI.SetWinNewEffect3(mWinCont, delegate()
	        {
	            World.mLight.transform.localEulerAngles = new Vector3(0f, 20f, 0f);
	            base.CloseWin(_go);//关闭
	            this.mRt.RemoveWinSummonRankGacha();
	        });
		}
	}
}
