using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The new-player tutorial dialogue of the current step and its stage (Cf.GUIDE_STEP,
	/// GUIDE_STEP_IDX): the lines of the language's guide data, tap to go on. At the end the step moves on (GUIDE_STEP_IDX) and the
	/// overlay points at the home menu; a step that is only talk is done (guide request), and the
	/// first one's talk goes on with the summon guide, which leads to the summon gate's menu.
	/// </summary>
	public class UGuide : RgContainer
	{
		public UMain mRt;
		RgContainer mSayCont;
		int mLineId;
		int mLastId;

		/// <summary>说完对白即完成的步骤 (之后的步骤要求它已不在引导列表里)</summary>
		static readonly Cf.GuideStep[] TALK_STEPS = { Cf.GuideStep.Step_one, Cf.GuideStep.Step_two, Cf.GuideStep.Step_four, Cf.GuideStep.Step_seven, Cf.GuideStep.Step_twelve_one };

		/// <summary>各步 (步骤 * 100 + GUIDE_STEP_IDX) 的对白: 第一句和最后一句的编号</summary>
		static readonly System.Collections.Generic.Dictionary<int, int[]> LINES = new System.Collections.Generic.Dictionary<int, int[]> {
			{ (int)Cf.GuideStep.Step_one * 100, new[] { 101, 109 } },
			{ (int)Cf.GuideStep.Step_one_one * 100 + 1, new[] { 111, 119 } },
			{ (int)Cf.GuideStep.Step_one_one * 100 + 4, new[] { 121, 124 } },
			{ (int)Cf.GuideStep.Step_one_two * 100 + 4, new[] { 131, 138 } },
			{ (int)Cf.GuideStep.Step_two * 100 + 1, new[] { 141, 154 } },
			{ (int)Cf.GuideStep.Step_four_one * 100 + 5, new[] { 155, 158 } },
			{ (int)Cf.GuideStep.Step_three * 100 + 4, new[] { 159, 162 } },
			{ (int)Cf.GuideStep.Step_four * 100 + 1, new[] { 171, 173 } },
			{ (int)Cf.GuideStep.Step_five_one * 100 + 1, new[] { 181, 188 } },
			{ (int)Cf.GuideStep.Step_seven * 100 + 1, new[] { 231, 233 } },
			{ (int)Cf.GuideStep.Step_twelve_one * 100 + 2, new[] { 251, 251 } },
		};

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			UIPanel tPanel = SetPanel(false);
			tPanel.depth = 800;
			tPanel.sortingOrder = 800;
			UtilG.Log("UGuide step = " + Cf.GUIDE_STEP + ", idx = " + Cf.GUIDE_STEP_IDX);
			int[] tLines;
			if (LINES.TryGetValue((int)Cf.GUIDE_STEP * 100 + Cf.GUIDE_STEP_IDX, out tLines))
			{
				mLineId = tLines[0];
				mLastId = tLines[1];
				UtilUI.CreateCoverLayer(this, 0x00000066u).GetEventLis(false, true).onClick += NextClick;
				ShowLine();
			}
			else
			{
				RegisterFrameDelay(Finish, 1);
			}
		}

		void ShowLine()
		{
			object[] tData = Lang.inst().mGuideData[mLineId];
			mSayCont = UtilG.Destory(mSayCont);
			mSayCont = RgCreator.CreateContainer(this, "mSayCont", 0, -200, 1);
			RgSprite tBg = RgCreator.CreateSprite(mSayCont, "externalNGUI/Atlas/Base/Base", "panel_bg_18", 0, 0, 1);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(800, 160);
			// 说话人: 左 (0) 或右 (1) 的角色名
			int tWho = (bool)tData[4] ? (int)tData[1] : (int)tData[0];
			if (Lang.inst().mGuideDic.ContainsKey(1000 + tWho))
			{
				RgCreator.CreateText(mSayCont, Lang.inst().Get(4, 1000 + tWho), -370, 55, 2, 22, UIWidget.Pivot.Left);
			}
			RgLabel tText = RgCreator.CreateText(mSayCont, (string)tData[2], -370, 25, 2, 20, UIWidget.Pivot.TopLeft);
			tText.SetMaxWidth(740);
			if (!string.IsNullOrEmpty((string)tData[3]))
			{
				Sound.instance.Play("externalSound/Guide/" + tData[3]);
			}
		}

		void NextClick(GameObject _go)
		{
			do
			{
				mLineId++;
			} while (mLineId <= mLastId && !Lang.inst().mGuideData.ContainsKey(mLineId));
			if (mLineId <= mLastId)
			{
				ShowLine();
			}
			else
			{
				Finish();
			}
		}

		void Finish()
		{
			UMain tRt = mRt;
			Cf.GUIDE_STEP_IDX++;
			tRt.RemoveGuide();
			if (World.instance != null && World.instance.inBattle)
			{
				// 战斗中的说明说完: 继续战斗
				World.instance.policyCenterWe.CallGuidFunc();
				return;
			}
			// 只有对白的步骤: 说完即完成, 记录到服务器; 第一步之后接着召唤的引导, 其他回主城由菜单接下一步
			if (System.Array.IndexOf(TALK_STEPS, Cf.GUIDE_STEP) >= 0)
			{
				Done(tRt, Cf.GUIDE_STEP);
				if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one)
				{
					Cf.GUIDE_STEP = Cf.GuideStep.Step_one_one;
					Cf.GUIDE_STEP_IDX = 1;
					tRt.UpdateGuide();
				}
				else if (tRt.uWinPet == null)
				{
					// 在主城说的: 回到主城, 由主城接下一步 (窗口里说的留在窗口)
					tRt.UpdateInitial();
					tRt.EnterSceneHome();
				}
				return;
			}
			// 召唤的引导: 镜头到唤神门, 指向菜单的召唤
			if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one && Cf.GUIDE_STEP_IDX == 2)
			{
				tRt.UpdateInitial();
				GuideManager.ShelterGuide();
				EHomeScene.instance.ClickGuideHouse(Cf.BuildEnum.Summon, true, true);
				return;
			}
			// 御守的引导: 主城菜单回到广场的 (菜单按步骤选, 见 UHomeMenu.AddContent)
			if (Cf.GUIDE_STEP == Cf.GuideStep.Step_five_one)
			{
				tRt.UpdateHomeMenu();
			}
			if (tRt.uHomeMenu != null)
			{
				GuideManager.DoCompulsionGuide(tRt.uHomeMenu, tRt);
			}
		}

		/// <summary>步骤完成: 记录到服务器, 从引导列表去掉</summary>
		public static void Done(UMain _rt, Cf.GuideStep _step)
		{
			RgNetwork.SendHttp(_rt, "guide", "&a=" + UtilG.Int(_step));
			Cf.RemoveGuideInfo(_step);
		}
	}
}
