using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The world map: the campaign chapters (blocks) side by side on a draggable map, the entry to
	/// the underground city and the demon (ghost) icon. A chapter opens UWinSelectLevels.
	/// </summary>
	public class UWorldMap : RgContainer
	{
		/// <summary>The eight chapter parts of the map, left to right.</summary>
		public enum MapPart
		{
			Block1 = 0,
			Block2 = 1,
			Block3 = 2,
			Block4 = 3,
			Block5 = 4,
			Block6 = 5,
			Block7 = 6,
			Block8 = 7,
		}

		const float PART_WIDTH = 420f;

		public UMain mRt;
		/// <summary>the chapters the player has opened, ordered by id</summary>
		public List<RDMap.Block> blockList = new List<RDMap.Block>();

		RgContainer mPanel;
		RgContainer mMapCont;
		RgContainer mEffectCont;
		RgContainer mMoShenCont;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			Cf.IS_SHOWRUNHORSE_FORMAP = true;
			UtilUI.CreateCoverLayer(this, 255u);
			mPanel = RgCreator.CreateContainer(this, "mPanel", 0, 0, 1);
			mPanel.SetPanel(false);

			RgTexture tBg = RgCreator.CreateTexture(mPanel, "externalNGUI/Textures/Bg/Bg_Map", "Bg_Map", 0, 0, 0);
			tBg.SetWH(960, 640);

			mMapCont = RgCreator.CreateContainer(mPanel, "mMapCont", 0, 0, 1);
			mEffectCont = RgCreator.CreateContainer(mPanel, "mEffectCont", 0, 0, 5);
			RgCreator.CreateSprite(mEffectCont, "externalNGUI/Atlas/Base/Base", "map_cloud", 0, 200, 0);
			ReceiveData();

			// 拖动地图
			RgSprite tDrag = RgCreator.CreateSprite(mPanel, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 0);
			tDrag.SetWH(960, 640);
			tDrag.SetAlpha(0.01f);
			UIEventListener tDragLis = tDrag.GetEventLis(false, false);
			tDragLis.onDrag += (GameObject _go, Vector2 _delta) => { MoveMap(mMapCont.X + _delta.x); };

			// 地下城
			RgSprite tCity = RgCreator.CreateSprite(mPanel, "externalNGUI/Atlas/Base/Base", "map_btn_city", -380, -250, 6);
			RgCreator.CreateSprite(mPanel, "externalNGUI/Atlas/Text/Text", "huanzhiyuan", -380, -290, 7);
			tCity.GetEventLis().onClick += CityClick;

			// 返回主城
			RgSprite tBack = RgCreator.CreateSprite(mPanel, "externalNGUI/Atlas/Base/Base", "close_btn", 440, 280, 6);
			tBack.GetEventLis().onClick += BackClick;

			if (Dt.inst.dGhostOpen != null && Dt.inst.dGhostOpen.isopen == 1)
			{
				RgNetwork.SendHttp(mRt, "gmap", string.Empty, 0);
			}
			if (blockList.Count > 0)
			{
				SlideMap((MapPart)Mathf.Min(blockList.Count - 1, 7), false);
			}
		}

		/// <summary>章节列表 (重新) 载入: 开放的章节可点, 其余锁住</summary>
		public void ReceiveData()
		{
			blockList.Clear();
			if (Dt.inst.dMapTest != null && Dt.inst.dMapTest.mapList.Count > 0)
			{
				blockList.AddRange(Dt.inst.dMapTest.mapList[0].blockDic.Values);
				blockList.Sort((a, b) => a.id.CompareTo(b.id));
			}
			foreach (RgView tItem in new List<RgView>(mMapCont.mChidrenList))
			{
				tItem.Destory<RgView>();
			}
			List<int> tIds = new List<int>(RDMap.GetAllMaps().Keys);
			tIds.Sort();
			for (int i = 0; i < tIds.Count && i < 8; i++)
			{
				RDMap.Block tOpen = blockList.Find(b => b.id == tIds[i]);
				RDMap.Block tBlock = tOpen != null ? tOpen : RDMap.GetBlockById(tIds[i]);
				RgContainer tPart = RgCreator.CreateContainer(mMapCont, "block_" + tBlock.id, i * PART_WIDTH, 0, 1);
				RgSprite tIcon = RgCreator.CreateSprite(tPart, "externalNGUI/Atlas/Base/Base", "map_block_" + tBlock.id, 0, 0, 1);
				RgCreator.CreateText(tPart, tBlock.name, 0, -80, 3, 24);
				if (tOpen == null)
				{
					tIcon.SetColor(0x808080FFu);
					RgCreator.CreateSprite(tPart, "externalNGUI/Atlas/Base/Base", "lock_1", 0, 0, 4);
					continue;
				}
				UIEventListener tLis = tIcon.GetEventLis();
				tLis.parameter = tBlock.id;
				tLis.onClick += BlockClick;
			}
			AddMapMoShenIcon();
		}

		void BlockClick(GameObject _go)
		{
			SelectClick((int)RgView.GetListener(_go).parameter);
		}

		/// <summary>打开章节 _id 的选关</summary>
		public void SelectClick(int _id)
		{
			RDMap.Block tBlock = blockList.Find(b => b.id == _id);
			if (tBlock == null)
			{
				return;
			}
			UtilValueClass.tBlock = tBlock;
			Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;
			HidePanel(false);
			mRt.UpdateWinSelectLevels();
		}

		void MoveMap(float _x)
		{
			float tMin = -Mathf.Max(0, (Mathf.Min(RDMap.GetAllMaps().Count, 8) - 1) * PART_WIDTH);
			mMapCont.X = Mathf.Clamp(_x, tMin, 0);
		}

		/// <summary>地图滑到 _part 居中</summary>
		public void SlideMap(MapPart _part, bool _tween)
		{
			float tX = -(int)_part * PART_WIDTH;
			MoveMap(tX);
			if (_tween)
			{
				float tTo = mMapCont.X;
				mMapCont.X = tTo + PART_WIDTH / 2;
				mMapCont.SetTweenTowardPos(tTo, 0, 0.3f, UITweener.Style.Once);
			}
		}

		public void SetEffect(bool _show)
		{
			mEffectCont.active = _show;
		}

		public void HidePanel(bool _show)
		{
			mPanel.active = _show;
		}

		/// <summary>魔神的图标 (gmap 返回)</summary>
		public void AddMapMoShenIcon()
		{
			mMoShenCont = UtilG.Destory(mMoShenCont);
			DNetGhostMap tMap = Dt.inst.dGhostMap;
			if (tMap == null || (tMap.isopen != 1 && tMap.isopenjx != 1))
			{
				return;
			}
			int tIdx = Mathf.Max(0, blockList.FindIndex(b => b.id == tMap.map));
			mMoShenCont = RgCreator.CreateContainer(mMapCont, "mMoShenCont", tIdx * PART_WIDTH + 120, 100, 5);
			RgSprite tIcon = RgCreator.CreateSprite(mMoShenCont, "externalNGUI/Atlas/Base/Base", "home_btn_ghost1", 0, 0, 1);
			tIcon.GetEventLis().onClick += MoShenClick;
		}

		void MoShenClick(GameObject _go)
		{
			DNetGhostMap tMap = Dt.inst.dGhostMap;
			bool tWake = tMap.isopenjx == 1 && tMap.jxghosttaskid > 0;
			int tLevelId = tWake ? tMap.jxghosttaskid : tMap.ghosttaskid;
			RDMap.Levels tLevel = RDMap.GetLevelById(tLevelId);
			if (tLevel == null)
			{
				return;
			}
			UtilValueClass.tLevel = tLevel;
			UtilValueClass.tMoShen.id = tMap.map;
			UtilValueClass.tMoShen.name = tLevel.name;
			UtilValueClass.tMoShenWake.id = tMap.map;
			UtilValueClass.tMoShenWake.name = tLevel.name;
			HidePanel(false);
			mRt.UpdateWinTeam();
			mRt.uWinTeam.SetLevel(tWake ? UtilValueClass.ValueEnum.MoShenZhanWake : UtilValueClass.ValueEnum.MoShenZhan);
		}

		/// <summary>魔神战胜利回到地图: 领取奖励 (t2 返回显示获得的积分和奖励, 再刷新魔神)</summary>
		public void GetMoShenAward()
		{
			RgNetwork.SendHttp(mRt, "action", "&key=t2", 0);
		}

		void CityClick(GameObject _go)
		{
			if (Dt.inst.dMapTest == null || Dt.inst.dMapTest.cityList.Count == 0 || Dt.inst.dMapTest.cityList[0].cityDic.Count == 0)
			{
				return;
			}
			if (UtilValueClass.tCity == null || !Dt.inst.dMapTest.cityList[0].cityDic.ContainsKey(UtilValueClass.tCity.id))
			{
				foreach (RDMap.City tCity in Dt.inst.dMapTest.cityList[0].cityDic.Values)
				{
					UtilValueClass.tCity = tCity;
					break;
				}
			}
			Dt.inst.mapOrCity = Cf.MapOrCityEnum.City;
			mRt.UpdateWinUnderCity();
		}

		void BackClick(GameObject _go)
		{
			Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
			mRt.RemoveWinSelectLevels();
			mRt.RemoveWorldMap();
			mRt.UpdateInitial(false);
		}
	}
}
