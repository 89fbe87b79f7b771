/*
 * Central asset loader and cache for the game, run as one MonoBehaviour instance. It drives the
 * startup sequence: base assets, a network check, an update, then other assets. It also hands out
 * reference-counted Ref entries keyed by path. GetRef returns the existing Ref for a path or
 * creates one whose Init picks a load Format from the path prefix and looks up its
 * AssetConfig.Item. Callers register Listeners on that Ref and call BeginLoad, which either loads
 * from Resources at once or starts a coroutine on this component that fills Ref.asset and fires
 * End listeners. Release and UnloadUnusedAssets lower counts, drop dictionary entries and unload
 * textures and clips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace com.rg.VeldeTor
{
    /// <summary>
    /// 资料集.
    /// </summary>
    public class RgAsset : MonoBehaviour
    {
        /// <summary>
        /// 实例.
        /// </summary>
        public static RgAsset instance;

        /// <summary>
        /// 资源配置.
        /// </summary>
        public AssetConfig assetConfig;

        /// <summary>
        /// 资源管理器.
        /// </summary>
        private Dictionary<string, Ref> mDic = new Dictionary<string, Ref>();

        /// <summary>
        /// transform.
        /// </summary>
        private Transform mTf;

        /// <summary>
        /// GameObject.
        /// </summary>
        private GameObject mGo;

        /// <summary>
        /// UMain.
        /// </summary>
        private UMain mUMain;

        /// <summary>
        /// UAsset.
        /// </summary>
        private UAsset mUAsset;

        /// <summary>
        /// 场景资源初始化步骤.
        /// </summary>
        private AssetInitStep mAssetInitStep;

        /// <summary>
        /// 加载WWW.
        /// </summary>
        private WWW mWWW;

        /// <summary>
        /// mAssetBundle.
        /// </summary>
        private AssetBundle mSceneAssetBundle;

        /// <summary>
        /// MD5.
        /// </summary>
        public string valueMD5DB = string.Empty;
        public string valueMD5DBUnit = string.Empty;
        public string valueMD5DBSkill = string.Empty;
        public string valueMD5DBRes = string.Empty;


        /// <summary>
        /// dbTotal.
        /// </summary>
        public static float dbTotal = 1f;

        /// <summary>
        /// dbCurrent.
        /// </summary>
        public static float dbCurrent = 0f;

        /// <summary>
        /// db下载是否完成.
        /// </summary>
        public static bool dbLoadComplete = false;

        /// <summary>
        /// dbLoadOver.
        /// </summary>
        public static bool dbLoadOver = false;

        /// <summary>
        /// configApp.
        /// </summary>
        public EditorConfigApp configApp;

        /// <summary>
        /// 资源管理器. get方法.
        /// </summary>
        /// <value>The dic.</value>
        public Dictionary<string, Ref> dic
        {
            // Exposes the live dictionary itself, so changes made through it affect every later
            // GetRef and UnloadUnusedAssets.
            get { return mDic; }
        }


        /// <summary>
        /// Awake this instance. awake.
        /// </summary>
        void Awake()
        {
            // Only one RgAsset may exist. A second one logs a warning and destroys just this
            // component, not its GameObject. It returns before the static progress fields are
            // reset, so the first instance's state is left untouched.
            if (instance != null)
            {
                UtilG.LogWarning("已经存在一个RgAsset!");
                Destroy(this);
                return;
            }

            instance = this;
            mTf = transform;
            mGo = gameObject;

            // The static db progress fields outlive instances, so they are set back to a fresh
            // state here: total 1, current 0, and both flags false.
            dbTotal = 1f;
            dbCurrent = 0f;
            dbLoadComplete = false;
            dbLoadOver = false;
        }

        void Start()
        {
            // Runs in Start rather than Awake, so configApp is still null during Awake and in any
            // Awake of components added alongside this one.
            InitAppConfig();
        }

        /// <summary>
        /// InitAppConfig.
        /// </summary>
        void InitAppConfig()
        {
            // Instantiates the ConfigApp prefab from Resources and parents it under this object.
            // Its EditorConfigApp component supplies the showAndroidLog value, which is copied
            // into UtilG's debug-log switch.
            GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("App/ConfigApp"));
            go.transform.parent = mGo.transform;
            if (go != null)
            {
                configApp = go.GetComponent<EditorConfigApp>();
            }
            UtilG.isBoolDebugLog = configApp.showAndroidLog;
        }

        /// <summary>
        /// 初始化静态类.
        /// </summary>
        /// <returns>The Init.</returns>
        public static RgAsset Init(VeldeTor _scene)
        {
            // Returns the RgAsset already on the scene object, or adds one to _scene.go. Adding a
            // component runs its Awake at once, which sets instance when none exists yet.
            RgAsset rgAsset = _scene.GetComponent<RgAsset>();
            if (rgAsset == null)
            {
                rgAsset = _scene.go.AddComponent<RgAsset>();
            }
            return rgAsset;
        }

        /// <summary>
        /// InitBaseAsset.
        /// </summary>
        public void InitBaseAsset()
        {
            // Needs UI.instance.uMain to exist already. mUMain is cached here and read later by
            // InitMainAsset, so this method must run before the main asset steps reach their last
            // branch.
            mUMain = UI.instance.uMain;
            mUAsset = this.mUMain.uAsset;

            // Startup chain: base assets load, the asset progress bar is reset to 0, the network
            // UI is created if missing, and the reconnection check runs. After that the network
            // check continues into CheckNetAfter and then InitMainAsset.
            AssetLoad.inst().LoadBaseAsset(() =>
                                           {
                mUMain.uAsset.UpdateProgress(0);
                if (mUMain.uNetwork == null)
                {
                    mUMain.AddNetwork();
                }
                // NetworkReconnection is given a 3 second argument. When it calls back, RgNetwork
                // checks the network and passes CheckNetAfter as its continuation.
                mUMain.uNetwork.NetworkReconnection(() =>   
                                                    {
                    RgNetwork.instance.CheckNetwork(CheckNetAfter);
                }, 3f);
            });
        }

        /// <summary>
        /// CheckNetAfter.
        /// </summary>
        void CheckNetAfter()
        {
            // Runs as a callback, so it reaches the loader through the static instance rather than
            // through this. It sets the click-animation flag before starting the main asset steps.
            Cf.IS_CLICKANIM = true;
            RgAsset.instance.InitMainAsset();
        }

        /// <summary>
        /// 检查应用程序更新.
        /// </summary>
        /// <param name="_callback">Callback.</param>
        public void CheckAppUpdate(MDele.MCallback _callback)
        {
            // No update check is made here. The callback runs immediately and synchronously when
            // it is not null.
            if (_callback != null)
            {
                _callback();
            }
        }

        /// <summary>
        /// 初始化Main资源.
        /// </summary>
        public void InitMainAsset()
        {
            UtilG.Log("RgAsset InitMainAsset mAssetInitStep = " + this.mAssetInitStep);
            // A step machine. Each asynchronous step's callback advances mAssetInitStep and
            // re-enters this method, so a full run goes Undefined, then AssetUpdate, then
            // UpdateComplete, then LoadOtherAsset, then AssetInitComplete. Calling it again after
            // completion only repeats the final branch.
            switch (this.mAssetInitStep)
            {
                case AssetInitStep.Undefined:
                    AssetUpdate.Create(this, () => 
                                       {
                        mAssetInitStep = AssetInitStep.UpdateComplete;
                        InitMainAsset();
                    });
                    break;

                case AssetInitStep.UpdateComplete:
                    AssetLoad.inst().LoadOtherAsset(() =>
                                                    {
                        mAssetInitStep = AssetInitStep.AssetInitComplete;
                        InitMainAsset();
                    });
                    break;

                case AssetInitStep.AssetInitComplete:
                    // The final step hides the asset UI, asks the SDK for login info and updates
                    // the boot background only when uMain and uBootBg both exist.
                    mUMain.uAsset.SetShow(false);
                    TheSDK.instance.ZalvaliaLoginInfo();
                    if (UI.instance.uMain != null && UI.instance.uMain.uBootBg != null)
                    {
                        UI.instance.uMain.uBootBg.UpdateCont(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// 加载场景.
        /// </summary>
        /// <param name="_item">Item.</param>
        /// <param name="_callback">Callback.</param>
        public void LoadScene(AssetConfig.Item _item, MDele.MCallback _callback)
        {
            // The coroutine runs on this component, so it stops if this component's GameObject is
            // deactivated or destroyed before the download finishes.
            StartCoroutine(StartLoadScene(_item, _callback));
        }

        /// <summary>
        /// 加载场景.
        /// </summary>
        /// <returns>The scene.</returns>
        /// <param name="_item">Item.</param>
        /// <param name="_callback">Callback.</param>
        IEnumerator StartLoadScene(AssetConfig.Item _item, MDele.MCallback _callback)
        {
            string tPath = Cf.URL_RES_BASE + _item.p;
            // The cache check only feeds the log line. The load below uses the same URL and
            // version either way.
            bool tCached = Caching.IsVersionCached(tPath, _item.v);
            UtilG.Log("场景是否缓存  cached = " + tCached + ", tPath = " + tPath + ", item.v = " + _item.v);

            // LoadFromCacheOrDownload returns the cached bundle when this URL and version pair is
            // already cached, and otherwise downloads and caches it under _item.v.
            WWW tWWW = WWW.LoadFromCacheOrDownload(Cf.URL_RES_BASE + _item.p, _item.v);
            yield return tWWW;
            // On error the callback still runs and mSceneAssetBundle keeps whatever it held
            // before, so the callback cannot tell success from failure through this method.
            if (!string.IsNullOrEmpty(tWWW.error))
            {
                UtilG.LogWarning("场景加载失败... error = " + tWWW.error + ", path = " + _item.p);
                if (_callback != null)
                {
                    _callback();
                }
            }
            else
            {
                if (_callback != null)
                {
                    // The bundle is stored only when a callback was supplied.
                    // ReleaseSceneAssetBundle unloads it later.
                    mSceneAssetBundle = null;
                    mSceneAssetBundle = tWWW.assetBundle;
                    _callback();
                }
            }
            // Disposing the WWW does not unload the AssetBundle taken from it. That bundle stays
            // loaded until ReleaseSceneAssetBundle runs.
            tWWW.Dispose();
            tWWW = null;
        }

        /// <summary>
        /// 释放场景的AssetBundle.
        /// </summary>
        public void ReleaseSceneAssetBundle()
        {
            if (mSceneAssetBundle != null)
            {
                // Unload(false) frees the bundle while objects already loaded from it stay alive.
                // The field is not cleared afterwards.
                mSceneAssetBundle.Unload(false);
            }
        }

        /// <summary>
        /// 加载完整版资源.
        /// 1、如果非完整版资源，则提示下载完整版.
        /// </summary>
        /// <param name="_callback">Callback.</param>
        public void LoadFullRes(MDele.MCallback _callback)
        {
            UtilG.Log("Cf.needUseFirst = " + Cf.needUseFirst + ", PlayerPrefs.GetInt(AssetUpdate.PLAYERPREF_FIRST, 0) = " + PlayerPrefs.GetInt("TW_FISRT_OPEN", 0));

            // Either condition counts as already full: needUseFirst is false, or the PlayerPrefs
            // key holds 2. In both cases the callback runs immediately and nothing is shown.
            if (!Cf.needUseFirst || PlayerPrefs.GetInt("TW_FISRT_OPEN", 0) == 2)
            {
                UtilG.Log("LoadFullRes 资源包已经是完整版了...");
                if (_callback != null)
                {
                    _callback();
                }
                return;
            }

            // The key and flag are written before the prompt appears, so any later call takes the
            // early exit even if the download started below never completes.
            PlayerPrefs.SetInt("TW_FISRT_OPEN", 2);
            Cf.needUseFirst = false;

            UtilG.Log("开始下载完整包");

            UMain tUMain = UI.instance.uMain;
            tUMain.InitAssetUI();

            // Hides the guide, home menu and home info windows and disables the scene camera while
            // the download UI is on screen. Passing true after completion restores them.
            SetShowWhenLoadFullRes(false);

            // Nested callbacks run in this order: the user accepts the prompt, the downloading UI
            // shows, AssetUpdate.Create runs the update, the completion dialog shows, then the
            // hidden UI is restored. After that the download UI and boot background are removed,
            // _callback runs, and a background download starts if an AssetUpdate instance exists.
            tUMain.uAsset.ShowGoToFullRes(() =>
                                          {
                tUMain.uAsset.ShowDownloading();
                AssetUpdate.Create(instance, () => 
                                   {
                    UtilG.Log("CharHeadClick 资源加载完毕.");
                    tUMain.uAsset.ShowDownloadCompleted(() => 
                                                        {
                        SetShowWhenLoadFullRes(true);
                        Cf.needUseFirst = false;
                        if (tUMain.uAsset != null)
                        {
                            tUMain.uAsset.RemoveDownload();
                        }
                        tUMain.RemoveUBootBg();
                        if (_callback != null)
                        {
                            _callback();
                        }

                        if (AssetUpdate.inst != null)
                        {
                            AssetUpdate.inst.StartBackgroundDownload();
                        }
                    });
                });
            });
        }

        /// <summary>
        /// SetShowWhenLoadFullRes.
        /// </summary>
        /// <param name="_show">If set to <c>true</c> show.</param>
        void SetShowWhenLoadFullRes(bool _show)
        {
            UMain tUMain = UI.instance.uMain;
            // Each window is touched only when it exists. The scene camera has no null check, so
            // Cam.instance and its cameraScene must exist whenever this runs.
            if (tUMain.uGuide != null)
            { 
                tUMain.uGuide.active = _show;
            }
            if (tUMain.uWinGuide != null)
            { 
                tUMain.uWinGuide.active = _show; 
            }
            if (tUMain.uHomeMenu != null)
            { 
                tUMain.uHomeMenu.active = _show;
            }
            if (tUMain.uHomeInfo != null)
            { 
                tUMain.uHomeInfo.active = _show;
            }
            if (tUMain.uHomeInfo != null)
            { 
                tUMain.uHomeInfo.active = _show;
            }
            Cam.instance.cameraScene.enabled = _show;
        }

        /// <summary>
        /// 修复数据库.
        /// </summary>
        /// <param name="_callback">Callback.</param>
        public void RepairDB(MDele.MCallback _callback)
        {
            // No repair happens here. The callback runs immediately when it is not null.
            if (_callback != null)
            {
                _callback();
            }
        }

        /// <summary>
        /// For each item, in order, this drops any cached and local copies, downloads a fresh
        /// bundle from the server, and writes its first object's bytes as a .bytes file under
        /// clientAssetDirPath. Each item waits on its own WWW before the next one starts.
        /// </summary>
        IEnumerator RepaireDBInternal(List<AssetConfig.Item> _itemList, MDele.MCallback _callback)
        {
            for (int i = 0; i < _itemList.Count; i++)
            {
                AssetConfig.Item tItem = _itemList[i];

                string tClientPath = Cf.clientAssetDirPath + tItem.p;
                // Only .unity3d paths already cached at this version are touched. The bundle is
                // loaded again with a crc argument of uint.MaxValue, awaited, and disposed at
                // once.
                if (tClientPath.EndsWith(".unity3d") && Caching.IsVersionCached(tClientPath, tItem.v))
                {
                    WWW tClearWWW = WWW.LoadFromCacheOrDownload(tClientPath, tItem.v, uint.MaxValue);
                    yield return tClearWWW;
                    tClearWWW.Dispose();
                    tClearWWW = null;
                }

                // The local file at the item's p path is deleted before the fresh download begins.
                if (System.IO.File.Exists(tClientPath))
                {
                    System.IO.File.Delete(tClientPath);
                }

                WWW tWWW = new WWW(Cf.URL_RES_BASE + tItem.p);
                Debug.Log("url = " + tWWW.url);
                yield return tWWW;
                // A failed download is only logged. The loop moves on to the next item, and the
                // callback still runs at the end.
                if (!string.IsNullOrEmpty(tWWW.error))
                {
                    UtilG.LogWarning("读取资源异常 tWWW.error = " + tWWW.error + ", tWWW.url = " + tWWW.url);
                }
                else
                {
                    // The target path comes from n with '&' read as a directory separator. For
                    // example, "db&unit.unity3d" becomes "db/unit.bytes", written under
                    // Cf.clientAssetDirPath.
                    string tItemPath = tItem.n.Replace(".unity3d", ".bytes");
                    tItemPath = tItemPath.Replace('&', '/');

                    string tToPath = Cf.clientAssetDirPath + tItemPath;

                    System.IO.FileInfo tFileInfo = new System.IO.FileInfo(tToPath);
                    // Missing directories are created first, because File.WriteAllBytes throws
                    // when the target directory does not exist.
                    if (!System.IO.Directory.Exists(tFileInfo.DirectoryName))
                    {
                        System.IO.Directory.CreateDirectory(tFileInfo.DirectoryName);
                    }

                    AssetBundle tAssetBundle = tWWW.assetBundle;
                    // The bundle must hold a TextAsset as its first loaded object. The as cast
                    // yields null for any other type, and reading bytes from it would then throw.
                    TextAsset tTextAsset = tAssetBundle.LoadAll()[0] as TextAsset;
                    byte[] tBytes = tTextAsset.bytes;
                    File.WriteAllBytes(tToPath, tBytes);

                    if (tAssetBundle != null)
                    {
                        // Unload(true) also destroys the TextAsset, which is why its bytes are
                        // copied to disk first.
                        tAssetBundle.Unload(true);
                    }

                    // The file hash is computed and logged only. Nothing here compares it with an
                    // expected value.
                    string tResultMD5 = UtilHash.GetFileHash(tToPath);
                    Debug.Log("tResultMD5 = " + tResultMD5);
                }
                tWWW.Dispose();
            }

            Debug.Log("数据库修复完毕...." + "_itemList.Count = " + _itemList.Count);
            if (_callback != null)
            {
                _callback();
            }
        }

        /// <summary>
        /// 获取资源.
        /// </summary>
        /// <param name="_path">Path.</param>
        /// <param name="_type">Type.</param>
        /// <param name="_group">Group.</param>
        public Ref GetRef(string _path, Type _type, AssetType _group)
        {
            // Returns the shared Ref for a path, creating and registering it on first request. A
            // second request for the same path with a different type logs an error and returns
            // null, so callers must check for null. The count is not raised here; GetAsset or Add
            // does that.
            Ref rm = null;
            if (mDic.ContainsKey(_path))
            {
                Ref srcRef = mDic [_path];
                if (srcRef.type == _type)
                {
                    rm = srcRef;
                }
                else
                {
                    UtilG.LogError("警告:::::同路径资源使用出现混乱. 请复制出一份.  _path = " + _path + ", _type =" + _type + ", srcType = " + srcRef.type);
                }
            }
            else
            {
                // Create runs Ref.Init straight away, which resolves the format and item info.
                // assetConfig must therefore be filled before any external path is requested, or
                // the Ref keeps no item info.
                rm = Ref.Create(this, _path, _type, _group);
                mDic.Add(_path, rm);
            }
            return rm;
        }

        /// <summary>
        /// 释放内存.
        /// </summary>
        public void UnloadUnusedAssets()
        {
            // Zero-count Refs are collected first and released afterwards, because Release removes
            // entries from mDic and removing during the foreach would throw
            // InvalidOperationException.
            List<Ref> tRefs = new List<Ref>();
            foreach (KeyValuePair<string, Ref> temp in mDic)
            {
                Ref val = temp.Value;
                if (val.counter <= 0)
                {
                    tRefs.Add(val);
                }
            }

            int tCount = tRefs.Count;
            for (int i = 0; i < tCount; i++)
            {
                // Release on a count of 0 keeps it at 0 and then drops or unloads the asset
                // according to that Ref's two auto-dispose flags.
                tRefs[i].Release();
            }
        }

        /// <summary>
        /// StartLoadResourcesAsync.
        /// </summary>
        /// <param name="_ref">Ref.</param>
        /// <param name="_info">Info.</param>
        void StartLoadResourcesAsync(Ref _ref, AssetConfig.Item _info)
        {
            // BeginLoad calls this only while the Ref's step is Begin, so one Ref starts at most
            // one Resources coroutine until its step is reset.
            StartCoroutine(LoadResourcesAsync(_ref, _info));
        }

        /// <summary>
        /// LoadResourcesAsync.
        /// </summary>
        /// <param name="_ref">Ref.</param>
        /// <param name="_info">Info.</param>
        IEnumerator LoadResourcesAsync(Ref _ref, AssetConfig.Item _info)
        {
            // Step becomes Progress before the first yield. StartCoroutine runs up to that yield
            // synchronously, so a second BeginLoad in the same frame already sees Progress and
            // does nothing.
            _ref.loadStep = LoadStep.Progress;

            ResourceRequest tRef = Resources.LoadAsync(_info.p, _ref.type);
            yield return tRef;
            // asset is null when the path or type is not found under Resources. End listeners
            // still fire, so callbacks must check the asset.
            _ref.asset = tRef.asset;
            tRef = null;
            _ref.loadStep = LoadStep.End;
            _ref.ProcessListener(ListenerType.End);
            // Clearing after End also removes Progress listeners, which ProcessListener otherwise
            // keeps.
            _ref.ClearAllListener();
        }

        /// <summary>
        /// StartLoadCacheDownload.
        /// 因非粒子资源量大，故重新封装.
        /// </summary>
        /// <param name="_ref">Ref.</param>
        /// <param name="_assetInfo">AssetInfo.</param>
        public void StartLoadCacheDownload(Ref _ref, AssetConfig.Item _assetInfo)
        {
            StartCoroutine(LoadCacheDownload(_ref, _assetInfo));
        }
        /// <summary>
        /// LoadCacheDownload.
        /// </summary>
        /// <param name="_ref">Ref.</param>
        /// <param name="_assetInfo">AssetInfo.</param>
        IEnumerator LoadCacheDownload(Ref _ref, AssetConfig.Item _assetInfo)
        {
            // Same Progress rule as the Resources coroutine. A null _assetInfo, left when Init
            // found no item, skips straight to End with the asset unset.
            _ref.loadStep = LoadStep.Progress;

            if (_assetInfo != null)
            {
                // All particles share one bundle held on RgParticle.instance.mainAssetBundle. The
                // first particle load downloads it and keeps it open, and later particle Refs load
                // by name from it without another download. Each particle Ref's n is the last path
                // segment set in Init.
                if (_ref.assetGroup == AssetType.Particle)
                {
                    if (RgParticle.instance.mainAssetBundle != null)
                    {
                        _ref.asset = RgParticle.instance.mainAssetBundle.Load(_assetInfo.n, _ref.type);
                    }
                    else
                    {
                        string tPath = Cf.URL_RES_BASE + _assetInfo.p;
                        int tVersion = _assetInfo.v;
                        WWW tWWW = WWW.LoadFromCacheOrDownload(tPath, tVersion);
                        // Low thread priority lowers the priority of the bundle's decompression
                        // work for this request.
                        tWWW.threadPriority = ThreadPriority.Low;
                        yield return tWWW;
                        // On error the asset stays null and mainAssetBundle stays null, so the
                        // next particle load tries the download again. End listeners still fire.
                        if (!string.IsNullOrEmpty(tWWW.error))
                        {
                            UtilG.Log("twww.urlerror = " + tWWW.url + ", tWWW.error = " + tWWW.error + ", _name = " + _assetInfo.n + ", tPath = " + tPath);
                            tWWW.Dispose();
                            tWWW = null;
                        }
                        else
                        {
                            RgParticle.instance.mainAssetBundle = tWWW.assetBundle;
                            _ref.asset = RgParticle.instance.mainAssetBundle.Load(_assetInfo.n, _ref.type);
                            tWWW.Dispose();
                            tWWW = null;
                        }
                    }
                }
                else
                {
                    string tPath = string.Empty;
                    // The StreamAssets format reads from the streaming-assets base URL, and every
                    // other format reads from the remote base URL. Both go through the same
                    // versioned cache.
                    if (_ref.format == Format.WWW_AssetBundle_StreamAssets)
                    {
                        tPath = Cf.URL_RES_BASE_STREAM_ASSET_DIR + _assetInfo.p;
                    }
                    else
                    {
                        tPath = Cf.URL_RES_BASE + _assetInfo.p;
                    }
                    int tVersion = _assetInfo.v;
                    // Derives the asset name from n. For example, "Model&Hero&Sword.unity3d"
                    // becomes "Model&Hero&Sword", then "Sword", which is the name loaded from the
                    // bundle.
                    string tName = _assetInfo.n.Replace(".unity3d", string.Empty);
                    tName = tName.Substring(tName.LastIndexOf('&') + 1);

                    WWW tWWW = WWW.LoadFromCacheOrDownload(tPath, tVersion);
                    tWWW.threadPriority = ThreadPriority.Low;
                    yield return tWWW;if (!string.IsNullOrEmpty(tWWW.error))
                    {
                        UtilG.Log("twww.urlerror = " + tWWW.url + ", tWWW.error = " + tWWW.error + ", _name = " + tName);
                        tWWW.Dispose();
                        tWWW = null;
                    }
                    else
                    {
                        AssetBundle tAssetBundle = tWWW.assetBundle;
                        // tName no longer contains '&' after the earlier step, so LastIndexOf
                        // returns -1 and Substring(0) keeps it unchanged: "Sword" stays "Sword".
                        string tAssetName = tName.Substring(tName.LastIndexOf('&') + 1);
                        _ref.asset = tAssetBundle.Load(tAssetName, _ref.type);
                        // Unload(false) closes the bundle right after its one asset is loaded,
                        // while that asset stays usable. Each non-particle Ref therefore opens and
                        // closes its own bundle.
                        tAssetBundle.Unload(false);
                        tAssetBundle = null;
                        tWWW.Dispose();
                        tWWW = null;
                    }
                }
            }

            // End listeners fire but the list is not cleared here. ProcessListener removes the End
            // listeners, while Progress listeners remain registered.
            _ref.loadStep = LoadStep.End;
            _ref.ProcessListener(ListenerType.End);
        }
        
        

        /// <summary>
        /// ChkExist.
        /// 检查资源是否存在.
        /// </summary>
        /// <param name="_path">Path.</param>
        /// <param name="_group">Group.</param>
        /// <param name="_type">Type.</param>
        public bool ChkExist(string _path, AssetType _group, Type _type)
        {
            // Paths that are non-empty and do not start with "external" return true without any
            // lookup. Only external paths are checked against assetConfig.
            bool rm = false;
            if (string.IsNullOrEmpty(_path))
            {
                rm = false;
            }
            else if (_path.StartsWith("external"))
            {
                string tPath = _path.Substring("external".Length);
                string tResKey = string.Empty;
                switch (_group)
                {
                    // UIAtlas, and any group not listed, leaves tResKey empty, so the method
                    // returns false for it.
                    case AssetType.UIAtlas              : break;
                    case AssetType.UITexture: tResKey   = AssetConfig.RES_UITEXTURE;break;
                    case AssetType.ModelGo: tResKey     = AssetConfig.RES_MODEL;break;
                    case AssetType.ModelTex: tResKey    = AssetConfig.RES_MODEL;break;
                    case AssetType.ModelAnim: tResKey   = AssetConfig.RES_MODEL;break;
                }

                if (string.IsNullOrEmpty(tResKey))
                {
                    return false;
                }
                List<AssetConfig.Item> tItemList = assetConfig.dic[tResKey];
                // Builds the config name for a linear search over n. For example,
                // "externalModel/Hero" becomes "Model/Hero", then "Model&Hero.unity3d".
                tPath = tPath.Replace('/', '&') + ".unity3d";
                for (int i = 0, iMax = tItemList.Count; i < iMax; i++)
                {
                    AssetConfig.Item temp = tItemList[i];
                    if (tPath.Equals(temp.n))
                    {
                        rm = true;
                        break;
                    }
                }
            }
            else
            {
                rm = true;
            }
            return rm;
        }
        
        
        /// <summary>
        /// 加载资源.
        /// </summary>
        public class Ref
        {
            /// <summary>
            /// RgAsset.
            /// </summary>
            private RgAsset mRgAsset;

            /// <summary>
            /// 引用计数.
            /// </summary>
            private int mCounter = 0;

            /// <summary>
            /// Type.
            /// </summary>
            private Type mType;

            /// <summary>
            /// 资源.
            /// </summary>
            private UnityEngine.Object mAsset;

            /// <summary>
            /// 使用功能类型标示.
            /// </summary>
            private FunctionKindFlag mFunctionKindFlag = FunctionKindFlag.Undefined;
            public ResourceRequest resRequest;

            /// <summary>
            /// 加载类型.
            /// </summary>
            private Format mFormat;

            /// <summary>
            /// 地址.
            /// </summary>
            private string mPath = string.Empty;

            /// <summary>
            /// 加载阶段.
            /// </summary>
            private LoadStep mLoadStep;

            /// <summary>
            /// 资源信息.
            /// </summary>
            private AssetConfig.Item mInfo;

            /// <summary>
            /// 资源组名.
            /// </summary>
            private AssetType mGroup;

            /// <summary>
            /// 参数.
            /// </summary>
            public object[] param;

            /// <summary>
            /// 是否自动管理内存.
            /// </summary>
            private bool mAutoRgDispose = true;

            /// <summary>
            /// 在卸载的时候是否系统自己内存回收 true为系统自动回收，false为手动回收 爱消除不要修改该值.
            /// </summary>
            private bool mAutoSysDispose = true;

            /// <summary>
            /// 监听器列表.
            /// </summary>
            private List<Listener> mListenerList = new List<Listener>();

            /// <summary>
            /// Create.
            /// </summary>
            /// <returns>The ref.</returns>
            /// <param name="_rgAsset">RgAsset.</param>
            /// <param name="_path">Path.</param>
            /// <param name="_type">Type.</param>
            /// <param name="_group">Group.</param>
            public static Ref Create(RgAsset _rgAsset, string _path, Type _type, AssetType _group)
            {
                // The private constructor means Refs come only from Create. Create sets the owner,
                // path, type and group before Init, because Init reads mPath, mGroup and mRgAsset.
                Ref tRef = new Ref();
                tRef.mRgAsset = _rgAsset;
                tRef.mPath = _path;
                tRef.mType = _type;
                tRef.mGroup = _group;
                tRef.Init();
                return tRef;
            }

            /// <summary>
            /// Ref.
            /// </summary>
            private Ref()
            {
            }
            
            /// <summary>
            /// 内容数量  get引用计数.
            /// </summary>
            /// <value>引用计数.</value>
            public int counter
            {
                get { return mCounter; }
            }

            /// <summary>
            /// 资源来源. get 地址.
            /// </summary>
            /// <value>地址.</value>
            public string path
            {
                get { return mPath; }
            }
            
            /// <summary>
            /// get Type.
            /// </summary>
            /// <value>Type.</value>
            public Type type
            {
                get { return mType; }
            }

            /// <summary>
            /// get set 资源.
            /// </summary>
            /// <value>The asset.</value>
            public UnityEngine.Object asset
            {
                get { return mAsset; }
                set { mAsset = value; }
            }

            /// <summary>
            /// get 是否自动管理内存.
            /// </summary>
            /// <value><c>true</c> 管理内存；otherwise, <c>false</c>.</value>
            public bool autoRgDispose
            {
                get { return mAutoRgDispose; }
                // Both flags start as true. Release removes the Ref from mDic when either flag is
                // true, and it explicitly unloads textures and clips only when this one is true.
                set { mAutoRgDispose = value; }
            }

            /// <summary>
            /// get set 在卸载的时候是否系统自己内存回收 爱消除不要修改该值.
            /// </summary>
            /// <value><c>true</c> 自动回收
            /// <c>false</c> 手动回收.</value>	
            public bool autoSysDispose
            {
                get { return mAutoSysDispose; }
                set { mAutoSysDispose = value; }
            }

            /// <summary>
            /// get set 使用功能类型标示.
            /// </summary>
            /// <value>使用功能类型标示.</value>
            public FunctionKindFlag functionKindFlag
            {
                get { return mFunctionKindFlag; }
                set { mFunctionKindFlag = value; }
            }

            /// <summary>
            /// get加载类型.
            /// </summary>
            /// <value>加载类型.</value>
            public Format format
            {
                get { return mFormat; }
            }

            /// <summary>
            /// 加载阶段.
            /// </summary>
            /// <value>加载阶段.</value>
            public LoadStep loadStep
            { 
                get { return mLoadStep; }
                // Starts at Begin because Begin is the enum's first member. The load coroutines
                // move it to Progress and then End.
                set { mLoadStep = value; }
            }

            /// <summary>
            /// 资源组类型.
            /// </summary>
            /// <value>The m group.</value>
            public AssetType assetGroup
            {
                get { return mGroup; }
            }

            /// <summary>
            /// 初始.
            /// </summary>
            void Init()
            {
                // 静态资源
                if (!string.IsNullOrEmpty(mPath) && mPath.StartsWith("internal"))
                {
                    // The prefix picks the format. "internal" means a synchronous Resources.Load
                    // of the remainder, so "internalUI/Icon" loads Resources path "UI/Icon". A
                    // path with no known prefix leaves mFormat Undefined and mInfo null, and
                    // BeginLoad then matches no case and fires nothing.
                    mFormat = Format.Resource;
                    mInfo = new AssetConfig.Item();
                    mInfo.p = mPath.Substring("internal".Length);
                }
                else if (!string.IsNullOrEmpty(mPath) && mPath.StartsWith("async_internal"))
                {
                    // "async_internal" does not start with "internal", so such paths reach this
                    // branch rather than the first one.
                    mFormat = Format.Resource_Async;
                    mInfo = new AssetConfig.Item();
                    mInfo.p = mPath.Substring("async_internal".Length);
                }
                // WWW
                else if (!string.IsNullOrEmpty(mPath) && mPath.StartsWith("external"))
                {
                    mFormat = Format.WWW_AssetBundle;
                    string tPath = mPath.Substring("external".Length);
                
                    string tResKey = string.Empty;
                    switch (mGroup)
                    {
                        // Maps the group to a config list key. Groups not listed leave the key
                        // empty, so the guarded block below is skipped and mInfo stays null.
                        case AssetType.UIAtlas          : tResKey = AssetConfig.RES_UIATLAS;break;
                        case AssetType.UITexture        : tResKey = AssetConfig.RES_UITEXTURE;break;
                        case AssetType.ModelGo          : tResKey = AssetConfig.RES_MODEL;break;
                        case AssetType.ModelTex         : tResKey = AssetConfig.RES_MODEL;break;
                        case AssetType.ModelAnim        : tResKey = AssetConfig.RES_MODEL;break;
                        case AssetType.Scene            : tResKey = AssetConfig.RES_SCENE;break;
                        case AssetType.SceneTex         : tResKey = AssetConfig.RES_LIGHTMAP;break;
                        case AssetType.Sound            : tResKey = AssetConfig.RES_SOUND;break;
                        case AssetType.HomeBuilding     : tResKey = AssetConfig.RES_HOME_BUILDING;break;
                        case AssetType.Particle         : tResKey = AssetConfig.RES_PARTICLE;break;
                    }
                    if (mGroup == AssetType.Particle)
                    {
                        Debug.Log("path = " + tPath);
                    }
                    // Every guard must pass. Otherwise mInfo stays null, a warning is logged, and
                    // a later load ends with a null asset.
                    if (!string.IsNullOrEmpty(tResKey) && mRgAsset != null && mRgAsset.assetConfig != null && mRgAsset.assetConfig.dic != null)
                    {
                        List<AssetConfig.Item> tItemList = mRgAsset.assetConfig.dic[tResKey];
                        if (mGroup == AssetType.Particle)
                        {
                            // A particle Ref takes the first item in the particle list, so its p
                            // and v point at the shared particle bundle. n is set on the value
                            // returned by UtilG.Clone rather than on tItemList[0]. For example,
                            // "Particle/Fire" gives n "Fire".
                            mInfo = UtilG.Clone(tItemList[0]) as AssetConfig.Item;
                            mInfo.n = tPath.Substring(tPath.LastIndexOf('/') + 1);
                            Debug.LogWarning("mInfo.path = " + mInfo.p + ", mInfo.n = " + mInfo.n + ", mInfo.v = " + mInfo.v);
                        }
                        else
                        {
                            // A non-particle path, such as "Model/Hero", becomes
                            // "Model&Hero.unity3d". The first item with an equal n wins, and no
                            // match leaves mInfo null.
                            tPath = tPath.Replace('/', '&') + ".unity3d";
                            for (int i = 0, iMax = tItemList.Count; i < iMax; i++)
                            {
                                AssetConfig.Item temp = tItemList[i];
                                if (tPath.Equals(temp.n))
                                {
                                    mInfo = temp;
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(mPath) && mPath.StartsWith("internal"))
                {
                    // This branch uses the StreamAssets format with a fixed version 3. Here tPath
                    // "UI/Icon" gives n "Stream&UI&Icon.unity3d" and p
                    // "UI/Stream&UI&Icon.unity3d".
                    mFormat = Format.WWW_AssetBundle_StreamAssets;
                    mInfo = new AssetConfig.Item();
                    string tPath = mPath.Substring("internal".Length);
                    // mPath待加载的资产的名称name，与mPath略不同
                    string tFileName = "Stream&" + tPath.Replace('/', '&') + ".unity3d";
                    mInfo.n = tFileName;
                    mInfo.p = tPath.Substring(0, tPath.LastIndexOf('/') + 1) + tFileName;
                    mInfo.v = 3;
                }
                // Missing item info is only logged. The Ref is still returned and stored by
                // GetRef.
                if (mInfo == null)
                {
                    UtilG.LogWarning("Init 未找到资源信息, mPath = " + mPath + ", type = " + type);
                }
            }

            

            /// <summary>
            /// BeginLoad.
            /// </summary>
            public void BeginLoad()
            {
                // Acts on mLoadStep: Begin starts loading, Progress does nothing because listeners
                // wait for the running coroutine, and End replays End listeners at once. Register
                // listeners before calling. A listener added after End fires only on the next
                // BeginLoad. The reference count is never changed here.
                switch (mFormat)
                {
                    case Format.Resource:
                        if (mLoadStep == LoadStep.Begin)
                        {
                            ProcessListener(ListenerType.Begin);
                            // Begin listeners, the load itself and End listeners all run inside
                            // this one call, so callers see the asset as soon as BeginLoad
                            // returns.
                            mAsset = Resources.Load(mInfo.p, type);
                            mLoadStep = LoadStep.End;
                            ProcessListener(ListenerType.End);
                            ClearAllListener();
                        }
                        else if (mLoadStep == LoadStep.End)
                        {
                            ProcessListener(ListenerType.End);
                            ClearAllListener();
                        }
                        break;
                    
                    case Format.Resource_Async:
                        if (mLoadStep == LoadStep.Begin)
                        {
                            ProcessListener(ListenerType.Begin);
                            // The coroutine, not this branch, sets the step to Progress and later
                            // to End.
                            mRgAsset.StartLoadResourcesAsync(this, mInfo);
                        }
                        else if (mLoadStep == LoadStep.End)
                        {
                            ProcessListener(ListenerType.End);
                            ClearAllListener();
                        }
                        break;

                    case Format.WWW_AssetBundle_StreamAssets:
                        if (mLoadStep == LoadStep.Begin)
                        {
                            ProcessListener(ListenerType.Begin);
                            mRgAsset.StartLoadCacheDownload(this, mInfo);
                        }
                        else if (mLoadStep == LoadStep.Progress)
                        {
                        }
                        else if (mLoadStep == LoadStep.End)
                        {
                            // Bundle formats do not clear the list after replaying End, so
                            // Progress listeners stay registered.
                            ProcessListener(ListenerType.End);
                        }
                        break;
                        
                    case Format.WWW_AssetBundle:
                        if (mLoadStep == LoadStep.Begin)
                        {
                            ProcessListener(ListenerType.Begin);
                            mRgAsset.StartLoadCacheDownload(this, mInfo);
                        }
                        else if (mLoadStep == LoadStep.Progress)
                        {
                        }
                        else if (mLoadStep == LoadStep.End)
                        {
                            ProcessListener(ListenerType.End);
                        }
                        break;
                    
                    case Format.Resource_Other_Async:
                        if (mLoadStep == LoadStep.Begin)
                        {
                            ProcessListener(ListenerType.Begin);
                            // Loads synchronously from mInfo.p and follows the same Begin, End and
                            // clear sequence as the Resources case.
                            mAsset = Resources.LoadAssetAtPath(mInfo.p, type);
                            mLoadStep = LoadStep.End;
                            ProcessListener(ListenerType.End);
                            ClearAllListener();
                        }
                        else if (mLoadStep == LoadStep.End)
                        {
                            ProcessListener(ListenerType.End);
                            ClearAllListener();
                        }
                        break;
                }
            }

            /// <summary>
            /// 添加监听器.
            /// </summary>
            /// <param name="_type">Type.</param>
            /// <param name="_callback">Callback.</param>
            public void RegisterListener(ListenerType _type, MDele.MCallbackRef _callback)
            {
                // A listener with the same type and an equal delegate (same method and target) is
                // ignored, so registering twice still fires once.
                bool tHas = false;
                foreach (Listener temp in mListenerList)
                {
                    if (temp.Compare(_type, _callback))
                    {
                        tHas = true;
                        break;
                    }
                }

                if (!tHas)
                {
                    Listener tNewListener = Listener.Create(this, _type, _callback);
                    mListenerList.Add(tNewListener);
                }
            }

            /// <summary>
            /// 清空监听表.
            /// </summary>
            public void ClearAllListener()
            {
                mListenerList.Clear();
            }

            /// <summary>
            /// 处理监听者.
            /// </summary>
            /// <param name="_type">Type.</param>
            public void ProcessListener(ListenerType _type)
            {
                // Matching listeners are copied first, so callbacks may register listeners or call
                // BeginLoad without disturbing the loop over mListenerList.
                List<Listener> tDeleList = new List<Listener>();
                int iMax = mListenerList.Count;
                for (int i = 0; i < iMax; i++)
                {
                    Listener temp = mListenerList[i];
                    if (temp.lisType == _type)
                    {
                        tDeleList.Add(temp);
                    }
                }

                foreach (Listener temp in tDeleList)
                {
                    // Begin and End listeners are removed before their callback runs, which makes
                    // them one-shot. Progress listeners stay for later calls.
                    if (temp.lisType != ListenerType.Progress)
                    {
                        mListenerList.Remove(temp);
                    }
                    temp.Process();
                }
            }

            /// <summary>
            /// 增加计数.
            /// </summary>
            public void Add()
            {
                // GetAsset(true) also calls this, so each such GetAsset call must be paired with
                // one Release.
                mCounter++;
            }
            
            /// <summary>
            /// 减少计数.
            /// Refs自动回收空间.
            /// </summary>
            public void Release()
            {
                // Decrements and clamps at zero. A count of 1 becomes 0 and takes the release
                // path. A count of 0 becomes -1, is clamped back to 0, and takes the release path
                // again.
                mCounter = Mathf.Max(0, mCounter -= 1);
                if (mCounter <= 0)
                {
                    // Either flag drops the entry from the shared dictionary, so the next GetRef
                    // creates a fresh Ref. With both flags false the Ref and its asset stay in
                    // mDic, and each UnloadUnusedAssets releases it again.
                    if (mAutoRgDispose || mAutoSysDispose)
                    {
                        if (mRgAsset.mDic.ContainsKey(mPath))
                        {
                            mRgAsset.mDic.Remove(mPath);
                        }
                    }

                    // 开发者自行控制需要释放内存的地方.
                    if (mAutoRgDispose)
                    {
                        // Only these types are unloaded explicitly. For a GameObject asset, only
                        // the texture of an attached UIAtlas is unloaded, and the GameObject
                        // reference itself is just dropped.
                        if (mType == typeof(Texture) || mType == typeof(Texture2D)
                            || mType == typeof(AudioClip)
                            || mType == typeof(AnimationClip)
                            || mType == typeof(RuntimeAnimatorController))
                        {
                            Resources.UnloadAsset(mAsset);
                        }

                        if (mType == typeof(GameObject))
                        {
                            GameObject tGo = mAsset as GameObject;
                            if (tGo != null)
                            {
                                UIAtlas tUIAtlas = tGo.GetComponent<UIAtlas>();
                                if (tUIAtlas != null)
                                {
                                    Texture tTexture = tUIAtlas.texture;
                                    if (tTexture != null)
                                    {
                                        Resources.UnloadAsset(tTexture);
                                    }
                                }
                            }
                        }

                        mAsset = null;
                    }

                    // 系统自动管理内存.
                    if (mAutoSysDispose)
                    {
                        // Only drops the reference. No explicit unload is done for this flag.
                        mAsset = null;
                    }
                }
            }
            
            
            /// <summary>
            /// 获得资源.
            /// </summary>
            /// <param name="_addRef">If set to <c>true</c> add ref.</param>
            public UnityEngine.Object GetAsset(bool _addRef = true)
            {
                // By default this adds a reference. Pass false to read without counting. The
                // result is null while loading, after a failed load, or after a release.
                if (_addRef)
                {
                    Add();
                }

                return mAsset;
            }

            /// <summary>
            /// 如果引用计数等于0则设置该预设为空.
            /// </summary>
            public void TrySetAssetNull()
            {
                // Clears the asset only at zero count. The Ref stays in mDic with its load step,
                // so a later BeginLoad at End fires End listeners with a null asset.
                if (mCounter <= 0)
                {
                    mAsset = null;
                }
            }
        }

        /// <summary>
        /// 监听器.
        /// </summary>
        public class Listener
        {
            /// <summary>
            /// 监听器类型.
            /// </summary>
            public ListenerType lisType = ListenerType.End;
            
            /// <summary>
            /// mResourceLoad.
            /// </summary>
            private Ref mMRes;

            /// <summary>
            /// 完成后回调.
            /// </summary>
            private MDele.MCallbackRef mCallback;

            /// <summary>
            /// Listener.
            /// </summary>
            public Listener()
            {
            }

            /// <summary>
            /// Create the specified _res, _type and _callback.
            /// </summary>
            /// <param name="_res">Res.</param>
            /// <param name="_type">Type.</param>
            /// <param name="_callback">Callback.</param>
            public static Listener Create(Ref _res, ListenerType _type, MDele.MCallbackRef _callback)
            {
                Listener rm = new Listener();
                rm.mMRes = _res;
                rm.lisType = _type;
                rm.mCallback = _callback;

                return rm;
            }

            /// <summary>
            /// Compare the specified _type and _callback.
            /// </summary>
            /// <param name="_type">Type.</param>
            /// <param name="_callback">Callback.</param>
            public bool Compare(ListenerType _type, MDele.MCallbackRef _callback)
            {
                // Delegate equality compares target and method, so two lambdas with the same body
                // but created separately are different listeners.
                return _type == lisType && _callback == mCallback;
            }

            /// <summary>
            /// 处理监听产生的状态方法.
            /// </summary>
            public void Process()
            {
                if (mCallback != null)
                {
                    // Passes the owning Ref, so a callback reads the loaded asset and load step
                    // from it.
                    mCallback(mMRes);
                }
            }
        }

        /// <summary>
        /// PreLoadAsset.
        /// </summary>
        public class PreLoadAsset
        {
            public Type mType;
            public AssetType group;

            public bool mAutoRg;

            public bool mAutoSys;
            public string mPath = string.Empty;

            /// <summary>
            /// Create the specified _path, _type, _group and _autoRg.
            /// </summary>
            /// <param name="_path">Path.</param>
            /// <param name="_type">Type.</param>
            /// <param name="_group">Group.</param>
            /// <param name="_autoRg">If set to <c>true</c> auto rg.</param>
            public static PreLoadAsset Create(string _path, Type _type, AssetType _group, bool _autoRg = false, bool _autoSys = false)
            {
                // Holds a path, type, group and two dispose flags. Both flags default to false
                // here, whereas a new Ref starts with both true.
                PreLoadAsset preLoadAsset = new PreLoadAsset();
                preLoadAsset.mPath = _path;
                preLoadAsset.mType = _type;
                preLoadAsset.group = _group;
                preLoadAsset.mAutoRg = _autoRg;
                preLoadAsset.mAutoSys = _autoSys;
                return preLoadAsset;
            }
        }

        /// <summary>
        /// 监听器类型.
        /// </summary>
        public enum ListenerType
        {
            /// <summary>
            /// 开始.
            /// </summary>
            Begin,
            /// <summary>
            /// 中间状态.
            /// </summary>
            Progress,
            /// <summary>
            /// 结束.
            /// </summary>
            End,
        }

        /// <summary>
        /// 使用功能类型标示.
        /// </summary>
        public enum FunctionKindFlag
        {
            /// <summary>
            /// 未定义.
            /// </summary>
            Undefined,
            /// <summary>
            /// 用于地图加载.
            /// </summary>
            ForTaskMap,
        }

        /// <summary>
        /// 场景资源初始化步骤.
        /// </summary>
        public enum AssetInitStep
        {
            /// <summary>
            /// 未定义.
            /// </summary>
            Undefined,

            /// <summary>
            /// 资源更新完成.
            /// </summary>
            UpdateComplete,

            /// <summary>
            /// 场景资源更新完成.
            /// </summary>
            AssetInitComplete,
        }

        /// <summary>
        /// 加载类型.
        /// </summary>
        public enum Format
        {
            /// <summary>
            /// 未定义.
            /// </summary>
            Undefined,

            /// <summary>
            /// 网络资产，普通.
            /// WWW来自web,屏幕资源.
            /// </summary>
            WWW,

            /// <summary>
            /// 缓存文件.
            /// </summary>
            WWW_AssetBundle,

            /// <summary>
            /// 静态.
            /// </summary>
            Resource,

            /// <summary>
            /// 静态异步方式.
            /// </summary>
            Resource_Async,

            /// <summary>
            /// WWW byte异步方式.
            /// </summary>
            Resource_Other_Async,

            /// <summary>
            /// WWW byte异步方式 从本地的StreamAssets加载.
            /// </summary>
            WWW_AssetBundle_StreamAssets,
        }

        /// <summary>
        /// 加载阶段.
        /// </summary>
        public enum LoadStep
        {
            /// <summary>
            /// 开始.
            /// </summary>
            Begin,
            /// <summary>
            /// 进行.
            /// </summary>
            Progress,
            /// <summary>
            /// 结束.
            /// </summary>
            End,
        }
    }
}
