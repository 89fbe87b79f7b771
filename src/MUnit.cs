/*
 * Gives a battle unit its presence in the scene. It places the unit on the navigation mesh and
 * moves it, builds the floating HUD above it (blood bar, element flag, chat bubbles, floating
 * numbers, buff icons, queued card icons), loads the model and swaps its animation clips in, and
 * drives particle, sound and shader effects on the model's materials. Awake caches the sibling
 * Unit, AUnit and DUnit components. Init must then run once to create the agent, controllers, HUD
 * and model. Much of the later work happens in the asynchronous model-load callback, which sets
 * mModelGo, mAnimator and the material lists; the effect and animation methods either do nothing
 * or call back at once until that has happened. Update repositions the HUD against named bones of
 * the model each frame and ticks a private list of DeltaListener timers, which the delayed
 * callbacks in the rest of the class rely on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.rg.VeldeTor;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// Lives on the same GameObject as Unit and AUnit; most public members are entry points used by
    /// that unit's state logic, while the nested Icon, EffectParticle and DeltaListener types hold
    /// per-effect state owned by this component.
    /// </summary>
    public class MUnit : MonoBehaviour
    {
        #region 核心成员

        /// <summary>
        /// Cached in Awake so the many per-frame calls below do not go through the gameObject and
        /// transform properties each time.
        /// </summary>
        public GameObject go;
        public Transform tf;
        /// <summary>
        /// Reused or added in Init; every movement helper checks it for null because callers may
        /// reach them before Init has run.
        /// </summary>
        public NavMeshAgent mNavMeshAgent;
        protected Collider mCollider;
        protected CharacterController mController;

        /// <summary>
        /// Filled in Awake; dUnit is read from unit, so the Unit component must be on this object
        /// and already hold its DUnit when Awake runs, otherwise reading unit.dUnit throws.
        /// </summary>
        public Unit unit;
        public AUnit aUnit;
        public DUnit dUnit;
        Animator mAnimator;
        /// <summary>
        /// Taken from the loaded model's Animator by an explicit cast, so the model's controller
        /// must be an AnimatorOverrideController or the cast throws; SetModel writes loaded clips
        /// into it and PlayAnim and SetAnimLoop search its clips.
        /// </summary>
        private AnimatorOverrideController mAnimatorCtrl;
        private UMenu mUMenu;
        /// <summary>
        /// HUD hierarchy built by Init: mHUDCont follows the unit, mHeadCont sits under it at the
        /// model's float point, and mBloodCont holds the bar, element flag, boss flag, queued card
        /// icons and buff icons.
        /// </summary>
        public RgContainer mHeadCont;
        public RgContainer mHUDCont;
        public RgContainer mBloodCont;
        /// <summary>
        /// mBloodBar is resized to the hp fraction at once, while mBloodTweenBar is drawn under it
        /// at alpha 0.4 and eases its fill amount, so lost hp fades out behind the solid bar.
        /// </summary>
        RgSprite mBloodBar;
        RgSprite mBloodTweenBar;
        RgSprite mBloodBarBg;
        /// <summary>
        /// Highlight frame drawn on the guide container around the element flag; it exists only
        /// when InitGuide created mGuideCont, which happens on guide step one.
        /// </summary>
        RgSprite mElementEffet;
        /// <summary>
        /// Set by Update while the guide is at step one, index 4; while it is true the highlight
        /// frame is kept active.
        /// </summary>
        bool mIsbool = false;

        RgContainer mGuideCont;
        RgContainer mChatCont;
        /// <summary>
        /// Kind of the last animation requested through PlayAnim; it decides whether ATTACK and
        /// BEENATTACKED restart from frame zero, whether RUN is requested again, and whether a
        /// PlayAnimAndAfter follow-up still applies.
        /// </summary>
        Cf.Anim mLastAnimListenerKind;
        public RgSprite mElementFlag;
        RgSprite mBossFlag;

        /// <summary>
        /// Last move target accepted by SetMoveToward; it stays at Cf.VECTOR3_UNREACHABLE until a
        /// complete path is found, and SetMoveStop sets it to the unit's current position.
        /// </summary>
        public Vector3 destination = Cf.VECTOR3_UNREACHABLE;
        public RgLabel mNameTxt;
        public GameObject mModelGo;
        /// <summary>
        /// Full-hp width, in pixels, of both bar sprites; UpdateBloodBar multiplies it by the hp
        /// fraction, so at 40% hp the solid bar is 0.4 × 65 = 26 wide.
        /// </summary>
        private float mBloodBarLength = 65;
        /// <summary>
        /// Queue of chat lines: only the head is on screen, and ShowChat removes it when its bubble
        /// closes, then shows the next one.
        /// </summary>
        private List<string> mChatList = new List<string>();

        private RgTweenShader mBodyShaderTween;
        /// <summary>
        /// Each of these shader tweens is destroyed before a new one on the same material property
        /// starts, so at most one tween per property runs at a time.
        /// </summary>
        private RgTweenShader mEffectAlphaTween;
        private RgTweenShader mEffectColorFactorTween;
        private RgTweenShader mEffectOutlineThicknessTween;
        private RgTweenShader mOutlineShaderTween;

        /// <summary>
        /// Flat shadow circle under the unit, created lazily by SetFootCircle under mHUDCont;
        /// Update counter-rotates it each frame so it lies on the ground while the HUD faces the
        /// camera.
        /// </summary>
        private RgContainer mCircleContUnderFoot;
        /// <summary>
        /// Row container for icons of card skills waiting to fire; it is created on first use by
        /// SetCachedCardCont at X -71 under the blood container.
        /// </summary>
        private RgContainer mCachedCardCont;
        /// <summary>
        /// Filled by Shader.Find on first use in the outline setters, so the lookup by name happens
        /// at most once per component for each shader.
        /// </summary>
        private Shader mShaderUnit;
        private Shader mShaderUnitOutline;

        // #特效的particlego
        private GameObject mFronzeonParticleGo;
        /// <summary>
        /// Each shield or frozen setter spawns its particle only while this field is null, so
        /// calling it again while active does not stack a second particle.
        /// </summary>
        private GameObject mIgnoreDamageParticleGo;
        private GameObject mHpShieldParticleGo;
        private GameObject mSingleDamageShieldParticleGo;

        /// <summary>
        /// Highest hp phase the boss has reached, 1 to 3; ProcessBoss only ever moves it forward.
        /// </summary>
        public int bossState = 1;

        /// <summary>
        /// Every animation asset reference requested by SetModel is recorded here so OnDestroy can
        /// release each one, including those from earlier model loads.
        /// </summary>
        private List<RgAsset.Ref> mLoadedResRefList = new List<RgAsset.Ref>();
        /// <summary>
        /// Timers ticked by Update; entries come from RegisterDeltaListener and RegisterDelay and
        /// are removed after their last round.
        /// </summary>
        private List<DeltaListener> mDeltaListenerList = new List<DeltaListener>();

        /// <summary>
        /// List order is display order: the resort in UpdateSkillPropertyIcon derives each icon's
        /// position from its index here.
        /// </summary>
        private List<Icon> mSkillPropertyIconList = new List<Icon>();
        /// <summary>
        /// One entry per SkillProperty.Kind with a lasting particle; a null value marks a kind that
        /// was activated without a particle, and Update moves every non-null entry to its binding
        /// point each frame.
        /// </summary>
        private Dictionary<SkillProperty.Kind, EffectParticle> mSkillEffectParitcleDic = new Dictionary<SkillProperty.Kind, EffectParticle>();
        /// <summary>
        /// Holds only looping sounds, so they can be faded out when their kind is switched off;
        /// one-shot sounds are not kept.
        /// </summary>
        private Dictionary<SkillProperty.Kind, ESound> mSkillEffectSoundDic = new Dictionary<SkillProperty.Kind, ESound>();
        /// <summary>
        /// Written by SetEffectedByPaused together with the Animator's update mode.
        /// </summary>
        public bool effectedByPaused = true;     // 受暂停影响

        /// <summary>
        /// Normal and crit floating words stack in mFloatWordList and bottom words in
        /// mFloatWordBigList; each new word pushes the live ones in the same list up by 18.
        /// </summary>
        private List<RgContainer> mFloatWordList = new List<RgContainer>();
        private List<RgContainer> mFloatWordBigList = new List<RgContainer>();

        /// <summary>
        /// Taken from ELoadUnit in the model-load callback; until then they are empty, so every
        /// shader setter that loops over them has no effect.
        /// </summary>
        private List<Material> mModelMatList = new List<Material>();
        private List<Material> mWeaponMatList = new List<Material>();
        /// <summary>
        /// Maps each queued card to its icon container; the count decides the X offset of the next
        /// icon.
        /// </summary>
        private Dictionary<UCard, RgContainer> mCachedCardContDic = new Dictionary<UCard, RgContainer>();

        // # 模型 scale
        private Vector3 mModelBaseScale = Vector3.zero;
        private Vector3 mModelNowScale = Vector3.zero;

        /// <summary>
        /// Cache from binding position to bone object; SetModel clears it because the cached
        /// objects belong to the model it replaces.
        /// </summary>
        Dictionary<Cf.BlindingPosition, GameObject> mCachedBlindDic = new Dictionary<Cf.BlindingPosition, GameObject>();

        public MUnit()
        {
        }

        #endregion

        #region 继承方法 MonoBehaviour

        // Use this for initialization
        void Awake()
        {
            // Awake fills the cached references that Init and Update depend on; Init must not run
            // before it.
            go = gameObject;
            tf = transform;
            unit = GetComponent<Unit>();
            aUnit = GetComponent<AUnit>();
            dUnit = unit.dUnit;
        }

        void Start()
        {
            // Reads AUnit again so an AUnit component added after Awake but before the first frame
            // is still found.
            aUnit = GetComponent<AUnit>();
        }

        void OnDestroy()
        {
            // Releases every animation reference recorded by SetModel; the list is cleared so
            // nothing is released twice.
            foreach (RgAsset.Ref tRef in mLoadedResRefList) {
                tRef.Release();
            }
            mLoadedResRefList.Clear();
        }

        // Update is called once per frame
        void Update()
        {
            // # 处理 mHUDCont 坐标
            if( mHUDCont != null ) {
                // The HUD root follows the unit's world position and copies the scene camera's
                // rotation, so the UI always faces the camera.
                mHUDCont.SetPos(tf.position, true);
                mHUDCont.SetRot(Cam.instance.cameraSceneTf.rotation);

                // # 处理 mCircleContUnderFoot
                if (mCircleContUnderFoot != null && mCircleContUnderFoot.active
                    && mCircleContUnderFoot.parent != null
                    && mCircleContUnderFoot.tf != null
                    && mCircleContUnderFoot.parent.tf != null) {
                    // Counter-rotates the circle so its X rotation plus the parent's adds to 90:
                    // with a parent RX of 30, the circle gets 60 and lies flat.
                    mCircleContUnderFoot.RX = 90f - mCircleContUnderFoot.parent.RX;
                }

                // # 处理 mBloodCont
                if (mBloodCont != null && mBloodCont.active) {
                    // The blood bar is placed at the model's BloodPoint bone and the head
                    // container at its FloatPoint bone; each lookup falls back to the unit's
                    // position when the bone is missing.
                    Vector3 tPos = GetPositionByBlindingPos(Cf.BlindingPosition.BloodPoint);
                    Vector3 tPos2 = GetPositionByBlindingPos(Cf.BlindingPosition.FloatPoint);

                    float tDist = Vector3.Distance(tPos, tPos2);
                    Vector3 tVec = tPos - tPos2;
                    // Caps the BloodPoint's distance from the FloatPoint at 1.5 units: an offset
                    // of (0, 3, 0) becomes (0, 1.5, 0), while anything shorter is kept as it is.
                    if (tVec.sqrMagnitude > 1.5f * 1.5f) {
                        tPos = tPos2 + tVec.normalized * 1.5f;
                    }

                    // In City mode a boss's bar is lowered by 2.5 units; the same case skips
                    // SetBarActive below and uses the menu's boss bar instead.
                    if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && dUnit.rdunit.boss) {
                        tPos.y -= 2.5f;
                    }

                    mBloodCont.SetPos(tPos, true);
                    mHeadCont.SetPos(tPos2, true);

                    // Guide handling: at step one, index 4 the highlight frame follows the element
                    // flag's screen position; at index 5 the guide container is destroyed; at any
                    // other guide step an existing highlight is hidden.
                    if (Cf.IS_GUIDE) {
                        // #########################################################处理引导 特殊处理 ##########################################start
                        if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one && Cf.GUIDE_STEP_IDX == 4) {
                            mIsbool = true;
                            if (mGuideCont != null && mElementEffet != null) {
                                // Projects the flag's world position through the scene camera,
                                // then converts the screen point into the guide container's pixel
                                // space so the frame lands over the flag.
                                Vector2 tScreenPos = Cam.instance.cameraScene.WorldToScreenPoint(mElementFlag.tf.position);
                                Vector2 tScreenLocalPos = NGUIMath.ScreenToPixels(tScreenPos, mGuideCont.tf);
                                mElementEffet.X = tScreenLocalPos.x;
                                mElementEffet.Y = tScreenLocalPos.y;
                            }
                        } else {
                            mIsbool = false;
                        }
                    }
                    // mIsbool keeps its last value when the guide is off, so a highlight shown at
                    // index 4 stays visible until a guide step resets it.
                    if (mIsbool) {
                        if (mElementEffet != null) {
                            if (mElementEffet.active == false) {
                                mElementEffet.active = true;
                            }
                        }
                    } else {
                        if (Cf.IS_GUIDE) {
                            if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one && Cf.GUIDE_STEP_IDX == 5) {
                                if (mGuideCont != null) {
                                    // The destroy helper's return value is stored back, so
                                    // mGuideCont no longer refers to the removed container.
                                    mGuideCont = UtilG.Destory(mGuideCont);
                                }
                            } else if (mGuideCont != null && mElementEffet != null) {
                                if (mElementEffet.active == true) {
                                    mElementEffet.active = false;
                                }
                            }
                        }
                    }
                    // #########################################################处理引导 特殊处理 ##########################################end

                    if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && dUnit.rdunit.boss == true) { // #City上不显示血条
                    } else {
                        // Runs every frame while the blood container is active, toggling the bar
                        // widgets off and on; see SetBarActive.
                        SetBarActive();
                    }
                }
            }

            // # 处理计时器
            for (int i = 0; i < mDeltaListenerList.Count; i++) {
                // Scaled or unscaled frame time is taken per listener, so a listener created with
                // effectedByPause false keeps counting while the game is paused through timeScale.
                DeltaListener tListener = mDeltaListenerList[i];
                if (tListener.effectedByPause) {
                    tListener.deltaTime -= Time.deltaTime;
                } else {
                    tListener.deltaTime -= Time.unscaledDeltaTime;
                }
                // On expiry a round is used up; the last round removes the listener and steps i
                // back so the next one is not skipped, while earlier rounds re-arm by adding
                // roundTime to the overshoot. A one-round listener with delay 0.5 fires once, on
                // the first frame at or past 0.5 s.
                if (tListener.roundCount > 0 && tListener.deltaTime <= 0f) {
                    tListener.roundCount--;
                    if (tListener.roundCount <= 0) {
                        mDeltaListenerList.RemoveAt(i);
                        i--;
                    } else {
                        tListener.deltaTime += tListener.roundTime;
                    }
                    // The callback runs after the removal, so a callback that registers a new
                    // listener appends to the list without shifting the index being walked.
                    tListener.Process();
                }
            }

            // # 特殊技能的particle 处理
            foreach (KeyValuePair<SkillProperty.Kind, EffectParticle> tItem in this.mSkillEffectParitcleDic) {
                // EffectParticle.Update only moves its particle and leaves the dictionary alone,
                // so enumerating it here is not disturbed.
                if (tItem.Value != null) {
                    tItem.Value.Update();
                }
            }
        }

        // # 初始化引导
        void InitGuide()
        {
            // The guide container, with panel depth and sorting order 10, is made only at guide
            // step one; Init and Update treat a null mGuideCont as no guide.
            if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one) {
                mGuideCont = RgCreator.CreateContainer(UI.instance.uMain, "tGuideCont", 0f, 0f, 0, 0f);
                mGuideCont.SetPanel(false).depth = 10;
                mGuideCont.SetPanel(false).sortingOrder = 10;
            }
        }

        #endregion

        #region 对外公开的方法

        /// <summary>
        /// Must be called once after Awake. Order matters: the guide container must exist before
        /// the element highlight is built, and unit.dCamp must be set before the HUD branches on
        /// camp. Each HUD container is passed through UtilG.Destory before it is recreated.
        /// </summary>
        public void Init(UnitBox tUnitBox)
        {
            InitGuide();

            NavMeshHit tNavMeshHit;
            // Snaps the unit onto the navigation mesh within 500 units, using area mask 1 << 0; if
            // no point is found, the position is left as it was.
            if (NavMesh.SamplePosition(this.go.transform.position, out tNavMeshHit, 500f, 1 << 0)) {
                this.go.transform.position = tNavMeshHit.position;
            }

            mNavMeshAgent = this.go.GetComponent<NavMeshAgent>();
            if (mNavMeshAgent == null) {
                mNavMeshAgent = this.go.AddComponent<NavMeshAgent>();
            }
            // High turning speed and acceleration make the agent face and reach full speed almost
            // at once, with the speed taken from the unit data.
            mNavMeshAgent.angularSpeed = 1000f;
            this.SetMoveSpeed(unit.dUnit.rdunit.moveSpeed);
            mNavMeshAgent.acceleration = 100f;
            // For example, a contactRange of 1.0 gives an agent radius of 0.9.
            mNavMeshAgent.radius = dUnit.contactRange * 0.9f; // # 缩小一点，不然容易卡地形
            // CheckMoveComplete compares the remaining distance with this 0.8, so a move counts as
            // done within 0.8 units of the target.
            mNavMeshAgent.stoppingDistance = 0.8f;

            // With no obstacle avoidance, agents do not steer around each other; spacing between
            // units comes only from targeting and contact ranges.
            mNavMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            // Restricts walking to the area named Default.
            mNavMeshAgent.walkableMask = 1 << NavMesh.GetNavMeshLayerFromName("Default");

            mController = this.go.GetComponent<CharacterController>();
            if (mController == null) {
                mController = this.go.AddComponent<CharacterController>();
            }
            // The CharacterController has a fixed size of radius 0.5 and height 1, independent of
            // contactRange; only the agent radius scales with the unit.
            mController.center = new Vector3(0, 0, 0);
            mController.stepOffset = 0;
            mController.radius = 0.5f;
            mController.height = 1f;

            // A BoxCollider is reused or added; its size is left at the component's defaults here.
            mCollider = this.go.GetComponent<BoxCollider>();
            if (mCollider == null) {
                mCollider = this.go.AddComponent<BoxCollider>();
            }

            // The state machine and message manager exist only from here on;
            // SetSkillEffectParticle sends Dizz and UnDizz through messageMgr, so it needs Init to
            // have run.
            unit.stateMachine = this.go.AddComponent<StateMachine>();
            unit.messageMgr = this.go.AddComponent<MessageMgr>();
            unit.messageMgr.Init();
            // The camp is built from campEnum here; later checks read either unit.dCamp.campEnum
            // or dUnit.campEnum.
            unit.dCamp = DCamp.Create(unit.dUnit.campEnum);

            // Cached for ShowFloatWord, which puts a City-mode boss's floating numbers on the
            // menu's boss bar.
            mUMenu = UI.instance.uMain.uMenu;

            // # Hud
            mHUDCont = UtilG.Destory(mHUDCont);
            // The HUD root is parented to the scene UI, not to the unit, which is why Update
            // copies the unit's position every frame.
            mHUDCont = RgCreator.CreateContainer(World.instance.sceneUMain, "HUD", 0f, 0f, 0, 0f);

            mHeadCont = UtilG.Destory(mHeadCont);
            mHeadCont = RgCreator.CreateContainer(this.mHUDCont, "HeadCont", 0, 0);
            Vector3 tTempPos = mHeadCont.tf.localPosition;
            tTempPos.z = tTempPos.z - 100; // # 浮空文字在底部
            mHeadCont.tf.localPosition = tTempPos;

            //# Blood Bar
            mBloodCont = UtilG.Destory(mBloodCont);
            // Depth 10 keeps the blood container's widgets above the head container it sits in.
            mBloodCont = RgCreator.CreateContainer(this.mHeadCont, "mBloodCont", 0f, 0f, 10, 0f);
            // ##名称
            mNameTxt = RgCreator.CreateText(mBloodCont, dUnit.rdunit.name, 0f, 20f, 20, 40, UIWidget.Pivot.Center);
            // The name label is white with a 2-pixel black outline for our camp and orange with a
            // 3-pixel outline for enemies; whatever the camp, it starts hidden, and SetHUDName
            // changes its text and colour but not its visibility.
            mNameTxt.SetScale(0.35f);
            if (unit.dCamp.campEnum == DCamp.CampEnum.We) {
                mNameTxt.SetColor(0xFFFFFFFF);
                mNameTxt.SetOutline(0x000000FF, 2f, 2f);
            } else if (unit.dCamp.campEnum == DCamp.CampEnum.Enemy) {
                mNameTxt.SetColor(0xFF6633FF);
                mNameTxt.SetOutline(0x000000FF, 3f, 3f);
            }
            if (dUnit.campEnum == DCamp.CampEnum.Enemy && dUnit.rdunit.boss == false) {
                mNameTxt.active = false;
            } else {
                mNameTxt.active = false;
            }
            int tFlickerOffset = 0;
            // #Blood
            string tBarName = string.Empty;
            // Sprite choice: our own units use hp_bar_1, friend-supplied units hp_bar_2 and
            // enemies hp_bar_3; a unit in neither camp gets an empty sprite name.
            if (unit.dCamp.campEnum == DCamp.CampEnum.We) {
                if (dUnit.fromFriend) { // #友军
                    tBarName = "hp_bar_2";
                } else {
                    tBarName = "hp_bar_1";
                }
            } else if (unit.dCamp.campEnum == DCamp.CampEnum.Enemy) {
                tBarName = "hp_bar_3";
            }

            // # 底层depth
            int tOffsetDepth = 0;
            // Depth base by unitBox row: background, tween bar, bar and element flag then use
            // base, +1, +2 and +3. An enemy on row 2 gets depths 16 to 19, an ally on row 2 gets
            // 10 to 13, and rows other than 2 to 4 start from 0.
            if (UtilG.Int(tUnitBox.index.y) == 2) {  // # 面对 boss时
                if (unit.dCamp.campEnum == DCamp.CampEnum.Enemy) {
                    tOffsetDepth = 16;
                } else {
                    tOffsetDepth = 10;
                }
            } else if (UtilG.Int(tUnitBox.index.y) == 3) {  // # 不受obj影响的时候
                tOffsetDepth = 13;
            } else if (UtilG.Int(tUnitBox.index.y) == 4) {  // # 受obj影响但是可以走到后面去
                if (unit.dCamp.campEnum == DCamp.CampEnum.Enemy) {
                    tOffsetDepth = 10;
                } else {
                    tOffsetDepth = 16;
                }
            }

            // Left-pivoted background at X -51.4 scaled to 0.69; both bars start at X -25, so
            // shrinking their width pulls them toward the left edge.
            mBloodBarBg = RgCreator.CreateSprite(mBloodCont, "externalNGUI/Atlas/Fight/Fight", "hp_mask", -51.4f, 0f + tFlickerOffset, tOffsetDepth, UIWidget.Pivot.Left);

            mBloodBarBg.SetWHScale(0.69f);
            // Tween bar and solid bar share position and size; the solid bar is one depth higher
            // so the faded tween bar only shows where hp has just been lost.
            mBloodTweenBar = RgCreator.CreateSprite(mBloodCont, "externalNGUI/Atlas/Fight/Fight", tBarName, -25, 0 + tFlickerOffset + 2.5f, tOffsetDepth + 1, UIWidget.Pivot.Left);
            mBloodTweenBar.SetStyle(UIBasicSprite.Type.Sliced);
            mBloodTweenBar.SetAlpha(0.4f);
            mBloodTweenBar.Width = mBloodBarLength;
            mBloodTweenBar.Height = 8;

            mBloodBar = RgCreator.CreateSprite(mBloodCont, "externalNGUI/Atlas/Fight/Fight", tBarName, -25, 0 + tFlickerOffset + 2.5f, tOffsetDepth + 2, UIWidget.Pivot.Left);
            mBloodBar.SetStyle(UIBasicSprite.Type.Sliced);
            mBloodBar.Width = mBloodBarLength;
            mBloodBar.Height = 8;

            // The pair's Value is passed as the atlas and its Key as the sprite name, the same
            // argument order as the literal CreateSprite calls.
            KeyValuePair<string, string> tElementFagItem = UtilItem.GetElementIconSmallNew(dUnit.rdunit.element);
            mElementFlag = RgCreator.CreateSprite(mBloodCont, tElementFagItem.Value, tElementFagItem.Key, -38, 0f + tFlickerOffset, tOffsetDepth + 3, UIWidget.Pivot.Center);

            // The guide highlight is a 66×66 yellow frame on the guide container at the flag's
            // screen position; it starts hidden and Update shows it at guide index 4.
            if (mGuideCont != null) {
                Vector2 tScreenPos = Cam.instance.cameraScene.WorldToScreenPoint(mElementFlag.tf.position);
                Vector2 tScreenLocalPos = NGUIMath.ScreenToPixels(tScreenPos, mGuideCont.tf);
                mElementEffet = RgCreator.CreateSprite(mGuideCont, "externalNGUI/Atlas/Guide/Guide", "frame_1", tScreenLocalPos.x, tScreenLocalPos.y, tOffsetDepth + 6, UIWidget.Pivot.Center);
                mElementEffet.SetStyle(UIBasicSprite.Type.Sliced);
                mElementEffet.SetColor(0xFFFF00FF);
                mElementEffet.SetWH(66f, 66f);
                // Ping-pongs between two yellows every second for as long as the frame exists.
                mElementEffet.SetTweenTowardColor(0xAAAA00FF, 1f, UITweener.Style.PingPong);
                mElementEffet.active = false;
            }

            // An enemy boss gets a 35×35 flag moved to X -41 and a skull sprite at the same spot
            // and depth.
            if (dUnit.rdunit.boss == true && unit.dCamp.campEnum == DCamp.CampEnum.Enemy) {
                mElementFlag.SetWH(35f, 35f);
                mElementFlag.SetPos(new Vector3(-41f, 0f, 0f), false);

                mBossFlag = RgCreator.CreateSprite(mBloodCont, "externalNGUI/Atlas/Base/Base", "kulou", -41f, 0f + tFlickerOffset, tOffsetDepth + 3, UIWidget.Pivot.Center);
            }

            // # Model
            SetModel(dUnit.rdunit, null);

            // Each unit gets the opposing policy centre's unit list as its enemies and its own
            // camp's policy centre; a unit in neither camp gets neither.
            if (unit.dCamp.campEnum == DCamp.CampEnum.We) {
                unit.enemyList = unit.world.policyCenterEnemy.unitList;
                unit.policyCenter = unit.world.policyCenterWe;
            } else if (unit.dCamp.campEnum == DCamp.CampEnum.Enemy) {
                unit.enemyList = unit.world.policyCenterWe.unitList;
                unit.policyCenter = unit.world.policyCenterEnemy;
            }
        }

        /// <summary>
        /// In SLT mode the whole blood container is toggled; otherwise only the bar sprites,
        /// element flag and boss flag are, leaving children such as buff and card icons as they
        /// are.
        /// </summary>
        public void SetBossBloodBarShow(bool _show)
        {
            if (mBloodBarBg != null) {
                mBloodBarBg.active = _show;
            }
            if (mBloodBar != null) {
                mBloodBar.active = _show;
            }
            if (mBloodTweenBar != null) {
                mBloodTweenBar.active = _show;
            }
            if (mElementFlag != null) {
                mElementFlag.active = _show;
            }
            if (mBossFlag != null) {
                mBossFlag.active = _show;
            }
            if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT) {
                if (mBloodCont != null) {
                    mBloodCont.active = _show;
                }
            }
        }
        // Hud NGUI Depth
        public void SetBarActive()
        {
            // Switching each widget off and back on in the same frame makes NGUI run its disable
            // and enable paths, which the comment above ties to HUD depth; the element flag goes
            // through this both as a widget and as a transform.
            if (mElementFlag != null) {
                mElementFlag.active = false;
                mElementFlag.active = true;
            }
            if (mBloodBarBg != null) {
                mBloodBarBg.active = false;
                mBloodBarBg.active = true;
            }
            if (mElementFlag != null) {
                mElementFlag.tf.active = false;
                mElementFlag.tf.active = true;
            }
            if (mBossFlag != null) {
                mBossFlag.tf.active = false;
                mBossFlag.tf.active = true;
            }
        }

        // # Blood Progress
        public void UpdateBloodBar()
        {
            // hpLeft over max hp; the same fraction drives the bar width, the tween fill, the
            // death warning, the boss bar and the boss phase.
            float tHpPercent = unit.dUnit.hpLeft / unit.dUnit.rdunit.hp;
            if (mBloodBar != null) {
                // Width is fraction × 65, for example 0.5 × 65 = 32.5.
                mBloodBar.Width = tHpPercent * mBloodBarLength;
            }
            if (mBloodTweenBar != null) {
                // Eases the tween bar's fill from its current amount to the new fraction over 0.5
                // s, so repeated hits start from wherever the previous ease had reached.
                RgTweenFillAmount tTweenHp = mBloodTweenBar.SetFillAmount(mBloodTweenBar.mUISprite.fillAmount, UIBasicSprite.FillDirection.Horizontal, 0.5f, tHpPercent);
                tTweenHp.method = UITweener.Method.EaseOut;
            }

            // Units of our camp turn the warning on at 30% or less and off above it on every
            // update, so healing clears it.
            if (dUnit.campEnum == DCamp.CampEnum.We) { // # 生命危险提醒
                if (tHpPercent <= 0.3f) {
                    SetDeathWarning(true);
                } else {
                    SetDeathWarning(false);
                }
            } else if (dUnit.rdunit.boss) { // # 更新boss血条
                // A boss's menu bar and phase change are handled only in City and SLT modes; other
                // modes do neither.
                if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City || Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT) {
                    UMain tToUMain = UI.instance.uMain;
                    if (tToUMain != null) {
                        if (tToUMain.uMenu != null) {
                            tToUMain.uMenu.UpdateBossBlood(unit, tHpPercent);
                        }
                    }
                    this.ProcessBoss();
                }
            }
        }

        // # 设置生命危险提醒
        public void SetDeathWarning(bool _show)
        {
            // Forwards the flag to the fight UI when it is present, so nothing happens on screens
            // without uFight.
            UMain tToUMain = UI.instance.uMain;
            if (tToUMain != null) {
                if (tToUMain.uFight != null) {
                    tToUMain.uFight.SetDeathWarning(unit, _show);
                }
            }
        }

        // # 聊天
        public void Chat(string _str, bool _empty = false, bool _reverseDirection = false)
        {
            // Empty or null lines are dropped. With _empty the queue is cleared first, so the new
            // line becomes the only entry and replaces any bubble on screen at once; otherwise a
            // line added behind another waits for the current bubble to close.
            if (string.IsNullOrEmpty(_str) == true) {
                return;
            }

            if (_empty) {
                this.mChatList.Clear();
            }
            this.mChatList.Add(_str);
            if (this.mChatList.Count > 1) {
                return;
            }

            this.ShowChat(_reverseDirection);
        }
        /// <summary>
        /// Shows the head of the queue as a bubble above the HUD and keeps it in the queue until
        /// the bubble's close animation ends; chained calls always pass false for the direction.
        /// </summary>
        private void ShowChat(bool _reverseDirection = false)
        {
            if (this.mChatList.Count == 0) {
                return;
            }

            // The line is read but not removed here; the close callback removes it.
            string _str = this.mChatList[0];

            // Any earlier bubble is destroyed first so that at most one bubble exists per unit.
            this.mChatCont = UtilG.Destory(this.mChatCont);
            this.mChatCont = RgCreator.CreateContainer(this.mHUDCont, "mChatCont", 0, 0);
            this.mChatCont.X = 0;
            this.mChatCont.Y = 80;

            // Bubble side: our units default to the left and enemies to the right, and
            // _reverseDirection swaps both.
            bool _left = (unit.dCamp.campEnum == DCamp.CampEnum.We && _reverseDirection == false) || (unit.dCamp.campEnum == DCamp.CampEnum.Enemy && _reverseDirection);

            RgSprite mChatBg = RgCreator.CreateSprite(
                this.mChatCont
                , "externalNGUI/Atlas/Base/Base"
                , "chat_bg_2"
                , (_left ? -70 : 70)
                , 0
                , 3
                , UIWidget.Pivot.BottomLeft
            );
            mChatBg.SetStyle(UIBasicSprite.Type.Sliced);
            if (_left) {
                // The background is mirrored with RY 180 so the bubble's tail points the other
                // way; after mirroring it grows leftward from its X.
                mChatBg.RY = 180;
            }

            RgLabel tLabel = RgCreator.CreateText(this.mChatCont, _str, 0, 0, 10, 20, UIWidget.Pivot.TopLeft);
            tLabel.SetColor(0xFF6600FF);
            tLabel.SetShadow(255, 0.2f, 0.2f);
            tLabel.SpacingX = 1;
            // The label is measured on one line first; when it is wider than 120 it gets a maximum
            // width and its text is cleared and set again, so the same string is taken as a change
            // and reflows within the new width.
            if (tLabel.Width > 120f) {
                tLabel.SetMaxWidth(120);
                tLabel.Text = string.Empty;
            }
            tLabel.Text = _str;

            // Pads the background 30 pixels wider and 20 taller than the text.
            mChatBg.Width = tLabel.Width + 30f;
            mChatBg.Height = tLabel.Height + 20f;

            // The text starts 15 pixels in from the background's left edge and 10 below its top;
            // on the mirrored background the left edge lies at X minus Width.
            float tOffsetX = mChatBg.X + 15f;
            float tOffsetY = mChatBg.Y + mChatBg.Height - 10;
            if (_left) {
                tOffsetX = mChatBg.X - mChatBg.Width + 15f;
                tOffsetY = mChatBg.Y + mChatBg.Height - 10;
            }
            tLabel.X = tOffsetX;
            tLabel.Y = tOffsetY;

            this.mChatCont.SetScale(0.3f);
            TweenScale tTweenScale = this.mChatCont.SetTweenScale(3f, 0.3f, UITweener.Style.Once);
            // Life of a bubble: grow in, hold for 1.2 s through the container's delay, shrink out,
            // then destroy it, drop the line and show the next queued one.
            EventDelegate.Add(tTweenScale.onFinished, delegate () {
                mChatCont.RegisterDelay(delegate {
                    tTweenScale = mChatCont.SetTweenScale(0.3f, 0.2f, UITweener.Style.Once);
                    EventDelegate.Add(tTweenScale.onFinished, delegate () {
                        this.mChatCont = UtilG.Destory(this.mChatCont);
                        // List.Remove drops the first equal string, which is the head, so a
                        // duplicate later in the queue stays for its own turn.
                        if (this.mChatList.Contains(_str) == true) {
                            this.mChatList.Remove(_str);
                        }
                        if (this.mChatList.Count > 0) {
                            ShowChat(false);
                        }
                    }, true);
                }, 1.2f);
            }, true);
        }

        // #设置模型
        private void SetModel(RDUnit toRdunit, MDele.MCallbackGo _callback = null)
        {
            // Loads the model through the ELoadUnit component; everything else in this method runs
            // in the load callback, so at return the model, animator and materials may not be set
            // yet.
            ELoadUnit tELoadUnit = ELoadUnit.Get(go);
            tELoadUnit.Load(toRdunit, tf, delegate (GameObject _go) {
                // The old model is destroyed before the new one is adopted, so only one model
                // hangs under the unit.
                if (mModelGo != null) {
                    Destroy(mModelGo);
                }
                mModelGo = _go;
                this.mAnimator = mModelGo.GetComponent<Animator>();
                // Later lookups go through this override controller; see the field note on the
                // cast.
                mAnimatorCtrl = (AnimatorOverrideController)mAnimator.runtimeAnimatorController;
                // #1 先读取 model 绑定的动画资源文件="RDUnit.UnitModel.animName"
                foreach (RDUnitAnim tAnim in dUnit.allUnitAnimList) {
                    // Null entries in allUnitAnimList are skipped; every other entry starts its
                    // own asynchronous clip load.
                    if (tAnim == null)
                        continue;

                    // Clip path is built from the model's bone id and the animation name, so
                    // models sharing a bone id share their clip files.
                    string tPath = "externalModel/Anim/Bone_" + dUnit.rdunit.model.boneID + "/" + tAnim.name;
                    RgAsset.Ref tRef = RgAsset.instance.GetRef(tPath, typeof(AnimationClip), AssetType.ModelAnim);
                    this.mLoadedResRefList.Add(tRef);
                    // The RDUnitAnim rides in param so the end listener knows which slot the
                    // loaded clip belongs to.
                    tRef.param = new System.Object[1];
                    tRef.param[0] = tAnim;
                    // A failed load only logs a warning; the slot keeps the controller's original
                    // clip.
                    tRef.RegisterListener(RgAsset.ListenerType.End, delegate (RgAsset.Ref _ref) { // # 场景资源加载完毕时回掉
                        UnityEngine.Object tCtrlObj = _ref.GetAsset();
                        if (tCtrlObj == null) {
                            UtilG.LogWarning(base.name + ", " + ", id = " + dUnit.rdunit.id + ", " + tAnim + ", 控制器赋值 加载动画文件为空 tCtrlObj, 返回 tPath = " + tPath);
                            return;
                        }
                        AnimationClip tClipObj = (AnimationClip)tCtrlObj;
                        if (tClipObj == null) {
                            UtilG.LogWarning(base.name + ", " + ", id = " + dUnit.rdunit.id + ", " + tAnim + ", 控制器赋值 222 加载动画文件为空 tClipObj, 返回 tPath = " + tPath);
                            return;
                        }
                        // The override controller's string indexer replaces the clip whose
                        // original name matches, so the base controller must contain a clip named
                        // after each RDUnitAnim.
                        RDUnitAnim tRDUnitAnim2 = (RDUnitAnim)_ref.param[0];
                        // #替换
                        this.mAnimatorCtrl[tRDUnitAnim2.name] = tClipObj;
                    });
                    tRef.BeginLoad();
                }

                // #放大小
                Vector3 tSize = mModelGo.transform.localScale;
                // Size factor: a City-mode boss ×2.14, bosses whose kindId is one of the listed
                // ids ×0.82, all other units ×1.3; a model scale of 1 becomes 1.3 for an ordinary
                // unit.
                if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && dUnit.rdunit.boss) {
                    tSize *= 2.14f;
                } else if (dUnit.rdunit.boss) {
                    if (dUnit.rdunit.kindId == 100122
                        || dUnit.rdunit.kindId == 100123
                        || dUnit.rdunit.kindId == 200122
                        || dUnit.rdunit.kindId == 200123
                        || dUnit.rdunit.kindId == 300122
                        || dUnit.rdunit.kindId == 300123
                        || dUnit.rdunit.kindId == 400122
                        || dUnit.rdunit.kindId == 400123
                        || dUnit.rdunit.kindId == 500122
                        || dUnit.rdunit.kindId == 500123) {

                        tSize *= 0.82f;
                    } else {
                        tSize *= 1.3f;
                    }
                } else {
                    tSize *= 1.3f;
                }
                // This factor applies on every load, but on later loads the line after the next
                // branch replaces it with the kept mModelNowScale.
                mModelGo.transform.localScale = tSize;

                // First load only: the table scale is applied on top, with 0 read as 1 and written
                // back, and the result becomes both the base and the current scale. A factor of
                // 1.3 with modelScale 1.2 gives 1.56.
                if (mModelBaseScale == Vector3.zero) {
                    Vector3 tScale = mModelGo.transform.localScale;
                    // # 记下 CsvData.MonsterModel 的原始scale
                    toRdunit.modelScale = (toRdunit.modelScale == 0f) ? 1f : toRdunit.modelScale;
                    tScale = tScale * toRdunit.modelScale;
                    mModelGo.transform.localScale = tScale;

                    mModelBaseScale = tScale;
                    mModelNowScale = tScale;
                } else if (this.mModelNowScale != Vector3.zero) {
                    // On later loads the scale last set through SetModelScale is restored, so a
                    // swapped model keeps its size.
                    mModelGo.transform.localScale = mModelNowScale;
                }

                // From here on the shader effect methods act on the new model's materials.
                this.mModelMatList = tELoadUnit.modelMatList;
                this.mWeaponMatList = tELoadUnit.weaponMatList;

                // Every renderer of the model gets the base toon shader; SetEffectForScene is
                // delayed by 0.1 s through Invoke by method name.
                Util3D.SetShader(mModelGo, "Rg/Toon/Base");
                this.Invoke("SetEffectForScene", 0.1f);

                // Gives the new model the unit's own layer so it renders like the rest of the
                // unit.
                UtilG.SetTreeLayer(this.tf, LayerMask.LayerToName(go.layer));

                // Cleared after the swap so bone lookups search the new model's transforms.
                mCachedBlindDic.Clear();

                // Enemies get the shadow circle as soon as their model is ready; other units get
                // it from SetFirstShow.
                if (dUnit.campEnum == DCamp.CampEnum.Enemy) {
                    SetFootCircle(true, false);
                }

                // The caller's callback runs last, after scale, shaders and layers are set.
                if (_callback != null) {
                    _callback(_go);
                }
            }, false, true);
        }
        /// <summary>
        /// Raises each material's _CutOut by 0.1 and takes its brightness from the destination
        /// scene; each call adds another 0.1, and weapon materials get the same treatment.
        /// </summary>
        private void SetEffectForScene()
        {
            foreach (Material tTempMat in this.mModelMatList) {
                float tCutOut = tTempMat.GetFloat("_CutOut");
                tCutOut += 0.1f;
                tTempMat.SetFloat("_CutOut", tCutOut);
                tTempMat.SetFloat("_Brightness", ULoading.destScene.unitBrightness);
            }
            foreach (Material tTempMat in this.mWeaponMatList) {
                float tCutOut = tTempMat.GetFloat("_CutOut");
                tCutOut += 0.1f;
                tTempMat.SetFloat("_CutOut", tCutOut);
                tTempMat.SetFloat("_Brightness", ULoading.destScene.unitBrightness);
            }
        }

        #endregion

        #region 对外公开的方法 Model Ctrl

        /// <summary>
        /// Finds the bone named for a binding position, searching the model's active transforms in
        /// hierarchy order and taking the first name match. Hits are cached; misses are not, so a
        /// missing bone is searched for and warned about on every call, including each Update.
        /// </summary>
        public GameObject GetGameObjectByBlindingPos(Cf.BlindingPosition _pos)
        {
            if (mCachedBlindDic.ContainsKey(_pos)) {
                return mCachedBlindDic[_pos];
            }

            GameObject tResultGo = null;
            // A position without a bone name, or a call before the model is loaded, yields null
            // and the warning.
            string tName = Cf.GetBlindingNameByPos(_pos);
            if (string.IsNullOrEmpty(tName) == false && this.mModelGo != null) {
                Transform[] tTempTfs = this.mModelGo.GetComponentsInChildren<Transform>();
                for (int i = 0; i < tTempTfs.Length; i++) {
                    if (tTempTfs[i].name == tName) {
                        tResultGo = tTempTfs[i].gameObject;
                        mCachedBlindDic.Add(_pos, tResultGo);
                        break;
                    }
                }
            }

            if (tResultGo == null) {
                UtilG.LogWarning(base.name + ", tResultGo 为空 _pos = " + _pos + ", tName = " + tName);
            }
            return tResultGo;
        }

        /// <summary>
        /// Two composite positions return the midpoint of their left and right bones, so feet at
        /// (0,0,0) and (1,0,0) give (0.5,0,0); if either bone is missing, or a single bone is
        /// missing, the unit's own position is returned.
        /// </summary>
        public Vector3 GetPositionByBlindingPos(Cf.BlindingPosition _pos)
        {
            Vector3 tPos = this.tf.position;
            if (_pos == Cf.BlindingPosition.FootBetweenLR) {
                GameObject tPointLGo = this.GetGameObjectByBlindingPos(Cf.BlindingPosition.FootPoint_L);
                GameObject tPointRGo = this.GetGameObjectByBlindingPos(Cf.BlindingPosition.FootPoint_R);
                if (tPointLGo != null && tPointRGo != null) {
                    tPos = Vector3.Lerp(tPointLGo.transform.position, tPointRGo.transform.position, 0.5f);
                }
            } else if (_pos == Cf.BlindingPosition.TopPointLR) {
                GameObject tPointLGo = this.GetGameObjectByBlindingPos(Cf.BlindingPosition.TopPoint_L);
                GameObject tPointRGo = this.GetGameObjectByBlindingPos(Cf.BlindingPosition.TopPoint_R);
                if (tPointLGo != null && tPointRGo != null) {
                    tPos = Vector3.Lerp(tPointLGo.transform.position, tPointRGo.transform.position, 0.5f);
                }
            } else {
                GameObject tTemp = this.GetGameObjectByBlindingPos(_pos);
                if (tTemp != null) {
                    tPos = tTemp.transform.position;
                }
            }

            return tPos;
        }

        /// <summary>
        /// The new scale is base × factor, with zero or negative factors read as 1: a base of 1.56
        /// with factor 2 gives 3.12. Called before the first load, the zero base keeps the current
        /// scale at zero until the load records a real one.
        /// </summary>
        public void SetModelScale(float _scale)
        {
            if (_scale <= 0f) {
                _scale = 1f;
            }
            this.mModelNowScale = this.mModelBaseScale * _scale;
            if (this.mModelGo != null) {
                this.mModelGo.transform.localScale = mModelNowScale;
            }
        }

        /// <summary>
        /// Tweens toward base × factor but leaves mModelNowScale alone, so a later model reload
        /// goes back to the last SetModelScale value; it also needs mModelGo to be loaded.
        /// </summary>
        public TweenScale SetModelScaleTween(float _toScale, float _duration)
        {
            Vector3 tScale = this.mModelBaseScale * _toScale;
            TweenScale tTweenScale = TweenScale.Begin(mModelGo, _duration, tScale);
            return tTweenScale;
        }

        #region 移动相关

        // #设置目标位置
        public void SetMoveToward(Vector3 _dest, bool _runAnim = true)
        {
            // Resets speed to the base move speed, undoing any SetMoveSpeedScale, then applies a
            // path only when it reaches the target completely; partial or failed paths leave the
            // agent and destination as they were and log a warning.
            if (mNavMeshAgent != null) {
                this.SetMoveSpeed(dUnit.rdunit.moveSpeed);

                NavMeshPath tNavMeshPath = new NavMeshPath();
                bool tCalResult = mNavMeshAgent.CalculatePath(_dest, tNavMeshPath);
                if (tCalResult
                    && tNavMeshPath.status == NavMeshPathStatus.PathComplete
                ) {
                    mNavMeshAgent.path = tNavMeshPath;

                    // # 需先强行赋值一次 save the dest
                    destination = _dest;
                    // RUN is requested only when the agent reports distance still to cover, and
                    // not again when RUN was the last animation, so the run loop is not restarted
                    // on each re-target.
                    if (mNavMeshAgent.remainingDistance > 0f) {
                        if (_runAnim && mLastAnimListenerKind != Cf.Anim.RUN) {
                            PlayAnim(Cf.Anim.RUN);
                        }
                    }
                } else {
                    UtilG.LogWarning(base.name + ": 目标位置不可到达!!! tCalResult = "
                        + tCalResult + unit.tf.position.x + "--->" + _dest.x + ", unit.aUnit = "
                        + unit.aUnit
                    );
                }
            }
        }

        // #检查移动是否已完成
        public bool CheckMoveComplete()
        {
            // Complete means a full path and no more than the 0.8 stopping distance left.
            if (mNavMeshAgent != null && mNavMeshAgent.path.status == NavMeshPathStatus.PathComplete && mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance) {
                return true;
            }
            return false;
        }

        // #检查移动是否接近终点
        public bool CheckMoveNearEnd(float _threshold)
        {
            // Same check as CheckMoveComplete but against a threshold the caller chooses, so
            // callers can react before the agent stops.
            if (mNavMeshAgent != null && mNavMeshAgent.path.status == NavMeshPathStatus.PathComplete && mNavMeshAgent.remainingDistance <= _threshold) {
                return true;
            }
            return false;
        }

        // #设置停止移动
        public void SetMoveStop()
        {
            // Marks the current spot as the destination and halts the agent through its Stop call.
            destination = this.tf.position;
            if (mNavMeshAgent != null) {
                mNavMeshAgent.Stop();
            }
        }

        // #设置位置
        public void SetPosition(Vector3 _dest)
        {
            // Warp moves the agent's own position too, so it does not keep steering from where the
            // transform used to be.
            tf.position = _dest;
            if (mNavMeshAgent != null) {
                mNavMeshAgent.Warp(tf.position);
            }
        }

        #endregion

        #region 转向相关

        // # 设置转向 To
        public void SetRotateToward(Vector3 _dest)
        {
        }

        // # 设置转向
        public void SetRotation(Vector3 _dest)
        {
            tf.forward = _dest;
        }

        #endregion

        #region 动画播放与设置

        public void SetAnimatorSpeed(float _speed)
        {
            if (this.mAnimator != null) {
                this.mAnimator.speed = _speed;
            }
        }

        /// <summary>
        /// Disabling the Animator freezes the model in its current pose; SetEffectFrozen uses this
        /// for the ice state.
        /// </summary>
        public void SetAnimatorNoPlay(bool _noPlay)
        {
            if (this.mAnimator != null) {
                if (_noPlay) {
                    mAnimator.enabled = false;
                } else {
                    mAnimator.enabled = true;
                }
            }
        }

        /// <summary>
        /// Needs a loaded model; it rotates only the model child, leaving the unit transform and
        /// its HUD as they are.
        /// </summary>
        public void SetModelRotY(float _ry)
        {
            mModelGo.transform.localEulerAngles = new Vector3(0f, _ry, 0f);
        }

        // #播放动画
        public float PlayAnim(Cf.Anim _animEnum, string _name, float _speed = 1, float _transitionTime = -1f, float _normalizedTime = -1)
        {
            // Plays an override clip by name and returns its duration in seconds divided by speed;
            // it returns 0.5 when the Animator or controller is missing, or when no override clip
            // has that name.
            if (mAnimator != null && mAnimatorCtrl != null) {
                // Asking again for the kind already playing restarts ATTACK and BEENATTACKED from
                // the start by forcing normalized time 0; other kinds keep their requested start.
                if (this.mLastAnimListenerKind == _animEnum) {
                    // # 重头播放
                    if (_animEnum == Cf.Anim.ATTACK || _animEnum == Cf.Anim.BEENATTACKED) {
                        _normalizedTime = 0f;
                    }
                }
                // The kind is recorded even if the clip is then not found, which still affects RUN
                // checks and PlayAnimAndAfter.
                this.mLastAnimListenerKind = _animEnum;
                this.SetAnimatorSpeed(_speed);

                AnimationClipPair[] tOverrideClips = mAnimatorCtrl.clips;
                AnimationClipPair tTempClipPairRef = null;
                for (int i = 0; i < tOverrideClips.Length; i++) {
                    if (tOverrideClips[i].overrideClip != null && tOverrideClips[i].overrideClip.name == _name) {
                        tTempClipPairRef = tOverrideClips[i];
                        break;
                    }
                }

                if (tTempClipPairRef != null) {
                    // Duration is clip length / speed: a 1.2 s clip at speed 2 reports 0.6 s.
                    float tPlayTime = mAnimatorCtrl[_name].length;
                    tPlayTime = tPlayTime / _speed;

                    // A negative transition cross-fades over an eighth of the duration, at least
                    // 0.1 s; with 0.6 s that is max(0.1, 0.075) = 0.1. Zero switches at once, and
                    // a positive value is used as given. A negative normalized time keeps Unity's
                    // default start point.
                    if (_transitionTime < 0f) {
                        if (_normalizedTime < 0f) {
                            mAnimator.CrossFade(_name, Mathf.Max(0.1f, tPlayTime / 8f));
                        } else {
                            mAnimator.CrossFade(_name, Mathf.Max(0.1f, tPlayTime / 8f), 0, _normalizedTime);
                        }
                    } else if (_transitionTime == 0f) {
                        // Play and CrossFade address the state by _name, so the Animator must have
                        // a state named like the override clip.
                        if (_normalizedTime < 0f) {
                            mAnimator.Play(_name);
                        } else {
                            mAnimator.Play(_name, 0, _normalizedTime);
                        }
                    } else {
                        if (_normalizedTime < 0f) {
                            mAnimator.CrossFade(_name, _transitionTime);
                        } else {
                            mAnimator.CrossFade(_name, _transitionTime, 0, _normalizedTime);
                        }
                    }

                    if (mAnimatorCtrl != null) {
                        // # 常规播放
                        return tPlayTime;
                    }
                } else {
                    UtilG.Log("mieeiieie====================================== _name = " + _name + ", _animEnum = " + _animEnum + ", mAnimatorCtrl.name =" + mAnimatorCtrl);
                    return 0.5f;
                }
            }
            return 0.5f;
        }

        // #播放动画 2
        public float PlayAnim(Cf.Anim _animEnum, float _speed = 1, float _transitionTime = -1f, float _normalizedTime = -1)
        {
            // Chooses one of the model's clips for the kind at random, with Random.Range's upper
            // bound exclusive so every entry can be picked; an unmapped kind or empty list passes
            // an empty name, and the named overload then returns 0.5.
            if (mAnimator != null) {
                RDUnitModel tModel = dUnit.rdunit.model;

                string tPath = string.Empty;
                List<RDUnitAnim> tRDUnitAnim = null;
                switch (_animEnum) {
                    case Cf.Anim.IDLE:
                    tRDUnitAnim = tModel.idleAnim;
                    break;
                    case Cf.Anim.WALK:
                    tRDUnitAnim = tModel.walkAnim;
                    break;
                    case Cf.Anim.RUN:
                    tRDUnitAnim = tModel.runAnim;
                    break;
                    case Cf.Anim.ATTACK:
                    tRDUnitAnim = tModel.attackAnim;
                    break;
                    case Cf.Anim.ATTACK_IDLE:
                    tRDUnitAnim = tModel.attackIdleAnim;
                    break;
                    case Cf.Anim.BEENATTACKED:
                    tRDUnitAnim = tModel.beenAttackedAnim;
                    break;
                    case Cf.Anim.DEATH:
                    tRDUnitAnim = tModel.deathAnim;
                    break;
                    case Cf.Anim.WIN:
                    tRDUnitAnim = tModel.winAnim;
                    break;
                    case Cf.Anim.DIZZ:
                    tRDUnitAnim = tModel.dizzAnim;
                    break;
                    case  Cf.Anim.SHOWTIME:
                    tRDUnitAnim = tModel.showTimeAnim;
                    break;
                    default:
                    break;
                }
                if (tRDUnitAnim != null && tRDUnitAnim.Count > 0) {
                    tPath = tRDUnitAnim[UnityEngine.Random.Range(0, tRDUnitAnim.Count)].name;
                }
                return this.PlayAnim(_animEnum, tPath, _speed, _transitionTime, _normalizedTime);
            }
            // Returns 0.1 when no Animator is set, unlike the 0.5 the named overload returns.
            return 0.1f;
        }
        #endregion //播放动画

        // #先播放1个动画，再播放另1个动画
        public float PlayAnimAndAfter(Cf.Anim _animEnum, Cf.Anim _afterAnimEnum, float _normalizedTime = -1, float _speed = 1, bool _sameWithAllowPause = true, float _translateTime = -1)
        {
            // Argument order differs from PlayAnim: normalized time comes before speed here, and
            // the translate time is passed on as the transition time.
            float tPlayTime = this.PlayAnim(_animEnum, _speed, _translateTime, _normalizedTime);
            // The follow-up fires after the reported play time and only if the first kind is still
            // the last one played; replaying the same kind does not cancel an earlier follow-up.
            this.RegisterDeltaListener(tPlayTime, _sameWithAllowPause, delegate (System.Object[] _params) {
                if (this.mLastAnimListenerKind == _animEnum) {
                    this.PlayAnim(_afterAnimEnum, 1f, -1, -1);
                }
            });
            return tPlayTime;
        }
        // # 检查最近的这次播放的动作
        public bool CheckLastestAnimEnum(Cf.Anim _animEnum)
        {
            return this.mLastAnimListenerKind == _animEnum;
        }

        // # 设置是否影响动作
        public void SetAnimByPause(bool _effectedByPause)
        {
            // Same Animator switch as SetEffectedByPaused, but without updating effectedByPaused.
            if (mAnimator != null) {
                if (_effectedByPause) {
                    this.mAnimator.updateMode = AnimatorUpdateMode.Normal;
                } else {
                    this.mAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
                }
            }
        }

        // # 设置动画是否循环
        public void SetAnimLoop(string _animName, bool _loop)
        {
            // Needs mAnimatorCtrl to be set. The first override clip with the given name gets
            // WrapMode.Loop, or WrapMode.Default when _loop is false; an unknown name changes
            // nothing.
            AnimationClipPair[] tOverrideClips = mAnimatorCtrl.clips;
            AnimationClipPair tTempClipPairRef = null;
            for (int i = 0; i < tOverrideClips.Length; i++) {
                if (tOverrideClips[i].overrideClip != null && tOverrideClips[i].overrideClip.name == _animName) {
                    tTempClipPairRef = tOverrideClips[i];
                    break;
                }
            }
            if (tTempClipPairRef != null) {
                WrapMode tTempMode = _loop ? WrapMode.Loop : WrapMode.Default;
                tTempClipPairRef.overrideClip.wrapMode = tTempMode;
            }
        }

        #endregion

        #region 透视点

        // #获取前后偏移点
        public Vector3 GetOffsetPoint(float _dist)
        {
            // The sign picks forward or backward and the magnitude the distance: -2 gives a point
            // 2 units behind the unit.
            Vector3 tVecTemp = (_dist > 0f) ? tf.forward : -tf.forward;
            return tf.position + tVecTemp * Mathf.Abs(_dist);
        }

        // #获取左右偏移点
        public Vector3 GetOffsetPoint(float _offsetX, float _offsetZ)
        {
            // Offsets in the unit's own frame: (1, 0) is one unit to its right, whichever way it
            // faces.
            return tf.position + tf.TransformDirection(_offsetX, 0f, _offsetZ);
        }

        #endregion

        // #设置目标
        public void SetTarget(Unit _unit)
        {
            // Direction and centre distance are measured now; a null unit passes zero values and
            // so clears the target.
            float tResultDist = 0f;
            Vector3 tResultVec = Vector3.zero;
            if (_unit != null) {
                tResultVec = _unit.tf.position - tf.position;
                tResultVec.Normalize();
                tResultDist = Vector3.Distance(_unit.tf.position, tf.position);
            }

            this.SetTarget(_unit, tResultVec, tResultDist);
        }
        public void SetTarget(Unit _unit, Vector3 _normalized, float _distance)
        {
            // The same target is updated in place; a different one is disposed and replaced, and
            // the unit turns to face it only when a new target record is created.
            if (_unit != null) {
                if (unit.target != null) {
                    if (unit.target.unit == _unit) {
                        unit.target.distance = _distance;
                        unit.target.targetPos = _unit.tf.position;
                        unit.target.normalized = _normalized;
                    } else {
                        // # 不是同一个目标，先删掉原来的
                        unit.target.Dispose();
                        unit.target = null;
                    }
                }
                if (unit.target == null) {
                    unit.target = Unit.Target.Create(unit, _unit, _normalized, _distance);
                    this.unit.tf.LookAt(unit.target.unit.tf);
                }
            } else {
                if (unit.target != null) {
                    unit.target.Dispose();
                }
                unit.target = null;
            }
        }

        // #处理 ReceivedBeenTarget 收到被指定消息
        public void ProcessReceivedBeenTargetMsg(Unit _owner, bool _yes)
        {
            // Keeps beenAttackedList free of duplicates, so each attacker appears at most once.
            if (_yes) {
                if (unit.beenAttackedList.Contains(_owner) == false) {
                    unit.beenAttackedList.Add(_owner);
                }
            } else {
                if (unit.beenAttackedList.Contains(_owner) == true) {
                    unit.beenAttackedList.Remove(_owner);
                }
            }
        }
        // #获取与目标的绝对距离
        public float GetResultDistancecBetweenWithUnit(Unit _unit)
        {
            float tResultDist = 0f;
            if (_unit != null) {
                // Gap between the two units' edges: centres 5 apart with contact ranges 1 and 0.5
                // give 3.5, and overlapping units give a negative value; a null unit gives 0.
                tResultDist = Vector3.Distance(_unit.tf.position, this.unit.tf.position) - _unit.dUnit.contactRange - dUnit.contactRange;
            }
            return tResultDist;
        }

        // #获取与目标的相对位置
        public Vector3 GetResultPosBetweenWithTarget()
        {
            Vector3 tPosition = Vector3.zero;
            if (this.unit.target != null) {
                // Built from the direction and distance stored at the last SetTarget, so it does
                // not follow the target's live movement; with no target it is Vector3.zero.
                tPosition = this.tf.position + this.unit.target.normalized * this.unit.target.distance;
            }
            return tPosition;
        }

        // #根据与目标的position举例，获取目标的position
        public Vector3 GetPosFromTargetDis(Vector3 _targetPos, float _dis)
        {
            // Looks for a point on the line to the target at _dis from it, moving back toward the
            // unit in 0.1 steps while the path is incomplete. With the target 10 away and _dis 3,
            // it tries 7, then 6.9, 6.8 and so on, and returns the last point tried even if
            // unreachable.
            Vector3 tTargetPosOffset = _targetPos - tf.position;
            Vector3 tDestPos = Vector3.zero;
            NavMeshPath tNavMeshPath = new NavMeshPath();
            bool tResult = false;
            do {
                float tTemp = 0f;
                Vector3 tOffsetVec = Vector3.zero;
                tTemp = tTargetPosOffset.magnitude - _dis;
                tOffsetVec = tTargetPosOffset.normalized * Mathf.Abs(tTemp);
                // When _dis is already larger than the gap, the offset is flipped on X and Z so
                // the point lies away from the target; the loop condition then ends after this
                // single try.
                if (tTemp < 0f) {
                    tOffsetVec.x *= -1;
                    tOffsetVec.z *= -1;
                }

                tDestPos = this.tf.position + tOffsetVec;
                // Needs mNavMeshAgent, so it must be called after Init.
                tResult = mNavMeshAgent.CalculatePath(tDestPos, tNavMeshPath);

                _dis += 0.1f;
            } while (tNavMeshPath.status != NavMeshPathStatus.PathComplete && _dis <= tTargetPosOffset.magnitude);

            return tDestPos;
        }

        // #获取某个角度的position
        public Vector3 GetRepelPos(Unit _attacker, float _repelValue)
        {
            Vector3 vec = new Vector3();

            // Pushes the unit straight away from the attacker, shortening the push by 0.1 until
            // the path is complete or the push reaches 0.1: a push of 2 tries 2, 1.9, 1.8 and so
            // on. The last point tried is returned, and an attacker at the same spot gives a zero
            // direction.
            Vector3 tDir = (this.tf.position - _attacker.tf.position).normalized;
            float tValue = _repelValue;
            bool tResult = false;
            NavMeshPath path = new NavMeshPath();
            do {
                vec = this.tf.position + (tDir * tValue);
                tResult = mNavMeshAgent.CalculatePath(vec, path);

                tValue -= 0.1f;
            } while (path.status != NavMeshPathStatus.PathComplete && tValue > 0.1);
            return vec;
        }

        #region Listener

        // #注册一个计时器到内核
        public DeltaListener RegisterDeltaListener(float _delay, bool _sameWithAllowPause, MDele.MCallbackParams _callback, params System.Object[] _params)
        {
            // Adds a one-round timer to the list Update ticks; the returned object can be given a
            // higher roundCount to repeat every roundTime.
            DeltaListener tObj = DeltaListener.Create(_delay, _sameWithAllowPause, _callback, _params);
            this.mDeltaListenerList.Add(tObj);
            return tObj;
        }
        /// <summary>
        /// Same as RegisterDeltaListener; the flag is passed to the listener's effectedByPause.
        /// </summary>
        public DeltaListener RegisterDelay(float _delay, bool _effectedByPause, MDele.MCallbackParams _callback, params System.Object[] _params)
        {
            DeltaListener tObj = DeltaListener.Create(_delay, _effectedByPause, _callback, _params);
            this.mDeltaListenerList.Add(tObj);
            return tObj;
        }

        #endregion

        #region 内部接口

        #region 速度控制

        // #设置移动速度
        public void SetMoveSpeed(float _speed)
        {
            if (this.mNavMeshAgent != null) {
                this.mNavMeshAgent.speed = _speed;
            }
        }
        // #设置移动速度系数
        public void SetMoveSpeedScale(float _scale)
        {
            // Speed is base × factor, so a base of 3 with 0.5 gives 1.5; the next SetMoveToward
            // sets it back to the base.
            if (this.mNavMeshAgent != null) {
                this.mNavMeshAgent.speed = this.unit.dUnit.rdunit.moveSpeed * _scale;
            }
        }

        #endregion

        #region 浮空文字

        /// <summary>
        /// Builds a floating number or text that pops, holds, rises and fades, then removes itself.
        /// It goes under the head container, or under the menu's boss bar for a City-mode boss.
        /// </summary>
        public void ShowFloatWord(string _str, bool _chinese = false, uint _topColor = 0xFDD000FF, uint _bottomColor = 0xDADE00FF, uint _outlineColor = 0x3F3416FF, bool _crit = false, bool _bottom = false)
        {
            RgContainer tToCont = this.mHeadCont;
            if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && dUnit.rdunit.boss) {
                tToCont = this.mUMenu.bossBloodFloatCont;
            }

            RgContainer tCont = RgCreator.CreateContainer(tToCont, "tCont", 0f, 0f, 80, 0f);

            // Scale by unitBox row: 1 − (row − 3) × 0.07, so row 3 gives 1, row 2 gives 1.07 and
            // row 4 gives 0.93.
            float ndx = this.dUnit.unitBox.index.y - 3;
            ndx = 1 - ndx * 0.07f;

            int tSize = 26;
            List<RgContainer> tList = null;
            // Bottom words sit at Y -60 and Z -60 in their own list; normal and crit words sit at
            // Y 35 and share a list.
            if (_bottom) {
                tCont.Y = -60f;
                tCont.Z = -60f;
                tList = this.mFloatWordBigList;
            } else if (_crit) {
                tCont.Y = 35;
                tList = this.mFloatWordList;
            } else {
                tCont.Y = 35;
                tList = this.mFloatWordList;
            }
            tCont.SetScale(ndx);

            // Pushes every live word in the same list up by 18 so the new word does not cover
            // them.
            foreach (RgContainer tTemp in tList) {
                if (tTemp != null && tTemp.tf != null) {
                    tTemp.Y += 18f;
                }
            }
            tList.Add(tCont);

            // Final size: crit 60, bottom 66, otherwise 25, doubled for a City-mode boss and
            // multiplied by 0.8 for text, so a crit text word is 48.
            if (_crit) {
                tSize = 60;
            } else if (_bottom) {
                tSize = 66;
            } else {
                tSize = 25;
            }
            if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && dUnit.rdunit.boss) {
                tSize *= 2; // #boss伤害数值大小
            }

            if (_chinese) {
                tSize = (int)(tSize * 0.8f);
            }
            // Outline grows with size relative to 25: 60 gives 2.4 and 48 gives 1.92.
            float tOutlineSize = (tSize / 25f);

            RgLabel tLabel = null;
            // Text uses the default font; numbers use the NGUI/Font/num font.
            if (_chinese) {
                tLabel = RgCreator.CreateText(tCont, _str, 0, 0, 2, tSize, UIWidget.Pivot.Center);
            } else {
                tLabel = RgCreator.CreateText(tCont, "NGUI/Font/num", _str, 0, 0, 2, tSize, UIWidget.Pivot.Center);
            }
            if (_crit || _bottom) {
                tLabel.FontStyle = FontStyle.Bold;
            }
            tLabel.SetGradient(_topColor, _bottomColor);
            tLabel.SetOutline(_outlineColor, tOutlineSize, tOutlineSize);

            float tTime = 0.1f;
            if (_crit || _bottom) {
                // Crit and bottom words pop from 0.2 to 1.4 over 0.08 s, settle to 0.7 over 0.1 s,
                // hold for 1.2 s, then rise 30 while fading over 0.2 s.
                tLabel.SetScale(0.2f);
                TweenScale tTweenScale = tLabel.SetTweenTowardScale(1.4f, tTime * 0.8f, UITweener.Style.Once);
                TweenColor tTweenColor = tLabel.SetTweenTowardAlpha(0.8f, tTime * 0.8f, UITweener.Style.Once);
                EventDelegate.Add(tTweenScale.onFinished, delegate () {
                    tTweenScale = tLabel.SetTweenTowardScale(0.7f, tTime, UITweener.Style.Once);
                    tTweenColor = tLabel.SetTweenTowardAlpha(1f, tTime, UITweener.Style.Once);
                    EventDelegate.Add(tTweenScale.onFinished, delegate () {
                        // Passing false makes this hold count in unscaled time, so floating words
                        // still leave while the game is paused.
                        RegisterDeltaListener(1.2f, false, delegate (System.Object[] _params) {
                            if (tLabel != null && tLabel.tf != null) {
                                TweenPosition tTweenPosition = tLabel.SetTweenPos(0f, 30f, 0.2f, UITweener.Style.Once);
                                tTweenColor = tLabel.SetTweenTowardAlpha(0.1f, 0.2f, UITweener.Style.Once);
                                EventDelegate.Add(tTweenPosition.onFinished, delegate () {
                                    // The word leaves its list and is destroyed only when the rise
                                    // finishes; a label destroyed before then skips this step.
                                    tList.Remove(tCont);
                                    tTweenColor = null;
                                    tTweenScale = null;
                                    tTweenPosition = null;
                                    tCont = UtilG.Destory(tCont);
                                }, true);
                            }
                        });
                    }, true);
                }, true);
            } else {
                // Normal words grow from 0.4 to 1 over 0.1 s, hold for 0.8 s, then rise 50 while
                // fading over 0.5 s.
                tLabel.SetScale(0.4f);
                TweenScale tTweenScale = tLabel.SetTweenTowardScale(1, tTime, UITweener.Style.Once);
                TweenColor tTweenColor = tLabel.SetTweenTowardAlpha(1f, tTime, UITweener.Style.Once);
                RegisterDeltaListener(0.8f, false, delegate (System.Object[] _params) {
                    if (tLabel != null && tLabel.tf != null) {
                        TweenPosition tTweenPosition = tLabel.SetTweenPos(0f, 50f, 0.5f, UITweener.Style.Once);
                        tTweenColor = tLabel.SetTweenTowardAlpha(0.1f, 0.5f, UITweener.Style.Once);
                        EventDelegate.Add(tTweenPosition.onFinished, delegate () {
                            tList.Remove(tCont);
                            tTweenColor = null;
                            tTweenScale = null;
                            tTweenPosition = null;
                            tCont = UtilG.Destory(tCont);
                        }, true);
                    }
                });
            }
        }

        #endregion

        #region 设置HUD Name 颜色

        public void SetHUDName(string _newName, uint _color)
        {
            if (mNameTxt != null) {
                mNameTxt.Text = _newName;
                mNameTxt.SetColor(_color);
            }
        }

        #endregion

        #region 优化方案相关

        // #设置是否是受暂停影响的对象
        public void SetEffectedByPaused(bool _effectedByPaused)
        {
            // Sets the Animator's update mode to match when a model is loaded, and records the
            // flag whether or not one is.
            if (_effectedByPaused) {
                if (this.mAnimator != null) {
                    this.SetAnimatorUpdateMode(AnimatorUpdateMode.Normal);
                }
            } else {
                if (this.mAnimator != null) {
                    this.SetAnimatorUpdateMode(AnimatorUpdateMode.UnscaledTime);
                }
            }
            this.effectedByPaused = _effectedByPaused;
        }

        // #设置 updateMode 模式
        public void SetAnimatorUpdateMode(AnimatorUpdateMode _mode)
        {
            if (this.mAnimator != null) {
                this.mAnimator.updateMode = _mode;
            }
        }

        // ###设置杂兵尸体处理
        public void SetCorpseEffect()
        {
            // Only non-boss units get the corpse fade; bosses return at once and keep their body.
            if (dUnit.rdunit.boss) {
                return;
            }
            ECorpseFade tECorpseFade = this.go.GetComponent<ECorpseFade>();
            if (tECorpseFade == null) {
                tECorpseFade = this.go.AddComponent<ECorpseFade>();
            }
            // When the fade ends, the HUD is hidden, the fade component removed and the unit
            // disposed.
            tECorpseFade.Init(unit, mModelGo, delegate () {
                if (mHUDCont != null) {
                    mHUDCont.active = false;
                }
                if (tECorpseFade != null) {
                    Destroy(tECorpseFade);
                    this.unit.Dispose();
                }
            });
        }

        #endregion

        #region 获取与目标的距离

        public float GetDistance(Unit tTarget)
        {
            float tDist = (tTarget.tf.position - tf.position).magnitude;
            // Edge-to-edge distance like GetResultDistancecBetweenWithUnit, but it reads tTarget
            // without a null check, so a null target throws.
            float tCorrectionDist = tDist - tTarget.dUnit.contactRange - dUnit.contactRange;

            return tCorrectionDist;
        }

        #endregion

        #region 与一些"临时"的特效播放逻辑

        // # 获得变身的特效路径
        public string getChangeModelEffectPath()
        {
            // Effect path for the unit's element; other elements give an empty string.
            string tEffectPath = String.Empty;

            switch (dUnit.rdunit.element) {
                case Cf.ElementEnum.Dark:
                tEffectPath = "Effect/Rg/Prefab/buff/juexingqian-an";
                break;
                case Cf.ElementEnum.Fire:
                tEffectPath = "Effect/Rg/Prefab/buff/juexingqian-huo";
                break;
                case Cf.ElementEnum.Light:
                tEffectPath = "Effect/Rg/Prefab/buff/juexingqian-guang";
                break;
                case Cf.ElementEnum.Water:
                tEffectPath = "Effect/Rg/Prefab/buff/juexingqian-shui";
                break;
                case Cf.ElementEnum.Wind:
                tEffectPath = "Effect/Rg/Prefab/buff/juexingqian-feng";
                break;
                default:
                break;
            }

            return tEffectPath;
        }

        // #播放回复中全屏技能
        public void PlayHuifuEffectMiddle()
        {
            string tEffectPath = "Effect/Rg/Prefab/mingzhong/huifu_02_03";
            // The sound is played at 0.3 volume when Sound returns one, and the particle is
            // attached under the unit at its origin.
            ESound tESound = Sound.instance.Play("internalSound/Sound/NPC/xiaoxiao-K221 jineng");
            if (tESound != null) {
                tESound.audioSource.volume = 0.3f;
            }
            Util3D.PlayParticleEffect(tf, tEffectPath, Vector3.zero, 3f, -1, false);
        }

        // #播放 shiXueMoXiongBoss mechanism 中的 赤焰波主动技
        public void PlayHeatwave()
        {
            Vector3 tVec = new Vector3(-5f, 8f, 0f);

            // # 1.生成特效
            GameObject tHeatwaveGo = GameObject.Instantiate(Resources.Load("Effect/Heatwave/Heatwave", typeof(GameObject))) as GameObject;
            // The wave is parented to the unit's parent, not the unit, so it stays where it
            // started; its Y scale is 0 so it lies flat.
            tHeatwaveGo.transform.parent = this.tf.parent;
            tHeatwaveGo.transform.position = tf.position;
            tHeatwaveGo.transform.localScale = new Vector3(1f, 0f, 1f);
            Sound.instance.Play("internalSound/Sound/Monster/shixuemoxiong-002  jizhong");

            // The tweens run on the renderer's material instances taken here.
            List<Material> tMatlist = new List<Material>(tHeatwaveGo.GetComponent<Renderer>().materials);
            // #1: 缩小中
            RgTweenShader tRgTweenShader = RgTweenShader.Begin(tHeatwaveGo, 0.1f, tMatlist, "_BumpAmt", 128f, UITweener.Style.Once);
            // Phase one grows to 15 over 0.3 s with ease-in while _BumpAmt rises to 128 over 0.1
            // s; phase two grows to 20 over 0.4 s with ease-out while _BumpAmt falls to 0, then
            // the object is destroyed.
            TweenScale tTweenScale = TweenScale.Begin(tHeatwaveGo, 0.3f, new Vector3(15f, 0f, 15f));
            RgView.SetTweenMethod(tTweenScale, UITweener.Method.EaseIn);
            EventDelegate.Add(tTweenScale.onFinished, delegate () {
                // #2:放大中
                tTweenScale = TweenScale.Begin(tHeatwaveGo, 0.4f, new Vector3(20f, 0f, 20f));
                RgView.SetTweenMethod(tTweenScale, UITweener.Method.EaseOut);

                tRgTweenShader = RgTweenShader.Begin(tHeatwaveGo, 0.4f, tMatlist, "_BumpAmt", 0f, UITweener.Style.Once);
                EventDelegate.Add(tTweenScale.onFinished, delegate () {
                    Destroy(tHeatwaveGo);
                });
            });

            // # Cam Shake
            Cam.instance.SetShakeEffectWithAtten(Cam.instance.cameraSceneParentGo, 2f, 4f, 1.6f, 2f);
        }

        // #显示隐藏
        public void SetVisible(bool _show)
        {
            // Hides the unit by moving its whole tree to Layer_invisible, or back to Layer_Unit,
            // and toggles the HUD with it.
            string tTempName = string.Empty;
            if (_show) {
                tTempName = "Layer_Unit";
            } else {
                tTempName = "Layer_invisible";
            }
            UtilG.SetTreeLayer(this.tf, tTempName);
            if (mHUDCont != null) {
                mHUDCont.active = _show;
            }
        }

        // #延期召唤
        public void SetDelayFirstShow(float _delay)
        {
            // Runs SetFirstShow after the delay through Invoke by method name.
            this.Invoke("SetFirstShow", _delay);
        }
        /// <summary>
        /// Summon sequence: a birth particle at the unit's spot, the model held white for 1 s, then
        /// the leader's voice; at 1.3 s the layer is restored and the white fades out over 0.4 s,
        /// followed by the WIN animation and the foot circle; at 1.4 s a second particle plays, and
        /// 1 s after the 1.3 s step the HUD is shown. All timers here follow pause.
        /// </summary>
        private void SetFirstShow()
        {
            GameObject tParticleGo = Util3D.PlayParticleEffect(this.tf.parent, "Effect/Rg/Prefab/chushengxiaoguo01@effect", this.tf.localPosition, 5f, 2f, true);
            tParticleGo.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0, 0f));
            // #1 Color 白->自己
            this.SetEffectColor(0xFFFFFFFF);
            // From and to are both 1, so the colour factor stays at full white for the 1 s
            // duration before the callback runs.
            this.SetEffectColorFactorTween(1f, 1f, UITweener.Style.Once, delegate () {
                // Only units marked as leader play the model's _01 sound, at 0.8 volume.
                if (dUnit.rdunit.isUnitLeader == true) {
                    ESound tESound = Sound.instance.Play("externalSound/UnitSound/" + dUnit.rdunit.model.modelName + "_01");
                    if (tESound != null) {
                        tESound.audioSource.volume = 0.8f;
                    }
                }
            }, 1f);

            this.RegisterDeltaListener(1.4f, true, delegate (System.Object[] _params) {
                GameObject tParticleGo2 = Util3D.PlayParticleEffect(this.tf, "Effect/Rg/Prefab/juexing_big_step_2", new Vector3(0f, -180, 0f), 3f, 2f, true);

                tParticleGo2.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0, 0));
            });
            this.RegisterDeltaListener(1.3f, true, delegate (System.Object[] _paramss) {
                // # 颜色
                UtilG.SetTreeLayer(this.tf, "Layer_Unit");
                SetEffectColor(0xFFFFFFFF);
                SetEffectColorFactorTween(0f, 0.4f, UITweener.Style.Once, delegate () {
                    PlayAnimAndAfter(Cf.Anim.WIN, Cf.Anim.ATTACK_IDLE);
                    SetFootCircle(true, false);
                }, 1f);
                this.RegisterDeltaListener(1f, true, delegate (System.Object[] _params) {
                    if (this.mHUDCont != null) {
                        this.mHUDCont.active = true;
                    }
                });
            });
        }

        #region Tween

        // # 1.HUD Tween Alpha
        public void SetAlphaTweenHUD(float _to = 1f, float _duration = 0.5f, MDele.MCallback _callback = null)
        {
            // Fades only the direct children of the HUD root, each toward _to; the callback is run
            // by the container's delay after _duration. mHUDCont must exist.
            foreach (RgView t in mHUDCont.mChidrenList) {
                if (t.go != null) {
                    t.SetTweenTowardAlpha(_to, _duration, UITweener.Style.Once);
                }
            }
            mHUDCont.RegisterDelay(_callback, _duration);
        }

        #endregion

        // # 设置是否隐藏 mHUDCont
        public void SetHUDShow(bool _show)
        {
            if (mHUDCont != null) {
                mHUDCont.active = _show;
            }
        }

        // # 设置在脚底下显示 BLguang
        public void SetFootCircle(bool _show, bool _showOutline)
        {
            // Built once and then only toggled; the sprite is scaled by contactRange and put on
            // Layer_Scene so it draws with the scene instead of the UI.
            if (_show) {
                if (this.mCircleContUnderFoot == null) {
                    mCircleContUnderFoot = RgCreator.CreateContainer(mHUDCont, "CircleContUnderFoot", 0f, 0f, 0, 0f);
                    mCircleContUnderFoot.RX = 90f - mCircleContUnderFoot.parent.RX;
                    UtilG.SetTreeLayer(mCircleContUnderFoot.tf, "Layer_Scene");

                    RgSprite tSprite = RgCreator.CreateSprite(mCircleContUnderFoot, "externalNGUI/Atlas/Fight/Fight", "ShadowPlanTex", 0, 0);
                    tSprite.SetWHScale(this.dUnit.contactRange);
                } else {
                    this.mCircleContUnderFoot.active = true;
                }
            } else {
                if (this.mCircleContUnderFoot != null) {
                    this.mCircleContUnderFoot.active = false;
                }
            }
        }
        #region 模型部分

        // #设置 冰冻特效
        public void SetEffectFrozen(bool _active)
        {
            // Freezing spawns the ice particle once and stops the Animator; the ice sound plays on
            // every activation.
            if (_active) {
                if (mFronzeonParticleGo == null) {
                    mFronzeonParticleGo = Util3D.PlayParticleEffect(this.tf, "Effect/Rg/Prefab/shouji/ice_0401", new Vector3(0, 0, 0));
                }
                this.SetAnimatorNoPlay(true);
                ESound.Create(go, "internalSound/Fight/ice", null, false);
            } else {
                // Unfreezing re-enables the Animator only when the particle is still referenced;
                // RemoveEffectWhenDead calls this first.
                if (this.mFronzeonParticleGo != null) {
                    this.SetAnimatorNoPlay(false);
                    Destroy(mFronzeonParticleGo);
                }
            }
        }

        // #设置 燃烧特效
        public void SetEffectBurning(bool _active)
        {
        }

        // #设置 无敌特效
        public void SetIgnoreDamage(bool _active)
        {
            if (_active) {
                if (mIgnoreDamageParticleGo == null) {
                    mIgnoreDamageParticleGo = Util3D.PlayParticleEffect(this.tf, "Effect/Rg/Prefab/HuDun_Buff/wudidun", new Vector3(0, 0, 0));
                }
                // The buff sound plays on every activation, even when the particle already exists.
                ESound tESound = ESound.Create(go, "internalSound/Fight/SE_buff001", null);
            } else {
                if (this.mIgnoreDamageParticleGo != null) {
                    Destroy(mIgnoreDamageParticleGo);
                }
            }
        }

        // #设置 生命护盾
        public void SetHpShield(bool _active)
        {
            // Shows or removes the hp shield particle, logging each call with the current particle
            // reference.
            UtilG.Log("SetHpShield _active = " + _active + ", mParticleGo = " + mHpShieldParticleGo);
            if (_active) {
                if (mHpShieldParticleGo == null) {
                    mHpShieldParticleGo = Util3D.PlayParticleEffect(this.tf, "Effect/Rg/Prefab/HuDun_Buff/shengmingdun", new Vector3(0, 0, 0));
                }
            } else {
                if (this.mHpShieldParticleGo != null) {
                    Destroy(mHpShieldParticleGo);
                }
            }
        }
        // #设置层数护盾
        public void SetSingleDamageShield(bool _active)
        {
            // Same pattern for the layered shield particle: created while null, destroyed on
            // deactivation.
            if (_active) {
                if (mSingleDamageShieldParticleGo == null) {
                    mSingleDamageShieldParticleGo = Util3D.PlayParticleEffect(this.tf, "Effect/Rg/Prefab/HuDun_Buff/chongshengdun", new Vector3(0, 0, 0));
                }
            } else {
                if (this.mSingleDamageShieldParticleGo != null) {
                    Destroy(mSingleDamageShieldParticleGo);
                }
            }
        }

        // # 设置一些特殊状态的粒子
        public void SetSkillEffectParticle(SkillProperty.Kind _kind, bool _active, bool _addValue = true)
        {
            // Activation works only when the kind has no entry or a null one; a new key is first
            // reserved with null. The switch then picks a particle, whether it is cleared, a sound
            // and whether that sound loops; _addValue selects the gain or loss variant for paired
            // kinds.
            if (_active) {
                // # 播放特效
                GameObject tParticleGo = null;
                bool tNeedNewParticle = false;
                if (mSkillEffectParitcleDic.ContainsKey(_kind) && mSkillEffectParitcleDic[_kind] == null) {
                    tNeedNewParticle = true;
                } else if (mSkillEffectParitcleDic.ContainsKey(_kind) == false) {
                    tNeedNewParticle = true;
                    mSkillEffectParitcleDic.Add(_kind, null);
                }

                if (tNeedNewParticle) {
                    RDParticle tParticle = null;
                    // Kinds set to false here keep a lasting particle that stays in the dictionary
                    // and follows its bone until deactivated; the rest play once.
                    bool tNeedClear = true;
                    string tSoundPath = string.Empty;
                    bool tLoop = false;
                    switch (_kind) {
                        case SkillProperty.Kind.BeenCuredRate: // #BeenCuredRate
                        if (_addValue) {
                            tParticle = RDParticle.Get(100040);
                        } else {
                            tParticle = RDParticle.Get(100041);
                        }
                        break;
                        case SkillProperty.Kind.Buring: // #Buring
                        tParticle = RDParticle.Get(100012);
                        tNeedClear = false;
                        tSoundPath = "Fight/sound_hit_miss/zhuoshao_02";
                        tLoop = true;
                        break;
                        case SkillProperty.Kind.Sunder: // #Sunder
                        tParticle = RDParticle.Get(100042);
                        tNeedClear = false;
                        break;
                        case SkillProperty.Kind.Blinding: // #Blinding
                        tParticle = RDParticle.Get(100043);
                        tNeedClear = false;
                        tSoundPath = "Fight/sound_hit_miss/zhimang_03";
                        break;
                        case SkillProperty.Kind.Def: // #Def Base
                        case SkillProperty.Kind.DefBase:
                        if (_addValue) {
                            tParticle = RDParticle.Get(100003);
                        } else {
                            tParticle = RDParticle.Get(100044);
                        }
                        break;
                        case SkillProperty.Kind.CritDamageRate: // #CritDamageRate
                        if (_addValue) {
                            tParticle = RDParticle.Get(100045);
                        } else {
                            tParticle = RDParticle.Get(100046);
                        }
                        break;
                        case SkillProperty.Kind.Crit: // #Crit Base
                        case SkillProperty.Kind.CritBase:
                        if (_addValue) {
                            tParticle = RDParticle.Get(100047);
                        } else {
                            tParticle = RDParticle.Get(100048);
                        }
                        break;
                        case SkillProperty.Kind.AtkSpd: // #AtkSpd
                        if (_addValue) {
                            tParticle = RDParticle.Get(100049);
                        } else {
                            tParticle = RDParticle.Get(100050);
                        }
                        break;
                        case SkillProperty.Kind.ResistanceBadRate: // #ResistanceBadRate
                        if (_addValue) {
                            // For the gain side of this kind and of several below, no particle is
                            // chosen, so the key stays with a null value and the next activation
                            // tries again.
                            tParticle = null; // #不存在
                        } else {
                            tParticle = RDParticle.Get(100052);
                        }
                        break;
                        case SkillProperty.Kind.Atk: // #Atk Base
                        case SkillProperty.Kind.AtkBase:
                        if (_addValue) {
                            tParticle = null; // #不存在
                        } else {
                            tParticle = RDParticle.Get(100054);
                        }
                        break;
                        case SkillProperty.Kind.Dodge: // #Dodge
                        if (_addValue) {
                            tParticle = null; // #不存在
                        } else {
                            tParticle = RDParticle.Get(100056);
                        }
                        break;
                        case SkillProperty.Kind.Hit: // #Hit Base
                        case SkillProperty.Kind.HitBase:
                        if (_addValue) {
                            tParticle = null; // #不存在
                        } else {
                            tParticle = RDParticle.Get(100058);
                        }
                        break;
                        case SkillProperty.Kind.Hp: // #Hp
                        tParticle = RDParticle.Get(100060);
                        tSoundPath = "Fight/sound_hit_miss/zhongdu";
                        break;
                        case SkillProperty.Kind.AdditonAttackRate: // #AdditonAttack
                        tParticle = RDParticle.Get(100061);
                        break;
                        case SkillProperty.Kind.NextCountAtk: // #NextCountAtk
                        tParticle = RDParticle.Get(100061);
                        break;
                        case SkillProperty.Kind.AdditionAtkTarget: // #AdditionAtkTarget
                        tParticle = RDParticle.Get(100062);
                        break;
                        case SkillProperty.Kind.VampireRate: // #VampireRate
                        if (_addValue) {
                            tParticle = RDParticle.Get(100063);
                        } else {
                            tParticle = null; // #特殊逻辑不用管
                        }
                        break;
                        case SkillProperty.Kind.AdditionInjury: // #AdditionInjury
                        if (_addValue) {
                            tParticle = null; // #特殊逻辑不用管
                        } else {
                            tParticle = RDParticle.Get(100003);
                        }
                        break;
                        case SkillProperty.Kind.ShareDamage:
                        tParticle = RDParticle.Get(100003);
                        break;
                        case SkillProperty.Kind.AgainstInjury:
                        case SkillProperty.Kind.AgainstInjuryRate: // #AgainstInjury
                        tParticle = RDParticle.Get(100067);
                        tNeedClear = false;
                        break;
                        case SkillProperty.Kind.Disperse: // #Disperse
                        tParticle = RDParticle.Get(100068);
                        UtilG.Log("驱散 tParticle");
                        break;
                        case SkillProperty.Kind.Dizziness: // #Dizz
                        tSoundPath = "Fight/sound_hit_miss/xuanyun_02";
                        UtilG.Log("眩晕 tSoundPath = " + tSoundPath);
                        // Dizziness also sends a Dizz message through the unit's message manager,
                        // but only when a new particle is actually needed.
                        tParticle = RDParticle.Get(100107);
                        tNeedClear = false;
                        // #send
                        unit.messageMgr.Create(MessageEnum.Dizz, 0f).Send();
                        break;
                        // CurseDeath and CurseCrit only play a one-shot sound and leave a null
                        // entry.
                        case SkillProperty.Kind.CurseDeath: // #鬼吹灯
                        tSoundPath = "Fight/sound_hit_miss/zuzhou_02";
                        break;
                        case SkillProperty.Kind.CurseCrit: // #鬼小气
                        tSoundPath = "Fight/sound_hit_miss/zuzhou_02";
                        break;
                        case SkillProperty.Kind.Frantic: // #Buring-发狂
                        tParticle = RDParticle.Get(100012);
                        tNeedClear = false;
                        tSoundPath = "Fight/sound_hit_miss/zhuoshao_02";
                        tLoop = true;
                        break;
                        default:
                        break;
                    }

                    // A sound plays only when no looping sound is already held for the kind; only
                    // looping sounds are stored, so one-shot sounds play again on each new
                    // activation.
                    if (string.IsNullOrEmpty(tSoundPath) == false && mSkillEffectSoundDic.ContainsKey(_kind) == false) {
                        UtilG.Log("Cf.SOUND_DIR + tSoundPath = internalSound/" + tSoundPath);
                        ESound tESound = ESound.Create(go, "internalSound/" + tSoundPath, null, tLoop);
                        if (tLoop) {
                            mSkillEffectSoundDic.Add(_kind, tESound);
                        }
                    }

                    // tNeedClear passes 3 as tOffsetApplyTime instead of -1 and removes the
                    // dictionary entry right away, so that particle runs on its own and the next
                    // activation spawns a fresh one.
                    if (tParticle != null) {
                        float tOffsetApplyTime = -1f;
                        if (tNeedClear) {
                            tOffsetApplyTime = 3f;
                        }
                        // The particle starts at its binding bone, converted into the unit's local
                        // space because it is parented under tf; EffectParticle.Update keeps it
                        // there as the model animates.
                        Vector3 tVec = this.GetPositionByBlindingPos(tParticle.blindingPosition);
                        tVec = this.tf.InverseTransformPoint(tVec);
                        tParticleGo = Util3D.PlayParticleEffectRg(tf, "internal" + tParticle.path, tVec, tOffsetApplyTime);
                        mSkillEffectParitcleDic[_kind] = EffectParticle.Create(this, _kind, tParticleGo.transform, tParticle.blindingPosition);

                        if (tNeedClear) {
                            mSkillEffectParitcleDic.Remove(_kind);
                        }
                    }
                }
            } else {
                // # 销毁特效
                if (mSkillEffectParitcleDic.ContainsKey(_kind)) {
                    // Deactivation removes the entry before destroying its particle, so a null
                    // entry is dropped cleanly as well.
                    EffectParticle tTempParticle = mSkillEffectParitcleDic[_kind];
                    mSkillEffectParitcleDic.Remove(_kind);
                    if (tTempParticle != null && tTempParticle.particleTf != null) {
                        GameObject.Destroy(tTempParticle.particleTf.gameObject);
                    }
                }

                if (mSkillEffectSoundDic.ContainsKey(_kind)) {
                    ESound tESound = mSkillEffectSoundDic[_kind];
                    mSkillEffectSoundDic.Remove(_kind);
                    if (tESound != null) {
                        // Looping sounds are disposed with 1 passed to Dispose.
                        tESound.Dispose(1f);
                    }
                }

                // UnDizz is sent on every Dizziness deactivation, whether or not a particle was
                // shown.
                if (_kind == SkillProperty.Kind.Dizziness) {
                    unit.messageMgr.Create(MessageEnum.UnDizz, 0f).Send();
                }
            }
        }

        // # 当死亡，移除所有特效
        public void RemoveEffectWhenDead()
        {
            // #先移除冰冻特效
            this.SetEffectFrozen(false);

            // Keys are copied first because SetSkillEffectParticle removes entries from the
            // dictionary being walked; each removal also stops that kind's looping sound, and
            // Dizziness sends UnDizz.
            List<SkillProperty.Kind> tKeyList = new List<SkillProperty.Kind>(mSkillEffectParitcleDic.Keys);
            for (int i = 0; i < tKeyList.Count; i++) {
                this.SetSkillEffectParticle(tKeyList[i], false);
            }
            mSkillEffectParitcleDic.Clear();
        }

        // # 设置透明度
        public void SetEffectAlphaTween(float _to, float _duration, UITweener.Style _style, MDele.MCallback _callback = null, float _from = -1)
        {
            // Without a model the callback runs at once. Otherwise any running alpha tween is
            // destroyed, _from of -1 means start from the current value, and _AlphaTweenFactor is
            // tweened on model materials only; the callback is attached only for Once tweens, so
            // looping styles never call it.
            if (this.mModelGo == null) {
                if (_callback != null) {
                    _callback();
                }
                return;
            }

            Destroy(mEffectAlphaTween);
            if (_from != -1f) {
                foreach (Material tTempMat in this.mModelMatList) {
                    tTempMat.SetFloat("_AlphaTweenFactor", _from);
                }
            }
            mEffectAlphaTween = RgTweenShader.Begin(this.mModelGo, _duration, this.mModelMatList, "_AlphaTweenFactor", _to, _style);
            if (_style == UITweener.Style.Once) {
                EventDelegate.Add(mEffectAlphaTween.onFinished, delegate () {
                    if (_callback != null) {
                        _callback();
                    }
                }, true);
            }
        }
        /// <summary>
        /// Cancels any running alpha tween so it cannot overwrite the value set here.
        /// </summary>
        public void SetEffectAlpha(float _to)
        {
            Destroy(mEffectAlphaTween);
            foreach (Material tTempMat in this.mModelMatList) {
                tTempMat.SetFloat("_AlphaTweenFactor", _to);
            }
        }
        // # 设置羮色系数
        public void SetEffectColorFactorTween(float _toColorFactor, float _duration, UITweener.Style _style, MDele.MCallback _callback, float _fromColorFactor = -1)
        {
            // Same pattern as SetEffectAlphaTween on _ColorFactor, with a warning when the model
            // is missing.
            if (this.mModelGo == null) {
                UtilG.LogWarning(base.name + ", 模型不存在了....SetEffectColorFactorTween");
                if (_callback != null) {
                    _callback();
                }
                return;
            }

            Destroy(mEffectColorFactorTween);
            if (_fromColorFactor != -1f) {
                foreach (Material tTempMat in this.mModelMatList) {
                    tTempMat.SetFloat("_ColorFactor", _fromColorFactor);
                }
            }
            mEffectColorFactorTween = RgTweenShader.Begin(this.mModelGo, _duration, this.mModelMatList, "_ColorFactor", _toColorFactor, _style);
            if (_style == UITweener.Style.Once) {
                EventDelegate.Add(mEffectColorFactorTween.onFinished, delegate () {
                    if (_callback != null) {
                        _callback();
                    }
                }, true);
            }
        }
        // # 设置羮色
        public void SetEffectColor(uint _to)
        {
            // Sets the tint on model materials only; weapon materials keep their colour.
            foreach (Material tTempMat in this.mModelMatList) {
                tTempMat.SetColor("_Color", NGUIMath.HexToColor(_to));
            }
        }
        // # 设置羮色系数
        public void SetEffectColorFactor(float _to)
        {
            // Cancels any running colour-factor tween before setting the value directly.
            Destroy(mEffectColorFactorTween);
            foreach (Material tTempMat in this.mModelMatList) {
                tTempMat.SetFloat("_ColorFactor", _to);
            }
        }

        // # 设置描边厚度tween
        public void SetEffectOutlineThicknessTween(float _to, float _duration, UITweener.Style _style, MDele.MCallback _callback, float _from = -1)
        {
            // Same pattern on _Outline; unlike SetEffectOutlineThickness it does not swap shaders
            // and only animates the value.
            if (this.mModelGo == null) {
                if (_callback != null) {
                    _callback();
                }
                return;
            }

            Destroy(mEffectOutlineThicknessTween);
            if (_from != -1f) {
                foreach (Material tTempMat in this.mModelMatList) {
                    tTempMat.SetFloat("_Outline", _from);
                }
            }
            mEffectOutlineThicknessTween = RgTweenShader.Begin(this.mModelGo, _duration, this.mModelMatList, "_Outline", _to, _style);
            if (_style == UITweener.Style.Once) {
                EventDelegate.Add(mEffectOutlineThicknessTween.onFinished, delegate () {
                    if (_callback != null) {
                        _callback();
                    }
                }, true);
            }
        }
        // # 设置描边颜色
        public void SetEffectOutlineColor(uint _to)
        {
            // A colour of exactly 0 switches the materials back to the base toon shader; any other
            // value, including opaque black 0x000000FF, switches to the outline shader. The colour
            // is written either way.
            foreach (Material tTempMat in this.mModelMatList) {
                if (_to <= 0) {
                    if (tTempMat.shader.name != "Rg/Toon/Base") {
                        if (mShaderUnit == null) {
                            mShaderUnit = Shader.Find("Rg/Toon/Base");
                        }
                        tTempMat.shader = mShaderUnit;
                    }
                } else {
                    if (tTempMat.shader.name != "Rg/Toon/Outline") {
                        if (mShaderUnitOutline == null) {
                            mShaderUnitOutline = Shader.Find("Rg/Toon/Outline");
                        }
                        tTempMat.shader = mShaderUnitOutline;
                    }
                }
                tTempMat.SetColor("_OutlineColor", NGUIMath.HexToColor(_to));
            }
        }

        // # 设置描边厚度
        public void SetEffectOutlineThickness(float _to)
        {
            // Cancels the thickness tween, then applies the same shader rule on thickness: zero or
            // less selects the base shader, anything above selects the outline shader.
            Destroy(mEffectOutlineThicknessTween);
            foreach (Material tTempMat in this.mModelMatList) {
                if (_to <= 0) {
                    if (tTempMat.shader.name != "Rg/Toon/Base") {
                        if (mShaderUnit == null) {
                            mShaderUnit = Shader.Find("Rg/Toon/Base");
                        }
                        tTempMat.shader = mShaderUnit;
                    }
                } else {
                    if (tTempMat.shader.name != "Rg/Toon/Outline") {
                        if (mShaderUnitOutline == null) {
                            mShaderUnitOutline = Shader.Find("Rg/Toon/Outline");
                        }
                        tTempMat.shader = mShaderUnitOutline;
                    }
                }
                tTempMat.SetFloat("_Outline", _to);
            }
        }

        // # 设置是否去掉颜色
        public void SetEffectRemoveColor(bool _remove)
        {
            // Writes 1 or 0 to _RemoveColor on model materials.
            foreach (Material tTempMat in this.mModelMatList) {
                tTempMat.SetFloat("_RemoveColor", (_remove ? 1 : 0));
            }
        }

        // # 设置亮度系数
        public void SetEffectBrightness(float _to)
        {
            // Unlike the other setters, brightness is applied to weapon materials as well.
            foreach (Material tTempMat in this.mModelMatList) {
                tTempMat.SetFloat("_Brightness", _to);
            }
            foreach (Material tTempMat in this.mWeaponMatList) {
                tTempMat.SetFloat("_Brightness", _to);
            }
        }

        // # 设置透明度
        public void SetEffectTransparentCutoff(float _to)
        {
            // Writes _CutOut directly, replacing the value raised by SetEffectForScene, on model
            // materials only.
            foreach (Material tTempMat in this.mModelMatList) {
                tTempMat.SetFloat("_CutOut", _to);
            }
        }
        #endregion

        #region 卡牌技能相关
        // #造成1卡牌技能，即将发动中
        public void SetCachedCardCont(UCard _ucard, bool _show)
        {
            // Queued card icons run right to left, 30 apart: the first at X 0, the second at -30.
            // A card already shown is not added twice, and each icon is the skill's 24×24 texture.
            if (_show) {
                if (mCachedCardCont == null) {
                    mCachedCardCont = RgCreator.CreateContainer(this.mBloodCont, "mCachedCardCont", -71, 0);
                }
                int tX = -mCachedCardContDic.Count * 30;
                if (mCachedCardContDic.ContainsKey(_ucard) == false) {
                    RgContainer tCurCardCont = RgCreator.CreateContainer(mCachedCardCont, "CardCont", tX, 0f);
                    RgTexture tTempTexture = RgCreator.CreateTexture(
                        tCurCardCont, "externalNGUI/Textures/Skill/icon_" + _ucard.dSkill.rdSkill.id
                        , "icon_" + _ucard.dSkill.rdSkill.id
                        , 0
                        , 0
                        , 0
                        , UIWidget.Pivot.Center);
                    tTempTexture.SetWH(24, 24);
                    mCachedCardContDic.Add(_ucard, tCurCardCont);
                }
            } else {
                // After a removal the rest are laid out again in the dictionary's enumeration
                // order, closing the gap.
                if (mCachedCardContDic.ContainsKey(_ucard)) {
                    RgContainer tCurCardCont = mCachedCardContDic[_ucard];
                    mCachedCardContDic.Remove(_ucard);
                    tCurCardCont = UtilG.Destory(tCurCardCont);

                    // # 重新显示位置
                    int tCount = 0;
                    foreach (RgContainer tContTemp in this.mCachedCardContDic.Values) {
                        tContTemp.X = -tCount * 30;
                        tCount++;
                    }
                }
            }
        }
        #endregion

        #region Boss相关
        /// <summary>
        /// Maps hp to a phase (above 0.7 is 1, above 0.5 is 2, otherwise 3) and runs each step not
        /// yet reached; exactly 0.7 counts as phase 2.
        /// </summary>
        public void ProcessBoss()
        {
            float tHp = dUnit.hpLeft / dUnit.rdunit.hp;

            int tState = 1;

            if (tHp > 0.7f) {
                tState = 1;
            } else if (tHp > 0.5f) {
                tState = 2;
            } else {
                tState = 3;
            }

            switch (bossState) {
                case 1:
                if (tState == 2) {
                    this.ProcessBossStep(2);
                    bossState = 2;
                } else if (tState == 3) {
                    // A drop from phase 1 straight below 0.5, for example to 0.45, runs step 2 and
                    // then step 3, so neither step is skipped.
                    this.ProcessBossStep(2);
                    this.ProcessBossStep(3);
                    bossState = 3;
                }
                break;
                case 2:
                if (tState == 3) {
                    this.ProcessBossStep(3);
                    bossState = 3;
                }
                break;
                case 3:
                break;
                default:
                break;
            }
        }
        /// <summary>
        /// Both steps log the unit's skills with name, id and remaining uses; step 3 also logs the
        /// unit id.
        /// </summary>
        private void ProcessBossStep(int _step)
        {
            if (_step == 2) {
                UtilG.Log(base.name + ", 我掉了第一个技能.");
                List<Skill> tTempList = this.dUnit.skillList;
                foreach (Skill tSkill in tTempList) {
                    UtilG.Log(
                        base.name
                        + ", t.name = " + tSkill.rdSkill.name
                        + ", t.id = " + tSkill.rdSkill.id
                        + ", time = " + tSkill.canUseTimes
                    );
                }
            } else if (_step == 3) {
                UtilG.Log(base.name + ", 我掉了第二个技能.");
                List<Skill> tTempList = this.dUnit.skillList;
                foreach (Skill tSkill in tTempList) {
                    UtilG.Log(
                        base.name
                        + ", this.id = " + this.dUnit.rdunit.id
                        + ", t.name = " + tSkill.rdSkill.name
                        + ", t.id = " + tSkill.rdSkill.id
                        + ", time = " + tSkill.canUseTimes
                    );
                }

            }
        }
        #endregion

        #region 技能增益Icon相关

        // # 更新技能增益Icon
        public void UpdateSkillPropertyIcon(SkillProperty _prop, Icon.State _state, float _rate = 1, string _iconName = "", SkillEffect.Kind _kind = SkillEffect.Kind.Undefined)
        {
            // Burning, Sunder and Blinding are stacking effects read from dUnit; for them the icon
            // is matched by kind and shows a layer count, while other kinds are matched by
            // SkillProperty reference.
            Icon tIcon = null;
            bool tNeedResort = false;
            SkillEffect tSkillEffect = null;
            switch (_kind) {
                case SkillEffect.Kind.Undefined:
                break;
                case SkillEffect.Kind.Burning:
                tSkillEffect = dUnit.beenBurned;
                break;
                case SkillEffect.Kind.Sunder:
                tSkillEffect = dUnit.beenSunder;
                break;
                case SkillEffect.Kind.Blinding:
                tSkillEffect = dUnit.beenBlinding;
                break;
                default:
                break;
            }

            if (_state == Icon.State.Add) {
                bool tNeedNew = true;
                if (tSkillEffect != null) {
                    // # 已存在同类图标时只更新层数
                    foreach (Icon tTempIcon in mSkillPropertyIconList) {
                        // A stacking kind that already has an icon only updates its layer count
                        // and rebinds it to the newest property.
                        if (tTempIcon.kind == _kind) {
                            tTempIcon.UpdateLayers(_prop, tSkillEffect.GetLayers());
                            tNeedNew = false;
                        }
                    }
                }
                if (tNeedNew) {
                    foreach (Icon tTempIcon in mSkillPropertyIconList) {
                        // Reference equality: a different SkillProperty object with equal values
                        // still gets its own icon.
                        if (System.Object.ReferenceEquals(tTempIcon.skillProperty, _prop)) {
                            tNeedNew = false;
                        }
                    }
                    if (tNeedNew) {
                        RgContainer tParentCont = mBloodCont;
                        float tScale = 1f;
                        // A City-mode boss puts icons on the menu's boss buff container at 1.4
                        // scale instead of under the blood bar.
                        if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && dUnit.rdunit.boss) {
                            UMenu tUMenu = UI.instance.uMain.uMenu;
                            if (tUMenu != null) {
                                tParentCont = tUMenu.bossBloodBuffCont;
                            }
                            tScale = 1.4f;
                        }
                        tIcon = Icon.Create(this, tParentCont, _iconName, _kind, _prop);
                        tIcon.cont.SetScale(tScale);
                        mSkillPropertyIconList.Add(tIcon);
                        tNeedResort = true;
                    }
                }
            } else if (_state == Icon.State.Remove) {
                for (int i = 0; i < mSkillPropertyIconList.Count; i++) {
                    // Removal matches by property reference, or for stacking kinds by kind and the
                    // effect's owner, and disposes every match; stepping i back keeps the walk
                    // aligned after RemoveAt.
                    if ((tSkillEffect == null && System.Object.ReferenceEquals(mSkillPropertyIconList[i].skillProperty, _prop))
                        || (tSkillEffect != null && mSkillPropertyIconList[i].kind == _kind && System.Object.ReferenceEquals(tSkillEffect.owner, _prop))) {
                        tIcon = mSkillPropertyIconList[i];
                        tIcon.Dispose();
                        tIcon = null;
                        mSkillPropertyIconList.RemoveAt(i);
                        i--;
                        tNeedResort = true;
                    }
                }
            } else if (_state == Icon.State.Update) {
                for (int i = 0; i < mSkillPropertyIconList.Count; i++) {
                    if ((tSkillEffect == null && System.Object.ReferenceEquals(mSkillPropertyIconList[i].skillProperty, _prop))
                        || (tSkillEffect != null && mSkillPropertyIconList[i].kind == _kind && System.Object.ReferenceEquals(tSkillEffect.owner, _prop))) {
                        // Passes the fill rate to each matching icon, using the same matching rule
                        // as removal.
                        mSkillPropertyIconList[i].Update(_rate);
                    }
                }
            }

            // # 重新排列
            if (tNeedResort) {
                // Layout: a City-mode boss has one row 33 apart; otherwise three columns at X 4,
                // 28 and -20 with rows 25 apart, so index 4 sits at X 28, Y 25, since 4 / 3 is 1
                // in integer division.
                int tIndex = 0;
                foreach (Icon tTempIcon in mSkillPropertyIconList) {
                    RgContainer tCont = tTempIcon.cont;
                    if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && dUnit.rdunit.boss) {
                        tCont.X = 0 + tIndex * 33;
                    } else {
                        if (tIndex % 3 == 0) {
                            tCont.X = 4f;
                        } else if (tIndex % 3 == 1) {
                            tCont.X = 28f;
                        } else if (tIndex % 3 == 2) {
                            tCont.X = -20f;
                        }
                        tCont.Y = tIndex / 3 * 25;
                    }
                    tIndex++;
                }
            }
        }

        /// <summary>
        /// One buff icon: a dark copy of the sprite with a radial-filled copy above it, both
        /// popping from 0.01 to 0.7 with a bounce over 0.1 s, plus an optional layer-count sprite.
        /// </summary>
        public class Icon
        {
            public enum State
            {
                Add,
                Remove,
                Update
            }
            private MUnit mMunit;

            private RgContainer mParent;
            /// <summary>
            /// Outer container positioned by the resort; mSubCont inside it is what scales when the
            /// icon is shown and removed.
            /// </summary>
            public RgContainer cont;

            private RgContainer mSubCont;
            private RgSprite mIcon;
            /// <summary>
            /// Stacking kind, or Undefined; UpdateSkillPropertyIcon matches on it for Burning,
            /// Sunder and Blinding.
            /// </summary>
            public SkillEffect.Kind kind;

            private RgSprite mLayersLabel;
            /// <summary>
            /// Property this icon belongs to; UpdateLayers rebinds it to the newest property of a
            /// stacking kind.
            /// </summary>
            public SkillProperty skillProperty;

            private string mIconName = string.Empty;
            private int mLayers = 1;

            #region Static Method
            /// <summary>
            /// The only way to build an Icon, since the constructor is private; the views are
            /// created immediately.
            /// </summary>
            public static Icon Create(MUnit _munit, RgContainer _cont, string _iconName, SkillEffect.Kind _kind, SkillProperty _skillProperty)
            {
                Icon tIcon = new Icon();
                tIcon.mMunit = _munit;
                tIcon.mParent = _cont;
                tIcon.mIconName = _iconName;
                tIcon.kind = _kind;
                tIcon.skillProperty = _skillProperty;

                tIcon.Init();
                return tIcon;
            }
            #endregion

            #region 构造方法
            private Icon()
            {
            }
            #endregion

            #region Method
            void Init()
            {
                cont = RgCreator.CreateContainer(mParent, "SkillPropertyCont", 0f, 0f, 0, 0f);

                // Raised 20 above the container origin so the icon sits over the blood bar.
                mSubCont = RgCreator.CreateContainer(cont, "SubCont", 0f, 20, 0, 0f);
                RgSprite tSprite = RgCreator.CreateSprite(mSubCont, "externalNGUI/Atlas/Buff/Buff", mIconName, 0, 0, 0, UIWidget.Pivot.Center);
                tSprite.SetScale(0.01f);
                // The 0x222222 tint turns this lower copy into a dark backdrop, which shows where
                // the radial fill above it has emptied.
                tSprite.SetColor(0x222222FF);

                TweenScale tTweenContScale = tSprite.SetTweenTowardScale(0.7f, 0.1f, UITweener.Style.Once);
                RgView.SetTweenMethod(tTweenContScale, UITweener.Method.BounceOut);

                // # 图片背景Icon
                mIcon = RgCreator.CreateSprite(mSubCont, "externalNGUI/Atlas/Buff/Buff", mIconName, 0, 0, 1, UIWidget.Pivot.Center);
                mIcon.SetScale(0.01f);
                // Radial 360 fill lets Update show the remaining share as a clock wipe.
                mIcon.SetStyle(UIBasicSprite.Type.Filled);
                mIcon.SetFillAmountDir(UIBasicSprite.FillDirection.Radial360);

                TweenScale tTweenScale = mIcon.SetTweenTowardScale(0.7f, 0.1f, UITweener.Style.Once);
                RgView.SetTweenMethod(tTweenScale, UITweener.Method.BounceOut);
            }

            /// <summary>
            /// Rate is a fill fraction from 0 to 1; it is skipped once the sprite has been
            /// destroyed.
            /// </summary>
            public void Update(float _rate)
            {
                if (this.mIcon != null && this.mIcon.tf != null) {
                    mIcon.SetFillAmount(_rate);
                }
            }

            // # 更新层数
            public void UpdateLayers(SkillProperty _skillProperty, int _destLayers)
            {
                // The old count sprite is always removed; a new one, such as num_0_3 for three
                // layers, appears only above one layer.
                skillProperty = _skillProperty;
                if (mLayersLabel != null) {
                    mLayersLabel = UtilG.Destory(mLayersLabel);
                }
                if (_destLayers > 1) {
                    mLayersLabel = RgCreator.CreateSprite(
                        mSubCont
                        , "externalNGUI/Atlas/Buff/Buff"
                        , "num_0_" + _destLayers
                        , 10f
                        , 10
                        , 1
                        , UIWidget.Pivot.Center
                    );
                    mLayersLabel.SetScale(0.7f);
                }
            }

            // #析构
            public void Dispose()
            {
                // Shrinks the inner container over 0.1 s, then destroys the whole icon; the caller
                // removes it from the list at once, so the layout is redone while it shrinks.
                if (cont != null) {
                    TweenScale tTweenScale = mSubCont.SetTweenTowardScale(0.01f, 0.1f, UITweener.Style.Once);
                    EventDelegate.Add(tTweenScale.onFinished, delegate () {
                        cont = UtilG.Destory(cont);
                    }, true);
                }
            }
            #endregion
        }

        #endregion

        #region 技能的特殊效果

        /// <summary>
        /// Keeps a lasting skill particle on a bone of an animated model. Update turns the bone's
        /// world position into unit-local space and writes localPosition, which assumes the
        /// particle is parented under the unit's transform, as SetSkillEffectParticle sets it up.
        /// </summary>
        public class EffectParticle
        {
            MUnit mUnit;
            public SkillProperty.Kind kind;
            public Transform particleTf;
            public Cf.BlindingPosition blind;
            public EffectParticle()
            {
            }
            public static EffectParticle Create(MUnit _mUnit, SkillProperty.Kind _kind, Transform _particleTf, Cf.BlindingPosition _blind)
            {
                EffectParticle tEffectParticle = new EffectParticle();
                tEffectParticle.mUnit = _mUnit;
                tEffectParticle.kind = _kind;
                tEffectParticle.particleTf = _particleTf;
                tEffectParticle.blind = _blind;
                return tEffectParticle;
            }
            public void Update()
            {
                if (this.particleTf != null) {
                    // A missing bone makes GetPositionByBlindingPos return the unit's position,
                    // which is local zero.
                    Vector3 tVec = mUnit.GetPositionByBlindingPos(blind);
                    tVec = mUnit.tf.InverseTransformPoint(tVec);
                    particleTf.localPosition = tVec;
                }
            }
        }

        #endregion

        #region 计时器类

        // #计时器 TMDele
        public class DeltaListener
        {
            /// <summary>
            /// Two callback slots: Create fills only the one with parameters, and Process calls
            /// whichever are set, the plain one first.
            /// </summary>
            public MDele.MCallback callback;
            public MDele.MCallbackParams callbackWithParmas;
            public object[] callbackParams;
            /// <summary>
            /// Seconds left before the next firing, lowered by Update; roundTime is added back for
            /// each remaining round.
            /// </summary>
            public float deltaTime;
            public float roundTime;
            /// <summary>
            /// 是否立即处理
            /// </summary>
            public bool immediatelyProcess;
            /// <summary>
            /// # 默认只回掉一次
            /// </summary>
            public int roundCount = 1;
            /// <summary>
            /// 受暂停影响
            /// </summary>
            public bool effectedByPause = true;

            private DeltaListener()
            {
                
            }
            /// <summary>
            /// Builds a single-round timer whose first delay and round interval are both _delay.
            /// </summary>
            public static DeltaListener Create(float _delay, bool _effectedByPause, MDele.MCallbackParams _callbackWithParams, params System.Object[] _params)
            {
                return new DeltaListener {
                    callbackWithParmas = _callbackWithParams,
                    deltaTime = _delay,
                    roundTime = _delay,
                    callbackParams = _params,
                    roundCount = 1,
                    effectedByPause = _effectedByPause
                };
            }
            /// <summary>
            /// Delegate equality, true when the same method on the same target is held.
            /// </summary>
            public bool Compare(MDele.MCallback _callback)
            {
                return this.callback == _callback;
            }
            public bool Compare(MDele.MCallbackParams _callbackWithParams)
            {
                return this.callbackWithParmas == _callbackWithParams;
            }
            public void Process()
            {
                if (callback != null) {
                    callback();
                }
                if (callbackWithParmas != null) {
                    callbackWithParmas(callbackParams);
                }
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
