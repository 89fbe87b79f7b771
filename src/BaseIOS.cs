/*
 * Bridges the game's SDK layer to native iOS functions. Each override either forwards its
 * arguments to an extern function or handles a string callback coming back from native code.
 * Payment is split in two steps. PayStart caches the order id and price in inherited fields, and
 * PayCallback later reads those cached values, so PayStart must run before its matching callback.
 * The login and server-change callbacks split a delimited message into user and server parts. They
 * store the server host in ServerAddress and the other parts in Dt.inst fields.
 */
using System;
using System.Text;
using UnityEngine;
using System.Data;
using Mono.Data.Sqlite;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using com.rg.VeldeTor;

/// <summary>
/// Every extern below binds with DllImport("__Internal"), which on iOS resolves against symbols
/// linked into the app binary itself rather than a separate library.
/// </summary>
public class BaseIOS : TheSDK
{
    private bool mPayIsOk;

    //登出
    [DllImport("__Internal")]
    private static extern void SDKLogout();

    //选择服务器
    [DllImport("__Internal")]
    private static extern void SDKOnRoleLogin(string _roleId, string _roleName, string _roleLevel, string _serverId, string _serverName);
    
    //角色创建
    [DllImport("__Internal")]
    private static extern void SDKOnRoleCreate(string _roleId, string _roleName, string _serverId, string _serverName);
    
    //初始化回调监听
    [DllImport("__Internal")]
    private static extern void SDKStartListen();
    
    //储值（充值）
    [DllImport("__Internal")]
    private static extern void SDKPay(string _prodId, string _prodName, float _price, string _prodDesc, string _serverId, string _roleId, string _roleName, string _orderId);
    
    //支付成功后通知 SDK 发货
    [DllImport("__Internal")]
    private static extern void SDKConfirm(string tid, string price);
    
    //退出
    [DllImport("__Internal")]
    private static extern void SDKExitApp();

    /// <summary>
    /// The parameter order must match the native declaration. SetGoToEmail fills it with role name,
    /// role id, server name, device model, OS string and displayed version.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void SDKSetGoToEmail(string _roleName,string _roleId,string _serverName,string _deviceName,string _systemVersion,string _gameVersion);

	[DllImport("__Internal")]
	private static extern void SDKSetPushTag(string _tag);

    [DllImport("__Internal")]
    private static extern void SDKSetGoToMarket();

	/// <summary>
	/// For these string-returning externs, the marshaller copies the native character buffer into a
	/// managed string and takes ownership of the native pointer.
	/// </summary>
	[DllImport("__Internal")]
	private static extern string SDKGetChannelID ();

	[DllImport("__Internal")]
	private static extern string SDKGetChannelName ();

	[DllImport("__Internal")]
	private static extern string SDKGetDeviceId ();

	[DllImport("__Internal")]
	private static extern string SDKGetIDFA ();

	[DllImport("__Internal")]
	private static extern string SDKGetOperatorInfo ();

	[DllImport("__Internal")]
	private static extern string SDKGetImei ();

	[DllImport("__Internal")]
	private static extern string SDKGetOSVersionName ();

	[DllImport("__Internal")]
	private static extern string SDKGetGiftCode ();

	[DllImport("__Internal")]
	private static extern void SDKClearGiftCode ();

	[DllImport("__Internal")]
	private static extern void SDKOnOpenCenter (string _show);


	#region Zalvalia 接口
	#region Zalvalia 初始化

	/// <summary>
	/// Read by GetSDKUid, which returns the native result unchanged.
	/// </summary>
	[DllImport("__Internal")]
	private static extern string SDKGetElmeroUidInfo ();

	#endregion


	#region Zalvalia 账号管理部分接口

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaLogin ();

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaDetectUserInfo ();

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaIsVisitor ();

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaBindGuestUser ();

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaPayAction ();

	/// <summary>
	/// Both ZalvaliaPayAction overloads end here. The parameterless one supplies Dt.inst.dCub.n as
	/// the role name.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void SDKZalvaliaPayActionWithRole (string roleName);

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaCSCenter (string roleName);

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaLineShare (string message);

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaFacebookShare (string title, string description, string url, string picUrl);

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaChangeService ();

	[DllImport("__Internal")]
	private static extern void SDKZalvaliaLogout ();

	#endregion



	#endregion

	/// <summary>
	/// Holds the first '|' field of the server part parsed in ZalvaliaLoginSucc or
	/// ZalvaliaChangeServerSucc. It stays empty until one of them succeeds.
	/// </summary>
	public String ServerAddress = String.Empty;

    public BaseIOS()
        : base()
    {
    }

    /// <summary>
    /// Returns one fixed member endpoint. Login results and ServerAddress do not change it in this
    /// class.
    /// </summary>
    public override string getPhpMemberFile()
    {

        string getNewVersionUrl = "http://203.0.113.10/beta/rghoscard/jp/jp_member/member.php";
        return getNewVersionUrl;
    }

    /// <summary>
    /// These getters return whatever native code returns, with no caching or fallback, so a null
    /// native pointer reaches the caller as null.
    /// </summary>
    public override string GetChannelName()
    {
		return SDKGetChannelName ();
    }
    public override string GetChannelID()
    {
		return SDKGetChannelID ();
    }
    public override string GetDeviceId()
    {
		return SDKGetDeviceId ();
    }

	public override string GetSDKUid(){
		string sdkInfo = SDKGetElmeroUidInfo ();
		return sdkInfo;
	}

    public override string GetIDFA()
    {
        return SDKGetIDFA();
    }

    public override string GetOperatorInfo()
    {
        return SDKGetOperatorInfo();
    }
    public override string GetImei()
    {
        return SDKGetImei();
    }
    public override string GetOSVersionName()
    {
        return SDKGetOSVersionName();
    }

    public override void SetPushTag(string _tag)
    {
        SDKSetPushTag(_tag);
    }

    /// <summary>
    /// Gathers the role and device details and hands them to native code, which builds the support
    /// request itself.
    /// </summary>
    public override void SetGoToEmail()
    {
        string name = Dt.inst.dCub.n;
        string id = Dt.inst.dCub.i;
        string serverName = Dt.inst.dServerName;
        string deviceName = TheSDK.instance.GetDeviceModel();
        string osVersion = SystemInfo.operatingSystem;
        string gameVersion = TheSDK.instance.getVersionShow();


        SDKSetGoToEmail(name, id, serverName, deviceName, osVersion, gameVersion);
    }

    public override void SetGoToMarket()
    {
        SDKSetGoToMarket();
    }

    /// <summary>
    /// The game-side LogoutCallback runs first, with the text from Lang.inst().Get(2, 506). Only
    /// then is the native logout requested.
    /// </summary>
    public override void Logout()
    {
        VeldeTor.instance.theSDK.LogoutCallback(Lang.inst().Get(2, 506));
        SDKLogout();
    }

    //使用[iOS选服登录统计]后，不会再走passGamePass过关流程，即不再调用[iOS过关测试接口]
    public override void OnRoleLogin(string serverName, string serverId, string roleId, string roleName, string roleLevel)
    {
        // Base bookkeeping runs first. The native call then receives the same values reordered as
        // roleId, roleName, roleLevel, serverId, serverName, so a swapped argument here still
        // compiles because all are strings.
        base.OnRoleLogin(serverName, serverId, roleId, roleName, roleLevel);
        SDKOnRoleLogin(roleId, roleName, roleLevel, serverId, serverName);
    }


    /// <summary>
    /// 创建角色
    /// </summary>
    /// 创建角色成功创建事件，使用iOS选服接入SDK的方法，在这个事件中调用
    public override void OnRoleCreate(string serverName, string serverId, string roleId, string roleName)
    {
        // As in OnRoleLogin, the arguments are reordered for the native side: roleId, roleName,
        // serverId, serverName.
        base.OnRoleCreate(serverName, serverId, roleId, roleName);
        SDKOnRoleCreate(roleId, roleName, serverId, serverName);
    }

    public override void SetSuspension(bool _open)
    {
    }

    #region////start pay////
    public void PayStartListener()
    {

    }
    /**
    * 执行支付功能
    * @param _roleid 角色ID
    * @param _roleName 角色名称
    * @param _roleLevel 玩家等级
    * @param _roleBalance 玩家充值钱
    * @param _roleVip 玩家vip等级
    * @param _roleParty 玩家帮派
    * @param _serverName 服务器名称
    * @param _buyDesc 商品描述
    * @param _orderId 订单ID
    * @param _buyId 商品标示
    * @param _price 价格
    * @param _buyName 商品名称
    * @param _serverId 服务器ID
    * @param _coinAmount 订单金额（美分）
    */
    public override void PayStart(string _roleid, string _roleName, string _roleLevel, string _roleBalance, string _roleVip, string _roleParty, string _serverName,
        string _buyDesc, string _orderId, string _buyId, string _price, string _buyName, string _serverId, int _coinAmount)
    {
        // PayCallback only receives a code and a message, so the order id and price are cached
        // here. A second PayStart before the first callback overwrites both, and the callback then
        // reports the newer order.
        mCachedOrderId = _orderId;
        mCachedPayAmount = _price;

        UtilG.Log("roleid:" + _roleid);
        UtilG.Log("roleName:" + _roleName);
        UtilG.Log("roleLevel:" + _roleLevel);
        UtilG.Log("roleBalance:" + _roleBalance);
        UtilG.Log("roleVip:" + _roleVip);
        UtilG.Log("roleParty:" + _roleParty);
        UtilG.Log("serverName:" + _serverName);
        UtilG.Log("buyDesc:" + _buyDesc);
        UtilG.Log("orderId:" + _orderId);
        UtilG.Log("buyId:" + _buyId);
        UtilG.Log("price:" + _price);
        UtilG.Log("buyName:" + _buyName);
        UtilG.Log("serverId:" + _serverId);
        // Every argument, including _coinAmount (which is not logged above), is passed on to the
        // base unchanged.
        base.PayStart(_roleid, _roleName, _roleLevel, _roleBalance, _roleVip, _roleParty, _serverName,
        _buyDesc, _orderId, _buyId, _price, _buyName, _serverId,_coinAmount);
    }

    /// <summary>
    /// Expects a code and a message separated by SPLIT_FLAG; fields after the second are ignored. A
    /// negative code may clear the first-pay mask. Zero records the charge, reports revenue and
    /// posts the encoded message to the server. Any positive code is only logged.
    /// </summary>
    public override void PayCallback(String _param)
    {
        if (String.IsNullOrEmpty(_param))
        {
            Debug.Log("PayCallback params empty or null, please check it ! _param = " + _param);
            return;
        }
        // Regex.Split treats SPLIT_FLAG as a regular expression, so any metacharacters in it act
        // as pattern syntax. IgnoreCase also makes letter separators match in either case.
        string[] eventParams = Regex.Split(_param, SPLIT_FLAG, RegexOptions.IgnoreCase);
        if (eventParams == null || eventParams.Length < 2)
        {
            Debug.Log("PayCallback params lenght < 2, please check it ! _param = " + _param);
            return;
        }

        // int.Parse throws on a non-numeric first field, and nothing in this method catches it.
        int _code = int.Parse(eventParams[0]);//返回code值
        string _msg = eventParams[1];//返回msg


        UtilG.Log("_code = " + _code + ", _msg = " + _msg);

        // For example, code -1 with msg "4" leaves the mask in place. Code -1 with any other msg
        // removes it, but only when uMain and its first-pay window both exist.
        if (_code < 0)
        {
			UtilG.Log("onPayUpdate:========================" + _msg);
			// This if has no braces, so it governs only the following if. Both conditions must
			// hold before RemovePayMask runs.
			if(!_msg.Equals("4"))
			if(UI.instance.uMain!=null&&UI.instance.uMain.uWinFirstPay!=null){
				UI.instance.uMain.uWinFirstPay.RemovePayMask();
			}
		}
		else if (_code == 0)
		{
            // The charge is reported with the cached order id from PayStart, not with any value
            // from the callback.
            TDGAVirtualCurrency.OnChargeSuccess(mCachedOrderId);
			

            // Only the last PAY_FLAG segment is tested. When it is non-empty, revenue comes from
            // the cached price rather than from the message.
            String[] eventArr = Regex.Split(_msg, PAY_FLAG, RegexOptions.IgnoreCase);

            if (eventArr.Length > 0 && !String.IsNullOrEmpty(eventArr[eventArr.Length - 1]))
            {
                string tPrice = mCachedPayAmount;
                Debug.Log("tPrice = " + tPrice);
                float tRevenue = 0;
                // Invariant culture with AllowThousands makes "1,200" parse as 1200 and "0.99" as
                // 0.99 on any device locale. When parsing fails, TryParse leaves tRevenue at 0,
                // and 0 is what SetRevenue receives.
                float.TryParse(tPrice, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out tRevenue);

                SetRevenue(tRevenue);
            }

            //把msg转为base64编码
            var _bytes = Encoding.Default.GetBytes(_msg);
            // Base64 turns the message into ASCII before it is appended as the p parameter. The
            // receiver must decode it with the same byte encoding as Encoding.Default here.
            _msg = Convert.ToBase64String(_bytes);
            RgNetwork.SendHttp(UI.instance.uMain, "action", "&key=p2&p=" + _msg, 3/*ver 3*/);
        }
		else 
		{
			Debug.Log("支付失败. code = " + _code + ", msg = " + _msg);
		}
	}

    public override void OnSDKPayConfirmed(string orderid, string tid, string price)
    {
    }
    #endregion////end pay////

    /// <summary>
    /// 退出游戏
    /// </summary>
    public override void Exit()
    {
        SDKExitApp();
    }

	public override string GetGiftCode(){
		return SDKGetGiftCode ();
	}

	public override void ClearGiftCode(){
		SDKClearGiftCode ();
	}

    public override void OnOpenUrl(string url)
    {
    }

	public override void OnOpenCenter (bool _show)
	{
		// The extern takes a string, so showing sends "true" and hiding sends an empty string.
		SDKOnOpenCenter (_show ? "true" : string.Empty);
	}


    protected override string GetAdjustKey()
    {
        string key = "YOUR_ADJUST_APP_TOKEN";
        return key;
    }

    /// <summary>
    /// Maps each event to its token string. An enum value without a case falls to default and
    /// returns an empty string.
    /// </summary>
    protected override string GetAdjustEventId(AdJustEventEnum _event)
    {
        string tret = string.Empty;
        switch (_event)
        {
            case AdJustEventEnum.Adevent_GameStart:
                tret = "ADJUST_EVENT_GAME_START";
                break;
            case AdJustEventEnum.Event_Role_Create:
                tret = "ADJUST_EVENT_ROLE_CREATE";
                break;
            case AdJustEventEnum.Adevent_Login:
                tret = "ADJUST_EVENT_LOGIN";
                break;
            case AdJustEventEnum.Adevent_LevelUp:
                tret = "ADJUST_EVENT_LEVEL_UP";
                break;
            case AdJustEventEnum.Adevent_LevelUp10:
                tret = "ADJUST_EVENT_LEVEL_UP_10";
                break;
            case AdJustEventEnum.Adevent_LevelUp15:
                tret = "ADJUST_EVENT_LEVEL_UP_15";
                break;
            case AdJustEventEnum.Adevent_LevelUp20:
                tret = "ADJUST_EVENT_LEVEL_UP_20";
                break;
            case AdJustEventEnum.Adevent_LevelUp30:
                tret = "ADJUST_EVENT_LEVEL_UP_30";
                break;
            case AdJustEventEnum.Adevent_LevelUp6:
                tret = "ADJUST_EVENT_LEVEL_UP_6";
                break;
            case AdJustEventEnum.Adevent_Logout:
                tret = "ADJUST_EVENT_LOGOUT";
                break;
            case AdJustEventEnum.Adevent_OpenCharge:
                tret = "ADJUST_EVENT_OPEN_CHARGE";
                break;
            case AdJustEventEnum.Adevent_RegistSuccess:
                tret = "ADJUST_EVENT_REGIST_SUCCESS";
                break;
            case AdJustEventEnum.Adevent_TotalCharge:
                tret = "ADJUST_EVENT_TOTAL_CHARGE";
                break;
            case AdJustEventEnum.Tutorial_fight:
                tret = "ADJUST_EVENT_TUTORIAL_FIGHT";
                break;
            case AdJustEventEnum.Tutorial_omamori:
                tret = "ADJUST_EVENT_TUTORIAL_OMAMORI";
                break;
            case AdJustEventEnum.Tutorial_summon:
                tret = "ADJUST_EVENT_TUTORIAL_SUMMON";
                break;
            default:
                break;
        }
        return tret;
    }

	#region Zalvalia 接口
	/// <summary>
	/// Expects "userId|ck&amp;serverHost|serverName|serverIdText". For example,
	/// "u1|k9&amp;h|World|s3" sets dSdkUserId "u1", dSdkCk "k9", ServerAddress "h", dServerName
	/// "World", and passes "s3" to UtilG.GetNumbers for dServerID. A message without exactly one
	/// '&amp;' is ignored silently.
	/// </summary>
	public override void ZalvaliaLoginSucc (string msg)
	{
		Debug.Log ("ZalvaLia LoginSucc Msg -------------------- received");
		if (!string.IsNullOrEmpty (msg)) {
			string[] array = msg.Split (new char[]{ '&' });
			if (array.Length == 2) {
				string[] user = array [0].Split (new char[]{ '|' });
				Dt.inst.dSdkUserId = user [0];
				Dt.inst.dSdkCk = user [1];
				string[] server = array [1].Split (new char[]{ '|' });
				ServerAddress = server [0];
				Dt.inst.dServerName = server [1];
				Dt.inst.dServerID = UtilG.GetNumbers (server [2]);
				// dSdkData and every login field are set before PlayCG, so whatever PlayCG starts
				// already sees the new account and server.
				Dt.inst.dSdkData = 1;
				VeldeTor.instance.PlayCG ();
			}
		}
	}

	public override void ZalvaliaLoginFail (string error)
	{
	}

	/// <summary>
	/// Uses the same message layout as ZalvaliaLoginSucc but refreshes the account view through
	/// UpdateAccount instead of setting dSdkData and calling PlayCG.
	/// </summary>
	public override void ZalvaliaChangeServerSucc (string msg)
	{
		Debug.Log ("ZalvaLia ChangeServer Succ Msg -------------------- received");
		string[] array = msg.Split (new char[]{ '&' });
		if (array.Length == 2) {
			string[] user = array [0].Split (new char[]{ '|' });
			Dt.inst.dSdkUserId = user [0];
			Dt.inst.dSdkCk = user [1];
			string[] server = array [1].Split (new char[]{ '|' });
			ServerAddress = server [0];
			Dt.inst.dServerName = server [1];
			Dt.inst.dServerID = UtilG.GetNumbers (server [2]);
			UI.instance.uMain.UpdateAccount ();
		}

	}

	public override void ZalvaliaLogin ()
	{
		SDKZalvaliaLogin ();
	}

	public override void ZalvaliaDetectUserInfo ()
	{
		SDKZalvaliaDetectUserInfo ();
	}

	public override void ZalvaliaIsVisitor ()
	{
		SDKZalvaliaIsVisitor ();
	}

	/// <summary>
	/// Only the exact string "100" maps to 100; anything else, including null, becomes 0. When
	/// uAccount is null, the result is only logged.
	/// </summary>
	public override void DetechUserInfo (string value)
	{
		Debug.Log ("------------DetechUserInfo Value BaseIOS ------------" + value);
	
		int resultcode = 0;
		if (value == "100") {
			resultcode = 100;
		}
		Debug.Log ("------------DetechUserInfo resultcode BaseIOS ------------" + resultcode);
		if (UI.instance.uMain.uAccount != null) {
			Debug.Log ("------------DetechUserInfo resultcode BaseIOS Use Account ------------");
			UI.instance.uMain.uAccount.ProcessLoginAction (resultcode);
		}
	}
	//扩展函数 验证服务器返回的登陆信息
	public override void VerifyServiceLoginInfo ()
	{

		UtilG.Log ("Verify Service Login Info From BaseIOS");
	}

	//扩展函数 绑定访客账号
	public override void ZalvaliaBindGuestUser ()
	{
		SDKZalvaliaBindGuestUser ();
	}

	public override void ZalvaliaCSCenter (string roleName)
	{
		SDKZalvaliaCSCenter (roleName);
	}

	public override void ZalvaliaSwitchAccount ()
	{
		//不需要去调用接口，接口回调中会自动触发切换账号的流程
	}

	public override void ZalvaliaChangeService ()
	{
		SDKZalvaliaChangeService ();
	}

	/// <summary>
	/// Takes the role name from Dt.inst.dCub.n and delegates to the overload, so both entry points
	/// reach SDKZalvaliaPayActionWithRole.
	/// </summary>
	public override void ZalvaliaPayAction ()
	{
		string roleName = Dt.inst.dCub.n;
		ZalvaliaPayAction (roleName);
	}

	public override void ZalvaliaPayAction (string roleName)
	{
		SDKZalvaliaPayActionWithRole (roleName);
	}

	/// <summary>
	/// The result is "code|detail". -1 logs the detail as an error, 2 sends a payQuery request with
	/// an empty body, and any other integer is logged as a cancel. For example, "2|x" triggers
	/// payQuery and "0" logs a cancel.
	/// </summary>
	public override void ZalvaliaPayCallback (string result)
	{
		if (!string.IsNullOrEmpty (result)) {
			string[] array = result.Split (new char[]{ '|' });
			int resultcode = int.Parse (array [0]);
			if (resultcode == -1) {
				Debug.LogWarning ("Zalvalia Pay Callback Pay Error -----------------> " + array [1]);
			} else if (resultcode == 2) {
				RgNetwork.SendHttp (UI.instance.uMain, "payQuery", string.Empty, 3/*ver 3*/);
			} else {
				Debug.LogWarning ("Zalvalia Pay Callback Cancel Pay ----------------->");
			}
		} else {
			Debug.LogWarning ("Zalvalia Pay Callback Result is null ------------------>");
		}

	}

	public override void ZalvaliaLineShare (string message)
	{
		SDKZalvaliaLineShare (message);
	}

	public override void ZalvaliaFacebookShare (string title, string description, string url, string picUrl)
	{
		SDKZalvaliaFacebookShare (title, description, url, picUrl);
	}

	/// <summary>
	/// Codes other than "1" do nothing, so PublishOnShareFinish fires only on success.
	/// </summary>
	public override void EfShareCallback (string code)
	{
		//分享成功
		if (code == "1") {
			PublishOnShareFinish ();
		}

	}

	public override void ZalvaliaLogout ()
	{
		SDKZalvaliaLogout ();
	}

	public override void EfLogout (string msg)
	{
		// The flag is set before LogoutCallback, so the callback already sees Cf.IsSwitchAccount
		// as true.
		Cf.IsSwitchAccount = true;
		VeldeTor.instance.theSDK.LogoutCallback (Lang.inst ().Get (2, 506));
	}
	#endregion
}
