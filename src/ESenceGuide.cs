/*
 * Runs a scripted scene preview with the scene camera. Create places a new GameObject under an
 * ESummon, and Init then sets the camera pose, builds a black cover layer and starts a camera
 * Animator whose clip length schedules the teardown. A second, step-based path (CamMoveStep)
 * chains camera motions held in Behaviour objects. CamMove arms one motion and subscribes it to
 * eventBehavior, and Update broadcasts each armed kind every frame. Teardown destroys the summon
 * object, which also removes this component because its GameObject is the summon's child.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// ESenceGuide.cs
    /// Class:场景预览
    /// </summary>
    public class ESenceGuide : MonoBehaviour
    {
        /// <summary>
        /// Signature of eventBehavior: each broadcast names one motion kind, and every subscribed
        /// Behaviour checks whether that kind is its own.
        /// </summary>
        public delegate void CamBehavior(BehaviourEnum _behaviorEnum);

        //类成员
        //------------------------------------------------
        GameObject go = null;
        Transform tf = null;

        /// <summary>
        /// Parent of this component's GameObject; destroying it ends the whole preview.
        /// </summary>
        ESummon mESummon = null;

        /// <summary>
        /// 完成时回调
        /// </summary>
        MDele.MCallback mGuideFinish = null;

        //state
        Transform mCamTf = null;

        UnityEngine.NavMeshAgent mNavMeshAgent = null;
        CharacterController mController = null;

        BoxCollider mCollider = null;

        RDUnit mRDUnit = null;

        GameObject mModelGo = null;
        Animator mAnimator = null;
        AnimatorOverrideController mAnimatorCtrl = null;

        List<RDUnitAnim> mAnimList = new List<RDUnitAnim>();
        Dictionary<Cf.Anim, List<RDUnitAnim>> mAnimDic = new Dictionary<Cf.Anim, List<RDUnitAnim>>();


        /// <summary>
        /// Last step passed to CamMoveStep; only written there.
        /// </summary>
        CamStep mStep;

        //------------------------------------------------
        Vector3 mRefVector = new Vector3(-156, 3.1f, 35f);
        int mRedDir = 1;
        float mRefAngle = 0f;
        float mCurAngle = 0f;

        /// 移动速度
        float moveSpeed = 0;

        /// <summary>
        /// Delay scheduler under this object, created once in InitCamBehaviour; it runs the
        /// clip-length teardown and the Step_3 timed effects.
        /// </summary>
        RgContainer mDelayCont = null;
        RgContainer tBlackCont = null;
        /// <summary>
        /// Full-screen cover faded by BlackScreen; InitUI creates it almost fully transparent.
        /// </summary>
        RgSprite tBlack = null;

        MDele.MCallback mFinish = null;

        /// <summary>
        /// One-shot guard shared by Update's pivot switch and PointMove; once either clears it,
        /// neither moves the RotatePoint pivot again.
        /// </summary>
        bool isNext = true;

        /// <summary>
        /// When true, LateUpdate traces the camera path as a debug line; InitCamBehaviour turns it
        /// on.
        /// </summary>
        bool drawLine = false;

        /// <summary>
        /// One Behaviour per motion kind, filled in Start; Update and CamMove index it directly, so
        /// it must be filled before either of them runs.
        /// </summary>
        Dictionary<BehaviourEnum, Behaviour> mBehaviorDic = new Dictionary<BehaviourEnum, Behaviour>();


        /// <summary>
        /// Multicast of Behaviour.Progress handlers added by CamMove; it stays null until the first
        /// CamMove.
        /// </summary>
        event CamBehavior eventBehavior;
        event MDele.MCallback eventUpdate;

        #region public function


        //创建行为对象
        public static ESenceGuide Create(ESummon _summon, RDUnit _unit, MDele.MCallback _finish = null)
        {
            GameObject tParGo = new GameObject("场景预览");
            // Parenting under the summon ties this object's lifetime to the summon's.
            tParGo.transform.parent = _summon.transform;

            ESenceGuide tOpUnit = tParGo.AddComponent<ESenceGuide>();
            tOpUnit.mESummon = _summon;
            tOpUnit.mRDUnit = _unit;
            // Completion callback, invoked when the clip teardown runs, when the Step_1 black fade
            // finishes, or at Step_4.
            tOpUnit.mGuideFinish = _finish;

            // Runs right after AddComponent and before Start, so nothing reached from Init may use
            // mBehaviorDic.
            tOpUnit.Init();

            return tOpUnit;
        }

        void Awake()
        {
            go = this.gameObject;
            tf = this.transform;
        }

        void Start()
        {
            // Every Behaviour starts stopped because Create calls Reset, so no motion runs until
            // CamMove arms it.
            mBehaviorDic.Add(BehaviourEnum.MoveToward, Behaviour.Create(this, BehaviourEnum.MoveToward));
            mBehaviorDic.Add(BehaviourEnum.MoveDirection, Behaviour.Create(this, BehaviourEnum.MoveDirection));
            mBehaviorDic.Add(BehaviourEnum.RotatePoint, Behaviour.Create(this, BehaviourEnum.RotatePoint));
            mBehaviorDic.Add(BehaviourEnum.AroundLocal, Behaviour.Create(this, BehaviourEnum.AroundLocal));
            mBehaviorDic.Add(BehaviourEnum.MoveUp, Behaviour.Create(this, BehaviourEnum.MoveUp));
            // Hides the building HUD containers for the length of the preview.
            HUDContShow(false);
        }
        /// <summary>
        /// Camera position before this frame's motions, drawn against the position after them in
        /// LateUpdate.
        /// </summary>
        Vector3 lastPos = Vector3.zero;
        void Update()
        {
            // Once the RotatePoint timer reaches 80 (degrees turned, see RotatePoint), the orbit
            // pivot moves to a fixed point at the camera's height; isNext makes this happen only
            // once.
            if (mBehaviorDic[BehaviourEnum.RotatePoint].mTimer >= 80f && isNext)
            {
                mBehaviorDic[BehaviourEnum.RotatePoint].mPoint = new Vector3(-66.1f, mCamTf.localPosition.y, -30.5f);
                isNext = false;
            }
            lastPos = mCamTf.localPosition;
            // Broadcasts each armed kind in this fixed order, so several motions can run in one
            // frame; Step_2, for example, runs pitch, climb and orbit together.
            if (eventBehavior != null)
            {
                if(!mBehaviorDic[BehaviourEnum.MoveToward].stop)
                    eventBehavior(BehaviourEnum.MoveToward);
                if(!mBehaviorDic[BehaviourEnum.MoveDirection].stop)
                    eventBehavior(BehaviourEnum.MoveDirection);
                if (!mBehaviorDic[BehaviourEnum.AroundLocal].stop)
                    eventBehavior(BehaviourEnum.AroundLocal);
                if (!mBehaviorDic[BehaviourEnum.RotatePoint].stop)
                    eventBehavior(BehaviourEnum.RotatePoint);
                if (!mBehaviorDic[BehaviourEnum.MoveUp].stop)
                    eventBehavior(BehaviourEnum.MoveUp);
            }
        }


        void LateUpdate()
        {
            // Each segment stays on screen for 10000 s, so the trail builds up over the whole run.
            if (drawLine)
                Debug.DrawLine(lastPos, mCamTf.localPosition, Color.blue, 10000f);
            // Zeroes roll after all of this frame's motions, so whatever Rotate and RotateAround
            // added, the camera stays level.
            mCamTf.localEulerAngles = new Vector3(mCamTf.localEulerAngles.x, mCamTf.localEulerAngles.y, 0);
        }

        void HUDContShow(bool _show)
        {
            // Skips entries whose building, model or container transform is missing; before
            // showing a container, it is set to a fixed rotation.
            foreach (var tBuild in EHomeScene.instance.mBuildDic)
            {
                if (tBuild.Value != null && tBuild.Value.mModelTf != null&& tBuild.Value.cont.tf != null)
                {
                    if (_show)
                    {
                        tBuild.Value.cont.SetRot(Quaternion.Euler(new Vector3(35.8f,80.5f,0f)), true);
                    }
                    tBuild.Value.cont.active = _show; 
                }
            }
        }
        #endregion

        #region private function

        //local function
        //------------------------------------------------
        void Init()
        {
            // Order matters: InitCam sets the camera transform that CamAutoAnim uses. The teardown
            // closure reads tBlackCont only when it fires, which is after InitUI has created it.
            InitCam();
            InitCamBehaviour();
            InitUI();
        }

        void OpenDoor()
        {
            // Looks the gate up by scene object name and plays its "Open" state, or logs a warning
            // if no such object exists.
            GameObject gate = GameObject.Find("men");
            if (gate != null)
            {
                Animator gatephysics = gate.GetComponent<Animator>();
                gatephysics.Play("Open");
            }
            else
            {
                UtilG.LogWarning("OpenDoor 门未找到");
            }
        }

        void InitCamBehaviour()
        {
            if (mDelayCont == null)
            {
                mDelayCont = RgCreator.CreateContainer(tf, "mDelayCont", 0, 0, 0);
            }
            drawLine = true;

            CamAutoAnim();
        }

        Animator tAnimator;

        void CamAutoAnim()
        {
            // Removes any camera Animator added earlier before a new one is added with the guide
            // controller.
            UnityEngine.Object.Destroy(tAnimator);
            tAnimator = mCamTf.gameObject.AddComponent<Animator>() as Animator;
            tAnimator.runtimeAnimatorController = Resources.Load("Effect/Cam/Anim/CameraGuide", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

            // The clip is loaded only for its length, which sets when the teardown runs.
            AnimationClip tClip = Resources.Load("Effect/Cam/Anim/shexiangji", typeof(AnimationClip)) as AnimationClip;

            GameObject tCloud = Instantiate(Resources.Load("Effect/Cam/Prefab/yun", typeof(GameObject))) as GameObject;

            float length = tClip.length;

            // After the clip length, the teardown removes the cover, destroys the summon (and this
            // object with it), the camera Animator and the cloud, restores the HUD and reports
            // completion. Unity destroys objects at the end of the frame, so the rest of this
            // closure still runs.
            mDelayCont.RegisterDelay(() =>
            {
                tBlackCont = tBlackCont.Destory<RgContainer>();
                DestoryThis();
                UnityEngine.Object.Destroy(tAnimator);
                UnityEngine.Object.Destroy(tCloud);
                HUDContShow(true);
                if (mGuideFinish != null)
                    mGuideFinish();
            }, length);
        }

        void CamMoveStep(CamStep _step)
        {
            // Each step starts the next one from a motion's finish callback rather than by
            // looping.
            mStep = _step;

            if (_step == CamStep.Step_1)
            {
                // Step_1 flies to the point at 50 units/s. On arrival it orbits at 20 deg/s until
                // 45 degrees are turned and then goes to Step_2. The black fade starts at the same
                // arrival; once fully black, it ends the preview and moves the camera to the
                // Hospital building view, reporting completion when that move's callback fires.
                CamMove(BehaviourEnum.MoveToward, new Vector3(-501.4f, mCamTf.localPosition.y, 259.5f), 50, 0, () =>
                {
                    CamMove(BehaviourEnum.RotatePoint, new Vector3(-582.2f, mCamTf.localPosition.y, 164.9f), 20, 45, () =>
                    {
                        CamMoveStep(CamStep.Step_2);
                    });
                    BlackScreen(() => {
                        DestoryThis();
                        EHomeScene.instance.SetSceneBuildCamPos( Cf.BuildEnum.Hospital, false, ()=> {
                            if (mGuideFinish != null)
                                mGuideFinish();
                        });
                    });
                });
            }
            else if (_step == CamStep.Step_2)
            {
                // Step_2 pitches at 0.68 deg/s until 28 degrees are reached (about 41 s) and
                // climbs at 8.125 units/s until local y exceeds 350. It also orbits at 5 deg/s in
                // the negative direction until 215 degrees are turned (43 s); the end of that
                // orbit starts Step_3.
                CamMove(BehaviourEnum.AroundLocal, new Vector3(60f, mCamTf.localEulerAngles.y, mCamTf.localEulerAngles.z), 0.68f, 28);
                CamMove(BehaviourEnum.MoveUp, new Vector3(), 8.125f, 350);
                CamMove(BehaviourEnum.RotatePoint, new Vector3(45.1f, mCamTf.localPosition.y, 13.0f), 5f, -215f, () =>
                {
                    CamMoveStep(CamStep.Step_3);
                });
            }
            else if (_step == CamStep.Step_3)
            {

                // RotatePoint was already reset by its own finish; stopping these leaves only the
                // final fly-in running.
                mBehaviorDic[BehaviourEnum.MoveDirection].Stop();
                mBehaviorDic[BehaviourEnum.MoveUp].Stop();
                mBehaviorDic[BehaviourEnum.AroundLocal].Stop();

                // First of three effects under the summon: the second follows after a delay of 1,
                // and the third is registered inside the second's callback with a delay of 2, so
                // it starts at 3 in total.
                GameObject tEffGo1 = Util3D.PlayParticleEffect(mESummon.transform, "Effect/Rg/Prefab/zhaohuanshihun_20150205/zhaohuanshihun_yixing_scene",
                                    new Vector3(-277.8f, -2.3f, 10.7f) , -1);
                tEffGo1.transform.localEulerAngles = new Vector3(11f, 0f, 0f);
                mDelayCont.RegisterDelay(() =>
                {
                    GameObject tEffGo2 = Util3D.PlayParticleEffect(mESummon.transform, "Effect/Rg/Prefab/zhaohuanshihun_20150205/changjing_shengjixiaoguo_scene",
                                    new Vector3(-294f,-418f,5f) , -1);
                    tEffGo2.transform.localEulerAngles = new Vector3(-90, 0, 0);
                    mDelayCont.RegisterDelay(() =>
                    {
                        GameObject tEffGo3 = Util3D.PlayParticleEffect(mESummon.transform, "Effect/Rg/Prefab/zhaohuanshihun_20150205/zhaohuanshihun_chuxianxiaoguo_scene",
                                    new Vector3(-281.3f, 16.2f, 12.7f), -1);
                    }, 2);
                }, 1);
                mDelayCont.RegisterDelay(() =>
                {
                    // Speeds up the fly-in from 60 to 2000 units/s; MoveToward reads mSpeed again
                    // every frame.
                    mBehaviorDic[BehaviourEnum.MoveToward].mSpeed = 2000;
                }, 4);
                CamMove(BehaviourEnum.MoveToward, new Vector3(-346.6f, -20.0f, 49.6f), 60f, 0, () =>
                {
                    CamMoveStep(CamStep.Step_4);
                });
            }
            else if (_step == CamStep.Step_4)
            {
                // Step_4 reports completion and destroys the summon, which ends the preview.
                if (mGuideFinish != null)
                    mGuideFinish();
                Destroy(mESummon.gameObject);
            }
            else if (_step == CamStep.Step_5)
            {
            }
            else if (_step == CamStep.Step_6)
            {
            }
            else if (_step == CamStep.Step_7)
            {
            }
        }

        void InitUI()
        {
            // Removes any earlier cover container before a new one is built under the main UI root
            // at depth and sorting order 10.
            tBlackCont = tBlackCont.Destory<RgContainer>();
            tBlackCont = RgCreator.CreateContainer(UI.instance.uMain, "tBlackCont", 0, 0, 0, 0.0f);
            tBlackCont.SetPanel(false).depth = 10;
            tBlackCont.SetPanel(false).sortingOrder = 10;

            tBlack = UtilUI.CreateCoverLayer(tBlackCont, 255);
            // Alpha 0.01 keeps the layer present but practically invisible until BlackScreen fades
            // it.
            tBlack.SetAlpha(0.01f);
        }

        void BlackScreen(MDele.MCallback _finish = null)
        {
            // Without a cover, the callback runs at once.
            if(tBlack == null)
            {
                if (_finish != null)
                    _finish();
                return;
            }
            // Fades to opaque over 2 s and runs the callback at full black, then fades back out
            // over 2 s and destroys the cover. Both handlers are added as one-shot.
            TweenColor tTween = tBlack.SetTweenTowardAlpha(1f, 2f);
            EventDelegate.Add(tTween.onFinished, () =>
            {
                if (_finish != null)
                    _finish();
                tTween = tBlack.SetTweenTowardAlpha(0f, 2f);
                EventDelegate.Add(tTween.onFinished, () =>
                {
                    tBlack = tBlack.Destory<RgSprite>();
                }, true);
            }, true);
        }

        public void DestoryThis()
        {
            // Also destroys this component, whose GameObject is a child of the summon.
            Destroy(mESummon.gameObject);
        }

        void CamMove(BehaviourEnum _enum, Vector3 _point, float _speed = 50, float _distanceThreshold = 0,MDele.MCallback _finish = null)
        {
            // Removing the handler before adding it keeps at most one Progress handler per kind,
            // however often a motion is armed.
            eventBehavior -= mBehaviorDic[_enum].Progress;
            eventBehavior += mBehaviorDic[_enum].Progress;
            mBehaviorDic[_enum].mPoint = _point;
            // The meaning of the threshold depends on the kind: MoveToward ignores it,
            // MoveDirection reads it as a signed distance, RotatePoint as a signed angle limit,
            // AroundLocal as an angle limit and MoveUp as a height ceiling.
            mBehaviorDic[_enum].mThreshold = _distanceThreshold;
            mBehaviorDic[_enum].mSpeed = _speed;
            mBehaviorDic[_enum].mFinish = _finish;
            // Arming after the fields are set also re-arms a Behaviour that was just reset inside
            // its own finish callback.
            mBehaviorDic[_enum].stop = false;
        }

        void InitCam()
        {
            // The scene camera transform is shared by every motion method and by LateUpdate; all
            // of them write to it.
            mCamTf = Cam.instance.cameraSceneTf;
            mCamTf.localPosition = new Vector3(-673.5f, 20, 396.5f);
            mCamTf.localEulerAngles = new Vector3(0, 123f, 0);
        }

        #region 共用方法

        void PointMove(Vector3 _point, Vector3 _center)
        {
            // Moves the RotatePoint pivot toward _center at 20 units/s while the orbit is armed
            // and isNext is set. When EHomeScene.Precision reports arrival it clears isNext, which
            // also blocks the pivot switch in Update.
            Vector3 mTempPoint = (_center - _point).normalized;
            if (!mBehaviorDic[BehaviourEnum.RotatePoint].stop && isNext)
            {
                mBehaviorDic[BehaviourEnum.RotatePoint].mPoint += mTempPoint * Time.deltaTime * 20f;

                if (EHomeScene.Precision(mBehaviorDic[BehaviourEnum.RotatePoint].mPoint, _center))
                { 
                    isNext = false;
                }
            }
        }
        #endregion
        #region 独立方法

        /// <summary>
        /// 匀速移动到目标点
        /// </summary>
        public void MoveToward()
        {
            // Moves the camera at mSpeed units per second: at speed 50 and 0.02 s per frame, that
            // is 1 unit per frame. EHomeScene.Precision decides when it has arrived.
            Behaviour mBehavior = mBehaviorDic[BehaviourEnum.MoveToward];
            if(mBehavior.stop)
            {
                return;
            }
            if(!EHomeScene.Precision(mCamTf.localPosition, mBehavior.mPoint))
            {
                mCamTf.localPosition = Vector3.MoveTowards(mCamTf.localPosition, mBehavior.mPoint, Time.deltaTime * mBehavior.mSpeed);
            }
            else
            {
                // Resets before calling the callback so that the callback can re-arm this same
                // motion through CamMove.
                mBehavior.Reset();
                if(mBehavior.mFinish != null)
                    mBehavior.mFinish();
            }
        }

        /// <summary>
        /// 向某个方向前进
        /// </summary>
        public void MoveDirection()
        {
            Behaviour mBehavior = mBehaviorDic[BehaviourEnum.MoveDirection];
            if (mBehavior.stop)
            {
                return;
            }
            // The sign of the threshold picks the direction and its magnitude the distance limit.
            // A positive threshold heads toward the point until within that distance; a negative
            // one backs away while the distance is no more than it, so -30 moves away until the
            // camera is over 30 units off.
            int mDir = 1;
            if (mBehavior.mThreshold < 0)
                mDir = -1;

            float tempDis = Vector3.Distance(mCamTf.localPosition, mBehavior.mPoint);
            // The heading is horizontal because the target is flattened to the camera's height,
            // while the distance test uses full 3D distance.
            Vector3 mFoot = new Vector3(mBehavior.mPoint.x, mCamTf.localPosition.y, mBehavior.mPoint.z);
            Vector3 mForword = (mDir * (mFoot - mCamTf.localPosition)).normalized;

            if (mDir == 1 ? tempDis >= Mathf.Abs(mBehavior.mThreshold) :
                            tempDis <= Mathf.Abs(mBehavior.mThreshold))
            {
                mCamTf.localPosition += (mForword * Time.deltaTime * mBehavior.mSpeed);
            }
            else
            {
                mBehavior.Reset();
                if (mBehavior.mFinish != null)
                    mBehavior.mFinish();
            }
        }

        /// <summary>
        /// 绕一个点旋转
        /// </summary>
        public void RotatePoint()
        {
            Behaviour mBehavior = mBehaviorDic[BehaviourEnum.RotatePoint];
            if (mBehavior.stop)
            {
                return;
            }
            int mDir = 1;
            if (mBehavior.mThreshold < 0)
                mDir = -1;
            // The timer gains the same amount as the angle turned this frame, so it counts
            // degrees: at speed 20 with threshold 45, the orbit lasts about 2.25 s.
            mBehavior.mTimer += Time.deltaTime * mBehavior.mSpeed;
            // Orbits about a vertical axis through the pivot at the camera's height, so the
            // camera's height does not change.
            Vector3 mFoot = new Vector3(mBehavior.mPoint.x, mCamTf.localPosition.y, mBehavior.mPoint.z);
            Vector3 mForword = (mDir * (mCamTf.localPosition - mFoot)).normalized;

            if (mBehavior.mTimer <= Mathf.Abs(mBehavior.mThreshold))
            {
                mCamTf.RotateAround(mFoot, Vector3.up, mDir * Time.deltaTime * mBehavior.mSpeed);
            }
            else
            {
                mBehavior.Reset();
                if (mBehavior.mFinish != null)
                    mBehavior.mFinish();
            }
        }

        /// <summary>
        /// 自转
        /// </summary>
        public void AroundLocal()
        {
            Behaviour mBehavior = mBehaviorDic[BehaviourEnum.AroundLocal];
            if (mBehavior.stop)
            {
                return;
            }
            // The timer counts degrees pitched about the local x axis, and the motion ends once it
            // passes the threshold.
            mBehavior.mTimer += Time.deltaTime * mBehavior.mSpeed;
            if (mBehavior.mTimer <= mBehavior.mThreshold)
            {
                float localZSpeed = 0;
                // While the orbit has turned between 0 and 80 degrees, the camera also yaws at
                // -3.5 deg/s.
                if (mBehaviorDic[BehaviourEnum.RotatePoint].mTimer > 0 && mBehaviorDic[BehaviourEnum.RotatePoint].mTimer < 80)
                {
                    localZSpeed = -Time.deltaTime * 3.5f;
                }
                else
                {
                    localZSpeed = 0;
                }
                mCamTf.Rotate(Time.deltaTime * mBehavior.mSpeed, localZSpeed, 0, Space.Self); 
            }
            else
            {
                mBehavior.Reset();
                if (mBehavior.mFinish != null)
                    mBehavior.mFinish();
            }
        }

        /// <summary>
        /// 向上移动
        /// </summary>
        public void MoveUp()
        {
            Behaviour mBehavior = mBehaviorDic[BehaviourEnum.MoveUp];
            if (mBehavior.stop)
            {
                return;
            }
            // Translate moves along the camera's own up axis, because Self is its default space,
            // while the stop test reads local y; the motion ends once y exceeds the threshold.
            if (mCamTf.localPosition.y <= mBehavior.mThreshold)
            {
                mCamTf.Translate(Vector3.up * Time.deltaTime * mBehavior.mSpeed);
            }
            else
            {
                mBehavior.Reset();
                if (mBehavior.mFinish != null)
                    mBehavior.mFinish();
            }
        }

        /// <summary>
        /// Holds the parameters and state of one motion kind; the motion itself is in the matching
        /// ESenceGuide method, which reads these fields every frame.
        /// </summary>
        public class Behaviour
        {
            public static Behaviour Create(ESenceGuide _senceGuide, BehaviourEnum _enum, MDele.MCallback _finish = null)
            {
                Behaviour mOne = new Behaviour();
                mOne.mSenceGuide = _senceGuide;
                mOne.mEnum = _enum;
                mOne.mFinish = _finish;
                // Starts stopped even though the stop field defaults to false.
                mOne.Reset();
                return mOne;
            }
            /// <summary>
            /// Reset also zeroes the timer, while Stop keeps it. A stopped RotatePoint therefore
            /// keeps the timer value that Update and AroundLocal read.
            /// </summary>
            public void Reset()
            {
                stop = true;
                mTimer = 0;
            }
            public void Stop()
            {
                stop = true;
            }
            ESenceGuide mSenceGuide;
            public MDele.MCallback mFinish = null;
            public BehaviourEnum mEnum;
            //目标点
            public Vector3 mPoint = Vector3.zero;
            //速度
            public float mSpeed = 10;
            //距离阈值
            public float mThreshold = 0;
            //停止标志
            public bool stop = false;
            //计时器
            public float mTimer;
            public void Progress(BehaviourEnum _enum)
            {
                // Every subscribed handler receives every broadcast; this one acts only when the
                // kind matches and it is armed.
                if (!stop && _enum == mEnum)
                {
                    switch (_enum)
                    {
                        case BehaviourEnum.MoveToward://匀速移动到目标点
                            mSenceGuide.MoveToward();
                            break;
                        case BehaviourEnum.MoveDirection://向某个方向前进
                            mSenceGuide.MoveDirection();
                            break;
                        case BehaviourEnum.RotatePoint://绕一个点旋转
                            mSenceGuide.RotatePoint();
                            break;
                        case BehaviourEnum.AroundLocal: //自转
                            mSenceGuide.AroundLocal();
                            break;
                        case BehaviourEnum.MoveUp://向上移动
                            mSenceGuide.MoveUp();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        #endregion
    }


}
