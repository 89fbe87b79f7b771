using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The stage list of a campaign chapter (UtilValueClass.tBlock), by difficulty. A cleared stage
	/// and the next one after the chapter's progress can be fought: the tap opens UWinTeam for a
	/// campaign fight (fightType 2); a cleared stage of a cleared difficulty can be swept.
	/// </summary>
	public class UWinSelectLevels : RgContainer
	{
		public UMain mRt;
		RgContainer mWinCont;
		RgContainer mListCont;
		RDMap.LevelsDegress mDegress = RDMap.LevelsDegress.Normal;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			UtilUI.CreateCoverLayer(this, 0x00000080u);
			mWinCont = RgCreator.CreateContainer(this, "mWinCont", 0, 0, 1);
			mWinCont.SetPanel(false);

			RgSprite tBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 0);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(760, 560);
			tBg.GetCollider();
			RgCreator.CreateText(mWinCont, UtilValueClass.tBlock.name, 0, 250, 2, 28);

			RgSprite tClose = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "close_btn", 360, 260, 3);
			tClose.GetEventLis(true, true).onClick += CloseWin;

			// 难度
			string[] tTabs = { "tab_normal", "tab_hard", "tab_hell" };
			for (int i = 0; i < tTabs.Length; i++)
			{
				RgSprite tTab = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", tTabs[i], -240 + i * 160, 200, 2);
				UIEventListener tLis = tTab.GetEventLis();
				tLis.parameter = (RDMap.LevelsDegress)(i + 1);
				tLis.onClick += TabClick;
			}
			if (UtilValueClass.tLevel != null && GetList(UtilValueClass.tLevel.dregree).Contains(UtilValueClass.tLevel.id))
			{
				mDegress = UtilValueClass.tLevel.dregree;
			}
			UpdateList();
			UtilUI.SetWinNewEffect2(mWinCont);
		}

		List<int> GetList(RDMap.LevelsDegress _degress)
		{
			RDMap.Block tBlock = UtilValueClass.tBlock;
			return _degress == RDMap.LevelsDegress.Hard ? tBlock.levelsHardDic : _degress == RDMap.LevelsDegress.Hell ? tBlock.levelsHellDic : tBlock.levelsNorDic;
		}

		void TabClick(GameObject _go)
		{
			mDegress = (RDMap.LevelsDegress)RgView.GetListener(_go).parameter;
			UpdateList();
		}

		/// <summary>关卡可打: 已通关, 或紧接在进度之后 (每种难度的第一关在前一难度通关后开放)</summary>
		bool IsOpen(List<int> _list, int _idx)
		{
			int tProgress = UtilValueClass.tBlock.progress;
			if (_list[_idx] <= tProgress || (_idx > 0 && _list[_idx - 1] <= tProgress))
			{
				return true;
			}
			if (_idx > 0)
			{
				return false;
			}
			if (mDegress == RDMap.LevelsDegress.Normal)
			{
				return true;
			}
			return IsCleared(GetList(mDegress - 1));
		}

		/// <summary>难度已通关: 其最后一关不超过进度</summary>
		bool IsCleared(List<int> _list)
		{
			return _list.Count > 0 && _list[_list.Count - 1] <= UtilValueClass.tBlock.progress;
		}

		void UpdateList()
		{
			mListCont = UtilG.Destory(mListCont);
			mListCont = RgCreator.CreateContainer(mWinCont, "mListCont", 0, 130, 1);
			List<int> tList = GetList(mDegress);
			for (int i = 0; i < tList.Count; i++)
			{
				RDMap.Levels tLevel = RDMap.GetLevelById(tList[i]);
				if (tLevel == null)
				{
					continue;
				}
				RgContainer tItem = RgCreator.CreateContainer(mListCont, "level_" + tLevel.id, 0, -i * 90, 1);
				RgSprite tItemBg = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "panel_box_2", 0, 0, 1);
				tItemBg.SetStyle(UIBasicSprite.Type.Sliced);
				tItemBg.SetWH(680, 84);
				RgCreator.CreateText(tItem, tLevel.name, -320, 12, 3, 24, UIWidget.Pivot.Left);
				RgCreator.CreateText(tItem, Lang.inst().Get(1, 11) + " " + tLevel.power, -320, -20, 3, 18, UIWidget.Pivot.Left);
				if (tLevel.fightNum >= 0)
				{
					RgCreator.CreateText(tItem, tLevel.fightNum + "", 200, 0, 3, 20);
				}
				if (!IsOpen(tList, i))
				{
					RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "lock_1", 280, 0, 4);
					continue;
				}
				if (tLevel.id <= UtilValueClass.tBlock.progress)
				{
					RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "flag_pass", 200, 30, 4);
					// 扫荡 ×1 / ×5
					for (int j = 0; j < 2; j++)
					{
						RgSprite tSweep = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "btn_1", 40 + j * 90, 0, 3);
						RgCreator.CreateText(tItem, j == 0 ? "x1" : "x5", 40 + j * 90, 0, 4, 20);
						UIEventListener tSweepLis = tSweep.GetEventLis();
						tSweepLis.parameter = new KeyValuePair<RDMap.Levels, bool>(tLevel, j == 1);
						tSweepLis.onClick += SweepClick;
					}
				}
				RgSprite tFight = RgCreator.CreateSprite(tItem, "externalNGUI/Atlas/Base/Base", "btn_2", 280, 0, 3);
				UIEventListener tLis = tFight.GetEventLis();
				tLis.parameter = tLevel;
				tLis.onClick += FightClick;
			}
		}

		void FightClick(GameObject _go)
		{
			OpenTeam((RDMap.Levels)RgView.GetListener(_go).parameter, false, false);
		}

		/// <summary>扫荡: 只有已通关的难度可扫荡; ×1 不战斗直接结算 (f6), ×5 打一场结算五次 (f7/f8)</summary>
		void SweepClick(GameObject _go)
		{
			KeyValuePair<RDMap.Levels, bool> tSweep = (KeyValuePair<RDMap.Levels, bool>)RgView.GetListener(_go).parameter;
			if (!IsCleared(GetList(mDegress)))
			{
				UtilUI.CreateInfo(mWinCont, Lang.inst().Get(2, 57));
				return;
			}
			OpenTeam(tSweep.Key, !tSweep.Value, tSweep.Value);
		}

		void OpenTeam(RDMap.Levels _level, bool _cleanOut, bool _cleanOutFive)
		{
			UtilValueClass.tLevel = _level;
			Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
			Cf.IS_CLEANOUT = _cleanOut;
			Cf.IS_CLEANOUTFIVE = _cleanOutFive;
			mRt.RemoveWinSelectLevels();
			mRt.UpdateWinTeam();
			mRt.uWinTeam.SetLevel(UtilValueClass.ValueEnum.Block);
		}

		/// <summary>章节奖励提示 (UtilUI.CreateLookMail _map=1): 章节名和奖励宝箱</summary>
		public void FinishAward(RgContainer _cont, int _style)
		{
			RgCreator.CreateSprite(_cont, "externalNGUI/Atlas/Base/Base", "box_" + (_style + 1), 0, 60, 2);
			RgCreator.CreateText(_cont, UtilValueClass.tBlock.name, 0, 110, 2, 24);
		}

		void CloseWin(GameObject _go)
		{
			mRt.RemoveWinSelectLevels();
			if (mRt.uWorldMap != null)
			{
				mRt.uWorldMap.HidePanel(true);
				mRt.uWorldMap.ReceiveData();
			}
			else
			{
				mRt.UpdateWorldMap();
			}
		}
	}
}
