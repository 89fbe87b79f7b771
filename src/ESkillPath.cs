/*
 * Moves this object toward a target unit's chest point every frame. On arrival it disables itself
 * and invokes the callback once, passing itself. Create adds the component, stores the target and
 * the callback, lifts the object 1 unit and sets the speed.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// ESkillPath.cs
    /// Class:攻击路径
    /// </summary>
    public class ESkillPath : MonoBehaviour
    {
        //对面信息
        public Unit mTargetUnit;

        //类成员
        //------------------------------------------------
        GameObject mGo = null;
        Transform mTf = null;
        /// <summary>
        /// 对面位置
        /// </summary>
        Vector3 mTargetUnitPos = Vector3.zero;

        /// <summary>
        /// 位置偏移的位移
        /// </summary>
        float mSpeedDelta = 30f;

        /// <summary>
        /// 是否受暂停影响
        /// </summary>
        bool mEffectedByPause = true;

        /// <summary>
        /// 回调
        /// </summary>
        MDele.MCallbackObj mCallback = null;

        /// <summary>
        /// 被攻击者的信息
        /// </summary>
        public Atk.Round.Result beenAttackedInfo = null;


        #region public function

        //创建行为对象
        public static ESkillPath Create(GameObject _go, Unit _casterUnit, Unit _targetUnit, float _speed, bool _effectedByPause, MDele.MCallbackObj _callback)
        {
            ESkillPath tOpUnit = _go.AddComponent<ESkillPath>();
            tOpUnit.mCallback = _callback;
            tOpUnit.mTargetUnit = _targetUnit;
            tOpUnit.mEffectedByPause = _effectedByPause;

            // mTf here comes from Awake, which Unity runs inside AddComponent.
            tOpUnit.mTf.position = new Vector3(tOpUnit.mTf.position.x, tOpUnit.mTf.position.y + 1f, tOpUnit.mTf.position.z);


            // A speed that is zero or negative keeps the default of 30 units/s.
            if (_speed > 0)
                tOpUnit.mSpeedDelta = _speed;

            return tOpUnit;
        }

        void Awake()
        {
            mGo = this.gameObject;
            mTf = this.transform;
        }

        //每帧逻辑函数 及 私有函数
        void Update()
        {
            // The target point is refreshed every frame while the target exists; otherwise the
            // last known point is kept, or the origin if none was ever set.
            if (mTargetUnit != null)
            {
                mTargetUnitPos = mTargetUnit.mUnit.GetPositionByBlindingPos(Cf.BlindingPosition.ChestPoint);
            }
            
            float tDis = Vector3.Distance(mTf.position, mTargetUnitPos);

            // When pause applies, scaled time is used, so a time scale of 0 freezes the motion.
            float mDeltaTime = mEffectedByPause ? Time.deltaTime : Time.unscaledDeltaTime;
            float tDelta = mDeltaTime * mSpeedDelta;

            // It arrives when the remaining distance is under this frame's step. At speed 30 and
            // 0.02 s per frame the step is 0.6, so a distance of 0.5 counts as arrival without a
            // final move.
            if (tDis < tDelta)
            {
          
                // Disabling stops Update, and clearing the callback ensures it fires only once.
                enabled = false;

                if (mCallback != null)
                {
                    mCallback(this);
                    mCallback = null;
                }
            }
            else
            {
                mTf.position = Vector3.MoveTowards(mTf.position, mTargetUnitPos, tDelta);
            }
        }
        #endregion

        #region private function

        //local function
        //------------------------------------------------
        #endregion
    }
}
