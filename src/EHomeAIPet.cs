/*
 * Drives a wandering pet in a home scene, choosing among idle, walk and win behaviors on random
 * timers. Create builds the GameObject and calls Init, which loads the model and its animation
 * clips, sets up navigation, places the pet and schedules the first PolicyCenter call.
 * PolicyCenter stops any movement and picks a random behavior through mBehaviorDic. Idle and Win
 * schedule the next PolicyCenter with Invoke; Walk hands control to DectectMove on the per-frame
 * event until arrival. Tapping the pet cancels the pending decision, forces Win, and locks out
 * further taps until mDelay fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.rg.VeldeTor;

namespace com.rg.VeldeTor
{
    public class EHomeAIPet : MonoBehaviour
    {
        /// <summary>
        /// Per-frame callbacks raised from Update; in this class only DectectMove is added and
        /// removed, by Move, DectectMove, PolicyCenter and WinBehavior.
        /// </summary>
        private event MDele.MCallback eventUpdate;
        /// <summary>
        /// PolicyCenter draws an int from 1 to 3 and casts it here, so Undefinded is never chosen
        /// at random.
        /// </summary>
        public enum AIBehaviorEnum
        {
            Undefinded = 0,
            Idle = 1,                                  // 直接发呆
            Walk = 2,                                  // 向前走走
            Win = 3,                                   // 内部播放胜利动画

        }

        /// <summary>
        /// Binds one enum value to the matching pet method; InitBehavior makes one shared instance
        /// per value, so mDistance is overwritten by each walk.
        /// </summary>
        public class AIBehavior
        {
            private EHomeAIPet mEHomeAIPet;
            private AIBehaviorEnum mEnum = AIBehaviorEnum.Undefinded;
            public float mDistance;

            public static AIBehavior Create(EHomeAIPet _eHomeAIPet, AIBehaviorEnum _enum)
            {
                AIBehavior tBehavior = new AIBehavior();
                tBehavior.mEHomeAIPet = _eHomeAIPet;
                tBehavior.mEnum = _enum;

                return tBehavior;
            }
            /// <summary>
            /// Undefinded or any unlisted value falls through and does nothing.
            /// </summary>
            public void Process()
            {
                switch (mEnum)
                {
                    case AIBehaviorEnum.Idle:
                        mEHomeAIPet.IdleBehavior();
                        break;
                    case AIBehaviorEnum.Walk:
                        mEHomeAIPet.WalkBehavior();
                        break;
                    case AIBehaviorEnum.Win:
                        mEHomeAIPet.WinBehavior();
                        break;
                    default:

                        break;
                }
            }

            /// <summary>
            /// Clears the pet's current behavior and immediately runs a new random decision.
            /// </summary>
            public void Finish()
            {
                mEHomeAIPet.mCurBehavior = null;
                mEHomeAIPet.PolicyCenter();
            }
        }

        public GameObject go;
        public Transform tf;

        public GameObject mModelGo;
        public RDUnit mRDUnit;

        EHomeScene mEHomeScene;

        string mSrcLayer = "Layer_Scene";

        Animator mAnimator;

        AnimatorOverrideController mAnimatorCtrl;


        // 建议直接使用 NavMeshAgent, 而不直接使用 NavMeshPath 和 NavMesh, 因为在 Agent 上使用 Path
        // 又有一个 link 过程, 比较麻烦并且不太适合 ai 运用
        NavMeshAgent mNavMeshAgent;

        CharacterController mController;

        BoxCollider mCollider;

        private List<RDUnitAnim> mAnimList = new List<RDUnitAnim>();

        private RDUnitAnim mIdleAnim;

        private RDUnitAnim mWinAnim;

        private RDUnitAnim mWalkAnim;
        /// <summary>
        /// AddComponent runs Awake before returning, so go and tf are already set when Init uses
        /// them.
        /// </summary>
        public static EHomeAIPet Create(EHomeScene _scene, RDUnit _rdUnit, string _layer = "Layer_Scene")
        {
            GameObject tGo = new GameObject(_rdUnit.name);
            tGo.transform.parent = _scene.tf;
            EHomeAIPet tAIPet = tGo.AddComponent<EHomeAIPet>();
            tAIPet.mEHomeScene = _scene;
            tAIPet.mRDUnit = _rdUnit;
            tAIPet.mSrcLayer = _layer;
            tAIPet.Init();

            return tAIPet;
        }

        void Awake()
        {
            go = this.gameObject;
            tf = transform;
        }

        /// <summary>
        /// Keeps the foot-circle HUD, which lives under the world UI root rather than under the
        /// pet, following the pet's position each frame.
        /// </summary>
        void Update()
        {
            if (eventUpdate != null)
            {
                eventUpdate();
            }

            if (mHUDCont != null && mHUDCont.tf != null)
            {
                mHUDCont.SetPos(tf.position, true);
            }

        }

        /// <summary>
        /// mDelay is created first because ClickPet and WinBehavior register timers on it.
        /// InitNavMeshAgent snaps the position to the NavMesh before InitPetPos moves the pet, so
        /// the random position set afterwards is not snapped by it. The first decision comes after
        /// a random 2 to 7 seconds.
        /// </summary>
        void Init()
        {
            if (mDelay == null)
            {
                mDelay = RgCreator.CreateContainer(tf, "mDelay", 0, 0, 0);
            }

            InitModel();
            InitNavMeshAgent();
            InitPetPos();
            InitBehavior();
            PetClickEvent();
            nextTime = UnityEngine.Random.Range(2, 8);
            this.Invoke("PolicyCenter", nextTime);

        }

        /// <summary>
        /// The HUD container is not a child of the pet, so it is destroyed separately before the
        /// pet's GameObject.
        /// </summary>
        public void Dispose()
        {
            mHUDCont = UtilG.Destory(mHUDCont);

            GameObject.Destroy(go);
        }
        /// <summary>
        /// Hiding moves the whole tree to the invisible layer; showing restores the layer given to
        /// Create.
        /// </summary>
        public void SetShowByCamScene(bool _show)
        {
            if (_show)
            {
                UtilG.SetTreeLayer(tf, mSrcLayer);
            }
            else
            {
                UtilG.SetTreeLayer(tf, "Layer_invisible");
            }
        }


        void InitPetPos()
        {
            // Integer overload of Random.Range: X and Z are whole numbers taken between the listed
            // bounds, and Y is 0.
            Vector3 tPos = new Vector3(UnityEngine.Random.Range(90, -240), 0, UnityEngine.Random.Range(90, -100));
            tf.position = tPos;
        }

        /// <summary>
        /// Each call adds another handler, so calling it again would make one tap run ClickPet more
        /// than once.
        /// </summary>
        public void PetClickEvent()
        {
            EEventListener tListener = EEventListener.Get(go);
            tListener.onTap += ClickPet;
        }


        /// <summary>
        /// isPlay prevents a new win reaction from starting while the previous one is still
        /// running.
        /// </summary>
        public void ClickPet(TapGesture gesture, EEventListener e)
        {
            if (!isPlay)
            {
                isPlay = true;
                // Cancelling the pending decision keeps an already scheduled PolicyCenter from
                // cutting the win animation short; WinBehavior schedules a new one.
                this.CancelInvoke("PolicyCenter");
                mCurBehavior = null;
                mCurBehavior = mBehaviorDic[AIBehaviorEnum.Win];
                mCurBehavior.Process();
                // tIndex is 1 to 3, so for model name M the sound path ends in M_01, M_02 or M_03.
                int tIndex = UnityEngine.Random.Range(1, 4);
                Sound.instance.Play("externalSound/UnitSound" + "/" + mRDUnit.model.modelName + "_0" + tIndex);
                UtilG.Log("点到了吗？ 播放声音：" + mRDUnit.model.modelName + "_0" + tIndex);

                // winAnimTime was just set by WinBehavior through PlayAnim; a zero-length clip
                // would release the lock at once, so 3 seconds is used instead.
                if (winAnimTime == 0)
                {
                    winAnimTime = 3;
                }

                mDelay.RegisterDelay(() =>
                {
                    isPlay = false;
                }
                , winAnimTime);
            }

        }

        Dictionary<AIBehaviorEnum, AIBehavior> mBehaviorDic = new Dictionary<AIBehaviorEnum, AIBehavior>();
        /// <summary>
        /// Add throws on a duplicate key, so this must run only once per pet.
        /// </summary>
        void InitBehavior()
        {
            mBehaviorDic.Add(AIBehaviorEnum.Idle, AIBehavior.Create(this, AIBehaviorEnum.Idle));
            mBehaviorDic.Add(AIBehaviorEnum.Walk, AIBehavior.Create(this, AIBehaviorEnum.Walk));
            mBehaviorDic.Add(AIBehaviorEnum.Win, AIBehavior.Create(this, AIBehaviorEnum.Win));
        }

        /// <summary>
        /// Stopping the agent and detaching DectectMove first keeps an earlier walk from reporting
        /// arrival and scheduling a second decision.
        /// </summary>
        public void PolicyCenter()
        {
            mCurBehavior = null;
            if (mNavMeshAgent != null)
            {
                eventUpdate -= DectectMove;
                mNavMeshAgent.Stop();
            }

            // Always true here because mCurBehavior was cleared at the top.
            if (mCurBehavior == null)
            {
                int tEnum = UnityEngine.Random.Range(1, 4);
                mCurBehavior = mBehaviorDic[(AIBehaviorEnum)tEnum];
                mCurBehavior.Process();
            }
        }

        /// <summary>
        /// The next decision waits for the clip plus 2 to 7 seconds; for example, a 1.5 s idle clip
        /// and a draw of 4 gives 5.5 s.
        /// </summary>
        public void IdleBehavior()
        {
            float behaviorTime = PlayAnim(mIdleAnim);
            nextTime = UnityEngine.Random.Range(2, 8);
            this.Invoke("PolicyCenter", nextTime + behaviorTime);
        }

        AIBehavior mCurBehavior;

        /// <summary>
        /// Turns the pet to a random whole-degree yaw from -180 to 179, then targets a point 30 to
        /// 149 units along the new forward; for example, yaw 0 and distance 100 gives a target 100
        /// units along +Z.
        /// </summary>
        public void WalkBehavior()
        {
            mCurBehavior.mDistance = UnityEngine.Random.Range(30, 150);

            float tAngle = UnityEngine.Random.Range(-180, 180);
            tf.rotation = Quaternion.Euler(new Vector3(0, tAngle, 0));
            Vector3 tForward = tf.forward;
            Vector3 tDest = tf.position + mCurBehavior.mDistance * tForward;
            Move(tDest);
        }


        /// <summary>
        /// Only a complete path is used; a partial or failed path leads straight to a new random
        /// decision, which may pick Walk again.
        /// </summary>
        public void Move(Vector3 _dest)
        {
            NavMeshPath tPath = new NavMeshPath();
            bool status = mNavMeshAgent.CalculatePath(_dest, tPath);


            if (status == true && tPath.status == NavMeshPathStatus.PathComplete)// 没有复杂障碍物挡路
            {
                // Overrides the speed of 50 set in InitNavMeshAgent for walking.
                mNavMeshAgent.speed = 30f;
                mNavMeshAgent.path = tPath;

                // Plays the walk clip only if the agent reports distance left after taking the
                // path; otherwise it plays idle, and DectectMove still waits for arrival.
                if (mNavMeshAgent.remainingDistance > 0f)
                {
                    PlayAnim(mWalkAnim);
                }
                else
                {
                    PlayAnim(mIdleAnim);
                }
                eventUpdate += DectectMove;
            }
            else
            {
                PolicyCenter();
            }
        }

        /// <summary>
        /// Arrival means a complete path with no remaining distance. The pet then idles, detaches
        /// this check, and schedules the next decision after 2 to 7 seconds.
        /// </summary>
        private void DectectMove()
        {
            if (mCurBehavior != null && mNavMeshAgent.path.status == NavMeshPathStatus.PathComplete && mNavMeshAgent.remainingDistance <= 0f)
            {
                PlayAnim(mIdleAnim);
                eventUpdate -= DectectMove;
                mCurBehavior = null;
                nextTime = UnityEngine.Random.Range(2, 8);
                this.Invoke("PolicyCenter", nextTime);

            }

        }

        /// <summary>
        /// nextTime holds the last random wait in seconds, winAnimTime the last win clip length,
        /// and isPlay the tap lock.
        /// </summary>
        float nextTime = 5f;
        float winAnimTime = 0;
        bool isPlay;




        /// <summary>
        /// Stops any walk first. Idle is played again after the win clip's length, and the next
        /// decision comes after that length plus 2 to 7 seconds.
        /// </summary>
        public void WinBehavior()
        {
            if (mNavMeshAgent != null)
            {
                eventUpdate -= DectectMove;
                mNavMeshAgent.Stop();

            }
            winAnimTime = PlayAnim(mWinAnim);
            mDelay.RegisterDelay(() =>
            {
                PlayAnim(mIdleAnim);
            }
            , winAnimTime);
            nextTime = UnityEngine.Random.Range(2, 8);
            this.Invoke("PolicyCenter", nextTime + winAnimTime);
        }


        /// <summary>
        /// The model loads through a callback, so SetFootCircle below runs before the model and
        /// clips exist.
        /// </summary>
        void InitModel()
        {
            ELoadUnit tLU = ELoadUnit.Get(go);
            tLU.Load(mRDUnit, tf, delegate (GameObject _go)
             {
                 if (mModelGo != null)
                 {
                     GameObject.Destroy(mModelGo);
                 }

                 mModelGo = _go;
                 // Scales the loaded model by 20 on every axis. The cast below requires the
                 // model's runtime controller to be an AnimatorOverrideController.
                 mModelGo.transform.localScale = new Vector3(20f, 20f, 20f);
                 mAnimator = mModelGo.GetComponent<Animator>();
                 mAnimatorCtrl = (AnimatorOverrideController)mAnimator.runtimeAnimatorController;
                 Util3D.SetShader(mModelGo, "Rg/Toon/Base");
                 UtilG.SetTreeLayer(mModelGo.transform, "Layer_Unit");

                 // Only the first entry of each animation list is used; each entry is added to
                 // mAnimList even if it is null.
                 mIdleAnim = mRDUnit.model.idleAnim[0]; mAnimList.Add(mIdleAnim);
                 mWinAnim = mRDUnit.model.winAnim[0]; mAnimList.Add(mWinAnim);
                 mWalkAnim = mRDUnit.model.walkAnim[0]; mAnimList.Add(mWalkAnim);

                 // tCnt counts clips still pending; idle starts when it reaches zero. For example,
                 // with three entries and one null, the count goes 3 to 2 at once, then to 0 after
                 // the two loads finish.
                 int tCnt = mAnimList.Count;
                 {
                     foreach (RDUnitAnim tAnim in mAnimList)
                     {
                         string tPath;
                         if (tAnim == null)
                         {
                             tCnt--;
                             if (tCnt == 0)
                             {
                                 PlayAnim(mIdleAnim);
                             }
                             continue;
                         }
                         tPath = "externalModel/Anim/Bone_" + mRDUnit.model.boneID + "/" + tAnim.name;
                         RgAsset.Ref tRef = RgAsset.instance.GetRef(tPath, typeof(AnimationClip), AssetType.ModelAnim);
                         // The animation is stored on the ref, and the callback reads it back from
                         // param to pick the override slot.
                         tRef.param = new object[] { tAnim };
                         tRef.RegisterListener(RgAsset.ListenerType.End, delegate (RgAsset.Ref _ref)
                         {
                             UnityEngine.Object tCtrlObj = _ref.GetAsset();
                             if (tCtrlObj == null)
                             {
                                 UtilG.LogWarning(this.name + ", , id = " + mRDUnit.id + ", " + tAnim + ", 控制器赋值 加载动画文件为空 tCtrlObj, 返回 tPath = " + tPath);
                                 return;
                             }

                             AnimationClip tClipObj = (AnimationClip)tCtrlObj;

                             if (tClipObj == null)
                             {
                                 UtilG.LogWarning(this.name + ", , id = " + mRDUnit.id + ", " + tAnim + ", 控制器赋值 222 加载动画文件为空 tClipObj, 返回 tPath = " + tPath);
                                 return;
                             }

                             RDUnitAnim tUnitAnim = (RDUnitAnim)_ref.param[0];
                             // Replaces the clip named by the animation in the override controller
                             // so CrossFade by that name plays the loaded clip.
                             mAnimatorCtrl[tUnitAnim.name] = tClipObj;

                             tCnt--;

                             if (tCnt == 0)
                             {
                                 PlayAnim(mIdleAnim);
                             }

                         });

                         tRef.BeginLoad();

                     }
                 }
             });
            SetFootCircle(true);
        }

        /// <summary>
        /// mDelay is a child container of the pet used to host delayed callbacks; mHUDCont holds
        /// the foot circle.
        /// </summary>
        public RgContainer mDelay;
        RgContainer mHUDCont;

        //脚下圆圈 控制是否显示
        public void SetFootCircle(bool _show)
        {
            // The circle is created once and later only toggled through active.
            if (_show)
            {
                if (mHUDCont == null)
                {
                    mHUDCont = RgCreator.CreateContainer(World.instance.sceneUMain, "HUD", 0, 0, 0, 0);
                    // The shadow sprite is scaled by 15 and turned 90 degrees on X so it lies flat
                    // under the pet.
                    RgSprite tSp = RgCreator.CreateSprite(mHUDCont, "externalNGUI/Atlas/Base/Base", "ShadowPlanTex", 0, 90, 5, UIWidget.Pivot.Center);
                    tSp.SetScale(15f);
                    tSp.tf.localEulerAngles = new Vector3(90, 0, 0);
                }
                else
                {
                    mHUDCont.active = true;
                }
            }
            else
            {
                if (mHUDCont != null)
                {
                    mHUDCont.active = false;
                }
            }
        }



        /// <summary>
        /// Moves the pet to the nearest NavMesh point within 500 units, searching area mask 1, and
        /// keeps its position if none is found.
        /// </summary>
        void InitNavMeshAgent()
        {
            NavMeshHit tHit;
            if (NavMesh.SamplePosition(go.transform.position, out tHit, 500f, 1))
            {
                go.transform.position = tHit.position;
            }

            mNavMeshAgent = go.GetComponent<NavMeshAgent>();
            if (mNavMeshAgent == null)
            {
                mNavMeshAgent = go.AddComponent<NavMeshAgent>();
            }

            // Very high angular speed and acceleration make the agent turn and reach full speed
            // almost at once. Avoidance is off, and only the Default NavMesh layer is walkable.
            mNavMeshAgent.angularSpeed = 1000f;
            mNavMeshAgent.speed = 50f;
            mNavMeshAgent.acceleration = 10000f;
            mNavMeshAgent.radius = 10f;
            mNavMeshAgent.height = 30f;
            mNavMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            mNavMeshAgent.avoidancePriority = 50;
            mNavMeshAgent.walkableMask = 1 << NavMesh.GetNavMeshLayerFromName("Default");


            mController = go.GetComponent<CharacterController>();
            if (mController == null)
            {
                mController = go.AddComponent<CharacterController>();
            }

            // 请注意  胶囊碰撞体必须长于身高才能确保在不平坦的地形上的功能.
            mController.center = new Vector3(0f, 11f, 0f);
            mController.stepOffset = 0f;
            mController.radius = 20f;
            mController.height = 1f;



            // Adds a 30 by 90 by 30 box collider centered 50 units up, or reuses one that already
            // exists.
            mCollider = go.GetComponent<BoxCollider>();
            if (mCollider == null)
            {
                mCollider = go.AddComponent<BoxCollider>();
            }

            mCollider.center = new Vector3(0f, 50f, 0f);
            mCollider.size = new Vector3(30f, 90f, 30f);
        }

        /// <summary>
        /// Returns the clip length in seconds, or 0.5 when the animation, animator or clip is
        /// missing, so callers always get a usable delay.
        /// </summary>
        public float PlayAnim(RDUnitAnim _unitAnim)
        {
            if (_unitAnim == null)
            {
                UtilG.LogWarning("EHomeAIPet PlayAnim _unitAnim 为空");
                return 0.5f;
            }
            if (mAnimator != null && mAnimatorCtrl != null && _unitAnim != null)
            {
                if (mAnimatorCtrl[_unitAnim.name] == null)
                {
                    UtilG.LogWarning("动画文件在CTRL里面未找到 _unitAnim.name = " + _unitAnim.name + ", unitName = " + mRDUnit.name + ", mAnimatorCtrl = " + mAnimatorCtrl);
                    return 0.5f;
                }

                float tAnimTime = mAnimatorCtrl[_unitAnim.name].length;
                tAnimTime = tAnimTime / 1f;
                // Crossfade time is an eighth of the clip, at least 0.1 s; a 2 s clip fades in
                // 0.25 s, and a 0.4 s clip fades in 0.1 s.
                mAnimator.CrossFade(_unitAnim.name, Mathf.Max(0.1f, tAnimTime / 8));

                return tAnimTime;
            }
            else
            {
                return 0.5f;
            }
        }

    }

}
