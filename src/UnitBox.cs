using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 单位站位格子: index.x 为列 (0 最靠前), index.y 为行 (2..4, 3 居中)
	// 我方在场景点 point0 向 +x 排开, 敌方在 point1 向 -x 排开, 双方沿 x 轴对冲
	public class UnitBox
	{
		public static Vector3 SCALE_1 = new Vector3(2.5f, 1f, 2f);
		public static Vector3 scaleFactor = SCALE_1;
		// 我方 5 个位置对应的 Cf.TeamIndex (Cf.BetterTeamIndex T1..T5)
		private static readonly int[] SLOT_TEAM_INDEX = { 2, 4, 9, 11, 13 };

		public Unit unit;
		public Vector2 index;
		public bool moving;

		public static UnitBox Create(Unit _unit, Vector2 _index)
		{
			return new UnitBox { unit = _unit, index = _index };
		}

		// 第 _slot 个上阵位置的格子 (超过 5 个时向后排)
		public static Vector2 GetSlotIndex(int _slot)
		{
			int tTeamIndex = SLOT_TEAM_INDEX[_slot % SLOT_TEAM_INDEX.Length] - 1;
			return new Vector2(tTeamIndex / 3 + _slot / SLOT_TEAM_INDEX.Length * 5, tTeamIndex % 3 + 2);
		}

		// 敌方单位的格子 (config_team 的 x 列, y 行), 都为 0 时按上阵顺序
		public static Vector2 GetIndex(RDUnit _rdunit, int _slot)
		{
			if (_rdunit.teamIndexNewX == 0 && _rdunit.teamIndexNewY == 0) {
				return GetSlotIndex(_slot);
			}
			return new Vector2(_rdunit.teamIndexNewX, _rdunit.teamIndexNewY);
		}

		// 阵营方向: 我方向 -x 前进为正
		public static float GetDir(DCamp.CampEnum _camp)
		{
			return _camp == DCamp.CampEnum.We ? 1f : -1f;
		}

		public static Vector3 GetPos(Vector3 _anchor, Vector2 _index, DCamp.CampEnum _camp)
		{
			return _anchor + new Vector3(GetDir(_camp) * _index.x * scaleFactor.x, 0f, (_index.y - 3f) * scaleFactor.z);
		}

		// 场景出生点: 我方 point0, 敌方 point1
		public static Vector3 GetScenePoint(DCamp.CampEnum _camp)
		{
			RDScene tScene = ULoading.destScene;
			string tPoint = tScene == null ? null : (_camp == DCamp.CampEnum.We ? tScene.point0 : tScene.point1);
			if (string.IsNullOrEmpty(tPoint)) {
				return new Vector3(GetDir(_camp) * 6f, 0f, 0f);
			}
			return UtilG.GetVector3FromString(tPoint);
		}

		public static List<RDUnit> Sort(List<RDUnit> _list, DCamp.CampEnum _camp)
		{
			List<RDUnit> tList = new List<RDUnit>(_list);
			if (_camp == DCamp.CampEnum.Enemy) {
				List<RDUnit> tSorted = new List<RDUnit>();
				foreach (RDUnit tItem in tList) {
					int tPos = tSorted.Count;
					while (tPos > 0 && Key(tSorted[tPos - 1]) > Key(tItem)) {
						tPos--;
					}
					tSorted.Insert(tPos, tItem);
				}
				tList = tSorted;
			}
			return tList;
		}

		private static int Key(RDUnit _rdunit)
		{
			return _rdunit.teamIndexNewX * 100 + _rdunit.teamIndexNewY;
		}

		// 走到能打到目标还需要的格数, 正数表示沿 Vector3.left 方向
		public static int GetNeedMoveDist(Unit _unit, Unit _target)
		{
			if (_target == null) {
				return 0;
			}
			float tDx = _unit.tf.position.x - _target.tf.position.x;
			float tReach = _unit.dUnit.contactRange + _target.dUnit.contactRange + Mathf.Max(0.5f, _unit.dUnit.rdunit.castRange);
			float tNeed = Mathf.Abs(tDx) - tReach;
			if (tNeed <= 0f) {
				return 0;
			}
			int tCells = Mathf.Max(1, (int)Mathf.Ceil(tNeed / scaleFactor.x));
			return tDx > 0f ? tCells : -tCells;
		}

		public void StartMoving(int _dist)
		{
			moving = true;
		}

		// 走完后按新位置重算列号
		public void OnMoveComplete()
		{
			moving = false;
			if (unit == null) {
				return;
			}
			Vector3 tAnchor = GetScenePoint(unit.dUnit.campEnum);
			float tCol = GetDir(unit.dUnit.campEnum) * (unit.tf.position.x - tAnchor.x) / scaleFactor.x;
			index.x = Mathf.RoundToInt(tCol);
		}
	}
}
