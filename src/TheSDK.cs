using UnityEngine;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using System.Text.RegularExpressions;

using com.rg.VeldeTor;

using System;
using com.adjust.sdk;

/// <summary>
/// sdk基类，每个平台一个子类
/// 注销方法名必须为Logout
/// </summary>
public abstract class TheSDK : MonoBehaviour
{
    public static TheSDK instance = null;

    // 分割标志
    public const string SPLIT_FLAG = "sytaro";
    // 支付标志
    public const string PAY_FLAG = "@@";

    /// <summary>
    /// 平台ID91
    /// </summary>
    public const string RKSDKID_BAIDU91 = "2";

    // 本地保存的记录
    public const string LOCAL_USER_INFO = "DEVICE_INFO_SDK";

    /// <summary>
    /// TD object.
    /// </summary>
    public TDGAAccount mTDGAAccount;
    public ShareSDK shareSDK;

    public int loginCount = 0;
    public int isInLogin;

    string mMobileModel = string.Empty;
    public string mobileModel
    {
        get {
            if (string.IsNullOrEmpty(mMobileModel))
            {
                mMobileModel = SystemInfo.deviceModel;
            }
            return mMobileModel;
        }
        set { }
    }

    // sdk返回的用户ID
    string msdkUid = string.Empty;
    public string SDKUid
    {
        get
        {
            if (string.IsNullOrEmpty(msdkUid))
            {
                msdkUid = GetSDKUid();
            }

            return msdkUid;
        }
    }

    string mSystemVersion = string.Empty;
    public virtual string systemVersion
    {
        get {
            if (string.IsNullOrEmpty(mSystemVersion))
            {
                mSystemVersion = this.GetOSVersionName();
            }
            return mSystemVersion; 
        }
        set { }
    }

    string mMACA = string.Empty;
    public string maca
    { 
        get {
            if (string.IsNullOrEmpty(mMACA))
            {
                mMACA = GetDeviceId();
            }
            return mMACA;
        }
        set { }
    }

    string moperatorInfo = string.Empty;
    public string moperator
    {
        get
        {
            if (string.IsNullOrEmpty(moperatorInfo))
            {
                moperatorInfo = GetOperatorInfo();
            }
            return moperatorInfo;
        }
    }

    string mIMEI = string.Empty;
    public string imei
    {
        get
        {
            if (string.IsNullOrEmpty(mIMEI))
            {
                mIMEI = this.GetImei();
            }
            return mIMEI;
        }
        set { }
    }

    string mIDFA = string.Empty;
    public string idfa
    {
        get
        {
            if (string.IsNullOrEmpty(mIDFA))
            {
                mIDFA = this.GetIDFA();
            }
            return mIDFA;
        }
        set { }
    }

    string mElmeroBI = string.Empty;
    public string elmeroBI
    { 
        get {
            if (string.IsNullOrEmpty(mElmeroBI))
            {
                mElmeroBI = GetChannelName();
            }
            return mElmeroBI;
        }
        set { }
    }

    /// <summary>
    /// 进入游戏OnProcessLoginCallback
    /// </summary>
    /// <param name="_veldeTor"></param>
    /// <returns></returns>
    public static TheSDK Init(VeldeTor _veldeTor)
    {
        UtilG.Log("START INIT THESDK");
        GameObject go = new GameObject("VeldeTor");
        DontDestroyOnLoad(go);
        TheSDK theSDK = null;
#if UNITY_ANDROID
        theSDK = go.AddComponent<JPAndroid>();
#endif

#if UNITY_IPHONE
        theSDK = go.AddComponent<JPIOS>();
#endif

        theSDK.InitTD();
        theSDK.InitAdjust();
        theSDK.SetAdjust(TheSDK.AdJustEventEnum.Adevent_GameStart);
        theSDK.InitBuglySDK();
        theSDK.VerifiCationZalmeviaInfo();
        return theSDK;
    }

    public virtual string getGatewayUrl()
    {
        string _tmpGateway = string.Empty;
        return _tmpGateway;
    }

    // 得到phpMember.php的域名
    public virtual string getPhpMemberFile()
    {
        string _tmpFile = string.Empty;
        return _tmpFile;
    }

    // 获得资源中关于公告的地址
    public virtual string getNoticeUrl()
    {
        string _tmpUrl = string.Empty;
        return _tmpUrl;
    }

    // 获得资源的下载地址
    public virtual string getBaseResUrl()
    {
        string _tmpUrl = string.Empty;
        return _tmpUrl;
    }

    // 获得资源服，重置密码的地址
    public virtual string getUskPwdUrl()
    {
        string _tmpUrl = string.Empty;
        return _tmpUrl;
    }

    // 获得版本号
    public virtual int getVersionCode()
    {
        return 20;
    }

    // 获得版本号
    public virtual string getVersionShow()
    {
        return "1.0.0";
    }

    # region 登陆, 四个方法

    /// <summary>
    /// 登陆
    /// </summary>
    public virtual void Login()
    {
        UtilG.Log("Method of TheSDK is not override:Login");
        string tLocalUserInfo = ReadLocalUseInfo();
        string tDevId = GetDeviceId();

        if (string.IsNullOrEmpty(tLocalUserInfo))
        {
            Debug.Log("tDevId  = " + tDevId);
            if (string.IsNullOrEmpty(tDevId))
            {
                // 模拟一个-1000
                tLocalUserInfo = "-1000";
                ProcessLocalUserInfoResult(tLocalUserInfo);
            }
            else
            {
                tLocalUserInfo = GetLocalUserInfoByDeviceId(tDevId);
                ProcessLocalUserInfoResult(tLocalUserInfo);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(tDevId))
            {
                // 本机不存在, 直接用本机的
                UtilG.Log("极少遇到, 直接登录");
                ProcessLocalUserInfoResult(tLocalUserInfo);
            }
            else
            {
                // 设备和本地都保存了, 判一下一不一致
                bool tIs = CheckLocalUserInfoByDevice(tDevId, tLocalUserInfo);
                if (tIs)
                {
                    // 对上了, 直接用
                    UtilG.Log("直接登录");
                    ProcessLocalUserInfoResult(tLocalUserInfo);
                }
                else
                {
                    // 没对上, 更新服务器数据
                    string tUidBydv = GetLocalUserInfoByDeviceId(tDevId);
                    string tD = tLocalUserInfo;
                    RgNetwork.SendHttp(UI.instance.uMain, "updev",
                    "&type=" + "updev" +
                    "&b=" + tUidBydv +
                    "&d=" + tD, 0);

                }
            }
        }
    }

    /// <summary>
    /// 游戏服登陆
    /// </summary>
    public virtual void SDKGamedLogin()
    {
        RgNetwork.SendHttp(UI.instance.uMain, "server",
        "&rkuid=" + Dt.inst.dSdkUserId +
        "&type=" + "token" +
        "&rktoken=" + Dt.inst.dSdkCk, 0);
    }


    /// <summary>
    /// 获得模拟的Device
    /// </summary>
    /// <returns></returns>
    public string GetSimulateDevice()
    {
        return "1111";
    }

    /// <summary>
    /// 返回和DeviceId对应的Local Uid值
    /// </summary>
    /// <param name="_deviceId"></param>
    /// <returns></returns>
    public string GetLocalUserInfoByDeviceId(string _deviceId)
    {
        UtilG.Log("_deviceId=  " + _deviceId);
        return MD5.GetMd5String(_deviceId + "<DEVICE_ID_SALT>");
    }

    /// <summary>
    /// 写
    /// </summary>
    /// <param name="_devcieToken"></param>
    public void WriteLocalUseInfo(string _devcieToken)
    {
        Debug.Log("WriteLocalUseInfo");
        PlayerPrefs.SetString(LOCAL_USER_INFO, _devcieToken);
    }

    /// <summary>
    /// 读
    /// </summary>
    public string ReadLocalUseInfo()
    {
        return PlayerPrefs.GetString(LOCAL_USER_INFO, string.Empty);
    }

    /// <summary>
    /// 清除本机用户信息
    /// </summary>
    public void ClearLocalUserInfo()
    {
        PlayerPrefs.SetString(LOCAL_USER_INFO, string.Empty);
    }

    /// <summary>
    /// 检查本机保存的值和设备上对应值的是否一致
    /// </summary>
    /// <param name="_deviceId"></param>
    /// <param name="_localUserInfo"></param>
    public bool CheckLocalUserInfoByDevice(string _deviceId, string _localUserInfo)
    {
        bool tRes = true;
        string tLocalUserInfo = GetLocalUserInfoByDeviceId(_deviceId);
        if (tLocalUserInfo.Equals(_localUserInfo, StringComparison.OrdinalIgnoreCase))
        {
            // 相同的
            tRes = true;
        }
        else
        {
            // 设备登陆的和本地保存的不同
            tRes = false;
        }

        return tRes;
    }

    /// <summary>
    /// 登陆请求回调
    /// </summary>
    /// <param name="_result"></param>
    public void ProcessLocalUserInfoResult(string _result)
    {
        if (!string.IsNullOrEmpty(_result))
        {
            ProcessLoginCallback(_result);
        }
        else
        {
            Debug.LogError("the response is empty, please check.");
        }
    }

    /// <summary>
    /// 8.9.10.处理设备登陆回调
    /// </summary>
    /// <param name="_tmpId"></param>
    private void ProcessLoginCallback(string _tmpId)
    {
        string param = "0" + SPLIT_FLAG + _tmpId + "|" + _tmpId;
        SetAdjust(AdJustEventEnum.Adevent_RegistSuccess, "deviceid", _tmpId);
        LoginCallback(param);
    }

    #endregion

    # region 登陆成功的回调

    /// <summary>
    /// SDK登陆成功返回的值
    /// </summary>
    /// <param name="param"></param>
    public void SDKLoginSucc(string param)
    {
        String _param = param;
        if (string.IsNullOrEmpty(_param) || !_param.Contains("|"))
        {
            Debug.Log("Got Sdk Uid is Failure = " + _param);
            return;
        }
        string[] tmp = _param.Split('|');
        msdkUid = tmp[0];
        UtilG.Log("Got Sdk Uid = " + msdkUid);
    }

    /// <summary>
    ///  初始化SDK的返回结果
    /// </summary>
    /// <param name="_param">_param</param>
    public void GameInitCallback(string _param)
    {
        UtilG.Log("GameInitCallback _param = " + _param);
    }

    /// <summary>
    /// 以下所有回调 步骤1.
    /// 返回的内容只要包含SPLIT_FLAG 这个特殊分隔符，第二个值就是ID
    /// 比如0SPLIT_FLAG1 方式的字串
    /// </summary>
    /// <param name="_param"></param>
    public void LoginCallback(string _param)
    {
        if (string.IsNullOrEmpty(_param))
        {
            Debug.Log("LoginCallback params empty or null, please check it ! _param = " + _param);
            return;
        }

        string[] tMtches = Regex.Split(_param, SPLIT_FLAG, RegexOptions.IgnoreCase);
        if (tMtches == null || tMtches.Length < 2)
        {
            Debug.Log("LoginCallback params lenght < 2, please check it ! _param = " + _param);
            return;
        }

        int tCode = int.Parse(tMtches[0]);
        string tMsg = tMtches[1];

        if (tCode == 0)
        {
            UtilG.Log("平台登陆成功. code = " + tCode);
            loginCount++;
            isInLogin = 1;
            // sdk用户id|sdk用户token
            int _cutPos = tMsg.IndexOf('|');
            string tRkSDKUserId = tMsg.Substring(0, _cutPos);
            string tRksdkUserToken = tMsg.Substring(_cutPos + 1);

            RgNetwork.SendHttp(UI.instance.uMain, "server",
                "&rkuid=" + tRkSDKUserId +
                "&type=" + "token" +
                "&rktoken=" + tRksdkUserToken, 0);
        }
        else
        {
            UtilG.Log("平台登陆失败. code = " + tCode + ", msg = " + tMsg);
            UWinTool.ShowTextPrompt(UI.instance.uMain.uNetwork,
                "平台登陆失败, 重新试下呢. code = " + tCode + ", msg = " + tMsg, 10, 0f);
        }
    }

    /// <summary>
    ///  角色创建
    /// </summary>
    /// <param name="serverName">服务器名</param>
    /// <param name="serverId">服务器Id</param>
    /// <param name="roleId">角色Id</param>
    /// <param name="roleName">角色名</param>
    public virtual void OnRoleCreate(string serverName, string serverId, string roleId, string roleName)
    {
        Dictionary<string, string> _dic = new Dictionary<string, string>();
        _dic.Add("serverName", serverName);
        _dic.Add("serverId", serverId);
        _dic.Add("roleId", roleId);
        _dic.Add("roleName", roleName);
        SetAdjust(AdJustEventEnum.Event_Role_Create, _dic);
    }

    /// <summary>
    ///  角色登录
    /// </summary>
    /// <param name="serverName">服务器名</param>
    /// <param name="serverId">服务器Id</param>
    /// <param name="roleId">角色Id</param>
    /// <param name="roleName">角色名</param>
    /// <param name="roleLevel">角色等级</param> 
    public virtual void OnRoleLogin(string serverName, string serverId, string roleId, string roleName, string roleLevel)
    {
        Dictionary<string, string> _dic = new Dictionary<string, string>();
        _dic.Add("serverName", serverName);
        _dic.Add("serverId", serverId);
        _dic.Add("roleId", roleId);
        _dic.Add("roleName", roleName);
        _dic.Add("roleLevel", roleLevel);

        SetAdjust(AdJustEventEnum.Adevent_Login, _dic);

        int _lv = 1;
        try
        {
            _lv = int.Parse(roleLevel);
        }
        catch
        {
        }
        this.TDGsetAccountInfo(roleId, roleName, _lv, serverId);
        SetBuglyUserId(roleId);
    }


    public virtual void Logout()
    {
        UtilG.Log("Method of TheSDK is not override:Logout");
        LogoutCallback(string.Empty);
    }

    /// <summary>
    /// 退出登录
    /// </summary>
    public virtual void EfLogout(string msg)
    {
        UtilG.Log("Method of TheSDK is not override:EfLogout");
        LogoutCallback(string.Empty);

    }

    /// <summary>
    /// 用于角色升级统计
    /// </summary>
    public void OnRoleLvUp(string serverName, string serverId, string _roleId, string roleLv, string roleName)
    {
        int _lv = int.Parse(roleLv);
        if (_lv == 6)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("serverName", serverName);
            _dic.Add("serverId", serverId);
            _dic.Add("roleLv", roleLv);
            _dic.Add("roleId", _roleId);
            _dic.Add("roleName", roleName);
            SetAdjust(AdJustEventEnum.Adevent_LevelUp6, _dic);
        }
        else if (_lv == 10)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("serverName", serverName);
            _dic.Add("serverId", serverId);
            _dic.Add("roleLv", roleLv);
            _dic.Add("roleName", roleName);
            SetAdjust(AdJustEventEnum.Adevent_LevelUp10, _dic);

        }
        else if (_lv == 15)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("serverName", serverName);
            _dic.Add("serverId", serverId);
            _dic.Add("roleLv", roleLv);
            _dic.Add("roleName", roleName);
            SetAdjust(AdJustEventEnum.Adevent_LevelUp15, _dic);

        }
        else if (_lv == 20)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("serverName", serverName);
            _dic.Add("serverId", serverId);
            _dic.Add("roleLv", roleLv);
            _dic.Add("roleName", roleName);
            SetAdjust(AdJustEventEnum.Adevent_LevelUp20, _dic);

        }
        else if (_lv == 30)
        {
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("serverName", serverName);
            _dic.Add("serverId", serverId);
            _dic.Add("roleLv", roleLv);
            _dic.Add("roleName", roleName);
            SetAdjust(AdJustEventEnum.Adevent_LevelUp30, _dic);

        }

        Dictionary<string, string> _dic2 = new Dictionary<string, string>();
        _dic2.Add("serverName", serverName);
        _dic2.Add("serverId", serverId);
        _dic2.Add("roleLv", roleLv);
        _dic2.Add("roleName", roleName);
        SetAdjust(AdJustEventEnum.Adevent_LevelUp, _dic2);
    }

    /// <summary>
    /// 战斗引导完成
    /// </summary>
    public virtual void FirstFightEnd(string serverName, string serverId, string roleId, string roleName)
    {
        Dictionary<string, string> _dic = new Dictionary<string, string>();
        _dic.Add("serverName", serverName);
        _dic.Add("serverId", serverId);
        _dic.Add("roleId", roleId);
        _dic.Add("roleName", roleName);
        SetAdjust(AdJustEventEnum.Tutorial_fight, _dic);
    }

    /// <summary>
    /// 式神瑠璃引导完成
    /// </summary>
    public virtual void SummonLiuLiEnd(string serverName, string serverId, string roleId, string roleName)
    {
        Dictionary<string, string> _dic = new Dictionary<string, string>();
        _dic.Add("serverName", serverName);
        _dic.Add("serverId", serverId);
        _dic.Add("roleId", roleId);
        _dic.Add("roleName", roleName);
        SetAdjust(AdJustEventEnum.Tutorial_summon, _dic);
    }

    /// <summary>
    /// 御守引导完成
    /// </summary>
    public virtual void RuneGuideEnd(string serverName, string serverId, string roleId, string roleName)
    {
        Dictionary<string, string> _dic = new Dictionary<string, string>();
        _dic.Add("serverName", serverName);
        _dic.Add("serverId", serverId);
        _dic.Add("roleId", roleId);
        _dic.Add("roleName", roleName);
        SetAdjust(AdJustEventEnum.Tutorial_omamori, _dic);
    }

    public void TDGUpAccountName(string accountName)
    {
        mTDGAAccount.SetAccountName(accountName);
    }

    /// <summary>
    /// 用于TD
    /// </summary>
    public void TDGUpTLevel(int level)
    {
        if (mTDGAAccount != null)
        {
            mTDGAAccount.SetLevel(level);
        }
    }

    /// <summary>
    /// 用于TD
    /// </summary>
    public void TDGOnReward(int amount, string forWhat)
    {
        TDGAVirtualCurrency.OnReward(amount, forWhat);
    }

    /// <summary>
    /// 用于TD
    /// </summary>
    public void TDGOnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
    }

    /// <summary>
    /// 用于TD
    /// </summary>
    public void TDGOnUse(string item, int itemNumber)
    {
        TDGAItem.OnUse(item, itemNumber);
    }

    /// <summary>
    /// 用于TD
    /// </summary>
    public void TDGOnBegin(string missionId)
    {

        TDGAMission.OnBegin(missionId);
    }

    /// <summary>
    /// 用于TD
    /// </summary>
    public void TDGOnCompleted(string missionId)
    {
        TDGAMission.OnCompleted(missionId);
    }

    /// <summary>
    /// 用于TD
    /// </summary>
    public void TDGOnFailed(string missionId, string cause)
    {
        TDGAMission.OnFailed(missionId, cause);
    }
    #endregion

    #region 退出游戏
    /// <summary>
    /// 退出游戏
    /// </summary>
    /// 
    public virtual void Exit()
    {
        ExitGameView();
    }

    private void ExitGameView()
    {
        SetAdjust(AdJustEventEnum.Adevent_Logout);
        if (UI.instance.uMain != null)
        {
            UI.instance.uMain.QuitGame();
        }
        else
        {
            Application.Quit();
        }
    }

    public virtual void ExitCallback(string _param)
    {
        int tFlag = int.Parse(_param);
        Debug.Log("处理退出结果 tResult = " + tFlag);
        if (tFlag == 0)
        {
        }
        else if (tFlag == 1)
        {
            // 直接
            // 用户点击请退出后(不一定真退出)，无论是平台还是研发，都告诉他们，游戏退出了
            SetAdjust(AdJustEventEnum.Adevent_Logout);
            Application.Quit();
        }
        else
        {
            ExitGameView();
        }
    }

    #endregion

    #region 获取服务器用的静态参数

    public virtual string GetSDKUid()
    {
        UtilG.Log("Method of TheSDK is not override:GetSDKUid");
        return string.Empty;
    }

    /// <summary>
    /// 获得设备Id Mac or Imei
    /// </summary>
    /// <returns></returns>
    public virtual string GetDeviceId()
    {
        UtilG.Log("Method of TheSDK is not override:GetDeviceId");
        string tDeviceId = string.Empty;
        return tDeviceId;
    }


    /// <summary>
    /// 取得设备型号
    /// </summary>
    /// <returns></returns>
    public virtual string GetDeviceModel()
    {
        return SystemInfo.deviceModel;
    }

    public virtual string GetOperatorInfo()
    {
        return string.Empty;
    }

    public virtual string GetIDFA()
    {
        return string.Empty;
    }

    public virtual string GetImei()
    {
        UtilG.LogError("GetImei注意，这里没有取值!!!!!!!!!!!!");
        return string.Empty;
    }

    public virtual string GetChannelID()
    {
        UtilG.LogError("GetChannelID，这里没有取值!!!!!!!!!!!!");
        return string.Empty;
    }

    public virtual string GetChannelName()
    {
        UtilG.LogError("GetChannelName，这里没有取值!!!!!!!!!!!!");
        return string.Empty;
    }

    public virtual string GetOSVersionName()
    {
        UtilG.LogError("GetOSVersionName，这里没有取值!!!!!!!!!!!!");
        return string.Empty;
    }
    #endregion

    #region 应用评价
    /// <summary>
    /// 去跳转到评论界面
    /// </summary>
    public virtual void SetGoToEmail()
    {

    }

    public virtual void SetGoToMarket()
    {

    }

    // 从Cache中检查应用评价的那些东东
    public bool CheckGoToMarketFromCache(string _id)
    {
        if (!string.IsNullOrEmpty(_id) && !_id.Equals("0"))
        {
            int _close = PlayerPrefs.GetInt("CloseGoToMarkeTip" + _id, 0);
            return (_close == 0);
        }
        return true;
    }

    public void SetCacheForGoToMarket(string _id, bool _close)
    {
        if (!string.IsNullOrEmpty(_id) && !_id.Equals("0"))
        {
            PlayerPrefs.SetInt("CloseGoToMarkeTip" + _id, _close ? 1 : 0);
        }
    }
    #endregion

    #region 推荐tag
    /// <summary>
    /// 设置APNS的消息列表
    /// </summary>
    /// <param name="tag"></param>
    public virtual void SetPushTag(string tag)
    {
        UtilG.Log("Method of TheSDK is not override:SetAPNSTag");
    }
    #endregion

    #region Pay

    /// <summary>
    /// 获取币种
    /// </summary>
    /// <returns></returns>
    public virtual string GetCurrencyName()
    {
        return "JPY";
    }


    /// <summary>
    /// 用于支付开始统计
    /// </summary>
    // 实际支付前设置一些参数，比如游戏中要显示的服务器名、角色名等，用于充值和输入兑换码等。
    public virtual void PayStart(string roleid, string roleName, string roleLevel, string roleBalance, string roleVip,
    string roleParty, string serverName, string buyDesc, string orderId, string buyId, string price, string buyName
    , string serverId, int coinAmount)
    {
        Dictionary<string, string> _dic = new Dictionary<string, string>();
        _dic.Add("_roleid", roleid);
        _dic.Add("_roleName", roleName);
        _dic.Add("_roleLevel", roleLevel);
        _dic.Add("_roleBalance", roleBalance);
        _dic.Add("_roleVip", roleVip);
        _dic.Add("_roleParty", roleParty);
        _dic.Add("_serverName", serverName);
        _dic.Add("_buyDesc", buyDesc);
        _dic.Add("_orderId", orderId);
        _dic.Add("_buyId", buyId);
        _dic.Add("_price", price);
        _dic.Add("_buyName", buyName);
        _dic.Add("_serverId", serverId);
        _dic.Add("_coinAmount", coinAmount + string.Empty);

        SetAdjust(AdJustEventEnum.Adevent_OpenCharge, _dic);

        string _currencyName = GetCurrencyName();
        TDGAVirtualCurrency.OnChargeRequest(orderId, buyName, double.Parse(price, System.Globalization.CultureInfo.InvariantCulture), _currencyName, coinAmount, VeldeTor.instance.theSDK.GetChannelID());

    }
    /// <summary>
    /// sdk支付回调
    /// </summary>
    public virtual void PayCallback(string _param)
    {

    }

    // 使用中介页面之后的分享
    public virtual void EfShareCallbackTw(string _param)
    {

    }

    #endregion


    protected string GetPrice(string _price)
    {
        string _res = string.Empty;
        int _priceIndex = -1;
        int _lastIndex = -1;
        for (int _i = 0; _i < _price.Length; _i++)
        {
            char _tc = _price[_i];
            if (_priceIndex == -1 && Char.IsNumber(_tc))
            {
                _priceIndex = _i;
            }
            else if (_lastIndex == -1 && !Char.IsNumber(_tc) && _tc != ',' && _tc != '.')
            {
                _lastIndex = _i;
            }
        }

        if (_priceIndex != -1)
        {
            if (_lastIndex == -1)
            {
                _lastIndex = _price.Length;
            }

            if (!string.IsNullOrEmpty(_price) && _priceIndex != -1 && _lastIndex != -1)
            {
                if (_lastIndex > _priceIndex)
                {
                    _res = _price.Substring(_priceIndex, _lastIndex - _priceIndex);
                }
                else
                {
                    _res = _price.Substring(_priceIndex);
                }
            }
        }

        if (string.IsNullOrEmpty(_res))
        {
            _res = "0";
        }

        //去掉"，"
        _res = _res.Replace(",", string.Empty);

        return _res;
    }

    public virtual void OnSDKPayConfirmed(string orderID, string tid, string price)
    {

    }
    /// <summary>
    /// 托管图标的开关
    /// </summary>
    /// <param name="_open">是否打开</param>
    public virtual void SetSuspension(bool _open)
    {

    }

    protected string mCachedOrderId = string.Empty;
    protected string mCachedPayAmount = "0";

    /// <summary>
    /// 托管事件回掉
    /// 1.退出游戏
    /// 2.退出登录
    /// </summary>
    /// <param name="msg"></param>
    public void LogoutCallback(string msg)
    {
        if (VeldeTor.instance != null)
        {
            VeldeTor.instance.go.SetActive(false);
            Destroy(VeldeTor.instance.go);
            VeldeTor.instance = null;
        }
        if (Cam.instance != null)
        {
            Cam.instance = null;
        }

        if (RgAsset.instance != null)
        {
            RgAsset.instance = null;
        }

        if (RgNetwork.instance != null)
        {
            RgNetwork.instance = null;
        }

        if (RgUsk.inst != null)
        {
            RgUsk.inst = null;
        }

        if (UI.instance != null)
        {
            UI.instance = null;
        }

        if (Sound.instance != null)
        {
            Sound.instance = null;
        }

        if (World.instance)
        {
            World.instance = null;
        }
        if (Dt.inst != null)
        {
            Dt.inst = null;
        }

        if (AssetLoad.mInstance != null)
        {
            AssetLoad.mInstance = null;
        }
        // 设置为0
        isInLogin = 0;

        Cf.IS_AGAIN_GAME = true;
        Application.LoadLevel("VeldeTor");
    }

    #region init sdk
    public enum AdJustEventEnum
    {
        Event_Role_Create = 0,   // 角色创建
        Adevent_Login,   // 游戏登录
        Adevent_Logout,  // 游戏退出
        Adevent_RegistSuccess,   // 注册成功
        Adevent_OpenCharge,       // 开始充值
        Adevent_TotalCharge,  // 充值金额
        Adevent_GameStart,        // 游戏开始
        Adevent_LevelUp,  // 升级
        Adevent_LevelUp10, // 10级
        Adevent_LevelUp15,
        Adevent_LevelUp20,
        Adevent_LevelUp30,
        Adevent_LevelUp6, // 6级
        Tutorial_fight ,//战斗引导成功
        Tutorial_omamori, //御守引导成功
        Tutorial_summon//式神瑠璃引导成功
    }

    private void InitAdjust()
    {
        string appToken = GetAdjustKey();
        // 能看出是debug还是release
        var environment = AdjustEnvironment.Production;

        AdjustConfig adjustConfig = new AdjustConfig(appToken, environment);
        adjustConfig.setLogLevel(AdjustLogLevel.Verbose);
        // 归因的回调
        adjustConfig.setAttributionChangedDelegate(AttributionChangedDelegate, "Adjust");
        Adjust.start(adjustConfig);
    }

    /// <summary>
    ///  归因触发
    /// </summary>
    /// <param name="attribution"></param>
    public void AttributionChangedDelegate(AdjustAttribution attribution)
    {
        Debug.Log("Attribution changed");
        if (attribution.trackerName != null)
        {
            Debug.Log("adjust trackerName " + attribution.trackerName);
        }
        if (attribution.trackerToken != null)
        {
            Debug.Log("adjust trackerToken " + attribution.trackerToken);
        }
        if (attribution.network != null)
        {
            Debug.Log("adjust network " + attribution.network);
        }
        if (attribution.campaign != null)
        {
            Debug.Log("adjust campaign " + attribution.campaign);
        }
        if (attribution.adgroup != null)
        {
            Debug.Log("adjust adgroup " + attribution.adgroup);
        }
        if (attribution.creative != null)
        {
            Debug.Log("adjust creative " + attribution.creative);
        }
    }

    public void SetAdjust(AdJustEventEnum _event, Dictionary<string, string> _params)
    {
        AdjustEvent _adjustEvent = new AdjustEvent(this.GetAdjustEventId(_event));
        if (_params != null && _params.Count > 0)
        {
            foreach (var item in _params)
            {
                _adjustEvent.addPartnerParameter(item.Key, item.Value);
            }
        }

        Adjust.trackEvent(_adjustEvent);
    }

    public void SetAdjust(AdJustEventEnum _event, string _key = "", string _value = "")
    {
        AdjustEvent _adjustEvent = new AdjustEvent(this.GetAdjustEventId(_event));
        // 说明没有传值过来
        if (string.IsNullOrEmpty(_key))
        {
            _key = "zhong2";
            _value = _event.ToString();
        }
        _adjustEvent.addPartnerParameter(_key, _value);
        Adjust.trackEvent(_adjustEvent);
    }

    public void SetRevenue(float _mount)
    {
        AdjustEvent _adjustEvent = new AdjustEvent(this.GetAdjustEventId(AdJustEventEnum.Adevent_TotalCharge));
        _adjustEvent.setRevenue(_mount, GetCurrencyName());
        Adjust.trackEvent(_adjustEvent);
    }

    protected virtual string GetAdjustKey()
    {
        return string.Empty;
    }

    protected virtual string GetAdjustEventId(AdJustEventEnum _event)
    {
        return string.Empty;
    }

    #endregion

    #region init game analysis
    private void InitTD()
    {
        string _appId = "YOUR_TALKINGDATA_APP_ID";
        TalkingDataGA.OnStart(_appId, GetChannelName());
    }

    protected void TDGsetAccountInfo(string accountId, string accountName, int level, string gameServer)
    {
        mTDGAAccount = TDGAAccount.SetAccount(accountId);
        mTDGAAccount.SetAccountName(accountName);
        mTDGAAccount.SetLevel(level);
        mTDGAAccount.SetGameServer(gameServer);
    }

    #endregion

    #region init share SDK
    private void InitShareSDK()
    {
        String _assertName = "App/ShareSDK";

        _assertName = "App/ShareSDK";

        GameObject gameObj = (GameObject)Instantiate(Resources.Load(_assertName));
        gameObj.transform.parent = this.transform;
        shareSDK = gameObj.GetComponent<ShareSDK>();
    }
    #endregion

    #region init bugly
    private void InitBuglySDK()
    {
        BuglyAgent.ConfigDebugMode(false);
        string _channel = this.GetChannelName();
        string _version = this.getVersionShow();
        BuglyAgent.ConfigDefault(_channel, _version, SPLIT_FLAG, 1000);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");

        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
        BuglyAgent.EnableExceptionHandler();
    }

    protected void SetBuglyUserId(string _uid)
    {
        BuglyAgent.SetUserId(_uid);
    }
    #endregion

    # region 平台需要的一些方法
    public virtual void ZalvaliaCheckVersionResult(string msg)
    {
    }

    public virtual void ZalvaliaLoginSucc(string msg)
    {
    }
    public virtual void ZalvaliaChangeServerSucc(string msg)
    {

    }

    public virtual void ZalvaliaLoginFail(string error)
    {

    }

    public virtual void VerifyServiceLoginInfo()
    {

    }

    /// <summary>
    /// 游客绑定的方法
    /// </summary>
    public virtual void ZalvaliaBindGuestUser()
    {
        UtilG.Log("----点击了游客绑定----");
    }
    public virtual void ZalvaliaCSCenter(string roleName)
    {
        UtilG.Log("----点击了客服----");
    }

    public virtual void ZalvaliaSwitchAccount()
    {
        UtilG.Log("----点击了账号切换----");
    }

    public virtual void ZalvaliaChangeService()
    {
        UtilG.Log("----点击了伺服器切换----");
    }

    public virtual void ZalvaliaLogin()
    {
    }

    public virtual void ZalvaliaDetectUserInfo()
    {

    }

    public virtual void ZalvaliaIsVisitor()
    {

    }

    public virtual void ZalvaliaLineShare(string message)
    {

    }

    public virtual void ZalvaliaFacebookShare(string title, string description, string url, string picUrl)
    {

    }

    // 使用提供出的中间页进行分享，并设置码
    public virtual void EfShareCallback(string code)
    {

    }

    public virtual void ZalvaliaLogout()
    {

    }

    /// <summary>
    /// 平台支付
    /// </summary>
    public virtual void ZalvaliaPayAction()
    {
        UtilG.Log("----点击了储值----");
    }

    /// <summary>
    /// 平台支付
    /// </summary>
    public virtual void ZalvaliaPayAction(string roleName)
    {
        UtilG.Log("----点击了储值----");
    }

    /// <summary>
    /// 平台支付(储值按钮)
    /// </summary>
    public void GamedreamerPayAction()
    {
        ZalvaliaPayAction();
    }

    public virtual void ZalvaliaPayCallback(string result)
    {

    }

    public virtual void DetechUserInfo(string value)
    {
        Debug.Log("------------DetechUserInfo value TheSDK ------------" + value);

    }


    #endregion

    /// <summary>
    /// 平台服务器验证的结果
    /// </summary>
    public void ServiceLoginCallback(string SresultCode)
    {
        int resultCode = int.Parse(SresultCode);
        UtilG.Log("------------resultcode android ------------" + resultCode);
        if (UI.instance.uMain.uAccount != null)
        {
            UI.instance.uMain.uAccount.ProcessLoginAction(resultCode);
        }
    }

    public virtual void VerifiCationZalmeviaInfo()
    {

    }

    public virtual void ZalvaliaLoginInfo()
    {

    }

    /// <summary>
    /// 在Share SDK 周期执行之后执行的方法，终止CountDown的执行
    /// </summary>
    public event Action OnShareFinish;
    public void PublishOnShareFinish()
    {
        if (OnShareFinish != null)
        {
            OnShareFinish();
        }
    }

    public virtual void OnOpenUrl(string url)
    {
    }

    public virtual void OfficialCommunityHandler()
    {
        Application.OpenURL("https://web.lobi.co/special/community-lp/shikigami_monogatari?backScheme=zhong2jp://:");
    }

    public virtual void OnOpenCenter(bool isshow)
    {
    }

    public virtual string GetGiftCode()
    {
        return string.Empty;
    }

    public virtual void ClearGiftCode()
    {

    }

}
