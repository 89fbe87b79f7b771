/*
 * Bridges the game's SDK layer to the host Android activity, which it reaches through the
 * UnityPlayer class's currentActivity static on every call. Most void overrides post a runnable
 * with runOnUiThread and call a same-named Java method there, so they return before the Java side
 * runs. The string getters call Java synchronously on the calling thread and return its result.
 * Payment data flows through PayStart, which caches the order id and price, then the Java side
 * reports back through PayCallback, which uses that cached id. The login and server-change
 * callbacks parse a delimited string into the shared Dt.inst state and ServerAddress, then advance
 * the UI.
 */
using System;
using System.Text.RegularExpressions;
using com.rg.VeldeTor;
using UnityEngine;

/// <summary>
/// Each Java method name passed to Call must match a public method on the activity exactly, or the
/// call fails at run time.
/// </summary>
public class BaseAndroid : TheSDK
{
    /// <summary>
    /// Stays empty until ZalvaliaLoginSucc or ZalvaliaChangeServerSucc receives a server section
    /// with at least three '|' fields; the third field is stored here.
    /// </summary>
    public string ServerAddress = string.Empty;

    public BaseAndroid()
    {
    }
	
	/// <summary>
	/// Raises the game-side logout callback with localized text 2/506 first, then asks the Java
	/// side to log out, so game state reacts before the SDK call is even queued.
	/// </summary>
	public override void Logout()
	{
        Debug.Log("调用了 baseAndroid > logout!!!!!!!!!!!!!!!!!!!!!!");
        VeldeTor.instance.theSDK.LogoutCallback(Lang.inst().Get(2, 506));
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        
        // The Java call is queued onto the Android UI thread, so it runs after this method
        // returns, not in line.
        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate
            {
			    activityAndroidJavaObject.Call("SDKLogout");
        }));
	}

    //玩家登入游戏成功后发送玩家角色资料做特殊活动
    public override void OnRoleLogin(string serverName, string serverId, string roleId, string roleName, string roleLevel)
    {
        // Base bookkeeping runs before the Java notification is posted, so anything the base class
        // records is already in place when the SDK is told.
        base.OnRoleLogin(serverName, serverId, roleId, roleName, roleLevel);

        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        
        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
			    // The Java side expects the role fields first and the server fields last, which
			    // differs from this method's own parameter order; keep both in step if either
			    // changes.
			    activityAndroidJavaObject.Call("SDKOnRoleLogin", roleId, roleName, roleLevel, serverId, serverName);
        }));
    }

    public override void OnRoleCreate(string serverName, string serverId, string roleId, string roleName)
    {
        base.OnRoleCreate(serverName, serverId, roleId, roleName);

        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        
        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
            // The role level is not sent here, unlike SDKOnRoleLogin; the Java signature takes
            // four strings.
            activityAndroidJavaObject.Call("SDKOnRoleCreate", roleId, roleName, serverId, serverName);
        }));
    }

    public override void SetSuspension(bool _open)
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
			    // The bool crosses to Java as the string "1" or "0", not as a boolean, so the Java
			    // method must take a string.
			    activityAndroidJavaObject.Call("SDKSuspension", _open ? "1":"0");
        }));
    }

    public override void PayStart(string roleid, string roleName, string roleLevel,
        string roleBalance, string roleVip, string roleParty, string serverName, string buyDesc,
        string orderId, string buyId, string price, string buyName, string serverId, int coinAmount)
    {
        // Both cached values must be set before the purchase starts, because PayCallback reads
        // mCachedOrderId when the SDK later reports success.
        mCachedOrderId = orderId;
        mCachedPayAmount = price;

        Debug.Log("Roleid:" + roleid);
        Debug.Log("roleName:" + roleName);
        Debug.Log("roleLevel:" + roleLevel);
        Debug.Log("roleBalance:" + roleBalance);
        Debug.Log("roleVip:" + roleVip);
        Debug.Log("roleParty:" + roleParty);
        Debug.Log("serverName:" + serverName);
        Debug.Log("buyDesc:" + buyDesc);
        Debug.Log("orderId:" + orderId);
        Debug.Log("buyId:" + buyId);
        Debug.Log("price:" + price);
        Debug.Log("buyName:" + buyName);
        Debug.Log("serverId:" + serverId);
        Debug.Log("coinAmount:" + coinAmount);
        // The base PayStart runs after caching and before the Java purchase is posted.
        base.PayStart(roleid, roleName, roleLevel, roleBalance, roleVip, roleParty, serverName, 
            buyDesc, orderId, buyId, price, buyName, serverId, coinAmount);
        
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
			    // The price string is parsed to a double inside the runnable with the invariant
			    // culture, so "12.50" becomes 12.5 whatever the device locale is. A value that
			    // does not parse throws on the Android UI thread, not in PayStart.
			    activityAndroidJavaObject.Call("SDKPay", roleid, roleName, roleLevel, roleBalance, roleVip, 
                    roleParty, serverName, buyDesc, orderId, buyId, double.Parse(price, System.Globalization.CultureInfo.InvariantCulture), buyName, serverId);
        }));
    }
	
    //通过Android SDK充值
    public override void PayCallback(string _param)
    {
        // A null or empty callback is logged and dropped, with no UI change and no server request.
        if (string.IsNullOrEmpty(_param))
        {
            Debug.Log("PayCallback params empty or null, please check it ! _param = " + _param);
            return;
        }

        // The SDK result is SPLIT_FLAG-separated, with the numeric code first and the message
        // second; extra parts are ignored.
        string[] ss = Regex.Split(_param, SPLIT_FLAG, RegexOptions.IgnoreCase);

        if (ss == null || ss.Length < 2)
        {
            Debug.Log("PayCallback params lenght < 2, please check it ! _param = " + _param);
            return;
        }
        
        // int.Parse throws if the first part is not an integer, so the Java side must always send
        // a numeric code.
        int code = int.Parse(ss[0]);
        string msg = ss[1];

        UtilG.Log("_code = " + code + ", _msg = " + msg);
        
        // A negative code means the payment did not complete. Zero means success, and any positive
        // code is only logged.
        if (code < 0)
        {
            UtilG.Log("onPayUpdate:========================" + msg);
            //支付中断时，需去掉弹出框
            if (!msg.Equals("4"))
            {
                // The first-pay window's mask is removed only when both the main UI and that
                // window exist, and only if the message is not "4", so a "4" leaves the mask in
                // place.
                if (UI.instance.uMain != null && UI.instance.uMain.uWinFirstPay != null)
                {
                    UI.instance.uMain.uWinFirstPay.RemovePayMask();
                }
            }
        }
        else if (code == 0)
        {
            // The charge is recorded against the order id cached by PayStart, not an id from the
            // callback, so a callback with no prior PayStart uses whatever id was cached last.
            TDGAVirtualCurrency.OnChargeSuccess(mCachedOrderId);
            // The last PAY_FLAG-separated piece of the message is taken as the price. If the
            // message holds no PAY_FLAG, the whole message is that piece.
            string[] array = Regex.Split(msg, PAY_FLAG, RegexOptions.IgnoreCase);

            if (array.Length > 0 && !string.IsNullOrEmpty(array[array.Length - 1]))
            {
                //商品的价格
                string tPrice = array[array.Length - 1];

                Debug.Log("tPrice000 = " + tPrice);

                // GetPrice reshapes the raw price text before parsing; both forms are logged so
                // the conversion can be traced.
                tPrice = GetPrice(tPrice);

                Debug.Log("tPrice = " + tPrice);

                float _ret_f = 0;
                // Invariant parsing with thousands allowed turns "1,234.50" into 1234.5. If
                // parsing fails, TryParse leaves 0, so SetRevenue(0) is still called.
                Single.TryParse(tPrice, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out _ret_f);
                SetRevenue(_ret_f);
            }
            
            // The full original message, not the price piece, is Base64-encoded here.
            // Encoding.Default makes the bytes depend on the runtime's default encoding.
            byte[] byteArray = System.Text.Encoding.Default.GetBytes(msg);
            msg = Convert.ToBase64String(byteArray);
			// The server receives the encoded payment message as the p parameter with key p4. This
			// runs on every success, even when no price could be extracted above.
			RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=p4&p=" + msg, 3);
        }
        else
        {
            // A positive code ends here with only a log line; neither the pay mask nor the server
            // is touched.
            Debug.Log("支付失败. code = " + code + ", msg = " + msg);
        }
    }

    //支付信息返回时，通知sdk后台对比信息
    public override void OnSDKPayConfirmed(string orderid, string tid, string price)
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
			    // Only the transaction id and price are forwarded; the order id parameter is not
			    // sent to Java.
			    activityAndroidJavaObject.Call("SDKConfirm", tid, price);
        }));
    }
	
	//由sdk唤醒退出界面
	public override void Exit()
	{
		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
			    //显示退出程序弹窗
			    activityAndroidJavaObject.Call("SDKExitApp");
        }));
	}

	public override void SetPushTag(string tag)
	{
		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
			    activityAndroidJavaObject.Call("SetPushTag", tag);
        }));
	}

	//get uid
	public override string GetSDKUid(){

		// The getters from here on call Java synchronously on the caller's thread rather than
		// posting to the UI thread, because they need the returned string.
		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		// The returned string is whatever the Java method returns, which may be null if it returns
		// null.
		return activityAndroidJavaObject.Call<string>("getSDKUid");
	}

	//获取设备id
	public override string GetDeviceId(){

		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		return activityAndroidJavaObject.Call<string>("SDKGetDeviceID");
	}

	//获取广告跟踪id
	public override string GetIDFA()
	{

		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		return activityAndroidJavaObject.Call<string>("SDKGetIDFA");
	}

	//获取运营商信息
	public override string GetOperatorInfo()
	{

		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		return activityAndroidJavaObject.Call<string>("GetSimOperatorInfo");
	}

	//获取设备信息
	public override string GetImei()
	{
		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		return activityAndroidJavaObject.Call<string>("GetImei");
	}

	//获取手机系统版本号
	public override string GetOSVersionName()
	{
		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		return activityAndroidJavaObject.Call<string>("GetOSVersionName");
	}

	//获取渠道名称
	public override string GetChannelName()
	{
		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		// The channel name is read from the Java method GetElmeroBI, and the channel id from
		// GetElmeroPlat.
		return activityAndroidJavaObject.Call<string>("GetElmeroBI");
	}

	public override string GetChannelID()
	{
		AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

		return activityAndroidJavaObject.Call<string>("GetElmeroPlat");
	}

    //设置跳转系统邮件功能
    public override void SetGoToEmail()
    {
        // Every value is read on the calling thread before the runnable is posted, so the runnable
        // only forwards ready strings and does not touch game or engine state from the Android UI
        // thread.
        string tRoleId = Dt.inst.dCub.i;
        string tRoleName = Dt.inst.dCub.n;
        string tServerName = Dt.inst.dServerName;
        string tDeviceName = TheSDK.instance.GetDeviceModel();
        string tSystemVersion = SystemInfo.operatingSystem;
        string tGameVersion = TheSDK.instance.getVersionShow();

        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                // The Java method takes six strings in this exact order: role id, role name,
                // server name, device model, OS string, game version.
                activityAndroidJavaObject.Call("SetGoToEmail", tRoleId, tRoleName, tServerName, tDeviceName, tSystemVersion, tGameVersion);
            }));
    }

    //设置商店评论
    public override void SetGoToMarket()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("SetGoToMarket");
            }));
    }

    public override string GetGiftCode()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        return activityAndroidJavaObject.Call<string>("SDKGetGiftCode");
    }

    public override void ClearGiftCode()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                // Clearing is posted asynchronously, so a GetGiftCode call made right after this
                // may still see the old code.
                activityAndroidJavaObject.Call("SDKClearGiftCode");
            }));
    }

    public override void OnOpenUrl(string url)
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
			    activityAndroidJavaObject.Call("onOpenUrl", url);
            }));
    }

    public override void OnOpenCenter(bool isshow)
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate
            {
                // Unlike SDKSuspension, the flag is passed as a real boolean here.
                activityAndroidJavaObject.Call("SDKShowCenter", isshow);
            }));
    }

    protected override string GetAdjustKey()
    {
        return "YOUR_ADJUST_APP_TOKEN";
    }

    protected override string GetAdjustEventId(AdJustEventEnum _event)
    {
        // Any event without a case keeps this empty string, so callers get "" for unmapped events.
        string _retString = string.Empty;

        // Each enum value maps to one fixed tracking event token. Adding an enum member needs a
        // new case here, or it silently resolves to "".
        switch (_event)
        {
            case AdJustEventEnum.Adevent_GameStart:
                _retString = "gze6gu";
                break;
            case AdJustEventEnum.Event_Role_Create:
                _retString = "xlds4r";
                break;
            case AdJustEventEnum.Adevent_Login:
                _retString = "4mh7qh";
                break;
            case AdJustEventEnum.Adevent_LevelUp:
                _retString = "588a0y";
                break;
            case AdJustEventEnum.Adevent_LevelUp10:
                _retString = "ev6n3f";
                break;
            case AdJustEventEnum.Adevent_LevelUp15:
                _retString = "5jjo2g";
                break;
            case AdJustEventEnum.Adevent_LevelUp20:
                _retString = "5jon8b";
                break;
            case AdJustEventEnum.Adevent_LevelUp30:
                _retString = "evnmix";
                break;
            case AdJustEventEnum.Adevent_LevelUp6:
                _retString = "dsjy6q";
                break;
            case AdJustEventEnum.Adevent_Logout:
                _retString = "2jj9lm";
                break;
            case AdJustEventEnum.Adevent_OpenCharge:
                _retString = "k672qi";
                break;
            case AdJustEventEnum.Adevent_RegistSuccess:
                _retString = "kl0bmc";
                break;
            case AdJustEventEnum.Adevent_TotalCharge:
                _retString = "9xboev";
                break;
            case AdJustEventEnum.Tutorial_fight:
                _retString = "cgijut";
                break;
            case AdJustEventEnum.Tutorial_omamori:
                _retString = "jomamc";
                break;
            case AdJustEventEnum.Tutorial_summon:
                _retString = "d5yqnw";
                break;
            default:
                break;
        }

        return _retString;
    }
    
    public string SDKGetPhpMemberFile()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        return activityAndroidJavaObject.Call<string>("SDKGetPhpMemberFile");
    }

    public string SDKGetNoticeUrl()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        return activityAndroidJavaObject.Call<string>("SDKGetNoticeUrl");
    }

    public string SDKGetBaseResUrl()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        return activityAndroidJavaObject.Call<string>("SDKGetBaseResUrl");
    }

    public string SDKGetVersionCode()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        return activityAndroidJavaObject.Call<string>("SDKGetVersionCode");
    }

    #region 启动运行 ロビ公式コミュニティアプリ   TWLobi official community application to urStart run

    /// <summary>
    /// Opens the external community app if it is installed, or falls back to a web page in the
    /// browser. The using blocks release each JNI reference when the block exits.
    /// </summary>
    private void OpenOfficialCommunity_android()
    {
        using (AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject packageManagerAndroidJavaObject = activityAndroidJavaObject.Call<AndroidJavaObject>("getPackageManager"))
                {
                    AndroidJavaObject aLaunchIntent = null;
                    // Any exception from the package lookup is swallowed, leaving the intent null,
                    // so the browser fallback is used.
                    try
                    {
                        aLaunchIntent = packageManagerAndroidJavaObject.Call<AndroidJavaObject>("getLaunchIntentForPackage", "com.kayac.nakamap");
                    }
                    catch (Exception)
                    {
                    }

                    string url_web;
                    string url;
                    // Cf.isGuildUri chooses between two matched pairs of web and app links; both
                    // links in a pair point to the same page.
                    if (Cf.isGuildUri)
                    {
                        url_web = "https://web.lobi.co/game/shikigami_monogatari/multiplay";
                        url = "lobi://game_community?gameId=shikigami_monogatari&page=multiplay&backScheme=zhong2jp://:";
                    }
                    else
                    {
                        url_web = "https://web.lobi.co/special/community-lp/shikigami_monogatari?backScheme=zhong2jp://:";
                        url = "lobi://game_community?gameId=shikigami_monogatari&backScheme=zhong2jp://:";
                    }
                    // A null launch intent means the package was not found, so the web link is
                    // opened instead of the app scheme.
                    if (aLaunchIntent == null)
                    {
                        Application.OpenURL(url_web);
                    }
                    else
                    {
                        // The launch intent only served to detect the app, so its reference is
                        // released at once and a separate VIEW intent is built.
                        aLaunchIntent.Dispose();

                        using (AndroidJavaObject aView = new AndroidJavaObject("android.content.Intent"))
                        {
                            using (AndroidJavaClass uriAndroidJavaClass = new AndroidJavaClass("android.net.Uri"))
                            {
                                // A VIEW intent carrying the parsed app-scheme URI lets the
                                // installed app handle the deep link instead of just opening its
                                // start screen.
                                aView.Call<AndroidJavaObject>("setAction", "android.intent.action.VIEW");
                                aView.Call<AndroidJavaObject>("setData", uriAndroidJavaClass.CallStatic<AndroidJavaObject>("parse", url));
                                activityAndroidJavaObject.Call("startActivity", aView);
                            }
                        }
                    }
                }
            }
        }
    }

    public override void OfficialCommunityHandler()
    {
        // The only route into the private opener above.
        OpenOfficialCommunity_android();
    }
    #endregion

    //请求服务器解析参数,验证是否合法
    public override void VerifyServiceLoginInfo()
    {
        UtilG.Log("Unity 开始伺服器进行验证");
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("VerifyLoginInfo");
            }));
    }

    //Zalvalia 将当前账号和游客账号绑定
    public override void ZalvaliaBindGuestUser()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("ZalmeviaBindGuestUserAction");
            }));
    }

    //打开游戏客服中心
    public override void ZalvaliaCSCenter(string roleName)
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("ZalmeviaCSCenterAction", roleName);
            }));
    }

    //效果函SDK 切换账号  如果登出成功会走ZalvaliaLogout 调用Restart函数
    public override void ZalvaliaSwitchAccount()
    {
        // The flag is set before the Java call is posted, so it is already true when the SDK's
        // asynchronous result comes back.
        Cf.IsSwitchAccount = true;
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("ZalmeviaSwitchAccountAction");
            }));
    }

    public override void ZalvaliaChangeService()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("ZalmeviaChangeServiceAction");
            }));
    }

    //效果函SDK 支付
    public override void ZalvaliaPayAction()
    {
        // Role id and name are read on the calling thread before posting, then sent in
        // name-then-id order.
        string tRoleId = Dt.inst.dCub.i;
        string tRoleName = Dt.inst.dCub.n;

        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("ZalmeviaPayAction", tRoleName, tRoleId);
            }));
    }

    //效果函SDK 支付回调 
    public override void ZalvaliaPayCallback(string result)
    {
        // Any non-empty result, whatever its content, triggers a payQuery request so the game
        // server reports the order state; only an empty or null result skips it.
        if (!string.IsNullOrEmpty(result))
        {
            UtilG.LogWarning("Zalvalia Pay Callback Cancel Pay -----------result------>" + result);
            //如果支付成功或者未知  请在游戏后台请求订单 /action/payQuery
            RgNetwork.SendHttp(UI.instance.uMain, "payQuery", string.Empty, 3);
        }
        else
        {
            Debug.LogWarning("Zalvalia Pay Callback Result is null ------------------>");
        }
    }

    //效果函SDK LINE分享
    public override void ZalvaliaLineShare(string message)
    {
    }

    //效果函SDK Facebook分享
    public override void ZalvaliaFacebookShare(string title, string description, string url, string picUrl)
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("ZalmeviaFbShareAction", title, description, url, picUrl);
            }));
    }

    //效果函SDK 登出
    public override void ZalvaliaLogout()
    {

    }

    //效果函SDK 登陆
    public override void ZalvaliaLogin()
    {

    }

    //效果函SDK 切换账号 切换服务器成功后返回服务器ID和用户名信息
    public override void ZalvaliaChangeServerSucc(string USString)
    {
        // The expected input is "user-server", with each half '|'-separated. For example,
        // "u1|x|ck1-s12|Name|host" gives userStr ["u1","x","ck1"] and serverInfoStr
        // ["s12","Name","host"]. A string with no '-' throws on userInfoStr[1].
        string[] userInfoStr = USString.Split(new char[] { '-' });
        string[] userStr = userInfoStr[0].Split(new char[] { '|' });
        string[] serverInfoStr = userInfoStr[1].Split(new char[] { '|' });

        for (int i = 0; i < userStr.Length; i++)
        {
            UtilG.Log("Userinfo--- " + i + "---" + userStr[i]);
        }

        for (int j = 0; j < serverInfoStr.Length; j++)
        {
            UtilG.Log("ServerInfoStr--- " + j + "---" + serverInfoStr[j]);
        }
        //userStr 为userid和ck
        Dt.inst.dSdkUserId = userStr[0];
        // The second stored value comes from the third user field, index 2, so the user half needs
        // at least three '|' parts or this throws.
        Dt.inst.dSdkCk = userStr[2];
        // Fewer than three server fields set dSdkData to 0 and leave ServerAddress, the server id
        // and the server name unchanged from before.
        if (serverInfoStr.Length > 2)
        {
            Dt.inst.dSdkData = 1;
            ServerAddress = serverInfoStr[2];
            // dServerID is assigned twice, and the GetNumbers result assigned last is the value
            // that remains.
            Dt.inst.dServerID = serverInfoStr[0] + string.Empty;
            Dt.inst.dServerName = serverInfoStr[1];
            Dt.inst.dServerID = UtilG.GetNumbers(serverInfoStr[0]);
        }
        else
        {
            Dt.inst.dSdkData = 0;
        }

        UtilG.Log("Dt.inst.dSdkData---" + Dt.inst.dSdkData);

        // After a server change, the account display is refreshed; ZalvaliaLoginSucc instead
        // continues to PlayCG.
        UI.instance.uMain.UpdateAccount();
    }

    //调用sdk验证登陆后返回的数据
    public override void VerifiCationZalmeviaInfo()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("VerifiCationZalmeviaInfo");
            }));
    }

    public override void ZalvaliaLoginInfo()
    {
        AndroidJavaClass unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityAndroidJavaObject = unityPlayerAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        activityAndroidJavaObject.Call("runOnUiThread", new AndroidJavaRunnable(
            delegate {
                activityAndroidJavaObject.Call("LoginInfo");
            }));
    }

    public override void ZalvaliaCheckVersionResult(string msg)
    {
        // The message is ignored. Init must run before InitLogicUI, so the logic UI is built on an
        // initialized instance.
        VeldeTor.instance.Init();
        UI.instance.uMain.InitLogicUI();
    }

    //效果函SDK 登陆成功后返回服务器ID和用户名信息
    public override void ZalvaliaLoginSucc(string USString)
    {
        // Uses the same "user-server" format and index rules as ZalvaliaChangeServerSucc,
        // including the throw when '-' or the third user field is missing.
        string[] userInfoStr = USString.Split(new char[] { '-' });
        string[] userStr = userInfoStr[0].Split(new char[] { '|' });
        string[] serverInfoStr = userInfoStr[1].Split(new char[] { '|' });

        for (int i = 0; i < userStr.Length; i++)
        {
            UtilG.Log("userInfo---" + i + "---" + userStr[i]);
        }

        //userStr 为userid和ck
        Dt.inst.dSdkUserId = userStr[0];
        Dt.inst.dSdkCk = userStr[2];
        // The same three-field threshold sets dSdkData to 1 and fills ServerAddress and the server
        // fields; otherwise it sets 0 and keeps the previous server data.
        if (serverInfoStr.Length > 2)
        {
            Dt.inst.dSdkData = 1;
            ServerAddress = serverInfoStr[2];
            Dt.inst.dServerID = serverInfoStr[0] + string.Empty;
            Dt.inst.dServerName = serverInfoStr[1];
            Dt.inst.dServerID = UtilG.GetNumbers(serverInfoStr[0]);
        }
        else
        {
            Dt.inst.dSdkData = 0;
        }

        // Login continues into PlayCG whether or not server data was present; only dSdkData tells
        // later code which case occurred.
        VeldeTor.instance.PlayCG();
    }
	
    //效果函SDK 分享成功之后返回调用服务器更新分享次数，参数：code:1 成功，-1 失败
    public override void EfShareCallbackTw(string _param)
    {
        // Only the exact string "1" counts as success. Any other value, such as "-1", does
        // nothing, and a null argument throws here.
        if (_param.Equals("1"))
        {
            PublishOnShareFinish();
        }
        else
        {

        }
    }

    //登出成功返回
    public override void EfLogout(string msg)
    {
        // Raises the same localized logout callback as Logout, but without calling back into Java,
        // since the SDK has already logged out.
        VeldeTor.instance.theSDK.LogoutCallback(Lang.inst().Get(2, 506));
    }
}
