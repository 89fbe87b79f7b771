/*
 * Creates and drives the game's scene and UI cameras in Unity: building them, switching between a
 * main-scene and a fight-scene setup, and tweening brightness, field of view, position, rotation
 * and shake. InitCameraScene must run before any method that touches cameraScene, cameraSceneTf,
 * the copy camera or mBrightSceneTween, and InitCameraUI must run before the UI brightness
 * methods. A cloned copy of the scene camera follows the scene camera's transform in Update. It
 * renders the unit layer over the scene, so skill darkening can dim the scene while units stay
 * lit. The static instance and the static Camera_Scene_Pos and Camera_Scene_Rot are shared by
 * every caller, and several methods change them in place, so their effects build up across calls.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class Cam : MonoBehaviour
    {
        /// <summary>
        /// Used as the orthographic size of the UI camera in InitCameraUI.
        /// </summary>
        public const int CAMERA_VIEW_PORT_SIZE = 1;
        // 使用固定的相机Rect，防止分辨率不一样导致视野不一样
        /// <summary> 摄像机的通用缩放 </summary>
        public const int CAMERA_SCENE_MULT = 3;
        /// <summary>
        /// Evaluates to 3 * 35 / 30 = 3.5.
        /// </summary>
        public const float SCALE_FACTOR = CAMERA_SCENE_MULT * 35.0f / 30.0f;
        /// <summary> 战斗中的摄像机视野 </summary>
        private const float CAMERA_SCENE_FOV = 30f;
        // Camera field of view

        public GameObject go;
        public Transform tf;
        /// <summary>
        /// True only for the component that claimed the static instance in Awake; a duplicate sets
        /// it false before destroying itself.
        /// </summary>
        private bool mIsUniqueInstance; // 是否是唯一的

        /// <summary>
        /// Default culling mask of the scene camera, covering all four layers.
        /// </summary>
        private string[] mTotalLayers = new string[]{ "Layer_Scene", "Default", "Layer_Unit", "Layer_Scene_2" };
        /// <summary>
        /// Scene camera mask while skill darkening is on: Layer_Unit is left out so units are drawn
        /// only by the copy camera.
        /// </summary>
        private string[] mSceneLayers = new string[]{ "Default", "Layer_Scene", "Layer_Scene_2" };
        /// <summary>
        /// Mask of the copy camera, so it redraws units, plus Layer_Scene objects such as the
        /// camera particle effect, over the dimmed scene image.
        /// </summary>
        private string[] mUnitLayers = new string[]{ "Layer_Unit", "Layer_Scene" };
        public Camera cameraScene;
        public Transform cameraSceneTf;
        public GameObject cameraSceneGo;
        public Camera copyCameraScene;
        public Transform copyCameraSceneTf;
        public GameObject copyCameraSceneGo;

        public Transform cameraSceneParentTf;
        public GameObject cameraSceneParentGo;

        public Camera cameraUI;
        public UICamera uiCameraUI;
        public static Cam instance = null;
        /// <summary>
        /// Offset added to a reference point (point0 of the scene, or the world's centre point) to
        /// place the scene camera; FocusFromBossToMe and SetRotForBoss rotate and scale it in
        /// place, so repeated calls compound.
        /// </summary>
        public static Vector3 Camera_Scene_Pos_Const = new Vector3(0.8f, 17.9f, 31f); // 这个在测试的时候有时改变有时不改变，这样以后赋值用这个变量
        public static Vector3 Camera_Scene_Pos = Camera_Scene_Pos_Const;              // 战斗时使用相机的位置
        /// <summary>
        /// Target euler angles for the fight camera, written by SetSceneCamToFightScene and read by
        /// SetJustWithRot.
        /// </summary>
        public static Vector3 Camera_Scene_Rot = new Vector3(0, 0, 0);                // 战斗时使用相机的方向

        /// <summary>
        /// Local pose saved by TreeCamera(true) and put back by TreeCamera(false); before any save
        /// both are zero.
        /// </summary>
        private Vector3 mLastCamPos = Vector3.zero;
        private Vector3 mLastCamRot = Vector3.zero;

        /// <summary>
        /// Particle effect parented to the scene camera; AddCameraEffect destroys the old one
        /// before loading the next.
        /// </summary>
        private GameObject cameraEffect;

        private LightmapData[] mCachedSrcLightmapData;
        /// <summary>
        /// Array last installed by SetLightmap, kept so ResetLightmap can clear its textures.
        /// </summary>
        private LightmapData[] mCachedDestLightmapData;
        
        /// <summary>
        /// Adds the component to the given object; Unity runs Awake during AddComponent on an
        /// active object, so the singleton check has already run when this returns.
        /// </summary>
        public static Cam Init(VeldeTor _veldeTor)
        {
            Cam tCam = _veldeTor.go.AddComponent<Cam>();
            return tCam;
        }
        void Awake()
        { 
            // Only one controller may exist: a later one logs a warning and removes itself,
            // leaving the first as the static instance.
            if (instance != null)
            {
                UtilG.LogWarning("已经存在一个Camera控制器了!");
                mIsUniqueInstance = false;
                Destroy(this);
                return;
            }
            instance = this;
            go = gameObject;
            tf = transform;
            mIsUniqueInstance = true;
        }

        // Use this for initialization
        void Start()
        {
            Init();
        }

        // Update is called once per frame
        void Update()
        {
            // Both cameras share cameraSceneParentTf as parent, so copying local values is enough
            // to keep the copy aligned with the scene camera while both are active.
            if (copyCameraSceneGo != null && copyCameraSceneGo.activeSelf && cameraSceneGo != null && cameraSceneGo.activeSelf)
            {
                copyCameraSceneTf.localPosition = cameraSceneTf.localPosition;
                copyCameraSceneTf.localRotation = cameraSceneTf.localRotation;
                copyCameraSceneTf.localScale = cameraSceneTf.localScale;
            }
        }

        void OnDestroy()
        {
            if (mIsUniqueInstance)
            {
                return;
            }
        }

        private void Init()
        { }

        /// <summary>
        /// Builds the hierarchy world tf -&gt; Camera_Go -&gt; Camera_Scene and then the copy
        /// camera, replacing any scene camera made by an earlier call.
        /// </summary>
        public void InitCameraScene(World _world)
        {
            if (cameraScene != null)
            {
                Destroy(cameraScene.gameObject);
            }

            cameraSceneParentGo = new GameObject("Camera_Go");
            cameraSceneParentTf = cameraSceneParentGo.transform;
            cameraSceneParentTf.parent = _world.tf;
            cameraSceneParentTf.localPosition = Vector3.zero;
            cameraSceneParentTf.localScale = Vector3.one;
            cameraSceneParentTf.localEulerAngles = Vector3.zero;

            // 打开场景相机
            GameObject tSceneCamGo = new GameObject("Camera_Scene");
            tSceneCamGo.transform.parent = cameraSceneParentTf;

            cameraScene = tSceneCamGo.AddComponent<Camera>();
            cameraSceneTf = cameraScene.transform;
            cameraSceneGo = cameraScene.gameObject;

            // 场景层
            SetCullingMaskLayer(cameraScene, mTotalLayers);
            cameraScene.clearFlags = CameraClearFlags.SolidColor;
            cameraScene.backgroundColor = NGUIMath.HexToColor(728938751);
            cameraScene.fieldOfView = CAMERA_SCENE_FOV;
            // Near plane is 1/100 = 0.01; SetSceneCamToFightScene sets the same values again.
            cameraScene.nearClipPlane = 1f / 100;
            cameraScene.farClipPlane = 8000;
            cameraSceneTf.position = Vector3.zero;
            cameraSceneTf.rotation = Quaternion.identity;

            cameraScene.depth = -1;
            // Left disabled until SetSceneCamToMainScene, SetSceneCamToFightScene or
            // MoveOutCameraScene(true) turns it on.
            cameraScene.enabled = false;

            // The clone is taken at this point, so it carries the Camera with the settings above
            // but not the brightness tween or UICamera added below; dimming therefore never
            // reaches the copy.
            copyCameraSceneGo = Instantiate(cameraSceneGo) as GameObject;
            copyCameraSceneTf = copyCameraSceneGo.transform;
            copyCameraSceneTf.parent = cameraSceneParentTf;
            copyCameraSceneGo.name = "Camera_Go_Copy_For_Tween";
            copyCameraScene = copyCameraSceneGo.camera;
            // Clearing only depth and drawing at depth -0.9, after the scene camera at -1, lays
            // the copy's units over the scene image.
            copyCameraScene.clearFlags = CameraClearFlags.Depth;
            copyCameraScene.depth = cameraScene.depth + 0.1f;
            copyCameraScene.enabled = true;
            SetCullingMaskLayer(copyCameraScene, mUnitLayers);
            // Kept inactive until SetBrightnessTweenBySkill(true) shows it.
            copyCameraSceneGo.SetActive(false);

            // 为相机添加后期效果
            mBrightSceneTween = cameraSceneGo.AddComponent<UtilCameraBrightTween>();
            mBrightSceneTween.enabled = false;

        
            // 为场景相机添加UICamera脚本
            UICamera tUICamera = tSceneCamGo.AddComponent<UICamera>();
            tUICamera.eventType = UICamera.EventType.World_3D;
            // Touch and click events are taken from the three scene layers; Layer_Unit is not
            // among them.
            tUICamera.eventReceiverMask = 1 << UnityEngine.LayerMask.NameToLayer("Default");
            tUICamera.eventReceiverMask |= 1 << UnityEngine.LayerMask.NameToLayer("Layer_Scene");
            tUICamera.eventReceiverMask |= 1 << UnityEngine.LayerMask.NameToLayer("Layer_Scene_2");
            tUICamera.touchDragThreshold = 10f;
            tUICamera.allowMultiTouch = false;
        }

        /// <summary>
        /// Needs InitCameraScene to have created mBrightSceneTween.
        /// </summary>
        public void SetSceneBrightness(float _brightness)
        {
            mBrightSceneTween.brightness = _brightness;
        }

        private UtilCameraBrightTween mBrightSceneTween; // 场景的调色

        /// <summary>
        /// Going dark tweens brightness from 1 to _toPre (0.1 by default) and leaves the effect
        /// enabled so the dim image stays; going light tweens from _toPre back to 1 and then
        /// disables the effect. The callback runs when the tween finishes.
        /// </summary>
        public void SetSceneBrightnessTween(bool _toDark, float _time, MDele.MCallback _callback, float _toPre = 0.1f)
        {
            mBrightSceneTween.enabled = true;

            if (_toDark)
            {
                mBrightSceneTween.Tween(1f, _toPre, _time, delegate() {
                    if (_callback != null)
                    {
                        _callback();
                    }
                });
            }
            else
            {
                mBrightSceneTween.Tween(_toPre, 1f, _time, delegate() {
                    mBrightSceneTween.enabled = false;
                    if (_callback != null)
                    {
                        _callback();
                    }
                });
            }
        }

        /// <summary>
        /// Created by InitCameraUI on the UI camera.
        /// </summary>
        private UtilCameraBrightTween mBrightUITween; // UI的调色
        
        public void SetUIBrightness(float _brightness)
        {
            mBrightUITween.brightness = _brightness;
        }

        /// <summary>
        /// Same dark and light pattern as SetSceneBrightnessTween, applied to the UI camera.
        /// </summary>
        public void SetUIBrightnessTween(bool _toDark, float _time, MDele.MCallback _callback, float _toPre = 0.1f)
        {
            mBrightUITween.enabled = true;
            
            if (_toDark)
            {
                mBrightUITween.Tween(1f, _toPre, _time, delegate() {
                    if (_callback != null) {
                        _callback();
                    }
                });
            }
            else
            {
                mBrightUITween.Tween(_toPre, 1f, _time, delegate() {
                    mBrightUITween.enabled = false;
                    if (_callback != null) {
                        _callback();
                    }
                });
            }
        }

        /// <summary>
        /// Skill darkening: going dark shows the copy camera, aligns it at once instead of waiting
        /// for the next Update, removes Layer_Unit from the scene camera and dims the scene to
        /// _toPre (0.4 by default) over _time (0.2 s). Units are then drawn only by the undimmed
        /// copy. Going light reverses all three steps and disables the effect when the tween ends.
        /// </summary>
        public void SetBrightnessTweenBySkill(bool _toDark, MDele.MCallback _callback = null, float _toPre = 0.4f, float _time = 0.2f)
        {
            if (_toDark)
            { // 渐黑到max
                copyCameraSceneGo.SetActive(true);
                if (copyCameraSceneGo != null && copyCameraSceneGo.activeSelf && cameraSceneGo != null && cameraSceneGo.activeSelf)
                {
                    copyCameraSceneTf.localPosition = cameraSceneTf.localPosition;
                    copyCameraSceneTf.localRotation = cameraSceneTf.localRotation;
                    copyCameraSceneTf.localScale = cameraSceneTf.localScale;
                }
                SetCullingMaskLayer(cameraScene, mSceneLayers);
                mBrightSceneTween.Tween(1f, _toPre, _time, delegate() {
                    if (_callback != null)
                    {
                        _callback();
                    }
                });
            }
            else
            { // 渐上来
                copyCameraSceneGo.SetActive(false);
                SetCullingMaskLayer(cameraScene, mTotalLayers);
                mBrightSceneTween.Tween(_toPre, 1f, _time, delegate() {
                    mBrightSceneTween.enabled = false;
                    if (_callback != null)
                    {
                        _callback();
                    }
                });
            }
        }
        
        /// <summary>
        /// Builds the mask by adding one bit per layer name; an empty or null list gives 0, so the
        /// camera draws nothing. Example: layers 0 and 8 give 1 + 256 = 257. Because bits are
        /// added, not OR-ed, each name must appear once for the sum to equal the plain union.
        /// Unity's NameToLayer returns -1 for an unknown name, and C# masks the shift count, so 1
        /// &lt;&lt; -1 sets bit 31.
        /// </summary>
        private void SetCullingMaskLayer(Camera _camera, string[] _arr)
        {
            if (_arr == null || _arr.Length == 0)
            {
                _camera.cullingMask = 0;
            }
            else
            {
                _camera.cullingMask = 0;
                foreach (string tLayer in _arr)
                {
                    _camera.cullingMask += (1 << UnityEngine.LayerMask.NameToLayer(tLayer));
                }
            }
        }

        /// <summary>
        /// Builds an orthographic UI camera under the UI object's tf, replacing any earlier one. At
        /// depth 1 it draws after both scene cameras. It carries the AudioListener and the UI event
        /// handling.
        /// </summary>
        public void InitCameraUI(UI _ui)
        {
            if (cameraUI != null)
            {
                Destroy(cameraUI.gameObject);
            }

            // 打开相机
            GameObject tUICamGo = new GameObject("Camera_UI");
            tUICamGo.transform.parent = _ui.tf;

            cameraUI = tUICamGo.AddComponent<Camera>();
            cameraUI.isOrthoGraphic = true;
            cameraUI.orthographicSize = Cam.CAMERA_VIEW_PORT_SIZE;
            cameraUI.cullingMask = 1 << UnityEngine.LayerMask.NameToLayer("Layer_UI");
            cameraUI.clearFlags = CameraClearFlags.Depth;
            // Planes from -2000 to 2000 keep UI objects in view on both sides of the camera plane.
            cameraUI.nearClipPlane = -2000;
            cameraUI.farClipPlane = 2000;
            cameraUI.transform.position = new Vector3(0f, 0f, 0f);
            cameraUI.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

            // 为相机添加后期效果
            mBrightUITween = tUICamGo.AddComponent<UtilCameraBrightTween>();
            mBrightUITween.enabled = false;
            cameraUI.depth = 1;
            // GUI层
            tUICamGo.AddComponent<AudioListener>();

            uiCameraUI = tUICamGo.AddComponent<UICamera>();
            uiCameraUI.eventType = UICamera.EventType.UI_3D;
            uiCameraUI.eventReceiverMask = 1 << UnityEngine.LayerMask.NameToLayer("Layer_UI");
            uiCameraUI.eventsGoToColliders = true;

            // Taps may move up to 60 and mouse clicks up to 20 before they stop counting as
            // clicks.
            uiCameraUI.touchClickThreshold = 60f;
            uiCameraUI.mouseClickThreshold = 20f;

            uiCameraUI.allowMultiTouch = false;
        }

        /// <summary>
        /// Switches the scene camera to the main-scene setup. Running tweens are removed first so
        /// they cannot move the camera after the fixed pose is set. The method then restores full
        /// brightness and layers and copies lens settings to the copy camera. Finally it removes
        /// any RgCameraBlend and turns desaturation off.
        /// </summary>
        public void SetSceneCamToMainScene()
        {
            // 还原相机各种设置
            ResetSceneCamInfo();
            cameraScene.enabled = true;
            cameraSceneParentTf.localPosition = Vector3.zero;
            cameraSceneParentTf.localScale = Vector3.one;
            cameraSceneParentTf.localEulerAngles = Vector3.zero;

            InitSenceCamPos();
            // 相机调亮
            SetBrightnessTweenBySkill(false, null, 0.2f, 0.2f);

            cameraScene.fieldOfView = 32.87f;
            cameraScene.nearClipPlane = 0.3f;
            cameraScene.farClipPlane = 10000;

            if (copyCameraScene != null)
            {
                copyCameraScene.fieldOfView = cameraScene.fieldOfView;
                copyCameraScene.nearClipPlane = cameraScene.nearClipPlane;
                copyCameraScene.farClipPlane = cameraScene.farClipPlane;
            }

            RgCameraBlend tRcb = cameraSceneGo.GetComponent<RgCameraBlend>();
            if (tRcb != null) {
                Destroy(tRcb);
            }

            // Called through the static instance, which is this component when it is the unique
            // controller.
            instance.SetScreenDesation(false);
        }

        /// <summary>
        /// Places the camera at a fixed world pose for the main scene; the parent was reset to
        /// local zero just before in SetSceneCamToMainScene.
        /// </summary>
        public void InitSenceCamPos()
        {
            cameraSceneTf.position = new Vector3(-655.1f, 517.6f, -299.3f);
            cameraSceneTf.eulerAngles = new Vector3(41.2f, 66.8f, 0);
            cameraSceneTf.localScale = Vector3.one;
        }

        /// <summary>
        /// Switches the scene camera to fight settings using the scene's camera strings. The camera
        /// position is point0 plus camRelative, with x shifted by -1. Example: point0 (10, 0, 5)
        /// and camRelative (0.8, 17.9, 31) give (9.8, 17.9, 36). The move goes through a 0.01 s
        /// tween, so it lands almost at once.
        /// </summary>
        public void SetSceneCamToFightScene(RDScene scene)
        {
            // 还原相机各种设置
            ResetSceneCamInfo();
            cameraScene.enabled = true;

            cameraScene.fieldOfView = CAMERA_SCENE_FOV;
            cameraScene.nearClipPlane = 1f / 100;
            cameraScene.farClipPlane = 8000;

            if (copyCameraScene != null)
            {
                copyCameraScene.fieldOfView = cameraScene.fieldOfView;
                copyCameraScene.nearClipPlane = cameraScene.nearClipPlane;
                copyCameraScene.farClipPlane = cameraScene.farClipPlane;
            }

            cameraSceneParentTf.localPosition = Vector3.zero;
            cameraSceneParentTf.localScale = Vector3.one;
            cameraSceneParentTf.localEulerAngles = Vector3.zero;
            
            Vector3 tRot = UtilG.GetVector3FromString(scene.camRotation);
            // The scene's y angle is kept only when the world is fighting a boss and the map check
            // passes; otherwise y is forced to 180.
            if (World.instance.fightingWithBoss && Dt.inst.mapOrCity == Cf.MapOrCityEnum.SLT)
            {
                Camera_Scene_Rot = new Vector3(tRot.x, tRot.y, tRot.z);
            }
            else
            {
                Camera_Scene_Rot = new Vector3(tRot.x, 180f, tRot.z);
            }
            cameraSceneTf.rotation = Quaternion.Euler(Camera_Scene_Rot);

            Vector3 tCamRel = UtilG.GetVector3FromString(scene.camRelative);
            // Stored statically so SetJustWithPointAsCenter can later place the camera from the
            // same offset.
            Camera_Scene_Pos = tCamRel;

            // 记录场景点位置点0基础坐标用来计算摄像机位置
            Vector3 tPoint0 = UtilG.GetVector3FromString(scene.point0);
            Vector3 tPos = new Vector3(tPoint0.x - 1.0f + Camera_Scene_Pos.x, tPoint0.y + Camera_Scene_Pos.y, tPoint0.z + Camera_Scene_Pos.z);
            SetTweenPosToward(tPos, 0.01f, UITweener.Style.Once);

            // Resets an existing desaturate effect to zero amount; no component is added here.
            DesaturateEffect tDe = cameraSceneGo.GetComponent<DesaturateEffect>();
            if (tDe != null) {
                tDe.desaturateAmount = 0.0f;
                tDe.rampOffsetR = 0.09f;
                tDe.rampOffsetG = 0.02f;
                tDe.rampOffsetB = 0.1f;
            }
        }

        /// <summary>
        /// Loads the particle prefab named after the scene, e.g. sceneName "A" loads
        /// "Effect/Cam/SceneParticle/A_particle", and attaches it to the scene camera. The previous
        /// effect is destroyed first, so at most one is kept. A missing prefab leaves no effect.
        /// </summary>
        public void AddCameraEffect(RDScene _scence)
        {
            string str = string.Empty;
            str = "Effect/Cam/SceneParticle/" + _scence.sceneName + "_particle";

            Object.Destroy(cameraEffect);

            Object tObj = Resources.Load(str, typeof(GameObject));
            if (tObj != null)
            {
                cameraEffect = (GameObject)GameObject.Instantiate(tObj);
                // Setting parent keeps the world pose and changes local values, so the prefab's
                // own local pose is saved here and applied again after parenting to sit relative
                // to the camera.
                Vector3 Pos = cameraEffect.transform.localPosition;
                Vector3 Rot = cameraEffect.transform.localEulerAngles;
                Vector3 Scale = cameraEffect.transform.localScale;

                cameraEffect.transform.parent = cameraScene.transform;

                // Layer_Scene is in the scene camera's masks and in the copy camera's mask, so the
                // effect stays visible during skill darkening.
                UtilG.SetTreeLayer(cameraEffect.transform, "Layer_Scene");

                cameraEffect.transform.localPosition = Pos;
                cameraEffect.transform.localEulerAngles = Rot;
                cameraEffect.transform.localScale = Scale;
            } 
        }
        
        // 打开或关闭场景的相机
        public void MoveOutCameraScene(bool _show = false)
        {
            if (cameraScene != null)
            {
                cameraScene.enabled = _show;
            }
        }

        // 重置坐标，动画效果
        public void ResetSceneCamInfo()
        {
            // 还原动画效果
            TweenPosition[] tTpos = cameraSceneParentTf.gameObject.GetComponentsInChildren<TweenPosition>();
            if (tTpos != null) {
                foreach(TweenPosition tItem in tTpos) {
                    Destroy(tItem);
                }
            }

            // 还原动画效果
            RgTweenRotation[] tTpos2 = cameraSceneParentTf.gameObject.GetComponentsInChildren<RgTweenRotation>();
            if (tTpos2 != null) {
                foreach (RgTweenRotation tItem in tTpos2) {
                    Destroy(tItem);
                }
            }
        }

        /// <summary>
        /// True adds the effect if needed and sets its shader, ramp texture and a zero amount;
        /// false only disables an existing effect and never adds one.
        /// </summary>
        public void SetScreenDesation(bool _active)
        {
            DesaturateEffect tDe = cameraSceneGo.GetComponent<DesaturateEffect>();
            if (_active)
            {
                if (tDe == null) {
                    tDe = cameraSceneGo.AddComponent<DesaturateEffect>();
                }
                tDe.shader = Shader.Find("Hidden/Desaturate Effect");
                tDe.textureRamp = Resources.Load("Effect/Desaturate/Image Based/grayscale ramp", typeof(Texture)) as Texture;
                tDe.desaturateAmount = 0.0f;
                tDe.rampOffsetR = 0.09f;
                tDe.rampOffsetG = 0.02f;
                tDe.rampOffsetB = 0.1f;
            }
            else
            {
                if (tDe != null) {
                    tDe.enabled = false;
                }
            }
        } 

        /// <summary>
        /// Starts an NGUI TweenPosition on the scene camera toward _to with ease-out, replacing any
        /// such tween already on the object. Returns null when there is no scene camera.
        /// </summary>
        public TweenPosition SetTweenPosToward(Vector3 _to, float _time, UITweener.Style _style = UITweener.Style.Once)
        {
            TweenPosition _tp = null;
            if (cameraSceneGo != null)
            {
                _tp = TweenPosition.Begin(cameraSceneGo, _time, _to);
                _tp.style = _style;
                _tp.method = UITweener.Method.EaseOut;
            } 
            return _tp;
        }

        /// <summary>
        /// Moves the camera to the world's centre point plus Camera_Scene_Pos. Only the value -1
        /// means compute the time; any other value, 0 included, is used as given. Example: a
        /// distance of 12 gives max(0.3, 1.2) = 1.2, which is then divided by the speed-up
        /// constant.
        /// </summary>
        public TweenPosition SetJustWithPointAsCenter(float _time = -1)
        {
            Vector3 tCenterPoint = World.instance.camWithPointAsCenter;
            Vector3 tSceneCam = Camera_Scene_Pos;
            // 保证相机位置正确
            Vector3 tCameraPos = new Vector3(tCenterPoint.x + tSceneCam.x, tCenterPoint.y + tSceneCam.y, tCenterPoint.z + tSceneCam.z);

            float tTime = _time;
            if (_time == -1)
            { // 计算运行的时间
                float tDis = Vector3.Distance(cameraSceneTf.position, tCameraPos);
                tTime = Mathf.Max(0.3f, tDis / 10f) / Cf.FIGHT_SPEETUP_NUM;
            }

            TweenPosition _tp = SetTweenPosToward(tCameraPos, tTime);

            return _tp;
        }

        /// <summary>
        /// Euler angles are subtracted per axis and the result is passed as the rotation amount
        /// over 0.2 s with ease-out. Example: a target y of 180 and a current y of 190 give -10.
        /// </summary>
        public RgTweenRotation SetJustWithRot()
        {
            RgTweenRotation _tp = null;
            if (cameraSceneGo != null)
            {
                Vector3 tOffsetRot = Camera_Scene_Rot - cameraSceneTf.eulerAngles;
                UtilG.Log("tOffset = " + tOffsetRot + ", cameraSceneTf.eulerAngles = " + cameraSceneTf.eulerAngles + ", Camera_Scene_Rot = " + Camera_Scene_Rot);
                _tp = RgTweenRotation.Begin(cameraSceneGo, 0.2f, tOffsetRot, false);
                _tp.style = UITweener.Style.Once;
                _tp.method = UITweener.Method.EaseOut;

            }

            return _tp;
        }

        /// <summary>
        /// Tweens both cameras together over 0.2 s, to 25 degrees when near or back to 30, so the
        /// copy's view stays matched.
        /// </summary>
        public void SetFocusOnUnit(bool _near)
        {
            TweenFOV.Begin(cameraSceneGo, 0.2f, _near ? 25f : CAMERA_SCENE_FOV);
            TweenFOV.Begin(copyCameraSceneGo, 0.2f, _near ? 25f : CAMERA_SCENE_FOV);
        }

        // 把相机从boss转到我这来
        public void FocusFromBossToMe(MDele.MCallback _callback = null)
        { 
            List<Unit> tUnitList = World.instance.policyCenterEnemy.unitList;
            Unit tBoss = null; 
            foreach(Unit tItem in tUnitList) {
                if (tItem.dUnit.rdunit.boss) {
                    tBoss = tItem;
                    break;
                }
            }

            Camera_Scene_Pos = Quaternion.Euler(new Vector3(10f, 90f, 0f)) * Camera_Scene_Pos;
            // Normalised vector times 1.2 times the length equals the vector times 1.2.
            Camera_Scene_Pos = Camera_Scene_Pos.normalized * (Camera_Scene_Pos.magnitude * 1.2f);

            UtilG.Log("tBoss.tf.position = " + tBoss.tf.position + ", Camera_Scene_Pos = " + Camera_Scene_Pos);
            Vector3 tCamereLazyPos = tBoss.tf.position + Camera_Scene_Pos;

            cameraSceneTf.position = tCamereLazyPos;

            Vector3 tR = cameraSceneTf.eulerAngles;
            tR.x -= 10f;
            tR.y -= 90f;
            cameraSceneTf.eulerAngles = tR;

            if (_callback != null)
            {
                _callback();
            }
        }

        /// <summary>
        /// Builds a pivot from the first friendly unit's position, with z set to the middle of the
        /// enemies' z range. Enemies at z 4 and 10 give 7. With no enemies the limits stay at
        /// float.MinValue and float.MaxValue, whose sum is 0, so z becomes 0. The friendly list
        /// must not be empty.
        /// </summary>
        public void SetRotForBoss(MDele.MCallback _callback = null)
        {
            List<Unit> tUnitList = World.instance.policyCenterWe.unitList;
            Vector3 tHeroPos = tUnitList[0].tf.position;

            List<Unit> tUnitList2 = World.instance.policyCenterEnemy.unitList;
            float tMaxZ = float.MinValue;
            float tMinZ = float.MaxValue;
            foreach (Unit tItem in tUnitList2)
            {
                Vector3 tEnemyPos = tItem.tf.position;
                tMaxZ = Mathf.Max(tEnemyPos.z, tMaxZ);
                tMinZ = Mathf.Min(tEnemyPos.z, tMinZ);
            }
            tHeroPos.z = (tMaxZ + tMinZ) / 2;

            // The dot product with up times the length is just the y component of the offset.
            float tBeforeY = Vector3.Dot(Camera_Scene_Pos.normalized, Vector3.up) * Camera_Scene_Pos.magnitude;

            // Same turn and 1.2 lengthening as FocusFromBossToMe; the height change it causes is
            // handed on with the pivot, angles and callback.
            Camera_Scene_Pos = Quaternion.Euler(new Vector3(10f, 90f, 0f)) * Camera_Scene_Pos;
            Camera_Scene_Pos = Camera_Scene_Pos.normalized * (Camera_Scene_Pos.magnitude * 1.2f);

            float tAfterY = Vector3.Dot(Camera_Scene_Pos.normalized, Vector3.up) * Camera_Scene_Pos.magnitude;
            
            ERot.Create(cameraSceneTf, tHeroPos, 90f, -10f, 
                                     tAfterY - tBeforeY, _callback);
        }

        /// <summary>
        /// Packs the float amplitudes into vectors. x and y are rotation sizes, z is 0 so there is
        /// no roll, and w is a forward push of 0.1 to 0.2. The attenuation ranges are packed the
        /// same way.
        /// </summary>
        public void SetShakeEffectWithAtten(GameObject _shakeGo, float _min = 2f, float _max = 4f, float _attenMin = 1.6F, float _attenMax = 2f)
        {
            Vector4 _v4min = new Vector4(_min, _min, 0, 0.1F);
            Vector4 _v4max = new Vector4(_max, _max, 0, 0.2F);
            Vector4 _v4MinAtten = new Vector4(_attenMin, _attenMin, _attenMin, 1f);
            Vector4 _v4MaxAtten = new Vector4(_attenMax, _attenMax, _attenMax, 2F);
            SetShakeEffectWithAtten(_shakeGo, _v4min, _v4max, _v4MinAtten, _v4MaxAtten);
        }

        /// <summary>
        /// Runs shake cycles until they die out. Each cycle's end calls the callback again, which
        /// first subtracts random attenuation from min and max, clamped at 0. tMin and tMax are
        /// captured by the lambda, so the decay persists between cycles. With defaults, min x 2
        /// minus 1.6..2 leaves 0..0.4, and w 0.1 drops to 0 after one cycle. The cycles stop once
        /// every min component is 0, even if max is still above 0.
        /// </summary>
        public void SetShakeEffectWithAtten(GameObject _shakeGo, Vector4 _min, Vector4 _max, Vector4 _attenMin, Vector4 _attenMax)
        {
            Vector4 tMin = _min; 
            Vector4 tMax = _max;
            Vector4 tAtten = new Vector4(1f, 1f, 1f, 1f);

            RgTweenRotation tTweenRot = null;
            MDele.MCallback tCallback = null;

            tCallback = new MDele.MCallback(() => {
                // 计算一个delta
                tAtten.x = Random.Range(_attenMin.x, _attenMax.x);
                tAtten.y = Random.Range(_attenMin.y, _attenMax.y);
                tAtten.z = Random.Range(_attenMin.z, _attenMax.z);
                tAtten.w = Random.Range(_attenMin.w, _attenMax.w);

                // At the end the last rotation tween returned is destroyed and no new cycle
                // starts.
                if (tMin.x <= 0 && tMin.y <= 0 && tMin.z <= 0 && tMin.w <= 0) {
                    if (tTweenRot != null) {
                        Destroy(tTweenRot);
                    }
                } else {
                    tTweenRot = SetShakeEffectWithAtten(_shakeGo, tMin, tMax, tCallback);

                    tMin.x = Mathf.Max(0, tMin.x - tAtten.x);
                    tMin.y = Mathf.Max(0, tMin.y - tAtten.y);
                    tMin.z = Mathf.Max(0, tMin.z - tAtten.z);
                    tMin.w = Mathf.Max(0, tMin.w - tAtten.w);
                    tMax.x = Mathf.Max(0, tMax.x - tAtten.x);
                    tMax.y = Mathf.Max(0, tMax.y - tAtten.y);
                    tMax.z = Mathf.Max(0, tMax.z - tAtten.z);
                    tMax.w = Mathf.Max(0, tMax.w - tAtten.w);
                }
            });

            tCallback();
        }

        /// <summary>
        /// Makes one shake cycle. Each angle is random: x half-size, y quarter-size, z full, and
        /// each sign has about even odds, since the int Random.Range gives 1 to 100. Rotation goes
        /// +offset/2, -offset, +offset/2, so the net angle change is zero. The callback runs after
        /// the third step. The returned tween is the first step's; later steps replace only the
        /// local variable.
        /// </summary>
        public RgTweenRotation SetShakeEffectWithAtten(GameObject _shakeGo, Vector4 _min, Vector4 _max, MDele.MCallback _callback)
        {
            float tX = Random.Range(_min.x / 2f, _max.x / 2f);
            if (Random.Range(1, 101) > 50)
            {
                tX *= -1;
            }
            
            float tY = Random.Range(_min.y / 4f, _max.y / 4f);
            if (Random.Range(1, 101) > 50)
            {
                tY *= -1;
            }

            float tZ = Random.Range(_min.z, _max.z);
            if (Random.Range(1, 101) > 50)
            {
                tZ *= -1;
            }

            Vector3 tRotOffset = new Vector3(tX, tY, tZ);
            // One random step time shared by rotation (0.02 to 0.05 s) and by position, which uses
            // 70% of it.
            float tTime = Random.Range(0.02f, 0.05f);
            RgTweenRotation tTweenRot = RgTweenRotation.Begin(_shakeGo, 0.08f, tRotOffset / 2f, false);
            tTweenRot.style = UITweener.Style.Once;
            EventDelegate.Add(tTweenRot.onFinished, delegate() {
                tTweenRot = RgTweenRotation.Begin(_shakeGo, tTime, -tRotOffset, false);
                EventDelegate.Add(tTweenRot.onFinished, delegate() {
                    tTweenRot = RgTweenRotation.Begin(_shakeGo, tTime, tRotOffset / 2f, false);
                    EventDelegate.Add(tTweenRot.onFinished, delegate()
                    {
                        if (_callback != null) {
                            _callback();
                        }
                    }, true);
                }, true);
            }, true);

            float tPosOffsetLen = Random.Range(_min.w, _max.w);
            Vector3 tPosOffset = new Vector3(0, 0, tPosOffsetLen);
            // The push is along the object's forward axis, with length taken from the w range.
            tPosOffset = _shakeGo.transform.forward * tPosOffsetLen;
            // Each position target is read from the current position when its step starts: half
            // forward, full back, half forward. The net move is zero only when every step
            // completes.
            TweenPosition tTweenPos = TweenPosition.Begin(_shakeGo, 0.04f, _shakeGo.transform.position + tPosOffset / 2f);
            tTweenPos.style = UITweener.Style.Once;
            EventDelegate.Add(tTweenPos.onFinished, delegate() {
                tTweenPos = TweenPosition.Begin(_shakeGo, tTime * 0.7f, _shakeGo.transform.position - tPosOffset);
                EventDelegate.Add(tTweenPos.onFinished, delegate() {
                    tTweenPos = TweenPosition.Begin(_shakeGo, tTime * 0.7f, _shakeGo.transform.position + tPosOffset / 2f);
                    EventDelegate.Add(tTweenPos.onFinished, delegate()
                    {
                        // end
                    }, true);
                }, true);
            }, true);

            return tTweenRot;
        }

        /// <summary>
        /// One shake of the object in its x/y plane toward a random diagonal. The int
        /// Random.Range(1, 5) gives 1 to 4, so one of the four cases always applies. The move goes
        /// half out, full back, half out again; z is never changed.
        /// </summary>
        public void SetShakeEffectPanel(GameObject _shakeGo, float _x = 0.1f, float _y = 0.1f)
        {
            float tTime = Random.Range(0.02f, 0.05f);

            int tRandom = Random.Range(1, 5);
            Vector2 v2 = new Vector2(0, 0);
            switch (tRandom)
            {
                case 1:
                    v2 = new Vector2(_x, _y);
                    break;
                case 2:
                    v2 = new Vector2(-_x, _y);
                    break;
                case 3:
                    v2 = new Vector2(-_x, -_y);
                    break;
                case 4:
                    v2 = new Vector2(_x, -_y);
                    break;
                default:
                    break;
            }

            TweenPosition tTweenPos = TweenPosition.Begin(_shakeGo, 0.08f, new Vector3(_shakeGo.transform.position.x + v2.x / 2, _shakeGo.transform.position.y + v2.y / 2, _shakeGo.transform.position.z));
            tTweenPos.style = UITweener.Style.Once;
            EventDelegate.Add(tTweenPos.onFinished, delegate() {
                tTweenPos = TweenPosition.Begin(_shakeGo, tTime * 0.7f, new Vector3(_shakeGo.transform.position.x - v2.x, _shakeGo.transform.position.y - v2.y, _shakeGo.transform.position.z));
                EventDelegate.Add(tTweenPos.onFinished, delegate()
                {
                    tTweenPos = TweenPosition.Begin(_shakeGo, tTime * 0.7f, new Vector3(_shakeGo.transform.position.x + v2.x / 2, _shakeGo.transform.position.y + v2.y / 2, _shakeGo.transform.position.z));
                    EventDelegate.Add(tTweenPos.onFinished, delegate()
                    {
                        // end
                    }, true);
                }, true);
            }, true);
        }

        /// <summary>
        /// Same diagonal shake repeated _times times. A new random diagonal and step time are
        /// chosen each round. The count drops in the last step's callback, and zero or less stops
        /// it. Example: 3 gives three cycles.
        /// </summary>
        public void SetShakeEffectPanel(GameObject _shakeGo, float _x, float _y, int _times)
        {
            if(_times <= 0) {
                return;
            }
            float tTime = Random.Range(0.02f, 0.05f);

            int tRandom = Random.Range(1, 5);
            Vector2 v2 = new Vector2(0, 0);
            switch (tRandom)
            {
                case 1:
                    v2 = new Vector2(_x, _y);
                    break;
                case 2:
                    v2 = new Vector2(-_x, _y);
                    break;
                case 3:
                    v2 = new Vector2(-_x, -_y);
                    break;
                case 4:
                    v2 = new Vector2(_x, -_y);
                    break;
                default:
                    break;
            }

            TweenPosition tTweenPos = TweenPosition.Begin(_shakeGo, 0.08f, new Vector3(_shakeGo.transform.position.x + v2.x / 2, _shakeGo.transform.position.y + v2.y / 2, _shakeGo.transform.position.z));
            tTweenPos.style = UITweener.Style.Once;
            EventDelegate.Add(tTweenPos.onFinished, delegate()
            {
                tTweenPos = TweenPosition.Begin(_shakeGo, tTime * 0.7f, new Vector3(_shakeGo.transform.position.x - v2.x, _shakeGo.transform.position.y - v2.y, _shakeGo.transform.position.z));
                EventDelegate.Add(tTweenPos.onFinished, delegate()
                {
                    tTweenPos = TweenPosition.Begin(_shakeGo, tTime * 0.7f, new Vector3(_shakeGo.transform.position.x + v2.x / 2, _shakeGo.transform.position.y + v2.y / 2, _shakeGo.transform.position.z));
                    EventDelegate.Add(tTweenPos.onFinished, delegate()
                    {
                        _times--;
                        UtilG.Log("Shake Shake ---------------->");
                        SetShakeEffectPanel(_shakeGo, _x, _y, _times);
                    }, true);
                }, true);
            }, true);
        }
 
        /// <summary>
        /// 设置外部lightmap
        /// </summary>
        /// <param name="_id"></param>
        public void SetLightmap(int _id = 1)
        {
            // 1.找到对应的贴图
            string tPath = "externalLightmap/LightmapFar-" + _id;
                
            // Loads "externalLightmap/LightmapFar-" + id through RgAsset, e.g. id 1 gives
            // "LightmapFar-1". The listener is attached before BeginLoad so it is in place when
            // loading ends. On success the scene lightmaps become a single entry whose far map is
            // this texture; a null asset changes nothing.
            RgAsset.Ref tRef = RgAsset.instance.GetRef(tPath, typeof(Texture2D), AssetType.SceneTex);
            tRef.RegisterListener(RgAsset.ListenerType.End, delegate(RgAsset.Ref _ref) {
                Object tAssetTemp = _ref.GetAsset(false);
                if (tAssetTemp == null) {
                    return;
                }

                Texture2D tTex = (Texture2D)tAssetTemp;
                if(tTex == null) {
                    return;
                }

                LightmapData[] tCachedDestLightmapData = new LightmapData[1];
                LightmapData tLightmapData = new LightmapData();
                tLightmapData.lightmapFar = tTex;
                tCachedDestLightmapData[0] = tLightmapData;
                // Kept so ResetLightmap can clear the textures of exactly this array.
                mCachedDestLightmapData = tCachedDestLightmapData;
                LightmapSettings.lightmaps = tCachedDestLightmapData;
            });
            tRef.BeginLoad();
        }
        /// <summary>
        /// Clears both textures on each cached entry and drops the cache;
        /// LightmapSettings.lightmaps is not assigned here.
        /// </summary>
        public void ResetLightmap()
        {
            if (mCachedDestLightmapData != null) {
                foreach(LightmapData tItem in mCachedDestLightmapData) {
                    tItem.lightmapFar = null;
                    tItem.lightmapNear = null;
                }
            }
            mCachedDestLightmapData = null;
        }

        /// <summary>
        /// True hides each building's cont, saves the camera's local pose and moves the camera to a
        /// fixed pose. False shows the buildings and restores the saved pose. Calling true twice
        /// saves the fixed pose over the first one, and false with no earlier true restores zero.
        /// </summary>
        public void TreeCamera(bool _show)
        {
            Dictionary<Cf.BuildEnum, EHomeAIHouse> tDic = EHomeScene.instance.mBuildDic;
            foreach(KeyValuePair<Cf.BuildEnum, EHomeAIHouse> tItem in tDic) {
                tItem.Value.cont.active = !_show;
            }

            if (_show)
            {
                mLastCamPos = cameraSceneTf.localPosition;
                mLastCamRot = cameraSceneTf.localEulerAngles;

                cameraSceneTf.localPosition = new Vector3(-618.8f, 179f, -277.7f);
                cameraSceneTf.localEulerAngles = new Vector3(13.8f, 77.8f, 0f);
            }
            else
            {
                cameraSceneTf.localPosition = mLastCamPos;
                cameraSceneTf.localEulerAngles = mLastCamRot;
            }
        }
    }
}
