using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace com.rg.VeldeTor {

    public class AssetUpdate : MonoBehaviour {

		#region var

        /// <summary>
        /// 第一次打开 开始加载相关的定时器  key 
        /// </summary>
        public const string PLAYERPREF_FIRST = "TW_FISRT_OPEN";
        /// <summary>
        /// Shared handle for the one-at-a-time config requests; CloseWWW disposes it before each
        /// new request and after each result is read.
        /// </summary>
        private WWW mWWW = null;

		// 服务器的配置
		public AssetConfig assetConfig = null;

		private MDele.MCallback mCompleteCallback = null;
		private RgAsset mRgAsset = null;

		// 主界面
		private UMain mUMain = null;
		private UAsset mUAsset = null;

		private bool mIsFirst = false;
		private bool mIsBg = false;
		private bool mIsDLC = false;

		// 第一次打开的配置
		private AssetConfig mFirstAssetConfig = null;

		/// <summary>
		/// One queued download. The item describes the asset, and fromSever decides whether it is
		/// fetched from the resource base URL or from StreamingAssets.
		/// </summary>
		public class Info {
			public AssetConfig.Item item = null;
			/// <summary>
			/// 从服务器下载.
			/// </summary>
			public bool fromSever = false;
			/// <summary>
			/// 后台下载  1前台   2后台
			/// </summary>
			public bool bgLoad = true;

			public static Info Create(AssetConfig.Item _item) {
				// Only d == 2 marks an item for background loading; any other value, including 1,
				// keeps it in the foreground queue.
				return new Info () { item = _item, bgLoad = (_item.d == 2) ? true : false };
			}

		}
     

        //下载更新的来源列表
        private List<Info> mDownloadList = new List<Info>();
		/// <summary>
		/// Items whose Downloading coroutine has started but not finished. Completion is reached
		/// only when both this list and mDownloadList are empty.
		/// </summary>
		private List<Info> mDownloadingList = new List<Info>();
		//缓存清理列表
		private List<Info> mCacheClearList = new List<Info>();

		/// <summary>
		/// 第一次打开 客户端配置文件对应字典  k -- p  例如：UITexture&TipImages&SysIcon.unity3d
		/// </summary>
		private Dictionary<string,AssetConfig.Item> mFirstItemDic = new Dictionary<string, AssetConfig.Item>();


        // 下载的总数量.
        private int mDownTotalCnt = 0;
		private int mLoadedTotalBytes = 0;

        /// <summary>
        /// Five concurrent download slots. A null entry means the slot is free, and
        /// ProcessDownloading starts one item per free slot.
        /// </summary>
        WWW[] mWWWDownloadArr = new WWW[5];

		private List<Info> mBgDownloadList = new List<Info>();

		#endregion

        /// <summary>
        /// Points at the most recently created instance, so later callers can reach it to call
        /// StartBackgroundDownload.
        /// </summary>
        public static AssetUpdate inst = null;

		void Update() {
			// Only slot 0 drives the sub-progress bar; the other four slots report no byte
			// progress, and progress 0..1 is scaled to 0..100.
			if (mWWWDownloadArr.Length > 0) {
                var www = mWWWDownloadArr[0];
                if (www != null && !www.isDone && mUAsset != null) {
					mUAsset.UpdateSubProgress (www.progress * 100f);
				}
			}
		}

		public static AssetUpdate Create(RgAsset _rgAsset, MDele.MCallback _callback) {
			// An existing component is destroyed before a fresh one is added, so each call
			// restarts the update with empty lists. Unity's Destroy takes effect at the end of the
			// frame.
			AssetUpdate update = _rgAsset.GetComponent<AssetUpdate> ();
			if (update != null) {
				GameObject.Destroy (update);
			}
			update = _rgAsset.gameObject.AddComponent<AssetUpdate> ();

            AssetUpdate.inst = update;

            update.mCompleteCallback = _callback;
			update.mRgAsset = _rgAsset;
			update.Init ();
			return update;
		}

		private void Init() {
			mUMain = UI.instance.uMain;
			mUAsset = mUMain.uAsset;
            mDownloadList.Clear();


			mCacheClearList.Clear ();

            mFirstItemDic.Clear();

            mLoadedTotalBytes = 0;

            // When UtilG.ChkApkChanged reports a changed package, the whole client asset directory
            // is deleted, so every local file and the local cf.txt are treated as missing below.
            if (UtilG.ChkApkChanged())
            {
                var eleDir = Cf.clientAssetDirPath;
                if (Directory.Exists(eleDir))
                {
                    Directory.Delete(eleDir, true);
                }
            }

			StartCoroutine (GetFirstConfig ());
		}


        IEnumerator GetFirstConfig() {
            CloseWWW();
            var timeStr = string.Empty;
            // first.txt is read from StreamingAssets. If it fails to load or parse,
            // mFirstAssetConfig stays null and mFirstItemDic stays empty.
            mWWW = new WWW(Cf.dirStreamingAssetsDirPath + "first.txt" + timeStr);
            yield return mWWW;
            if (!string.IsNullOrEmpty(mWWW.error)) {
                UtilG.LogWarning("读取初始包[StreamingAssets中first.txt]配置文件异常, error = " + mWWW.error);
            } else {
                UtilG.Log("读取初始包[StreamingAssets中first.txt]配置文件.");
                mFirstAssetConfig = LitJson.JsonMapper.ToObject<AssetConfig>(mWWW.text);
            }
            CloseWWW();

            if (mFirstAssetConfig != null)
            {
                foreach (var tList in mFirstAssetConfig.dic.Values)
                {
                    foreach (var tItem in tList)
                    {
                        // Items are keyed by path p, and the first entry for a path wins.
                        // Downloading later uses this map to read a server item from the package
                        // when the MD5 values match.
                        if (!mFirstItemDic.ContainsKey(tItem.p))
                        {
                            mFirstItemDic.Add(tItem.p, tItem);
                        }
                    }
                }
            }



            if (Cf.needUseFirst) {
                //录制视频需要因为有first文件，而重新下载cf.txt发生错乱(6.9版本以前的问题)
                if (0 == PlayerPrefs.GetInt(PLAYERPREF_FIRST, 0) || 1 == PlayerPrefs.GetInt(PLAYERPREF_FIRST, 0)) {
                    mIsFirst = true;
                    // Points the resource base at StreamingAssets, so any later use of
                    // Cf.URL_RES_BASE reads packaged files.
                    Cf.URL_RES_BASE = Cf.dirStreamingAssetsDirPath;

                    InitFirst();
                    yield break;
                }
            }

            Cf.URL_RES_BASE = Cf.URL_RES_BASE_CONST;
            mIsFirst = false;
            StartCoroutine(InitAssetUpdate());
        }

        /// <summary>
        /// 首次打开应用
        /// </summary>
        void InitFirst() {
            mUAsset.UpdateProgressDesc("首次打开游戏, 正在配置资源...");
            UtilG.Log("InitFirst 首次打开应用");
            foreach (var item in mFirstItemDic.Values) {
                var localFilePath = Cf.dirStreamingAssetsDirPath + string.Empty + item.p;

                // A packaged item is queued only when its bundle is not already cached at version
                // v; fromSever is false, so Downloading reads it from StreamingAssets.
                var cached = Caching.IsVersionCached(localFilePath, item.v);
                if (!cached) {
                    var info = Info.Create(item);
                    info.fromSever = false;
                    mDownloadList.Add(info);
                }
            }

            // On first open the packaged config becomes the active config. ProcessUpdateComplete
            // does not write it to cf.txt because mIsFirst is true.
            assetConfig = mFirstAssetConfig;
            ToDownload();
        }

        /// <summary>
        /// 初始化游戏资源更新流程
        /// </summary>
        IEnumerator InitAssetUpdate() {
            bool tNeedDownLoadCf = false;

            var tClientConfigPath = Cf.clientAssetDirPath + "cf.txt";
			UtilG.Log ("本地配置文件 tClientConfigPath = " + tClientConfigPath);
            if (!File.Exists(tClientConfigPath)) {
				tNeedDownLoadCf = true;
				UtilG.Log("本地配置文件不存在,需要下载");
			} else {
				{
					CloseWWW ();
					// The query string is "?v=" plus the last five digits of the current tick
					// count, so each request URL differs from the one before.
					var timeStr = DateTime.Now.Ticks.ToString();
					timeStr = "?v=" + timeStr.Substring (timeStr.Length - 5);
                    mWWW = new WWW(Cf.URL_RES_BASE + "hash.txt" + timeStr);
					yield return mWWW;
					// If hash.txt cannot be read, tNeedDownLoadCf stays false and the existing
					// local cf.txt is used as it is.
					if (!string.IsNullOrEmpty (mWWW.error)) {
						UtilG.LogWarning ("读取线上HASH.TXT异常, error = " + mWWW.error + ", mWWW.url = " + mWWW.url);
					} else {
						var tLocalHash = UtilHash.GetFileHash (tClientConfigPath);
                        UtilG.Log("读取线上HASH.TXT mWWW.path = " + mWWW.url + ", tLocalHash = " + tLocalHash + ", tSeverHash = " + mWWW.text + ", tClientConfigPath = " + tClientConfigPath);

						var tContStr = mWWW.text;
						var tContArr = tContStr.Split ('\n');

						if (tContArr.Length >= 5)
						{
                            RgAsset.instance.valueMD5DB = tContArr[1].Trim();
						    RgAsset.instance.valueMD5DBUnit = tContArr[2].Trim();
						    RgAsset.instance.valueMD5DBSkill = tContArr[3].Trim();
						    RgAsset.instance.valueMD5DBRes = tContArr[4].Trim();
						}

						if (!tLocalHash.Trim ().Equals (tContArr [0].Trim ())) {
							UtilG.Log ("本地配置文件的HASH值和线上不一致, 需要下载最新的cf.txt");
							tNeedDownLoadCf = true;
						}
					}
					CloseWWW ();
				}
			}

			AssetConfig tClientAssetConfig = null;
            if (File.Exists(tClientConfigPath)) {   //应用内的文件都是直接读出来的
				CloseWWW ();
				var timeStr = string.Empty;
                // The local file is read through WWW, with the platform prefix from
                // Cf.GetPlatPrefix, rather than with File APIs.
                mWWW = new WWW(Cf.GetPlatPrefix() + tClientConfigPath + timeStr);
				yield return mWWW;

				if (!string.IsNullOrEmpty (mWWW.error)) {
					UtilG.LogWarning ("读取本地配置文件异常, error = " + mWWW.error + ", path = " + mWWW.url);
				} else {
					UtilG.Log ("加载本地配置文件成功. ");
					tClientAssetConfig = LitJson.JsonMapper.ToObject<AssetConfig>(mWWW.text);
				}
				CloseWWW ();
			}

            AssetConfig tSeverAssetConfig = null;
			if (tNeedDownLoadCf) {
				CloseWWW ();
				var timeStr = string.Empty;
				// The cache-busting suffix is added only for http(s) bases; a local path gets no
				// query string.
				if (Cf.URL_RES_BASE.StartsWith ("http", StringComparison.OrdinalIgnoreCase)) {
					timeStr = DateTime.Now.Ticks.ToString();
					timeStr = "?v=" + timeStr.Substring (timeStr.Length - 5);
				}
                mWWW = new WWW(Cf.URL_RES_BASE + "cf.txt" + timeStr);
				yield return mWWW;
				if (!string.IsNullOrEmpty (mWWW.error)) {
					UtilG.LogWarning ("读取线上配置文件异常. error = " + mWWW.error + ", mWWW.url = " + mWWW.url);
				} else {
					UtilG.Log ("加载线上的配置文件成功. mWWW.url = " + mWWW.url);
					tSeverAssetConfig = LitJson.JsonMapper.ToObject<AssetConfig>(mWWW.text);

					// The server config replaces the active config only when it loads. If the
					// download fails, assetConfig keeps its previous value.
					assetConfig = tSeverAssetConfig;
				}
				CloseWWW ();
			} else {
				assetConfig = tClientAssetConfig;
			}

			// With no local config, every server item is queued for download from the server, and
			// nothing is added to the clear list.
			if (tClientAssetConfig == null) {
				if (tSeverAssetConfig != null) {
                    foreach (var tSeverVList in tSeverAssetConfig.dic.Values)
                    {
                        for (var i = 0; i < tSeverVList.Count; i++)
                        {
                            var tInfo = Info.Create(tSeverVList[i]);
                            tInfo.fromSever = true;
                            mDownloadList.Add(tInfo);
                        }
                    }

                }
			} else if (tSeverAssetConfig != null) {
                // For each server item, the code looks for a local item with the same n and t.
                // Example: server v = 5 and local v = 4 queues the server item and adds the local
                // one to mCacheClearList.
                foreach (var tSeverVList in tSeverAssetConfig.dic.Values)
                {
                    for (var i = 0; i < tSeverVList.Count; i++)
                    {
                        var tSever = tSeverVList[i];
                        var tFinded = false;
                        foreach (var tClientVList in tClientAssetConfig.dic.Values)
                        {
                            for (var j = 0; j < tClientVList.Count; j++)
                            {
                                var tClient = tClientVList[j];
                                if ((tSever.n == tClient.n) && (tSever.t == tClient.t))
                                {
                                    {
                                        // An equal version still re-downloads when the local copy
                                        // looks stale. For non-bundle files this means the file is
                                        // missing or its hash differs from m; for bundles (except
                                        // DB, Language and Video) it means the bundle is not
                                        // cached at v.
                                        if (tSever.v > tClient.v)
                                        {
                                            var tInfo = Info.Create(tSever);
                                            tInfo.fromSever = true;   //从服务器下载.
                                            mDownloadList.Add(tInfo);

                                            var tRemoveInfo = Info.Create(tClient);
                                            mCacheClearList.Add(tRemoveInfo);
                                        }
                                        else if (tSever.v == tClient.v)
                                        {
                                            //先判断存不存这个文件
                                            var tLocalFilePath = Cf.clientAssetDirPath + tClient.p;
                                            if (!tLocalFilePath.EndsWith(".unity3d"))
                                            {
                                                if (File.Exists(tLocalFilePath))
                                                {
                                                    var tLocalHash = UtilHash.GetFileHash(tLocalFilePath);
                                                    if (!tLocalHash.Equals(tSever.m))
                                                    {
                                                        var tInfo = Info.Create(tSever);
                                                        tInfo.fromSever = true;   //从服务器下载.
                                                        mDownloadList.Add(tInfo);

                                                        var tRemoveInfo = Info.Create(tClient);
                                                        mCacheClearList.Add(tRemoveInfo);
                                                    }
                                                }
                                                else
                                                {
                                                    var tInfo = Info.Create(tSever);
                                                    tInfo.fromSever = true;   //从服务器下载.
                                                    mDownloadList.Add(tInfo);

                                                    var tRemoveInfo = Info.Create(tClient);
                                                    mCacheClearList.Add(tRemoveInfo);
                                                }
                                            }
                                            else if ((tClient.t != AssetType.DB) && (tClient.t != AssetType.Language) && (tClient.t != AssetType.Video))
                                            {
                                                var tIsCached = Caching.IsVersionCached(tLocalFilePath, tClient.v);
                                                if (!tIsCached)
                                                {
                                                    var tInfo = Info.Create(tSever);
                                                    tInfo.fromSever = true;   //从服务器下载.
                                                    mDownloadList.Add(tInfo);

                                                    var tRemoveInfo = Info.Create(tClient);
                                                    mCacheClearList.Add(tRemoveInfo);
                                                }
                                            }
                                        }
                                    }

                                    // A matched local entry is removed, so after this loop the
                                    // local lists hold only items the server no longer lists. The
                                    // break leaves the j loop right after the removal, so the
                                    // changed list is not indexed again.
                                    tClientVList.RemoveAt(j);

                                    tFinded = true;
                                    break;
                                }

                            }
                        }

                        // A server item with no local counterpart is new and is always queued.
                        if (!tFinded)
                        {
                            var tInfo = Info.Create(tSever);
                            tInfo.fromSever = true;   //从服务器下载.
                            mDownloadList.Add(tInfo);
                        }
                    }
                }


                // Removes local leftovers that are absent from the server config. Cached bundles
                // are requested with version 1 through LoadFromCacheOrDownload and disposed, and
                // plain files are deleted only when they resolve inside the asset directory.
                foreach (var tClientVList in tClientAssetConfig.dic.Values)
                {
                    for (var i = 0; i < tClientVList.Count; i++)
                    {
                        var tClient = tClientVList[i];

                        var tClientFilePath = Cf.clientAssetDirPath + tClient.p;
                        if (tClientFilePath.EndsWith(".unity3d") && Caching.IsVersionCached(tClientFilePath, tClient.v))
                        {
                            WWW tClearWWW = WWW.LoadFromCacheOrDownload(tClientFilePath, tClient.v, 1u);
                            yield return tClearWWW;
                            tClearWWW.Dispose();
                            tClearWWW = null;
                        }

                        else if (File.Exists(tClientFilePath) && IsInsideAssetDir(tClientFilePath))
                        {
                            File.Delete(tClientFilePath);
                        }
                    }
                }

                tClientAssetConfig = null;
			} else {
				UtilG.LogWarning ("警告:线上文件和本地文件都不存在.");
			}

			// Cache clearing finishes before any download starts, so an old copy is removed before
			// the new version is fetched.
			yield return StartCoroutine (ToCacheClear ());

			ToDownload ();
		}

		/// <summary>
		/// Purges the old copies recorded by InitAssetUpdate: a bundle cached at its old version is
		/// requested with version 1 and disposed, and then any plain file at that path inside the
		/// asset directory is deleted. The list is emptied afterwards.
		/// </summary>
		IEnumerator ToCacheClear() {
			UtilG.LogWarning ("mCacheClearList。count========ToCacheClear========" + mCacheClearList.Count);
			foreach (var tInfo in mCacheClearList) {
				var tItem = tInfo.item;
				if (tItem != null) {
					var tClientPath = Cf.clientAssetDirPath + tItem.p;
					UtilG.LogWarning ("tClientPath========ToCacheClear========" + tClientPath);
					if (tClientPath.EndsWith (".unity3d")) {
						if(Caching.IsVersionCached(tClientPath, tItem.v))
						{
							WWW tClearWWW = WWW.LoadFromCacheOrDownload(tClientPath, tItem.v, 1u);
							yield return tClearWWW;
							tClearWWW.Dispose();
							tClearWWW = null;
						}
					}

					if(File.Exists(tClientPath) && IsInsideAssetDir(tClientPath))
					{
						File.Delete(tClientPath);
					}
				}
			}
			mCacheClearList.Clear ();
		}


		void ToDownload() {
			// The text shown depends on mIsFirst, which GetFirstConfig sets to choose between the
			// first-open tip and the normal update tip.
			mUAsset.UpdateProgressDesc (mIsFirst ? Lang.inst().Get(LangType.Other, L.K.ASSET_UPDATE_FIRST_TIP) : Lang.inst().Get(LangType.Other, L.K.ASSET_UPDATE_TIP));
			mUAsset.UpdateProgress (0f);

            //获取后台加载的列表
            for (int i = 0; i < mDownloadList.Count; i++)
            {
                var tInfo = mDownloadList[i];
                if (tInfo.bgLoad)
                {
                    mBgDownloadList.Add(tInfo);
                }
            }

            //前台-后台  移除
            foreach (var tInfo in mBgDownloadList)
            {
                mDownloadList.Remove(tInfo);
            }

            // The total counts only foreground items and is the denominator for the progress rate
            // in Downloading.
            mDownTotalCnt = mDownloadList.Count;


			UtilG.Log ("需要下载的数量为: downLoadList.count = " + mDownTotalCnt + ", 后台下载的数量为:mBgDownloadList = " + mBgDownloadList.Count);


			// A frame rate of -1 lets the platform default apply while downloading;
			// ProcessDownloading sets it back to 24 once everything is done.
			Application.targetFrameRate = -1;
			ProcessDownloading ();
		}

		/// <summary>
		/// Each call fills every free slot from the head of the queue. When the queue is empty and
		/// no download is running, the update is finished. Each successful Downloading calls this
		/// again, so the slots refill until the queue drains.
		/// </summary>
		void ProcessDownloading() {
			if (mDownloadList.Count > 0) {
				for (int i = 0; i < mWWWDownloadArr.Length; i++) {
					if (mWWWDownloadArr [i] == null) {
						if (mDownloadList.Count > 0) {
							Info tInfo = mDownloadList [0];
							mDownloadList.RemoveAt (0);
							mDownloadingList.Add (tInfo);
							StartCoroutine (Downloading (tInfo, i));
						}
					}
				}
			} else {
				if (mDownloadingList.Count == 0) {
					// During the background phase mDownloadList is the same list object as
					// mBgDownloadList, so this Clear also empties mBgDownloadList before
					// ProcessUpdateComplete checks its count.
					mDownloadList.Clear ();
					ProcessUpdateComplete ();
					Application.targetFrameRate = 24;
				}
			}
		}

        /// <summary>
        /// 下载资源
        /// </summary>
        /// <param name="_info">资源信息.</param>
        /// <param name="_idx">下载位置.</param>
        IEnumerator Downloading (Info _info, int _idx) {
			AssetConfig.Item tItem = _info.item;
			//从服务器下载.
			var tFromPath = _info.fromSever ? Cf.URL_RES_BASE + tItem.p : Cf.dirStreamingAssetsDirPath + tItem.p;
			var tToPath = Cf.clientAssetDirPath + tItem.p;

			//如果是从服务器下载.
			var tFromLocal = false;
			if (_info.fromSever) {
				// A server item whose path is also in first.txt with the same MD5 m is read from
				// StreamingAssets instead of the network.
				if (mFirstItemDic.ContainsKey (tItem.p)) {
					var tMD5 = mFirstItemDic [tItem.p].m;
					if (tMD5 == tItem.m) {
						tFromPath = Cf.dirStreamingAssetsDirPath + tItem.p;
						UtilG.Log ("本地有这个资源(MD5相同) tLocalFilePath = " + tFromPath);
						tFromLocal = true;
					}
				}
			} else {
				tFromLocal = true;
			}

			if (mUAsset != null) {
				// Only slot 0 updates the description, so the label follows whichever item
				// currently occupies that slot.
				if (_idx == 0) {
					string tDescStr = Lang.inst().Get(LangType.Other, L.K.UPDATING);
					if (mIsFirst) {
						tDescStr = Lang.inst().Get(LangType.Other, L.K.FIRST_OPEN);
					}
					switch (tItem.t) {
						case AssetType.UIAtlas:
						case AssetType.UITexture:
							tDescStr += "UI";
							break;
						case AssetType.Scene:
						case AssetType.SceneTex:
							tDescStr += Lang.inst().Get(LangType.Other, L.K.MAP);
							break;
						case AssetType.ModelGo:
						case AssetType.ModelTex:
						case AssetType.ModelAnim:
							tDescStr += Lang.inst().Get(LangType.Other, L.K.CHAR);
							break;
						case AssetType.Sound:
							tDescStr += Lang.inst().Get(LangType.Other, L.K.SOUND);
							break;
						case AssetType.Particle:
							tDescStr += Lang.inst().Get(LangType.Other, L.K.EFFECT);
							break;
						default:
							tDescStr += Lang.inst().Get(LangType.Other, L.K.OTHER);
							break;
					}

					mUAsset.UpdateSubProgressDesc (tDescStr);
				}

			}

            bool isError = false;


            //  .unity3d  的文件判断版本
            WWW tWWW = null;
			// Bundles (except DB, Language and Video) go through Unity's versioned cache and are
			// not written to disk here. Every other file is fetched plainly and written under the
			// client asset directory.
			if ( tFromPath.EndsWith(".unity3d") && (tItem.t != AssetType.DB) && (tItem.t != AssetType.Language) && (tItem.t != AssetType.Video))
            {
                // The code waits until Caching.ready is true before it calls
                // LoadFromCacheOrDownload.
                while (!Caching.ready)
                {
                    yield return null;
                }
                tWWW = WWW.LoadFromCacheOrDownload(tFromPath, (int)tItem.v);
                // The request is stored in its slot, so Update can report its progress and the
                // slot counts as busy.
                mWWWDownloadArr[_idx] = tWWW;
                yield return tWWW;
                if ((tWWW == null))
                {
					UtilG.LogWarning("警告:更新出错了 资源为空, tFromPath = " + tFromPath + ", tItem.v = " + tItem.v);
					isError = true;
				}
				else if(!string.IsNullOrEmpty(tWWW.error))
				{
					UtilG.LogWarning ("警告:更新出错了, error = " + tWWW.error + ", tWWW.url = " + tWWW.url + ", tItem.v = " + tItem.v);
					isError = true;
				}

				UtilG.Log("tToPath------------------------ = " + tToPath);

			} else {//如果是DB或者其他的文件，直接请求文件并且写入文件
				var tTimeStr = string.Empty;
				if (tFromPath.StartsWith ("http", StringComparison.OrdinalIgnoreCase)) {
					tTimeStr = DateTime.Now.Ticks.ToString();
					tTimeStr = "?v=" + tTimeStr.Substring (tTimeStr.Length - 5);
				}
                tWWW = new WWW(tFromPath + tTimeStr);
				mWWWDownloadArr[_idx]= tWWW;
				yield return tWWW;

				if (!string.IsNullOrEmpty (tWWW.error)) {
					UtilG.LogWarning ("警告:更新失败了, error = " + tWWW.error + ", tWWW.url = " + tWWW.url + ", tItem.v = " + tItem.v);
					isError = true;
				} else {
					// DB, Language and Video items get their path from n rather than p: ".unity3d"
					// becomes .bytes, .txt or .mp4, and each '&' becomes a directory separator.
					// For example, "A&B.unity3d" as DB becomes "A/B.bytes".
					if (tItem.t == AssetType.DB) {
						var tItemPath = tItem.n.Replace (".unity3d", ".bytes");
						tItemPath = tItemPath.Replace ('&', '/');

						tToPath = Cf.clientAssetDirPath + tItemPath;
					}
					if (tItem.t == AssetType.Language) {
						var tItemPath = tItem.n.Replace (".unity3d", ".txt");
						tItemPath = tItemPath.Replace ('&', '/');

						tToPath = Cf.clientAssetDirPath + tItemPath;
					}
					if (tItem.t == AssetType.Video) {
						UtilG.Log ("video------" + tItem.t);
						var tItemPath = tItem.n.Replace (".unity3d", ".mp4");
						tItemPath = tItemPath.Replace ('&', '/');

						tToPath = Cf.clientAssetDirPath + tItemPath;
					}

					// A target that resolves outside the asset directory is only logged. The item
					// is not flagged as an error, so it still counts as finished below.
					if (!IsInsideAssetDir (tToPath)) {
						UtilG.LogWarning ("警告:资源路径不在资源目录内, tToPath = " + tToPath);
					} else {
						var tFileInfo = new FileInfo (tToPath);
						if (!Directory.Exists (tFileInfo.DirectoryName)) {
							Directory.CreateDirectory (tFileInfo.DirectoryName);
						}

						byte[] tBytes = null;
						AssetBundle tAssetBundle = null;
						// For these three types the response is opened as an asset bundle, and the
						// bytes of its first asset, read as a TextAsset, are written to the file.
						// For other types the raw response bytes are written.
						if ((tItem.t == AssetType.DB) || (tItem.t == AssetType.Language) || (tItem.t == AssetType.Video)) {
							tAssetBundle = tWWW.assetBundle;

							TextAsset tTextAsset = tAssetBundle.LoadAll () [0] as TextAsset;
							tBytes = tTextAsset.bytes;
						} else  {
							tBytes = tWWW.bytes;
						}
						UtilG.Log ("tToPath = " + tToPath + ", tWWW.bytes.Length = " + tBytes.Length);
						// The file is created and closed first, then WriteAllBytes fills it. The
						// bundle is unloaded with true, which also unloads the assets loaded from
						// it.
						File.Create (tToPath).Dispose ();
						File.WriteAllBytes (tToPath, tBytes);
						if (tAssetBundle != null) {
							tAssetBundle.Unload (true);
						}

						if (tItem.t == AssetType.Language) {
							//更新缓存.
							Lang.inst().ClearCacheLang();
						}
					}
				}

			}

			// A failed item keeps its slot and stays in mDownloadingList. The reconnection
			// dialog's callback frees the slot and restarts the same item in the same slot, so
			// completion cannot be reached until it succeeds.
			if (isError) {
				{
					if (mUMain.uNetwork == null) {
						mUMain.AddNetwork();
					}
					mUMain.uNetwork.NetworkReconnection2 (() => {
						if (tWWW != null) {
							tWWW.Dispose ();
							tWWW = null;
						}
						mWWWDownloadArr [_idx] = null;

						UtilG.Log ("断网重连, 继续下载。。。。 _info.name = " + _info.item.n + ", _idx = " + _idx);
						StartCoroutine (Downloading (_info, _idx));
					}, 3f);
				}

			} else {
				//释放.
				if (tWWW != null) {
					tWWW.Dispose ();
					tWWW = null;
				}
				mWWWDownloadArr[_idx]= null;
				mDownloadingList.Remove (_info);

				if (mUAsset != null) {
					// Progress is finished items over the total. Example: total 10, 3 queued and 2
					// still running after this removal gives (10 - 5) / 10 * 100 = 50.
					float tRate = (mDownTotalCnt - (mDownloadList.Count + mDownloadingList.Count)) * 1.0f / mDownTotalCnt * 100f;
					mUAsset.UpdateProgress (tRate);
				}

				//重新下载.
				ProcessDownloading ();

			}
		}

		/// <summary>
		/// Writes the active config to cf.txt only when something was downloaded, this was not a
		/// first-open pass and no background items remain. While background items are pending,
		/// cf.txt is not saved until the background pass empties that list.
		/// </summary>
		private void ProcessUpdateComplete() {
			UtilG.Log ("ProcessUpdateComplete");
			//后台的资源，存成文件，用以下次补全资源
            if ((mDownTotalCnt > 0) && (!mIsFirst) && (mBgDownloadList.Count == 0))
            {
				var tCfTxt = LitJson.JsonMapper.ToJson(assetConfig);
                if (!Directory.Exists(Cf.clientAssetDirPath))
                {
                    Directory.CreateDirectory(Cf.clientAssetDirPath);
                }
                UtilG.WriteAllText(Cf.clientAssetDirPath + "cf.txt", tCfTxt);
			}

            // RgAsset.RepairDB runs first; the flag update, the callback and teardown happen in
            // ProcessUpdateCompleteLastStep.
            RgAsset.instance.RepairDB(ProcessUpdateCompleteLastStep);
        }

		private void ProcessUpdateCompleteLastStep() {
			if (mIsFirst) {
				if (PlayerPrefs.GetInt (PLAYERPREF_FIRST, 0) == 0) {
					PlayerPrefs.SetInt (PLAYERPREF_FIRST, 1);
				}
			} else {
				if (PlayerPrefs.GetInt (PLAYERPREF_FIRST, 0) == 1) {
					PlayerPrefs.SetInt (PLAYERPREF_FIRST, 2);
				}
			}

            UtilG.Log("下载完毕 mBgDownloadList.count = " + mBgDownloadList.Count + ", mIsBg = " + mIsBg + "----------------------游戏停止");

            //如果是后台下载阶段
            if (mIsBg)
            {
                EndBackgroundDownload();
                return;
            }




            mRgAsset.assetConfig = assetConfig;




            UtilG.Log("下载完毕 mBgDownloadList.count = " + mBgDownloadList.Count);

            if (mCompleteCallback != null)
            {
                mCompleteCallback();
            }


            //没有后台下载时结束
            if (mBgDownloadList.Count == 0)
            {
                // While background items remain, the component stays alive so
                // StartBackgroundDownload can be called on it later.
                Destroy(this);
            }
		}

		private void CloseWWW() {
			if (mWWW != null) {
				mWWW.Dispose ();
				mWWW = null;
			}
		}

		/// <summary>
		/// Resolves both paths to full paths and checks an ordinal prefix. The base always ends
		/// with a separator, so "/a/assets2/x" does not match the base "/a/assets", and ".."
		/// segments are resolved first. Any exception returns false.
		/// </summary>
		private static bool IsInsideAssetDir(string _path) {
			try {
				var tBaseDir = string.IsNullOrEmpty (Cf.clientAssetDirPath) ? Directory.GetCurrentDirectory () : Path.GetFullPath (Cf.clientAssetDirPath);
				tBaseDir = tBaseDir.TrimEnd (Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				var tFullPath = Path.GetFullPath (_path);
				return tFullPath.StartsWith (tBaseDir, StringComparison.Ordinal);
			} catch (Exception) {
				return false;
			}
		}

		#region 第一次打卡游戏的时候后台加载
		/// <summary>
		/// 开始后台下载.  关闭后台下载 每次开机后调用一次
		/// </summary>
		public void StartBackgroundDownload() {
			// Meant to be called once per launch after the foreground pass. With nothing queued it
			// only logs and returns.
			if ((mBgDownloadList == null) || (mBgDownloadList.Count == 0)) {
				UtilG.LogWarning("StartBackgroundDownload 当前没有需要后台下载的内容.");
				return;
			}
            UtilG.LogWarning("StartBackgroundDownload 开始后台下载.....");

            //UI后台下载开始
            mUAsset.StartBgDownload();

            mDownloadList.Clear();
			mDownloadingList.Clear();
			mDownTotalCnt = 0;

			// The background list becomes the download queue itself, not a copy. The total is
			// reset to its count so progress is measured against the background items alone.
			mDownloadList = mBgDownloadList;
			mDownTotalCnt = mDownloadList.Count;
			mIsBg = true;

			ProcessDownloading();
		}

		/// <summary>
		/// Runs after the background queue drains: it clears the list, removes the
		/// background-download UI and destroys this component.
		/// </summary>
		private void EndBackgroundDownload() {
            
            UtilG.LogWarning("EndBackgroundDownload 结束后台方式加载.....");
            mBgDownloadList.Clear();
            //UI后台加载接受
            mUAsset.RemoveBgDownload();

            Destroy (this);
		}

		#endregion


	}

}
