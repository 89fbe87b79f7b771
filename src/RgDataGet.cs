/*
 * Static handlers that take a parsed server reply (RgModel) and an action code, copy the reply's
 * sections into fields of Dt.inst, and then refresh whichever UI windows on UMain are open. Most
 * handlers follow one pattern: check the reply for null, replace or merge each section that is
 * present (pets, runes, essence, bag, cub and similar blocks), then call refresh methods on the
 * windows, many of them behind a null check. ReceiveDataList is the shared reward path: it merges
 * received runes, essence, pets and items into the stored collections and returns display objects
 * built from the receive block and an optional mcid string. Several handlers parse compact
 * "key,value;key,value" strings (bnum, cnum, overnum, mcid) into the static RDNMap.mLevelsFightNum
 * table or into World.mProStr. The action code picks a branch inside a handler, so one handler
 * serves several request variants.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// Data acquire. 
	public static class RgDataGet
	{

        /// <summary>
        /// Acts only while the gateway window exists. It stores the reply's frdversion in
        /// Dt.inst.dRDGateway, or null when there is no reply, and then starts asset loading.
        /// Without the window it only logs a warning, and nothing is stored or loaded.
        /// </summary>
        public static void SetGateway(UMain _uMain, RgModel _data, int _actionCode)
        {
            if(_uMain.uWinGateway!=null)
            {
                if(_data==null)
                {
                    Dt.inst.dRDGateway = null;
                }
                else
                {
                    Dt.inst.dRDGateway = _data.frdversion;
                }
                // Loading starts only after the gateway value is assigned, so it begins with the
                // new value already in place.
                VeldeTor.instance.InitLoadingAsset();
            }
            else
            {
                Debug.LogWarning("uWinGateway不存在");
            }
        }

        /// <summary>
        /// Replaces the build list when the reply has one. When a guide block is present it passes
        /// the guides to the guide window. Action code 99 first runs the policy center's DealWin.
        /// The _data argument must not be null.
        /// </summary>
        public static void SetGuide(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data.build != null)
            {
                Dt.inst.dBuild = RD.Create<RDBuild>(_data.build);   
            }
            if (_data.guide != null)
            {
                if(_actionCode == 99)
                {
                    World.instance.policyCenterWe.DealWin();
                }
                UtilG.Log("_uMain.uWinGuide================================" + _uMain.uWinGuide);
                // Returning here skips only SetGuides. The build update and the code-99 DealWin
                // call have already run, so they take effect even with the guide window closed.
                if (_uMain.uWinGuide == null)
                    return;
                _uMain.uWinGuide.SetGuides(_data.guide.guides);
            }
        }
        
        /// <summary>
        /// Acts only when the reply carries a cub record. It stores the record, refreshes the
        /// right-hand data on the home info panel, and restarts every network countdown through
        /// TimeDownAll.
        /// </summary>
        public static void SetPreProcess(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data.cub != null)
            {
                Dt.inst.dCub = _data.cub;

                // 一定要更新左上角的头像信息和右上角的
                if (_uMain.uHomeInfo != null)
                    _uMain.uHomeInfo.UpdateRightData();

                // The countdown restart goes through the UI singleton rather than the _uMain
                // argument, and it checks both the main UI and its network part for null.
                if (UI.instance.uMain != null && UI.instance.uMain.uNetwork != null)
                    UI.instance.uMain.uNetwork.TimeDownAll();
             
            }
        }

		/// <summary>
		/// First saves any device token through the SDK. The presence of version then decides the
		/// login outcome. With version, the uid, usk, cub, version and rgtype are copied into
		/// Dt.inst before ProcessLoginOrReg(true), so the account flow sees them. Without version,
		/// ProcessLoginOrReg(false) receives the reply's stat text.
		/// </summary>
		public static void SetServerList(UMain _uMain, RgModel _data, int _actionCode)
		{
            Debug.Log("SetServerList _data =" + _data);
            // A null or empty devicetoken is skipped, and the write also needs the TheSDK
            // singleton to exist. A missing singleton silently drops the token.
            if (!string.IsNullOrEmpty(_data.devicetoken))
            {
                if (TheSDK.instance != null)
                {
                    TheSDK.instance.WriteLocalUseInfo(_data.devicetoken);
                }
            }

			if (_data.version != null) // 如果能处理获取的version表示登录过
			{
                Dt.inst.dUid = _data.rguid;
                Dt.inst.dUsk = _data.rgusk;
				
				Dt.inst.dCub = _data.cub;
				Dt.inst.dVersion = _data.version;
                Dt.inst.dRgType = _data.rgtype;
                UtilG.Log("Dt.inst.dUid=========用户ID=========" + Dt.inst.dUid);
                // Called last, so the account flow runs only after every identity field above is
                // set.
                _uMain.uAccount.ProcessLoginOrReg(true, string.Empty);
			}
			else
			{
                _uMain.uAccount.ProcessLoginOrReg(false, _data.stat);
			}
		}

        /// <summary>
        /// Action code 9 goes to SetUserAgreement and nothing else runs. Otherwise an empty stat
        /// means success: the sg identifiers, cub, sgtype and the agreement flag are stored, SDK
        /// role events fire for the selected server, a push tag is set if one came back, and
        /// GetHome is requested. A non-empty stat is only prompted, and Dt.inst is left unchanged.
        /// </summary>
        public static void SetLogin(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_actionCode == 9)
            {
                SetUserAgreement(_uMain, _data, _actionCode);
                return;
            }
            if (_data != null)
            {
                if (string.IsNullOrEmpty(_data.stat))
                {
                    Dt.inst.dSgUid = _data.sguid;
                    Dt.inst.dSgUsk = _data.sgusk;
                    Dt.inst.dCub = _data.cub;
                    Dt.inst.dSgType = _data.sgtype;
                    // Any positive needuseragree marks the agreement as needing a signature; zero
                    // or a negative value clears the flag. SetUserAgreement clears it again after
                    // a signing reply with rs "1".
                    Dt.inst.dNeedSignUserAgreement = (_data.needuseragree > 0) ? true : false;

                    //新用户创建角色接口(服务端进入游戏并且是新注册是调用)
                    string levelStr = "1";
                    // sgtype 1 takes the role-creation branch. It reports OnRoleCreate with the
                    // selected server's n, i and name plus Dt.inst.dUid, and leaves levelStr at
                    // "1".
                    if (Dt.inst.dSgType == 1)
                    {
                        UtilG.Log("这是一个新注册的号=========11=========" + Dt.inst.dUid);
                        if (_uMain.uAccount.mSelectedServerData != null)
                        {
                            VeldeTor.instance.theSDK.OnRoleCreate(_uMain.uAccount.mSelectedServerData.n,
                                _uMain.uAccount.mSelectedServerData.i, Dt.inst.dUid, _uMain.uAccount.mSelectedServerData.name);
                        }
                    }
                    else
                    {
                        // 老用户登录才会处理如下操作
                        if (_uMain.uAccount.mSelectedServerData != null)
                        {
                            levelStr = _uMain.uAccount.mSelectedServerData.lvl;
                            // A null or whitespace-only lvl falls back to "1". For example, "  "
                            // trims to empty and becomes "1", while "35" is kept as is.
                            if (levelStr == null || string.Empty.Equals(levelStr.Trim()))
                            {
                                levelStr = "1";
                            }
                        }
                    }
                    // 角色登录接口
                    if (_uMain.uAccount.mSelectedServerData != null)
                    {
                        // OnRoleLogin runs for new and returning users alike. For a new user it
                        // follows OnRoleCreate, so the SDK sees a creation and then a login for
                        // the same role.
                        VeldeTor.instance.theSDK.OnRoleLogin(_uMain.uAccount.mSelectedServerData.n,
                            _uMain.uAccount.mSelectedServerData.i, Dt.inst.dUid, Dt.inst.dPlayerName, levelStr);
                    }
                    // A push tag is set only when sgtag is present. A missing tag leaves any tag
                    // set earlier unchanged.
                    if (_data.sgtag != null)
                    {
                        VeldeTor.instance.theSDK.SetPushTag(_data.sgtag);
                    }
                    // GetHome comes last, so the home request goes out only after the session
                    // fields above are stored.
                    _uMain.uAccount.GetHome();
                }
                else
                {
                    // On failure only the server's stat text is shown on the main UI.
                    UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
                }
            }
        }

        // 发送SdkUid数据到服务器
        private static void SendSdkUidToServer(UMain _uMain)
        {
            // 发送SdkUid到服务器(服务器统计需要)
            string tTmpSdkUid = VeldeTor.instance.theSDK.SDKUid;
            // Sends the SDK uid as the "a" parameter of a "w1" action request. When the SDK has no
            // uid yet, nothing is sent and nothing is retried.
            if (!string.IsNullOrEmpty(tTmpSdkUid))
            {
                RgNetwork.SendHttp(_uMain, "action", "&key=w1&a=" + tTmpSdkUid);
            }
        }

        /// <summary>
        /// Pushes a changed balance to every open window that shows it: the home icon mask, the
        /// shop, the summon window, the magic shop and the tavern. Each call is guarded, so closed
        /// windows are skipped. SetPayratio stores the new cub before calling this, so the windows
        /// read the updated value.
        /// </summary>
        public static void UpdateGemNum(UMain _main)
        {
            if (_main.uHomeInfo != null)
                _main.uHomeInfo.UpdateLeftIconMask();
            if (_main.uWinShop != null)
            {
                Debug.Log("RgDataGet UpdateGemNum uWinShop ---------->");
                _main.uWinShop.UpdateGem();
            }
            if (_main.uWinSummon != null)
            {
                Debug.Log("RgDataGet UpdateGemNum uWinSummon ----------->");
                // The summon window is refreshed through UMain.UpdateWinSummon rather than through
                // a method on the window itself.
                _main.UpdateWinSummon();
            }
            if(_main.uWinMagicShop != null)
            {
                Debug.Log("RgDataGet Add Money Message uWinMagicShop -------->");
                _main.uWinMagicShop.AddMoneyMessage();
            }
            if (_main.uWinTavern != null)
            {
                Debug.Log("RgDataGet AddMessage uWinTavern ----------->");
                _main.uWinTavern.AddMessage();
            }
        }
        
        /// <summary>
        /// Handles payment replies by action code. Code 7 starts an SDK payment with player and
        /// order details. Code 3 processes a top-up result: balance, per-level fight counts, and an
        /// SDK confirmation on success. After that, whatever the code, a payratio block is stored
        /// and the VIP window refreshed; codes 2 and 4 add their own follow-up UI work.
        /// </summary>
        public static void SetPayratio(UMain _uMain, RgModel _data, int _actionCode)
        {
            
            if (_actionCode == 7)
            {
                // Code 7 does nothing without a palipay block, so no payment starts when the order
                // details are missing.
                if (_data.palipay != null)
                {
                    #region 支付统计 - 收钱前回调
                    // 这里需要 区服ID,区服名,角色名,级别

                    string tDUid = Dt.inst.dUid;
                    string tDPlayerName = Dt.inst.dPlayerName;
                    
                    // Level and the s field of cub are turned into strings by appending
                    // string.Empty. Dt.inst.dCub must already be set when code 7 arrives.
                    string tDPlayerLevel = Dt.inst.dCub.l+string.Empty;
                    string tDVipLevel = Dt.inst.dCub.s+string.Empty;
                    string tDPlayerParty ="0";
                    string tDVocation = string.Empty;
                    string tDServerName = Dt.inst.dServerName;
                    // The product name and the product id passed to PayStart are both taken from
                    // palipay.d.
                    string tDProductName = _data.palipay.d;
                    string tDOrderId = _data.palipay.o;
                    string tDCurrencyType = _data.palipay.i;
                    string tDProductsAmount = _data.palipay.p;
                    string tdProductId = _data.palipay.d;
                    string tDServerID = Dt.inst.dServerID+string.Empty;

                    // The c field of palipay is passed through unchanged as the final integer flag
                    // of PayStart.
                    int tDFlag = _data.palipay.c;
                    VeldeTor.instance.theSDK.PayStart(tDUid, tDPlayerName, tDPlayerLevel, tDVipLevel, tDPlayerParty, tDVocation, tDServerName, tDProductName, tDOrderId, tDCurrencyType, tDProductsAmount, tdProductId, tDServerID, tDFlag);

                    #endregion
                }
            }

            else if (_actionCode == 3 )
            {
                UtilG.Log("处理充值结果");
                // The new cub is stored first, so every window UpdateGemNum refreshes reads the
                // post-payment balance.
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                    UpdateGemNum(_uMain);
                }
                if (_data.map != null)
                {
                    // The fight-count table is cleared before it is refilled, so levels missing
                    // from this reply lose their old count.
                    RDNMap.mLevelsFightNum.Clear();
                    if (!string.IsNullOrEmpty(_data.map.bnum))
                    {
                        // bnum holds "level,count" pairs separated by ';'. For example,
                        // "101,3;102,5" adds 101→3 and 102→5. Each pair needs two integer parts
                        // for int.Parse.
                        string[] tArr = _data.map.bnum.Split(';');
                        for (int i = 0; i < tArr.Length; i++)
                        {
                            string[] tArr2 = tArr[i].Split(',');
                            int tKey = int.Parse(tArr2[0]);
                            int tValue = int.Parse(tArr2[1]);
                            // The first entry for a key wins and later duplicates are ignored.
                            // Because bnum is read before cnum, a level present in both keeps its
                            // bnum count.
                            if (!RDNMap.mLevelsFightNum.ContainsKey(tKey))
                            {
                                RDNMap.mLevelsFightNum.Add(tKey, tValue);
                            }
                        }
                    }
                    // cnum uses the same pair format and fills the same table after bnum.
                    if (!string.IsNullOrEmpty(_data.map.cnum))
                    {
                        string[] tArr = _data.map.cnum.Split(';');
                        for (int i = 0; i < tArr.Length; i++)
                        {
                            string[] tArr2 = tArr[i].Split(',');
                            int tKey = int.Parse(tArr2[0]);
                            int tValue = int.Parse(tArr2[1]);
                            if (!RDNMap.mLevelsFightNum.ContainsKey(tKey))
                            {
                                RDNMap.mLevelsFightNum.Add(tKey, tValue);
                            }
                        }
                    }
                }
                // rs must parse as an integer, and only the value 1 counts as success. A null rs
                // skips the success handling.
                if (_data.rs != null && int.Parse(_data.rs) == 1)
                {
                    UtilG.Log("rs=1 充值成功  通知张三");
                    if (_data.palipay != null)
                    {
                        UtilG.Log("rs=1 充值成功  通知张三2  以前的 _data.palipay.o 改成了 _data.palipay.s");
                        // Confirms the payment with palipay.o, palipay.s and palipay.p.
                        // SetPayratioForAndroid passes palipay.i as the second argument instead.
                        VeldeTor.instance.theSDK.OnSDKPayConfirmed(_data.palipay.o, _data.palipay.s, _data.palipay.p);


                        // 处理充值成功之后的处理
                        if (_uMain.uWinFirstPay != null)
                        {
                            UtilG.Log("刷新界面=============");
                            // 保存以下数据到 Db数据中去
                            if (_data.payratio != null)
                            {
                                if (Dt.inst.dPayradio == null)
                                {
                                    Dt.inst.dPayradio = new DNetPayradio();
                                }
                                Dt.inst.dPayradio = _data.payratio;
                            }
                        }
                    }
                }
            }
            


            // 检查充值信息
            if (_data.payratio != null)
            {
                if (Dt.inst.dPayradio == null)
                {
                    Dt.inst.dPayradio = new DNetPayradio();
                }
                Dt.inst.dPayradio = _data.payratio;


                // The VIP window is refreshed for every action code, as long as a payratio block
                // came back.
                if (_uMain.uWinVip != null)
                {
                    Debug.Log("c:Dataget f:SetPayratio For:Vip Refresh --------------------->");
                    _uMain.uWinVip.UpdateVipCont();
                }

                if (_actionCode == 0 )
                {

                }
                else if (_actionCode == 2)
                {

                    // Code 2 hands the follow-up to the first-pay window's AddAwrd, and only when
                    // that window is open.
                    if (_uMain.uWinFirstPay != null)
                    {
                       
                        UtilG.Log("领取了  累计充值奖励");    
                        _uMain.uWinFirstPay.AddAwrd();
                    }

                }
                else if (_actionCode == 4) {

                    Debug.Log("RgDataGet SetRatio UpdateVip-------------->");
                    // Code 4 refreshes the background, removes the initial view and then refreshes
                    // the VIP window, in that order.
                    _uMain.UpdateUBg();

                    _uMain.RemoveInitial();
                    _uMain.UpdateWinVip();
                }
            }
        }

        /// <summary>
        /// A narrower payment handler. Code 7 passes only the order id o to the first-pay window's
        /// PayStart. Code 3 updates the balance and fight counts; on rs 1 it confirms the payment
        /// to the SDK and, while the first-pay window is open, stores payratio. Unlike SetPayratio
        /// it has no general payratio block and refreshes only the first-pay gem label.
        /// </summary>
        public static void SetPayratioForAndroid(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_actionCode == 7)
            {
                if (_data.palipay != null)
                {
                    // The first-pay window must be open when code 7 arrives, because it is used
                    // here without a check.
                    _uMain.uWinFirstPay.PayStart(_data.palipay.o);
                }
            }
            else if (_actionCode == 3 )
            {
                UtilG.Log("处理充值结果=============_data.rs=======" + _data.rs);
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;

                    // Only the first-pay window's gem label is refreshed; the shop, summon and
                    // tavern windows that UpdateGemNum would touch are left as they are.
                    if (_uMain != null && _uMain.uWinFirstPay != null)
                    {
                        _uMain.uWinFirstPay.UpdateGemLabel();
                    }
                }
                
                if (_data.map != null)
                {
                    // Same fight-count rebuild as in SetPayratio: clear the table, add the bnum
                    // pairs, then the cnum pairs, with the first occurrence of a key kept.
                    RDNMap.mLevelsFightNum.Clear();
                    if (!string.IsNullOrEmpty(_data.map.bnum))
                    {
                        string[] tArr = _data.map.bnum.Split(';');
                        for (int i = 0; i < tArr.Length; i++)
                        {
                            string[] tArr2 = tArr[i].Split(',');
                            int tKey = int.Parse(tArr2[0]);
                            int tValue = int.Parse(tArr2[1]);
                            if (!RDNMap.mLevelsFightNum.ContainsKey(tKey))
                            {
                                RDNMap.mLevelsFightNum.Add(tKey, tValue);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(_data.map.cnum))
                    {
                        string[] tArr = _data.map.cnum.Split(';');
                        for (int i = 0; i < tArr.Length; i++)
                        {
                            string[] tArr2 = tArr[i].Split(',');
                            int tKey = int.Parse(tArr2[0]);
                            int tValue = int.Parse(tArr2[1]);
                            if (!RDNMap.mLevelsFightNum.ContainsKey(tKey))
                            {
                                RDNMap.mLevelsFightNum.Add(tKey, tValue);
                            }
                        }
                    }
                }
                // Success means rs parses to exactly 1. Any other value, including a null rs, goes
                // to the failure log branch.
                if (_data.rs != null && int.Parse(_data.rs) == 1)
                {
                    // 处理充值成功之后的处理
                    if (_data.palipay != null)
                    {
                        #region 支付统计 - 成功支付
                        UtilG.Log("rs=1 充值成功  通知张三444");
                        // The confirmation passes palipay.i as its second argument, where
                        // SetPayratio passes palipay.s.
                        VeldeTor.instance.theSDK.OnSDKPayConfirmed(_data.palipay.o, _data.palipay.i, _data.palipay.p);
                        #endregion
                    }
                    if (_uMain.uWinFirstPay != null)
                    {
                        UtilG.Log("刷新界面=============");
                        // 保存以下数据到 Db数据中去
                        if (_data.payratio != null)
                        {
                            if (Dt.inst.dPayradio == null)
                            {
                                Dt.inst.dPayradio = new DNetPayradio();
                            }
                            Dt.inst.dPayradio = _data.payratio;
                        }
                    }
                }
                else
                {
                    UtilG.Log("充值失敗？=============_data.rs=======" + _data.rs);
                }
            }
        }


        /// <summary>
        /// Sends a "v2" action request, clears the stored grlist and, when a summon block is
        /// present, stores it. It then either merges received pets and shows a summon result or
        /// only records mcid. The summon window gets at most one of SummonSuccess or UpdateData,
        /// tracked by hasChangeUI.
        /// </summary>
        public static void SetSummon(UMain _uMain, RgModel _data, int _actionCode)
        {
            // The request is sent before the reply is inspected, so it goes out even when _data is
            // null or has no summon block.
            RgNetwork.SendHttp(_uMain, "action", "&key=v2");
            if (Dt.inst.dGrList != null)
            {
                Dt.inst.dGrList = null;
            }
            if (_data != null)
            {
                if (_data.summon != null)
                {
                    Dt.inst.dSummon = RD.Create<RDSummon>(_data.summon);
                    // Set when SummonSuccess runs, so the fallback UpdateData at the end is
                    // skipped in that case.
                    bool hasChangeUI = false;

                    if (_data.receive != null)
                    {
                        Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);

                        // Received units are merged through CombineNewPet. When no pet collection
                        // exists, an empty RDPet is created first so the merge has a target.
                        if (Dt.inst.dPetTest != null)
                        {
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }
                        else
                        {
                            Dt.inst.dPetTest = new RDPet();
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }

                        // mcid is normalized: a missing value is stored as string.Empty rather
                        // than null, so later readers can split it without a null check.
                        if (!string.IsNullOrEmpty(_data.mcid))
                        {
                            Dt.inst.dMcid = _data.mcid;
                        }
                        else
                        {
                            Dt.inst.dMcid = string.Empty;
                        }

                        // The result display needs at least one received pet. A receive block with
                        // no pets leaves the window to the fallback UpdateData.
                        if (_data.receive.pet != null && _data.receive.pet.Count > 0)
                        {
                            if (_uMain.uWinSummon != null)
                            {
                                _uMain.uWinSummon.SummonSuccess(Dt.inst.dReceive.unitList, Dt.inst.dMcid);
                                hasChangeUI = true;
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_data.mcid))
                        {
                            Dt.inst.dMcid = _data.mcid;
                        }
                        else
                        {
                            Dt.inst.dMcid = string.Empty;
                        }
                        // Without a receive block, the summon result is shown only when mcid has
                        // content, with null as the unit list.
                        if (!string.IsNullOrEmpty(Dt.inst.dMcid))
                        {


                            if (_uMain.uWinSummon != null)
                            {
                                _uMain.uWinSummon.SummonSuccess(null, Dt.inst.dMcid);
                                hasChangeUI = true;
                            }
                        }
                    }

                    // Runs when neither branch showed a result, so an open summon window still
                    // picks up the new summon data.
                    if (!hasChangeUI && _uMain.uWinSummon != null)
                        _uMain.uWinSummon.UpdateData();

                }
            }
        }

        // 收到数据之后，跳转去 00 游戏主城
        public static void SetHome(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Plays the login-container transition and defers ProcessHomeAfter to its callback, so
            // the home data is applied when the effect finishes. The SDK uid report below is sent
            // at once, not inside the callback.
            UtilUI.SetWinNewEffect3(_uMain.uAccount.mLoginCont, () =>
            {
                _uMain.uAccount.ProcessHomeAfter(_data);
            });
            // 发送SdkUid到服务器(服务器统计需要)
            SendSdkUidToServer(_uMain);
        }

        /// <summary>
        /// Fills Dt.inst from the full home reply, sets the RgAsset progress counters, and marks
        /// the load complete. The thread arguments let a caller have a separate worker thread
        /// aborted once loading is done. An exception raised while building essence, rune, pub,
        /// build, guide, bag, the map tables or the shared databases is caught and logged, and the
        /// completion flag is still set.
        /// </summary>
        public static void InitHomeData(RgModel _data, bool _extThread, System.Threading.Thread _thread)
        {
            UtilG.Log("InitHomeData");
            if (_data != null)
            {
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.csb != null)
                {
                    Dt.inst.dCsb = _data.csb;
                }

                // The progress counters are reset before dbTotal is computed, so a repeated call
                // starts from zero rather than adding to the old total.
                RgAsset.dbCurrent = 0;
                RgAsset.dbTotal = 0;

                if (_data.map != null)
                {
                    // dbTotal counts map blocks plus cities plus 0.1. For example, 20 blocks and 5
                    // cities give 25.1. Both lists must be non-null whenever a map block is
                    // present.
                    RgAsset.dbTotal += (float)(_data.map.blocks.Count + _data.map.city.Count + 0.1f);
                }
                if (_data.pet != null)
                {
                    // Each entry in pet.ts adds one. With 30 pets and the map above, dbTotal
                    // reaches 55.1.
                    RgAsset.dbTotal += (float)_data.pet.ts.Count;
                }
                // pet
                if (_data.pet != null)
                {
                    Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                    
                }
				if (_data.witchwish != null)
				{
					Dt.inst.dWitchwish = RD.Create<RDWitchwish>(_data.witchwish);
				}
                // level
                if (_data.map != null)
                {
                    Dt.inst.dMapTest = RD.Create<RDNMap>(_data.map);


                }

                if (_data.summon != null)
                {
                    Dt.inst.dSummon = RD.Create<RDSummon>(_data.summon);
                }
                if (_data.activitynews != null)
                {
                    Dt.inst.dActivityNews = RD.Create<RDActivityNews>(_data.activitynews);
                }


                if (_data.map != null)
                {
                    Dt.inst.dMapTest = RD.Create<RDNMap>(_data.map);

                    // Once the map is stored, the city countdowns are restarted. The null-guarded
                    // path goes through the UI singleton because no UMain is passed to this
                    // method.
                    if (UI.instance != null && UI.instance.uMain != null && UI.instance.uMain.uNetwork != null)
                        UI.instance.uMain.uNetwork.CityTimeDown();
                }

                if (_data.gdata != null)
                {
                    Dt.inst.dGhostOpen = _data.gdata;
                }

                // Only the sections inside this try are protected. If one of them throws, the
                // later sections in the block stay unset, and the sections stored before it
                // remain.
                try
                {
                    if (_data.essence != null)
                    {
                        Dt.inst.dEssenceTest = RD.Create<RDNEssence>(_data.essence);
                    }


                    if (_data.rune != null)
                    {
                        Dt.inst.dRune = RD.Create<RDNRune>(_data.rune);

                    }
                    if (_data.pub != null)
                    {

                        Dt.inst.dPub = RD.Create<RDPub>(_data.pub);
                    }

                    if (_data.build != null)
                    {
                        Dt.inst.dBuild = RD.Create<RDBuild>(_data.build);
                    }

                    if (_data.guide != null)
                    {
                        Dt.inst.dGuide = RD.Create<RDGuide>(_data.guide);
                        // SetGuideData reads Dt.inst.dGuide, so it has to run right after dGuide
                        // is assigned.
                        SetGuideData();
                    }

                    if (_data != null && _data.bag != null)
                    {
                        Dt.inst.dBag = RD.Create<RDBag>(_data.bag);
                    }

                    // The static map and city tables and the shared databases are loaded after the
                    // per-player sections, with RD.InitAllDB last.
                    RDMap.GetAllMaps();
                    RDMap.GetAllCitys();

                    // 获取全部的 rune essense item的 json文件加入到内存中
                    RD.InitAllDB();
                }
                catch (System.Exception ext)
                {
                    UtilG.Log("数据库解析异常 ext = " + ext);
                    
                }

            }

            else
            {
                UtilG.Log("!!!!!!!!!!!_data is null");
            }

            // Set outside the try and after the null check, so the load is marked complete even
            // for a null reply or a parse error. Anything waiting on dbLoadComplete therefore
            // always proceeds.
            RgAsset.dbLoadComplete = true;
            //如果还存在asyncMode模式的线程
            if (_extThread && _thread.IsAlive)
            {
                Debug.Log("线程关闭了");
                // The thread is touched only when the caller flagged it. Because &&
                // short-circuits, _thread may be null when _extThread is false.
                _thread.Abort();
            }
        }

        /// <summary>
        /// Stores the build list. When the destination scene is Home and the home scene's build
        /// dictionary exists, each build item is pushed to its model. A null reply only logs.
        /// </summary>
        public static void SetBuild(UMain _uMain, RgModel _data)
        {
            if (_data != null)
            {
                if (_data.build != null)
                {
                    Dt.inst.dBuild = RD.Create<RDBuild>(_data.build);

                    // The destination scene's id is checked rather than a current scene, so the
                    // models are updated only when Home is, or is becoming, the target.
                    if (ULoading.destScene.id == RDScene.Home.id && EHomeScene.instance != null && EHomeScene.instance.mBuildDic != null)
                    {
                        foreach (RDBuild.RDBuildItem item in Dt.inst.dBuild.buildList)
                        {
                            // Each item is looked up by idEnum, so the dictionary needs an entry
                            // for every idEnum in buildList.
                            EHomeScene.instance.mBuildDic[item.idEnum].ChangeBuildModel(item, false);
                        }
                    } 
                }
            }
            else
            {
                UtilG.Log("SetBuild============>>_data is null");
            }
        }

        /// <summary>
        /// Replaces the stored map. Only while the under-city window is open does it also restart
        /// city countdowns and refresh that window.
        /// </summary>
        public static void SetMap(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.map != null)
            {
                Dt.inst.dMapTest = RD.Create<RDNMap>(_data.map);
                
                
                if (_uMain.uWinUnderCity != null)
                {
                    _uMain.uNetwork.CityTimeDown();

                    _uMain.UpdateWinUnderCity();
                }
            }
        }

        /// <summary>
        /// Applies a rune equip reply. Pets and cub are replaced, runes are replaced or set to
        /// null, and received units are merged. The rune window is then refreshed whatever the
        /// reply held, even a null one, so it must be open when this runs.
        /// </summary>
        public static void SetRuneSet(UMain _uMain, RgModel _data, int _actionCode)
        {

            if (_data != null)
            {
                if (_data.pet != null)
                {
                    Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                }
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.rune != null)
                {
                    Dt.inst.dRune = RD.Create<RDNRune>(_data.rune);

                }
                else
                {
                    // A reply without a rune block leaves Dt.inst.dRune null rather than keeping
                    // the old list, so readers of dRune must handle null afterwards.
                    Dt.inst.dRune = null;
                }


                if (_data.receive != null)
                {
                    Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                    if (Dt.inst.dPetTest != null)
                    {
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                    else
                    {
                        Dt.inst.dPetTest = new RDPet();
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                }
            }
            // Refresh order: pet runes, bag runes, the list for the current UWinRune.curRuneStyle,
            // and finally the board is removed.
            _uMain.uWinRune.UpdatePetRune();
            _uMain.uWinRune.UpdateBagRuneData();
            _uMain.uWinRune.UpdateRuneList(UWinRune.curRuneStyle);
            _uMain.uWinRune.RemoveBoard();
        }

        /// <summary>
        /// Applies a rune removal only when stat is empty; otherwise the stat text is shown on the
        /// rune window if it is open. Pets and runes are replaced as in SetRuneSet. The window is
        /// refreshed only when a receive block is present, and it then needs to be open.
        /// </summary>
        public static void SetRuneRemove(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (string.IsNullOrEmpty(_data.stat))
                {
                    if (_data.pet != null)
                    {
                        Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                    }

                    if (_data.rune != null)
                    {
                        Dt.inst.dRune = RD.Create<RDNRune>(_data.rune);

                    }
                    else
                    {
                        Dt.inst.dRune = null;
                    }


                    if (_data.receive != null)
                    {
                        Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                        if (Dt.inst.dPetTest != null)
                        {
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }
                        else
                        {
                            Dt.inst.dPetTest = new RDPet();
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }
                        _uMain.uWinRune.UpdatePetRune();
                        _uMain.uWinRune.UpdateBagRuneData();
                        _uMain.uWinRune.RemoveBoard();
                        // An existing rune item list is updated for the current style. When
                        // mRuneItemList is null, RuneItemBtn is used instead of an update.
                        if (_uMain.uWinRune.mRuneItemList != null)
                        {
                            _uMain.uWinRune.UpdateRuneList(UWinRune.curRuneStyle);
                        }
                        else
                        {
                            _uMain.uWinRune.RuneItemBtn();
                        }
                    }
                }
                else if(_uMain.uWinRune!=null)
                {
                    UWinTool.ShowTextPrompt(_uMain.uWinRune, _data.stat, 10);
                }
            }

        }
        /// <summary>
        /// Plays the sale sound, stores cub, and replaces or clears dRune, then refreshes the rune
        /// window if it is open. A non-zero action code is shown as a single award with flag 6 and
        /// the code itself as the count. For example, code 250 shows an award of 250.
        /// </summary>
        public static void SetRuneSale(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                // The sound plays for any non-null reply, before any field is checked.
                Sound.instance.Play("externalSound/Effect/main_sale");
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.rune != null)
                {
                    Dt.inst.dRune = RD.Create<RDNRune>(_data.rune);

                }
                else
                {
                    Dt.inst.dRune = null;
                }
            }

            if (_uMain.uWinRune!=null)
            {
                _uMain.uWinRune.UpdateBagRuneData();
                _uMain.uWinRune.UpdateRuneList(UWinRune.curRuneStyle);
                _uMain.uWinRune.RemoveBoard();
            }
            if (_actionCode != 0)
            {
                UWinTool.GetSingleAward(new RDMail.Award() { flag = 6, num = _actionCode }, _uMain);
            }
        }
        /// <summary>
        /// Stores cub, pets and bag, and merges the receive block through ReceiveDataList. When rs
        /// is present, "1" marks victory and calls Rune on the rune window, while "0" only clears
        /// victory. The strength effect then targets either the first received rune or a matching
        /// rune inside the first received unit. _data and the rune window must both be present.
        /// </summary>
        public static void SetRuneStrength(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data.cub != null)
            {
                Dt.inst.dCub = _data.cub;
            }
            if (_data.pet != null)
            {
                Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
            }
            // ReceiveDataList also replaces Dt.inst.dReceive, which the effect lookup below reads.
            RgDataGet.ReceiveDataList(_data.receive);
			if (_data.bag!=null)
			{
				Dt.inst.dBag = RD.Create<RDBag>(_data.bag);
			}
            if (_data.rs != null)
            {
                if (_data.rs.Equals("0"))
                {
                    _uMain.uWinRune.victory = false;
                }
                else if (_data.rs.Equals("1"))
                {
                    _uMain.uWinRune.victory = true;
                    _uMain.uWinRune.Rune();
                    
                }
                // This branch reads _data.receive and Dt.inst.dReceive, so a reply that carries rs
                // needs a receive block too.
                if (_data.receive.rune != null)
                {
                    _uMain.uWinRune.StrengthEffect(Dt.inst.dReceive.runeList[0]);
                }
                else
                {  
                    // Searches only the first received unit's runes for the window's selectRuneId
                    // and stops at the first match. With no match, no effect is played.
                    for (int a = 0; a < Dt.inst.dReceive.unitList[0].runeList.Count;a++ )
                    {
                        if (Dt.inst.dReceive.unitList[0].runeList[a].id == _uMain.uWinRune.selectRuneId)
                        {
                            _uMain.uWinRune.StrengthEffect(Dt.inst.dReceive.unitList[0].runeList[a]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces pets and cub, merges received units, and passes the first received unit to
        /// StrengthSuccess. The strength window needs a receive block with at least one unit.
        /// </summary>
        public static void SetPetStrength(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.pet != null)
                {
                    Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                }
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.receive != null)
                {
                    Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);

                    if (Dt.inst.dPetTest != null)
                    {
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                    else
                    {
                        Dt.inst.dPetTest = new RDPet();
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                    _uMain.uWinStrength.StrengthSuccess(Dt.inst.dReceive.unitList[0]);
                }
            }

        }

        /// <summary>
        /// Same update path as SetPetStrength, but it ends with UpdateEvolutionSuccess on the
        /// evolution window. That call runs only when a receive block is present, and the window
        /// must then be open.
        /// </summary>
        public static void SetPetEvolve(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.pet != null)
                {
                    Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                }
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.receive != null)
                {
                    Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);

                    if (Dt.inst.dPetTest != null)
                    {
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                    else
                    {
                        Dt.inst.dPetTest = new RDPet();
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                    _uMain.uWinPetEvolution.UpdateEvolutionSuccess();
                }
            }

        }

        /// <summary>
        /// With a pvpuser block, stores it on the existing Dt.inst.dPVP and switches the PK window
        /// to style 1. It then refreshes the window and starts the fight through FightOther. dPVP
        /// and the PK window must already exist.
        /// </summary>
        public static void SetUpdatePVPUser(UMain _uMain, RgModel _data, int _actionCode)
        {
			if (_data != null && _data != null)
			{
				if (_data.pvpuser != null)
				{
					Dt.inst.dPVP.pvpuser = RD.Create<RDPVPUser>(_data.pvpuser);
					// The style is set before UpdateData and FightOther run, in that order.
					_uMain.uWinPk.style = 1;
					_uMain.uWinPk.UpdateData();

					_uMain.uWinPk.FightOther();

				}
			}
        }

        /// <summary>
        /// Stores the rank block only; no window is refreshed here.
        /// </summary>
        public static void SetUpdatePVPRank(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.pvprank != null)
            {
                Dt.inst.dPVPRank = RD.Create<RDPVPRank>(_data.pvprank);
            }

        }

        /// <summary>
        /// When cub came back, stores it, closes the setting window and refreshes the home head.
        /// Without cub nothing happens, so the setting window stays open.
        /// </summary>
        public static void SetReplaceHead(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.cub != null)
            {
                Dt.inst.dCub = _data.cub;
                _uMain.uWinSetting.CloseWin(null);
                _uMain.uHomeInfo.UpdateHead();
            }
        }

        // 聊天信息交互
        public static void SetSetChat(UMain _uMain,RgModel _data,int _actionCode)
        {
            // Stores scroll when present. The chat window refresh afterwards runs for any reply,
            // including a null one, so the chat window must be open.
            if (_data != null)
            {
                if (_data.scroll != null)
                {
                    Dt.inst.dScroll = RD.Create<RDScroll>(_data.scroll);
                }
            }

            _uMain.uWinChat.UpdateData();
            
        }

        /// <summary>
        /// Merges task rewards. Received pets go through CombineNewPet, with an empty RDPet created
        /// when needed, and new build and cub records are stored. No window is refreshed here.
        /// </summary>
        public static void SetTaskCompletAward(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.receive != null)
                {
                    Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                    // dReceive is replaced for any receive block, but the pet merge runs only when
                    // that block has a pet list.
                    if (_data.receive.pet != null)
                    {
                        if (Dt.inst.dPetTest == null)
                        { Dt.inst.dPetTest = new RDPet(); }
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                    
                }
                if (_data.build!=null)
                {
                    Dt.inst.dBuild = RD.Create<RDBuild>(_data.build);
                }
                if (_data !=null && _data.cub!=null)
                {
                    Dt.inst.dCub = _data.cub;
                }
            }
        }
        /// <summary>
        /// Handles an exchange reply. A receive block shows a fixed confirmation alert and merges
        /// the rewards, cub is stored, and any stat is prompted. If the setting window is open, its
        /// code field is cleared and it returns to the user account part.
        /// </summary>
        public static void SetExchangeAward(UMain _uMain, RgModel _data, int _actionCode)
        {
            if(_data!=null)
            {
                if (_data.receive != null)
                {
                    // The alert text is entry 544 of group 2; SetPetResolve uses the same entry as
                    // its default prompt.
                    UWinTool.ShowSubmitAlert(UI.instance.uMain, Lang.inst().Get(2, 544));
                    RgDataGet.ReceiveDataList(_data.receive);
                    
                }
                if (_data != null && _data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }

                if (_data.stat!=null&&!string.IsNullOrEmpty(_data.stat))
                {
					UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
                }

				if (_uMain.uWinSetting!=null)
				{
                    _uMain.uWinSetting.ClearGiftCode();
					_uMain.uWinSetting.OpenAccountPart(UWinSetting.AccountPart.UserAccount);
				}
            }
        }
        /// <summary>
        /// Updates the two task-guide lists. guidearea1 and guidearea2 are comma strings whose
        /// first two integers replace Cf.RuneTaskListData and Cf.SummonTaskListData. The method
        /// then shows received rewards as a new-item award, stores cub and refreshes the home icon
        /// mask.
        /// </summary>
        public static void SetActionH8(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_uMain!=null && _data!=null)
            {
                // An empty value or "0" leaves the rune list unchanged. Any other value clears the
                // list first, so a value with fewer than two parts, e.g. "7", leaves it empty.
                if (!string.IsNullOrEmpty(_data.guidearea1) && !_data.guidearea1.Equals("0"))
                {
                    string[] tArr = _data.guidearea1.Split(',');
                    Cf.RuneTaskListData.Clear();
                    if (tArr.Length >= 2)
                    {
                        Cf.RuneTaskListData.Add(UtilG.Int(tArr[0]));
                        Cf.RuneTaskListData.Add(UtilG.Int(tArr[1]));
                        // 符文任务数据执行过后更新图标
                        if (_uMain != null && _uMain.uHomeInfo != null)
                            _uMain.uHomeInfo.UpdateLeftIconMask();
                    }
                    
                }

                // The summon list follows the same rule. For example, "12,3" stores 12 and 3,
                // while "0" keeps the previous contents.
                if (!string.IsNullOrEmpty(_data.guidearea2) && !_data.guidearea2.Equals("0"))
                {
                    string[] tArr = _data.guidearea2.Split(',');
                    Cf.SummonTaskListData.Clear();
                    if (tArr.Length >= 2)
                    {
                        Cf.SummonTaskListData.Add(UtilG.Int(tArr[0]));
                        Cf.SummonTaskListData.Add(UtilG.Int(tArr[1]));

                        if (_uMain != null && _uMain.uHomeInfo != null)
                            _uMain.uHomeInfo.UpdateLeftIconMask();
                    }
                }
                
                if (_data.receive!=null)
                {
                // ReceiveDataList merges the rewards and returns null when nothing displayable
                // came back, which the next check covers.
                List<object> tScreenItemOb = RgDataGet.ReceiveDataList(_data.receive,_data.mcid);

                 if (tScreenItemOb != null && tScreenItemOb.Count != 0)
                 {
                    UWinTool.GetSpeacialAward(SpeacialAward.NewItem, tScreenItemOb, _uMain
                                , null, 0, 0, 0, 0, 1);
                }
                }

                if (_data.cub!=null)
                {
                    Dt.inst.dCub = _data.cub;
                }
				
				// Refreshed again regardless, so the mask reflects the new cub even when neither
				// guide list changed.
				if (_uMain.uHomeInfo != null)
					_uMain.uHomeInfo.UpdateLeftIconMask();

            }
        }

        /// <summary>
        /// Handles name requests by action code. Code 1 passes the reply's n to UpdateReName. Code
        /// 2 applies a confirmed rename: store cub, refresh the name labels, close the rename panel
        /// and report the new name to the SDK; otherwise it prompts stat. Code 6 passes the reply's
        /// nickname to the account view.
        /// </summary>
        public static void SetReName(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_actionCode == 1)
                {
                    UtilG.Log("进入游戏后========================");
                    // The setting window must be open for code 1, because UpdateReName is called
                    // without a check.
                    _uMain.uWinSetting.UpdateReName(_data.n);
                }
                else if (_actionCode == 2)
                {
                    if (_data.cub != null)
                    {
                        Dt.inst.dCub = _data.cub;
                        _uMain.uWinSetting.UpdateName();
                        _uMain.uHomeInfo.UpdateName();
                        _uMain.uWinSetting.RemoveReName();

                        #region 统计 - 用户改名接口
                        // 角色或玩家账号名——角色更新账号名
                        VeldeTor.instance.theSDK.TDGUpAccountName(Dt.inst.dCub.n);
                        #endregion
                    }
                    else if (!string.IsNullOrEmpty(_data.stat))
                    {
                        // A failed rename leaves cub unchanged and shows stat on the setting
                        // window's account part.
                        UWinTool.ShowTextPrompt(_uMain.uWinSetting.mAccount, _data.stat, 10);
                    }
                }
                if (_actionCode == 6)
                {
                    UtilG.Log("选择服务器前   获得名字========================");

                    if (_uMain.uAccount != null)
                    {
                        _uMain.uAccount.UpdatePlayerName(_data.nickname);

                    }
                    if (!string.IsNullOrEmpty(_data.stat))
                    {
                        // A stat is shown on the account start container even after the name was
                        // updated above, so both can appear together.
                        UWinTool.ShowTextPrompt(_uMain.uAccount.mStartCont, _data.stat, 10);
                    }
                }
            }
        }

        /// <summary>
        /// Stores cub and csb. It asks the home scene for the gold result only when both came back,
        /// and it always reloads the home menu's gold label and data when the menu exists.
        /// </summary>
        public static void SetActionB1(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.csb != null)
                {
                    Dt.inst.dCsb = _data.csb;
                }
            }

            // Needs both records in the same reply. A reply with only one of them updates the
            // store and the menu but does not trigger GetGoldResult.
            if (_data != null && _data.cub != null && _data.csb != null)
            {
                if (EHomeScene.instance != null)
                {
                    EHomeScene.instance.GetGoldResult();
                }
            }

            if (_uMain != null && _uMain.uHomeMenu != null)
            {
                _uMain.uHomeMenu.ReloadGoldLabel();
                _uMain.uHomeMenu.LoadData();
            }
        }
        /// <summary>
        /// Like SetActionB1, but it first computes the coin change: tCoin is the absolute
        /// difference in cub.s between the stored cub and the new one. For example, 1200 before and
        /// 1500 after gives 300. GetSilverResult receives that amount.
        /// </summary>
        public static void SetActionB2(UMain _uMain, RgModel _data, int _actionCode)
        {

            System.Int32 tCoin = 0;
            if (_data != null)
            {
                
                if (_data.cub != null)
                {
                    // The difference is taken from the old Dt.inst.dCub before it is replaced, so
                    // the stored cub must exist. Mathf.Abs turns a decrease into a positive amount
                    // as well.
                    tCoin = Mathf.Abs(_data.cub.s - Dt.inst.dCub.s);
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.csb != null)
                {
                    Dt.inst.dCsb = _data.csb;
                }
            }

            if (_data != null && _data.cub != null && _data.csb != null)
            {
                EHomeScene.instance.GetSilverResult(tCoin);
            }

            if (_uMain != null && _uMain.uHomeMenu != null)
            {
                _uMain.uHomeMenu.ReloadGoldLabel();
                _uMain.uHomeMenu.LoadData();
            }
        }

        /// <summary>
        /// flag records whether a build block came back. The selected building on the home scene
        /// processes the upgrade result with it, so the home scene and a selected building must
        /// both exist.
        /// </summary>
        public static void SetLvUpResult(UMain _uMain, RgModel _data, int _actionCode)
        {
            bool flag = false;

            if (_data.build != null)
            {
                Dt.inst.dBuild = RD.Create<RDBuild>(_data.build);
                flag = true;
            }
            UtilG.Log("EHomeScene.instance.mSelectedBuild = " + EHomeScene.instance.mSelectedBuild.mBuildEnum);
            EHomeScene.instance.mSelectedBuild.ProcessLvUpResult(flag, _uMain);
        }

        /// <summary>
        /// Stores cub and pets, then destroys the pet-box purchase container through UtilG.Destory
        /// and keeps the returned value in the same static field.
        /// </summary>
        public static void SetBuyPetBoxSuc(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data.cub != null)
            {
                Dt.inst.dCub = _data.cub;
            }
            if (_data.pet != null)
            {
                Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
            }

            UWinTool.mBuyPetBoxCont = UtilG.Destory<RgContainer>(UWinTool.mBuyPetBoxCont);
        }

        /// <summary>
        /// Replaces pets when present and hands the whole reply to the pet window's D1DataFinish.
        /// The pet window must be open.
        /// </summary>
        public static void SetActionD1(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data.pet != null)
            {
                Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
            }
            _uMain.uWinPet.D1DataFinish(_data);
        }

        /// <summary>
        /// Plays the absorb sound and updates pets: a pet block replaces them, and no pet block
        /// with rs "1" empties the stored unit list. A non-zero action code is shown as a flag-6
        /// award of that count. Every open pet-related window is then refreshed, and the pet window
        /// receives the reply even when it is null.
        /// </summary>
        public static void SetActionD2(UMain _uMain, RgModel _data, int _actionCode)
        {

            if (_data != null)
            {

                // 吸收宠物吸收:获得吸收效果 吸收特效
                Sound.instance.Play("externalSound/Effect/shishen_chushou");


                if (_data.pet != null)
                {
                    Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                }
                else if ("1".Equals(_data.rs))
                {
                    // This path keeps dPetTest as an object with an empty unit list rather than
                    // setting it to null, and it needs dPetTest to exist already.
                    Dt.inst.dPetTest.unitList.Clear();
                }
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_actionCode != 0)
                {
                    UWinTool.GetSingleAward(new RDMail.Award() { flag = 6, num = _actionCode }, _uMain);
                }
            }
            if (_uMain.uWinPet != null)
            {
                _uMain.uWinPet.D2DataFinish(_data);
            }

            if (_uMain.uWinStrength!=null)
            {
                _uMain.uWinStrength.UpdateUnitList();
            }
            if (_uMain.uWinPetEvolution != null)
            {
                _uMain.uWinPetEvolution.InitDate();
                _uMain.uWinPetEvolution.AddPetTeam();
            }

            if (_uMain.uWinPetResolve != null)
            {
                _uMain.uWinPetResolve.UpdateHxForR2();
                _uMain.uWinPetResolve.UpdateJsUIForR3();
            }
        }

        /// <summary>
        /// Stores pets, finishes the defense window and turns on the world-map effect. A non-empty
        /// stat then refreshes the home pets and shows an info box whose callback opens the PK
        /// window. During the guide, when Cf.IsHaveGuide reports Step_seventeen, the guide index is
        /// set to 5 and the guide is redrawn.
        /// </summary>
        public static void SetActionG6(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.pet != null)
            {
                Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
            }

            _uMain.uWinDefense.DataFinish();

            if (_uMain.uWorldMap != null)
            {
                _uMain.uWorldMap.SetEffect(true);
            }

            if (!string.IsNullOrEmpty(_data.stat))
            {
                EHomeScene.instance.UpdatePets();
                UtilUI.CreateInfo(_uMain, _data.stat, 0, 0, () =>
                {
                    // 进入战斗
                    _uMain.UpdateWinPk();
                });

                if (Cf.IS_GUIDE && Cf.IsHaveGuide(Cf.GuideStep.Step_seventeen))
                {
                    Cf.GUIDE_STEP_IDX = 5;
                    // 更新新手引导窗口
                    UI.instance.uMain.UpdateGuide();
                }
            }
        }

        /// <summary>
        /// Builds an RDPvpPet from the pvppet block and hands it to the team window. The reply and
        /// the team window must both be present.
        /// </summary>
        public static void SetActionG7(UMain _uMain, RgModel _data, int _actionCode)
        {
            RDPvpPet _pvpPet = RD.Create<RDPvpPet>(_data.pvppet);
            _uMain.uWinTeam.PvpTeamDataFinish(_pvpPet);

            

        }



        /// <summary>
        /// Handles the pre-fight reply. It stores the friend list and mcid, filters mcid into
        /// World.mProStr, and updates one level's fight count from overnum. Action codes 999990 and
        /// 999991 then jump straight into the fight scene; every other code lets the team window
        /// finish with rs and stat.
        /// </summary>
        public static void SetActionF3(UMain _uMain, RgModel _data, int _actionCode)
        {
            UtilG.Log("战斗返回=======================SetActionF3===========================》》》》");


            if (_data != null)
            {
                if (_data.friendlist != null)
                {
                    Dt.inst.dFriendList = _data.friendlist;
                }
            }

            if (!string.IsNullOrEmpty(_data.mcid))
            {
                Dt.inst.dMcid = _data.mcid; 

                // 取值的时候筛选 id 4位的
                string tMcidString = string.Empty;
                // mcid holds "id,count" pairs separated by ';'. With two or more pairs, only ids
                // from 1000 to 9999 are kept. For example, "1002,50;90101,3;1003,10" becomes
                // "1002,50;1003,10". A single pair is kept as it is, whatever its id.
                string[] tMcidArr = Dt.inst.dMcid.Split(';');
                if(tMcidArr.Length > 1 ){
                    for(int i = 0;i<tMcidArr.Length;i++){
                        string[] tTmpMcidArr = tMcidArr[i].Split(',');
                        
                        int tTmpMcidKey = int.Parse(tTmpMcidArr[0]);
                        int tTmpMcidValue = int.Parse(tTmpMcidArr[1]);
                        if(tTmpMcidKey >= 1000 && tTmpMcidKey <= 9999){
                            // The first kept pair gets no leading ';' and later pairs are joined
                            // with ';'. If every id is out of range, World.mProStr becomes an
                            // empty string.
                            if(string.IsNullOrEmpty(tMcidString)){
                                tMcidString = tMcidString + tTmpMcidKey +","+ tTmpMcidValue;
                            }else{
                                tMcidString = tMcidString +";"+ tTmpMcidKey +","+ tTmpMcidValue;
                            }
                        }
                    }
                }else{
                    tMcidString = Dt.inst.dMcid;
                }
                World.mProStr = tMcidString;
            }
            else
            {
                UtilG.LogWarning ("怎么空了呢？ mcid");
            }


            // overnum is a single "level,count" pair. For example, "1203,2" sets level 1203's
            // count to 2, but only when the table already holds that level; unknown levels are not
            // added.
            if (!string.IsNullOrEmpty(_data.overnum))
            {
                string[] tArr = _data.overnum.Split(',');
                int tOver = int.Parse(tArr[0]);
                int tNum = int.Parse(tArr[1]);
                if (RDNMap.mLevelsFightNum.ContainsKey(tOver))
                {
                    RDNMap.mLevelsFightNum[tOver] = tNum;
                }

                // The selected map level is updated as well, so an open level view shows the new
                // count without rereading the table.
                if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map && UtilValueClass.GetBlockValue().vLevel.id == tOver)
                {
                    UtilValueClass.GetBlockValue().vLevel.fightNum = tNum;
                }
            }
            
            // For these two codes the action code itself is used as the level id. The open windows
            // are torn down, the level is looked up by the code, and the fight starts on block 1
            // without going through the team window.
            if (_actionCode == 999990 || _actionCode == 999991)
            {
                _uMain.RemoveWinTeam();
                _uMain.RemoveWorldMap();
                _uMain.RemoveWinSelectLevels();
                _uMain.RemoveWinUnderCity();
                _uMain.RemoveInitial();
                _uMain.RemoveWinPk();
                RDMap.Block tBlock = RDMap.GetBlockById(1);
                RDMap.Levels tLevel = RDMap.GetLevelById(_actionCode);
                Dt.inst.currentLevel = tLevel;


                // fightTeamSid is "mapId,blockId,levelId", built from Cf.MAP_ID_DEFAULT, block 1
                // and the level that was looked up.
                Dt.inst.fightTeamSid = Cf.MAP_ID_DEFAULT + "," + tBlock.id + "," + tLevel.id;

                Dt.inst.mapOrCity = Cf.MapOrCityEnum.Map;

                // The fight dictionary carries the level id under "a" and the action code under
                // "d", and it replaces Dt.inst.fightResultDict.
                Dictionary<string, string> tFightDict = new Dictionary<string, string>();
                tFightDict.Clear();
                tFightDict.Add("a", tLevel.id + string.Empty);
                tFightDict.Add("d", _actionCode.ToString());

                Dt.inst.fightResultDict = tFightDict;

                
                ULoading.BeginLoadScene(tLevel.scene);

                // Returning here skips PreDataFinish, because the scene load takes the place of
                // the team-window flow.
                return;
            }
            
                
            // Every branch of the guide checks ends in the same PreDataFinish call; the guide step
            // only changes what is logged.
            if (Cf.IS_GUIDE)
            {
                if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one)
                {
                    UtilG.Log("新手引导=========执行第二部进入战斗了==========>>>>>>>>>>>>>>>>");
                    _uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
                }
                else
                {
                    _uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
                }
            }
            else
            {
                _uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
            }
        }

        /// <summary>
        /// A lighter pre-fight handler. It updates the fight count from overnum, replaces the map,
        /// stores mcid unfiltered (including null), and finishes through the team window.
        /// World.mProStr is not touched.
        /// </summary>
        public static void SetActionF7(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (!string.IsNullOrEmpty(_data.overnum))
                {
                    string[] tArr = _data.overnum.Split(',');
                    int tOver = int.Parse(tArr[0]);
                    int tNum = int.Parse(tArr[1]);
                    if (RDNMap.mLevelsFightNum.ContainsKey(tOver))
                    {
                        RDNMap.mLevelsFightNum[tOver] = tNum;
                    }

                    if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map && UtilValueClass.GetBlockValue().vLevel.id == tOver)
                    {
                        UtilValueClass.GetBlockValue().vLevel.fightNum = tNum;
                    }
                }

                if (_data.map != null)
                {
                    Dt.inst.dMapTest = RD.Create<RDNMap>(_data.map);
                }
                
                Dt.inst.dMcid = _data.mcid;


                _uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
            }
        }

        //击杀boss
		public static void SetActionT4(UMain _uMain, RgModel _data, int _actionCode)
		{
			// Stores cub and, only when rs is present, passes rs and stat to the team window's
			// PreDataFinish. A reply without rs leaves the team window waiting.
			UtilG.Log("战斗返回=======================SetActionT4===========================》》》》");


			if (_data != null)
			{
				if (_data.cub != null)
				{
					Dt.inst.dCub = _data.cub;
				}
				if (_data.rs != null)
				{
					_uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
				}
			}
		}

        // 噩梦猎杀
		public static void SetActionT5(UMain _uMain, RgModel _data, int _actionCode)
		{
			// Same as SetActionT4, but a non-empty pkskey is kept in Dt.inst.dPksKey first. An
			// empty pkskey keeps the previous key.
			UtilG.Log("战斗返回=======================SetActionT5===========================》》》》");


			if (_data != null)
            {
                if(!string.IsNullOrEmpty(_data.pkskey))
                {
                    Dt.inst.dPksKey = _data.pkskey;
                }
				if (_data.cub != null)
				{
					Dt.inst.dCub = _data.cub;
				}
				if (_data.rs != null)
				{
					_uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
				}
			}
		}

        /// <summary>
        /// Stores gmap and, when the world map is open, adds its icons. Nothing happens without a
        /// gmap block.
        /// </summary>
        public static void SetMapMoShenIcon(UMain _uMain,RgModel _data,int _actionCode)
        {
            if (_data != null)
            {
                if (_data.gmap != null)
                {
                    Dt.inst.dGhostMap = _data.gmap;
                    if (_uMain.uWorldMap != null)
                    {
                        _uMain.uWorldMap.AddMapMoShenIcon();
                    }
                }
            }
        }

        /// <summary>
        /// Turns ghost collection back on, stores cub and getpt, and shows an alert with getpt
        /// formatted into text 1701. The alert's callback shows the received items. A fresh "gmap"
        /// request is sent right away, without waiting for the alert.
        /// </summary>
        public static void SetGhostDrop(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Set before the null check, so the flag goes back to true even for a null reply.
            Cf.IS_CANGETGHOST = true;
            if (_data != null)
            {
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }

                
                Dt.inst.dGetpt = _data.getpt;
                string tStrCont = string.Format(Lang.inst().Get(2, 1701), Dt.inst.dGetpt);

                UWinTool.ShowSubmitAlert(_uMain, tStrCont , 10, () =>
                {
                    // ReceiveDataList is called inside the callback, so the rewards are merged
                    // into Dt.inst only when the alert callback runs, not when the reply arrives.
                    if (_data.receive != null)
                        UWinTool.GetSpeacialAward(SpeacialAward.NewItem, RgDataGet.ReceiveDataList(_data.receive,_data.mcid), _uMain
                                    , null, 0, 0, 12, 0, 11);

                }, null, 1, false);

                RgNetwork.SendHttp(_uMain, "gmap");
            }
        }
              
        /// <summary>
        /// Turns ghost collection back on, stores gmap, starts loading the Home scene, resets the
        /// world and redraws the world map. It then shows the accumulated Cf.BOSS_ALLHURT in a
        /// message and resets it to 0, so the next fight counts from zero.
        /// </summary>
        public static void SetActionT6(UMain _uMain, RgModel _data, int _actionCode)
        {
            Cf.IS_CANGETGHOST = true;
            if (_data != null)
            {
                if (_data.gmap != null)
                {
                    Dt.inst.dGhostMap = _data.gmap;
                }
                
                // 返回主地图
                ULoading.BeginLoadScene(RDScene.Home);
				// ifError is set right after BeginLoadScene, the same sequence SetFightResult uses
				// when returning to the map.
				UI.instance.uMain.uLoading.ifError = true;

                World.instance.Reset();
				UI.instance.uMain.UpdateWorldMap();
				// The total is read into the message before it is zeroed, so the message shows the
				// value from before the reset.
				UWinTool.ShowMoShenWakeAllHurt(_uMain, Lang.inst().Get(2, 1432) + Cf.BOSS_ALLHURT, 100);

				Cf.BOSS_ALLHURT = 0;
            }
        }

        /// <summary>
        /// dYn defaults to 3 and is overwritten by the reply's yn whenever a reply exists. Action
        /// code 5 with yn 1 turns Cf.isShowTalkPanel on; nothing here turns it off.
        /// </summary>
        public static void SetActionV2(UMain _uMain, RgModel _data, int _actionCode)
        {
            Dt.inst.dYn = 3;
            if (_data != null)
            {
                Dt.inst.dYn = _data.yn;
            }
            if (_actionCode == 5)
            {
                if (_data.yn == 1)
                {
                    Cf.isShowTalkPanel = true;
                }
            }

        }


        //删除任务
        public static void SetActionW2(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {

                // Any non-null reply triggers a new "task" request with action code 3; the reply's
                // content is not read.
                RgNetwork.SendHttp(_uMain, "task", string.Empty, 3);
            }
        }


        // 竞技场购买次数
        public static void SetActionF4(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Same mcid filtering and overnum update as SetActionF3. The difference is that the
            // selected level is checked through the city value in City mode instead of the map
            // block. The team window then finishes with rs and stat.
            if (!string.IsNullOrEmpty(_data.mcid))
            {
                Dt.inst.dMcid = _data.mcid;
                string tMcidString = string.Empty;
                string[] tMcidArr = Dt.inst.dMcid.Split(';');
                if (tMcidArr.Length > 1)
                {
                    for (int i = 0; i < tMcidArr.Length; i++)
                    {
                        string[] tTmpMcidArr = tMcidArr[i].Split(',');

                        int tTmpMcidKey = int.Parse(tTmpMcidArr[0]);
                        int tTmpMcidValue = int.Parse(tTmpMcidArr[1]);
                        if (tTmpMcidKey >= 1000 && tTmpMcidKey <= 9999)
                        {
                            if (string.IsNullOrEmpty(tMcidString))
                            {
                                tMcidString = tMcidString + tTmpMcidKey + "," + tTmpMcidValue;
                            }
                            else
                            {
                                tMcidString = tMcidString + ";" + tTmpMcidKey + "," + tTmpMcidValue;
                            }
                        }
                    }
                }
                else
                {
                    tMcidString = Dt.inst.dMcid;
                }
                World.mProStr = tMcidString;
            }
            else
            {
                UtilG.LogWarning ("怎么空了呢？ mcid");
            }


            if (!string.IsNullOrEmpty(_data.overnum))
            {
                string[] tArr = _data.overnum.Split(',');
                int tOver = int.Parse(tArr[0]);
                int tNum = int.Parse(tArr[1]);
                if (RDNMap.mLevelsFightNum.ContainsKey(tOver))
                {
                    RDNMap.mLevelsFightNum[tOver] = tNum;
                }
                // Only a City selection is updated here. A Map selection keeps its count until
                // SetFightResult or a Map-mode handler copies it.
                if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City && UtilValueClass.GetCityValue().vLevel.id == tOver)
                {
                    UtilValueClass.GetCityValue().vLevel.fightNum = tNum;
                }
            }

            _uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
        }

        public static void SetActionG8(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Only filters mcid into World.mProStr and finishes through the team window. There is
            // no overnum handling and no warning when mcid is empty.
            if (!string.IsNullOrEmpty(_data.mcid))
            {
                Dt.inst.dMcid = _data.mcid;
                string tMcidString = string.Empty;
                string[] tMcidArr = Dt.inst.dMcid.Split(';');
                if (tMcidArr.Length > 1)
                {
                    for (int i = 0; i < tMcidArr.Length; i++)
                    {
                        string[] tTmpMcidArr = tMcidArr[i].Split(',');

                        int tTmpMcidKey = int.Parse(tTmpMcidArr[0]);
                        int tTmpMcidValue = int.Parse(tTmpMcidArr[1]);
                        if (tTmpMcidKey >= 1000 && tTmpMcidKey <= 9999)
                        {
                            if (string.IsNullOrEmpty(tMcidString))
                            {
                                tMcidString = tMcidString + tTmpMcidKey + "," + tTmpMcidValue;
                            }
                            else
                            {
                                tMcidString = tMcidString + ";" + tTmpMcidKey + "," + tTmpMcidValue;
                            }
                        }
                    }
                }
                else
                {
                    tMcidString = Dt.inst.dMcid;
                }
                World.mProStr = tMcidString;
            }
            _uMain.uWinTeam.PreDataFinish(_data.rs, _data.stat);
        }

        /// <summary>
        /// Replaces pets and passes rs to the pet window's DataFinish when that window is open.
        /// </summary>
        public static void SetActionD3(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {

                if (_data.pet != null)
                {
                    Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                }

                if (_uMain.uWinPet != null)
                {
                    _uMain.uWinPet.DataFinish(_data.rs);
                }
            }
        }

        /// <summary>
        /// Handles an honor shop purchase. A fresh RDShopHonor is built when honorshop.ts is
        /// present, received units are added to the pets, cub is stored, and the shop window is
        /// told the result. The final call reads Dt.inst.dShopHounor, so it must exist from this
        /// reply or an earlier one.
        /// </summary>
        public static void SetActionJ4(UMain _uMain, RgModel _data, int _actionCode)
        {
            

            if (_data.honorshop != null && _data.honorshop.ts != null)
            {
                Dt.inst.dShopHounor = new RDShopHonor();

                Dt.inst.dShopHounor.honorList = _data.honorshop.ts;
                Dt.inst.dShopHounor.gemList = _data.honorshop.gs;
                
            }

            if (_data.receive != null)
            {
                Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);

                // With no stored pets, a new RDPet is built from the raw receive.pet list.
                // Otherwise the received units are appended one by one to the existing unit list.
                if (Dt.inst.dReceive.unitList != null && Dt.inst.dReceive.unitList.Count > 0)
                {
                    if (Dt.inst.dPetTest == null)
                    {
                        DNetPet tPet = new DNetPet();
                        tPet.ts = _data.receive.pet;
                        Dt.inst.dPetTest = RD.Create<RDPet>(tPet);
                    }
                    else
                    {
                        for (int i = 0; i < Dt.inst.dReceive.unitList.Count; i++)
                        {
                            Dt.inst.dPetTest.unitList.Add(Dt.inst.dReceive.unitList[i]);
                        }
                    }
                }
            }

            if (_data.cub != null)
            {
                Dt.inst.dCub = _data.cub;
            }


            // The shop window receives the honor list, the current cub and the reply's stat
            // together.
            _uMain.uWinShop.BuyShopHounorDataFinish(Dt.inst.dShopHounor.honorList, Dt.inst.dCub, _data.stat);
        }




        /// <summary>
        /// Handles a shop purchase. It stores cub, updates the honor shop lists, merges rewards and
        /// reloads the shop. Code 0 then refreshes with the third argument false; code 1 refreshes
        /// and calls MailInfo, but only when rewards came back.
        /// </summary>
        public static void SetActionJ5(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                // 客户端对余额信息进行更新
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }


                // An empty RDShopHonor is created when missing, so later readers always find an
                // object, even if its lists are unset.
                if (Dt.inst.dShopHounor == null)
                {
                    Dt.inst.dShopHounor = new RDShopHonor();
                }
                if (_data.honorshop != null && _data.honorshop.ts != null)
                {
                    Dt.inst.dShopHounor.honorList = _data.honorshop.ts;
                    Dt.inst.dShopHounor.gemList = _data.honorshop.gs;

                }

                List<object> tItemList = RgDataGet.ReceiveDataList(_data.receive,_data.mcid);
                
                    _uMain.uWinShop.LoadData();


                    // Code 1 needs a non-null reward list, and ReceiveDataList returns one only
                    // when at least one displayable entry came back.
                    if (_actionCode == 0)
                {
                    //重置购买事件 完成成功刷新商品数据
                    _uMain.uWinShop.ShopDataFinish(_data.stat, Dt.inst.dCub, false);
                }
                else if (_actionCode == 1 && tItemList != null)
                {
                    _uMain.uWinShop.ShopDataFinish(_data.stat, Dt.inst.dCub);
                    _uMain.uWinShop.MailInfo();
                }
            }
        }



        /// <summary>
        /// Stores cub and passes stat to the shop window with the third argument false, the same
        /// call that code 0 of SetActionJ5 makes.
        /// </summary>
        public static void SetActionJ6(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                // 客户端对余额信息进行更新
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }

                _uMain.uWinShop.ShopDataFinish(_data.stat, Dt.inst.dCub, false);
            }
        }


        //搜索好友
        public static void SetActionL1(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Sends the friend search result to the first open window in this order. The friend
            // window gets rs and friendadd plus any stat prompt; otherwise the chat window shows
            // text 50; otherwise the fight result window calls AddFriendSuccess.
            if (_data != null)
            {
                if (_uMain.uWinFriend != null)
                {
                    UtilG.Log("_data.rs:" + _data.rs);
                    _uMain.uWinFriend.DataFinishL1(_data.rs, _data.friendadd);
                    if (!string.IsNullOrEmpty(_data.stat))
                    UWinTool.ShowTextPrompt(_uMain.uWinFriend, _data.stat);
                }
                else if (_uMain.uWinChat != null)
                {
                    UWinTool.ShowSubmitAlert(_uMain.uWinChat.mWinChat,Lang.inst().Get(2,50), 100);
                }
                else if (_uMain.uFightResult != null)
                {
                    _uMain.uFightResult.AddFriendSuccess();
                }            
 
            }
        }

        //好友申请 
        public static void SetActionL2(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores cub and, while the friend window is open, passes rs and friendinvite to
            // DataFinishL2 and prompts stat, which may be empty.
            if (_data != null)
            {
                UtilG.Log("_data.rs:" + _data.rs);
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;

                }
                if (_uMain != null && _uMain.uWinFriend != null)
                {
                    _uMain.uWinFriend.DataFinishL2(_data.rs,_data.friendinvite);
                    UWinTool.ShowTextPrompt(_uMain.uWinFriend, _data.stat, 10);
                }
            }
        }


        //好友列表
        public static void SetActionL4(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores cub and passes rs and friendlist to the friend window's DataFinishL4 when
            // that window is open. Dt.inst.dFriendList is not updated here.
            if (_data != null)
            {
                UtilG.Log("_data.rs:" + _data.rs);
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;

                }
                 
                if (_uMain != null && _uMain.uWinFriend!=null)
                {
                    _uMain.uWinFriend.DataFinishL4(_data.rs, _data.friendlist);
                    
                }            
            }
        }


        //邀请加入   允许加入好友
        public static void SetActionL3(UMain _uMain, RgModel _data, int _actionCode)
        {
      
            // Same shape as SetActionL2 but calls DataFinishL3 and shows no stat prompt.
            if (_data != null)
            {
                UtilG.Log("_data.rs:" + _data.rs);
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;

                }
               
                if (_uMain != null && _uMain.uWinFriend != null)
                {
                    _uMain.uWinFriend.DataFinishL3(_data.rs, _data.friendinvite);
                    
                }
            }
        }

        //好友申请 允许
        public static void SetActionL5(UMain _uMain, RgModel _data, int _actionCode)
        {
     
            // Passes rs and friendadd to DataFinishL5. The friend window must be open.
            if (_data != null)
            {
                UtilG.Log("_data.rs:" + _data.rs);

                _uMain.uWinFriend.DataFinishL5(_data.rs, _data.friendadd);
       
            }
        }
        //申请好友 拒绝
        public static void SetActionL6(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Logs rs and, when cub exists, cub.frd. A reply with cub stores it; one without cub
            // shows stat instead. The whole reply then goes to DataFinishL6, so the friend window
            // must be open.
            if (_data != null)
            {
                UtilG.Log("_data.rs:" + _data.rs + ", _data.cub.frd = " + (_data.cub != null ? _data.cub.frd + string.Empty : string.Empty));
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                else
                {
                    UWinTool.ShowTextPrompt(_uMain.uWinFriend, _data.stat, 10);

                }
                _uMain.uWinFriend.DataFinishL6(_data);
            }
        }
        //删除好友
        public static void SetActionL7(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Passes rs to the friend window's DataFinishL7. The friend window must be open.
            if (_data != null)
            {
                UtilG.Log("_data.rs:" + _data.rs);
                _uMain.uWinFriend.DataFinishL7(_data.rs);
            }
        }

        //新的好友申请信息
        public static void SetFriendadd(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Hands friendadd to the friend window, which must be open. The value may be null.
            if (_data != null)
            {
                UtilG.Log("_data.friendadd:" + _data.friendadd);
                _uMain.uWinFriend.DataFinishFriendadd(_data.friendadd);
            }
        }

        //新的好友邀请信息
        public static void SetFriendinvite(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Forwards friendinvite to the friend window only when that block is present. The
            // friend window must then be open.
            if (_data != null)
            {
                UtilG.Log("_data.friendadd:" + _data.friendadd);

                if (_data.friendinvite != null)
                {
                    _uMain.uWinFriend.DataFinishFriendinvite(_data.friendinvite);
                }

            }
        }
        //新的好友列表
        public static void SetFriendlist(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores friendlist even when it is null, replacing the old list, then refreshes the
            // friend window if it is open.
            if (_data != null)
            {
                UtilG.Log("_data.friendadd:" + _data.friendadd);
                Dt.inst.dFriendList = _data.friendlist;
                if (_uMain.uWinFriend != null)
                    _uMain.uWinFriend.DataFinishFriendlist(_data.friendlist);
            }
        }

        //新的好友宠物阵容
        public static void SetFriendpet(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores friendpet and reloads the team window's friend section when that window is
            // open.
            if (_data != null && _data.friendpet!=null)
            {
                Dt.inst.dFriendPet = _data.friendpet;
                //获取好友宠物成功重新刷新UI
                if (_uMain.uWinTeam != null)
                {
                    _uMain.uWinTeam.ReloadFriend(_data.friendpet);
                }
            }
        }

        //荣誉商店信息
        public static void SetHonorShop(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Makes sure an honor shop object exists and replaces its lists when honorshop.ts is
            // present. It merges received runes, essence, pets and bag items inline, then reloads
            // the shop window and shows the honor list. The shop window must be open.
            if (Dt.inst.dShopHounor == null)
            {
                Dt.inst.dShopHounor = new RDShopHonor();
            }
            if (_data.honorshop!=null&&_data.honorshop.ts != null)
            {
                Dt.inst.dShopHounor.honorList = _data.honorshop.ts;
                Dt.inst.dShopHounor.gemList = _data.honorshop.gs;

            }


            if (_data.receive != null)
            {
                Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                if (_data.receive.rune != null)
                {
                    if (Dt.inst.dRune == null)
                    { Dt.inst.dRune = new RDNRune(); }
                    Dt.inst.dRune.CombineNewRune(Dt.inst.dReceive.runeList);

                }
                if (_data.receive.essence != null)
                {
                    if (Dt.inst.dEssenceTest == null)
                    {
                        Dt.inst.dEssenceTest = new RDNEssence();
                    }
                    Dt.inst.dEssenceTest.CombineNewEssence(Dt.inst.dReceive.essence);
                }
                if (_data.receive.pet != null)
                {
                    if (Dt.inst.dPetTest == null)
                    { Dt.inst.dPetTest = new RDPet(); }
                    Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                }
                if (Dt.inst.dReceive.item != null && Dt.inst.dReceive.item.Count != 0)
                {
                    // Each received item goes through RDBag.SetBagDate with true, the same call
                    // ReceiveDataList makes for items.
                    for (int i = 0; i < Dt.inst.dReceive.item.Count; i++)
                    {
                        RDBag.SetBagDate(Dt.inst.dReceive.item[i], true);
                    }
                }
            }


            _uMain.uWinShop.LoadData();
            _uMain.uWinShop.ShopHounorDataFinish(Dt.inst.dShopHounor.honorList);
        }

        /// <summary>
        /// Rebuilds the magic shop state. Missing ts or fs lists become empty lists, so the window
        /// never reads null. time and g are copied, received items go to the bag, and then either
        /// received pets or, when there are none, received runes are appended. Finally the magic
        /// shop window gets stat, or an empty string when stat is null.
        /// </summary>
        public static void SetMagicshop(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (Dt.inst.dMagicShop == null)
            {
                Dt.inst.dMagicShop = new RDMagicShop();
            }
            if (_data != null && _data.magicshop != null)
            {
                Dt.inst.dMagicShop.time = _data.magicshop.time;
                if (_data.magicshop.ts != null)
                {
                    Dt.inst.dMagicShop.magicProductList = _data.magicshop.ts;
                }
                else
                {
                    Dt.inst.dMagicShop.magicProductList = new List<RDMagicProduct>();
                }
                if (_data.magicshop.fs != null)
                {
                    Dt.inst.dMagicShop.unlockList = _data.magicshop.fs;
                }
                else
                {
                    Dt.inst.dMagicShop.unlockList = new List<RDUnlock>();
                }

                Dt.inst.dMagicShop.time = _data.magicshop.time;
                Dt.inst.dMagicShop.g = _data.magicshop.g;

            }
            if (_data.receive != null)
            {
                Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                if (Dt.inst.dReceive.item != null && Dt.inst.dReceive.item.Count != 0)
                {
                    for (int i = 0; i < Dt.inst.dReceive.item.Count; i++)
                    {
                        RDBag.SetBagDate(Dt.inst.dReceive.item[i], true);
                    }
                }
                // Pets and runes are handled as alternatives here: runes are appended only when no
                // units were received.
                if (Dt.inst.dReceive.unitList != null && Dt.inst.dReceive.unitList.Count > 0)
                {
                    if (Dt.inst.dPetTest == null)
                    {
                        DNetPet tPet = new DNetPet();
                        tPet.ts = _data.receive.pet;
                        Dt.inst.dPetTest = RD.Create<RDPet>(tPet);
                    }
                    else
                    {
                        for (int i = 0; i < Dt.inst.dReceive.unitList.Count; i++)
                        {
                            Dt.inst.dPetTest.unitList.Add(Dt.inst.dReceive.unitList[i]);
                        }
                    }
                }
                else if (Dt.inst.dReceive.runeList != null && Dt.inst.dReceive.runeList.Count > 0)
                {
                    if (Dt.inst.dRune == null)
                    {
                        DNetNRune tRune = new DNetNRune();
                        tRune.ts = _data.receive.rune;
                        Dt.inst.dRune = RD.Create<RDNRune>(tRune);
                    }
                    for (int i = 0; i < Dt.inst.dReceive.runeList.Count; i++)
                    {
                        Dt.inst.dRune.runeList.Add(Dt.inst.dReceive.runeList[i]);
                    }
                }
            }
            if (_data != null && _data.cub != null)
            {
                Dt.inst.dCub = _data.cub;
            }
            if (_data != null && _data.stat != null)
            {
                // The magic shop window is called for every reply, so it must be open; a null stat
                // is replaced by string.Empty.
                _uMain.uWinMagicShop.MagicShopDataFinish(_data.stat);
            }
            else
            {
                _uMain.uWinMagicShop.MagicShopDataFinish(string.Empty);
            }
        }
        #region 邮件方法
        //邮件文字单文件
        public static void SetTextMail(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Needs the mail window; without it the reply is logged and dropped. Codes 1 and 3
            // store the mail list and refresh the bubble or the text mail view. Any reply carrying
            // mlist stops after that. Otherwise mcontent is stored and the text mail is opened,
            // and code 10 also stores cub and requests the list again.
            if (_uMain.uWinMail == null) 
            {
                UtilG.LogWarning("The Win mail is null[SetTextMail function], got server message -------------->");
                return;
            }

            if (_data != null)
            {
                #region 邮件列表、文字邮件以及附件

                //对打开邮件的窗体进行赋值

                if (_actionCode == 1)
                {
                    Dt.inst.dTextMailList = _data.mlist;
                    _uMain.uWinMail.UpdateBubble();
                }
                if (_actionCode == 3)
                {
                    Dt.inst.dTextMailList = _data.mlist;
                    _uMain.uWinMail.UpdateTextMail();
                }

                // A reply with a list never reaches the content handling below, so a reply with
                // both a list and content applies only the list.
                if (_data.mlist != null)
                {
                    return;
                }

                if (_data != null && _data.mcontent != null)
                {
                    Dt.inst.dTextMailContent = _data.mcontent;
                    _uMain.uWinMail.OnOpenTextMail();

                    if (_actionCode == 10)
                    {
                        if (_data.cub != null)
                        {
                            Dt.inst.dCub = _data.cub;
                            if (_uMain.uHomeInfo != null)
                            _uMain.uHomeInfo.UpdateLeftIconMask();
                        }
                        // The list is requested again after cub is stored, so the list that
                        // follows reflects the content just opened.
                        _uMain.uWinMail.RequestTextMailList();
                    }

                    
                }

                
                #endregion
               

            }

        }
        /// <summary>
        /// Handles attachment mail. Rewards are merged first through ReceiveDataList, or the
        /// window's current award is cleared when there is no receive block. Codes 1 and 5 rebuild
        /// dMailFrd; codes 2, 6 and any other code rebuild dMailAward; each copies fn and gn across
        /// to the other record. Codes 5, 6 and the default branch use UpdateMailTwo for more than
        /// five entries, and the default branch also plays the chest effect on the first reward.
        /// </summary>
        public static void SetMail(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_uMain.uWinMail == null)
            {
                UtilG.LogWarning("The Win mail is null[SetMail function], got server message -------------->");
                return;
            }

            if (_data != null)
            {
                List<object> tMailItems = null;
                if (_data.receive != null)
                {
                    tMailItems = RgDataGet.ReceiveDataList(_data.receive,_data.mcid);
                }
                else
                {
                    _uMain.uWinMail.mCurAward = null;
                }
                

                if (_actionCode == 1)
                {
                    Dt.inst.dMailFrd = RD.Create<RDMail>(_data.mail);
                    if (Dt.inst.dMailAward != null)
                    {
                        // fn and gn are copied so the two records agree after either one is
                        // rebuilt; the other record is updated only if it already exists.
                        Dt.inst.dMailAward.fn = Dt.inst.dMailFrd.fn;
                        Dt.inst.dMailAward.gn = Dt.inst.dMailFrd.gn;
                    }
                    // 附件信息   fn  gn  这两个字段为0时 领取邮件为灰色
                    _uMain.uWinMail.UpdateMail();
                }
                //点领取附件后返回的类型
                else if (_actionCode == 2)
                {
                    Dt.inst.dMailAward = RD.Create<RDMail>(_data.mail);

                    if (Dt.inst.dMailFrd != null)
                    {
                        Dt.inst.dMailFrd.fn = Dt.inst.dMailAward.fn;
                        Dt.inst.dMailFrd.gn = Dt.inst.dMailAward.gn;
                    }
                    _uMain.uWinMail.UpdateMail();
                }
                //领取全部信息
                else if (_actionCode == 5)
                {
                    Dt.inst.dMailFrd = RD.Create<RDMail>(_data.mail);
                    if (Dt.inst.dMailAward != null)
                    {
                        Dt.inst.dMailAward.fn = Dt.inst.dMailFrd.fn;
                        Dt.inst.dMailAward.gn = Dt.inst.dMailFrd.gn;
                    }
                    if (Dt.inst.dMailAward != null && Dt.inst.dMailAward.list != null)
                    {
                        if (Dt.inst.dMailFrd.list != null)
                        {
                            // Code 5 needs the award record's list to exist but counts the entries
                            // of dMailFrd.list. More than five entries, e.g. six, switch to
                            // UpdateMailTwo; five or fewer use UpdateMail.
                            if (Dt.inst.dMailFrd.list.Count > 5)
                            {
                                _uMain.uWinMail.UpdateMailTwo();
                            }
                            else
                            {
                                _uMain.uWinMail.UpdateMail();
                            }
                        }
                        else
                        {
                            _uMain.uWinMail.UpdateMail();
                        }
                    }
                    else
                    {
                        _uMain.uWinMail.UpdateMail();
                    }

                    // Text 545 of group 2 is suppressed, so only other stat messages reach the
                    // prompt.
                    if (!string.IsNullOrEmpty(_data.stat) && !_data.stat.Equals(Lang.inst().Get(2,545)))
                    {
                        UWinTool.ShowTextPrompt(_uMain.uWinMail, _data.stat);
                        
                    }
                    
                }
                else if (_actionCode == 6)
                {
                    Dt.inst.dMailAward = RD.Create<RDMail>(_data.mail);
                    if (Dt.inst.dMailFrd != null)
                    {
                        Dt.inst.dMailFrd.fn = Dt.inst.dMailAward.fn;
                        Dt.inst.dMailFrd.gn = Dt.inst.dMailAward.gn;
                    }
                    if (Dt.inst.dMailAward != null && Dt.inst.dMailAward.list != null)
                    {
                        // Codes 6 and the default branch count the award record's own list. For
                        // example, seven entries use UpdateMailTwo.
                        if (Dt.inst.dMailAward.list.Count > 5)
                        {
                            _uMain.uWinMail.UpdateMailTwo();
                        }
                        else
                        {
                            _uMain.uWinMail.UpdateMail();
                        }
                    }
                    else
                    {
                        _uMain.uWinMail.UpdateMail();
                    }

                    if (!string.IsNullOrEmpty(_data.stat) && !_data.stat.Equals(Lang.inst().Get(2,545)))
                    {
                        UWinTool.ShowTextPrompt(_uMain.uWinMail, _data.stat);
                    }
                }
                else
                {
                    Dt.inst.dMailAward = RD.Create<RDMail>(_data.mail);
                    if (Dt.inst.dMailFrd != null)
                    {
                        Dt.inst.dMailFrd.fn = Dt.inst.dMailAward.fn;
                        Dt.inst.dMailFrd.gn = Dt.inst.dMailAward.gn;
                    }
                    if (Dt.inst.dMailAward != null && Dt.inst.dMailAward.list != null)
                    {
                        if (Dt.inst.dMailAward.list.Count > 5)
                        {
                            _uMain.uWinMail.UpdateMailTwo();
                        }
                        else
                        {
                            _uMain.uWinMail.UpdateMail();
                        }
                    }
                    else
                    {
                        _uMain.uWinMail.UpdateMail();
                    }

                    //产生很多碎片是利用_mcid数据产生道具
                    List<object> _tItemIcons = _data.receive != null ? tMailItems : RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                    if (_tItemIcons != null && _tItemIcons.Count > 0)
                    {
                        // Only the first display object drives the chest-opening effect, together
                        // with the action code.
                        _uMain.uWinMail.BaoxiangOpenEffect(_tItemIcons[0], _actionCode);
                    }

                }
            }
        }

        #endregion



        //包含协议 每日 挑战 成就
        public static void SetTask(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Codes 1, 2 and 3 replace the daily, challenge or honor task list respectively, in
            // both the standalone field and the matching dAllTask entry, and redraw the task bar.
            // Code 6 replaces the first of those blocks that came back, checked in daily,
            // challenge, honor order, and also opens the get panel. FinishNum runs for every
            // non-null reply, so the task window must be open, and dAllTask must already exist.
            if (_data != null)
            {
                if (_actionCode == 1)
                {
                    Dt.inst.dDayTask = RD.Create<RDTask>(_data.daily);
                    Dt.inst.dAllTask.daily = RD.Create<RDTask>(_data.daily);
                    _uMain.uWinTask.AddTaskBar();
                }
                else if (_actionCode == 2)
                {
                    Dt.inst.dChallengeTask = RD.Create<RDTask>(_data.challenge);
                    Dt.inst.dAllTask.challenge = RD.Create<RDTask>(_data.challenge);
                    _uMain.uWinTask.AddTaskBar();
                }
                else if (_actionCode == 3)
                {
                    Dt.inst.dHonorTask = RD.Create<RDTask>(_data.honor);
                    Dt.inst.dAllTask.honor = RD.Create<RDTask>(_data.honor);
                    _uMain.uWinTask.AddTaskBar();
                }
                else if (_actionCode == 6)
                {
                    // Only one block is applied for code 6. If a reply carries both daily and
                    // honor, only daily is stored.
                    if (_data.daily != null)
                    {
                        Dt.inst.dDayTask = RD.Create<RDTask>(_data.daily);
                        Dt.inst.dAllTask.daily = RD.Create<RDTask>(_data.daily);
                    }
                    else if (_data.challenge != null)
                    {
                        Dt.inst.dChallengeTask = RD.Create<RDTask>(_data.challenge);
                        Dt.inst.dAllTask.challenge = RD.Create<RDTask>(_data.challenge);
                    }
                    else if (_data.honor != null)
                    {
                        Dt.inst.dHonorTask = RD.Create<RDTask>(_data.honor);
                        Dt.inst.dAllTask.honor = RD.Create<RDTask>(_data.honor);
                    }

                        _uMain.uWinTask.AddTaskBar();
                        _uMain.uWinTask.AddSonWinGet();
                        
                }

                    _uMain.uWinTask.FinishNum();


            }


        }

        // 任务 主任务参数 TR
        public static void SetAllTask(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Acts only while the task window is open and a task block came back. It rebuilds
            // dAllTask and the three list fields, sets the window's mTaskType to 1 (or 3 for
            // action code 3), then refreshes the counts and the bar.
            if (_data != null)
            {
                if (_data.task !=null && _uMain.uWinTask != null)
                {
                    Dt.inst.dAllTask = RD.Create<RDAllTask>(_data.task);
                    Dt.inst.dHonorTask = RD.Create<RDTask>(_data.honor);
                    Dt.inst.dChallengeTask = RD.Create<RDTask>(_data.challenge);
                    Dt.inst.dDayTask = RD.Create<RDTask>(_data.daily);


                    //每次进来都是成就任务
                    _uMain.uWinTask.mTaskType = 1;

                    if (_actionCode == 3)
                    {
                        _uMain.uWinTask.mTaskType = 3;
                    }

                   


                    // mTaskType is set before FinishNum and AddTaskBar, so both read the chosen
                    // type.
                    _uMain.uWinTask.FinishNum();
                    _uMain.uWinTask.AddTaskBar();
                }
            }
        }



        /// <summary>
        /// Code 0 stores pub and fills the tavern window's message, button and award items. Code 2
        /// stores pub, finishes the draw in the tavern window if it is open, appends received
        /// runes, and records the first received pet as mReceiveUnit before adding the pets to
        /// storage.
        /// </summary>
        public static void SetTavern(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_actionCode == 0)
            {
                UtilG.Log("打开酒馆窗体");
                if (_data != null)
                {
                    if (_data.pub != null)
                    {

                        Dt.inst.dPub = RD.Create<RDPub>(_data.pub);
                        // Code 0 needs the tavern window to be open whenever a pub block comes
                        // back.
                        _uMain.uWinTavern.AddMessage();
                        _uMain.uWinTavern.AddIGoBtn();
                        _uMain.uWinTavern.AddAwardItems();
                     }

                }
            }

            //单抽 十抽
            else if (_actionCode == 2)
            {
                if (_data != null)
                {
                    if (_data.pub != null)
                    {
                    Dt.inst.dPub = RD.Create<RDPub>(_data.pub);
                    if (_uMain.uWinTavern != null)
                    _uMain.uWinTavern.TavernFinish();
                    }
                    if (_data.receive != null)
                    {
                        if (_data.receive.rune != null)
                        {
                            if (Dt.inst.dRune == null)
                            {
                                DNetNRune tRunes = new DNetNRune();
                                tRunes.ts = _data.receive.rune;
                                Dt.inst.dRune = RD.Create<RDNRune>(tRunes);
                            }
                            else
                            {
                                // With runes already stored, the received runes are built into
                                // their own RDNRune and appended one by one to the stored list.
                                DNetNRune tRunes = new DNetNRune();
                                tRunes.ts = _data.receive.rune;
                                RDNRune tNewRune = RD.Create<RDNRune>(tRunes);
                                for (int i = 0; i < tNewRune.runeList.Count; i++)
                                {
                                    Dt.inst.dRune.runeList.Add(tNewRune.runeList[i]);

                                }
                            }
                        }
                        if (_data.receive.pet != null)
                        {
                            // mReceiveUnit is taken from pet[0], so a non-null pet list needs at
                            // least one entry, and the tavern window must be open.
                            _uMain.uWinTavern.mReceiveUnit = RD.Create<RDUnit>(_data.receive.pet[0]);
                            if (Dt.inst.dPetTest == null)
                            {
                                DNetPet tPet = new DNetPet();
                                tPet.ts = _data.receive.pet;
                                Dt.inst.dPetTest = RD.Create<RDPet>(tPet);
                            }
                            else
                            {
                                DNetPet tPet = new DNetPet();
                                tPet.ts = _data.receive.pet;
                                RDPet tPets = RD.Create<RDPet>(tPet);
                                int counts = tPets.unitList.Count;
                                // The slot check is made once, before the loop. With 48 of 50
                                // slots used, all received pets are added; with 50 of 50 used,
                                // none are.
                                if (Dt.inst.dPetTest.unitList.Count < Dt.inst.dPetTest.slot)
                                {
                                    for (int i = 0; i < counts; i++)
                                    {
                                        Dt.inst.dPetTest.unitList.Add(tPets.unitList[i]);

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Stores essence only while the compound window is open, then refreshes its essence count.
        /// With the window closed, the essence block in the reply is not stored.
        /// </summary>
        public static void SetCompound(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.essence != null)
            {
                if (_uMain.uWinCompound != null)
                {
                    Dt.inst.dEssenceTest = RD.Create<RDNEssence>(_data.essence);
                    _uMain.uWinCompound.UpdateEssenseNum();
                }
            }
        }

        /// <summary>
        /// Stores pvp and refreshes the PK window when it is open. Code 1 also rebuilds pvp and
        /// refreshes the fight result award window when that window is open.
        /// </summary>
        public static void SetPVP(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.pvp != null && _uMain.uWinPk != null)
                {
                    Dt.inst.dPVP = RD.Create<RDPVP>(_data.pvp);
                    _uMain.uWinPk.UpdateData();
                }
                if (_actionCode == 1 && _data.pvp != null && _uMain.uWinFightResultAward != null)
                {
                    Dt.inst.dPVP = RD.Create<RDPVP>(_data.pvp);
                    _uMain.uWinFightResultAward.UpdateData();
                }
            }
        }

        /// <summary>
        /// Stores pvpsys, opens the PK window if it is not open yet, and switches it to style 2
        /// through OpenPVPPart.
        /// </summary>
        public static void SetPVPSys(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.pvpsys != null)
            {
                Dt.inst.dPVPSys = RD.Create<RDPVPSys>(_data.pvpsys);
                if (_uMain.uWinPk == null)
                {
                    // UpdateWinPk runs first so that uWinPk is available for the style change that
                    // follows.
                    _uMain.UpdateWinPk();
                }
                _uMain.uWinPk.style = 2;
                _uMain.uWinPk.OpenPVPPart(_uMain.uWinPk.style);
            }
        }

        /// <summary>
        /// Stores signin and refreshes the activity window's selected entry. Code 9 guards the
        /// window with a null check; other codes need it open.
        /// </summary>
        public static void SetSignin(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.signin != null)
                {
                    UtilG.Log("打开签到的窗体！！！");
                    Dt.inst.dSignin = RD.Create<RDSignin>(_data.signin);
                }
                if (_actionCode == 9)
                {
                    if (_uMain.uWinActivity != null)
                    {
                        _uMain.uWinActivity.UpdateSelectAct(null);
                    }
                }
                else
                {
                    _uMain.uWinActivity.UpdateSelectAct(null);
                }
            }
        }

        /// <summary>
        /// Needs a plutus block. It stores the block and any cub. rs is parsed as a float and kept
        /// as the window's hitCount. Code 0 builds the window's messages and cat; other codes play
        /// the effect and show rs, or 1 when rs is missing.
        /// </summary>
        public static void SetZhaocaimao(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.plutus != null)
            {
                Dt.inst.dZhaocaimao = _data.plutus;
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.rs != null && _uMain.uWinZhaocaimao != null)
                {
                    // InvariantCulture keeps '.' as the decimal separator, so "1.5" parses to 1.5
                    // even on a device whose locale uses ','.
                    _uMain.uWinZhaocaimao.hitCount = float.Parse(_data.rs, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (_actionCode == 0)
                {
                    if (_uMain.uWinZhaocaimao != null)
                    {
                        _uMain.uWinZhaocaimao.AddMes();
                        _uMain.uWinZhaocaimao.AddCat();
                    }
                }
                else if (_uMain.uWinZhaocaimao != null)
                {
                    _uMain.uWinZhaocaimao.AddEffect();
                    if (_data.rs != null)
                    {
                        _uMain.uWinZhaocaimao.ShowText(float.Parse(_data.rs, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        _uMain.uWinZhaocaimao.ShowText(1f);
                    }
                    _uMain.uWinZhaocaimao.AddMes();
                }
            }
        }

        /// <summary>
        /// Stores cub and bag, then branches by code. Code 0 stores convert and builds both panels.
        /// Code 2 merges received pets and convert, refreshes the panels and prompts stat or text
        /// 544. Code 3 replaces pets and cub and prompts stat. Code 4 stores convert and closes the
        /// update panel before refreshing.
        /// </summary>
        public static void SetPetResolve(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.bag != null)
                {
                    Dt.inst.dBag = RD.Create<RDBag>(_data.bag);
                }
                if (_actionCode == 0)
                {
                    if (_data.convert != null)
                    {
                        Dt.inst.dConvert = _data.convert;
                        _uMain.uWinPetResolve.AddHuanXing();
                        _uMain.uWinPetResolve.AddJieSan();
                    }
                }
                else if (_actionCode == 2)
                {
                    // Code 2 merges received pets only when the receive block has a pet list; a
                    // receive block without pets is ignored.
                    if (_data.receive != null && _data.receive.pet != null)
                    {
                        Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                        if (Dt.inst.dPetTest == null)
                        {
                            Dt.inst.dPetTest = new RDPet();
                        }
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    }
                    if (_data.convert != null)
                    {
                        Dt.inst.dConvert = _data.convert;
                    }
                    if (_uMain.uWinPetResolve != null)
                    {
                        _uMain.uWinPetResolve.UpdateHxForR2();
                        _uMain.uWinPetResolve.UpdateHxItem();
                        _uMain.uWinPetResolve.UpdateJsUIForR3();
                    }
                    if (!string.IsNullOrEmpty(_data.stat))
                    {
                        UWinTool.ShowTextPrompt(_uMain.uWinPetResolve.mWinCont, _data.stat, 10);
                    }
                    else
                    {
                        // With an empty stat, entry 544 of group 2 is shown as the prompt, so code
                        // 2 always shows a message.
                        UWinTool.ShowTextPrompt(_uMain.uWinPetResolve.mWinCont, Lang.inst().Get(2, 544), 10);
                    }
                }
                else if (_actionCode == 3)
                {
                    if (_data.pet != null)
                    {
                        Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                    }
                    if (_data.cub != null)
                    {
                        Dt.inst.dCub = _data.cub;
                    }
                    if (_uMain.uWinPetResolve != null)
                    {
                        _uMain.uWinPetResolve.UpdateHxForR2();
                        _uMain.uWinPetResolve.UpdateJsUIForR3();
                    }
                    UWinTool.ShowTextPrompt(_uMain.uWinPetResolve.mWinCont, _data.stat, 10);
                }
                else if (_actionCode == 4)
                {
                    if (_data.convert != null)
                    {
                        Dt.inst.dConvert = _data.convert;
                    }
                    if (_uMain.uWinPetResolve != null)
                    {
                        _uMain.uWinPetResolve.CloseUpdateWinPanel();
                        _uMain.uWinPetResolve.UpdateHxForR2();
                        _uMain.uWinPetResolve.UpdateHxItem();
                    }
                }
            }
        }

        /// <summary>
        /// Code 0 stores petfuse and lists the pets for fusing. Code 1 replaces pets and cub and
        /// refreshes through UpdateForR1. For any code, a non-empty stat is prompted when the fuse
        /// window is open.
        /// </summary>
        public static void SetPetFuse(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_actionCode == 0)
                {
                    if (_data.petfuse != null)
                    {
                        Dt.inst.dPetFuse = _data.petfuse;
                        _uMain.uWinPetFuse.AddFusePets();
                    }
                }
                else if (_actionCode == 1)
                {
                    if (_data.pet != null)
                    {
                        Dt.inst.dPetTest = RD.Create<RDPet>(_data.pet);
                    }
                    if (_data.cub != null)
                    {
                        Dt.inst.dCub = _data.cub;
                    }
                    _uMain.uWinPetFuse.UpdateForR1();
                }
                if (!string.IsNullOrEmpty(_data.stat) && _uMain.uWinPetFuse != null)
                {
                    UWinTool.ShowTextPrompt(_uMain.uWinPetFuse.mWinCont, _data.stat, 10);
                }
            }
        }

        /// <summary>
        /// Merges rewards first for every code, then branches. Code 0 stores tower and opens the
        /// tower window. Codes 1, 2 and 3 store stageaward, towerank or matchaward and open the
        /// matching small window. Code 9 refreshes the tower after a level award. Code 5 updates
        /// the stage award claim. Code 11 stores tips and opens the chat content.
        /// </summary>
        public static void SetShilianta(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                if (_actionCode == 0)
                {
                    if (_data.tower != null)
                    {
                        Dt.inst.dTower = _data.tower;
                        // The initial view is removed before the tower window is opened.
                        _uMain.RemoveInitial();
                        _uMain.UpdateWinShiLianTa();
                    }
                }
                else if (_actionCode == 1)
                {
                    UtilG.Log("jin入  阶段奖励=========" + _actionCode);
                    if (_data.stageaward != null)
                    {
                        Dt.inst.dStageAward = _data.stageaward;
                        if (_uMain.uWinShiLianTa != null)
                        {
                            _uMain.uWinShiLianTa.AddSamllWin(_actionCode);
                        }
                    }
                }
                else if (_actionCode == 2)
                {
                    UtilG.Log("jin入  赛季排名=========" + _actionCode);
                    if (_data.towerank != null)
                    {
                        Dt.inst.dTowerRank = _data.towerank;
                        if (_uMain.uWinShiLianTa != null)
                        {
                            _uMain.uWinShiLianTa.AddSamllWin(_actionCode);
                        }
                    }
                }
                else if (_actionCode == 3)
                {
                    UtilG.Log("jin入  赛季奖励=========" + _actionCode);
                    if (_data.matchaward != null)
                    {
                        Dt.inst.dMatchaward = _data.matchaward;
                        if (_uMain.uWinShiLianTa != null)
                        {
                            _uMain.uWinShiLianTa.AddSamllWin(_actionCode);
                        }
                    }
                }
                else if (_actionCode == 9)
                {
                    UtilG.Log("jin入  领取 每一小关卡奖励 后  刷新=========" + _actionCode);
                    if (_data.tower != null)
                    {
                        Dt.inst.dTower = _data.tower;
                        if (_uMain.uWinShiLianTa != null)
                        {
                            _uMain.uWinShiLianTa.UpdateMes();
                            _uMain.uWinShiLianTa.AddLevels();
                            _uMain.uWinShiLianTa.AddAward();
                            _uMain.uWinShiLianTa.AddUnit();
                            // With a tower block, the pass-award panel is added with empty rs and
                            // stat; without one, it gets the reply's rs and stat instead.
                            UShiLianTaTool.AddTGJL(_uMain.uWinShiLianTa, _uMain, true, string.Empty, string.Empty);
                        }
                    }
                    else
                    {
                        UShiLianTaTool.AddTGJL(_uMain.uWinShiLianTa, _uMain, true, _data.rs, _data.stat);
                    }
                }
                else if (_actionCode == 5)
                {
                    UtilG.Log("jin入  赛季奖励=========" + _actionCode);
                    if (_data.stageaward != null)
                    {
                        Dt.inst.dStageAward = _data.stageaward;
                        if (_uMain.uWinShiLianTa != null)
                        {
                            // The claim view is refreshed from the stored stage award before stat
                            // is prompted on the tower window.
                            UShiLianTaTool.UpdateGetJDAward();
                            UWinTool.ShowTextPrompt(_uMain.uWinShiLianTa.mWinCont, _data.stat, 10);
                        }
                    }
                }
                else if (_actionCode == 11)
                {
                    if (_data.towertips != null)
                    {
                        Dt.inst.dTowertips = _data.towertips;
                    }
                    if (_uMain.uWinShiLianTa != null)
                    {
                        _uMain.uWinShiLianTa.CreateSingleChatCont();
                    }
                }
            }
        }

        /// <summary>
        /// Stores online. Code 9 merges rewards into the online-award window's item list and shows
        /// them; other codes only redraw the content.
        /// </summary>
        public static void SetOnline(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.online != null)
            {
                UtilG.Log("在线奖励数据处理");
                Dt.inst.dOnline = RD.Create<RDOnline>(_data.online);
                if (_actionCode == 9)
                {
                    if (_uMain.uWinOnlineAward != null)
                    {
                        _uMain.uWinOnlineAward.mReceiveItemList = RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                        _uMain.uWinOnlineAward.OnlineAwardContent();
                        _uMain.uWinOnlineAward.ItemShow();
                    }
                }
                else if (_uMain.uWinOnlineAward != null)
                {
                    _uMain.uWinOnlineAward.OnlineAwardContent();
                }
            }
        }

        /// <summary>
        /// Stores timing. With the activity window open, code 9 with a receive block merges
        /// rewards, redraws and then calls GetAwardOkGoMail, while other codes only redraw.
        /// </summary>
        public static void SetTiming(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.timing != null)
            {
                UtilG.Log("打开定时奖励的窗体！！！");
                Dt.inst.dTiming = _data.timing;
                if (_uMain.uWinActivity != null)
                {
                    if (_actionCode == 9)
                    {
                        if (_data.receive != null)
                        {
                            _uMain.uWinActivity.mReceiveItemList = RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                            _uMain.uWinActivity.UpdateSelectAct(null);
                            _uMain.uWinActivity.GetAwardOkGoMail();
                        }
                    }
                    else
                    {
                        _uMain.uWinActivity.UpdateSelectAct(null);
                    }
                }
            }
        }

        // 把收到的奖励合并进本地数据，并返回用于展示的道具列表
        public static List<object> ReceiveDataList(DNetReceive _receive, string _mcid = "")
        {
            // Returns null right away when there is neither a receive block nor an mcid, so
            // callers can skip any display with a single null check.
            if (_receive == null && string.IsNullOrEmpty(_mcid))
            {
                return null;
            }
            // The display list is built in a fixed order: silver, physical, gem and pvp amounts;
            // then runes, essence, pets and items from the receive block; then entries decoded
            // from mcid.
            List<object> tItemList = new List<object>();
            if (_receive != null)
            {
                // Dt.inst.dReceive is replaced by the new receive block, and the merges below read
                // its runeList, essence, unitList and item lists rather than the raw block.
                Dt.inst.dReceive = RD.Create<RDReceive>(_receive);
                // A currency amount appears only when positive, as an RDItem with its fixed id.
                // For example, s 500 and g 0 add one entry, id 1002 with count 500.
                if (_receive.s > 0)
                {
                    RDItem tSilver = new RDItem();
                    tSilver.id = 1002;
                    tSilver.count = _receive.s;
                    tItemList.Add(tSilver);
                }
                if (_receive.p > 0)
                {
                    RDItem tPhysical = new RDItem();
                    tPhysical.id = 1001;
                    tPhysical.count = _receive.p;
                    tItemList.Add(tPhysical);
                }
                if (_receive.g > 0)
                {
                    RDItem tGem = new RDItem();
                    tGem.id = 1003;
                    tGem.count = _receive.g;
                    tItemList.Add(tGem);
                }
                if (_receive.pvp > 0)
                {
                    RDItem tPvp = new RDItem();
                    tPvp.id = 1004;
                    tPvp.count = _receive.pvp;
                    tItemList.Add(tPvp);
                }
                // Runes are merged into the stored collection, which is created empty when
                // missing, and are also added unchanged to the display list.
                if (_receive.rune != null)
                {
                    if (Dt.inst.dRune == null)
                    {
                        Dt.inst.dRune = new RDNRune();
                    }
                    Dt.inst.dRune.CombineNewRune(Dt.inst.dReceive.runeList);
                    for (int i = 0; i < Dt.inst.dReceive.runeList.Count; i++)
                    {
                        tItemList.Add(Dt.inst.dReceive.runeList[i]);
                    }
                }
                if (_receive.essence != null)
                {
                    if (Dt.inst.dEssenceTest == null)
                    {
                        Dt.inst.dEssenceTest = new RDNEssence();
                    }
                    Dt.inst.dEssenceTest.CombineNewEssence(Dt.inst.dReceive.essence);
                    for (int i = 0; i < Dt.inst.dReceive.essence.Count; i++)
                    {
                        // Each essence entry becomes an RDItem carrying the essence id and its num
                        // as the count.
                        RDItem tEssence = new RDItem();
                        tEssence.id = Dt.inst.dReceive.essence[i].id;
                        tEssence.count = Dt.inst.dReceive.essence[i].num;
                        tItemList.Add(tEssence);
                    }
                }
                if (_receive.pet != null)
                {
                    if (Dt.inst.dPetTest == null)
                    {
                        Dt.inst.dPetTest = new RDPet();
                    }
                    Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                    for (int i = 0; i < Dt.inst.dReceive.unitList.Count; i++)
                    {
                        tItemList.Add(Dt.inst.dReceive.unitList[i]);
                    }
                }
                // Items are first written to the bag through SetBagDate and then displayed only
                // when their count is positive. Zero-count items update the bag but get no icon.
                if (_receive.item != null && Dt.inst.dReceive.item.Count != 0)
                {
                    for (int i = 0; i < Dt.inst.dReceive.item.Count; i++)
                    {
                        RDBag.SetBagDate(Dt.inst.dReceive.item[i], true);
                    }
                    for (int i = 0; i < Dt.inst.dReceive.item.Count; i++)
                    {
                        if (Dt.inst.dReceive.item[i].count > 0)
                        {
                            tItemList.Add(Dt.inst.dReceive.item[i]);
                        }
                    }
                }
            }
            // mcid pairs are decoded by id range. Ids 1000–9999 and 10000–89999 become RDItem
            // objects, 90000–99999 becomes an RDRune, and 100000–999999 becomes a base unit from
            // RDUnit.GetBaseByKindId. Ids outside these ranges are dropped.
            if (!string.IsNullOrEmpty(_mcid))
            {
                string[] tMcidArr = _mcid.Split(';');
                for (int i = 0; i < tMcidArr.Length; i++)
                {
                    string[] tPair = tMcidArr[i].Split(',');
                    // Each pair needs a second part after the comma. Both parts are converted
                    // through UtilG.ConvertToInt32.
                    int tId = UtilG.ConvertToInt32(tPair[0]);
                    int tNum = UtilG.ConvertToInt32(tPair[1]);
                    if (tId >= 1000 && tId <= 9999)
                    {
                        RDItem tItem = new RDItem();
                        tItem.id = tId;
                        tItem.count = tNum;
                        tItemList.Add(tItem);
                    }
                    else if (tId >= 10000 && tId <= 89999)
                    {
                        RDItem tItem = new RDItem();
                        tItem.id = tId;
                        tItem.count = tNum;
                        tItemList.Add(tItem);
                    }
                    else if (tId >= 90000 && tId <= 99999)
                    {
                        RDRune tRune = new RDRune();
                        // For a rune id, the last two digits give runeIdx, the two before them
                        // give runeSet, and the count is used as quality. For example, 90305 with
                        // count 4 gives idx 5, set 3, quality 4.
                        tRune.runeIdx = (RDRune.RuneIdx)(tId % 100);
                        tRune.runeSet = (RDRune.RuneSet)(tId / 100 % 100);
                        tRune.quality = (RDRune.RuneQuality)tNum;
                        tItemList.Add(tRune);
                    }
                    else if (tId >= 100000 && tId <= 999999)
                    {
                        RDUnit tUnit = RDUnit.GetBaseByKindId(tId);
                        tItemList.Add(tUnit);
                    }
                }
            }
            // An empty result is returned as null, never as an empty list.
            if (tItemList.Count > 0)
            {
                return tItemList;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as SetTiming for the levelup block, except that code 9 merges rewards even
        /// without a receive block, so mcid alone can produce items.
        /// </summary>
        public static void SetActLevelup(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.levelup != null)
            {
                UtilG.Log("打开升级奖励的窗体！！！");
                Dt.inst.dLevelup = _data.levelup;
                if (_actionCode == 9)
                {
                    if (_uMain.uWinActivity != null)
                    {
                        _uMain.uWinActivity.mReceiveItemList = RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                        _uMain.uWinActivity.UpdateSelectAct(null);
                        _uMain.uWinActivity.GetAwardOkGoMail();
                    }
                }
                else if (_uMain.uWinActivity != null)
                {
                    _uMain.uWinActivity.UpdateSelectAct(null);
                }
            }
        }

        /// <summary>
        /// Stores dayline. Code 9 merges rewards into the server-award window's item list and shows
        /// them; other codes only redraw its content.
        /// </summary>
        public static void SetActLiBao(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.dayline != null)
            {
                Dt.inst.dDayline = _data.dayline;
                if (_actionCode == 9)
                {
                    if (_uMain.uWinServerAward != null)
                    {
                        _uMain.uWinServerAward.mReceiveItemList = RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                        _uMain.uWinServerAward.ServerAwardContent();
                        _uMain.uWinServerAward.ItemShow();
                    }
                }
                else if (_uMain.uWinServerAward != null)
                {
                    _uMain.uWinServerAward.ServerAwardContent();
                }
            }
        }

        /// <summary>
        /// Stores scroll and lets UWinChat.CheckChat decide what to show. Without a scroll block
        /// nothing happens.
        /// </summary>
        public static void SetScroll(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.scroll != null)
            {
                Dt.inst.dScroll = RD.Create<RDScroll>(_data.scroll);
                UWinChat.CheckChat(_uMain);
            }
        }

        /// <summary>
        /// Stores fdefence for any non-null reply. Code 2 shows the friend's defenders in the PK
        /// window; other codes report success to the chat window. The chosen window must be open.
        /// </summary>
        public static void SetFriendDef(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                Dt.inst.dFriendDef = RD.Create<RDFriendDef>(_data.fdefence);
                if (_actionCode == 2)
                {
                    UtilG.Log("Dt.inst.dFriendDef.defence==================" + Dt.inst.dFriendDef.defence);
                    _uMain.uWinPk.PlayerHeros();
                }
                else
                {
                    _uMain.uWinChat.SeeDefSuccess();
                }
            }
        }

        /// <summary>
        /// Stores fhome and starts the visit through UWinChat.FriendVisit.
        /// </summary>
        public static void SetFriendHome(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                Dt.inst.dFriendHome = RD.Create<RDFriendHome>(_data.fhome);
                UWinChat.FriendVisit(_uMain);
            }
        }

        /// <summary>
        /// Stores image and hands off to the pet collection window's ReceiveData. That window must
        /// be open.
        /// </summary>
        public static void SetImage(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                Dt.inst.dImage = RD.Create<RDImage>(_data.image);
                _uMain.uWinPetCollection.ReceiveData();
            }
        }

        public static void SetActivityNotice(UMain _uMain, RgModel _data, int _actionCode)
        {
        }

        /// <summary>
        /// Stores saleact. Code 0 clicks menu 0 on the open short-term activity window, or removes
        /// the initial view and opens that window at menu 0. Code 1 redraws the activity window if
        /// it is open.
        /// </summary>
        public static void SetSaleact(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                Dt.inst.dSaleact = RD.Create<RDSaleact>(_data.saleact);
                if (_uMain != null)
                {
                    if (_actionCode == 0)
                    {
                        if (_uMain.uWinShortTermActivity != null)
                        {
                            _uMain.uWinShortTermActivity.ClickMenuFunc(_actionCode);
                        }
                        else
                        {
                            _uMain.RemoveInitial();
                            _uMain.UpdateShortTermActivity(_actionCode);
                        }
                    }
                    else if (_actionCode == 1 && _uMain.uWinActivity != null)
                    {
                        _uMain.uWinActivity.UpdateSelectAct(null);
                    }
                }
            }
        }

        /// <summary>
        /// Stores dailypay. Code 0 adds the daily pay view, or opens the short-term window at page
        /// 2. Code 1 refreshes the list, shows received items as a new-item award, and stores cub
        /// and refreshes the tip when cub came back.
        /// </summary>
        public static void SetDailypay(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.dailypay != null)
            {
                Dt.inst.dDailypay = _data.dailypay;
                if (_actionCode == 0)
                {
                    if (_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.AddDailyPayCont();
                    }
                    else
                    {
                        _uMain.UpdateShortTermActivity(2);
                    }
                }
                else if (_actionCode == 1)
                {
                    if (_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.UpdateDailyPayList();
                    }
                    if (_data.receive != null)
                    {
                        List<object> _tItemIcons = RgDataGet.ReceiveDataList(_data.receive);
                        if (_tItemIcons != null && _tItemIcons.Count != 0)
                        {
                            UWinTool.GetSpeacialAward(SpeacialAward.NewItem, _tItemIcons, _uMain
                                    , null, 0, 0, 0, 0, 1);
                        }
                    }
                    if (_data.cub != null)
                    {
                        Dt.inst.dCub = _data.cub;
                        if (_uMain.uWinShortTermActivity != null)
                        {
                            _uMain.uWinShortTermActivity.UpdateTipCont();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Code 0 adds the rank view to the open short-term window or opens that window at page 3.
        /// Other codes only store the block.
        /// </summary>
        public static void SetPaygoldrank(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.paygoldrank != null)
            {
                Dt.inst.dPaygoldrank = RD.Create<RDPaygoldrank>(_data.paygoldrank);
                if (_actionCode == 0)
                {
                    if (_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.AddPaygoldrankCont();
                    }
                    else
                    {
                        _uMain.UpdateShortTermActivity(3);
                    }
                }
            }
        }

        /// <summary>
        /// Same as SetPaygoldrank for the discount shop, but it opens the short-term window at page
        /// 4.
        /// </summary>
        public static void SetDiscountshop(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.discountshop != null)
            {
                Dt.inst.dDiscountshop = RD.Create<RDDiscountshop>(_data.discountshop);
                if (_actionCode == 0)
                {
                    if (_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.AddDiscountshopCont();
                    }
                    else
                    {
                        _uMain.UpdateShortTermActivity(4);
                    }
                }
            }
        }

        /// <summary>
        /// Handles a discount shop purchase. It stores the shop and updates the buy count, shows
        /// received items, stores cub, and refreshes the tip and gem labels. The receive and cub
        /// checks sit outside the first null check, so _data must not be null.
        /// </summary>
        public static void SetActionO18(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.discountshop != null)
            {
                Dt.inst.dDiscountshop = RD.Create<RDDiscountshop>(_data.discountshop);
                if (_uMain.uWinShortTermActivity != null)
                {
                    _uMain.uWinShortTermActivity.UpdateBuyNumLabel();
                }
            }
            if (_data.receive != null)
            {
                List<object> _tItemIcons = RgDataGet.ReceiveDataList(_data.receive);
                if (_tItemIcons != null && _tItemIcons.Count != 0)
                {
                    UWinTool.GetSpeacialAward(SpeacialAward.NewItem, _tItemIcons, _uMain
                            , null, 0, 0, 0, 0, 1);
                }
            }
            if (_data.cub != null)
            {
                Dt.inst.dCub = _data.cub;
                if (_uMain.uWinShortTermActivity != null)
                {
                    _uMain.uWinShortTermActivity.UpdateTipCont();
                    _uMain.uWinShortTermActivity.UpdateGemLable();
                }
            }
        }

        /// <summary>
        /// Stores growth. Code 9 merges rewards, redraws and opens mail. Code 1 redraws and shows a
        /// fixed purchase-success prompt. Other codes only redraw.
        /// </summary>
        public static void SetActivityGrowth(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.growth != null)
            {
                Dt.inst.dActivityGrowth = _data.growth;
                if (_actionCode == 9)
                {
                    if (_uMain.uWinActivity != null)
                    {
                        _uMain.uWinActivity.mReceiveItemList = RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                        _uMain.uWinActivity.UpdateSelectAct(null);
                        _uMain.uWinActivity.GetAwardOkGoMail();
                    }
                }
                else if (_actionCode == 1)
                {
                    if (_uMain.uWinActivity != null)
                    {
                        _uMain.uWinActivity.UpdateSelectAct(null);
                        UWinTool.ShowTextPrompt(_uMain.uWinActivity, "購買成功", 10);
                    }
                }
                else if (_uMain.uWinActivity != null)
                {
                    _uMain.uWinActivity.UpdateSelectAct(null);
                }
            }
        }

        /// <summary>
        /// Same pattern as SetActLevelup for the firstpaybag block.
        /// </summary>
        public static void SetFirstPayBag(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null && _data.firstpaybag != null)
            {
                Dt.inst.dFirstPayBag = _data.firstpaybag;
                if (_actionCode == 9)
                {
                    if (_uMain.uWinActivity != null)
                    {
                        _uMain.uWinActivity.mReceiveItemList = RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                        _uMain.uWinActivity.UpdateSelectAct(null);
                        _uMain.uWinActivity.GetAwardOkGoMail();
                    }
                }
                else if (_uMain.uWinActivity != null)
                {
                    _uMain.uWinActivity.UpdateSelectAct(null);
                }
            }
        }

        /// <summary>
        /// Stores paycard into dMonthCard when present and redraws the activity window for any
        /// non-null reply.
        /// </summary>
        public static void SetPayCard(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.paycard != null)
                {
                    Dt.inst.dMonthCard = _data.paycard;
                }
                if (_uMain.uWinActivity != null)
                {
                    _uMain.uWinActivity.UpdateSelectAct(null);
                }
            }
        }

        // 跑马灯公告
        public static void SetRunning(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Code 1 is the direct request. If gs or ss has entries, it cancels the pending
            // request, creates the marquee if needed and shows the messages; otherwise it hides
            // the background and calls SendRunningHttp. Code 2 replaces the data and shows or
            // hides the marquee. Other codes copy gid, gs and ss into the existing object and show
            // messages only while Cf.IS_SHOWRUNHORSE_FORMAP is set.
            if (_data.running != null)
            {
                if (_actionCode == 1)
                {
                    Dt.inst.dRunning = _data.running;
                    // gs and ss must both be non-null lists, and an entry in either one counts as
                    // something to show.
                    if (Dt.inst.dRunning.gs.Count > 0 || Dt.inst.dRunning.ss.Count > 0)
                    {
                        UtilG.LogWarning("主动请求返回 _uMain.uHomeInfo===================" + _uMain.uHomeInfo);
                        _uMain.uRunHorse.RemoveSendRunningHttp();
                        if (_uMain.uRunHorse.mCont == null)
                        {
                            _uMain.uRunHorse.AddRunHorse();
                        }
                        _uMain.uRunHorse.UpdateRunMess();
                    }
                    else
                    {
                        UtilG.Log("bbbbbbbbbbbbbbbbbbbbbbb");
                        _uMain.uRunHorse.RemoveBg();
                        _uMain.uRunHorse.SendRunningHttp();
                    }
                }
                else if (_actionCode == 2)
                {
                    UtilG.LogWarning("自动请求 返回新的公告！！！！！！！！！！！！！！！！");
                    Dt.inst.dRunning = _data.running;
                    if (_uMain.uRunHorse != null)
                    {
                        if (Dt.inst.dRunning.gs.Count > 0 || Dt.inst.dRunning.ss.Count > 0)
                        {
                            if (_uMain.uRunHorse.mCont == null)
                            {
                                _uMain.uRunHorse.AddRunHorse();
                                _uMain.uRunHorse.UpdateRunMess();
                            }
                            else
                            {
                                _uMain.uRunHorse.UpdateRunMess();
                            }
                        }
                        else
                        {
                            _uMain.uRunHorse.RemoveBg();
                        }
                    }
                }
                else
                {
                    UtilG.LogWarning("底层返回新的公告！！！！！！！！Cf.IS_SHOWRUNHORSE_FORMAP！！！！！！！！" + Cf.IS_SHOWRUNHORSE_FORMAP);
                    UtilG.LogWarning("！！！！！！！！Cf.IS_SHOWRUNHORSE_FORSUMMON！！！！！！！！" + Cf.IS_SHOWRUNHORSE_FORSUMMON);
                    // Copying the three fields into the existing object keeps the same instance in
                    // Dt.inst.dRunning, so any holder of that reference sees the new messages.
                    if (Dt.inst.dRunning != null)
                    {
                        Dt.inst.dRunning.gid = _data.running.gid;
                        Dt.inst.dRunning.gs = _data.running.gs;
                        Dt.inst.dRunning.ss = _data.running.ss;
                    }
                    else
                    {
                        Dt.inst.dRunning = _data.running;
                    }
                    if (Dt.inst.dRunning.gs.Count > 0 || Dt.inst.dRunning.ss.Count > 0)
                    {
                        if (Cf.IS_SHOWRUNHORSE_FORMAP)
                        {
                            if (_uMain.uRunHorse == null)
                            {
                                // With no marquee at all, UpdateRunHorse creates it, and no
                                // explicit UpdateRunMess follows in this branch.
                                _uMain.UpdateRunHorse();
                            }
                            else if (_uMain.uRunHorse.mCont == null)
                            {
                                Debug.Log("111111111111111111111111111111");
                                _uMain.uRunHorse.AddRunHorse();
                                _uMain.uRunHorse.UpdateRunMess();
                            }
                            else
                            {
                                Debug.Log("222222222222222222222222");
                                // While the marquee container exists, only GetNewMes is raised; no
                                // redraw happens here.
                                _uMain.uRunHorse.GetNewMes = true;
                            }
                        }
                    }
                    else if (_uMain.uRunHorse != null)
                    {
                        _uMain.uRunHorse.RemoveBg();
                    }
                }
            }
        }

        /// <summary>
        /// Stores share. Code 0 redraws the activity window. Code 9 keeps stat as the server tip,
        /// merges rewards, and calls ReceiveShareAward before the redraw.
        /// </summary>
        public static void SetShare(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.share != null)
                {
                    Dt.inst.dShare = _data.share;
                }
                if (_actionCode == 0)
                {
                    if (_uMain.uWinActivity != null)
                    {
                        _uMain.uWinActivity.UpdateSelectAct(null);
                    }
                }
                else if (_actionCode == 9 && _uMain.uWinActivity != null)
                {
                    if (_data.stat != null)
                    {
                        _uMain.uWinActivity.mFromServerTip = _data.stat;
                    }
                    _uMain.uWinActivity.mReceiveItemList = RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                    _uMain.uWinActivity.ReceiveShareAward();
                    _uMain.uWinActivity.UpdateSelectAct(null);
                }
            }
        }

        /// <summary>
        /// Acts only for a positive lv. It opens the level-up window with the callback and reports
        /// the new level to the SDK, including server name, server id, cub.i and cub.n.
        /// SetFightResult passes its follow-up work in _callback, so that work runs through the
        /// level-up window.
        /// </summary>
        public static void SetLvUp(UMain _uMain, RgModel _data, int _actionCode, MDele.MCallback _callback = null)
        {
            if (_data.lv > 0)
            {
                _uMain.UpdateWinLvUp();
                _uMain.uWinLvUp.UpdateCont(_data.lv, _callback);
                if (VeldeTor.instance != null && VeldeTor.instance.theSDK != null)
                {
                    VeldeTor.instance.theSDK.TDGUpTLevel(_data.lv);
                    VeldeTor.instance.theSDK.OnRoleLvUp(Dt.inst.dServerName, Dt.inst.dServerID, Dt.inst.dCub.i, _data.lv + string.Empty, Dt.inst.dCub.n);
                }
            }
        }

        /// <summary>
        /// Applies a fight result. It stores map, gmap, tg, getpt and rate, and turns a taskbox
        /// into a display list. Then code 0 merges rewards and shows the result, code 5 stores cub,
        /// overnum updates one level for every code, and code 7 processes a sweep. Finally the
        /// refreshed progress is copied into the selected block or city.
        /// </summary>
        public static void SetFightResult(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.map != null)
                {
                    UtilG.Log("从新取得副本地图信息====222===============");
                    Dt.inst.dMapTest = RD.Create<RDNMap>(_data.map);
                }
                if (_data.gmap != null)
                {
                    Dt.inst.dGhostMap = _data.gmap;
                }
                if (_data.tg != null)
                {
                    Dt.inst.dTg = _data.tg;
                }
                Dt.inst.dGetpt = _data.getpt;
                Dt.inst.dRate = _data.rate;
                // A non-positive rate falls back to 1. For example, rate 0 from the server is
                // stored as 1.0.
                if (Dt.inst.dRate <= 0d)
                {
                    Dt.inst.dRate = 1d;
                }

                List<object> tItemList = null;
                if (_data.taskbox != null)
                {
                    Dt.inst.dTaskBox = RD.Create<RDTaskBox>(_data.taskbox);
                    // tItemList is created only when a taskbox exists and stays null otherwise,
                    // which the callbacks below check.
                    tItemList = new List<object>();
                    // Task box currencies use the same fixed ids and positive-only rule as
                    // ReceiveDataList.
                    if (Dt.inst.dTaskBox.s > 0)
                    {
                        RDItem tSilver = new RDItem();
                        tSilver.id = 1002;
                        tSilver.count = Dt.inst.dTaskBox.s;
                        tItemList.Add(tSilver);
                    }
                    if (Dt.inst.dTaskBox.p > 0)
                    {
                        RDItem tPhysical = new RDItem();
                        tPhysical.id = 1001;
                        tPhysical.count = Dt.inst.dTaskBox.p;
                        tItemList.Add(tPhysical);
                    }
                    if (Dt.inst.dTaskBox.g > 0)
                    {
                        RDItem tGem = new RDItem();
                        tGem.id = 1003;
                        tGem.count = Dt.inst.dTaskBox.g;
                        tItemList.Add(tGem);
                    }
                    if (Dt.inst.dTaskBox.pvp > 0)
                    {
                        RDItem tPvp = new RDItem();
                        tPvp.id = 1004;
                        tPvp.count = Dt.inst.dTaskBox.pvp;
                        tItemList.Add(tPvp);
                    }
                    if (_data.taskbox.rune != null)
                    {
                        if (Dt.inst.dRune == null)
                        {
                            Dt.inst.dRune = new RDNRune();
                        }
                        Dt.inst.dRune.CombineNewRune(Dt.inst.dTaskBox.runeList);
                        for (int i = 0; i < Dt.inst.dTaskBox.runeList.Count; i++)
                        {
                            tItemList.Add(Dt.inst.dTaskBox.runeList[i]);
                        }
                    }
                    if (_data.taskbox.essence != null)
                    {
                        if (Dt.inst.dEssenceTest == null)
                        {
                            Dt.inst.dEssenceTest = new RDNEssence();
                        }
                        Dt.inst.dEssenceTest.CombineNewEssence(Dt.inst.dTaskBox.essence);
                        for (int i = 0; i < Dt.inst.dTaskBox.essence.Count; i++)
                        {
                            RDItem tEssence = new RDItem();
                            tEssence.id = Dt.inst.dTaskBox.essence[i].id;
                            tEssence.count = Dt.inst.dTaskBox.essence[i].num;
                            tItemList.Add(tEssence);
                        }
                    }
                    if (_data.taskbox.pet != null)
                    {
                        if (Dt.inst.dPetTest == null)
                        {
                            Dt.inst.dPetTest = new RDPet();
                        }
                        Dt.inst.dPetTest.CombineNewPet(Dt.inst.dTaskBox.unitList);
                        for (int i = 0; i < Dt.inst.dTaskBox.unitList.Count; i++)
                        {
                            tItemList.Add(Dt.inst.dTaskBox.unitList[i]);
                        }
                    }
                    // Unlike ReceiveDataList, every task box item is displayed, including items
                    // with a zero count.
                    if (_data.taskbox.item != null && Dt.inst.dTaskBox.item.Count != 0)
                    {
                        for (int i = 0; i < Dt.inst.dTaskBox.item.Count; i++)
                        {
                            RDBag.SetBagDate(Dt.inst.dTaskBox.item[i], true);
                        }
                        for (int i = 0; i < Dt.inst.dTaskBox.item.Count; i++)
                        {
                            tItemList.Add(Dt.inst.dTaskBox.item[i]);
                        }
                    }
                    UtilG.Log("tItemList.Count = " + tItemList.Count);
                    if (tItemList.Count > 0 && _uMain.uFightResult != null)
                    {
                        _uMain.uFightResult.TaskBoxData(tItemList);
                    }
                }

                if (_actionCode == 0)
                {
                    if (_data.receive != null)
                    {
                        UtilG.Log("SetFightResult----a");
                        Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                        // With a level-up, ShowFightResultCallback and the task box display run in
                        // the level-up window's callback, so the result follows that window. lv is
                        // then reset to 0 on the reply.
                        if (_data.lv > 0)
                        {
                            SetLvUp(_uMain, _data, _actionCode, () =>
                            {
                                World.instance.ShowFightResultCallback();
                                if (tItemList != null && tItemList.Count > 0 && _uMain.uFightResult != null)
                                {
                                    _uMain.uFightResult.TaskBoxData(tItemList);
                                }
                            });
                            _data.lv = 0;
                        }
                        else
                        {
                            World.instance.ShowFightResultCallback();
                            if (tItemList != null && tItemList.Count > 0 && _uMain.uFightResult != null)
                            {
                                _uMain.uFightResult.TaskBoxData(tItemList);
                            }
                        }
                        // Rewards are merged after the result display is triggered, in the same
                        // order ReceiveDataList uses: runes, essence, pets, then items.
                        if (_data.receive.rune != null)
                        {
                            if (Dt.inst.dRune == null)
                            {
                                Dt.inst.dRune = new RDNRune();
                            }
                            Dt.inst.dRune.CombineNewRune(Dt.inst.dReceive.runeList);
                        }
                        if (_data.receive.essence != null)
                        {
                            if (Dt.inst.dEssenceTest == null)
                            {
                                Dt.inst.dEssenceTest = new RDNEssence();
                            }
                            Dt.inst.dEssenceTest.CombineNewEssence(Dt.inst.dReceive.essence);
                        }
                        if (_data.receive.pet != null)
                        {
                            if (Dt.inst.dPetTest == null)
                            {
                                Dt.inst.dPetTest = new RDPet();
                            }
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }
                        if (Dt.inst.dReceive.item != null && Dt.inst.dReceive.item.Count != 0)
                        {
                            for (int i = 0; i < Dt.inst.dReceive.item.Count; i++)
                            {
                                RDBag.SetBagDate(Dt.inst.dReceive.item[i], true);
                            }
                        }
                        if (!string.IsNullOrEmpty(_data.stat))
                        {
                            // The stat alert is shown for a result with rewards, on top of the
                            // result display.
                            UWinTool.ShowSubmitAlert(UI.instance.uMain, _data.stat, 20, null, null, 1, false);
                        }
                    }
                    else if (_data.key.Equals("g4") || _data.key.Equals("g5"))
                    {
                        UtilG.Log("SetFightResult----a");
                        Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                        if (Dt.inst.dPetTest != null)
                        {
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }
                        else
                        {
                            Dt.inst.dPetTest = new RDPet();
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }
                        if (_data.lv > 0)
                        {
                            SetLvUp(_uMain, _data, _actionCode, World.instance.ShowFightResultCallback);
                            _data.lv = 0;
                        }
                        else
                        {
                            World.instance.ShowFightResultCallback();
                        }
                        if (_data.receive != null)
                        {
                            if (_data.receive.rune != null)
                            {
                                DNetNRune tRunes = new DNetNRune();
                                tRunes.ts = _data.receive.rune;
                                if (Dt.inst.dRune == null)
                                {
                                    Dt.inst.dRune = new RDNRune();
                                }
                                // In this branch the stored rune collection is replaced by the
                                // received runes rather than merged.
                                Dt.inst.dRune = RD.Create<RDNRune>(tRunes);
                            }
                            if (Dt.inst.dReceive.item != null && Dt.inst.dReceive.item.Count != 0)
                            {
                                for (int i = 0; i < Dt.inst.dReceive.item.Count; i++)
                                {
                                    RDBag.SetBagDate(Dt.inst.dReceive.item[i], true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // During the first guide steps the method returns here. No alert is shown,
                        // and the cub, map and overnum handling below is not applied.
                        if (Cf.IS_GUIDE)
                        {
                            if (Cf.GUIDE_STEP == Cf.GuideStep.Step_one || Cf.GUIDE_STEP == Cf.GuideStep.Step_one_one || Cf.GUIDE_STEP == Cf.GuideStep.Step_one_two)
                            {
                                return;
                            }
                        }
                        // For other replies, the alert's callback stops the result sound, loads
                        // the Home scene, resets the world, redraws the world map and removes the
                        // fight, menus, home info and initial view.
                        UWinTool.ShowSubmitAlert(_uMain, Lang.inst().Get(2, 546), 10, () =>
                        {
                            UtilG.Log("返回地图");
                            Sound.instance.RemoveFightResult();
                            ULoading.BeginLoadScene(RDScene.Home);
                            _uMain.uLoading.ifError = true;
                            World.instance.Reset();
                            _uMain.UpdateWorldMap();
                            _uMain.RemoveUFight();
                            _uMain.RemoveUMenu();
                            _uMain.RemoveHomeMenu();
                            _uMain.RemoveHomeInfo();
                            _uMain.RemoveInitial();
                        }, null, 1, false);
                    }
                    if (_data.cub != null)
                    {
                        Dt.inst.dCub = _data.cub;
                    }
                    if (_data.map != null)
                    {
                        UtilG.Log("从新取得副本地图信息===================");
                        Dt.inst.dMapTest = RD.Create<RDNMap>(_data.map);
                    }
                }
                else if (_actionCode == 5)
                {
                    if (_data.cub != null)
                    {
                        Dt.inst.dCub = _data.cub;
                    }
                }

                // Runs for every action code: overnum updates one known level's count, as in
                // SetActionF3.
                if (!string.IsNullOrEmpty(_data.overnum))
                {
                    string[] tArr = _data.overnum.Split(',');
                    int tOver = int.Parse(tArr[0]);
                    int tNum = int.Parse(tArr[1]);
                    if (RDNMap.mLevelsFightNum.ContainsKey(tOver))
                    {
                        RDNMap.mLevelsFightNum[tOver] = tNum;
                    }
                }

                // 扫荡
                if (_actionCode == 7)
                {
                    // Code 7 merges rewards through ReceiveDataList, stores cleanout, appends each
                    // round's runes, and replaces or appends each round's pets by id. The team
                    // window's sweep animation then opens the fight result, and the world map
                    // receives the data if it is open.
                    UtilG.Log("扫荡结果  处理=========================");
                    if (_data.cub != null)
                    {
                        Dt.inst.dCub = _data.cub;
                    }
                    RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
                    if (_data.cleanout != null)
                    {
                        Dt.inst.dCleanOut = _data.cleanout;
                        for (int i = 0; i < _data.cleanout.ts.Count; i++)
                        {
                            if (_data.cleanout.ts[i].receive != null)
                            {
                                if (_data.cleanout.ts[i].receive.rune != null)
                                {
                                    for (int j = 0; j < _data.cleanout.ts[i].receive.rune.Count; j++)
                                    {
                                        RDRune tRune = RD.Create<RDRune>(_data.cleanout.ts[i].receive.rune[j]);
                                        if (Dt.inst.dRune == null)
                                        {
                                            Dt.inst.dRune = new RDNRune();
                                        }
                                        Dt.inst.dRune.runeList.Add(tRune);
                                    }
                                }
                                if (_data.cleanout.ts[i].receive.pet != null)
                                {
                                    for (int j = 0; j < _data.cleanout.ts[i].receive.pet.Count; j++)
                                    {
                                        bool tReplaced = false;
                                        RDUnit tUnit = RD.Create<RDUnit>(_data.cleanout.ts[i].receive.pet[j]);
                                        // A received unit replaces every stored unit with the same
                                        // id, and it is appended only when none matched. dPetTest
                                        // must already exist here.
                                        for (int k = 0; k < Dt.inst.dPetTest.unitList.Count; k++)
                                        {
                                            if (Dt.inst.dPetTest.unitList[k].id == tUnit.id)
                                            {
                                                Dt.inst.dPetTest.unitList[k] = tUnit;
                                                tReplaced = true;
                                            }
                                        }
                                        if (!tReplaced)
                                        {
                                            Dt.inst.dPetTest.unitList.Add(tUnit);
                                        }
                                    }
                                }
                            }
                            if (_data.bag != null)
                            {
                                Dt.inst.dBag = RD.Create<RDBag>(_data.bag);
                            }
                        }
                    }
                    // The team window is removed and the fight result shown only inside the
                    // animation callback, after the sweep animation.
                    _uMain.uWinTeam.SaodangAnim(() =>
                    {
                        _uMain.RemoveWinTeam();
                        Sound.instance.PlayFightResult(true);
                        _uMain.UpdateFightResult();
                    });
                    if (_uMain.uWorldMap != null)
                    {
                        _uMain.uWorldMap.ReceiveData();
                    }
                }

                // In Map mode, the selected block takes f and progress from the block with the
                // same id in the first map, and the selected level takes its count from the table.
                // dMapTest needs at least one map.
                if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map)
                {
                    foreach (int key in Dt.inst.dMapTest.mapList[0].blockDic.Keys)
                    {
                        if (UtilValueClass.GetBlockValue().vBlock.id == Dt.inst.dMapTest.mapList[0].blockDic[key].id)
                        {
                            UtilValueClass.GetBlockValue().vBlock.f = Dt.inst.dMapTest.mapList[0].blockDic[key].f;
                            UtilValueClass.GetBlockValue().vBlock.progress = Dt.inst.dMapTest.mapList[0].blockDic[key].progress;
                            break;
                        }
                    }
                    int tLevelId = UtilValueClass.GetBlockValue().vLevel.id;
                    if (RDNMap.mLevelsFightNum.ContainsKey(tLevelId))
                    {
                        UtilValueClass.GetBlockValue().vLevel.fightNum = RDNMap.mLevelsFightNum[tLevelId];
                    }
                }
                else if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.City)
                {
                    // City mode does the same with the first city list and the selected city and
                    // level.
                    foreach (int key in Dt.inst.dMapTest.cityList[0].cityDic.Keys)
                    {
                        if (UtilValueClass.GetCityValue().vCity.id == Dt.inst.dMapTest.cityList[0].cityDic[key].id)
                        {
                            UtilValueClass.GetCityValue().vCity.f = Dt.inst.dMapTest.cityList[0].cityDic[key].f;
                            UtilValueClass.GetCityValue().vCity.progress = Dt.inst.dMapTest.cityList[0].cityDic[key].progress;
                            break;
                        }
                    }
                    int tLevelId = UtilValueClass.GetCityValue().vLevel.id;
                    if (RDNMap.mLevelsFightNum.ContainsKey(tLevelId))
                    {
                        UtilValueClass.GetCityValue().vLevel.fightNum = RDNMap.mLevelsFightNum[tLevelId];
                    }
                }
            }
        }

        // 解析新手引导数据
        public static void SetGuideData()
        {
            // Dt.inst.dGuide must be set before this runs. guides is a ';' list of "id,condition"
            // entries.
            string tGuides = Dt.inst.dGuide.guides;
            // An empty string turns the guide off and sets the step to Step_defined.
            if (string.IsNullOrEmpty(tGuides))
            {
                Cf.IS_GUIDE = false;
                Cf.GUIDE_STEP = Cf.GuideStep.Step_defined;
            }
            else
            {
                string[] tGuideArr = tGuides.Split(';');
                if (tGuideArr != null && tGuideArr.Length > 0)
                {
                    // When entries exist, Cf.IS_GUIDE_BOOL decides whether the guide is actually
                    // on.
                    Cf.IS_GUIDE = Cf.IS_GUIDE_BOOL;
                    string[] tFirst = tGuideArr[0].Split(',');
                    // Only a first entry with id 1 resets the step to Step_one and the index to 1.
                    // Any other first id leaves the current step as it was.
                    if (tFirst.Length > 0 && UtilG.Int(tFirst[0]) == 1)
                    {
                        Cf.GUIDE_STEP = Cf.GuideStep.Step_one;
                        Cf.GUIDE_STEP_IDX = 1;
                    }
                    // GUIDE_ARR is cleared so it holds only this reply's entries, in the same
                    // order as the string.
                    Cf.GUIDE_ARR.Clear();
                    for (int i = 0; i < tGuideArr.Length; i++)
                    {
                        string[] tGuideItem = tGuideArr[i].Split(',');
                        // An entry without a comma gets condition "0". For example, "4" becomes id
                        // 4 with condition 0, while "4,2" gives condition 2.
                        if (tGuideItem.Length <= 1)
                        {
                            tGuideItem = new string[] { tGuideArr[i], "0" };
                        }
                        GuideInfo tInfo = new GuideInfo();
                        tInfo.id = UtilG.Int(tGuideItem[0]);
                        tInfo.condition = UtilG.Int(tGuideItem[1]);
                        Cf.GUIDE_ARR.Add(tInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards a non-empty er code to the network handler when it exists. _data must not be
        /// null.
        /// </summary>
        public static void SetNetworkError(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (!string.IsNullOrEmpty(_data.er) && _uMain != null && _uMain.uNetwork != null)
            {
                _uMain.uNetwork.ProcessErrorCode(_data.er);
            }
        }

        /// <summary>
        /// Replaces the map. In Map mode only the selected block's f value is copied from the first
        /// map; City mode does nothing further here.
        /// </summary>
        public static void SetSelectLevesOrCity(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data.map != null)
            {
                Dt.inst.dMapTest = RD.Create<RDNMap>(_data.map);

                if (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map)
                {
                    foreach (int key in Dt.inst.dMapTest.mapList[0].blockDic.Keys)
                    {
                        if (UtilValueClass.GetBlockValue().vBlock.id == Dt.inst.dMapTest.mapList[0].blockDic[key].id)
                        {
                            UtilValueClass.GetBlockValue().vBlock.f = Dt.inst.dMapTest.mapList[0].blockDic[key].f;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a sign-in claim. It stores signin; on rs "1" with the activity window open, it
        /// merges rewards and redraws, with SigninSuccess in the redraw callback. Other rs values
        /// prompt stat on the activity window. rs must not be null.
        /// </summary>
        public static void SetActionO8(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                if (_data.signin != null)
                {
                    Dt.inst.dSignin = RD.Create<RDSignin>(_data.signin);
                }
                if (_data.rs.Equals("1"))
                {
                    if (_uMain.uWinActivity != null)
                    {
                        RgDataGet.ReceiveDataList(_data.receive, _data.mcid);
						// SigninSuccess runs in UpdateSelectAct's callback, so the success view
						// follows the redraw.
						_uMain.uWinActivity.UpdateSelectAct(() =>{
							_uMain.uWinActivity.SigninSuccess();
						});
                        
                    }
                }
                else
                {
                    UWinTool.ShowTextPrompt(_uMain.uWinActivity, _data.stat, 10);
                }
            }
        }

        //累计充值做的数据通信
        public static void SetActionO13(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Shows received items, marks the claimed entry in the stored vflag, refreshes the VIP
            // contents, and then stores cub and refreshes the VIP gem label.
            if(_uMain != null && _data != null)
            {
                if (_data.receive != null)
                {
                    List<object> _tItemIcons = RgDataGet.ReceiveDataList(_data.receive);
                    if (_tItemIcons != null && _tItemIcons.Count != 0)
                    {
                        UWinTool.GetSpeacialAward(SpeacialAward.NewItem, _tItemIcons, _uMain
                                , null, 0, 0, 0, 0, 1);
                    }


                    //修改当前储存的数据  刷新UI
                    string[] _arr = Dt.inst.dPayradio.vflag.Split(',');
                    // vflag is a comma list indexed from action code 1, so code 3 marks the third
                    // entry. For example, "1,1,1" becomes "1,1,2". This needs dPayradio and at
                    // least that many entries.
                    _arr[_actionCode - 1] = "2";
                    Dt.inst.dPayradio.vflag = string.Join(",", _arr);
                    //刷新vip界面  每日礼包添加 领取完成标志
                    if (_uMain.uWinVip != null)
                    {
                        _uMain.uWinVip.UpadateVipContents();
                    }
                }

                if (_data.cub != null)
				{
					Dt.inst.dCub = _data.cub;
                    //vip界面上的仙石数量需要减少
                    if (_uMain.uWinVip != null)
                    {
                        _uMain.uWinVip.UpdateGemLabel();
                    }
				}
            }
        }

        //冲值礼包做的数据通信
        public static void SetActionO14(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Claims a cumulative recharge reward. It shows received items and sets f of paycnt.ps
            // at the action code index to 2, using the code as a 0-based index, unlike
            // SetActionO13. It then refreshes the short-term window, and stores cub and refreshes
            // the tip when cub came back.
            if (_uMain != null && _data != null)
            {
                if (_data.receive != null)
                {
                    List<object> _tItemIcons = RgDataGet.ReceiveDataList(_data.receive);
                    if(_tItemIcons != null && _tItemIcons.Count != 0)
                    {
                        UWinTool.GetSpeacialAward(SpeacialAward.NewItem, _tItemIcons, _uMain
                                , null, 0, 0, 0, 0, 1);
                    }

                    //修改限时活动专用结构体的数据  刷新UI
                    Dt.inst.dSaleact.paycnt.ps[_actionCode].f = 2;
                    if(_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.UpdateCumulativeRechargeCont(Dt.inst.dSaleact.paycnt);
                    }
                }

                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                    if (_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.UpdateTipCont();
                    }
                }
            }
        }


        // 限购道具做的数据通信
        public static void SetActionO15(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Same as SetActionO14 but for costcnt.ps, also indexed from 0 by the action code, and
            // it refreshes the total consumption view.
            if (_uMain != null && _data != null)
            {
                if (_data.receive != null)
                {
                    List<object> _tItemIcons = RgDataGet.ReceiveDataList(_data.receive);
                    if (_tItemIcons != null && _tItemIcons.Count != 0)
                    {
                        UWinTool.GetSpeacialAward(SpeacialAward.NewItem, _tItemIcons, _uMain
                                , null, 0, 0, 0, 0, 1);
                    }
                    //修改限时活动专用结构体的数据  刷新UI
                    Dt.inst.dSaleact.costcnt.ps[_actionCode].f = 2;
                    if (_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.UpdateTotalConsumptionContCont(Dt.inst.dSaleact.costcnt);
                    }
                }

                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                    if (_uMain.uWinShortTermActivity != null)
                    {
                        _uMain.uWinShortTermActivity.UpdateTipCont();
                    }
                }
            }
        }



        // 魔女的祝福的协议通信
        public static void SetActionN1(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Merges any rewards, rebuilds witchwish and redraws the blessing panel when it is
            // open, then stores cub.
            if (_uMain != null && _data != null)
            {
                RgDataGet.ReceiveDataList(_data.receive);

                if (_data.witchwish != null)
                {
					Dt.inst.dWitchwish = RD.Create<RDWitchwish>(_data.witchwish);

					if (_uMain.uWinMikoBlessing != null)
					{
						_uMain.uWinMikoBlessing.UpdateMikoSmallPanelCont();
					}
                }

                if (_data.cub != null)
				{
					Dt.inst.dCub = _data.cub;
				}
            }
        }

        /// <summary>
        /// Prompts any stat. Codes 2 and 12 then list glist in the guild window, code 22 lists it
        /// in the joined-guild window, and other codes store searchguild and show the search result
        /// in the guild window. stat is read before the null checks, so _data must not be null.
        /// </summary>
        public static void SetSearchguild(UMain _uMain, RgModel _data, int _actionCode)
        {
            Debug.Log("2222222222222222222222222222222");

          if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
             }


          if (_actionCode == 2 || _actionCode == 12)
          {
              // 搜索公会btn
              if (_data != null && _data.glist != null)
              {
                  Dt.inst.dGlist = _data.glist;

                  _uMain.uWinGuild.AddGuildInfo(_uMain.uWinGuild.mInfoCont, Dt.inst.dGlist);

              }
          }
          else if (_actionCode == 22)
          {
              // 搜索公会btn
              if (_data != null && _data.glist != null)
              {
                  Dt.inst.dGlist = _data.glist;

                  _uMain.uWinGuildHad.AddGuildInfo(_uMain.uWinGuildHad.mInfoCont, Dt.inst.dGlist);

              }
          }
          else
          {
              if (_data != null && _data.searchguild != null)
              {
                  Dt.inst.dGuildSearch = _data.searchguild;


                  // 搜索公会信息
                  _uMain.uWinGuild.AddSearchGuildInfo();
              }
          }
        }

        /// <summary>
        /// Stores guildshop and opens it in the window that matches the code. Codes 0 and 14 use
        /// the guild window, 2 and 13 the joined-guild window, 3 opens the GF shop window, and 15
        /// adds to an already open GF shop. Other codes only store.
        /// </summary>
        public static void SetGuildShop(UMain _uMain, RgModel _data, int _actionCode)
        {

            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
            }
            if (_data != null && _data.guildshop != null)
            {
                Dt.inst.dGuildShop = _data.guildshop;

                if (_actionCode == 2)
                {
                    // 公会商店
                    _uMain.uWinGuildHad.AddGuildShop();
                }
                else if (_actionCode == 0)
                {
                    // 公会商店
                    _uMain.uWinGuild.AddGuildShop();
                }
                else if (_actionCode == 3)
                {
                    // 攻防战商店
                    _uMain.UpdateWinGFShop();

                }
                else if (_actionCode == 13)
                {
                    // 公会商店
                    _uMain.uWinGuildHad.AddGuildShop();
                }
                else if(_actionCode == 14)
                {
                    // 公会商店
                    _uMain.uWinGuild.AddGuildShop();
                }else if(_actionCode == 15)
                {
                    // 攻防战商店
                    _uMain.uWinGFShop.AddGuildShop();
                }
            }
        }

        /// <summary>
        /// Prompts stat, stores guild, and either opens the joined-guild window or, if it is
        /// already open, refreshes its info.
        /// </summary>
        public static void SetGuildData(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);

            }

            // 创建公会服务器返回创建公会信息
            if (_data != null && _data.guild != null)
            {
                Dt.inst.dGuild = _data.guild;

                // 判断 是否为空
                if (_uMain.uWinGuildHad == null)
                {
                    //2- 加载工会所有数据
                    _uMain.UpdateUWinGuildHad();
                }
                else
                {
                    // 2- 重新更新公会数据
                    _uMain.uWinGuildHad.AddGuildInfo();
                }
            }
        }
        // 公会成员列表数据
        public static void SetGuserslist(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Prompts stat. With a member list it stores cub, ctb and the list, then fills the
            // member list; code 11 also adds the menu. The joined-guild window must be open.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);

            }

            if (_data != null && _data.guserslist != null)
            {
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }
                if (_data.ctb != null)
                {
                    Dt.inst.dCtb = _data.ctb;
                }

                Dt.inst.dGuserslist = _data.guserslist;
                // 加载成员列表
                _uMain.uWinGuildHad.AddGuildMember();

                if (_actionCode == 11)
                {
                   
                    _uMain.uWinGuildHad.AddMenu();
                }
            }
        }
        // 申请列表
        public static void SetGApply(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Prompts stat and, with an apply list, stores it and fills the apply panel of the
            // joined-guild window.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);

            }

            if (_data != null && _data.gapply != null)
            {
                Dt.inst.dGuildApply = _data.gapply;
                // 加载申请列表
                _uMain.uWinGuildHad.AddGuildApply();
            }
        }

        //发送公会战panel数据
        public static void SetGuildWarMap(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Prompts stat, stores ctb, then stores guildwar and refreshes the guild fight map
            // when it is open.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
            }

            if (_data.ctb != null)
            {
                Dt.inst.dCtb = _data.ctb;
            }

            //拿公会战信息
            if (_data != null && _data.guildwar != null)
            {
                Dt.inst.dGuildWar = _data.guildwar;
                if (_uMain.uGuildFightMap != null)
                {
                    _uMain.uGuildFightMap.UpdateData();
                }
            }
        }


        #region  Guild Up
        // 申请公会事件
        public static void SetActionM1(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Handles joining a guild. It prompts stat and stores ctb. When a guild block came
            // back, it destroys the search window's main container, removes that window and opens
            // the joined-guild window.
            if (_data != null)
            {
                Debug.Log("11111111111111111111111111111");
                if (!string.IsNullOrEmpty(_data.stat))
                {
                    Debug.Log("2222222222222222222222222222222");
                    UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
                }
                if (_data.ctb != null)
                {
                    Dt.inst.dCtb = _data.ctb;
                }
                if (_data.guild != null)
                {
                    Debug.Log("333333333333");
                    if (_uMain.uWinGuild != null)
                    {
                        Debug.Log("4444444444444444");
                        _uMain.uWinGuild.mGuildMain = UtilG.Destory<RgContainer>(_uMain.uWinGuild.mGuildMain);
                        //2-  将公会搜索所有相关的数据置为空
                        _uMain.RemoveUWinGuild();
                    }

                    //加载工会所有相关
                    _uMain.UpdateUWinGuildHad();
                }
            }
        }


        // 退出公会，执行完毕
        public static void SetActionM9(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Handles leaving a guild. It stores cub, prompts stat, tears down the joined-guild
            // window if it is open, and always opens the guild search window.
            if (_data != null)
            {
                Debug.Log("11111111111111111111111111111");


                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }


                if (!string.IsNullOrEmpty(_data.stat))
                {
                    Debug.Log("2222222222222222222222222222222");
                    UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
                }
                if (_uMain.uWinGuildHad != null)
                {
                    Debug.Log("4444444444444444");
                    _uMain.uWinGuildHad.mGuildMain = UtilG.Destory<RgContainer>(_uMain.uWinGuildHad.mGuildMain);
                    //2-  将公会搜索所有相关的数据置为空
                    _uMain.RemoveUWinGuildHad();
                }

                _uMain.UpdateUWinGuild();
                //加载成工会搜索相关数据
            }
        }

        // 创建工会所需金币数量
        public static void SetActionM15(UMain _uMain, RgModel _data, int _actionCode)
        {
            // rs "1" calls SameNameBtn(true). Otherwise a non-empty stat calls SameNameBtn(false).
            // With neither, SameNameBtn is not called. The guild window must be open.
            if (_data != null)
            {
                if (!string.IsNullOrEmpty(_data.stat))
                {
                    UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
                }

                if (_data.rs != null && _data.rs == "1")
                {
                    Debug.Log("11111111111111111111");


                    // 完成此处的命名限制
                    _uMain.uWinGuild.SameNameBtn(true);
                }
                else if (!string.IsNullOrEmpty(_data.stat))
                {
                    Debug.Log("2222222222222222222222222222222");
                    // 返回名字已经存在
                    _uMain.uWinGuild.SameNameBtn(false);
                }
            }
        }




        //创建工会事件
        public static void SetActionM12(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores cub and prompts stat. On rs "1" it tears down the joined-guild window if open
            // and opens the search window, the same sequence SetActionM9 uses.
            if (_data != null)
            {
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                }


                if (!string.IsNullOrEmpty(_data.stat))
                {
                    Debug.Log("2222222222222222222222222222222");
                    UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
                }
                if (_data.rs != null && _data.rs == "1")
                {
                    
                    if (_uMain.uWinGuildHad != null)
                    {
                        Debug.Log("4444444444444444");
                        _uMain.uWinGuildHad.mGuildMain = UtilG.Destory<RgContainer>(_uMain.uWinGuildHad.mGuildMain
                        );
                        //2-  将公会搜索所有相关的数据置为空
                        _uMain.RemoveUWinGuildHad();
                    }

                    _uMain.UpdateUWinGuild();
                    //加载成工会搜索相关数据
                    
                }
            }
        }








		#endregion


        //----------------------------------------------------------------------------------------- 攻防战


        public static void SetGDefense(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Prompts stat. Code 0 stores gdefense and adds to or opens the set-defense window.
            // Codes 3 and 4 store the attack or defense lists and add them only when that window
            // is open. Code 2 only logs.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
            }
            if (_actionCode == 0)//防守信息
            {
                if (_data != null && _data.gdefense != null)
                {
                    Dt.inst.dGuildDefense = RD.Create<RDGuildDefense>(_data.gdefense);

                    // 加载公会设计置防winUI
                    if (_uMain.uWinGFSetDefense != null)
                    {
                        _uMain.uWinGFSetDefense.AddSetDefense();
                    }
                    else
                    {
                        _uMain.UpdateWinGFSetDefense();
                    }

                }
            }
            else if (_actionCode == 3)
            {
                if (_data != null && _data.gwaruserdek != null)
                {
                    Dt.inst.dGwaruserdek = _data.gwaruserdek;

                    // 加载公会设计置防winUI
                    if (_uMain.uWinGFSetDefense != null)
                    {
                        _uMain.uWinGFSetDefense.AddAtkMessage();
                    }
                }
            }
            else if (_actionCode == 4)
            {
                if (_data != null && _data.gwaruserdef != null)
                {
                    Dt.inst.dGwaruserdef = _data.gwaruserdef;

                    // 加载公会设计置防winUI
                    if (_uMain.uWinGFSetDefense != null)
                    {
                        _uMain.uWinGFSetDefense.AddDefMessage();
                    }
                }
            }
            else if (_actionCode == 2)
            {
                Debug.Log("222222222222222222222222222222222222");
            }
        }
        //公会战成员
        public static void SetWarMember(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Shows stat as an alert, stores gwarusers and refreshes the guild member window,
            // which must be open.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowSubmitAlert(UI.instance.uMain, _data.stat, 10);
            }
            if (_data != null && _data.gwarusers != null)
            {
                Dt.inst.dGuildWarMember = _data.gwarusers;

                _uMain.uWinGuildMember.UpdateData();
            }
        }
        //提交防守阵容
        public static void SetActionS2(UMain _uMain, RgModel _data, int _actionCode)
        {
            // On rs "1" the member window is replaced by the guild fight map, then any stat is
            // shown. rs must not be null.
            if(_data != null)
            {
                if (_data.rs.Equals("1"))
                {
                    _uMain.RemoveWinGuildMember();
                    _uMain.UpdateUGuildFightMap();
                    
                }
                if (!string.IsNullOrEmpty(_data.stat))
                {
                    UWinTool.ShowSubmitAlert(UI.instance.uMain, _data.stat, 10);
                }
            }
        }
        //一键布阵
        public static void SetActionS3(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Same flow as SetActionS2: rs "1" swaps the member window for the guild fight map,
            // then any stat is shown.
            if (_data != null)
            {
                if (_data.rs.Equals("1"))
                {
                    _uMain.RemoveWinGuildMember();
                    _uMain.UpdateUGuildFightMap();
                }
                if (!string.IsNullOrEmpty(_data.stat))
                {
                    UWinTool.ShowSubmitAlert(UI.instance.uMain, _data.stat, 10);
                }
            }  
        }

        //冲刺阵营
        public static void SetActionS4(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Prompts stat, refreshes the shelter content, stores cbb, and on rs "1" sends the
            // team to fight. The shelter refresh runs before cbb is stored.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
            }
            if (_uMain != null && _uMain.uWinGFTeam != null)
            {
                _uMain.uWinGFTeam.UpdateShelterCont();
            }
            if (_data != null && _data.cbb != null)
            {
                Dt.inst.dCbb = _data.cbb;
            }
            if (_data != null && _data.rs.Equals("1") && _uMain != null && _uMain.uWinGFTeam != null)
            {
                _uMain.uWinGFTeam.GoToFight();
            }

        }
        //攻防战次数购买
        public static void SetActionS5(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores guildpkres, opens the result window, and adds its static content with the
            // stored win value.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
            }
            if (_data != null && _data.guildpkres != null)
            {
                Dt.inst.dGuildpkres = RD.Create<RDGuildpkres>(_data.guildpkres);
                if (_uMain != null)
                {
                    _uMain.UpdateWinGFResult();
                    _uMain.uWinGFResult.AddStatic(2, 2, Dt.inst.dGuildpkres.win);
                }
            }
        }
        //改变攻防战换箱子类型
        public static void SetActionS6(UMain _uMain, RgModel _data, int _actionCode)
        {
            // On rs "1" refreshes the guild fight map, then any stat is shown as an alert.
            if (_data != null)
            {
                if (_data.rs.Equals("1"))
                {
                    _uMain.UpdateUGuildFightMap();
                }
                if (!string.IsNullOrEmpty(_data.stat))
                {
                    UWinTool.ShowSubmitAlert(UI.instance.uMain, _data.stat, 10);
                }
            }
        }


        /// <summary>
        /// ///公会战信息
        /// </summary>
        public static void SetGfMessage(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Prompts stat. Codes 0 to 5 each store one block and add the matching section,
            // opening the message window first when it is closed.
            if (!string.IsNullOrEmpty(_data.stat))
            {
                UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
            }

            if (_actionCode == 0) //进攻信息
            {
                if (_data != null && _data.gwardek != null)
                {
                    Dt.inst.dGwardek = _data.gwardek;
                    if (_uMain.uWinGuildFightMessage == null)
                    {
                        _uMain.UpdateWinGuildFightMessage();
                        _uMain.uWinGuildFightMessage.AddAtkInfo();
                    }
                    else
                    {
                        _uMain.uWinGuildFightMessage.AddAtkInfo();
                    }
                }
            }
            else if (_actionCode == 1)//防守信息
            {
                if (_data != null && _data.gwardef != null)
                {
                    Dt.inst.dGwardef = _data.gwardef;

                    
                    if (_uMain.uWinGuildFightMessage == null)
                    {
                        _uMain.UpdateWinGuildFightMessage();
                        _uMain.uWinGuildFightMessage.AddDesInfo();
                    }
                    else
                    {
                        _uMain.uWinGuildFightMessage.AddDesInfo();
                    }
                }
            }
            else if (_actionCode == 2)//战斗记录
            {
                if (_data != null && _data.gwarrecord != null)
                {
                    Dt.inst.dGwarrecord = _data.gwarrecord;
                    if (_uMain.uWinGuildFightMessage == null)
                    {
                        _uMain.UpdateWinGuildFightMessage();
                        _uMain.uWinGuildFightMessage.AddFightRecord();
                    }
                    else
                    {
                        _uMain.uWinGuildFightMessage.AddFightRecord();
                    }
                }
            }
            else if (_actionCode == 3)//个人贡献
            {
                if (_data != null && _data.gwarcont != null)
                {
                    Dt.inst.dGwarcont = _data.gwarcont;

                    if (_uMain.uWinGuildFightMessage == null)
                    {
                        _uMain.UpdateWinGuildFightMessage();
                        _uMain.uWinGuildFightMessage.AddGongXian();
                    }
                    else
                    {
                        _uMain.uWinGuildFightMessage.AddGongXian();
                    }
                }
            }
            else if (_actionCode == 4)//工会排名
            {
                if (_data != null && _data.guildranking != null)
                {
                    Dt.inst.dGuildranking = _data.guildranking;

                    if (_uMain.uWinGuildFightMessage == null)
                    {
                        _uMain.UpdateWinGuildFightMessage();
                        _uMain.uWinGuildFightMessage.AddGuildRank();
                    }
                    else
                    {
                        _uMain.uWinGuildFightMessage.AddGuildRank();
                    }
                }
            }
            else if (_actionCode == 5)//一周奖励
            {
                if (_data != null && _data.gwarweekawd != null)
                {
                    Dt.inst.dGwarweekawd = _data.gwarweekawd;

                    if (_uMain.uWinGuildFightMessage == null)
                    {
                        _uMain.UpdateWinGuildFightMessage();
                        _uMain.uWinGuildFightMessage.AddWeekAward();
                    }
                    else
                    {
                        _uMain.uWinGuildFightMessage.AddWeekAward();
                    }
                }
            }
        }

        #region 魔神事件
        // f6 接受魔神
        public static void SetGhostCome(UMain _uMain, RgModel _data, int _actionCode)
        {
			// Stores cub and refreshes the icon mask. With a ghost block it stores it; code 3
			// switches the home menu to 2 and returns, code 4 refreshes exchange awards and
			// returns, and other codes open the ghost window. Afterwards, code 1 shows stat, or
			// requests ghost data with code 4 and shows rs as the remaining points, and code 2
			// opens the mystery box.
			if (_data != null)
			{
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                    if (_uMain.uHomeInfo != null)
                    _uMain.uHomeInfo.UpdateLeftIconMask();

                }



                if (_data.ghost != null)
                {
                    if (Dt.inst.dGhost == null)
                    {
                        Dt.inst.dGhost = new DNetGhost();
                    }
                    Dt.inst.dGhost = _data.ghost;

                    if (_actionCode == 3)
                    {
                        if (_uMain.uHomeMenu != null)
                        {
                            _uMain.uHomeMenu.ChangeMenu(2);
                        }

                        return;
                    }

					if (_actionCode == 4) {
						if (_uMain.uWinGhost!=null) {
							_uMain.uWinGhost.UpdateExchangeAwards();
						}
						return;
					}
					_uMain.RemoveInitial();
					_uMain.UpdateWinGhost();

                    if (_uMain.uWinGhost != null)
                    {
                        _uMain.uWinGhost.UpdateUI();
                    }
                }

                // Codes 1 and 2 need the ghost window; if a reply arrives without it, the method
                // only logs.
                if (_uMain.uWinGhost == null)
                {
                    UtilG.LogWarning("From SetGhostCome fucntion --- The Ghost Come UI is null-------------->");
                    return;
                }

                if (_actionCode == 1)
                {
                    if (!string.IsNullOrEmpty(_data.stat))
                    {
                        UWinTool.ShowTextPrompt(_uMain.uWinGhost, _data.stat, 10);
                        return;
                    }

                    RgNetwork.SendHttp(_uMain, "ghost", string.Empty, 4);
                    UtilG.Log("The data rs = " + _data.rs);
                    // rs must be an integer string here; it is passed to the window as the
                    // remaining points.
                    _uMain.uWinGhost.UpdateRemainPT(int.Parse(_data.rs));
                }else if(_actionCode == 2 && _data.package!= null){
                    
                    if (Dt.inst.dPackage == null)
                    {
                        Dt.inst.dPackage = new DNetPackage();
                    }
                    Dt.inst.dPackage = _data.package;
                    _uMain.uWinGhost.OpenMysBox();
                }
            }
        }


        //消灭积分排名
        public static void SetGhostPtRanking(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores ptRanking and opens the points rank window.
            if (_data != null && _data.ptRanking != null)
            {
                if (Dt.inst.dPtRanking == null)
                {
                    Dt.inst.dPtRanking = new DNetptRanking();
                }
                Dt.inst.dPtRanking = _data.ptRanking;

                _uMain.UpdateWinGhostPtRank();
            }
        }

        // 花车活动积分获取奖励 排名
        public static void SetGhostAwardRanking(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores rankreward and opens the award rank window.
            if (_data != null && _data.rankreward != null)
            {
                if (Dt.inst.dGhostRankReward == null)
                {
                    Dt.inst.dGhostRankReward = new DNetRankReward();
                }
                Dt.inst.dGhostRankReward = _data.rankreward;

                _uMain.UpdateWinGhostAwardRank();
            }
        }
        #endregion

        #region 积分抽卡

        //关键抽卡
        public static void SetSummonRankGacha(UMain _uMain, RgModel _data, int _actionCode)
        {
            // The window is opened and refreshed even when no rankgacha came back, so it then
            // shows the data stored earlier.
            if (_data != null)
            {
                if (_data.rankgacha != null)
                {
                    Dt.inst.dRankGacha = _data.rankgacha;
                }

                _uMain.UpdateWinSummonRankGacha();
                _uMain.uWinSummonRankGacha.UpdateContents();
            }
        }

        //福廷抽卡
        public static void SetSummonFevergacha(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Same as SetSummonRankGacha for fevergacha.
            if (_data != null)
            {
                if (_data.fevergacha != null)
                {
                    Dt.inst.dFevergacha = _data.fevergacha;
                }

                _uMain.UpdateWinSummonFevergacha();
                _uMain.uWinSummonFevreGacha.UpdateContents();
            }
        }

        //步步高升抽卡
        public static void SetSummonStepRiser(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Unlike the two handlers above, a reply without stagegacha returns early without
            // opening the window, after an empty object has been ensured.
            if (_data != null)
            {
                if (Dt.inst.dStageGacha == null)
                {
                    Dt.inst.dStageGacha = new DNetStageGacha();
                }

                if(_data.stagegacha == null)
                {
                    UtilG.LogWarning("Stage Gache is null");
                    return;
                }


                Dt.inst.dStageGacha = _data.stagegacha;

                _uMain.UpdateWinSummonStepRiser();
                _uMain.uWinSummonStepRiser.UpdateContents();
            }
        }

        //宝藏抽卡
        public static void SetSummonTreasure(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Same as SetSummonStepRiser for plusgacha.
            if (_data != null)
            {
                if (Dt.inst.dPlusGacha == null)
                {
                    Dt.inst.dPlusGacha = new DNetPlusGacha();
                }

                if(_data.plusgacha == null)
                {
                    UtilG.Log("宝藏抽卡返回数据为null");
                    return;
                }
                Dt.inst.dPlusGacha = _data.plusgacha;

                _uMain.UpdateWinSummonTreasure();
                _uMain.uWinSummonTreasure.UpdateContents();
            }
        }

        //没跳过动画进行道具产生
        public static void SetSummonGachaAward(UMain _uMain, RgModel _data, int _actionCode)
        {
            // A stat means failure: it is prompted and nothing else changes. Otherwise only the
            // first gacha block present is stored, and only while its window is open; grlist is
            // stored; received pets are merged and the summon result is shown as in SetSummon. cub
            // is stored last for any non-null reply.
            if (_data != null)
            {
                if (!string.IsNullOrEmpty(_data.stat))
                {
                    UWinTool.ShowTextPrompt(UI.instance.uMain, _data.stat);
                    return;
                }
                else
                {
                    if (_data.rankgacha != null)
                    {
                        if (_uMain.uWinSummonRankGacha != null)
                        {
                            Dt.inst.dRankGacha = _data.rankgacha;
                        }
                    }
                    else if (_data.fevergacha != null)
                    {
                        if (_uMain.uWinSummonFevreGacha != null)
                        {
                            Dt.inst.dFevergacha = _data.fevergacha;
                        }
                    }
                    else if (_data.stagegacha != null)
                    {
                        if (_uMain.uWinSummonStepRiser != null)
                        {
                            Dt.inst.dStageGacha = _data.stagegacha;
                        }
                    }
                    else if(_data.plusgacha != null)
                    {

                        if (_uMain.uWinSummonTreasure != null)
                        {
                            Dt.inst.dPlusGacha = _data.plusgacha;
                            // Dt.isClickMakeCard is raised only on the treasure gacha path.
                            Dt.isClickMakeCard = true;
                        }
                    }

                    if (_data.grlist != null)
                    {
                        Dt.inst.dGrList = _data.grlist;
                    }

                    if (_data.receive != null)
                    {
                        Dt.inst.dReceive = RD.Create<RDReceive>(_data.receive);
                        if (Dt.inst.dPetTest != null)
                        {
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }
                        else
                        {
                            Dt.inst.dPetTest = new RDPet();
                            Dt.inst.dPetTest.CombineNewPet(Dt.inst.dReceive.unitList);
                        }



                        if (!string.IsNullOrEmpty(_data.mcid))
                        {
                            Dt.inst.dMcid = _data.mcid;
                        }
                        else
                        {
                            Dt.inst.dMcid = string.Empty;
                        }
                        if (_data.receive.pet != null && _data.receive.pet.Count > 0)
                        {
                            if (_uMain.uWinSummon != null)
                            {
                                _uMain.uWinSummon.SummonSuccess(Dt.inst.dReceive.unitList, Dt.inst.dMcid);
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_data.mcid))
                        {
                            Dt.inst.dMcid = _data.mcid;
                        }
                        else
                        {
                            Dt.inst.dMcid = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(Dt.inst.dMcid))
                        {
                            _uMain.uWinSummon.SummonSuccess(null, Dt.inst.dMcid);
                        }
                    }
                }
                if (_data.cub != null)
                {
                    Dt.inst.dCub = _data.cub;
                    if (_uMain.uHomeInfo != null)
                    _uMain.uHomeInfo.UpdateLeftIconMask();
                }
            }

        }
        #endregion

        #region 公会事件后返回的判断

        public static void SetCtb(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Stores ctb and, when the friend window is open, shows its guild window.
            if (_data != null && _data.ctb != null)
            {
                Dt.inst.dCtb = _data.ctb;

                // 1- 已进入游戏时需要返回申请记录信息
                if (_uMain.uWinFriend != null)
                    _uMain.uWinFriend.ShowGuildWin();

            }
        }
        #endregion


        #region 用户协议

        
        public static void SetUserAgreement(UMain _uMain, RgModel _data, int _actionCode)
        {
            // When the agreement window is open, rs "1" (compared case-insensitively) clears the
            // need-to-sign flag, and stat is passed on either way. rs must not be null.
            if (_data != null)
            {
                if(_uMain.uWinUserAgreement != null)
                {
                    bool needSign = _data.rs.Equals("1", StringComparison.OrdinalIgnoreCase);
                    if(needSign)
                    {
                        Dt.inst.dNeedSignUserAgreement = false;
                    }
                    _uMain.uWinUserAgreement.ProcessSignUserAgreement(_data.stat);
                }
            }
        }


        #endregion 

        #region 账号切换使用 - 设备TOKEN
        
        // 更换设备后的逻辑
        public static void SetDevToken(UMain _uMain, RgModel _data, int _actionCode)
        {
            // rs is read with TryParse, so a non-numeric rs becomes 0 and takes the failure path.
            // A positive code with a token saves the token and reports it to the SDK; a positive
            // code without a token only logs an error.
            if (_data != null)
            {
                Debug.Log("SetNewDevToken");
                if (!string.IsNullOrEmpty(_data.rs))
                {
                    int rsCode = -1;
                    // TryParse sets rsCode to 0 when parsing fails, overwriting the -1 start
                    // value.
                    int.TryParse(_data.rs, out rsCode);
                    if (rsCode > 0)
                    { // 切换 DevToken 成功
                        if (string.IsNullOrEmpty(_data.devicetoken))
                        {
                            Debug.LogError("设备TOKEN为空.服务器请检查.");
                        }
                        else if (TheSDK.instance != null)
                        {
                            TheSDK.instance.WriteLocalUseInfo(_data.devicetoken);
                            TheSDK.instance.ProcessLocalUserInfoResult(_data.devicetoken);
                        }
                    }
                    else 
                    { // 切换DevToken 失败
                        Debug.Log("the result of changing device token - failed. _data.stat = " + _data.stat);
                        UWinTool.ShowTextPrompt(_uMain.uNetwork, _data.stat, 10);
                    }
                }
                
            }
        }

        #endregion

        #region 账号切换所用的移动码
        
        // 获取移动码返回.
        public static void SetDeviceMoveCode(UMain _uMain, RgModel _data, int _actionCode)
        {
            // Passes the token and stat to the setting window when a token came back and that
            // window is open.
            if (_data != null)
            {
                Debug.Log("SetDeviceMoveCode");
                if (!string.IsNullOrEmpty(_data.devicetoken))
                {
                    if (_uMain != null && _uMain.uWinSetting != null)
                    {
                        _uMain.uWinSetting.ProcessGetMoveCode(_data.devicetoken, _data.stat);
                    }
                }
            }
        }


        #endregion


        #region 修改移动码后获取到的DeviceToken
        
        /// <summary>
        /// changeSuccess is true only for a positive rs with a non-empty token. The account view
        /// receives that outcome and the whole reply either way, as long as rs is present.
        /// </summary>
        public static void SetMoveDevToken(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                Debug.Log("SetMoveDevToken");
                if (!string.IsNullOrEmpty(_data.rs))
                {
                    int rsCode = -1;
                    bool changeSuccess = false;
                    int.TryParse(_data.rs, out rsCode);
                    if (rsCode > 0)
                    { // 切换 DevToken 成功
                        if (string.IsNullOrEmpty(_data.devicetoken))
                        {
                            Debug.LogError("设备TOKEN为空.服务器请检查.");
                        }
                        else
                        {
                            changeSuccess = true;
                        }

                    }

                    // 更换设备后的逻辑
                    if (_uMain != null && _uMain.uAccount != null)
                    {
                        _uMain.uAccount.ProcessChangeAccount(changeSuccess, _data);
                    }
                }
            }
        }
        #endregion

        #region 删除账号
        /// <summary>
        /// Passes rsCode &gt; 0 as success, together with stat, to the account view. A non-numeric
        /// rs parses to 0 and counts as failure.
        /// </summary>
        public static void SetDeleteAccount(UMain _uMain, RgModel _data, int _actionCode)
        {
            if (_data != null)
            {
                Debug.Log("SetDeleteAccount");
                if (!string.IsNullOrEmpty(_data.rs))
                {
                    int rsCode = -1;
                    int.TryParse(_data.rs, out rsCode);

                    if (_uMain != null && _uMain.uAccount != null)
                    {
                        _uMain.uAccount.ProcessGetDeleteAccount(rsCode > 0, _data.stat);
                    }
                }
            }
        }

        #endregion
    }
}
