/*
 * Builds and runs an activity window in NGUI: a fixed frame, a vertically scrolling column of
 * tabs, and one content panel that is rebuilt whenever the selected activity changes. Init draws
 * the frame, then the tabs (which fill mOpenedActList), then selects the static ActKind. SelectTag
 * either sends a named HTTP request or draws at once, and UpdateSelectAct redraws the panel for
 * ActKind from data cached on Dt.inst and moves the tab highlight. Every panel replaces the shared
 * mActCont, so only one is alive at a time. Claim buttons send "action" requests keyed per
 * activity, and share completion is reported through mShareId.
 */
using cn.sharesdk.unity3d;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Window class whose Init receives the UMain root. Most fields hold containers that the draw
	/// methods destroy with UtilG.Destory and then recreate, so code that needs one should read the
	/// field again after a redraw instead of keeping its own reference.
	/// </summary>
	public class UWinActivity : UWin
	{
		/// <summary>
		/// Root handed to Init; most RgNetwork.SendHttp calls here use it as their first argument,
		/// and CloseWin and ReceiveShareAward use it to remove the window.
		/// </summary>
		public UMain mRt;

		/// <summary>
		/// Static, so the last selected tab carries over to the next window instance. SelectTag
		/// writes it, and AddTypeBtn can move it to Signin when the Recharge tab is hidden; the
		/// default is Recharge.
		/// </summary>
		public static UWinActivity.Kind ActKind = UWinActivity.Kind.Recharge;

		/// <summary>
		/// Frame built by AddStatic and parent of the tab mask and of every content panel, so
		/// destroying it removes the whole window body with its children.
		/// </summary>
		public RgContainer mWinCont;

		/// <summary>
		/// Scroll mask that holds the tab buttons; the highlight (mTagLight) and the badges
		/// (mTipCont) are also created under it and follow the same vertical layout of 210 - index
		/// * 100.
		/// </summary>
		private RgContainer mTypeBtn;

		private RgContainer mActCont;

		/// <summary>
		/// Highlight frame over the selected tab; updateTagLight rebuilds it each time.
		/// </summary>
		private RgContainer mTagLight;

		/// <summary>
		/// Badge layer rebuilt by TagTipNum each time the highlight moves.
		/// </summary>
		private RgContainer mTipCont;

		/// <summary>
		/// Share popup built by ShareWin; its own close button and ReceiveShareAward destroy it.
		/// </summary>
		private RgContainer mShareWin;

		/// <summary>
		/// Day chosen for the next sign-in. AddActSignin sets it to the first unsigned day when
		/// today is still open; the sign button sends its id and SigninSuccess turns it into a
		/// reward list.
		/// </summary>
		public RDSignin.Ts mSignInData;

		/// <summary>
		/// Rewards collected for the mail-style popups; GetLevelupAward fills it, and
		/// ReceiveShareAward and GetAwardOkGoMail display it.
		/// </summary>
		public List<object> mReceiveItemList = new List<object>();

		/// <summary>
		/// Chest model on the timed-award page; its transform is parented to mActCont, so it is
		/// removed when that panel is replaced.
		/// </summary>
		private GameObject mGoBox;

		/// <summary>
		/// Id of the share entry waiting to be reported; ShareWin sets it, and the success handlers
		/// send it and reset it to 0. 0 means nothing is pending.
		/// </summary>
		private int mShareId;

		/// <summary>
		/// Public; CloseWin resets it to 1.
		/// </summary>
		public int mActIndex = 1;

		/// <summary>
		/// float.MaxValue marks "not yet set". The level-up page replaces it with -75 on its first
		/// draw, and a claim click stores the list's current position so the next draw opens at the
		/// same scroll point.
		/// </summary>
		private float mMaskY = float.MaxValue;

		/// <summary>
		/// Clip offset partner of mMaskY; it starts at 0 on first draw and is saved from the
		/// panel's clipOffset.y on a claim click.
		/// </summary>
		private float mMaskOffsetY = float.MaxValue;

		/// <summary>
		/// Same scheme for the fund page (AddFund), where the first draw sets it to -110.
		/// </summary>
		private float mMaskY2 = float.MaxValue;

		/// <summary>
		/// Clip offset partner of mMaskY2, starting at 0.
		/// </summary>
		private float mMaskOffsetY2 = float.MaxValue;

		/// <summary>
		/// Same scheme for the share page (AddShareAward), where the first draw sets it to -100.
		/// </summary>
		private float mMaskY3 = float.MaxValue;

		/// <summary>
		/// Clip offset partner of mMaskY3, starting at 0.
		/// </summary>
		private float mMaskOffsetY3 = float.MaxValue;

		/// <summary>
		/// Container returned by UWinTool.CreatPetPainted inside the recharge panel; it is created
		/// under mActCont and is replaced with it.
		/// </summary>
		private RgContainer mBgCont;

		/// <summary>
		/// Index of the tier selected in the cumulative recharge panel; it starts at 0 and is set
		/// by clicking a tier column.
		/// </summary>
		private int mIdx;

		/// <summary>
		/// Kinds whose tabs were actually created, in on-screen order. An entry's index gives its
		/// tab's y (210 - index * 100), which is how the highlight and the badges line up with the
		/// tabs.
		/// </summary>
		private List<UWinActivity.Kind> mOpenedActList = new List<UWinActivity.Kind>();

		/// <summary>
		/// Message passed to the mail-style popup in ReceiveShareAward; it is empty by default.
		/// </summary>
		public string mFromServerTip = string.Empty;

		/// <summary>
		/// Build order matters: frame, tabs, then the first selection, and finally the
		/// share-finished subscription that CloseWin removes again.
		/// </summary>
		public override void Init(UMain _uMain)
		{
			this.mRt = _uMain;
			// AddStatic must run first because it creates mWinCont, which AddTypeBtn uses as the
			// parent of the tab mask.
			this.AddStatic();
			// The scale-in effect is applied only when the frame has a transform.
			if (this.mWinCont != null && this.mWinCont.tf != null)
			{
				UtilUI.SetWinScaleEffect(this.mWinCont, null);
			}
			// AddTypeBtn can rewrite ActKind and fills mOpenedActList, so it has to run before
			// SelectTag, whose later highlight lookup depends on both.
			this.AddTypeBtn();
			this.SelectTag(UWinActivity.ActKind);
			// Adds OnShareSuccess to the SDK's share-finished event. CloseWin removes it; if the
			// window went away some other way, the handler would stay attached.
			TheSDK.instance.OnShareFinish += new Action(this.OnShareSuccess);
		}

		/// <summary>
		/// Destroys any earlier frame, then builds the cover layer, background, and close button.
		/// The close button is wired to CloseWin.
		/// </summary>
		private void AddStatic()
		{
			this.mWinCont = UtilG.Destory<RgContainer>(this.mWinCont);
			this.mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0, 0f);
			UtilUI.CreateCoverLayer(this.mWinCont, 606018047u);
			RgTexture rgTexture = RgCreator.CreateTexture(this.mWinCont, "externalNGUI/Textures/Bg/Bg_Arena01", "Bg_Arena01", 0f, 0f, 1, UIWidget.Pivot.Center);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 435f, 280f, 10, UIWidget.Pivot.Center, 0f);
			UIEventListener eventLis = rgSprite.GetEventLis(false, true, null);
			eventLis.onClick += this.CloseWin;
			// Clearing the cached month-card data makes the first visit to the CardMonth or
			// Superme tab send a "paycard" request, because both draw methods fetch when this is
			// null.
			Dt.inst.dMonthCard = null;
		}

		/// <summary>
		/// Creates one tab per activity kind, skipping kinds hidden by account flags. Each shown
		/// kind is recorded in mOpenedActList in display order.
		/// </summary>
		private void AddTypeBtn()
		{
			this.mTypeBtn = UtilG.Destory<RgContainer>(this.mTypeBtn);
			// The tab column is clipped by a 200 x 510 mask at x -400; the tab buttons are its
			// children and scroll vertically inside it.
			this.mTypeBtn = UtilUI.CreateMask(this.mWinCont, new Vector3(-400f, 0f, 0f), new Vector4(0f, 0f, 200f, 510f), 4, 0, false, default(Vector2));
			RgSprite rgSprite = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", -400f, 0f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(165f, 550f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", -400f, 0f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(145f, 530f);
			// Two copies of the same flag art mark the top and bottom edges of the column; the two
			// rotations turn them to face each end.
			RgSprite rgSprite3 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", -405f, 270f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite3.tf.localEulerAngles = new Vector3(0f, -180f, -90f);
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.mWinCont, "externalNGUI/Atlas/Base/Base", "flag_130", -405f, -270f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite4.tf.localEulerAngles = new Vector3(0f, 0f, 90f);
			// Three parallel arrays: kind, label text and button sprite must stay the same length
			// and in the same order, because the loop reads all three with one index i.
			UWinActivity.Kind[] array = new UWinActivity.Kind[]
			{
				UWinActivity.Kind.Recharge,
				UWinActivity.Kind.Signin,
				UWinActivity.Kind.AwardFirstCharge,
				UWinActivity.Kind.AwardChargeLevelUp,
				UWinActivity.Kind.AwardTimed,
				UWinActivity.Kind.AwardLevelUp,
				UWinActivity.Kind.CDKEY,
				UWinActivity.Kind.Share,
				UWinActivity.Kind.CardMonth,
				UWinActivity.Kind.Superme
			};
			string[] array2 = new string[]
			{
				Lang.inst().Get(2, 720, new object[0]),
				Lang.inst().Get(2, 660, new object[0]),
				Lang.inst().Get(2, 665, new object[0]),
				Lang.inst().Get(2, 666, new object[0]),
				Lang.inst().Get(2, 661, new object[0]),
				Lang.inst().Get(2, 662, new object[0]),
				Lang.inst().Get(2, 663, new object[0]),
				Lang.inst().Get(2, 682, new object[0]),
				Lang.inst().Get(2, 673, new object[0]),
				Lang.inst().Get(2, 685, new object[0])
			};
			string[] array3 = new string[]
			{
				"activity_btn_7",
				"activity_btn_6",
				"activity_btn_3",
				"activity_btn_1",
				"activity_btn_4",
				"activity_btn_3",
				"activity_btn_3",
				"activity_btn_6",
				"activity_btn_6",
				"activity_btn_6"
			};
			// num counts tabs actually shown and sets their y, while i indexes the arrays. If
			// Recharge is hidden, Signin gets num 0 and sits at y 210.
			int num = 0;
			for (int i = 0; i < array.Length; i++)
			{
				UWinActivity.Kind kind = array[i];
				// When dCub.cbfa is 1, the first-charge, charge-level-up and share kinds get no
				// tab and are not added to mOpenedActList.
				if (Dt.inst.dCub.cbfa == 1 && (kind == UWinActivity.Kind.AwardChargeLevelUp || kind == UWinActivity.Kind.AwardFirstCharge || kind == UWinActivity.Kind.Share))
				{
					continue;
				}
				// The Recharge tab appears only when tip 15 is flagged to show. Otherwise any
				// ActKind other than AwardFirstCharge is changed to Signin, so Init does not open
				// a panel for a missing tab.
				if (kind == UWinActivity.Kind.Recharge)
				{
					bool tipShow = Dt.inst.dCub.GetTipShow(15);
					if (!tipShow)
					{
						if (UWinActivity.ActKind != UWinActivity.Kind.AwardFirstCharge)
						{
							UWinActivity.ActKind = UWinActivity.Kind.Signin;
						}
						continue;
					}
				}
				// The Contains check keeps kinds unique if this method runs again. The list is
				// never cleared, so the order from the first run is kept.
				if (!this.mOpenedActList.Contains(kind))
				{
					this.mOpenedActList.Add(kind);
				}
				// Shown tab k sits at y 210 - k * 100, so 210, 110, 10, -90 and so on down the
				// mask.
				RgContainer rgContainer = RgCreator.CreateContainer(this.mTypeBtn, "tTagCont", 0f, (float)(210 - num * 100), 0, 0f);
				RgSprite tBtnBg = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", array3[i], 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
				tBtnBg.SetStyle(UIBasicSprite.Type.Sliced);
				// Dragging a tab scrolls the mask's parent, so the column stays scrollable while
				// the tabs still take clicks.
				tBtnBg.SetDragScroll(this.mTypeBtn.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				RgLabel labActName = RgCreator.CreateText(rgContainer, array2[i], 0f, 0f, 12, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
				// i here is the array index, not the shown position: the Recharge and Signin
				// labels shrink to fit, and Signin also gets font 20 with a 130 x 50 limit.
				if (i < 2)
				{
					labActName.Overflow = UILabel.Overflow.ShrinkContent;
					labActName.Width = 100f;
					labActName.Height = 50f;
					if (i == 1)
					{
						labActName.FontSize = 20;
						labActName.SetMaxWidthAndHeight(130, 50);
					}
				}
				// array.Length - 3 is index 7, the Share label, which gets font 20.
				if (i == array.Length - 3)
				{
					labActName.FontSize = 20;
				}
				labActName.SetOutline(839189503u, 1.5f, 1.5f);
				labActName.SetGradient(4294902015u, 3951689983u);
				UIEventListener eventLis = tBtnBg.GetEventLis(false, false, null);
				// The kind is stored on the listener and read back in the click. Clicking the tab
				// that is already active does nothing, which avoids a repeated request.
				eventLis.parameter = kind;
				eventLis.onClick += delegate(GameObject _obj)
				{
					UWinActivity.Kind kind2 = (UWinActivity.Kind)RgView.GetListener(_obj).parameter;
					if (kind2 != UWinActivity.ActKind)
					{
						this.SelectTag(kind2);
					}
				};
				tBtnBg.SetOffsetBoxCollider(new Vector2(0f, 15f));
				num++;
			}
		}

		/// <summary>
		/// Sets ActKind first so that later drawing code, which reads ActKind rather than a
		/// parameter, draws the right panel. Server-backed kinds send a request named after the
		/// activity; the CDKEY kind draws at once, and CardMonth and Superme go through their draw
		/// methods, which fetch only when the cache is empty.
		/// </summary>
		public void SelectTag(UWinActivity.Kind _kind)
		{
			UWinActivity.ActKind = _kind;
			switch (_kind)
			{
			case UWinActivity.Kind.Signin:
				RgNetwork.SendHttp(this.mRt, "signin", string.Empty, 0);
				break;
			case UWinActivity.Kind.Recharge:
				RgNetwork.SendHttp(this.mRt, "saleact", string.Empty, 1);
				break;
			case UWinActivity.Kind.CardMonth:
				this.AddMonthCard();
				break;
			case UWinActivity.Kind.AwardFirstCharge:
				RgNetwork.SendHttp(this.mRt, "firstpaybag", string.Empty, 0);
				break;
			case UWinActivity.Kind.AwardChargeLevelUp:
				RgNetwork.SendHttp(this.mRt, "growth", string.Empty, 0);
				break;
			case UWinActivity.Kind.AwardTimed:
				RgNetwork.SendHttp(this.mRt, "timing", string.Empty, 0);
				break;
			case UWinActivity.Kind.AwardLevelUp:
				RgNetwork.SendHttp(this.mRt, "levelup", string.Empty, 0);
				break;
			case UWinActivity.Kind.CDKEY:
				// The code-exchange page needs no server data, so it is drawn straight away.
				this.UpdateSelectAct(null);
				break;
			case UWinActivity.Kind.Share:
				RgNetwork.SendHttp(this.mRt, "share", string.Empty, 0);
				break;
			case UWinActivity.Kind.Superme:
				this.AddSupermeCard();
				break;
			}
		}

		/// <summary>
		/// Draws the panel for the current ActKind from the Dt.inst cache and then moves the
		/// highlight. _finish is forwarded only to the sign-in page, where it runs after the stamp
		/// animation.
		/// </summary>
		public void UpdateSelectAct(MDele.MCallback _finish = null)
		{
			string key = string.Empty;
			RDSaleact.STs paycnt = null;
			switch (UWinActivity.ActKind)
			{
			case UWinActivity.Kind.Recharge:
				// The recharge panel returns early on null data, so a missing paycnt leaves the
				// old panel in place.
				paycnt = Dt.inst.dSaleact.paycnt;
				this.UpdateCumulativeRechargeCont(paycnt);
				break;
			case UWinActivity.Kind.Signin:
				this.AddActSignin(_finish);
				key = "qiandao";
				break;
			case UWinActivity.Kind.AwardTimed:
				this.AddActAwardTimed();
				key = "shenzhizhaohuan";
				break;
			case UWinActivity.Kind.AwardLevelUp:
				this.AddActAwardLevelUp();
				key = "chongjijiangli";
				break;
			case UWinActivity.Kind.CDKEY:
				this.AddActCDKEY();
				key = "duihuanma";
				break;
			case UWinActivity.Kind.AwardFirstCharge:
				this.AddFirstPay();
				break;
			case UWinActivity.Kind.CardMonth:
				this.AddMonthCard();
				break;
			case UWinActivity.Kind.AwardChargeLevelUp:
				this.AddFund();
				break;
			case UWinActivity.Kind.Share:
				this.AddShareAward();
				break;
			case UWinActivity.Kind.Superme:
				this.AddSupermeCard();
				break;
			}
			// Runs after every kind, so the highlight and badges are refreshed even when a draw
			// method returned early.
			this.updateTagLight();
		}

		/// <summary>
		/// Rebuilds the highlight at the selected tab's y. If ActKind is not among the shown tabs,
		/// IndexOf gives -1 and the highlight lands at 310, above the first tab.
		/// </summary>
		private void updateTagLight()
		{
			this.mTagLight = UtilG.Destory<RgContainer>(this.mTagLight);
			this.mTagLight = RgCreator.CreateContainer(this.mTypeBtn, "mTagLight", 0f, (float)(210 - this.mOpenedActList.IndexOf(UWinActivity.ActKind) * 100), 0, 0f);
			RgTexture rgTexture = RgCreator.CreateTexture(this.mTagLight, "externalNGUI/Textures/panel_54", "panel_54", 0f, 0f, 6, UIWidget.Pivot.Center);
			this.TagTipNum();
		}

		/// <summary>
		/// Rebuilds one count badge per shown tab. Each kind maps to a tip id whose count comes
		/// from dCub.GetTipNum; kinds that map to 0 get no badge.
		/// </summary>
		private void TagTipNum()
		{
			if (this.mTypeBtn == null)
			{
				return;
			}
			this.mTipCont = UtilG.Destory<RgContainer>(this.mTipCont);
			this.mTipCont = RgCreator.CreateContainer(this.mTypeBtn, "mTipCont", 0f, 0f, 0, 0f);
			for (int i = 0; i < this.mOpenedActList.Count; i++)
			{
				UWinActivity.Kind kind = this.mOpenedActList[i];
				// When dCub.idfa is 1, the CDKEY and CardMonth tabs are skipped here.
				if (Dt.inst.dCub.idfa != 1 || (kind != UWinActivity.Kind.CDKEY && kind != UWinActivity.Kind.CardMonth))
				{
					int num = 0;
					switch (kind)
					{
					case UWinActivity.Kind.Recharge:
						num = 15;
						break;
					case UWinActivity.Kind.Signin:
						num = 10;
						break;
					case UWinActivity.Kind.AwardFirstCharge:
						num = 12;
						break;
					case UWinActivity.Kind.CardMonth:
						break;
					case UWinActivity.Kind.AwardChargeLevelUp:
						num = 14;
						break;
					case UWinActivity.Kind.AwardTimed:
						num = 11;
						break;
					case UWinActivity.Kind.AwardLevelUp:
						num = 13;
						break;
					case UWinActivity.Kind.CDKEY:
						break;
					case UWinActivity.Kind.Share:
						num = 22;
						break;
					default:
						break;
					}
					if (num > 0)
					{
						// The badge for tab i sits at x 60 and y 230 - i * 100, 20 units above
						// that tab's centre.
						UtilUI.CornerInfo(this.mTipCont, Dt.inst.dCub.GetTipNum(num), true, 3, 60f, (float)(230 - i * 100), 8);
					}
				}
			}
		}

		/// <summary>
		/// Draws the cumulative recharge panel: a header with the time range, one column per tier,
		/// a progress bar, and a detail area for the tier at mIdx with its rewards and an action
		/// button. Null input returns before anything is destroyed.
		/// </summary>
		public void UpdateCumulativeRechargeCont(RDSaleact.STs _Sts)
		{
			if (_Sts == null)
			{
				return;
			}
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 5, 0f);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 249f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			// The banner spans the app width plus 50.
			rgSprite.SetWH(Cf.screenToAppWidth + 50f, 67f);
			rgSprite.SetColor(144u);
			this.mBgCont = UWinTool.CreatPetPainted(this.mActCont, 75f, -86f, -1, 11, 2, true, 4, false);
			RgContainer rgContainer = RgCreator.CreateContainer(this.mActCont, "tContTim", 0f, 0f, 0, 0f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_11", -242f, 243f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(150f, 35f);
			RgLabel rgLabel = RgCreator.CreateText(rgContainer, Lang.inst().Get(2, 620, new object[0]), -244f, 245f, 20, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel.SetColor(4294416895u);
			// The header shows btime and etime joined by a localized separator.
			RgLabel rgLabel2 = RgCreator.CreateText(rgContainer, _Sts.btime + Lang.inst().Get(2, 722, new object[0]) + _Sts.etime, -131f, 246f, 20, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
			rgLabel2.SetColor(4294967295u);
			// With no tiers only the header is drawn; everything below reads ps[Count - 1] and
			// ps[mIdx], which need at least one tier.
			int count = _Sts.ps.Count;
			if (count == 0)
			{
				return;
			}
			bool flag = true;
			string empty = string.Empty;
			float num = 0f;
			if (count != 0)
			{
				// Tier columns are placed at x -210 + 75 * i, so i 0 is at -210 and i 3 at 15. The
				// loop runs from the last tier down.
				for (int i = count - 1; i >= 0; i--)
				{
					RgContainer parent = RgCreator.CreateContainer(this.mActCont, "tCont", (float)(-210 + 75 * i), 12f, 5, 0f);
					RgSprite rgSprite3 = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "gem_icon", 0f, 14f, 2, UIWidget.Pivot.Center, 0f);
					rgSprite3.SetScale(0.7f);
					float y = 0f;
					string text = string.Empty;
					text = _Sts.ps[i].n + string.Empty;
					RgLabel rgLabel3 = RgCreator.CreateText(parent, "NGUI/Font/num", text, 0f, -21f, 20, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
					rgLabel3.SetColor(uint.MaxValue);
					RgSprite rgSprite4 = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "flag_1", 0f, -50f, 2, UIWidget.Pivot.Center, 0f);
					rgSprite4.tf.eulerAngles = new Vector3(0f, 0f, 90f);
					RgTexture rgTexture = RgCreator.CreateTexture(parent, "internalNGUI/Textures/Guide/guide_aperture", "guide_aperture", 0f, 0f, 1, UIWidget.Pivot.Center);
					// The aperture ring shows only on the column whose index equals mIdx, marking
					// the selected tier.
					if (i == this.mIdx)
					{
						rgTexture.active = true;
					}
					else
					{
						rgTexture.active = false;
					}
					if (_Sts.ps[i].n <= _Sts.cnt && flag)
					{
						flag = false;
						num = (float)i;
					}
					// f == 1 on a tier draws a hook mark on its column.
					if (_Sts.ps[i].f == 1)
					{
						RgSprite rgSprite5 = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "hook_1", 29f, 6f, 10, UIWidget.Pivot.Center, 0f);
					}
					RgSprite rgSprite6 = RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, -12f, 5, UIWidget.Pivot.Center, 0f);
					rgSprite6.SetStyle(UIBasicSprite.Type.Sliced);
					rgSprite6.SetWH(90f, 140f);
					rgSprite6.SetColor(1u);
					// A transparent 90 x 140 hit area covers each column. Clicking it stores the
					// index in mIdx and redraws the whole panel from Dt.inst.dSaleact.paycnt, not
					// from the _Sts argument.
					UIEventListener eventLis = rgSprite6.GetEventLis(false, false, null);
					eventLis.parameter = i;
					eventLis.onClick += delegate(GameObject _go)
					{
						int idx = (int)RgView.GetListener(_go).parameter;
						this.mIdx = idx;
						this.UpdateCumulativeRechargeCont(Dt.inst.dSaleact.paycnt);
					};
					// Tiers whose threshold n is at or below the running total cnt get flag_90;
					// the rest get flag_91.
					if (_Sts.ps[i].n <= _Sts.cnt)
					{
						RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "flag_90", 0f, -94f, 10, UIWidget.Pivot.Center, 0f);
					}
					else
					{
						RgCreator.CreateSprite(parent, "externalNGUI/Atlas/Base/Base", "flag_91", 0f, -94f, 10, UIWidget.Pivot.Center, 0f);
					}
				}
			}
			// Progress bar: two end flags, a track, and a fill sprite (flag_129) whose width is
			// computed below.
			RgContainer rgContainer2 = RgCreator.CreateContainer(this.mActCont, "tContBar", 0f, 0f, 5, 0f);
			RgSprite parent2 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "flag_130", -283f, -82f, 3, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite7 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "flag_130", 440f, -82f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite7.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			RgSprite rgSprite8 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "flag_94", -268f, -82f, 3, UIWidget.Pivot.Left, 0f);
			rgSprite8.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite8.SetWH(694f, 25f);
			RgSprite rgSprite9 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "flag_92", -268f, -82f, 5, UIWidget.Pivot.Left, 0f);
			rgSprite9.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite9.SetWH(692f, 25f);
			RgSprite rgSprite10 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "panel_box_3", 80f, -82f, 1, UIWidget.Pivot.Center, 0f);
			rgSprite10.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite10.SetWH(719f, 50f);
			RgSprite rgSprite11 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "flag_129", -270f, -82f, 4, UIWidget.Pivot.Left, 0f);
			rgSprite11.SetStyle(UIBasicSprite.Type.Sliced);
			// Fill width in bar units, where each tier spans 75. Values go through UtilG.Float
			// before dividing.
			float num2 = 0f;
			int num3 = 0;
			// At or past the last threshold the bar is full at 695.
			if (_Sts.cnt >= _Sts.ps[_Sts.ps.Count - 1].n)
			{
				num2 = 695f;
			}
			else
			{
				// Finds the first tier whose threshold is above cnt; it stays 0 when that is the
				// first tier.
				for (int j = 0; j < _Sts.ps.Count; j++)
				{
					if (_Sts.ps[j].n > _Sts.cnt)
					{
						num3 = j;
						break;
					}
				}
				// Before the first tier the fill is proportional: thresholds 100 and cnt 50 give
				// 75 * 50 / 100 = 37.5. A cnt of 0 or less leaves width 0.
				if (num3 == 0)
				{
					if (_Sts.cnt > 0)
					{
						num2 = 75f * (UtilG.Float(_Sts.cnt, 2) / UtilG.Float(_Sts.ps[0].n, 2));
					}
				}
				else if (num3 > 0)
				{
					// Between tiers: with thresholds 100, 300, 600 and cnt 200, num3 is 1 and the
					// width is -5 + 75 + 75 * (100 / 200) = 107.5.
					num2 = -5f + (float)num3 * 75f + 75f * ((UtilG.Float(_Sts.cnt, 2) - UtilG.Float(_Sts.ps[num3 - 1].n, 2)) / (UtilG.Float(_Sts.ps[num3].n, 2) - UtilG.Float(_Sts.ps[num3 - 1].n, 2)));
				}
			}
			// A zero width hides the fill sprite instead of drawing an empty bar.
			if (num2 == 0f)
			{
				rgSprite11.active = false;
			}
			rgSprite11.SetWH(num2, 27f);
			RgContainer rgContainer3 = RgCreator.CreateContainer(this.mActCont, "tContConsumption", 0f, 0f, 5, 0f);
			RgSprite rgSprite12 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 80f, -214f, 0, UIWidget.Pivot.Center, 0f);
			rgSprite12.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite12.SetWH(754f, 190f);
			RgSprite parent3 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 80f, -180f, 2, UIWidget.Pivot.Center, 0f);
			parent3.SetStyle(UIBasicSprite.Type.Sliced);
			parent3.SetWH(3f, 737f);
			parent3.tf.localEulerAngles = new Vector3(0f, 0f, 90f);
			RgLabel rgLabel4 = RgCreator.CreateText(rgContainer3, Lang.inst().Get(2, 723, new object[0]), -191f, -157f, 20, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel4.SetColor(4294967295u);
			RgSprite rgSprite13 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "gem_icon", -82f, -157f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite13.SetScale(0.7f);
			RgLabel rgLabel5 = RgCreator.CreateText(rgContainer3, "NGUI/Font/num", "x" + _Sts.cnt, -57f, -157f, 20, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
			rgLabel5.SetColor(2411929599u);
			// When the selected tier is not yet reached, an extra line shows how many more gems
			// are needed, ps[mIdx].n - cnt; with n 300 and cnt 200 that shows x100.
			if (_Sts.ps[this.mIdx].n > _Sts.cnt)
			{
				RgLabel rgLabel6 = RgCreator.CreateText(rgContainer3, Lang.inst().Get(2, 727, new object[0]), 65f, -157f, 20, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
				rgLabel6.SetColor(4294967295u);
				RgSprite rgSprite14 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "gem_icon", 121f, -157f, 2, UIWidget.Pivot.Center, 0f);
				rgSprite14.SetScale(0.7f);
				RgLabel rgLabel7 = RgCreator.CreateText(rgContainer3, "NGUI/Font/num", "x" + (_Sts.ps[this.mIdx].n - _Sts.cnt), 150f, -157f, 20, 23, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel7.SetColor(2411929599u);
				rgLabel7.SetMaxWidthAndHeight(90, 25);
				RgLabel rgLabel8 = RgCreator.CreateText(rgContainer3, Lang.inst().Get(2, 725, new object[0]), 345f, -157f, 20, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
				rgLabel8.SetColor(4294967295u);
			}
			int num4 = 0;
			// Reward strip for the selected tier, clipped to 548 x 100 and drag-scrolled
			// horizontally.
			RgContainer rgContainer4 = UtilUI.CreateMask(rgContainer3, new Vector3(-10f, -238f, 0f), new Vector4(0f, 0f, 548f, 100f), 2, 0, false, default(Vector2));
			empty = _Sts.ps[this.mIdx].info;
			// info has the form "id,count;id,count". Pieces with fewer than two comma fields are
			// skipped, and num4 counts only drawn icons, so skipped pieces leave no gap; icons
			// step 88 from x -220.
			string[] array = empty.Split(new char[]
			{
				';'
			});
			if (array.Length >= 1)
			{
				for (int k = 0; k < array.Length; k++)
				{
					string[] array2 = array[k].Split(new char[]
					{
						','
					});
					if (array2.Length > 1)
					{
						int num5 = UtilG.ConvertToInt32(array2[0]);
						int num6 = UtilG.ConvertToInt32(array2[1]);
						// ItemIcon returns its container, so the whole icon can drag the strip.
						this.ItemIcon(rgContainer4, num5, num6, -220 + 88 * num4, 0f, 5, true, false).SetDragScroll(rgContainer4.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
						num4++;
					}
				}
			}
			// Unreached tiers get a recharge button that opens the SDK payment flow. Reached tiers
			// get a claim button whose state comes from f.
			if (_Sts.ps[this.mIdx].n > _Sts.cnt)
			{
				RgSprite rgSprite15 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_3", 350f, -240f, 7, UIWidget.Pivot.Center, 0f);
				RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Text/Text", "chongzhi_2", 350f, -240f, 8, UIWidget.Pivot.Center, 0f);
				UIEventListener eventLis2 = rgSprite15.GetEventLis(false, true, null);
				eventLis2.onClick += this.OnClicktRechargeBtn;
			}
			else
			{
				RgSprite rgSprite16 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_3", 350f, -240f, 7, UIWidget.Pivot.Center, 0f);
				string texture = "lingqu";
				// f == 0: a tinted copy covers the button and no click handler is added.
				if (_Sts.ps[this.mIdx].f == 0)
				{
					RgSprite rgSprite17 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_3", 350f, -240f, 8, UIWidget.Pivot.Center, 0f);
					rgSprite17.SetColor(96u);
				}
				else if (_Sts.ps[this.mIdx].f == 1)
				{
					UIEventListener tReceiveLis = rgSprite16.GetEventLis(false, true, null);
					// f == 1: the tier object and its index are packed into an object[] that
					// OnClickReceiveBtn unpacks in the same order.
					tReceiveLis.parameter = new object[] { _Sts.ps[this.mIdx], this.mIdx };
					tReceiveLis.onClick += this.OnClickReceiveBtn;
				}
				else if (_Sts.ps[this.mIdx].f == 2)
				{
					// f == 2 swaps the text sprite to "yilingqu" and tints the button; no handler
					// is attached.
					texture = "yilingqu";
					rgSprite16.SetColor(196u);
				}
				RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Text/Text", texture, 350f, -240f, 8, UIWidget.Pivot.Center, 0f);
			}
		}

		/// <summary>
		/// Builds one reward icon whose look depends on the id range: 1000-9999 is a fixed sprite
		/// from the base atlas, 10000-89999 an item-atlas sprite, 90000-99999 a rune, and
		/// 100000-999999 a unit. _isbool adds a frame and a count label; _isDrag makes the frame
		/// scroll _parent's parent.
		/// </summary>
		private RgContainer ItemIcon(RgContainer _parent, int _id, int _num, float _x, float _y, int _depth, bool _isbool = true, bool _isDrag = false)
		{
			RgContainer rgContainer = RgCreator.CreateContainer(_parent, "tItemIconCont", _x, _y, 0, 0f);
			if (_isbool)
			{
				RgSprite rgSprite = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
				if (_isDrag)
				{
					rgSprite.SetDragScroll(_parent.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				}
			}
			RgSprite rgSprite2 = null;
			RgLabel rgLabel = null;
			if (_id >= 1000 && _id <= 9999)
			{
				string texture = string.Empty;
				// Only ids 1001 to 1005 have a sprite; any other id in this range leaves the
				// sprite name empty.
				switch (_id)
				{
				case 1001:
					texture = "physical_icon";
					break;
				case 1002:
					texture = "gold_icon";
					break;
				case 1003:
					texture = "gem_icon";
					break;
				case 1004:
					texture = "pvp_icon";
					break;
				case 1005:
					texture = "flag_21";
					break;
				}
				rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", texture, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
				rgSprite2.SetScale(0.8f);
				if (_isbool)
				{
					rgLabel = RgCreator.CreateText(rgContainer, "NGUI/Font/num", _num + string.Empty, 0f, -25f, 9, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
				}
			}
			else if (_id >= 10000 && _id <= 89999)
			{
				// The item sprite name is "icon_award_" followed by the id.
				rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _id, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
				rgSprite2.SetScale(0.92f);
				if (_isbool)
				{
					rgLabel = RgCreator.CreateText(rgContainer, "NGUI/Font/num", "x" + _num, 30f, -26f, 9, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
				}
			}
			else if (_id >= 90000 && _id <= 99999)
			{
				// Rune ids pack two fields: the last two digits are runeIdx and the two before
				// them runeSet. For example 91203 gives runeIdx 3 and runeSet 12. _num becomes the
				// quality, so no count is shown for runes.
				RDRune runeData = new RDRune
				{
					runeIdx = (RDRune.RuneIdx)(_id % 100),
					runeSet = (RDRune.RuneSet)(_id / 100 % 100),
					quality = (RDRune.RuneQuality)_num
				};
				UtilIcon.GetRuneItem2(rgContainer, runeData, 0f, 0f, 2, null, null, true, 0, null, false);
			}
			else if (_id >= 100000 && _id <= 999999)
			{
				RDUnit baseByKindId = RDUnit.GetBaseByKindId(_id);
				UtilIcon.GetUnitIcon(baseByKindId, rgContainer, 0f, 0f, 2, 1f, 0, null, false, false, false, null);
				if (_isbool)
				{
					rgLabel = RgCreator.CreateText(rgContainer, "NGUI/Font/num", "x" + _num, 30f, -26f, 9, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
				}
			}
			// The container is returned so callers can position or drag it further.
			return rgContainer;
		}

		/// <summary>
		/// Opens the SDK payment flow; it is used by the recharge button for unreached tiers.
		/// </summary>
		private void OnClicktRechargeBtn(GameObject _go)
		{
			TheSDK.instance.ZalvaliaPayAction();
		}

		/// <summary>
		/// Unpacks the { tier, index } pair stored by UpdateCumulativeRechargeCont, then claims the
		/// tier with action key o14 and the tier's i, passing the index as the last SendHttp
		/// argument.
		/// </summary>
		private void OnClickReceiveBtn(GameObject _go)
		{
			object[] array = (object[])RgView.GetListener(_go).parameter;
			int num = (int)array[1];
			RDSaleact.PTs pts = (RDSaleact.PTs)array[0];
			UtilG.Log("tPts.i =======================" + pts.i);
			UtilG.Log("tIdx =======================" + num);
			RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=o14&a=" + pts.i, num);
		}

		/// <summary>
		/// Destroys the current panel only when one exists.
		/// </summary>
		private void RemoveCumulativeRechargeCont()
		{
			if (this.mActCont != null)
			{
				this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			}
		}

		/// <summary>
		/// Draws the sign-in calendar from Dt.inst.dSignin: a grid of day cells with a reward icon
		/// and a stamp on signed days, plus the sign button below the last row. It also picks
		/// mSignInData as the first unsigned day when today is not yet signed.
		/// </summary>
		public void AddActSignin(MDele.MCallback _finish = null)
		{
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 5, 0f);
			// The calendar cells go inside a 690 x 400 mask so long calendars can scroll.
			RgContainer parent = UtilUI.CreateMask(this.mActCont, new Vector3(80f, -50f, 0f), new Vector4(0f, 0f, 690f, 400f), 4, 0, false, default(Vector2));
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "internalNGUI/Textures/panel_0", "panel_0", 80f, -27f, 3, UIWidget.Pivot.Center);
			rgTexture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			rgTexture.SetWH(765f, 510f);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 80f, 210f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(410f, 48f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Text/Text", "qiandaofuli_2", 80f, 213f, 5, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 80f, -55f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite3.SetWH(720f, 410f);
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", -297f, -239f, 5, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite5 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", 455.6f, -239f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite5.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			RDSignin dSignin = Dt.inst.dSignin;
			RgLabel rgLabel = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 667, new object[]
			{
				dSignin.e
			}), 314f, 170f, 9, 20, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel.SetColor(4294902015u);
			rgLabel.SetShadow(Color.black, 1f, 1f);
			RgLabel rgLabel2 = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 668, new object[]
			{
				dSignin.m
			}), 80f, 170f, 9, 26, UIWidget.Pivot.Center, 0f, 4209818623u);
			// flag starts true when dSignin.flag > 0 (already signed today), which stops the loop
			// from choosing a new mSignInData.
			int count = dSignin.ts.Count;
			bool flag = false;
			if (dSignin.flag > 0)
			{
				flag = true;
			}
			for (int i = 0; i < count; i++)
			{
				// Six columns 115 apart and rows 80 apart: day 8 (i = 7) sits at x -285 + 115 =
				// -170 and y 150 - 80 = 70.
				RgContainer rgContainer = RgCreator.CreateContainer(parent, "tAwardCont", (float)(-285 + i % 6 * 115), (float)(150 - i / 6 * 80), 2, 0f);
				RgSprite rgSpriteBg = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "bg_93", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
				rgSpriteBg.SetStyle(UIBasicSprite.Type.Sliced);
				rgSpriteBg.SetWH(120f, 85f);
				RgLabel rgLabel3 = RgCreator.CreateText(rgContainer, string.Empty + (i + 1), -48f, 18f, 5, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel3.FontStyle = FontStyle.Bold;
				rgLabel3.SetColor(2037013247u);
				// Drag scrolling is enabled only past 24 days, that is, beyond four full rows.
				if (count > 24)
				{
					rgContainer.SetDragScroll(parent.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				}
				RDSignin.Ts ts = dSignin.ts[i];
				RgSprite rgSprite6 = null;
				RgLabel rgLabel4 = null;
				// Reward type t is parsed with int.Parse, which throws on non-numeric text. 6 is
				// the gold sprite, 5 gems, 4 the physical sprite, 1 flag_21, 2 pvp_icon, 3
				// start_icon, 7 a unit, 8 an item, and 9 a rune; any other value draws only the
				// cell and day number.
				if (int.Parse(dSignin.ts[i].t) == 6)
				{
					rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "gold_icon", 8f, 0f, 4, UIWidget.Pivot.Center, 0f);
					rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", dSignin.ts[i].c, 48f, -24f, 10, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel4.SetOutline(255u, 1f, 1f);
					rgLabel4.FontStyle = FontStyle.Bold;
					rgSprite6.SetScale(0.8f);
				}
				if (int.Parse(dSignin.ts[i].t) == 5)
				{
					rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "gem_icon", 8f, 0f, 4, UIWidget.Pivot.Center, 0f);
					rgSprite6.SetScale(0.8f);
					rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", dSignin.ts[i].c, 48f, -24f, 10, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel4.SetOutline(255u, 1f, 1f);
				}
				if (int.Parse(dSignin.ts[i].t) == 4)
				{
					rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "physical_icon", 8f, 0f, 4, UIWidget.Pivot.Center, 0f);
					rgSprite6.SetScale(0.8f);
					rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", dSignin.ts[i].c, 48f, -24f, 10, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel4.SetOutline(255u, 1f, 1f);
					rgLabel4.FontStyle = FontStyle.Bold;
				}
				// Type 7 content is comma separated; only its first field, the unit kind id, is
				// used.
				if (int.Parse(dSignin.ts[i].t) == 7)
				{
					string[] array = dSignin.ts[i].c.Split(new char[]
					{
						','
					});
					int iD = int.Parse(array[0]);
					RDUnit baseByKindId = RDUnit.GetBaseByKindId(iD);
					RgContainer unitIconImage = UtilIcon.GetUnitIconImage(baseByKindId, rgContainer, 8f, 0f, 2, 1f, 0, null, null, true);
					unitIconImage.SetScale(0.6f);
				}
				if (int.Parse(dSignin.ts[i].t) == 8)
				{
					string[] array2 = dSignin.ts[i].c.Split(new char[]
					{
						','
					});
					// Type 8 content is "id,count": the first field picks the item icon and the
					// second is the count label.
					RDItem rdItem = new RDItem
					{
						id = int.Parse(array2[0])
					};
					UtilIcon.GetItemIcon(rgContainer, rdItem, 8f, 0f, 4, false, 0.6f, false);
					rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", array2[1] + string.Empty, 48f, -24f, 10, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel4.SetOutline(255u, 1f, 1f);
					rgLabel4.FontStyle = FontStyle.Bold;
				}
				if (int.Parse(dSignin.ts[i].t) == 9)
				{
					string[] array3 = dSignin.ts[i].c.Split(new char[]
					{
						','
					});
					// A type 9 entry with fewer than three fields returns from the whole method,
					// so later cells and the sign button are not drawn.
					if (array3.Length < 3)
					{
						return;
					}
					RDRune rdRune = new RDRune
					{
						kindId = int.Parse(array3[0]),
						star = int.Parse(array3[1]),
						quality = (RDRune.RuneQuality)int.Parse(array3[2])
					};
					RgContainer runeItem = UtilIcon.GetRuneItem1(rgContainer, rdRune, 8f, 0f, 2, false, null, null, true, null, null, 0, null, false, false);
					runeItem.SetScale(0.6f);
				}
				if (int.Parse(dSignin.ts[i].t) == 1)
				{
					rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_21", 8f, 0f, 16, UIWidget.Pivot.Center, 0f);
					rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", dSignin.ts[i].c, 48f, -2f, 10, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel4.SetOutline(255u, 1f, 1f);
					rgLabel4.FontStyle = FontStyle.Bold;
				}
				if (int.Parse(dSignin.ts[i].t) == 2)
				{
					rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "pvp_icon", 8f, 0f, 16, UIWidget.Pivot.Center, 0f);
					rgSprite6.SetWHScale(0.6f);
					rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", dSignin.ts[i].c, 48f, -2f, 10, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel4.SetOutline(255u, 1f, 1f);
					rgLabel4.FontStyle = FontStyle.Bold;
				}
				if (int.Parse(dSignin.ts[i].t) == 3)
				{
					rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "start_icon", 8f, 0f, 16, UIWidget.Pivot.Center, 0f);
					rgSprite6.SetWHScale(0.6f);
					rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", dSignin.ts[i].c, 48f, -2f, 10, 18, UIWidget.Pivot.Right, 0f, 4209818623u);
					rgLabel4.SetOutline(255u, 1f, 1f);
					rgLabel4.FontStyle = FontStyle.Bold;
				}
				// f == 1 marks a signed day. The day matching mSignInData gets a stamp that
				// shrinks from scale 2 to 1, and _finish runs when that tween ends; every other
				// signed day gets a plain stamp.
				if (int.Parse(dSignin.ts[i].f) == 1)
				{
					if (this.mSignInData != null)
					{
						if (this.mSignInData.i.Equals(ts.i))
						{
							RgSprite rgSprite7 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_74", 22f, 10f, 16, UIWidget.Pivot.Center, 0f);
							rgSprite7.SetScale(2f);
							TweenScale tweenTowardScale = rgSprite7.SetTweenTowardScale(1f, 1f, UITweener.Style.Once);
							RgView.SetTweenMethod(tweenTowardScale, UITweener.Method.EaseIn);
							EventDelegate.Add(tweenTowardScale.onFinished, delegate()
							{
								if (_finish != null)
								{
									_finish();
								}
							}, true);
						}
						else
						{
							RgSprite rgSprite8 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_74", 22f, 10f, 16, UIWidget.Pivot.Center, 0f);
						}
					}
					else
					{
						RgSprite rgSprite9 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_74", 22f, 10f, 16, UIWidget.Pivot.Center, 0f);
					}
				}
				else if (!flag)
				{
					// The first day that is neither signed nor blocked by today's flag becomes the
					// day the sign button will send.
					this.mSignInData = dSignin.ts[i];
					flag = true;
				}
			}
			// The button sits one row below the last one. Rows are count / 6 rounded up, so 30
			// days give 5 rows and y 145 - 400 = -255, and 31 days give 6 rows and -335.
			float y = 0f;
			if (count % 6 == 0)
			{
				y = (float)(145 - count / 6 * 80);
			}
			else
			{
				y = (float)(145 - (count / 6 + 1) * 80);
			}
			RgContainer rgContainer2 = RgCreator.CreateContainer(parent, "tBtnCont", 0f, y + 9.5f, 5, 0f);
			RgSprite rgSprite10 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_5", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			rgSprite10.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite10.SetWH(220f, 66f);
			RgSprite rgSprite11 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "qiandao", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
			UIEventListener eventLis = rgSprite10.GetEventLis(true, true, null);
			// Sends action key o8 with the chosen day's id; the button reads mSignInData when
			// clicked, not when drawn.
			eventLis.onClick += delegate(GameObject _obj)
			{
				RgNetwork.SendHttp(this.mRt, "action", "&key=o8&a=" + this.mSignInData.i, 0);
			};
			// Once today is signed, a tinted copy of the button is drawn on top at depth 5 and
			// given a collider.
			if (dSignin.flag > 0)
			{
				RgSprite rgSprite12 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_5", 0f, 0f, 5, UIWidget.Pivot.Center, 0f);
				rgSprite12.SetColor(96u);
				rgSprite12.GetCollider();
				rgSprite12.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite12.SetWH(220f, 66f);
			}
		}

		/// <summary>
		/// Turns the just-signed day into a reward list for the award popup, using the same id
		/// scheme as ItemIcon: gold 1002, gems 1003, physical 1001, flag_21 1005, and 1004 for
		/// types 2 and 3. Types 7 and 8 read their ids from the content.
		/// </summary>
		public void SigninSuccess()
		{
			if (this.mSignInData == null)
			{
				return;
			}
			List<object> list = new List<object>();
			// Returns without showing anything when no day was chosen. Type 9 and unknown types
			// also add nothing, so no popup appears.
			if (int.Parse(this.mSignInData.t) == 6)
			{
				list.Add(new RDItem
				{
					id = 1002,
					count = int.Parse(this.mSignInData.c)
				});
			}
			else if (int.Parse(this.mSignInData.t) == 5)
			{
				list.Add(new RDItem
				{
					id = 1003,
					count = int.Parse(this.mSignInData.c)
				});
			}
			else if (int.Parse(this.mSignInData.t) == 4)
			{
				list.Add(new RDItem
				{
					id = 1001,
					count = int.Parse(this.mSignInData.c)
				});
			}
			else if (int.Parse(this.mSignInData.t) == 7)
			{
				RDUnit item = new RDUnit
				{
					kindId = int.Parse(this.mSignInData.c.Split(new char[]
					{
						','
					})[0])
				};
				list.Add(item);
			}
			else if (int.Parse(this.mSignInData.t) == 8)
			{
				RDItem item2 = new RDItem
				{
					id = int.Parse(this.mSignInData.c.Split(new char[]
					{
						','
					})[0]),
					count = int.Parse(this.mSignInData.c.Split(new char[]
					{
						','
					})[1])
				};
				list.Add(item2);
			}
			else if (int.Parse(this.mSignInData.t) == 1)
			{
				RDItem item3 = new RDItem
				{
					id = 1005,
					count = int.Parse(this.mSignInData.c)
				};
				list.Add(item3);
			}
			else if (int.Parse(this.mSignInData.t) == 2)
			{
				RDItem item4 = new RDItem
				{
					id = 1004,
					count = int.Parse(this.mSignInData.c)
				};
				list.Add(item4);
			}
			else if (int.Parse(this.mSignInData.t) == 3)
			{
				RDItem item5 = new RDItem
				{
					id = 1004,
					count = int.Parse(this.mSignInData.c)
				};
				list.Add(item5);
			}
			// The popup is shown only when the type produced at least one entry.
			if (list != null && list.Count > 0)
			{
				UWinTool.GetSpeacialAward(SpeacialAward.NewItem, list, this.mWinCont, null, 0f, 0f, 20, 0f, 1);
			}
		}

		/// <summary>
		/// Draws the timed-award page: background, a 3D chest model, and either a countdown or a
		/// claim button, depending on dTiming.rtime.
		/// </summary>
		public void AddActAwardTimed()
		{
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_summonbox_bg_1", "activity_summonbox_bg_1", 126f, 18f, 2, UIWidget.Pivot.Center);
			RgTexture rgTexture2 = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_summonbox_bg_2", "activity_summonbox_bg_2", -186f, 190f, 3, UIWidget.Pivot.Center);
			rgTexture2.SetWHScale(0.6f);
			// The model is loaded from Resources and moved to the UI layer so the UI camera
			// renders it; the scale of 150 is needed because the UI uses pixel-sized units.
			this.mGoBox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Model/baoxiang/baoxiang", typeof(GameObject)));
			UtilG.SetTreeLayer(this.mGoBox.transform, "Layer_UI");
			this.mGoBox.transform.parent = this.mActCont.tf;
			this.mGoBox.transform.localPosition = new Vector3(31f, -134f, -234f);
			this.mGoBox.transform.localEulerAngles = new Vector3(21f, -147f, 12f);
			this.mGoBox.transform.localScale = new Vector3(150f, 150f, 150f);
			Animator tPlay = this.mGoBox.GetComponent<Animator>();
			// Without timing data only the background and chest are drawn.
			if (Dt.inst.dTiming == null)
			{
				return;
			}
			DNetTiming dTiming = Dt.inst.dTiming;
			// rtime > 0 means the award is still counting down; a value of 0 or less shows the
			// claim button instead.
			if (dTiming.rtime > 0)
			{
				RgLabel rgLabel = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 669, new object[0]), -118f, -213f, 9, 26, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel.SetOutline(1093014271u, 1f, 1f);
				// The countdown label is placed 5 units to the right of the localized prefix
				// label, using that label's width.
				RgLabel rgLabel2 = RgCreator.CreateText(this.mActCont, "NGUI/Font/num", string.Empty, rgLabel.X + rgLabel.Width + 5f, -213f, 9, 26, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel2.SetOutline(1093014271u, 1f, 1f);
				// When the countdown reaches zero, "timing" is requested again so that data with
				// rtime 0 can redraw the page with the claim button.
				UtilUI.CountDown(this.mActCont, dTiming.rtime, rgLabel2, delegate
				{
					UtilG.Log("倒计时结束，可以拿奖励了！");
					RgNetwork.SendHttp(this.mRt, "timing", string.Empty, 9);
				}, true);
			}
			else
			{
				RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_3", 30f, -230f, 3, UIWidget.Pivot.Center, 0f);
				rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite.SetWH(250f, 66f);
				RgSprite rgSprite2 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Text/Text", "shouqu", 30f, -230f, 4, UIWidget.Pivot.Center, 0f);
				UIEventListener eventLis = rgSprite.GetEventLis(true, true, null);
				// Plays the chest's "Open" animation and claims with action key o3 in the same
				// click, so the animation starts before any response arrives.
				eventLis.onClick += delegate(GameObject _go)
				{
					UtilG.Log("领取甚至召唤奖励！");
					tPlay.Play("Open");
					RgNetwork.SendHttp(this.mRt, "action", "&key=o3", 9);
				};
			}
		}

		/// <summary>
		/// Draws the level-up reward list: one 170-unit row per level, with a claim button whose
		/// state comes from the row's f and a reward strip. Scroll position is kept across redraws
		/// through mMaskY and mMaskOffsetY.
		/// </summary>
		public void AddActAwardLevelUp()
		{
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			// The panel is recreated before the null check, so missing data leaves an empty panel
			// rather than the previous page.
			if (Dt.inst.dLevelup == null)
			{
				return;
			}
			DNetLevelup dLevelup = Dt.inst.dLevelup;
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_uplevel_bg", "activity_uplevel_bg", 80f, 256f, 1, UIWidget.Pivot.Center);
			RgTexture rgTexture2 = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/panel_57", "panel_57", 0f, -257f, 2, UIWidget.Pivot.Center);
			rgTexture2.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(6f, 0f, 6f, 0f));
			rgTexture2.SetWH(1500f, 800f);
			int num = 0;
			for (int i = 0; i < dLevelup.ts.Count; i++)
			{
				DNetLevelup.Ts ts = dLevelup.ts[i];
				if (ts.f == 1)
				{
					num = i;
					break;
				}
				if (ts.f == 0)
				{
					num = Mathf.Max(0, i - 1);
					break;
				}
			}
			// The sentinel value is float.MaxValue; on first draw it becomes the default position
			// -75 with clip offset 0.
			if (this.mMaskY == 3.40282347E+38f)
			{
				this.mMaskY = -75f;
			}
			if (this.mMaskOffsetY == 3.40282347E+38f)
			{
				this.mMaskOffsetY = 0f;
			}
			// The saved position and clip offset are passed back to CreateMask so a redraw after a
			// claim shows the same part of the list.
			RgContainer tMask = UtilUI.CreateMask(this.mActCont, new Vector3(80f, this.mMaskY, 0f), new Vector4(0f, 0f, 790f, 400f), 4, 0, false, new Vector2(0f, this.mMaskOffsetY));
			for (int j = 0; j < dLevelup.ts.Count; j++)
			{
				DNetLevelup.Ts tSingleData = dLevelup.ts[j];
				// Row j sits at y 116 - j * 170 inside the mask.
				RgContainer rgContainer = RgCreator.CreateContainer(tMask, "tContentCont", 0f, (float)(116 - j * 170), 5, 0f);
				RgSprite rgSprite = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
				rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite.SetWH(760f, 175f);
				rgSprite.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_130", 380.3f, -44.4f, 2, UIWidget.Pivot.Center, 0f);
				rgSprite2.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
				RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 0f, 25f, 3, UIWidget.Pivot.Center, 0f);
				rgSprite3.tf.localEulerAngles = new Vector3(0f, 0f, 90f);
				rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite3.SetWH(3f, 744f);
				RgLabel rgLabel = RgCreator.CreateText(rgContainer, "Lv." + tSingleData.l, -350f, 44f, 3, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel.SetColor(Color.yellow);
				RgContainer rgContainer2 = RgCreator.CreateContainer(rgContainer, "tBtnCont", 265f, -25f, 0, 0f);
				RgSprite rgSprite4 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
				// Row states: 0 is shown but covered by a tinted copy with a collider, 1 is
				// claimable, and 2 hides the button background and shows the "yilingqu" sprite.
				if (tSingleData.f == 0)
				{
					RgSprite rgSprite5 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
					RgSprite rgSprite6 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 5, UIWidget.Pivot.Center, 0f);
					rgSprite6.SetColor(96u);
					rgSprite6.GetCollider();
				}
				else if (tSingleData.f == 1)
				{
					// The pressed-state sprite is shown only while the button is held, through
					// onPress.
					RgSprite tBtnBgPress = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
					tBtnBgPress.active = false;
					RgSprite rgSprite7 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
					UIEventListener eventLis = rgSprite4.GetEventLis(false, false, null);
					eventLis.onPress += delegate(GameObject _obj, bool _press)
					{
						tBtnBgPress.active = _press;
					};
					// Saves the mask parent's Y and the panel clipOffset.y before claiming with
					// action key o4 and the row's i, so the following redraw keeps the scroll
					// position.
					eventLis.onClick += delegate(GameObject _obj)
					{
						this.mMaskY = tMask.parent.Y;
						if (tMask.parent.uiPanel != null)
						{
							this.mMaskOffsetY = tMask.parent.uiPanel.clipOffset.y;
						}
						RgNetwork.SendHttp(this.mRt, "action", "&key=o4&a=" + tSingleData.i, 9);
					};
				}
				else if (tSingleData.f == 2)
				{
					rgSprite4.active = false;
					RgSprite rgSprite8 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "yilingqu", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
				}
				if (!string.IsNullOrEmpty(tSingleData.id))
				{
					string[] array = tSingleData.id.Split(new char[]
					{
						';'
					});
					if (array.Length >= 1)
					{
						int num2 = 0;
						// Each row's rewards sit in a 540 x 100 mask with a transparent backing
						// that is max(540, entries * 90) wide: 8 entries give 720, and 4 are
						// raised to 540.
						RgContainer rgContainer3 = UtilUI.CreateMask(rgContainer, new Vector3(-90f, -26f, 0f), new Vector4(0f, 0f, 540f, 100f), 5, 0, false, default(Vector2));
						RgSprite rgSprite9 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "bg_white", -265f, 0f, 10, UIWidget.Pivot.Left, 0f);
						rgSprite9.SetColor(1u);
						int num3 = array.Length * 90;
						if (num3 < 540)
						{
							num3 = 540;
						}
						rgSprite9.SetWH(num3, 100f);
						// Horizontal drag is enabled only for more than six entries, the number
						// that fits in the 540-wide mask.
						if (array.Length > 6)
						{
							rgSprite9.SetDragScroll(rgContainer3.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
						}
						// Entries are "id,count" pairs separated by ';'. Pieces without both
						// fields are skipped without leaving a gap, and icons step 88 from x -220.
						for (int k = 0; k < array.Length; k++)
						{
							string[] array2 = array[k].Split(new char[]
							{
								','
							});
							if (array2.Length > 1)
							{
								int num4 = UtilG.ConvertToInt32(array2[0]);
								int num5 = UtilG.ConvertToInt32(array2[1]);
								this.ItemIconActivit(rgContainer3, num4, num5, -220 + 88 * num2, 0f, 5, false, true);
								num2++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Variant of ItemIcon for activity rows. _frame picks a framed icon with its count below,
		/// or a smaller unframed icon with "x" and the count to its right. Items use the
		/// "icon_award_" sprite when framed and "icon_shop_" when not. _name adds a rune name
		/// label, and out-of-range ids only log a warning.
		/// </summary>
		private void ItemIconActivit(RgContainer _parent, int _id, int _num, float _x, float _y, int _depth, bool _name = false, bool _frame = true)
		{
			RgContainer rgContainer = RgCreator.CreateContainer(_parent, "tCont", _x, _y, _depth, 0f);
			if (_id >= 1000 && _id <= 9999)
			{
				string texture = string.Empty;
				switch (_id)
				{
				case 1001:
					texture = "physical_icon";
					break;
				case 1002:
					texture = "gold_icon";
					break;
				case 1003:
					texture = "gem_icon";
					break;
				case 1004:
					texture = "pvp_icon";
					break;
				case 1005:
					texture = "flag_21";
					break;
				}
				// Same 1001-1005 sprite table as ItemIcon; other ids in this range leave the
				// sprite name empty.
				if (_frame)
				{
					RgSprite rgSprite = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
					RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", texture, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
					rgSprite2.SetScale(0.8f);
					RgLabel rgLabel = RgCreator.CreateText(rgContainer, "NGUI/Font/num", string.Empty + _num, 0f, -25f, 3, 18, UIWidget.Pivot.Center, 0f, 4209818623u);
				}
				else
				{
					RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", texture, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
					rgSprite3.SetScale(0.6f);
					RgLabel rgLabel2 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", "x" + _num, 30f, -5f, 3, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
				}
			}
			else if (_id >= 10000 && _id <= 89999)
			{
				if (_frame)
				{
					RgSprite rgSprite4 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "head_frame", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
					RgSprite rgSprite5 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/IconItem/IconItem", "icon_award_" + _id, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
					rgSprite5.SetScale(0.9f);
					RgLabel rgLabel3 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", "x" + _num, 35f, -25f, 3, 22, UIWidget.Pivot.Right, 0f, 4209818623u);
				}
				else
				{
					RgSprite rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/IconItem/IconItem", "icon_shop_" + _id, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
					rgSprite6.SetScale(0.7f);
					RgLabel rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", "x" + _num, 30f, -5f, 3, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
				}
			}
			else if (_id >= 90000 && _id <= 99999)
			{
				// Same rune packing as ItemIcon: the last two digits are runeIdx, the two before
				// them runeSet, and the count becomes quality.
				RDRune runeData = new RDRune
				{
					runeIdx = (RDRune.RuneIdx)(_id % 100),
					runeSet = (RDRune.RuneSet)(_id / 100 % 100),
					quality = (RDRune.RuneQuality)_num
				};
				if (_frame)
				{
					RgContainer rgContainer2 = UtilIcon.GetRuneItem2(rgContainer, runeData, 0f, 0f, 1, null, null, true, 0, null, false);
					if (_name)
					{
						RgLabel rgLabel5 = RgCreator.CreateText(rgContainer2, UtilText.RuneName(runeData, true, false), 0f, -60f, 5, 13, UIWidget.Pivot.Center, 0f, 4209818623u);
					}
				}
				else
				{
					RgContainer rgContainer3 = UtilIcon.GetRuneItem1(rgContainer, runeData, 0f, 0f, 1, false, null, null, true, null, null, 0, null, false, false);
					if (_name)
					{
						RgLabel rgLabel6 = RgCreator.CreateText(rgContainer3, UtilText.RuneName(runeData, true, false), 0f, -60f, 5, 13, UIWidget.Pivot.Center, 0f, 4209818623u);
					}
				}
			}
			else if (_id >= 100000 && _id <= 999999)
			{
				RDUnit baseByKindId = RDUnit.GetBaseByKindId(_id);
				// Framed units use the full unit icon; unframed ones draw the raw sprite named by
				// GetUnitIconInfo (Key is the sprite and Value the atlas) at 79 x 79.
				if (_frame)
				{
					UtilIcon.GetUnitIcon(baseByKindId, rgContainer, 0f, 0f, 1, 1f, 0, null, false, true, false, null);
				}
				else
				{
					KeyValuePair<string, string> unitIconInfo = UtilItem.GetUnitIconInfo(baseByKindId);
					RgSprite rgSprite7 = RgCreator.CreateSprite(rgContainer, unitIconInfo.Value, unitIconInfo.Key, 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
					rgSprite7.SetWH(79f, 79f);
				}
			}
			else
			{
				UtilG.LogWarning("物品id错误！！");
			}
		}

		/// <summary>
		/// Reads a 1-based level index from the listener, rebuilds mReceiveItemList from that
		/// level's reward string using the same id ranges as ItemIcon, then claims with action key
		/// o4 and that index.
		/// </summary>
		private void GetLevelupAward(GameObject _obj)
		{
			int num = (int)RgView.GetListener(_obj).parameter;
			this.mReceiveItemList.Clear();
			// ts[num - 1] means a parameter of 0 or anything above the level count is out of
			// range.
			string[] array = Dt.inst.dLevelup.ts[num - 1].id.Split(new char[]
			{
				';'
			});
			if (array.Length >= 1)
			{
				int num2 = 0;
				for (int i = 0; i < array.Length; i++)
				{
					string[] array2 = array[i].Split(new char[]
					{
						','
					});
					if (array2.Length > 1)
					{
						int num3 = UtilG.ConvertToInt32(array2[0]);
						int num4 = UtilG.ConvertToInt32(array2[1]);
						if (num3 >= 1000 && num3 <= 9999)
						{
							RDItem item = new RDItem
							{
								id = num3,
								count = num4
							};
							this.mReceiveItemList.Add(item);
						}
						else if (num3 >= 10000 && num3 <= 89999)
						{
							RDItem item2 = new RDItem
							{
								id = num3,
								count = num4
							};
							this.mReceiveItemList.Add(item2);
						}
						else if (num3 >= 90000 && num3 <= 99999)
						{
							RDRune item3 = new RDRune
							{
								runeIdx = (RDRune.RuneIdx)(num3 % 100),
								runeSet = (RDRune.RuneSet)(num3 / 100 % 100),
								quality = (RDRune.RuneQuality)num4
							};
							this.mReceiveItemList.Add(item3);
						}
						else if (num3 >= 100000 && num3 <= 999999)
						{
							RDUnit baseByKindId = RDUnit.GetBaseByKindId(num3);
							this.mReceiveItemList.Add(baseByKindId);
						}
						else
						{
							UtilG.LogWarning("物品id错误！！");
						}
						num2++;
					}
				}
			}
			RgNetwork.SendHttp(this.mRt, "action", "&key=o4&a=" + num, 9);
		}

		/// <summary>
		/// Draws the code-exchange page: an input box with placeholder text and a confirm button
		/// that sends the entered code.
		/// </summary>
		public void AddActCDKEY()
		{
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_duihuan_bg", "activity_duihuan_bg", 80f, 180f, 2, UIWidget.Pivot.Center);
			RgTexture rgTexture2 = RgCreator.CreateTexture(this.mActCont, "internalNGUI/Textures/panel_0", "panel_0", 80f, -77f, 3, UIWidget.Pivot.Center);
			rgTexture2.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			rgTexture2.SetWH(765f, 390f);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 80f, -85f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(720f, 330f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_93", 80f, -85f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(700f, 310f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", -300f, -245f, 4, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", 455f, -245f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite4.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			RgSprite rgSprite5 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "panel_box_3", 80f, -46f, 7, UIWidget.Pivot.Center, 0f);
			rgSprite5.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite5.SetWH(580f, 66f);
			RgLabel rgLabel = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 670, new object[0]), 80f, 25f, 7, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			// The input's hot area is set to the 580 x 66 box sprite behind it, so taps anywhere
			// on the box focus the input.
			RgInput mInput = RgCreator.CreateInput(this.mActCont, string.Empty, 80f, -46f, 9, 25f, 25f, UIWidget.Pivot.Center);
			mInput.SetDefalutInput(Lang.inst().Get(2, 671, new object[0]));
			mInput.SetColor(3468200447u);
			mInput.SetHotRect(rgSprite5.Width, rgSprite5.Height);
			mInput.SetMaxLines(1);
			RgSprite rgSprite6 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_3", 80f, -173f, 7, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite7 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Text/Text", "queren", 80f, -173f, 8, UIWidget.Pivot.Center, 0f);
			UIEventListener eventLis = rgSprite6.GetEventLis(true, true, null);
			eventLis.onClick += delegate(GameObject _go)
			{
				UtilG.Log("领取兑换码奖励！");
				string text = mInput.Text;
				// The text must be non-empty and differ from the placeholder string. Otherwise a
				// prompt repeats the placeholder text and nothing is sent.
				if (!string.IsNullOrEmpty(text) && !text.Equals(Lang.inst().Get(2, 671, new object[0])))
				{
					// The code goes out as parameter b of action key h6, URL-escaped so characters
					// such as '&' or spaces cannot break the query string.
					RgNetwork.SendHttp(this.mRt, "action", "&key=h6&b=" + WWW.EscapeURL(text), 0);
				}
				else
				{
					UWinTool.ShowTextPrompt(this.mRt, Lang.inst().Get(2, 671, new object[0]), 10, 0f);
				}
			};
		}

		/// <summary>
		/// Draws the month-card page from the first card with t == 2. If the card cache is empty,
		/// it only requests "paycard" and draws nothing in this call.
		/// </summary>
		private void AddMonthCard()
		{
			if (Dt.inst.dMonthCard == null)
			{
				RgNetwork.SendHttp(this.mRt, "paycard", string.Empty, 0);
				return;
			}
			// The highlight is refreshed here because SelectTag reaches this method without going
			// through UpdateSelectAct.
			this.updateTagLight();
			DNetMonthCard dMonthCard = Dt.inst.dMonthCard;
			DNetMonthCard.CardItem cardItem = null;
			for (int i = 0; i < dMonthCard.fs.Count; i++)
			{
				if (dMonthCard.fs[i].t == 2)
				{
					cardItem = dMonthCard.fs[i];
					break;
				}
			}
			int num = 0;
			if (cardItem != null)
			{
				num++;
			}
			UIEventListener.VoidDelegate mOnClickFun = delegate(GameObject _go)
			{
				TheSDK.instance.ZalvaliaPayAction();
			};
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			// With no t == 2 card the page stays as an empty panel.
			if (num == 0)
			{
				return;
			}
			if (cardItem != null)
			{
				Vector3 zero = Vector3.zero;
				if (num == 1)
				{
					// A single card is shifted down 120.
					zero = new Vector3(0f, -120f, 0f);
				}
				else if (num == 2)
				{
					zero = new Vector3(0f, 0f, 0f);
				}
				RgContainer rgContainer = RgCreator.CreateContainer(this.mActCont, "tMonthCont", zero.x, zero.y, 0, 0f);
				RgContainer rgContainer2 = RgCreator.CreateContainer(rgContainer, "tMonthLabelCont", 150f, 225f, 0, 0f);
				RgLabel rgLabel = RgCreator.CreateText(rgContainer2, Lang.inst().Get(2, 672, new object[]
				{
					"29"
				}), 0f, 0f, 8, 25, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
				rgLabel.SpacingY = 7;
				rgLabel.SetColor(4025015039u);
				rgLabel.SetShadow(Color.black, 3f, 3f);
				rgLabel.Overflow = UILabel.Overflow.ShrinkContent;
				rgLabel.Width = 302f;
				rgLabel.Height = 138f;
				// Days remaining d: values below 4 use one colour markup and larger values
				// another. A negative d shows no days line and moves the button up from y 24 to
				// 48.
				if (cardItem.d >= 0)
				{
					if (cardItem.d < 4)
					{
						RgLabel rgLabel2 = RgCreator.CreateText(rgContainer2, Lang.inst().Get(2, 683, new object[]
						{
							"[ff0000]" + cardItem.d + "[-]"
						}), 0f, -135f, 8, 25, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
						rgLabel2.SpacingY = 7;
						rgLabel2.SetColor(4025015039u);
						rgLabel2.SetShadow(Color.black, 3f, 3f);
					}
					else
					{
						RgLabel rgLabel3 = RgCreator.CreateText(rgContainer2, Lang.inst().Get(2, 683, new object[]
						{
							"[00ff00]" + cardItem.d + "[-]"
						}), 0f, -135f, 8, 25, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
						rgLabel3.SpacingY = 7;
						rgLabel3.SetColor(4025015039u);
						rgLabel3.SetShadow(Color.black, 3f, 3f);
					}
				}
				RgLabel rgLabel4 = RgCreator.CreateText(rgContainer2, Lang.inst().Get(2, 673, new object[0]), 79f, -11f, 8, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
				rgLabel4.SetColor(Color.yellow);
				rgLabel4.SetShadow(Color.black, 3f, 3f);
				RgLabel rgLabel5 = RgCreator.CreateText(rgContainer2, string.Empty + cardItem.g, 160f, -44f, 8, 26, UIWidget.Pivot.Center, 0f, 4209818623u);
				rgLabel5.SetColor(Color.green);
				rgLabel5.SetShadow(Color.black, 3f, 3f);
				RgLabel rgLabel6 = RgCreator.CreateText(rgContainer2, string.Empty + cardItem.a, 186f, -106f, 8, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
				rgLabel6.SetColor(Color.yellow);
				rgLabel6.SetShadow(Color.black, 3f, 3f);
				RgTexture rgTexture = RgCreator.CreateTexture(rgContainer2, "externalNGUI/Textures/activity_month_bg_1", "activity_month_bg_1", -200f, -118f, 3, UIWidget.Pivot.Center);
				RgContainer rgContainer3 = RgCreator.CreateContainer(rgContainer, "tBtnCont", 280f, (float)((cardItem.d >= 0) ? 24 : 48), 0, 0f);
				RgSprite rgSprite = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 6, UIWidget.Pivot.Center, 0f);
				rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite.SetWH(210f, 66f);
				RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Text/Text", "qianwangchongzhi", 0f, 0f, 7, UIWidget.Pivot.Center, 0f);
				RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "flag_130", -105.8f, 0f, 7, UIWidget.Pivot.Center, 0f);
				RgSprite rgSprite4 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "flag_130", 107.7f, 0f, 7, UIWidget.Pivot.Center, 0f);
				rgSprite4.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
				// The button opens the SDK payment flow.
				rgSprite.GetEventLis(true, true, null).onClick += mOnClickFun;
			}
		}

		/// <summary>
		/// Draws the premium card page from the first card with t == 4, fetching "paycard" first
		/// when the cache is empty, the same way as AddMonthCard.
		/// </summary>
		private void AddSupermeCard()
		{
			if (Dt.inst.dMonthCard == null)
			{
				RgNetwork.SendHttp(this.mRt, "paycard", string.Empty, 0);
				return;
			}
			this.updateTagLight();
			DNetMonthCard dMonthCard = Dt.inst.dMonthCard;
			DNetMonthCard.CardItem cardItem = null;
			foreach (DNetMonthCard.CardItem cardItem2 in dMonthCard.fs)
			{
				if (cardItem2.t == 4)
				{
					cardItem = cardItem2;
					break;
				}
			}
			// The background is drawn before the null check, so a missing card still shows the
			// artwork without text or button.
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_superme_bg", "activity_superme_bg", -77f, 0f, 1, UIWidget.Pivot.Center);
			rgTexture.SetWH(436f, 300f);
			if (cardItem == null)
			{
				return;
			}
			RgLabel rgLabel = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 684, new object[]
			{
				"29"
			}), 138f, 86f, 2, 25, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
			rgLabel.SpacingY = 7;
			rgLabel.SetColor(4025015039u);
			rgLabel.SetShadow(Color.black, 3f, 3f);
			rgLabel.Overflow = UILabel.Overflow.ShrinkContent;
			rgLabel.Width = 391f;
			rgLabel.Height = 147f;
			RgLabel rgLabel2 = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 685, new object[0]), 233f, 76f, 2, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel2.SetColor(Color.yellow);
			rgLabel2.SetShadow(Color.black, 3f, 3f);
			RgLabel rgLabel3 = RgCreator.CreateText(this.mActCont, cardItem.g.ToString(), 298f, 42f, 2, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel3.SetColor(Color.green);
			rgLabel3.SetShadow(Color.black, 3f, 3f);
			RgLabel rgLabel4 = RgCreator.CreateText(this.mActCont, cardItem.a.ToString(), 323f, -24f, 2, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel4.SetColor(Color.yellow);
			rgLabel4.SetShadow(Color.black, 3f, 3f);
			RgContainer parent = RgCreator.CreateContainer(this.mActCont, "tBtnCont", -60f, -10f, 3, 0f);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_3", 279f, -85f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(210f, 66f);
			// d == 0 shows the purchase button; any other value shows the "yigoumai" sprite on a
			// grey button with no handler.
			if (cardItem.d == 0)
			{
				UIEventListener eventLis = rgSprite.GetEventLis(true, true, null);
				// onClick is assigned rather than added, replacing any handler already on that
				// listener.
				eventLis.onClick = delegate(GameObject obj)
				{
					TheSDK.instance.ZalvaliaPayAction();
				};
				RgSprite rgSprite2 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Text/Text", "qianwangchongzhi", 279f, -83f, 5, UIWidget.Pivot.Center, 0f);
			}
			else
			{
				RgSprite rgSprite3 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Text/Text", "yigoumai", 279f, -83f, 5, UIWidget.Pivot.Center, 0f);
				rgSprite.SetColor(Color.gray);
			}
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", 172f, -84f, 6, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite5 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", 388f, -84f, 6, UIWidget.Pivot.Center, 0f);
			rgSprite5.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
		}

		/// <summary>
		/// Draws the first-purchase bag page. The button state follows dFirstPayBag.f: 0 opens
		/// payment, 1 claims with action key o12, and 2 shows "yilingqu" under a tinted cover with
		/// a collider.
		/// </summary>
		private void AddFirstPay()
		{
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			// Missing data leaves an empty panel.
			if (Dt.inst.dFirstPayBag == null)
			{
				return;
			}
			DNetFirstPayBag dFirstPayBag = Dt.inst.dFirstPayBag;
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_firstpay_bg_1", "activity_firstpay_bg_1", -40f, 220f, 3, UIWidget.Pivot.Center);
			RgTexture rgTexture2 = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_firstpay_bg_3", "activity_firstpay_bg_3", 195f, -90f, 2, UIWidget.Pivot.Center);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", -50f, -122f, 3, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(470f, 294f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "award_title_bg", -48f, 40f, 4, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "panel_bg_8", -48f, -95f, 4, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite3.SetWH(420f, 170f);
			RgTexture rgTexture3 = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_shouchongzhizunlibao", "activity_shouchongzhizunlibao", -40f, 65f, 6, UIWidget.Pivot.Center);
			RgSprite rgSprite4 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", -285f, -21.5f, 5, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite5 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_130", 185.5f, -21.5f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite5.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			RgSprite rgSprite6 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_134", -233f, -220f, 5, UIWidget.Pivot.Center, 0f);
			rgSprite6.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			RgSprite rgSprite7 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "flag_134", 132f, -220f, 5, UIWidget.Pivot.Center, 0f);
			RgContainer rgContainer = RgCreator.CreateContainer(this.mActCont, "tBtnCont", -52.5f, -216f, 0, 0f);
			RgSprite rgSprite8 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 6, UIWidget.Pivot.Center, 0f);
			rgSprite8.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite8.SetWH(210f, 66f);
			if (dFirstPayBag.f == 0)
			{
				RgSprite rgSprite9 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Text/Text", "qianwangchongzhi", 0f, 0f, 7, UIWidget.Pivot.Center, 0f);
				rgSprite8.GetEventLis(true, true, null).onClick += delegate(GameObject _obj)
				{
					TheSDK.instance.ZalvaliaPayAction();
				};
			}
			else if (dFirstPayBag.f == 1)
			{
				RgSprite rgSprite10 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, 0f, 7, UIWidget.Pivot.Center, 0f);
				rgSprite8.GetEventLis(true, true, null).onClick += delegate(GameObject _obj)
				{
					RgNetwork.SendHttp(this.mRt, "action", "&key=o12", 9);
				};
			}
			else if (dFirstPayBag.f == 2)
			{
				RgSprite rgSprite11 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Text/Text", "yilingqu", 0f, 0f, 7, UIWidget.Pivot.Center, 0f);
				RgSprite rgSprite12 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 10, UIWidget.Pivot.Center, 0f);
				rgSprite12.GetCollider();
				rgSprite12.SetColor(96u);
				rgSprite12.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite12.SetWH(210f, 66f);
			}
			RgSprite parent = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_130", -105.8f, 0f, 7, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite13 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_130", 107.7f, 0f, 7, UIWidget.Pivot.Center, 0f);
			rgSprite13.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			// Rewards come from "id,count;..." and are placed in a 377 x 130 mask starting at x
			// -140 and stepping 88, with framed icons from ItemIcon.
			if (!string.IsNullOrEmpty(dFirstPayBag.id))
			{
				string[] array = dFirstPayBag.id.Split(new char[]
				{
					';'
				});
				if (array.Length >= 1)
				{
					int num = 0;
					RgContainer parent2 = UtilUI.CreateMask(this.mActCont, new Vector3(-52.5f, -98f, 0f), new Vector4(0f, 0f, 377f, 130f), 5, 0, false, default(Vector2));
					for (int i = 0; i < array.Length; i++)
					{
						string[] array2 = array[i].Split(new char[]
						{
							','
						});
						if (array2.Length > 1)
						{
							int num2 = UtilG.ConvertToInt32(array2[0]);
							int num3 = UtilG.ConvertToInt32(array2[1]);
							this.ItemIcon(parent2, num2, num3, -140 + 88 * num, 12f, 5, true, false);
							num++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the growth fund page: a purchase button gated by VIP level and gem balance, then a
		/// scrolling list of level rows. Their claim buttons work only after the fund is bought
		/// (flag != 0).
		/// </summary>
		private void AddFund()
		{
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			DNetActivityGrowth dActivityGrowth = Dt.inst.dActivityGrowth;
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_fund_bg", "activity_fund_bg", 0f, 250.2f, 1, UIWidget.Pivot.Center);
			RgTexture rgTexture2 = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/panel_57", "panel_57", 0f, -310f, 2, UIWidget.Pivot.Center);
			rgTexture2.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(6f, 0f, 6f, 0f));
			rgTexture2.SetWH(1500f, 800f);
			RgLabel rgLabel = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 676, new object[]
			{
				string.Empty + dActivityGrowth.goldcost,
				string.Empty + dActivityGrowth.goldsum
			}), 0f, 132f, 8, 22, UIWidget.Pivot.Top, 0f, 4209818623u);
			rgLabel.SetColor(Color.white);
			rgLabel.SpacingX = 1;
			rgLabel.CancelOutline();
			RgLabel rgLabel2 = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 677, new object[]
			{
				string.Empty + dActivityGrowth.vip,
				string.Empty + Dt.inst.dCub.v
			}), 320f, 205f, 8, 22, UIWidget.Pivot.Top, 0f, 4209818623u);
			rgLabel2.SpacingY = 2;
			rgLabel2.SetColor(4025015039u);
			RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_white", 320f, 181.6f, 7, UIWidget.Pivot.Center, 0f);
			rgSprite.SetColor(Color.black);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(213f, 58f);
			RgContainer rgContainer = RgCreator.CreateContainer(this.mActCont, "tBtnCont", 320f, 115f, 0, 0f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 6, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(210f, 66f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_130", -105.8f, 0f, 9, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite4 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_130", 107.7f, 0f, 9, UIWidget.Pivot.Center, 0f);
			rgSprite4.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
			if (dActivityGrowth.flag == 0)
			{
				// Purchase is offered only when the player's VIP level v reaches
				// dActivityGrowth.vip; otherwise the button is covered by a tinted copy.
				if (Dt.inst.dCub.v >= dActivityGrowth.vip)
				{
					RgSprite parent = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Text/Text", "lijigoumai", 0f, 0f, 7, UIWidget.Pivot.Center, 0f);
					rgSprite2.GetEventLis(false, false, null).onClick += delegate(GameObject _obj)
					{
						// The gem balance is checked when clicked. With enough gems a confirm
						// panel leads to action key o10; otherwise an alert offers the SDK payment
						// flow instead.
						if (Dt.inst.dCub.g >= dActivityGrowth.goldcost)
						{
							UWinTool.SaleSurePanel(this.mActCont, dActivityGrowth.goldcost, Cf.ItemKindEnum.Gem, 2, 10, delegate()
							{
								RgNetwork.SendHttp(this.mRt, "action", "&key=o10", 1);
							}, null);
						}
						else
						{
							UWinTool.ShowSubmitAlert(this.mActCont, Lang.inst().Get(2, 103, new object[0]), 10, delegate()
							{
								TheSDK.instance.ZalvaliaPayAction();
							}, null, 5, false, true);
						}
					};
				}
				else
				{
					RgSprite parent2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Text/Text", "lijigoumai", 0f, 0f, 7, UIWidget.Pivot.Center, 0f);
					RgSprite rgSprite5 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 8, UIWidget.Pivot.Center, 0f);
					rgSprite5.SetStyle(UIBasicSprite.Type.Sliced);
					rgSprite5.SetColor(96u);
					rgSprite5.SetWH(210f, 66f);
				}
			}
			else
			{
				// flag != 0 means already bought: the "yigoumai" sprite sits under a tinted cover.
				RgSprite parent3 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Text/Text", "yigoumai", 0f, 0f, 7, UIWidget.Pivot.Center, 0f);
				RgSprite rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 8, UIWidget.Pivot.Center, 0f);
				rgSprite6.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite6.SetColor(96u);
				rgSprite6.SetWH(210f, 66f);
			}
			int num = 0;
			for (int j = 0; j < dActivityGrowth.ts.Count; j++)
			{
				DNetActivityGrowth.GrowthItem growthItem = dActivityGrowth.ts[j];
				if (growthItem.f == 1)
				{
					num = j;
					break;
				}
				if (growthItem.f == 0)
				{
					num = Mathf.Max(0, j - 1);
					break;
				}
			}
			// Same scroll-restore scheme as the level-up page, using the second mask pair with a
			// default y of -110.
			if (this.mMaskY2 == 3.40282347E+38f)
			{
				this.mMaskY2 = -110f;
			}
			if (this.mMaskOffsetY2 == 3.40282347E+38f)
			{
				this.mMaskOffsetY2 = 0f;
			}
			RgContainer tMask = UtilUI.CreateMask(this.mActCont, new Vector3(80f, this.mMaskY2, 0f), new Vector4(0f, 0f, 790f, 360f), 4, 0, false, new Vector2(0f, this.mMaskOffsetY2));
			for (int k = 0; k < dActivityGrowth.ts.Count; k++)
			{
				DNetActivityGrowth.GrowthItem tSingleData = dActivityGrowth.ts[k];
				// Row k sits at y 90 - k * 170.
				RgContainer rgContainer2 = RgCreator.CreateContainer(tMask, "tContentCont", 0f, (float)(90 - k * 170), 5, 0f);
				RgSprite rgSprite7 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
				rgSprite7.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite7.SetWH(760f, 175f);
				rgSprite7.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				RgSprite rgSprite8 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "flag_130", 380.3f, -44.4f, 2, UIWidget.Pivot.Center, 0f);
				rgSprite8.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
				RgSprite rgSprite9 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 0f, 25f, 3, UIWidget.Pivot.Center, 0f);
				rgSprite9.tf.localEulerAngles = new Vector3(0f, 0f, 90f);
				rgSprite9.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite9.SetWH(3f, 744f);
				RgLabel rgLabel3 = RgCreator.CreateText(rgContainer2, "Lv." + tSingleData.l, -350f, 44f, 3, 25, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel3.SetColor(Color.yellow);
				RgContainer rgContainer3 = RgCreator.CreateContainer(rgContainer2, "tBtnCont", 265f, -25f, 0, 0f);
				RgSprite rgSprite10 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
				// A row is locked when its own f is 0 or while the fund is not bought, so an f ==
				// 1 row still shows as locked until purchase.
				if (tSingleData.f == 0 || dActivityGrowth.flag == 0)
				{
					RgSprite rgSprite11 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
					RgSprite rgSprite12 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 5, UIWidget.Pivot.Center, 0f);
					rgSprite12.SetColor(96u);
					rgSprite12.GetCollider();
				}
				else if (tSingleData.f == 1)
				{
					RgSprite tBtnBgPress = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
					tBtnBgPress.active = false;
					RgSprite rgSprite13 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Text/Text", "lingqu_1", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
					UIEventListener eventLis = rgSprite10.GetEventLis(false, false, null);
					eventLis.onPress += delegate(GameObject _obj, bool _press)
					{
						tBtnBgPress.active = _press;
					};
					// Saves the scroll position, then claims with action key o11 and the row's i.
					eventLis.onClick += delegate(GameObject _obj)
					{
						this.mMaskY2 = tMask.parent.Y;
						if (tMask.parent.uiPanel != null)
						{
							this.mMaskOffsetY2 = tMask.parent.uiPanel.clipOffset.y;
						}
						RgNetwork.SendHttp(this.mRt, "action", "&key=o11&a=" + tSingleData.i, 9);
					};
				}
				else if (tSingleData.f == 2)
				{
					rgSprite10.active = false;
					RgSprite rgSprite14 = RgCreator.CreateSprite(rgContainer3, "externalNGUI/Atlas/Text/Text", "yilingqu", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
				}
				if (!string.IsNullOrEmpty(tSingleData.id))
				{
					string[] array = tSingleData.id.Split(new char[]
					{
						';'
					});
					if (array.Length >= 1)
					{
						int num2 = 0;
						RgContainer rgContainer4 = UtilUI.CreateMask(rgContainer2, new Vector3(-90f, -26f, 0f), new Vector4(0f, 0f, 540f, 100f), 5, 0, false, default(Vector2));
						RgSprite rgSprite15 = RgCreator.CreateSprite(rgContainer4, "externalNGUI/Atlas/Base/Base", "bg_white", -265f, 0f, 10, UIWidget.Pivot.Left, 0f);
						rgSprite15.SetColor(1u);
						// Same strip sizing as the level-up rows: max(540, entries * 90) wide,
						// dragging only above six entries, with framed ItemIcon icons stepping 88
						// from -220.
						int num3 = array.Length * 90;
						if (num3 < 540)
						{
							num3 = 540;
						}
						rgSprite15.SetWH(num3, 100f);
						if (array.Length > 6)
						{
							rgSprite15.SetDragScroll(rgContainer4.parent.tf, UIScrollView.Movement.Horizontal, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
						}
						for (int l = 0; l < array.Length; l++)
						{
							string[] array2 = array[l].Split(new char[]
							{
								','
							});
							if (array2.Length > 1)
							{
								int num4 = UtilG.ConvertToInt32(array2[0]);
								int num5 = UtilG.ConvertToInt32(array2[1]);
								this.ItemIcon(rgContainer4, num4, num5, -220 + 88 * num2, 0f, 5, true, false);
								num2++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the share task list: one 140-unit row per task with its icon, title, a reward
		/// strip, and a share button whose state comes from f. Scroll position is kept through the
		/// third mask pair.
		/// </summary>
		private void AddShareAward()
		{
			this.mActCont = UtilG.Destory<RgContainer>(this.mActCont);
			this.mActCont = RgCreator.CreateContainer(this.mWinCont, "mActCont", 0f, 0f, 0, 0f);
			if (Dt.inst.dShare == null)
			{
				return;
			}
			DNetShare dShare = Dt.inst.dShare;
			RgSprite rgSprite = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 153f, 2, UIWidget.Pivot.Center, 0f);
			rgSprite.SetColor(96u);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(1500f, 150f);
			RgSprite rgSprite2 = RgCreator.CreateSprite(this.mActCont, "externalNGUI/Atlas/Base/Base", "award_title_bg", 80f, 245f, 3, UIWidget.Pivot.Center, 0f);
			RgTexture rgTexture = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/activity_share_bg_1", "activity_share_bg_1", 70f, 260f, 4, UIWidget.Pivot.Center);
			RgTexture rgTexture2 = RgCreator.CreateTexture(this.mActCont, "externalNGUI/Textures/panel_57", "panel_57", 0f, -305f, 2, UIWidget.Pivot.Center);
			rgTexture2.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(6f, 0f, 6f, 0f));
			rgTexture2.SetWH(1500f, 800f);
			RgLabel rgLabel = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 679, new object[0]), -250f, 180f, 7, 25, UIWidget.Pivot.TopLeft, 0f, 4209818623u);
			rgLabel.SpacingX = 2;
			rgLabel.SpacingY = 13;
			rgLabel.SetColor(Color.white);
			RgLabel rgLabel2 = RgCreator.CreateText(this.mActCont, Lang.inst().Get(2, 680, new object[0]), -134f, 132f, 7, 30, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel2.SetColor(Color.yellow);
			// The first draw sets the default y of -100 and clip offset 0.
			if (this.mMaskY3 == 3.40282347E+38f)
			{
				this.mMaskY3 = -100f;
			}
			if (this.mMaskOffsetY3 == 3.40282347E+38f)
			{
				this.mMaskOffsetY3 = 0f;
			}
			RgContainer tMask = UtilUI.CreateMask(this.mActCont, new Vector3(80f, this.mMaskY3, 0f), new Vector4(0f, 0f, 790f, 360f), 4, 0, false, new Vector2(0f, this.mMaskOffsetY3));
			for (int i = 0; i < dShare.ts.Count; i++)
			{
				DNetShare.ShareItem tSingleData = dShare.ts[i];
				// Row i sits at y 105 - i * 140; its icon sprite is "share_icon_" followed by the
				// task's i.
				RgContainer rgContainer = RgCreator.CreateContainer(tMask, "tContentCont", 0f, (float)(105 - i * 140), 5, 0f);
				RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 0f, 0, UIWidget.Pivot.Center, 0f);
				rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite3.SetWH(760f, 130f);
				rgSprite3.SetDragScroll(tMask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				RgSprite rgSprite4 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "flag_130", 380.3f, -30f, 2, UIWidget.Pivot.Center, 0f);
				rgSprite4.tf.localEulerAngles = new Vector3(0f, 180f, 0f);
				RgSprite rgSprite5 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "head_frame", -315f, 0f, 5, UIWidget.Pivot.Center, 0f);
				RgSprite rgSprite6 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "share_icon_" + tSingleData.i, -315f, 0f, 4, UIWidget.Pivot.Center, 0f);
				RgLabel rgLabel3 = RgCreator.CreateText(rgContainer, tSingleData.t, -265f, 20f, 3, 22, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel3.SetColor(Color.white);
				RgLabel rgLabel4 = RgCreator.CreateText(rgContainer, Lang.inst().Get(2, 681, new object[0]), -250f, -20f, 7, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
				rgLabel4.SetColor(Color.white);
				RgSprite rgSprite7 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_box_3", -265f, -20f, 5, UIWidget.Pivot.Left, 0f);
				rgSprite7.SetStyle(UIBasicSprite.Type.Sliced);
				rgSprite7.SetWH(450f, 48f);
				RgContainer rgContainer2 = RgCreator.CreateContainer(rgContainer, "tBtnCont", 275f, -5f, 0, 0f);
				RgSprite rgSprite8 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
				// Row states: 0 is covered by a tinted copy with a collider, 1 opens the share
				// popup, and 2 hides the button and shows "yifenxiang".
				if (tSingleData.f == 0)
				{
					RgSprite rgSprite9 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "fenxiang", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
					RgSprite rgSprite10 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 5, UIWidget.Pivot.Center, 0f);
					rgSprite10.SetColor(96u);
					rgSprite10.GetCollider();
				}
				else if (tSingleData.f == 1)
				{
					RgSprite tBtnBgPress = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Base/Base", "btn_3", 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
					tBtnBgPress.active = false;
					RgSprite rgSprite11 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "fenxiang", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
					UIEventListener eventLis = rgSprite8.GetEventLis(false, false, null);
					eventLis.onPress += delegate(GameObject _obj, bool _press)
					{
						tBtnBgPress.active = _press;
					};
					eventLis.parameter = tSingleData;
					// Saves the scroll position before opening the popup, so a redraw triggered by
					// the share reward keeps the list in place.
					eventLis.onClick += delegate(GameObject _go)
					{
						this.mMaskY3 = tMask.parent.Y;
						if (tMask.parent.uiPanel != null)
						{
							this.mMaskOffsetY3 = tMask.parent.uiPanel.clipOffset.y;
						}
						this.ShareWin(tSingleData);
					};
				}
				else if (tSingleData.f == 2)
				{
					rgSprite8.active = false;
					RgSprite rgSprite12 = RgCreator.CreateSprite(rgContainer2, "externalNGUI/Atlas/Text/Text", "yifenxiang", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
				}
				// Rewards in g are "id,count;..." pairs. An entry with count 0 hides the reward
				// label and box, but the loop still continues with later entries; an empty g hides
				// them as well.
				if (!string.IsNullOrEmpty(tSingleData.g))
				{
					string[] array = tSingleData.g.Split(new char[]
					{
						';'
					});
					int num = 0;
					RgContainer rgContainer3 = UtilUI.CreateMask(rgContainer, new Vector3(-7f, -20f, 0f), new Vector4(0f, 0f, 355f, 60f), 5, 0, false, default(Vector2));
					for (int j = 0; j < array.Length; j++)
					{
						string[] array2 = array[j].Split(new char[]
						{
							','
						});
						if (array2.Length > 1)
						{
							int num2 = UtilG.ConvertToInt32(array2[0]);
							int num3 = UtilG.ConvertToInt32(array2[1]);
							if (num3 == 0)
							{
								rgLabel4.active = false;
								rgSprite7.active = false;
							}
							else
							{
								// Rewards are drawn unframed through ItemIcon, stepping 110 from x
								// -155.
								this.ItemIcon(rgContainer3, num2, num3, -155 + 110 * num, 0f, 5, false, false);
								num++;
							}
						}
					}
				}
				else
				{
					rgLabel4.active = false;
					rgSprite7.active = false;
				}
			}
		}

		/// <summary>
		/// Opens the share popup for one task: title, text, reward list, one button per platform
		/// listed in dShare.plat, and a close button. It also records the task id in mShareId so
		/// the share-finished callbacks know what to report.
		/// </summary>
		private void ShareWin(DNetShare.ShareItem _data)
		{
			this.mShareWin = UtilG.Destory<RgContainer>(this.mShareWin);
			this.mShareWin = RgCreator.CreateContainer(this, "mShareWin", 0f, 0f, 0, 0f);
			// The popup gets its own panel with depth 5 and sorting order 5.
			this.mShareWin.SetPanel(false).depth = 5;
			this.mShareWin.SetPanel(false).sortingOrder = 5;
			UtilUI.WinScaleEffect2(this.mShareWin, this.mShareWin, null);
			RgContainer rgContainer = RgCreator.CreateContainer(this.mShareWin, "mSonWinCont", 0f, 0f, 0, 0f);
			UtilUI.CreateCoverLayer(rgContainer, 204u);
			RgSprite rgSprite = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0f, 7f, 6, UIWidget.Pivot.Center, 0f);
			rgSprite.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite.SetWH(690f, 403f);
			RgLabel rgLabel = RgCreator.CreateText(rgContainer, _data.t, 0f, 138.2f, 10, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel.SetMaxWidth(628);
			RgLabel rgLabel2 = RgCreator.CreateText(rgContainer, _data.c, 0f, 66f, 10, 25, UIWidget.Pivot.Center, 0f, 4209818623u);
			rgLabel2.SetMaxWidth(628);
			RgSprite rgSprite2 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_bar_1", 0f, 108.4f, 6, UIWidget.Pivot.Center, 0f);
			rgSprite2.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite2.SetWH(628f, 6f);
			RgSprite parent = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Text/Text", "huodejiangli", -243f, 0f, 8, UIWidget.Pivot.Center, 0f);
			RgSprite rgSprite3 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "panel_bg_16", 0f, -29f, 6, UIWidget.Pivot.Center, 0f);
			rgSprite3.SetStyle(UIBasicSprite.Type.Sliced);
			rgSprite3.SetWH(633f, 104f);
			// num is the x cursor for the reward row; it starts at -300 and advances 210 per
			// parsed entry, giving -300, -90, 120 for three entries.
			int num = -300;
			if (!string.IsNullOrEmpty(_data.g))
			{
				string[] array = _data.g.Split(new char[]
				{
					';'
				});
				if (array.Length >= 1)
				{
					int num2 = 0;
					for (int i = 0; i < array.Length; i++)
					{
						string[] array2 = array[i].Split(new char[]
						{
							','
						});
						if (array2.Length > 1)
						{
							int num3 = UtilG.ConvertToInt32(array2[0]);
							int num4 = UtilG.ConvertToInt32(array2[1]);
							// Only ids 1000-9999 use the cursor, with the sprite at num and the
							// count 90 to its right. Item, rune and unit entries are placed at the
							// popup's centre.
							if (num3 >= 1000 && num3 <= 9999)
							{
								string texture = string.Empty;
								switch (num3)
								{
								case 1001:
									texture = "physical_icon";
									break;
								case 1002:
									texture = "gold_icon";
									break;
								case 1003:
									texture = "gem_icon";
									break;
								case 1004:
									texture = "pvp_icon";
									break;
								case 1005:
									texture = "flag_21";
									break;
								}
								RgSprite rgSprite4 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", texture, (float)num, -50f, 7, UIWidget.Pivot.Left, 0f);
								rgSprite4.SetScale(0.6f);
								RgLabel rgLabel3 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", num4 + string.Empty, (float)(num + 90), -50f, 10, 24, UIWidget.Pivot.Left, 0f, 4209818623u);
							}
							else if (num3 >= 10000 && num3 <= 89999)
							{
								RgSprite rgSprite5 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/IconItem/IconItem", "icon_shop_" + num3, 0f, 0f, 2, UIWidget.Pivot.Center, 0f);
								rgSprite5.SetScale(0.7f);
								RgLabel rgLabel4 = RgCreator.CreateText(rgContainer, "NGUI/Font/num", string.Empty + num4, 30f, -5f, 3, 20, UIWidget.Pivot.Left, 0f, 4209818623u);
							}
							else if (num3 >= 90000 && num3 <= 99999)
							{
								RDRune runeData = new RDRune
								{
									runeIdx = (RDRune.RuneIdx)(num3 % 100),
									runeSet = (RDRune.RuneSet)(num3 / 100 % 100),
									quality = (RDRune.RuneQuality)num4
								};
								RgContainer runeItem = UtilIcon.GetRuneItem1(rgContainer, runeData, 0f, 0f, 1, false, null, null, true, null, null, 0, null, false, false);
							}
							else if (num3 >= 100000 && num3 <= 999999)
							{
								RDUnit baseByKindId = RDUnit.GetBaseByKindId(num3);
								KeyValuePair<string, string> unitIconInfo = UtilItem.GetUnitIconInfo(baseByKindId);
								RgSprite rgSprite6 = RgCreator.CreateSprite(rgContainer, unitIconInfo.Value, unitIconInfo.Key, 0f, 0f, 3, UIWidget.Pivot.Center, 0f);
								rgSprite6.SetWH(79f, 79f);
							}
							num += 210;
							num2++;
						}
					}
				}
			}
			else
			{
				// Without rewards the reward heading sprite is hidden.
				parent.active = false;
			}
			// Recorded before any platform button is pressed, so a share started from this popup
			// reports this task.
			this.mShareId = _data.i;
			string[] array3 = Dt.inst.dShare.plat.Split(new char[]
			{
				','
			});
			// Platform buttons are centred 100 apart: the first x is -50 * (n - 1), so two
			// platforms sit at -50 and 50, and three at -100, 0 and 100.
			int num5 = -50 * (array3.Length - 1);
			for (int k = 0; k < array3.Length; k++)
			{
				// dShare.plat must be comma-separated integers; int.Parse throws on anything else.
				int platId = int.Parse(array3[k]);
				RgSprite rgSprite7 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "share_plat_" + platId, (float)(num5 + k * 100), -130f, 6, UIWidget.Pivot.Center, 0f);
				rgSprite7.GetEventLis(true, true, null).onClick += delegate(GameObject _go)
				{
					// Only platform id 1 starts a share, through the SDK with the task's title and
					// text plus a fixed page link and image link; other platform buttons do
					// nothing when clicked.
					if (platId == 1)
					{
						string url = "https://www.facebook.com/examplegame/";
						string imageUrl = "http://forum.example/bbs/attachments/share.jpg";
						TheSDK.instance.ZalvaliaFacebookShare(_data.t, _data.c, url, imageUrl);
					}
				};
			}
			RgSprite rgSprite8 = RgCreator.CreateSprite(rgContainer, "externalNGUI/Atlas/Base/Base", "close_btn", 280f, 177f, 6, UIWidget.Pivot.Center, 0f);
			UIEventListener eventLis = rgSprite8.GetEventLis(true, true, null);
			// Closing destroys only the popup; mShareId stays set.
			eventLis.onClick += delegate(GameObject _go)
			{
				this.mShareWin = UtilG.Destory<RgContainer>(this.mShareWin);
			};
		}

		/// <summary>
		/// Handler for the SDK's share-finished event. When a task is pending it claims the reward
		/// with action key o16 and the task id, then resets mShareId to 0 so a repeated event
		/// cannot claim twice.
		/// </summary>
		private void OnShareSuccess()
		{
			if (this.mShareId == 0)
			{
				UtilG.Log("分享失败 mShareId = 0");
				return;
			}
			UtilG.Log("分享成功 ShareSuccess _id = " + this.mShareId);
			RgNetwork.SendHttp(this.mRt, "action", "&key=o16&a=" + this.mShareId, 9);
			this.mShareId = 0;
		}

		/// <summary>
		/// Same as OnShareSuccess but sends the id it is given; OnShareResult calls it with
		/// mShareId. The pending check still reads mShareId.
		/// </summary>
		private void ShareSuccess(int _id)
		{
			if (this.mShareId == 0)
			{
				UtilG.Log("分享失败 mShareId = 0");
				return;
			}
			UtilG.Log("分享成功 ShareSuccess _id = " + _id);
			RgNetwork.SendHttp(this.mRt, "action", "&key=o16&a=" + _id, 9);
			this.mShareId = 0;
		}

		/// <summary>
		/// Closes the share popup and shows the mail-style popup with mReceiveItemList and
		/// mFromServerTip; confirming it removes the whole activity window through mRt.
		/// </summary>
		public void ReceiveShareAward()
		{
			this.mShareWin = UtilG.Destory<RgContainer>(this.mShareWin);
			UtilUI.CreateLookMailTwo(this, this.mReceiveItemList, this.mFromServerTip, 0f, 0f, delegate()
			{
				this.mRt.RemoveWinActivity();
			}, null);
		}

		/// <summary>
		/// Shows mReceiveItemList in the award popup over mWinCont; both branches make the same
		/// call, so an empty list is passed through as well.
		/// </summary>
		public void GetAwardOkGoMail()
		{
			if (this.mReceiveItemList != null && this.mReceiveItemList.Count > 0)
			{
				UWinTool.GetSpeacialAward(SpeacialAward.NewItem, this.mReceiveItemList, this.mWinCont, null, 0f, 0f, 0, -800f, 1);
			}
			else
			{
				UWinTool.GetSpeacialAward(SpeacialAward.NewItem, this.mReceiveItemList, this.mWinCont, null, 0f, 0f, 0, -800f, 1);
			}
		}

		/// <summary>
		/// Removes the share subscription before the base close, then clears the cached sign-in
		/// data, asks the root to drop this window, refreshes it and removes the background.
		/// </summary>
		public override void CloseWin(GameObject _go)
		{
			TheSDK.instance.OnShareFinish -= new Action(this.OnShareSuccess);
			base.CloseWin(_go);
			Dt.inst.dSignin = null;
			this.mRt.RemoveWinActivity();
			this.mRt.UpdateInitial(false);
			this.mRt.RemoveUBg();
			this.mActIndex = 1;
		}

		/// <summary>
		/// Adds OnShareResult to the share SDK's handler; it must be paired with
		/// UnBindShareCallback, or the handler stays attached after the window closes.
		/// </summary>
		private void BindShareCallback()
		{
			TheSDK.instance.shareSDK.shareHandler += this.OnShareResult;
		}

		/// <summary>
		/// Removes the handler added by BindShareCallback.
		/// </summary>
		private void UnBindShareCallback()
		{
			TheSDK.instance.shareSDK.shareHandler -= this.OnShareResult;
		}

		/// <summary>
		/// Share SDK result callback. It logs every result; success reports the pending task
		/// through ShareSuccess, while failure and cancel show an alert without clearing mShareId.
		/// </summary>
		private void OnShareResult(int reqID, ResponseState state, PlatformType type, Hashtable result)
		{
			Debug.Log(string.Concat(new object[]
			{
				"state = ",
				state,
				"reqID = ",
				reqID,
				", type = ",
				type,
				", result = ",
				result
			}));
			if (state == ResponseState.Success)
			{
				this.ShareSuccess(this.mShareId);
			}
			else if (state == ResponseState.Fail)
			{
				// The failure alert adds the result's "error_msg" entry when a result table is
				// present.
				UWinTool.ShowSubmitAlert(this.mWinCont, "シェア失敗~\n" + ((result == null) ? string.Empty : result["error_msg"]), 10, null, null, 1, true, true);
			}
			else if (state == ResponseState.Cancel)
			{
				UWinTool.ShowSubmitAlert(this.mWinCont, "シェアをキャンセルしました。\n", 10, null, null, 1, true, true);
			}
		}

		/// <summary>
		/// The numeric values matter: tabs store a boxed Kind on their listener and cast it back,
		/// and the switches here match on these members. Tab order comes from the array in
		/// AddTypeBtn, not from these values.
		/// </summary>
		public enum Kind
		{
			Signin = 1,
			AwardFirstCharge = 2,
			CardMonth = 3,
			AwardChargeLevelUp = 4,
			AwardTimed = 5,
			AwardLevelUp = 6,
			CDKEY = 7,
			Share = 8,
			Recharge = 9,
			Superme = 10
		}
	}
}
