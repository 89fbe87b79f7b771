using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 战斗单位: 挂着 AUnit (行为), MUnit (模型与HUD), StateMachine 和 MessageMgr, 数据在 dUnit
	public class Unit : MonoBehaviour
	{
		// 攻击目标
		public class Target
		{
			public Unit owner;
			public Unit unit;
			public Vector3 normalized;
			public float distance;
			public Vector3 targetPos;

			public static Target Create(Unit _owner, Unit _unit, Vector3 _normalized, float _distance)
			{
				Target tTarget = new Target { owner = _owner, unit = _unit, normalized = _normalized, distance = _distance, targetPos = _unit.tf.position };
				_unit.mUnit.ProcessReceivedBeenTargetMsg(_owner, true);
				return tTarget;
			}

			public void Update()
			{
				if (unit == null || owner == null) {
					return;
				}
				targetPos = unit.tf.position;
				Vector3 tVec = targetPos - owner.tf.position;
				distance = tVec.magnitude;
				normalized = tVec.normalized;
			}

			public void Dispose()
			{
				if (unit != null && unit.mUnit != null) {
					unit.mUnit.ProcessReceivedBeenTargetMsg(owner, false);
				}
			}
		}

		public GameObject go;
		public Transform tf;
		public World world;
		public PolicyCenter policyCenter;
		public DCamp dCamp;
		public DUnit dUnit;
		public AUnit aUnit;
		public MUnit mUnit;
		public StateMachine stateMachine;
		public MessageMgr messageMgr;
		public Target target;
		public List<Unit> enemyList = new List<Unit>();
		public List<Unit> beenAttackedList = new List<Unit>();
		public int uid;		// 本场战斗内唯一, 卡牌以它记住主人
		private static int mUidCounter;
		private bool mDisposed;

		void Awake()
		{
			go = gameObject;
			tf = transform;
		}

		// 生成单位: 顺序要紧, MUnit.Awake 读 unit.dUnit, MUnit.Init 读 unit.world
		public static Unit Create(World _world, PolicyCenter _policyCenter, DUnit _dUnit, Vector2 _index, Vector3 _pos)
		{
			GameObject tGo = new GameObject(_dUnit.rdunit.name);
			tGo.transform.parent = _world.tf;
			tGo.transform.position = _pos;
			tGo.transform.LookAt(_pos + (_policyCenter.campEnum == DCamp.CampEnum.We ? Vector3.left : -Vector3.left));

			Unit tUnit = tGo.AddComponent<Unit>();
			tUnit.uid = ++mUidCounter;
			tUnit.world = _world;
			tUnit.policyCenter = _policyCenter;
			tUnit.dUnit = _dUnit;
			_dUnit.unit = tUnit;
			_dUnit.campEnum = _policyCenter.campEnum;
			_dUnit.unitBox = UnitBox.Create(tUnit, _index);
			tUnit.aUnit = tGo.AddComponent<AUnit>();
			_dUnit.aUnit = tUnit.aUnit;
			_dUnit.Init();
			tUnit.mUnit = tGo.AddComponent<MUnit>();
			_dUnit.mUnit = tUnit.mUnit;

			List<Skill> tSkills = new List<Skill>(_dUnit.skillList);
			tSkills.AddRange(_dUnit.libSkillList);
			tSkills.AddRange(_dUnit.passivitySkillList);
			foreach (Skill tSkill in tSkills) {
				tSkill.unit = tUnit;
			}

			tUnit.mUnit.Init(_dUnit.unitBox);
			if (_dUnit.rdunit.boss) {
				tUnit.mUnit.UpdateBloodBar();	// 副本/试炼塔: 出场即建 UMenu 的 boss 血条, 受击的浮空文字和 buff 图标放在它上面
			}
			return tUnit;
		}

		public void Dispose()
		{
			if (mDisposed) {
				return;
			}
			mDisposed = true;
			if (target != null) {
				target.Dispose();
				target = null;
			}
			if (mUnit != null) {
				mUnit.mHUDCont = UtilG.Destory(mUnit.mHUDCont);
			}
			if (go != null) {
				Destroy(go);
			}
		}
	}
}
