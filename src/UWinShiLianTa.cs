/*
 * Builds and drives a modal tower-challenge window: a ten-node level map for one floor, the
 * selected level's enemy team and rewards, best and current progress, and a reset timer. Progress
 * arrives as packed ids in Dt.inst.dTower (h for best, c for current), which AddMes and UpdateMes
 * split into floor and level numbers. The shown floor and level (mNowShowCeng, mNowShowLeves) are
 * the shared state that AddLevels, AddUnit and AddAward read, so those builders must be rerun
 * after either changes. Each builder destroys and recreates its own child container of mWinCont,
 * so a rebuild replaces its part of the window rather than stacking on it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class UWinShiLianTa : UWin
	{
		public UMain mRt;

		public RgContainer mWinCont;

		public RgContainer mLevelCont;

		public RgContainer mUnitCont;

		public RgContainer mAwardCont;

		public RgContainer mMesCont;

		public RgContainer mWinSmall;

		public RgContainer mTaCont;

		/// <summary>
		/// Best floor reached, decoded from dTower.h in AddMes and UpdateMes; shown in mTxt1
		/// together with mMaxLeves.
		/// </summary>
		public int mMaxCeng;

		public int mMaxLeves;

		/// <summary>
		/// Floor and level of current progress decoded from dTower.c; mNowCeng also picks the
		/// highlighted row in AddTaCeng and the tower entry used when a battle starts.
		/// </summary>
		public int mNowCeng;

		public int mNowLeves;

		/// <summary>
		/// Floor and level the player is looking at; they start equal to the current progress and
		/// change through ChouseCeng and ClickLevels without touching server data.
		/// </summary>
		public int mNowShowCeng;

		public int mNowShowLeves;

		/// <summary>
		/// Level id rebuilt from the shown floor and level by AddUnit and AddAward, e.g. floor 3,
		/// level 7 gives 800000 + 300 + 7 = 800307.
		/// </summary>
		public int mNowShowLevesId;

		public int mLastShowLevesId;

		private ESound mBossSound;

		private GameObject mGo;

		private RgLabel mTxt1;

		private RgLabel mTxt2;

		private RgLabel mTxt3;

		private RgLabel mTxt4;

		private RgLabel mTxt5;

		private RgLabel mTxt6;

		private RgLabel mTxt7;

		/// <summary>
		/// Set from UtilValueClass.tShilianta when the instance is created; nothing else in this
		/// class assigns it.
		/// </summary>
		private RDMap.Shilianta mThisShiliana = UtilValueClass.tShilianta;

		/// <summary>
		/// X positions of the ten level nodes, read with index i - 1 for level i. Levels 1-4 run
		/// right to left along the bottom row, level 5 sits at the far left, levels 6-8 run back to
		/// the right, and 9 and 10 are at the top.
		/// </summary>
		private float[] mLevesX = new float[]
		{
			75f,
			-25f,
			-125f,
			-225f,
			-355f,
			-225f,
			-125f,
			-25f,
			-25f,
			-175f
		};

		/// <summary>
		/// Y positions paired with mLevesX: -140 for the bottom row, -30 for the middle row, and 80
		/// and 110 for levels 9 and 10.
		/// </summary>
		private float[] mLevesY = new float[]
		{
			-140f,
			-140f,
			-140f,
			-140f,
			-128f,
			-30f,
			-30f,
			-30f,
			80f,
			110f
		};

		/// <summary>
		/// AddStatic runs first because it creates mWinCont, the parent of every later widget.
		/// AddMes must come before AddLevels, AddUnit and AddAward because it sets the shown floor
		/// and level that those methods read.
		/// </summary>
		public override void Init(UMain _uMain)
		{
            mRt = _uMain;
            UtilG.Log("打开试炼塔！！！！！！！！！！！！！！！！");
            AddStatic();
			// AddStatic has just assigned mWinCont, so this check mainly guards against a
			// container without a transform before the opening effect is applied.
			if (mWinCont != null && mWinCont.tf != null)
			{
                UtilUI.SetWinNewEffect2(mWinCont, null);
			}
			AddMes();
			AddLevels();
			AddUnit();
			AddAward();
            InitGuide();
            Sound.instance.Play("externalSound/Effect/main_building_open_shilianta");
		}

		/// <summary>
		/// Opening this window counts as the guided action: only at guide step Step_seventeen_three
		/// with sub-index 2 does it move the guide to sub-index 3 and tell the main UI to refresh
		/// the guide.
		/// </summary>
		private void InitGuide()
		{
			/** when guiding */
			if (Cf.IS_GUIDE)
			{
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_seventeen_three)
				{
					if (Cf.GUIDE_STEP_IDX == 2)
					{
						Cf.GUIDE_STEP_IDX = 3;
						UI.instance.uMain.UpdateGuide();
					}
				}
			}
		}

		/// <summary>
		/// Builds the fixed frame: a cover layer, the main panel at depth 3 with a collider on its
		/// background, the close button, the title, the map area on the left, the info column on
		/// the right, and the bottom bar with the timer animation and two buttons.
		/// </summary>
		private void AddStatic()
		{
			UtilUI.CreateColorCoverLayer(this);
			// Any earlier window container is destroyed before a new one is made, so calling this
			// twice does not leave two frames on screen.
			mWinCont = UtilG.Destory<RgContainer>(mWinCont);
			mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0f, 0f, 0);
			mWinCont.SetPanel(false).depth = 3;
			
			RgTexture texture = RgCreator.CreateTexture(mWinCont, "internalNGUI/Textures/panel_0", "panel_0", 0f, -5f, 0, UIWidget.Pivot.Center);
			texture.SetStyle(UIBasicSprite.Type.Sliced, new Vector4(53f, 35f, 53f, 125f));
			texture.SetWH(952f, 627f);
			texture.GetCollider();
			
			RgSprite close_sprite = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 419f, 287f, 2);
			UIEventListener btn_close_lis = close_sprite.GetEventLis(true, true);
			btn_close_lis.onClick += CloseWin;
			
			RgSprite name_bg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_name_bg", 0f, 293f, 2, UIWidget.Pivot.Center);// 挑战副本名背景及显示， 标题
			RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "shilianta", 0f, 295f, 5, UIWidget.Pivot.Center);
			
			RgSprite base_bg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", -148f, 19f, 2, UIWidget.Pivot.Center);
			base_bg.SetStyle(UIBasicSprite.Type.Sliced);
			base_bg.SetWH(608f, 470f);
			RgCreator.CreateTexture(mWinCont, "externalNGUI/Textures/panel_tx_10", "panel_tx_10", -148f, 19f, 3, UIWidget.Pivot.Center);
			
			RgSprite base_b = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", -148f, -259f, 4, UIWidget.Pivot.Center);
			base_b.SetStyle(UIBasicSprite.Type.Sliced);
			base_b.SetWH(606f, 78f);
			RgSprite mini_bg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_4", -148f, 244f, 5, UIWidget.Pivot.Center);
			mini_bg.SetStyle(UIBasicSprite.Type.Sliced);
			mini_bg.SetWH(175f, 48f);

			RgSprite mini_bg1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 308f, -22f, 2, UIWidget.Pivot.Center);
			mini_bg1.SetStyle(UIBasicSprite.Type.Sliced);
			mini_bg1.SetWH(292f, 554f);
			RgSprite mini_bg2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_box_2", 308f, -22f, 4);
			mini_bg2.SetStyle(UIBasicSprite.Type.Sliced);
			mini_bg2.SetWH(268f, 534f);
			RgSprite mini_b = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bar_2", 173f, -22f, 5);
			mini_b.SetStyle(UIBasicSprite.Type.Sliced);
			mini_b.SetWH(3f, 534f);
			RgSprite mini_small = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 308f, 220f, 2, UIWidget.Pivot.Center);
			mini_small.SetStyle(UIBasicSprite.Type.Sliced);
			mini_small.SetWH(250f, 38f);
			RgSprite mini_big = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 308f, 93f, 2, UIWidget.Pivot.Center);
			mini_big.SetStyle(UIBasicSprite.Type.Sliced);
			mini_big.SetWH(250f, 132f);
			RgSprite mini_box = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_1", 308f, -100f, 2, UIWidget.Pivot.Center);
			mini_box.SetStyle(UIBasicSprite.Type.Sliced);
			mini_box.SetWH(250f, 246f);
			RgSprite mini_box2 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_9", 308f, -107f, 2, UIWidget.Pivot.Center);
			mini_box2.SetStyle(UIBasicSprite.Type.Sliced);
			mini_box2.SetWH(226f, 193f);
			
			RgAnimation time = RgCreator.CreateAnimation(mWinCont, "externalNGUI/Atlas/Time/Time", -330f, -259f, 7, UIWidget.Pivot.Center);
			time.Play(-1, 12);
			RgLabel hint = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 82), -438f, -259f, 10, 22);
			hint.SetColor(4294967295u);
			
			RgSprite b1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "bg_80", 242f, -255f, 8, UIWidget.Pivot.Center);
			b1.SetStyle(UIBasicSprite.Type.Sliced);
			b1.SetWH(120f, 47f);
			RgSprite p1 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "jieduanjiangli", 242f, -255f, 10, UIWidget.Pivot.Center);
			// The click handler sits on the bg_80 backing sprite, not the text sprite drawn over
			// it.
			UIEventListener l1 = b1.GetEventLis(false, false);
			l1.onClick += ClickBtn1;
			
			RgSprite b3 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "bg_80", 371f, -255f, 8, UIWidget.Pivot.Center);
			b3.SetStyle(UIBasicSprite.Type.Sliced);
			b3.SetWH(120f, 47f);
			RgSprite p3 = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Text/Text", "guize", 371f, -255f, 10, UIWidget.Pivot.Center);
			UIEventListener l3 = b3.GetEventLis(false, false);
			l3.onClick += ClickBtn3;
		}

		/// <summary>
		/// The request tags 1, 2 and 3 sent by ClickBtn1, ClickBtn2 and ClickBtn4 are the same
		/// values AddSamllWin branches on.
		/// </summary>
		public void ClickBtn1(GameObject _obj)
		{
			RgNetwork.SendHttp(mRt, "stageaward", "", 1);
		}

		public void ClickBtn2(GameObject _obj)
		{
			RgNetwork.SendHttp(mRt, "towerank", "", 2);
		}

		/// <summary>
		/// Unlike the other buttons, this one sends no request and builds the rules panel at once
		/// in a fresh mWinSmall at panel depth 9, above the main panel's depth 3.
		/// </summary>
		public void ClickBtn3(GameObject _obj)
		{
			mWinSmall = UtilG.Destory<RgContainer>(mWinSmall);
			mWinSmall = RgCreator.CreateContainer(mWinCont, "mWinSmall", 0f, 0f, 0);
			mWinSmall.SetPanel(false).depth = 9;
			UShiLianTaTool.AddSLTGZ(mWinSmall);
		}

		public void ClickBtn4(GameObject _obj)
		{
			RgNetwork.SendHttp(mRt, "matchaward", "", 3);
		}

		/// <summary>
		/// Replaces any open small panel with one chosen by _idx: 1 phase rewards, 2 ranking, 3
		/// match rewards, 7 a reward panel that also gets mRt. Any other value leaves an empty
		/// container at depth 9.
		/// </summary>
		public void AddSamllWin(int _idx)
		{
			mWinSmall = UtilG.Destory<RgContainer>(mWinSmall);
			mWinSmall = RgCreator.CreateContainer(mWinCont, "mWinSmall", 0f, 0f, 0);
			mWinSmall.SetPanel(false).depth = 9;
			if (_idx == 1)
			{
				UShiLianTaTool.AddJieDuanJiangLi(mWinSmall);
			}
			else
			{
				if (_idx == 2)
				{
					UShiLianTaTool.AddSJPM(mWinSmall);
				}
				else
				{
					if (_idx == 3)
					{
						UShiLianTaTool.AddBSJJL(mWinSmall);
					}
					else
					{
						if (_idx == 7)
						{
							UShiLianTaTool.AddTGJL(mWinSmall, mRt, false, string.Empty, string.Empty);
						}
					}
				}
			}
		}

		/// <summary>
		/// Packed ids are split as id % 100000 / 100 for the floor and id % 100000 % 100 for the
		/// level. For example, h = 801203 gives 1203, so floor 12 and level 3. Best progress is
		/// decoded on every call; current progress is decoded only up to the cap below.
		/// </summary>
		public void AddMes()
		{
			this.mMaxCeng = Dt.inst.dTower.h % 100000 / 100;
			this.mMaxLeves = Dt.inst.dTower.h % 100000 % 100;

			// 801510 is the id that the level formula 800000 + floor * 100 + level gives for floor
			// 15, level 10. Any current id above it is treated as the whole tower being done: the
			// current and shown positions are pinned to floor 15, level 10.
			if (Dt.inst.dTower.c > 801510)
			{
				mNowShowCeng = 15;
				mNowShowLeves = 10;
				mNowCeng = 15;
				mNowLeves = 10;
			}
			else
			{
				mNowCeng = Dt.inst.dTower.c % 100000 / 100;
				mNowLeves = Dt.inst.dTower.c % 100000 % 100;
				mNowShowCeng = mNowCeng;
				mNowShowLeves = mNowLeves;
			}

			// These labels are stored in fields so that UpdateMes can rewrite mTxt1 and mTxt6
			// later without rebuilding them.
			mTxt1 = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 83) + mMaxCeng + "-" + mMaxLeves, 192f, 220f, 10, 22);
			mTxt1.SetColor(4294967295u);
			mTxt3 = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 84), 192f, 178f, 10, 22);
			mTxt4 = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 85), 192f, 3f, 10, 22);
			mTxt4.SetColor(4294967295u);
			mTxt6 = RgCreator.CreateText(mWinCont, Lang.inst().Get(2, 86, new object[]
			{
				mNowShowCeng
			}), -148f, 244f, 10, 24, UIWidget.Pivot.Center);// xxx层
			mTxt6.SetColor(4294967295u);
			mTxt6.SetOutline(4294967040u, 1f, 1f);
			mTxt7 = RgCreator.CreateText(mWinCont, "", -308f, -259f, 10, 24);// 重置
			mTxt7.SetColor(4294967295u);
			// dTower.t is a number of seconds. Above 24 whole hours, only whole days are shown,
			// e.g. t = 90000 gives 25 hours, so the label reads 1 plus the day text. At 24 hours
			// or less (t = 86400 gives 24), a live countdown on mTxt7 is used instead.
			int num = Dt.inst.dTower.t / 3600;
			UtilG.Log("tDay================" + num);
			if (num > 24)
			{
				mTxt7.Text = Dt.inst.dTower.t / 86400 + Lang.inst().Get(2, 87);
			}
			else
			{
				UtilUI.CountDown(mWinCont, Dt.inst.dTower.t, mTxt7, delegate
				{
					UtilG.Log("倒计时结束，可以重置了！");
				}, false);
			}
		}

		/// <summary>
		/// Refreshes progress numbers and the two labels after dTower changes, using the same
		/// decoding and cap as AddMes. It needs AddMes to have created mTxt1 and mTxt6, and it
		/// resets the shown floor and level but does not rebuild the map, units or awards.
		/// </summary>
		public void UpdateMes()
		{
			mMaxCeng = Dt.inst.dTower.h % 100000 / 100;
			mMaxLeves = Dt.inst.dTower.h % 100000 % 100;

			if (Dt.inst.dTower.c > 801510)
			{
				mNowShowCeng = 15;
				mNowShowLeves = 10;
				mNowCeng = 15;
				mNowLeves = 10;
			}
			else
			{
				mNowCeng = Dt.inst.dTower.c % 100000 / 100;
				mNowLeves = Dt.inst.dTower.c % 100000 % 100;
				mNowShowCeng = mNowCeng;
				mNowShowLeves = mNowLeves;
			}

			mTxt1.Text = Lang.inst().Get(2, 83) + mMaxCeng + "-" + mMaxLeves;
			mTxt6.Text = Lang.inst().Get(2, 86, new object[]
			{
				mNowShowCeng
			});
		}

		/// <summary>
		/// Draws the ten nodes of the shown floor. Each node's style depends on how the shown floor
		/// compares with the current one: every node cleared, every node locked, or cleared, ready
		/// and locked split at mNowLeves. imax counts the cleared nodes and decides how much of the
		/// path AddLine draws.
		/// </summary>
		public void AddLevels()
		{
			this.mLevelCont = UtilG.Destory<RgContainer>(this.mLevelCont);
			this.mLevelCont = RgCreator.CreateContainer(this.mWinCont, "mLevelCont", 0f, 0f, 8);

			int imax = 0;

			for (int i = 1; i < 11; i++)
			{
				// Level ids follow 800000 + floor * 100 + level, e.g. floor 4, level 10 gives
				// 800410.
				int tempId = 800000 + mNowShowCeng * 100 + i;
                RDMap.Levels tData = RDMap.GetLevelById(tempId);
				// Only the first entry of monsterIDList is read, so a level's team is taken from
				// its first listed monster team.
				List<RDUnit> tUnitList = RDUnit.GetTeamUnitByTeamId(tData.monsterIDList[0]).monsterList;

				RDUnit tRDUnit = GetBossUnit(tUnitList);

				// Level i uses slot i - 1 of the position tables, so the loop range 1..10 must
				// match their ten entries.
				RgContainer tCont = RgCreator.CreateContainer(this.mLevelCont, "tCont", this.mLevesX[i - 1], this.mLevesY[i - 1], 8);
				RgSprite leves_bg = null;
				RgSprite leves_info = null;
				RgTexture head = null;

				// The whole tower is done: every node gets a cleared frame and the boss head. Node
				// scale is 0.74 for level 5, 1 for level 10 and 0.56 for the others, so the two
				// milestone nodes stand out.
				if (Dt.inst.dTower.c > 801510)
				{
					leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_14", 0f, 0f, 3, UIWidget.Pivot.Center);
					leves_info = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "cleared_1", 0f, -30f, 4, UIWidget.Pivot.Center);
					if (tRDUnit != null)
					{
						KeyValuePair<string, string> UIIconName = UtilItem.GetUIHeadInfo(tRDUnit);
						head = RgCreator.CreateTexture(tCont, UIIconName.Value, UIIconName.Key, 0f, 0f, 6, UIWidget.Pivot.Center);
					}

					if (i == 5)
					{
						leves_info.SetScale(0.74f);
						leves_bg.SetScale(0.74f);
						leves_info.SetPos(0f, -42f);
						if (head != null)
						{
							head.SetWHScale(0.74f);
							head.SetPos(new Vector3(0, 18));
						}
					}
					else
					{
						if (i == 10)
						{
							leves_info.SetScale(1f);
							leves_bg.SetScale(1f);
							leves_info.SetPos(0f, -55f);
						}
						else
						{
							leves_info.SetScale(0.56f);
							leves_bg.SetScale(0.56f);
							if (head != null)
							{
								head.SetWHScale(0.56f);
							}
						}
					}
					// The effect_13 glow behind a node marks the level currently shown in the
					// right-hand column.
					if (i == mNowShowLeves)
					{
						RgSprite kongzhongleves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "effect_13", 0f, 0f, 2, UIWidget.Pivot.Center);
						if (i == 5)
						{
							kongzhongleves_bg.SetScale(0.74f);
						}
						else
						{
							if (i == 10)
							{
							}
							else
							{
								kongzhongleves_bg.SetScale(0.56f);
							}
						}
					}
					// Every node is cleared, so the full path is requested from AddLine.
					imax = 10;
				}
				else
				{
					// Viewing a floor below the current one: every node is drawn as cleared, and
					// imax counts up to 10 over the loop.
					if (mNowShowCeng < mNowCeng)
					{
						leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_14", 0f, 0f, 3, UIWidget.Pivot.Center);
						leves_info = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "cleared_1", 0f, -30f, 4, UIWidget.Pivot.Center);
						if (tRDUnit != null)
						{
							KeyValuePair<string, string> UIIconName = UtilItem.GetUIHeadInfo(tRDUnit);
							head = RgCreator.CreateTexture(tCont, UIIconName.Value, UIIconName.Key, 0f, 0f, 6, UIWidget.Pivot.Center);
						}
						if (i == 5)
						{
							leves_info.SetScale(0.74f);
							leves_info.SetPos(0f, -42f);
							if (head != null)
							{
								head.SetWHScale(0.74f);
							}
						}
						else
						{
							if (i == 10)
							{
								leves_info.SetScale(1f);
								leves_info.SetPos(0f, -55f);
							}
							else
							{
								leves_info.SetScale(0.56f);
								if (head != null)
								{
									head.SetWHScale(0.56f);
								}
							}
						}
						if (i == mNowShowLeves)
						{
							RgSprite kongzhongleves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "effect_13", 0f, 0f, 2, UIWidget.Pivot.Center);
							if (i == 5)
							{
								kongzhongleves_bg.SetScale(0.74f);
							}
							else
							{
								if (i == 10)
								{
								}
								else
								{
									kongzhongleves_bg.SetScale(0.56f);
								}
							}
						}
						imax++;
					}
					else
					{
						// Viewing a floor above the current one: every node is locked and imax
						// stays 0, so AddLine draws no path. Level 10 uses the frame_12 frame and
						// the others use frame_11.
						if (mNowShowCeng > mNowCeng)
						{
							if (i == 10)
							{
								leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_12", 0f, 0f, 3, UIWidget.Pivot.Center);
							}
							else
							{
								leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_11", 0f, 0f, 3, UIWidget.Pivot.Center);
							}
							RgSprite level_suo = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "lock_9", 0f, 0f, 5, UIWidget.Pivot.Center);
							if (i == 5)
							{
								level_suo.SetScale(0.74f);
							}
							else
							{
								if (i == 10)
								{
								}
								else
								{
									level_suo.SetScale(0.56f);
								}
							}
							if (i == mNowShowLeves)
							{
								RgSprite kongzhongleves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "effect_13", 0f, 0f, 2, UIWidget.Pivot.Center);
								if (i == 5)
								{
									kongzhongleves_bg.SetScale(0.74f);
								}
								else
								{
									if (i == 10)
									{
									}
									else
									{
										kongzhongleves_bg.SetScale(0.56f);
									}
								}
							}
						}
						else
						{
							// Viewing the current floor: levels before mNowLeves are cleared and
							// counted in imax, so imax ends at mNowLeves - 1. Levels after it are
							// locked, and level mNowLeves itself gets the ready frame.
							if (this.mNowShowCeng == this.mNowCeng)
							{
								if (i < mNowLeves)
								{
									leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_14", 0f, 0f, 3, UIWidget.Pivot.Center);
									leves_info = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "cleared_1", 0f, -30f, 4, UIWidget.Pivot.Center);
									if (tRDUnit != null)
									{
										KeyValuePair<string, string> UIIconName = UtilItem.GetUIHeadInfo(tRDUnit);
										head = RgCreator.CreateTexture(tCont, UIIconName.Value, UIIconName.Key, 0f, 0f, 6, UIWidget.Pivot.Center);
									}
									if (i == 5)
									{
										leves_info.SetScale(0.74f);
										leves_info.SetPos(0f, -42f);
										if (head != null)
										{
											head.SetWHScale(0.74f);
										}
									}
									else
									{
										if (i == 10)
										{
											leves_info.SetScale(1f);
											leves_info.SetPos(0f, -55f);
										}
										else
										{
											leves_info.SetScale(0.56f);

											if (head != null)
											{
												head.SetWHScale(0.56f);
											}
										}
									}
									imax++;
								}
								else
								{
									if (i > mNowLeves)
									{
										if (i == 10)
										{
											leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_12", 0f, 0f, 3, UIWidget.Pivot.Center);
										}
										else
										{
											leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_11", 0f, 0f, 3, UIWidget.Pivot.Center);
										}
										RgSprite level_suo = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "lock_9", 0f, 0f, 5, UIWidget.Pivot.Center);
										if (i == 5)
										{
											level_suo.SetScale(0.74f);
										}
										else
										{
											if (i == 10)
											{
											}
											else
											{
												level_suo.SetScale(0.56f);
											}
										}
									}
									else
									{
										// The one node equal to mNowLeves is the level the player
										// can fight next, shown with frame_13 and the ready_1 tag.
										leves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_13", 0f, 0f, 3, UIWidget.Pivot.Center);
										leves_info = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "ready_1", 0f, -30f, 4, UIWidget.Pivot.Center);
										if (tRDUnit != null)
										{
											KeyValuePair<string, string> UIIconName = UtilItem.GetUIHeadInfo(tRDUnit);
											head = RgCreator.CreateTexture(tCont, UIIconName.Value, UIIconName.Key, 0f, 0f, 6, UIWidget.Pivot.Center);
										}
										if (i == 5)
										{
											leves_info.SetScale(0.74f);
											leves_info.SetPos(0f, -42f);
											if (head != null)
											{
												head.SetWHScale(0.74f);
											}
										}
										else
										{
											if (i == 10)
											{
												leves_info.SetScale(1f);
												leves_info.SetPos(0f, -55f);
											}
											else
											{
												leves_info.SetScale(0.56f);

												if (head != null)
												{
													head.SetWHScale(0.56f);
												}
											}
										}
									}
								}
							}
						}
					}

					// This glow pass sits outside the three branches above, so it runs for every
					// branch except the all-cleared one.
					if (i == mNowShowLeves)
					{
						RgSprite kongzhongleves_bg = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "effect_13", 0f, 0f, 2, UIWidget.Pivot.Center);
						if (i == 5)
						{
							kongzhongleves_bg.SetScale(0.74f);
						}
						else
						{
							if (i == 10)
							{
							}
							else
							{
								kongzhongleves_bg.SetScale(0.56f);
							}
						}
					}

					// Frame scaling is applied here for the partial-progress branches. Level 5 and
					// level 10 also get a flag, and level 10 gets a red-tinted skull.
					if (i == 5)
					{
						if (leves_bg != null)
						{
							leves_bg.SetScale(0.74f);
						}
						RgSprite flag = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_126", 0f, 0f, 3, UIWidget.Pivot.Center);
						flag.SetScale(0.74f);
					}
					else
					{
						if (i == 10)
						{
							RgSprite head_die = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "kulou", 0f, -17f, 5, UIWidget.Pivot.Center);
							head_die.SetColor(4278190335u);
							head_die.SetScale(1.1f);
							RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_126", 0f, 0f, 3, UIWidget.Pivot.Center);
						}
						else
						{
							if (leves_bg != null)
							{
								leves_bg.SetScale(0.56f);
							}
						}
					}
				}
				// Every branch above assigns leves_bg, so each node, even a locked one, is
				// clickable. It carries its level number and boss unit to ClickLevels.
				UIEventListener tLis1 = leves_bg.GetEventLis();
				tLis1.parameter = new KeyValuePair<int, RDUnit>(i, tRDUnit);
				tLis1.onClick += ClickLevels;
			}
			// Example: on the current floor with mNowLeves = 5, imax is 4, so AddLine draws the
			// path segments up to the node after the last cleared one.
			AddLine(this.mLevelCont, imax);

			// The start button exists only while the tower is not finished.
			if (Dt.inst.dTower.c <= 801510)
			{
				RgSprite kai = RgCreator.CreateSprite(this.mLevelCont, "externalNGUI/Atlas/Base/Base", "bg_4", 76f, -259f, 5, UIWidget.Pivot.Center);
				kai.SetStyle(UIBasicSprite.Type.Sliced);
				kai.SetWH(144f, 70f);
				RgSprite kaizhi = RgCreator.CreateSprite(this.mLevelCont, "externalNGUI/Atlas/Text/Text", "kaishizhandou", 76f, -259f, 6, UIWidget.Pivot.Center);
				UIEventListener kaiLis = kai.GetEventLis(false, true);
                kaiLis.onClick += delegate(GameObject _go) {
                    UtilG.Log("进入战斗了......直接领奖 请求 胜利结果");
                    Cf.IS_SHILIANTA = true;
                    mRt.RemoveWinAd();
                    mRt.RemoveInitial();
                    mRt.RemoveUBg();
                    mRt.RemoveWinShiLianTa();
                    // The battle always uses current progress (mNowCeng and dTower.c), not the
                    // floor or level being viewed. The other windows are removed before the team
                    // window is opened in tower mode.
                    UtilValueClass.tShilianta = RDMap.GetShiliantaById(this.mNowCeng);
                    UtilValueClass.tLevel = RDMap.GetLevelById(Dt.inst.dTower.c);
                    mRt.UpdateWinTeam();
                    mRt.uWinTeam.SetLevel(UtilValueClass.ValueEnum.ShiLianTa);
                };
			}
		}

		/// <summary>
		/// Picks the unit with the largest id as the boss, e.g. ids 3, 9 and 5 give 9; on equal ids
		/// the earlier unit stays. A null or empty list gives null, and the callers then skip the
		/// head icon.
		/// </summary>
		private RDUnit GetBossUnit(List<RDUnit> _unitList)
		{
			if (_unitList == null || _unitList.Count == 0)
			{
				return null;
			}
			RDUnit res = _unitList[0];
			for (int i = 0, imax = _unitList.Count; i < imax; i++)
			{
				if (_unitList[i].id > res.id)
				{
					res = _unitList[i];
				}
			}
			return res;
		}

		/// <summary>
		/// tSetFqData holds the centres of twelve path segments linking the ten nodes in order. A
		/// count of cleared nodes is turned into a number of segments, which are drawn from the
		/// start.
		/// </summary>
		private void AddLine(RgContainer _cont, int _idx = 0)
		{
			float[,] tSetFqData = new float[,]
			{
				{
					25f,
					-140f
				},
				{
					-75f,
					-140f
				},
				{
					-175f,
					-140f
				},
				{
					-295f,
					-140f
				},
				{
					-355f,
					-75f
				},
				{
					-295f,
					-30f
				},
				{
					-175f,
					-30f
				},
				{
					-75f,
					-30f
				},
				{
					10f,
					-30f
				},
				{
					63f,
					25f
				},
				{
					10f,
					80f
				},
				{
					-95f,
					80f
				}
			};
			int tDepth = 3;
            RgContainer tContLine = RgCreator.CreateContainer(_cont, "tContLine", 0f, 0f, tDepth);
			int tA = 0;
			// The mapping is not linear because some node gaps need more than one segment. Level 4
			// to level 5 needs segments 3 and 4, so 5 cleared gives 6 segments, and the turn from
			// level 8 up to level 9 takes three segments, so 8 cleared gives 11. Values outside
			// 1..10, including 0, draw nothing.
			switch (_idx)
			{
			case 1:
				tA = 1;
				break;
			case 2:
				tA = 2;
				break;
			case 3:
				tA = 3;
				break;
			case 4:
				tA = 4;
				break;
			case 5:
				tA = 6;
				break;
			case 6:
				tA = 7;
				break;
			case 7:
				tA = 8;
				break;
			case 8:
				tA = 11;
				break;
			case 9:
				tA = 12;
				break;
			case 10:
				tA = 12;
				break;
			}
			// Segments 4 and 9 are rotated 90 degrees to make the vertical climbs between rows.
			// Lengths are 96, 114, 116 and 140 for segments 4, 5, 9 and 11, and 100 for the rest.
			// All are drawn at alpha 0.6.
			for (int i = 0; i < tA; i++)
			{
				if (i == 4)
				{
					RgSprite tSprite = RgCreator.CreateSprite(tContLine, "externalNGUI/Atlas/Base/Base", "flag_125", tSetFqData[i, 0], tSetFqData[i, 1], tDepth, UIWidget.Pivot.Center);
					tSprite.SetStyle(UIBasicSprite.Type.Sliced);
					tSprite.SetWH(96f, 6f);
					tSprite.RZ = 90f;
					tSprite.SetAlpha(0.6f);
				}
				else
				{
					if (i == 5)
					{
						RgSprite tSprite = RgCreator.CreateSprite(tContLine, "externalNGUI/Atlas/Base/Base", "flag_125", tSetFqData[i, 0], tSetFqData[i, 1], tDepth, UIWidget.Pivot.Center);
						tSprite.SetStyle(UIBasicSprite.Type.Sliced);
						tSprite.SetWH(114f, 6f);
						tSprite.SetAlpha(0.6f);
					}
					else
					{
						if (i == 9)
						{
							RgSprite tSprite = RgCreator.CreateSprite(tContLine, "externalNGUI/Atlas/Base/Base", "flag_125", tSetFqData[i, 0], tSetFqData[i, 1], tDepth, UIWidget.Pivot.Center);
							tSprite.SetStyle(UIBasicSprite.Type.Sliced);
							tSprite.SetWH(116f, 6f);
							tSprite.RZ = 90f;
							tSprite.SetAlpha(0.6f);
						}
						else
						{
							if (i == 11)
							{
								RgSprite tSprite = RgCreator.CreateSprite(tContLine, "externalNGUI/Atlas/Base/Base", "flag_125", tSetFqData[i, 0], tSetFqData[i, 1], tDepth, UIWidget.Pivot.Center);
								tSprite.SetStyle(UIBasicSprite.Type.Sliced);
								tSprite.SetWH(140f, 6f);
								tSprite.SetAlpha(0.6f);
							}
							else
							{
								RgSprite tSprite = RgCreator.CreateSprite(tContLine, "externalNGUI/Atlas/Base/Base", "flag_125", tSetFqData[i, 0], tSetFqData[i, 1], tDepth, UIWidget.Pivot.Center);
								tSprite.SetStyle(UIBasicSprite.Type.Sliced);
								tSprite.SetWH(100f, 6f);
								tSprite.SetAlpha(0.6f);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Changes only the shown level on the same floor: it swaps the boss voice, then rebuilds
		/// the units, awards and map so the glow follows the click.
		/// </summary>
		public void ClickLevels(GameObject _go)
		{
			KeyValuePair<int, RDUnit> tInfo = (KeyValuePair<int, RDUnit>)RgView.GetListener(_go).parameter;
			// The previous boss sound is disposed before the new one starts, so fast clicks do not
			// stack voices.
			if (mBossSound != null)
			{
				mBossSound.Dispose(0f);
			}
			this.mBossSound = Sound.instance.Play("externalSound/UnitSound/" + tInfo.Value.model.modelName + "_01");
			int tDataIdx = tInfo.Key;
			UtilG.Log("点击了  di ================" + tDataIdx + "==个关卡 ");
            mNowShowLeves = tDataIdx;
            this.AddUnit();
            this.AddAward();
            this.AddLevels();
		}

		/// <summary>
		/// Builds a vertical, scrollable floor picker: 15 rows, 36 units apart from y = -46, inside
		/// a masked area. The current floor is dark with a flag, lower floors are yellow, higher
		/// floors are red, and row 15 shows a skull over a nearly transparent hit area.
		/// </summary>
		public void AddTaCeng()
		{
			this.mTaCont = UtilG.Destory<RgContainer>(this.mTaCont);
			this.mTaCont = RgCreator.CreateContainer(this.mWinCont, "mTaCont", 0f, 0f, 8);
			RgSprite tSprite = RgCreator.CreateSprite(this.mTaCont, "externalNGUI/Atlas/Base/Base", "frame_10", 98f, -213f, 5, UIWidget.Pivot.Center);
			tSprite.SetStyle(UIBasicSprite.Type.Sliced);
			tSprite.SetWH(146f, 146f);
			RgSprite tBg = RgCreator.CreateSprite(this.mTaCont, "externalNGUI/Atlas/Base/Base", "bg_white", 98f, -213f, 4, UIWidget.Pivot.Center);
			tBg.SetColor(Color.black);
			tBg.SetAlpha(0.4f);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(144f, 144f);
			RgContainer mask = UtilUI.CreateMask(this.mTaCont, new Vector3(98f, -213f, 0f), new Vector4(0f, 0f, 144f, 136f), 8, 0, false);
			for (int i = 1; i < 16; i++)
			{

                RgContainer tCont = RgCreator.CreateContainer(mask, "tCont", 0f, -46f + (i - 1) * 36);
                // The scroll content is offset so the current floor is in view, e.g. mNowCeng 6
                // gives 40 - 5 * 36 = -140. Floors 1-3 keep the default, and floors above 12 use
                // the fixed -396.
                if (mNowCeng > 3) {
                    if (mNowCeng > 12) {
                        tCont.parent.Y = -396f;
                    } else {
                        tCont.parent.Y = 40 - (mNowCeng - 1) * 36;
                    }
                }
                RgSprite tBgLoadingDi = null;
				if (i == 15)
				{
					RgSprite tKongzhong = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "kulou", 0f, 0f, 5, UIWidget.Pivot.Center);
					tBgLoadingDi = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 4, UIWidget.Pivot.Center);

					tBgLoadingDi.SetAlpha(0.01f);
					tBgLoadingDi.SetStyle(UIBasicSprite.Type.Sliced);
					tBgLoadingDi.SetWH(80f, 36f);
				}
				else
				{
					RgSprite tDi = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "frame_10", 0f, 0f, 5, UIWidget.Pivot.Center);
					if (i == mNowCeng)
					{
						tBgLoadingDi = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 4, UIWidget.Pivot.Center);

						tBgLoadingDi.SetColor(Color.black);
						tBgLoadingDi.SetAlpha(0.3f);
						tBgLoadingDi.SetStyle(UIBasicSprite.Type.Sliced);
						tBgLoadingDi.SetWH(80f, 36f);
						RgSprite tQizhi = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_90", 0f, 0f, 8, UIWidget.Pivot.Center);
					}
					else
					{
						if (i < mNowCeng)
						{
							tBgLoadingDi = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 4, UIWidget.Pivot.Center);

							tBgLoadingDi.SetColor(Color.yellow);
							tBgLoadingDi.SetAlpha(0.2f);
							tBgLoadingDi.SetStyle(UIBasicSprite.Type.Sliced);
							tBgLoadingDi.SetWH(80f, 36f);
						}
						else
						{
							tBgLoadingDi = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "bg_white", 0f, 0f, 4, UIWidget.Pivot.Center);

							tBgLoadingDi.SetColor(Color.red);
							tBgLoadingDi.SetAlpha(0.2f);
							tBgLoadingDi.SetStyle(UIBasicSprite.Type.Sliced);
							tBgLoadingDi.SetWH(80f, 36f);
						}
					}
					RgLabel tlabel = RgCreator.CreateText(tCont, string.Empty + i, 0f, 0f, 6, 22, UIWidget.Pivot.Center);
					tlabel.SetColor(4294967295u);
				}
				// Each row's hit area both drags the scroll view vertically and picks its floor
				// through ChouseCeng, with the row number as the parameter.
				tBgLoadingDi.SetDragScroll(mask.parent.tf, UIScrollView.Movement.Vertical, 100f, UIScrollView.DragEffect.MomentumAndSpring, null);
				UIEventListener btn_joice_lis = tBgLoadingDi.GetEventLis();
				btn_joice_lis.parameter = i;
				btn_joice_lis.onClick += ChouseCeng;
			}
		}

		/// <summary>
		/// Picking the current floor keeps the next level to fight selected; any other floor starts
		/// at level 1. The map, units and awards are then rebuilt, and the floor label is rewritten
		/// directly.
		/// </summary>
		private void ChouseCeng(GameObject _go)
		{
			int tOrderId = (int)RgView.GetListener(_go).parameter;
			UtilG.Log("选择了第==============" + tOrderId + "=================层！");
			if (tOrderId == mNowCeng)
			{
				this.mNowShowCeng = tOrderId;
				this.mNowShowLeves = this.mNowLeves;
			}
			else
			{
				this.mNowShowCeng = tOrderId;
				this.mNowShowLeves = 1;
			}
			this.AddLevels();
			this.AddUnit();
			this.AddAward();
			this.mTxt6.Text = "试炼塔第 " + this.mNowShowCeng + " 层";
		}

		/// <summary>
		/// Shows the shown level's enemy team as icons at 0.65 scale. The layout has five slots:
		/// four across at y 120 and a fifth under the first at y 58.
		/// </summary>
		public void AddUnit()
		{
			this.mUnitCont = UtilG.Destory<RgContainer>(this.mUnitCont);
			this.mUnitCont = RgCreator.CreateContainer(this.mWinCont, "mUnitCont", 0f, 0f, 6);
			float[] tX = new float[]
			{
				224f,
				282f,
				340f,
				398f,
				224f
			};
			float[] tY = new float[]
			{
				120f,
				120f,
				120f,
				120f,
				58f
			};
			this.mNowShowLevesId = 800000 + mNowShowCeng * 100 + mNowShowLeves;
			RDMap.Levels tData = RDMap.GetLevelById(this.mNowShowLevesId);
			UtilG.Log("tData.monsterIDList.Count===========" + tData.monsterIDList.Count);
			List<RDUnit> tUnitList = RDUnit.GetTeamUnitByTeamId(tData.monsterIDList[0]).monsterList;
			for (int i = 0; i < tUnitList.Count; i++)
			{
				RgContainer tItem = RgCreator.CreateContainer(this.mUnitCont, "tItemC", tX[i], tY[i], 2);
				RgContainer tUnitIcon_Container = UtilIcon.GetUnitIconImage(tUnitList[i], tItem, 0f, 0f, 1, 1f, 0, null, null, true);
				tUnitIcon_Container.SetScale(0.65f);
			}
		}

		/// <summary>
		/// Lists the shown level's rewards from the level's item string. Entries are separated by
		/// ';' and each has comma fields in the order id, count, type. For example, "10,5,2" gives
		/// type 2, id 10 and count 5 to SetOneMes.
		/// </summary>
		public void AddAward()
		{
			this.mAwardCont = UtilG.Destory<RgContainer>(this.mAwardCont);
			this.mAwardCont = RgCreator.CreateContainer(this.mWinCont, "mAwardCont", 0f, 0f, 6);
			float[] tX = new float[]
			{
				230f,
				309f,
				388f,
				230f,
				384f
			};
			float[] tY = new float[]
			{
				-52f,
				-52f,
				-52f,
				-118f,
				-118f
			};
			this.mNowShowLevesId = 800000 + mNowShowCeng * 100 + mNowShowLeves;
			RDMap.Levels tLevelData = RDMap.GetLevelById(this.mNowShowLevesId);
			string[] tData = tLevelData.item.Split(new char[]
			{
				';'
			});
			// Reward slots 0-2 form the top row at y -52 and slots 3-4 the second row at y -118.
			// Each is lifted by 5 and scaled to 0.65.
			for (int i = 0; i < tData.Length; i++)
			{
				string[] tData2 = tData[i].Split(new char[]
				{
					','
				});
				RgContainer mOneMes = UShiLianTaTool.SetOneMes(this.mAwardCont, int.Parse(tData2[2]), int.Parse(tData2[0]), int.Parse(tData2[1]), 0);
				mOneMes.X = tX[i];
				mOneMes.Y = tY[i] + 5f;
				mOneMes.SetScale(0.65f);
			}
		}

		/// <summary>
		/// Turns the reward string of the battle level held in UtilValueClass, not the viewed
		/// level, into data objects using the same id, count, type fields as AddAward.
		/// </summary>
		public List<object> GetCurAward()
		{
			List<object> list = new List<object>();
            RDMap.Levels tData = UtilValueClass.GetShiliantaValue().vLevel;
			string[] tData2 = tData.item.Split(new char[]
			{
				';'
			});
			for (int i = 0; i < tData2.Length; i++)
			{
				string[] tData3 = tData2[i].Split(new char[]
				{
					','
				});
				int tId = int.Parse(tData3[0]);
				int tCount = int.Parse(tData3[1]);
				int tType = int.Parse(tData3[2]);
				// Type 9 adds an empty RDRune and type 7 adds the base unit for the id. Types 1-6
				// and 8 add an RDItem with the id and count, and any other type is skipped.
				if (tType == 9)
				{
					RDRune tRdRune = new RDRune();
					list.Add(tRdRune);
				}
				else
				{
					if (tType == 7)
					{
						RDUnit tRdUnit = new RDUnit();
						tRdUnit = RDUnit.GetBaseByKindId(tId);
						list.Add(tRdUnit);
					}
					else
					{
						if (tType == 4 || tType == 6 || tType == 5 || tType == 2 || tType == 3 || tType == 1 || tType == 8)
						{
							RDItem tRdItem = new RDItem();
							tRdItem.id = tId;
							tRdItem.count = tCount;
							list.Add(tRdItem);
						}
					}
				}
			}
			return list;
		}

		public void GoBackShiLianTa()
		{
		}

		/// <summary>
		/// The base close and the removal of the window and background run only in the closing
		/// effect's callback, so the exit animation plays before the window goes away.
		/// </summary>
		public override void CloseWin(GameObject _go)
		{
            UtilUI.SetWinNewEffect3(mWinCont, delegate
            {
                base.CloseWin(_go);
                this.mRt.RemoveWinShiLianTa();

				mRt.UpdateInitial();
                this.mRt.RemoveUBg();
			});
		}

		/// <summary>
		/// Requests the tower tip text with tag 11; CreateSingleChatCont displays
		/// Dt.inst.dTowertips.
		/// </summary>
		public void GetNotice()
		{
			RgNetwork.SendHttp(mRt, "towertips", "", 11);
		}

		/// <summary>
		/// Shows the tower tip in a banner near the top left. The banner rotates in, stays for 2
		/// seconds, rotates again, and after another 2 seconds its inner container is destroyed. A
		/// new call destroys the previous mMesCont first.
		/// </summary>
		public void CreateSingleChatCont()
		{
			this.mMesCont = UtilG.Destory<RgContainer>(this.mMesCont);
			this.mMesCont = RgCreator.CreateContainer(this.mWinCont, "mMesCont", -330f, 264f, 8);
			RgContainer tCont = RgCreator.CreateContainer(this.mMesCont, "tCont", 0f, 0f, 0, 0f);
			tCont.SetPanel(false).depth = 3;
			RgSprite tSprite = RgCreator.CreateSprite(tCont, "externalNGUI/Atlas/Base/Base", "flag_3", -123f, 0f, 2, UIWidget.Pivot.Left);
			tSprite.SetStyle(UIBasicSprite.Type.Sliced);
			int tWidth = 410;
			tSprite.SetWH((tWidth), 28f);

			// The mask and label offsets are derived from tWidth; with 410, (410 - 400) / 2 = 5,
			// so the mask sits at x 84 and the label at x -200.
			RgContainer mask = UtilUI.CreateMask(tCont, new Vector3(84 + ((tWidth) - 400) / 2 - 5, 0, 0), new Vector4(0, 0, tWidth - 10, 40), 2, 2, false);
			RgLabel tlabel = RgCreator.CreateText(mask, "" + Dt.inst.dTowertips + "", -195 - ((tWidth) - 400) / 2, 0, 3, 16);

			// The banner starts at -90 degrees around X, edge-on to the camera, so the first tween
			// turns it into view.
			tCont.tf.localEulerAngles = new Vector3(-90, 0, 0);
			RgTweenRotation tRo = tCont.SetTweenRot(90, 0, 0, 1f, UITweener.Style.Once, false);
			EventDelegate.Add(tRo.onFinished, new EventDelegate.Callback(delegate
			{
				RegisterDelay(delegate
				{
					RgTweenRotation TweenRotation = tCont.SetTweenRot(90, 0, 0, 1f, UITweener.Style.Once, false);
					EventDelegate.Add(TweenRotation.onFinished, new EventDelegate.Callback(delegate
					{
						RegisterDelay(delegate
						{
							// The captured tCont is replaced by the destroy result, and only this
							// inner container is removed; mMesCont stays until the next call.
							tCont = UtilG.Destory(tCont);
						}, 2f);

					}), true);
				}, 2f);
			}), true);
		}
	}
}
