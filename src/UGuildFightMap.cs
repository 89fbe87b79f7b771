/*
 * Builds a horizontally scrolling guild war map screen with a resource bar, a top score and
 * progress banner, a bottom menu and one clickable tower per map entry, all under the root
 * container mUGuildFightMap. Init removes mRt's run-horse object and calls AddStatic, which builds
 * the parts that never change and ends by sending the "guildwar" request. UpdateData then stores
 * Dt.inst.dGuildWar and rebuilds the resource bar, banner, towers and extra menu icon, in that
 * order. Each rebuild step destroys the container it made last time before making a new one. The
 * banner countdown and MenuRegion both create and destroy the shared mMenuIcon.
 */
using UnityEngine;
using System.Collections.Generic;


namespace com.rg.VeldeTor
{
	public class UGuildFightMap : RgContainer
	{
		/// <summary>
		/// Root given to Init; every network send and window call here goes through it.
		/// </summary>
		UMain mRt = null;
		RgContainer mUGuildFightMap = null;
		RgContainer mMask = null;


		RgContainer mBottomLeftCont = null;

		RgContainer mBottomRightCont = null;


		RgContainer mTopCont = null;

		RgContainer mTowerRegionCont = null;
		RgContainer mTowerCont = null;

		RgContainer mChatCont = null;
		/// <summary>
		/// Snapshot taken by UpdateData and null before it, so every rebuild method must run after
		/// UpdateData has set it.
		/// </summary>
		RDGuildWar.DNetGuildWar mGuildWarData = null;

		RgLabel mGuildAwardPiontLabel = null;
		RgLabel mPowerLabel;
		RgLabel mGuildWarPowerLabel;

		RgContainer mMenuCont = null;
		/// <summary>
		/// Fifth menu slot at x -170, continuing the 105-unit spacing of the four fixed buttons
		/// (250 - 4 * 105 = -170); it is made and removed by MenuRegion or the banner countdown.
		/// </summary>
		RgSprite mMenuIcon = null;

		RgLabel mPowerTimeLabel = null;
		RgLabel mGuildPowerTimeLabel = null;

		int mGuildWarTimeDown = 43200;
		/// <summary>
		/// Passed to UtilIcon.CountDown for the guild war power row, where the plain power row
		/// passes 5; 43200 seconds is 12 hours.
		/// </summary>
		int mGuildPowerMaxTime = 43200;


		/// <summary>
		/// Must run before UpdateData, because AddStatic creates mUGuildFightMap, mMask and
		/// mMenuCont, which the rebuild methods use as parents.
		/// </summary>
		public void Init (UMain _uMain)
		{
			mRt = _uMain;
			if (mRt.uRunHorse != null) {
				// The flag is cleared here and set back to true by the back button before the
				// screen is removed.
				Cf.IS_SHOWRUNHORSE_FORMAP = false;
				mRt.RemoveRunHorse ();
			}
			AddStatic ();
		}

		void AddStatic ()
		{
			mUGuildFightMap = RgCreator.CreateContainer (this, "mUGuildFightMap", 0, 0, 0);

			mBottomRightCont = RgCreator.CreateContainer (mUGuildFightMap, "mBottomRightCont", 0, 0, 0);
			mBottomRightCont.RegulateAdapter (UIWidget.Pivot.BottomRight);


			// The mask is 5 units larger than the app screen in each direction, so the map has no
			// visible edge at the borders.
			mMask = UtilUI.CreateMask (mUGuildFightMap, new Vector3 (0, 0, 0), new Vector4 (0, 0, Cf.screenToAppWidth + 5, Cf.screenToAppHeight + 5));

			// Three background strips sit side by side with left pivots at x -481, 741 and 1648.5
			// and depths 0 to 2; together they form the scrollable map.
			RgTexture texture = RgCreator.CreateTexture (mMask, "externalNGUI/Textures/world_map_bg", "world_map_bg", -481, 0, 0, UIWidget.Pivot.Left);
			RgTexture texture1 = RgCreator.CreateTexture (mMask, "externalNGUI/Textures/world_map_bg_2", "world_map_bg_2", 741, 0, 1, UIWidget.Pivot.Left);
			RgTexture texture2 = RgCreator.CreateTexture (mMask, "externalNGUI/Textures/world_map_bg_3", "world_map_bg_3", 1648.5f, 0, 2, UIWidget.Pivot.Left);

			// Centres the 960-wide layout on the actual screen width; for a width of 1136 this
			// gives (960 - 1136) / 2 = -88.
			texture.parent.X = (960 - Cf.screenToAppWidth) / 2;

			// All three strips drive the same scroll view on the mask's parent, so dragging any of
			// them pans the whole map horizontally with momentum.
			texture.SetDragScroll (mMask.parent.tf, UIScrollView.Movement.Horizontal, 70, UIScrollView.DragEffect.Momentum);
			texture1.SetDragScroll (mMask.parent.tf, UIScrollView.Movement.Horizontal, 70, UIScrollView.DragEffect.Momentum);
			texture2.SetDragScroll (mMask.parent.tf, UIScrollView.Movement.Horizontal, 70, UIScrollView.DragEffect.Momentum);


			RgContainer tBackCont = RgCreator.CreateContainer (mBottomRightCont, "tBackCont", 380, -270, 0);
			RgSprite bg_3 = RgCreator.CreateSprite (tBackCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0, 0, 3, UIWidget.Pivot.Center);
			RgSprite fanhui = RgCreator.CreateSprite (tBackCont, "externalNGUI/Atlas/Text/Text", "fanhui", 0, 0, 5, UIWidget.Pivot.Center);


			UIEventListener ul = bg_3.GetEventLis (true);
			// The back button restores the run-horse flag, removes this screen, then sets
			// IS_OPEN_GUILD before calling UpdateUWinFriend.
			ul.onClick += delegate(GameObject _obj) {
				Cf.IS_SHOWRUNHORSE_FORMAP = true;
				mRt.RemoveUGuildFightMap ();

				Cf.IS_OPEN_GUILD = true;
				mRt.UpdateUWinFriend ();
			};

			mMenuCont = RgCreator.CreateContainer (mBottomRightCont, "tMenuCont", 0, -269, 0);
			string[] menuArr = new string[] {
				"home_btn_guildshop",
				"home_btn_guildfightinfo",
				"home_btn_guildpeople",
				"home_btn_fangyu"
			};
			// Buttons are placed right to left at x 250, 145, 40 and -65 (250 - i * 105), each
			// scaled to 0.8.
			for (int i = 0; i < menuArr.Length; i++) {
				RgSprite rSp = RgCreator.CreateSprite (mMenuCont, "externalNGUI/Atlas/Base/Base", menuArr [i], 250 - i * 105, 0, 5, UIWidget.Pivot.Center);
				rSp.SetScale (0.8f);

				// The handler is picked by array index, so reordering menuArr changes which
				// request each icon sends; with four names every index gets a handler.
				UIEventListener.VoidDelegate ul1 = null;
				if (i == 0) {
					ul1 = delegate(GameObject _obj) {
						RgNetwork.SendHttp (mRt, "guildshop", string.Empty, 3);
					};
				} else if (i == 1) {
					ul1 = delegate(GameObject _obj) {
						RgNetwork.SendHttp (mRt, "gwardek", string.Empty);
					};
				} else if (i == 2) {
					ul1 = delegate(GameObject _obj) {
						mRt.UpdateWinGuildMember ();
					};
				} else if (i == 3) {
					ul1 = delegate(GameObject _obj) {
						// Sets GF_SETDEF_TYPE to 1, where a tower click sets 2 before the same
						// gdefense request, and takes fid from Dt.inst.dCub.i.
						Cf.GF_SETDEF_TYPE = 1;
						RgNetwork.SendHttp (mRt, "gdefense", "&fid=" + Dt.inst.dCub.i);
					};
				}
				if (ul1 != null) {
					UIEventListener ul2 = rSp.GetEventLis (true);
					ul2.onClick += ul1;
				}
			}


			RgContainer tHelpCont = RgCreator.CreateContainer (mUGuildFightMap, "tHelpCont", -422, -116, 5);
			tHelpCont.RegulateAdapter (UIWidget.Pivot.BottomLeft);
			RgSprite fight_btn_bg = RgCreator.CreateSprite (tHelpCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_bg", 0, 0, 1, UIWidget.Pivot.Center);
			RgSprite fight_btn_help = RgCreator.CreateSprite (tHelpCont, "externalNGUI/Atlas/Fight/Fight", "fight_btn_help", 0, 0, 2, UIWidget.Pivot.Center);

			UIEventListener ul3 = fight_btn_bg.GetEventLis (true);
			ul3.onClick += delegate(GameObject _obj) {
				mRt.UpdateWinGFHelp();
			};


			// Chat panel is pinned to the top-left and given panel depth and sorting order 1.
			mChatCont = UWinChat.CreateChat (mUGuildFightMap, -260, 190, 1, mRt, 558, true);
			mChatCont.RegulateAdapter (UIWidget.Pivot.TopLeft);
			mChatCont.SetPanel (false).depth = 1;
			mChatCont.SetPanel (false).sortingOrder = 1;

			// First data request; when the battle countdown in GuildWarInfo reaches zero it sends
			// this same request again.
			RgNetwork.SendHttp (mRt, "guildwar", string.Empty);
		}

		public void UpdateData ()
		{
			// Order matters: TowerRegion runs after GuildWarInfo so it can replace the overlay in
			// mTowerRegionCont, and MenuRegion runs last so it resets any icon left by an earlier
			// countdown.
			mGuildWarData = Dt.inst.dGuildWar;
			ResourceCont ();
			GuildWarInfo ();
			TowerRegion ();
			MenuRegion ();
		}

		/// <summary>
		/// 底部菜单
		/// </summary>
		void MenuRegion ()
		{
			// The old icon is always dropped first, so each call leaves at most one icon in the
			// slot.
			mMenuIcon = UtilG.Destory (mMenuIcon);
			// Only guildlvl 2 or 3 gets the extra icon; the banner countdown applies the same
			// test.
			if (Dt.inst.dCub.guildlvl == 2 || Dt.inst.dCub.guildlvl == 3) {
				// Same case in which GuildWarInfo shows the battle banner: applytime is 0 and
				// isapply is 1.
				if (mGuildWarData.applytime == 0 && mGuildWarData.isapply == 1) {
					string iconname = string.Empty;
					UIEventListener.VoidDelegate ul = null;

					if (mGuildWarData.wtime > 0) {
						// Above 1200 seconds (20 minutes) left, the icon asks for confirmation and
						// then sends action key s6 with mGuildWarData.bid; between 1 and 1200
						// seconds iconname stays empty and ul stays null, so no icon is made.
						if (mGuildWarData.wtime > 20 * 60) {
							iconname = "home_btn_renshu";
							ul = delegate(GameObject _obj) {
								UWinTool.ShowSubmitAlert (mUGuildFightMap, Lang.inst ().Get (2, 1103), 10, delegate() {
									Debug.Log ("認輸=========");
									RgNetwork.SendHttp (mRt, "action", "&key=s6&b=" + mGuildWarData.bid);
								});
							};
						}
					} else {
						// Once wtime is 0 or less, the slot shows home_btn_fight, which opens the
						// guild member window.
						iconname = "home_btn_fight";
						ul = delegate(GameObject _obj) {
							mRt.UpdateWinGuildMember ();
						};
					}

					// Created at depth 5, while the countdown creates the same slot at depth 1.
					if (mMenuCont != null && ul != null) {
						mMenuIcon = RgCreator.CreateSprite (mMenuCont, "externalNGUI/Atlas/Base/Base", iconname, -170, 0, 5, UIWidget.Pivot.Center);
						mMenuIcon.SetScale (0.8f);
						UIEventListener ul1 = mMenuIcon.GetEventLis (true);
						ul1.onClick += ul;
					}
				}
			}
		}

		/// <summary>
		/// 左下资源条
		/// </summary>
		void ResourceCont ()
		{
			// Rebuilt from scratch on every UpdateData, so its labels and countdowns never pile
			// up.
			mBottomLeftCont = UtilG.Destory (mBottomLeftCont);
			mBottomLeftCont = RgCreator.CreateContainer (mUGuildFightMap, "mBottomLeftCont", 0, 0, 0);
			mBottomLeftCont.RegulateAdapter (UIWidget.Pivot.BottomLeft);

			// Three resource rows stacked at y -180, -230 and -280; the starting Power value of
			// _type is always overwritten by the branch for i.
			for (int i = 0; i < 3; i++) {
				Cf.ItemKindEnum _type = Cf.ItemKindEnum.Power;
				if (i == 0) {
					_type = Cf.ItemKindEnum.GuildAwardPoint;
					mGuildAwardPiontLabel = UtilIcon.GetResourceIcon (mBottomLeftCont, -370, -180 - i * 50, 10, _type, Vector3.zero);
				} else if (i == 1) {
					_type = Cf.ItemKindEnum.Power;
					mPowerLabel = UtilIcon.GetResourceIcon (mBottomLeftCont, -370, -180 - i * 50, 10, _type, Vector3.zero);
				} else if (i == 2) {
					_type = Cf.ItemKindEnum.GuildWarPower;
					mGuildWarPowerLabel = UtilIcon.GetResourceIcon (mBottomLeftCont, -370, -180 - i * 50, 10, _type, Vector3.zero);
				}

			}

			// The two timer labels at x -285 line up with the power row (y -230) and the guild war
			// power row (y -280).
			mPowerTimeLabel = RgCreator.CreateText (mBottomLeftCont, "NGUI/Font/num", string.Empty, -285, -230, 10, 18, UIWidget.Pivot.Left, 0, 4209818623u);
			mPowerTimeLabel.SetMaxWidthAndHeight (70, 18);
			mGuildPowerTimeLabel = RgCreator.CreateText (mBottomLeftCont, "NGUI/Font/num", string.Empty, -285, -280, 10, 18, UIWidget.Pivot.Left, 0, 4209818623u);
			mGuildPowerTimeLabel.SetMaxWidthAndHeight (70, 18);

			// Both counters are "current/max" strings; for example "3/10" gives 3 and 10. A string
			// without '/' or with non-numbers makes int.Parse or the index throw, so nothing after
			// it runs.
			if (!string.IsNullOrEmpty (mGuildWarData.gpknum)) {
				string[] p = Dt.inst.dCub.p.Split ('/');
				int pint = int.Parse (p [0]);
				int pmaxint = int.Parse (p [1]);

				string[] wp = mGuildWarData.gpknum.Split ('/');
				int wpint = int.Parse (wp [0]);
				int wpmaxint = int.Parse (wp [1]);
				// The power row counts from Dt.inst.dCub.t with 5, and the guild war power row
				// counts from gpktime with mGuildPowerMaxTime.
				UtilIcon.CountDown (mBottomLeftCont, Dt.inst.dCub.t, 5, pint, pmaxint, mPowerTimeLabel, mPowerLabel, Cf.ItemKindEnum.Power);
				UtilIcon.CountDown (mBottomLeftCont, mGuildWarData.gpktime, mGuildPowerMaxTime, wpint, wpmaxint, mGuildPowerTimeLabel, mGuildWarPowerLabel);
			}
		}

		void GuildWarInfo ()
		{
			// Destroying mTopCont also drops the children built below it, including tJinduCont.
			mTopCont = UtilG.Destory (mTopCont);
			mTopCont = RgCreator.CreateContainer (mUGuildFightMap, "mTopCont", 0, 0, 0);
			mTopCont.RegulateAdapter (UIWidget.Pivot.Top);

			// The left flag always shows the player's own guild name and score, whatever branch
			// follows.
			RgContainer tLeftGuildCont = RgCreator.CreateContainer (mTopCont, "tLeftGuildCont", -363, 275, 0);
			tLeftGuildCont.RegulateAdapter (UIWidget.Pivot.Left);
			RgSprite flag_76 = RgCreator.CreateSprite (tLeftGuildCont, "externalNGUI/Atlas/Base/Base", "flag_76", 0, 0, 1, UIWidget.Pivot.Center);
			flag_76.SetStyle (UIBasicSprite.Type.Sliced);
			flag_76.SetWH (237, 92);

			RgLabel uName = RgCreator.CreateText (tLeftGuildCont, Dt.inst.dGuild.gn, -15, 15, 2, 25, UIWidget.Pivot.Center);
			RgSprite jifen = RgCreator.CreateSprite (tLeftGuildCont, "externalNGUI/Atlas/Base/Base", "jifen", -60, -25, 2, UIWidget.Pivot.Center);
			jifen.SetScale (0.8f);

			RgLabel uGOnlineScore = RgCreator.CreateText (tLeftGuildCont, "NGUI/Font/num", Dt.inst.dGuild.gscore + Cf.EMPTY, 5, -20, 2, 25, UIWidget.Pivot.Center);
			uGOnlineScore.SetColor (Color.white);

			// Four outcomes: applytime above 0 shows a cover with a countdown; otherwise isapply 1
			// with wtime above 0 shows the battle banner; isapply 1 with wtime 0 or less shows
			// cover text 1100; any other isapply shows cover text 1101.
			if (mGuildWarData.applytime == 0) {
				/** 已经申请 */
				if (mGuildWarData.isapply == 1) {
					/** 进度栏倒计时 */
					if (mGuildWarData.wtime > 0) {

						RgContainer tRightGuildCont = RgCreator.CreateContainer (mTopCont, "tRightGuildCont", 363, 275, 0);
						tRightGuildCont.RegulateAdapter (UIWidget.Pivot.Right);
						RgSprite flag_761 = RgCreator.CreateSprite (tRightGuildCont, "externalNGUI/Atlas/Base/Base", "flag_76", 0, 0, 1, UIWidget.Pivot.Center);
						// Turning it 180 degrees about Y mirrors the left flag for the opposing
						// side.
						flag_761.tf.localEulerAngles = new Vector3 (0, 180, 0);
						flag_761.SetStyle (UIBasicSprite.Type.Sliced);
						flag_761.SetWH (237, 92);

						RgLabel uName1 = RgCreator.CreateText (tRightGuildCont, mGuildWarData.bname, 20, 15, 2, 25, UIWidget.Pivot.Center);
						RgSprite jifen1 = RgCreator.CreateSprite (tRightGuildCont, "externalNGUI/Atlas/Base/Base", "jifen", -30, -25, 2, UIWidget.Pivot.Center);
						jifen1.SetScale (0.8f);
						RgLabel uGOnlineScore2 = RgCreator.CreateText (tRightGuildCont, "NGUI/Font/num", mGuildWarData.bgscore + Cf.EMPTY, 40, -20, 2, 25, UIWidget.Pivot.Center);
						uGOnlineScore2.SetColor (Color.white);


						RgContainer tJinduCont = RgCreator.CreateContainer (mTopCont, "tJinduCont", 0, 275, 0);

						RgSprite bg_9 = RgCreator.CreateSprite (tJinduCont, "externalNGUI/Atlas/Base/Base", "panel_bg_3", 0, 0, 1, UIWidget.Pivot.Center);
						bg_9.SetStyle (UIBasicSprite.Type.Sliced);
						bg_9.SetWH (430, 40);

						RgSprite exp_bg_3 = RgCreator.CreateSprite (tJinduCont, "externalNGUI/Atlas/Base/Base", "exp_bg_3", 0, 0, 2, UIWidget.Pivot.Center);
						exp_bg_3.SetStyle (UIBasicSprite.Type.Sliced);
						exp_bg_3.SetWH (420, 28);

						RgSprite exp_bar_3 = RgCreator.CreateSprite (tJinduCont, "externalNGUI/Atlas/Base/Base", "exp_bar_3", -207, 0, 4, UIWidget.Pivot.Left);
						exp_bar_3.SetStyle (UIBasicSprite.Type.Sliced);
						// Fraction of the total; for example blot 30 and blom 120 give 0.25, so
						// the bar is 0.25 * 415 = 103.75 wide.
						float bloStart = (float)(mGuildWarData.blot) / (float)(mGuildWarData.blom);
						exp_bar_3.SetWH (bloStart * 415, 24);

						RgSprite exp_bar_4 = RgCreator.CreateSprite (tJinduCont, "externalNGUI/Atlas/Base/Base", "exp_bar_4", -207, 0, 3, UIWidget.Pivot.Left);
						exp_bar_4.SetStyle (UIBasicSprite.Type.Sliced);
						// exp_bar_4 sits under exp_bar_3 (depth 3 against 4) at full width 415 and
						// is trimmed by fill amount only when bloEnd is below 1, so at 1 or more
						// it shows full.
						float bloEnd = (float)(mGuildWarData.blo) / (float)(mGuildWarData.blom);
						bloEnd = UtilG.Float (bloEnd, 4);
						exp_bar_4.SetWH (415, 24);
						if (bloEnd < 1) {
							exp_bar_4.SetFillAmount (bloEnd, UIBasicSprite.FillDirection.Horizontal, 0, bloEnd);
						}

						// Uses default float formatting, so 0.25 shows as "25%" and uneven
						// fractions can show several decimals.
						RgLabel tJinduPercent = RgCreator.CreateText (tJinduCont, "NGUI/Font/num", bloStart * 100 + "%", -150, 0, 5, 20, UIWidget.Pivot.Center);
						RgLabel tJinduPercent1 = RgCreator.CreateText (tJinduCont, "NGUI/Font/num", bloEnd * 100 + "%", 150, 0, 5, 20, UIWidget.Pivot.Center);
						RgLabel tJinduTimeDown = RgCreator.CreateText (tJinduCont, "NGUI/Font/num", "00:00:00", 0, 0, 5, 20, UIWidget.Pivot.Center);

						tJinduPercent.SetColor (Color.white);
						tJinduPercent1.SetColor (Color.white);
						tJinduTimeDown.SetColor (Color.white);

						// A per-build copy of wtime, decreased before each display, so the first
						// text shown is wtime - 1.
						int timeDownNum = mGuildWarData.wtime;
						tJinduCont.RegisterTimedUpdate (delegate() {
							if (timeDownNum > 0) {
								timeDownNum--;
								// Only the Hours component is shown, so days drop out: 90000
								// seconds shows as 01:00:00.
								System.TimeSpan newTimeSpan = new System.TimeSpan (0, 0, timeDownNum);
								string str_h = newTimeSpan.Hours + Cf.EMPTY;
								string str_m = newTimeSpan.Minutes + Cf.EMPTY;
								string str_s = newTimeSpan.Seconds + Cf.EMPTY;

								// Pads single digits, so 5 becomes "05" and the text stays
								// HH:MM:SS.
								if (newTimeSpan.Hours < 10)
									  {
									str_h = str_h.Insert (0, "0");
								}
								if (newTimeSpan.Minutes < 10)
									  {
									str_m = str_m.Insert (0, "0");
								}
								if (newTimeSpan.Seconds < 10) {
									str_s = str_s.Insert (0, "0");
								}
								tJinduTimeDown.Text = str_h + ":" + str_m + ":" + str_s;
								// Keeps the extra menu icon in step with the clock: it is added
								// while more than 1200 seconds remain and removed at 1200 or less;
								// the null checks stop a second icon from being made.
								if (Dt.inst.dCub.guildlvl == 2 || Dt.inst.dCub.guildlvl == 3) {
									if (timeDownNum > 20 * 60 && mMenuIcon == null) {
										mMenuIcon = RgCreator.CreateSprite (mMenuCont, "externalNGUI/Atlas/Base/Base", "home_btn_renshu", -170, 0, 1, UIWidget.Pivot.Center);
										mMenuIcon.SetScale (0.8f);
										mMenuIcon.GetEventLis (true).onClick += delegate(GameObject _obj) {
											UWinTool.ShowSubmitAlert (mUGuildFightMap, Lang.inst ().Get (2, 1103), 10, delegate() {
												RgNetwork.SendHttp (mRt, "action", "&key=s6&b=" + mGuildWarData.bid);
											});
										};
									} else if (timeDownNum <= 20 * 60 && mMenuIcon != null) {
										mMenuIcon = UtilG.Destory (mMenuIcon);
									}
								}
	
							} else {
								// Every tick that finds the counter at zero sends the request
								// again.
								Debug.Log ("到时间了---------------------------请求数据");
								RgNetwork.SendHttp (mRt, "guildwar", string.Empty);
							}
						});

						// Marker sits at the right end of the exp_bar_3 fill, measured from the
						// bar's left edge at -207.
						RgSprite jiaofulanqiu = RgCreator.CreateSprite (tJinduCont, "externalNGUI/Atlas/Base/Base", "flag_203", -207 + exp_bar_3.Width, 15, 7, UIWidget.Pivot.Center);
						// pknum is "done/total"; for "2/3", three gf_flag_11 slots appear at x
						// -60, 0 and 60, with gf_flag_12 drawn over the first two.
						if (!string.IsNullOrEmpty (mGuildWarData.pknum)) {
							string[] pkArr = mGuildWarData.pknum.Split ('/');
							int pkCount = int.Parse (pkArr [0]);
							int pkCountNum = int.Parse (pkArr [1]);

							for (int i = 0; i < pkCountNum; i++) {
								RgSprite kiaohui = RgCreator.CreateSprite (tJinduCont, "externalNGUI/Atlas/Base/Base", "gf_flag_11", -60 + i * 60, -50, 8, UIWidget.Pivot.Center);
								if (i < pkCount) {
									RgSprite jifenBar = RgCreator.CreateSprite (tJinduCont, "externalNGUI/Atlas/Base/Base", "gf_flag_12", -60 + i * 60, -50, 9, UIWidget.Pivot.Center);
								}
							}
						}

					} else {
						// Battle time has run out: a semi-transparent cover (alpha 0x60) with text
						// 1100 is shown in place of the banner.
						mTowerRegionCont = UtilG.Destory (mTowerRegionCont);
						mTowerRegionCont = RgCreator.CreateContainer (mUGuildFightMap, "mTowerRegionCont", 0, 0, 0);
						UtilUI.CreateCoverLayer (mTowerRegionCont, 0x60);
						RgSprite tNoStart = RgCreator.CreateSprite (mTowerRegionCont, "externalNGUI/Atlas/Base/Base", "bg_18", 0, 0, 10, UIWidget.Pivot.Center);
						tNoStart.SetWH (700, 80);
						RgSprite flag_202 = RgCreator.CreateSprite (mTowerRegionCont, "externalNGUI/Atlas/Base/Base", "flag_202", 0, 58, 11, UIWidget.Pivot.Center);
						RgLabel tNoStartLabel = RgCreator.CreateText (mTowerRegionCont, Lang.inst ().Get (2, 1100), 0, 0, 12, 25, UIWidget.Pivot.Center);
					}

				} else {
					/** 没有申请 */
					mTowerRegionCont = UtilG.Destory (mTowerRegionCont);
					// Not applied: same cover as the other branches, but with text 1101.
					mTowerRegionCont = RgCreator.CreateContainer (mUGuildFightMap, "mTowerRegionCont", 0, 0, 0);
					UtilUI.CreateCoverLayer (mTowerRegionCont, 0x60);
					RgSprite tNoStart = RgCreator.CreateSprite (mTowerRegionCont, "externalNGUI/Atlas/Base/Base", "bg_18", 0, 0, 10, UIWidget.Pivot.Center);
					tNoStart.SetWH (700, 80);
					RgSprite flag_202 = RgCreator.CreateSprite (mTowerRegionCont, "externalNGUI/Atlas/Base/Base", "flag_202", 0, 58, 11, UIWidget.Pivot.Center);
					RgLabel tNoStartLabel = RgCreator.CreateText (mTowerRegionCont, Lang.inst ().Get (2, 1101), 0, 0, 12, 25, UIWidget.Pivot.Center);
				}

			} else {
				/** 还没到时间 进度栏 文字提示*/
				mTowerRegionCont = UtilG.Destory (mTowerRegionCont);
				// Application time still running: the cover shows text 1100 plus label 1102 next
				// to an HH:MM:SS countdown.
				mTowerRegionCont = RgCreator.CreateContainer (mUGuildFightMap, "mTowerRegionCont", 0, 0, 0);
				UtilUI.CreateCoverLayer (mTowerRegionCont, 0x60);
				RgSprite tNoStart = RgCreator.CreateSprite (mTowerRegionCont, "externalNGUI/Atlas/Base/Base", "bg_18", 0, 0, 10, UIWidget.Pivot.Center);
				tNoStart.SetWH (700, 80);
				RgSprite flag_202 = RgCreator.CreateSprite (mTowerRegionCont, "externalNGUI/Atlas/Base/Base", "flag_202", 0, 58, 11, UIWidget.Pivot.Center);
				RgLabel tNoStartLabel = RgCreator.CreateText (mTowerRegionCont, Lang.inst ().Get (2, 1100), 0, 0, 12, 25, UIWidget.Pivot.Center);
				RgLabel tApplyTime = RgCreator.CreateText (mTowerRegionCont, Lang.inst ().Get (2, 1102), -60, -55, 12, 20, UIWidget.Pivot.Center);
				RgLabel tTimeDown = RgCreator.CreateText (mTowerRegionCont, "NGUI/Font/num", "00:00:00", 50, -55, 12, 20, UIWidget.Pivot.Center);
				// Counts down applytime like the battle timer; at zero it sends "gwarusers" on
				// every tick instead of "guildwar".
				int timeDownNum = mGuildWarData.applytime;
				mTowerRegionCont.RegisterTimedUpdate (delegate() {
					if (timeDownNum > 0) {
						timeDownNum--;
						System.TimeSpan newTimeSpan = new System.TimeSpan (0, 0, timeDownNum);
						string str_h = newTimeSpan.Hours + Cf.EMPTY;
						string str_m = newTimeSpan.Minutes + Cf.EMPTY;
						string str_s = newTimeSpan.Seconds + Cf.EMPTY;

						if (newTimeSpan.Hours < 10)
							  {
							str_h = str_h.Insert (0, "0");
						}
						if (newTimeSpan.Minutes < 10)
							  {
							str_m = str_m.Insert (0, "0");
						}
						if (newTimeSpan.Seconds < 10) {
							str_s = str_s.Insert (0, "0");
						}
						tTimeDown.Text = str_h + ":" + str_m + ":" + str_s;

					} else {
						RgNetwork.SendHttp (mRt, "gwarusers", string.Empty);
					}

				});
			}
		}

		/// <summary>
		/// 据点
		/// </summary>
		void TowerRegion ()
		{
			// With no tower entries, the previous towers and any cover from GuildWarInfo are left
			// as they are.
			if (mGuildWarData.ts != null && mGuildWarData.ts.Count > 0) {
				mTowerRegionCont = UtilG.Destory (mTowerRegionCont);
				// Recreating it empty removes any cover GuildWarInfo just placed there, so the
				// cover only shows when there are no towers.
				mTowerRegionCont = RgCreator.CreateContainer (mUGuildFightMap, "mTowerRegionCont", 0, 0, 0);
				mTowerCont = UtilG.Destory (mTowerCont);
				// Towers are parented to the mask, so they scroll together with the background
				// strips.
				mTowerCont = RgCreator.CreateContainer (mMask, "mTowerCont", 0, 0, 0);

				// Fixed table of 25 map positions, spanning x -319 to 3036 across the three
				// strips.
				Vector2[] mineArr = new Vector2[]{
					new Vector2 (-319, 42), new Vector2 (-190, 208), new Vector2 (-21, 182), new Vector2 (282, 180), new Vector2 (427, -36), new Vector2 (569, 196),
					new Vector2 (687, 38),
					new Vector2 (853, 167), new Vector2 (830, -96), new Vector2 (990, 66), new Vector2 (1165, -64), new Vector2 (1169, 209), new Vector2 (1317, 135), new Vector2 (1463, 215), new Vector2 (1800, 30),
					new Vector2 (1970, -100), new Vector2 (1970, 196),
					new Vector2 (2156, 126), new Vector2 (2125, -147), new Vector2 (2288, -56),
					new Vector2 (2332, 226), new Vector2 (2570, 163), new Vector2 (2491, -130),
					new Vector2 (2774, -6), new Vector2 (3036, 42)
				};

				for (int i = 0; i < mGuildWarData.ts.Count; i++) {
					// Entry i is placed at mineArr[i] and numbered i + 1, so list order decides
					// position and label.
					GuildTower (mGuildWarData.ts [i], i + 1, mTowerCont, mineArr [i].x, mineArr [i].y);
				}
			}

		}



		/// <summary>
		/// Builds one tower node at (_x, _y): castle sprite, number badge, bar, name, head icon and
		/// stars, with a click handler only when the node can be targeted.
		/// </summary>
		void GuildTower (RDGuildWar.DNetGuildWar.DNetGuildWarMapItem _data, int _index, RgContainer _parent, float _x, float _y, int _depth = 5)
		{
			RgContainer CityCont = RgCreator.CreateContainer (_parent, "tTowerCont", _x, _y, _depth);
			//城
			RgSprite City = RgCreator.CreateSprite (CityCont, "externalNGUI/Atlas/Base/Base", "guild_tower", 0, -56.4f);
			//序号
			RgSprite tSp = RgCreator.CreateSprite (CityCont, "externalNGUI/Atlas/Base/Base", "flag_204", -60, -140, 5);
			RgLabel Order = RgCreator.CreateText (CityCont, "NGUI/Font/num", Cf.EMPTY + _index, -60, -140, 6, 20);
			Order.SetColor (Color.white);

			//经验条
			RgSprite tTFSp = RgCreator.CreateSprite (CityCont, "externalNGUI/Atlas/Base/Base", "exp_bg_3", 17.2f, -140, 2);
			RgSprite tTFLvSp = RgCreator.CreateSprite (CityCont, "externalNGUI/Atlas/Base/Base", "exp_bar_4", 17.2f, -140, 3);
			// Fill from ublo over ublom; for example 50 of 200 fills a quarter of the bar from the
			// left.
			float tFnum = ((float)_data.ublo) / ((float)_data.ublom);
			tTFLvSp.SetFillAmount (tFnum, UIBasicSprite.FillDirection.Horizontal, 0, tFnum);
			//名称
			RgLabel Name = RgCreator.CreateText (CityCont, "Lv." + _data.l + " " + _data.n, 0, -15, 5, 20, UIWidget.Pivot.Center);
			Name.SetOutline (640034504u, 1, 1);
			Name.SetColor (Color.white);

			//头像框
			System.Collections.Generic.KeyValuePair<string, string> headRes = UtilItem.GetUnitIconInfo (RDUnit.GetBaseByKindId (_data.i));
			RgSprite head_frame1 = RgCreator.CreateSprite (CityCont, "externalNGUI/Atlas/Base/Base", "head_frame", 0, 38, 6, UIWidget.Pivot.Center);
			head_frame1.SetScale (0.8f);
			RgSprite head_icon1 = RgCreator.CreateSprite (CityCont, headRes.Value, headRes.Key, 0, 38, 5, UIWidget.Pivot.Center);
			head_icon1.SetScale (0.8f);
			//星级
			StarCont (CityCont, _data.s).SetScale (0.8f);

			// Clickable only when flag is 0 and ublo is above 0; in every other case gf_flag_36 is
			// drawn at y -88 and no handler is added.
			if (_data.flag == 0) {
				if (_data.ublo <= 0) {
					RgSprite flag_36 = RgCreator.CreateSprite (CityCont, "externalNGUI/Atlas/Base/Base", "gf_flag_36", 0, -88, 6, UIWidget.Pivot.Center);
				} else {
					UIEventListener ul = City.GetEventLis (true);
					ul.onClick += delegate(GameObject _obj) {
						// Both values are set before the request; the fid sent is the same _data.u
						// stored in FIGHT_FID.
						Cf.GF_SETDEF_TYPE = 2;

						Cf.FIGHT_FID = _data.u;
						RgNetwork.SendHttp (mRt, "gdefense", "&fid=" + _data.u);
					};
				}
			} else {
				RgSprite flag_36 = RgCreator.CreateSprite (CityCont, "externalNGUI/Atlas/Base/Base", "gf_flag_36", 0, -88, 6, UIWidget.Pivot.Center);
			}
		}


		/// <summary>
		/// Builds the rank mark above a tower at y 68, depth 20, reading the RDPVPWeeklyAward row
		/// 15 - id; for example id 3 reads row 12.
		/// </summary>
		RgContainer StarCont (RgContainer _parent, int id)
		{
			RgContainer tempCont = RgCreator.CreateContainer (_parent, "mStarCont", 0, 68, 20);
			RDPVPWeeklyAward.RDPVPWeeklyAwardItem tempData = RDPVPWeeklyAward.GetById (15 - id);

			// titleId 1 shows only a half-scale medal and returns before any stars are made.
			if (tempData.titleId == 1) {
				//存在,表示为总大将,显示奖牌
				RgSprite medal_1 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", "medal_1");
				medal_1.SetScale (0.5f);

				return tempCont;
			}

			int starNum = tempData.star;
			string yellowStar = Cf.EMPTY;
			// titleId picks the filled star sprite (5, 4, 3 and 2 map to star_5, star_4, star_6
			// and star_3), and titleId 6 forces zero stars.
			if (tempData.titleId == 5)
				yellowStar = "star_5";
			else if (tempData.titleId == 4)
				yellowStar = "star_4";
			else if (tempData.titleId == 3)
				yellowStar = "star_6";
			else if (tempData.titleId == 2)
				yellowStar = "star_3";
			else if (tempData.titleId == 6)
				starNum = 0;
				
			RgSprite star1 = null;
			RgSprite star2 = null;
			RgSprite star3 = null;

			// Stars fill from the left at x -20, 0 and 20, with star_7 for empty ones; for example
			// star 2 with titleId 4 gives star_4, star_4, star_7. A starNum outside 0 to 3 draws
			// no stars.
			switch (starNum) {
			case 0:
				star1 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", "star_7", -20, 0, 4);
				star2 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
				star3 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
				
				break;
			case 1:
				star1 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", yellowStar, -20, 0, 4);
				star2 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", "star_7", 0, 0, 4);
				star3 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);

				break;
			case 2:
				star1 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", yellowStar, -20, 0, 4);
				star2 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", yellowStar, 0, 0, 4);
				star3 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", "star_7", 20, 0, 4);
				
				break;
			case 3:
				star1 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", yellowStar, -20, 0, 4);
				star2 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", yellowStar, 0, 0, 4);
				star3 = RgCreator.CreateSprite (tempCont, "externalNGUI/Atlas/Base/Base", yellowStar, 20, 0, 4);

				break;
			}
			return tempCont;
		}
	}
	
}
