/*
 * Builds and runs a treasure summon window: Init draws the fixed frame, art and buttons once, and
 * UpdateContents must then be called to fill the reward rows, the countdown and the button
 * captions from Dt.inst.dPlusGacha. Clicking a summon button sends an HTTP action whose count
 * comes from the listener parameter (1 or 10) and whose activity id is the one UpdateList last
 * stored, so clicks do nothing until an update has set a nonzero id. The reward rows, the
 * highlight sprite and the countdown each live in their own container, which is destroyed and
 * rebuilt on every refresh. Opening sets the world light to zero rotation and closing sets it to
 * (0, 20, 0).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExtraAward = com.rg.VeldeTor.DNetPlusGacha.ExtraAward;
using UnityEngine;

namespace com.rg.VeldeTor
{
	public class UWinSummonTreasure : UWin
	{
		private UMain mMain;

		private RgContainer mUICont;

		private RgContainer mWinCont;

		private RgContainer mAwardPool;

		private RgContainer mTimeCountCont;

		private RgSprite mLightItem;

		private RgLabel mOneSummonWord;

		private RgLabel mTenSummonWord;

		/// <summary>
		/// Activity id sent with summon requests; stays 0 until UpdateList reads a gachaid, and
		/// OnClickSummonBtn ignores clicks while it is 0.
		/// </summary>
		private int mActId;

		/// <summary>
		/// Remaining seconds of the activity; the starting 120 is replaced by etime in
		/// UpdateTimeCount, and the countdown callbacks then decrement it in place.
		/// </summary>
		private int mSecond = 120;

		public UWinSummonTreasure()
		{
		}

		public override void Init(UMain _uMain)
		{
			this.mMain = _uMain;
			this.AddStatic();
			// The entry effect runs only when AddStatic produced a container with a live
			// transform.
			if (this.mWinCont != null && this.mWinCont.tf != null)
			{
				UtilUI.SetWinNewEffect2(this.mWinCont, null);
			}
		}

		private void AddStatic()
		{
			// Zero rotation while the window is open; CloseWin sets the light back to (0, 20, 0).
			World.mLight.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			// Any earlier window container is destroyed first, so calling AddStatic again does not
			// stack two copies of the static layout.
			this.mWinCont = UtilG.Destory<RgContainer>(this.mWinCont);
			this.mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0, 0f);
			UIPanel panel = this.mWinCont.SetPanel(false);
			// The panel depth decides how this window sorts against other NGUI panels.
			panel.depth = 6;
			UtilUI.CreateColorCoverLayer(this.mWinCont, 1f);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 242f, -6f, 1, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(458f, 626f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 238f, 188f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(424f, 116f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 248f, 290f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite3.SetWH(294f, 48f);
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Text/Text", "treasuretitle", 248f, 296f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite4.SetScale(0.6f);
			RgLabel rgLabel = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 1514, new object[0]), 239f, 246f, 12, 22, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel.SetColor(Color.white);
			RgSprite rgSprite5 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 238f, 246f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite5.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite5.SetWH(208f, 34f);
			RgLabel rgLabel2 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 1515, new object[0]), 100f, 76f, 12, 22, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel2.SetColor(Color.white);
			RgLabel rgLabel3 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 1516, new object[0]), 264f, 76f, 12, 22, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel3.SetColor(Color.white);
			RgSprite rgSprite6 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 238f, -40f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite6.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite6.SetWH(424f, 292f);
			RgSprite rgSprite7 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 238f, -65f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite7.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite7.SetWH(424f, 240f);
			RgLabel rgLabel4 = RgCreator.CreateText(this.mWinCont, Lang.inst().Get(2, 1518, new object[0]), 233f, 190f, 3, 22, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel4.Overflow = UILabel.Overflow.ShrinkContent;
			rgLabel4.SetWH(400f, 90f);
			rgLabel4.SetColor(Color.white);
			RgTexture rgTexture = RgCreator.CreateTexture(this.mWinCont, "externalNGUI/Textures/summon_texture_200012", "summon_texture_200012", -235f, 0f, 1, UIWidget.Pivot.Center);
			rgTexture.SetWH(472f, 622f);
			// Summon buttons are added here, so sprites created after this call (the help flags
			// and back button) belong to the same container but are created later.
			this.AddSummonBtn();
			RgSprite rgSprite8 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "flag_123", -443f, 286f, 2, UIWidget.Pivot.Center, 0f);
			// The two help sprites overlap at almost the same spot and share the same handler, so
			// a click on either opens the rules board.
			rgSprite8.GetEventLis(false, true, null).onClick += new UIEventListener.VoidDelegate(this.OnClickQuestion);
			RgSprite rgSprite9 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "flag_118", -444f, 287f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite9.SetScale(0.6f);
			rgSprite9.GetEventLis(false, true, null).onClick += new UIEventListener.VoidDelegate(this.OnClickQuestion);
			RgSprite rgSprite10 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "back_btn_1", 418f, 284f, 2, UIWidget.Pivot.Center, 0f);
			UIEventListener eventLis = rgSprite10.GetEventLis(false, true, null);
			eventLis.onClick += new UIEventListener.VoidDelegate(this.CloseWin);
		}

		private void AddSummonBtn()
		{
			// Both button groups sit in one parent container and are shifted by their own x
			// offsets.
			RgContainer rgContainer = RgCreator.CreateContainer(this.mWinCont, "tSummonBtnCont", 0f, 0f, 0, 0f);
			RgContainer rgContainer2 = RgCreator.CreateContainer(rgContainer, "tOneSummonBtn", -7f, 0f, 0, 0f);
			// The single-summon group is built in full but hidden, so only the ten-summon button
			// is visible and clickable.
			rgContainer2.active = false;
			RgContainer rgContainer3 = RgCreator.CreateContainer(rgContainer, "tTenSummonBtn", -74f, 0f, 0, 0f);
			RgSprite rgSprite = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_5", 104f, -255f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "zhaohuan", 104f, -236f, 5, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "gem_icon", 82f, -272f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite3.SetWH(45f, 45f);
			RgLabel rgLabel = RgCreator.CreateText(rgContainer2, "200", 130f, -272f, 12, 27, UIWidget.Pivot.Center, 0f, 4209818623u);
			// Highlight overlay on a higher layer than the button background, shown only while the
			// press handler reports the button held down.
			RgSprite tPress = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_1", 104f, -255f, 4, UIWidget.Pivot.Center, 0f);
			tPress.active = false;
			UIEventListener eventLis = rgSprite.GetEventLis(false, true, null);
			// The listener parameter carries the summon count that OnClickSummonBtn reads back and
			// sends as the "a" value.
			eventLis.parameter = 1;
			eventLis.onClick += new UIEventListener.VoidDelegate(this.OnClickSummonBtn);
			eventLis.onPress += delegate(GameObject _obj, bool _press)
			{
				tPress.active = _press;
			};
			this.mOneSummonWord = RgCreator.CreateText(rgContainer2, Lang.inst().Get(2, 1520, new object[0]), 97f, -200f, 6, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
			this.mOneSummonWord.SetColor(Color.white);
			RgSprite rgSprite4 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "bg_5", 317f, -255f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite4.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite4.SetWH(426f, 85f);
			RgSprite rgSprite5 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Text/Text", "shilianzhaohuan", 323f, -236f, 5, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite6 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "gem_icon", 284f, -272f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite6.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite6.SetWH(45f, 45f);
			RgLabel rgLabel2 = RgCreator.CreateText(rgContainer3, "1800", 340f, -272f, 12, 27, UIWidget.Pivot.Center, 0f, 4209818623u);
			RgSprite tPressTen = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "btn_3", 317f, -255f, 4, UIWidget.Pivot.Center, 0f);
			tPressTen.SetStyle(UIBasicSprite.Type.Sliced);
			tPressTen.SetWH(426f, 90f);
			tPressTen.active = false;
			UIEventListener eventLis2 = rgSprite4.GetEventLis(false, true, null);
			eventLis2.parameter = 10;
			eventLis2.onClick += new UIEventListener.VoidDelegate(this.OnClickSummonBtn);
			eventLis2.onPress += delegate(GameObject _obj, bool _press)
			{
				tPressTen.active = _press;
				// Pressing or releasing the ten-summon button also makes its caption visible,
				// whatever Dt.isClickMakeCard was when the button was built.
				this.mTenSummonWord.active = true;
			};
			this.mTenSummonWord = RgCreator.CreateText(rgContainer3, Lang.inst().Get(2, 1520, new object[0]), 320f, -200f, 6, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
			this.mTenSummonWord.SetColor(Color.white);
			// The caption starts hidden and is shown only when Dt.isClickMakeCard is set at build
			// time or after the button is first pressed.
			this.mTenSummonWord.active = false;
			if (Dt.isClickMakeCard)
			{
				this.mTenSummonWord.active = true;
			}
		}

		private void OnClickSummonBtn(GameObject _go)
		{
			// No request is sent before UpdateList has stored a nonzero activity id.
			if (this.mActId == 0)
			{
				return;
			}
			int num = (int)RgView.GetListener(_go).parameter;
			// Example: a ten-summon click with activity 7 sends "&key=u4&a=10&c=7".
			string cmd = string.Format("&key=u4&a={0}&c={1}", num, this.mActId);
			RgNetwork.SendHttp(this.mMain, "action", cmd, 0);
		}

		/// <summary>
		/// Order matters only in that UpdateList sets mActId, which the buttons need; the countdown
		/// and captions read dPlusGacha on their own.
		/// </summary>
		public void UpdateContents()
		{
			this.UpdateList();
			this.UpdateTimeCount();
			this.UpdateSummonBtnWord();
		}

		private void UpdateSummonBtnWord()
		{
			// Both captions use the same localized format text, filled with the once and ten
			// values from dPlusGacha.
			string text = string.Format(Lang.inst().Get(2, 1513, new object[0]), Dt.inst.dPlusGacha.once);
			this.mOneSummonWord.Text = text;
			string text2 = string.Format(Lang.inst().Get(2, 1513, new object[0]), Dt.inst.dPlusGacha.ten);
			this.mTenSummonWord.Text = text2;
		}

		/// <summary>
		/// Groups awards by seq and returns the groups that have more than one award first, then
		/// the single-award groups, each as its own list. GroupBy keeps the order in which keys
		/// first appear, so with input already sorted by seq, seqs [1, 2, 2, 3] give [[2, 2], [1],
		/// [3]]. An empty input gives an empty list.
		/// </summary>
		private List<List<ExtraAward>> HandleData(List<ExtraAward> passAwards)
		{
			List<ExtraAward> list = new List<ExtraAward>();
			// Grouping runs over a copy, so the caller's list is not changed here.
			list.AddRange(passAwards);
			IEnumerable<IGrouping<int, ExtraAward>> source = from award in list
			group award by award.seq into g
			where g.Count<ExtraAward>() > 1
			select g;
			List<List<ExtraAward>> collection = Enumerable.ToList<List<ExtraAward>>(Enumerable.Select<IGrouping<int, ExtraAward>, List<ExtraAward>>(source, (IGrouping<int, ExtraAward> awards) => Enumerable.ToList<ExtraAward>(awards)));
			IEnumerable<IGrouping<int, ExtraAward>> source2 = from singleAward in list
			group singleAward by singleAward.seq into g
			where g.Count<ExtraAward>() == 1
			select g;
			List<List<ExtraAward>> list2 = Enumerable.ToList<List<ExtraAward>>(Enumerable.Select<IGrouping<int, ExtraAward>, List<ExtraAward>>(source2, (IGrouping<int, ExtraAward> singleAwards) => Enumerable.ToList<ExtraAward>(singleAwards)));
			collection.AddRange(list2);
			return collection;
		}

		private void UpdateList()
		{
			// The id is stored before the empty-list check, so summon clicks work even when there
			// are no rewards to list.
			this.mActId = Dt.inst.dPlusGacha.gachaid;
			List<ExtraAward> rts = Dt.inst.dPlusGacha.rts;
			// With no reward data the old rows are kept and nothing is rebuilt.
			if (rts == null || rts.Count == 0)
			{
				UtilG.Log("宝藏抽卡列表数据为null------->");
				return;
			}
			if (this.mAwardPool != null)
			{
				UtilG.Destory<RgContainer>(this.mAwardPool);
			}
			// Sorting by seq in place puts HandleData's groups in ascending seq order inside both
			// its multi-award and single-award parts.
			rts.Sort((ExtraAward a, ExtraAward b) => a.seq.CompareTo(b.seq));
			this.mAwardPool = RgCreator.CreateContainer(this.mWinCont, "mAwardPool", 240f, -18f, 0, 0f);
			// Rows go under a clipping mask whose parent holds the panel; every row sprite and
			// icon is tied to that transform so dragging them scrolls the list vertically.
			RgContainer tScrollMask = UtilUI.CreateMask(this.mAwardPool, Vector3.zero, new Vector4(0f, -45f, 412f, 220f), 7, 7, true, default(Vector2));
			UIPanel uIPanel = tScrollMask.parent.SetPanel(false);
			uIPanel.clipOffset = new Vector2(uIPanel.clipOffset.x, uIPanel.clipOffset.y);
			List<List<ExtraAward>> handledData = this.HandleData(rts);
			// Row spacing in pixels: row i sits at y = 17 - i * 94, so row 2 is at -171.
			int num = 94;
			int count = handledData.Count;
			for (int i = 0; i < count; i++)
			{
				RgContainer ccont = RgCreator.CreateContainer(tScrollMask, "tBarCont", -2f, (float)(17 - i * num), 0, 0f);
				// Each row's contents are built inside a frame-delayed callback whose delay
				// argument is i + 1, so later rows get a larger delay. The row index and container
				// are passed through the parameter array and cast back inside the callback.
				ccont.RegisterFrameDelay(delegate(object[] _param)
				{
					int num2 = (int)_param[0];
					RgContainer rgContainer = (RgContainer)_param[1];
					RgSprite rgSprite = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_11", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
					rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
					rgSprite.SetWH(402f, 90f);
					rgSprite.SetDragScroll(tScrollMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
					// The listener's parameter is the row container, the value OnClickCell casts
					// back to place its highlight.
					UIEventListener eventLis = rgSprite.GetEventLis(true, true, rgContainer);
					eventLis.parameter = rgContainer;
					// The row title is the group's seq followed by a fixed suffix; every award in
					// a group shares that seq, so the first entry stands for the row.
					RgLabel rgLabel = RgCreator.CreateText(rgContainer, (handledData[num2][0].seq + "等"), -140f, 4f, 2, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
					int num3 = 0;
					while (num3 < handledData[num2].Count)
					{
						int type = handledData[num2][num3].type;
						int iid = handledData[num2][num3].iid;
						int num4 = handledData[num2][num3].num;
						int rest = handledData[num2][num3].rest;
						int count2 = handledData[num2][num3].count;
						// Icons are 116 pixels apart starting at x = -30, so the third award
						// (index 2) is at 202. The same num is passed as both count arguments.
						RgSprite rgSprite2 = UWinTool.CreateGachaItemIcon(rgContainer, type, iid, num4, num4, -30 + num3 * 116, 8f, 2, 0.8f);
						rgSprite2.SetDragScroll(tScrollMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
						// Long-pressing an icon is routed through the shared long-press handler
						// with the award's id, type and amount.
						UWinLongPress.Instance.SetLongPress(this.mAwardPool, rgSprite2, 0, 164, iid, type, num4, num4);
						// Shows rest over count for this award, e.g. 3 of 10 as "3/10".
						string text = string.Format("{0}/{1}", rest, count2);
						RgLabel rgLabel2 = RgCreator.CreateText(rgContainer, text, 194f, 4f, 2, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
						rgLabel2.Overflow = UILabel.Overflow.ShrinkContent;
						rgLabel2.SetWH(100f, 22f);
						rgLabel2.SetColor(Color.white);
						// The label is created at a fixed spot and then moved under its own icon,
						// 2 pixels right of the icon's x and 36 below.
						rgLabel2.SetPos(new Vector3((float)(-28 + num3 * 116), -36f, 0f), false);
						num3++;
					}
				}, i + 1, new object[]
				{
					i,
					ccont
				});
			}
		}

		/// <summary>
		/// Puts a pulsing frame on the row container stored in the listener parameter; the previous
		/// frame is destroyed first, so at most one row is highlighted.
		/// </summary>
		private void OnClickCell(GameObject _go)
		{
			RgContainer rgContainer = (RgContainer)RgView.GetListener(_go).parameter;
			this.mLightItem = UtilG.Destory<RgSprite>(this.mLightItem);
			this.mLightItem = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "frame_15", 0f, 0f, 8, UIWidget.Pivot.Center, 0f);
			this.mLightItem.SetStyle(UIBasicSprite.Type.Sliced);
			this.mLightItem.SetWH(420f, 120f);
			this.mLightItem.SetTweenTowardScale(1.02f, 1f, UITweener.Style.PingPong);
		}

		private void UpdateTimeCount()
		{
			// The whole countdown area is rebuilt on every refresh, and destroying the old
			// container also drops any timed callbacks registered on it.
			if (this.mTimeCountCont != null)
			{
				UtilG.Destory<RgContainer>(this.mTimeCountCont);
			}
			this.mTimeCountCont = RgCreator.CreateContainer(this.mWinCont, "mTimeCountCont", 0f, 0f, 0, 0f);
			this.mSecond = Dt.inst.dPlusGacha.etime;
			// The bar's full width of 426 is spread over the activity's total length, so width =
			// 426 * remaining / total; e.g. a total of 864000 with 432000 left gives 213. A total
			// of zero or less leaves the rate at 0 and the bar at zero width.
			int num = Dt.inst.dPlusGacha.end - Dt.inst.dPlusGacha.start;
			float tRate = 0f;
			if (num > 0)
			{
				tRate = 426f / (float)num;
			}
			// Remaining time in days (86400 seconds each), used only to choose between the static
			// and the ticking display.
			float num2 = (float)this.mSecond / 86400f;
			RgSprite rgSprite = RgCreator.CreateSprite(this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -235f, -258f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(450f, 80f);
			rgSprite.SetAlpha(0.8f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_94", -235f, -276f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(426f, 26f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_92", -235f, -276f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite3.SetWH(426f, 26f);
			// Left pivot lets the bar shrink toward its left edge as the width drops.
			RgSprite tTimeBar = RgCreator.CreateSprite(this.mTimeCountCont, "externalNGUI/Atlas/Base/Base", "flag_93", -448f, -276f, 4, UIWidget.Pivot.Left, 0f);
			tTimeBar.SetStyle(UIBasicSprite.Type.Sliced);
			tTimeBar.SetWH(426f, 26f);
			RgLabel rgLabel = RgCreator.CreateText(this.mTimeCountCont, Lang.inst().Get(2, 1509, new object[0]), -447f, -245f, 3, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
			rgLabel.SetColor(Color.yellow);
			RgLabel tTimeText = RgCreator.CreateText(this.mTimeCountCont, string.Empty, -235f, -276f, 6, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			// Over one day left: the text shows days and hours and the bar is set once, with no
			// per-second updates.
			if (num2 > 1f)
			{
				TimeSpan ts = new TimeSpan(0, 0, this.mSecond);
				tTimeText.Text = string.Concat(new object[]
				{
					ts.Days,
					Lang.inst().Get(2, 87, new object[0]),
					ts.Hours,
					Lang.inst().Get(2, 157, new object[0])
				});
				tTimeBar.Width = tRate * (float)this.mSecond;
			}
			else
			{
				// One callback counts mSecond down each second while the other redraws the text
				// and bar from it.
				MDele.MCallback cb = delegate
				{
					this.mSecond--;
				};
				this.mTimeCountCont.RegisterTimedUpdate(cb, 1f, true);
				MDele.MCallback cb2 = null;
				// cb2 is declared before it is assigned so the lambda can refer to itself when
				// unregistering.
				cb2 = delegate
				{
					// Once time runs out both callbacks unregister themselves and the end text
					// replaces the countdown.
					if (this.mSecond <= 0)
					{
						this.mTimeCountCont.UnRegisterTimedUpdate(cb);
						this.mTimeCountCont.UnRegisterTimedUpdate(cb2);
						tTimeText.Text = Lang.inst().Get(2, 1510, new object[0]);
						return;
					}
					// Below one day only hours, minutes and seconds are shown; e.g. 3725 seconds
					// gives 1, 2 and 5 with their unit words.
					TimeSpan ts2 = new TimeSpan(0, 0, this.mSecond);
					tTimeText.Text = string.Concat(new object[]
					{
						ts2.Hours,
						Lang.inst().Get(2, 157, new object[0]),
						ts2.Minutes,
						Lang.inst().Get(2, 158, new object[0]),
						ts2.Seconds,
						Lang.inst().Get(2, 159, new object[0])
					});
					tTimeBar.Width = tRate * (float)this.mSecond;
				};
				this.mTimeCountCont.RegisterTimedUpdate(cb2, 1f, true);
				// Handles a non-positive etime right away, so an already-ended activity shows the
				// end text instead of waiting for the first tick.
				if (this.mSecond <= 0)
				{
					this.mTimeCountCont.UnRegisterTimedUpdate(cb);
					this.mTimeCountCont.UnRegisterTimedUpdate(cb2);
					tTimeText.Text = Lang.inst().Get(2, 1510, new object[0]);
				}
			}
		}

		private void OnClickQuestion(GameObject _go)
		{
			this.mMain.UpdateWinAWardRule();
			// Refreshes the rules window before showing board 3 in it.
			this.mMain.uWinAwardRule.ShowRuleBoard(3);
		}

		public override void CloseWin(GameObject _go)
		{
			// The exit effect plays first; the light reset, the base close and the removal from
			// UMain happen only in its completion callback.
			UtilUI.SetWinNewEffect3(this.mWinCont, delegate
			{
				World.mLight.transform.localEulerAngles = new Vector3(0f, 20f, 0f);
				base.CloseWin(_go);
				this.mMain.RemoveWinSummonTreasure();
			});
		}
	}
}
