using System.Collections;
using System.Collections.Generic;
using System;
using System.Threading;

using UnityEngine;

namespace com.rg.VeldeTor {
	public class RgNetwork : MonoBehaviour {

		public const string REQUEST_AC = "ac";
		public const string REQUEST_KEY = "key";
		public const string REQUEST_PARAM = "param";

		public const string REQUEST_DATA = "data";

		public const string REQUEST_KIND = "requestKind";
		public const string REQUEST_UMAIN = "UI";

		public const string REQUEST_ERROR = "error";

		public const string REQUEST_ACTTION_CODE = "actionCode";

		// 接收完成后是否关闭覆盖屏蔽
		public const string REQUEST_COVER = "cover";

		//请求的URL.
		public const string REQUEST_URL = "url";

		// 检查返回的STATUS.
		public const string RESPONSE_STATUS = "STATUS";

		// 从php接收的状态值
		public enum CSErrorCode {
			Error_301 = 301,
		}
		// 网络回调
		public delegate void MCallback(NetworkReachability _state);

		// 网络连接种类
		public enum NetworkInterfaceType {
			None = -1,
			Other = 1,
			MobileCDMA = 1,
			MobileGSM,
			WIFI,
			Ethernet = 4
		}

		// 请求方式
		public enum RequestKind {
			ForMember = 1,
			ForLogin,
			ForLogic
		}

		public static RgNetwork instance = null;


		// 客户端组件
		private Transform mTf;
		private GameObject mGo;
		private UMain mRt = null;


		// 缓存的工作信息.
		private List<WWWInfo> mCachedWWWInfoList = new List<WWWInfo>();
		
		//--------------------------------
		// 构造函数.
		//--------------------------------
		public RgNetwork() : base() {
			
		}
		
		//--------------------------------
		// Awake.
		//--------------------------------
		void Awake() {
			if(instance != null) {
				UtilG.LogWarning("已经存在一个RgNetwork!");
				Destroy(this);
				return;
			}
			
			instance = this;
			mTf = transform;
			mGo = gameObject;
			
		}
		void Start() {
			if(UI.instance != null && UI.instance.uMain != null) {
				mRt = UI.instance.uMain;
			}
		}
		
		//--------------------------------
		// Update.
		//--------------------------------
		void FixedUpdate() {
			int tCnt = mCachedWWWInfoList.Count;
			for(int i=0; i<tCnt; i++) {
				WWW tWWW = mCachedWWWInfoList[i].www;
				if(tWWW.isDone) {
					RgNetwork.WWWInfo tWWWInfo = mCachedWWWInfoList[i];
					mCachedWWWInfoList.RemoveAt(i);
					
					// 处理返回的信息
					ProcessWWW(tWWWInfo);
					
					i--;
					tCnt--;
				}
			}
		}
		
		public void GetRelatedWithUMain(UMain _uMain)
		{
			mRt = _uMain;
		}

		//--------------------------------
		// 初始化
		//--------------------------------
		public static RgNetwork Init(VeldeTor _scene) {
			RgNetwork tReturn = _scene.GetComponent<RgNetwork>();
			if(tReturn == null) {
				tReturn = _scene.go.AddComponent<RgNetwork>();
			}

			RgUsk tRgUsk = _scene.GetComponent<RgUsk>();
			if (tRgUsk == null) {
				tRgUsk = _scene.go.AddComponent<RgUsk>();
			}
			
			return tReturn;
		}
		//--------------------------------
		// 检查当前网络状况.
		// false:表示没有网络连接.
		//--------------------------------
		public void CheckNetwork(MDele.MCallback _callback) {
			NetworkReachability tNetworkReachability = 0;
			tNetworkReachability = Application.internetReachability;

			UMain tUMain = UI.instance.uMain;
			if(tUMain.uNetwork == null) {
				tUMain.AddNetwork();
			}

			switch(tNetworkReachability) {
			case NetworkReachability.NotReachable:
				tUMain.uNetwork.UpdateNetwork(tNetworkReachability, _callback);
				break;
			case NetworkReachability.ReachableViaCarrierDataNetwork:
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				// 回调
				if(_callback != null) {
					_callback();
				}
				break;
			}

		}

		// 请求方式.
		public static void SendHttp(UMain _uMain, string _ac, string _param = "", int _actionCode = 0) {
			if(_ac == "scroll" || _ac == "towertips" || _ac == "running") {
				SendHttpInteral(_uMain, _ac, _param, _actionCode);
			} else {
				RgUsk.inst.GetTmpUsk(delegate() {
					SendHttpInteral(_uMain, _ac, _param, _actionCode);
				});
			}
		}

		public static void SendHttpInteral(UMain _uMain, string _ac, string _param, int _actionCode) {
			string tgamenetInfo = string.Empty;
			if (VeldeTor.instance != null && VeldeTor.instance.theSDK != null && !string.IsNullOrEmpty(VeldeTor.instance.theSDK.GetChannelID())) {
				_param = _param + "&rksdkid=" + VeldeTor.instance.theSDK.GetChannelID();
			}

			Dictionary<object, object> tRequest = new Dictionary<object, object>();
			tRequest.Add(REQUEST_AC, _ac);
			tRequest.Add(REQUEST_PARAM, _param);
			tRequest.Add(REQUEST_UMAIN, _uMain);
			tRequest.Add(REQUEST_ACTTION_CODE, _actionCode);
			
			String tSSS = System.DateTime.Now.Ticks.ToString();
			tSSS = tSSS.Substring(tSSS.Length - 5);
			
			string tURL = string.Empty;
			
			bool tIsCover = true;
			// 特定请求时, 不覆盖屏蔽, 不显示loading
			if(_ac.Equals("scroll") && _param.Equals("&e=1")) {
				tIsCover = false;
			}
			
			bool tIsGto = false;
			string tGameURL = string.Empty;

			// 如果获取节点或升级
			if(_ac == "server" || _ac == "updev" || _ac == "movedev" || _ac == "giveupbydevice") {
				tURL = VeldeTor.instance.theSDK.getPhpMemberFile() + "?deviceid=" + WWW.EscapeURL(VeldeTor.instance.theSDK.maca) + "&idfa=" + WWW.EscapeURL(VeldeTor.instance.theSDK.idfa);
				tURL += "&t=" + tSSS + "&v=" + VeldeTor.instance.theSDK.getVersionShow() + "&s=" + VeldeTor.instance.theSDK.getVersionCode();
				tURL += "&mac=" + WWW.EscapeURL(VeldeTor.instance.theSDK.maca) + "&os=" + WWW.EscapeURL(VeldeTor.instance.theSDK.systemVersion) + "&ptype=" + WWW.EscapeURL(VeldeTor.instance.theSDK.mobileModel)+ "&imei=" + WWW.EscapeURL(VeldeTor.instance.theSDK.imei);
				tURL += "&ISP=" + WWW.EscapeURL(VeldeTor.instance.theSDK.moperator);

			}else if(_ac == "getGateway"){
				tURL = VeldeTor.instance.theSDK.getGatewayUrl() + "?deviceid=" + WWW.EscapeURL(VeldeTor.instance.theSDK.maca) + "&idfa=" + WWW.EscapeURL(VeldeTor.instance.theSDK.idfa);
				tURL += "&t=" + tSSS;

			} else if(_ac == "getName") {
				tURL = Dt.inst.dServerURL + "login.php?";
				tURL += "&rgsid=" + Dt.inst.dServerID + "&rguid=" + Dt.inst.dUid + "&rgusk=" + Dt.inst.dUsk;
				
				tURL += "&t=" + tSSS + "&v=" + VeldeTor.instance.theSDK.getVersionShow() + "&s=" + VeldeTor.instance.theSDK.getVersionCode();
				tURL += "&mac=" + WWW.EscapeURL(VeldeTor.instance.theSDK.maca) + "&os=" + WWW.EscapeURL(VeldeTor.instance.theSDK.systemVersion) + "&ptype=" + WWW.EscapeURL(VeldeTor.instance.theSDK.mobileModel) + "&imei=" + WWW.EscapeURL(VeldeTor.instance.theSDK.imei);
				
			} 
			else if(_ac == "login") {
				tURL = Dt.inst.dServerURL + "login.php?";
				tURL += "&rgsid=" + Dt.inst.dServerID + "&rguid=" + Dt.inst.dUid + "&rgusk=" + Dt.inst.dUsk;
				
				tURL += "&t=" + tSSS + "&v=" + VeldeTor.instance.theSDK.getVersionShow() + "&s=" + VeldeTor.instance.theSDK.getVersionCode();
				tURL += "&mac=" + WWW.EscapeURL(VeldeTor.instance.theSDK.maca) + "&os=" + WWW.EscapeURL (VeldeTor.instance.theSDK.systemVersion) + "&ptype=" + WWW.EscapeURL(VeldeTor.instance.theSDK.mobileModel) + "&imei=" + WWW.EscapeURL(VeldeTor.instance.theSDK.imei);
			} 
			else {
				string tUmk = string.Empty;
				
				string tPhpFile = "ac.php";
				if(_ac == "scroll" || _ac == "towertips" || _ac == "running") {
					tPhpFile = "an.php";
					tgamenetInfo = string.Empty;
					
				}else if(_ac == "home") {
				} else {
					tUmk = RgUsk.inst.tmpUsk;
				}
				tURL = Dt.inst.dServerURL + tPhpFile + "?rgsid=" + Dt.inst.dServerID + "&";
				tURL += "ac=" + _ac + "&uid=" + Dt.inst.dSgUid + "&usk=" + Dt.inst.dSgUsk + "&umk=" + tUmk;
				tURL += "&t=" + tSSS + "&v=" + VeldeTor.instance.theSDK.getVersionShow() + "&s=" + VeldeTor.instance.theSDK.getVersionCode();

				tIsGto = true;
			}
			
			string tGateWayParam = string.Empty;
			string tResultURL = string.Empty;
			
			if(tIsGto) {
				string tResult = tURL + _param + "&rkchannel=" +VeldeTor.instance.theSDK.elmeroBI;

				if(!string.IsNullOrEmpty(tgamenetInfo))
				{
					tResult = tURL + _param + "&rkchannel=" +VeldeTor.instance.theSDK.elmeroBI + "&bak=" + tgamenetInfo;
				}
				
				if(string.IsNullOrEmpty(tGateWayParam)) {
					tGateWayParam = tResult;
				}
				
				tResultURL = tGameURL + tGateWayParam;
			} else {
				tResultURL = tURL + _param + "&rkchannel=" +VeldeTor.instance.theSDK.elmeroBI;
				if(!string.IsNullOrEmpty(tgamenetInfo)) {
					tResultURL = tURL + _param + "&rkchannel=" +VeldeTor.instance.theSDK.elmeroBI + "&bak=" + tgamenetInfo;
				}
			}
			
			tRequest.Add(REQUEST_URL, tResultURL);
			
			// 添加请求发送时, 用覆盖屏蔽任务层级别的滑动, 开启loading
			if(tIsCover) {
				tRequest.Add(REQUEST_COVER, true);
				if(_uMain != null) {
					if(_uMain.uNetwork == null) {
						_uMain.AddNetwork();
					}
					_uMain.uNetwork.UpdateNetCover(true, 2.0f);
				}
			}
			instance.StartCoroutine(instance.SendHttpWWW(tRequest));
		}
		
		//--------------------------------
		// 通过WWW发送Http;
		//--------------------------------
		private IEnumerator SendHttpWWW(Dictionary<object, object> _request) {
			RgNetwork tRgNetwork = RgNetwork.instance;
			
			UMain tUMain = (UMain)_request[REQUEST_UMAIN];
			
			// 要请求的url
			string tResultURL = _request[REQUEST_URL].ToString();
			
			int tQueryIdx = tResultURL.IndexOf('?');
			UtilG.Log("请求:" + (tQueryIdx >= 0 ? tResultURL.Substring(0, tQueryIdx) : tResultURL));
			WWW tWWW = new WWW(tResultURL);
			tWWW.threadPriority = UnityEngine.ThreadPriority.High;
			
			// 添加到缓存当中
			mCachedWWWInfoList.Add(new WWWInfo(tWWW, _request));
			
			yield return tWWW;
		}
		
		//--------------------------------
		// 处理返回的WWW
		//--------------------------------
		private void ProcessWWW(WWWInfo _wwwInfo) {
			WWW tWWW = _wwwInfo.www;
			Dictionary<object, object> tInfo = _wwwInfo.info;
			
			// 获取UMain
			UMain tUMain = (UMain)tInfo[REQUEST_UMAIN];
			// 如果需要关闭遮罩
			if(tInfo.ContainsKey(REQUEST_COVER)) {
				bool tIsCover = (bool)tInfo[REQUEST_COVER];
				if(tIsCover && tUMain != null && tUMain.uNetwork != null) {
					tUMain.uNetwork.UpdateNetCover(false, 2f);
				}
			}
			
			// 复制
			Dictionary<object, object> tRequest = new Dictionary<object, object>(tInfo);
			if(String.IsNullOrEmpty(tWWW.error)) {
				tRequest.Add(REQUEST_DATA, tWWW.text);
			} else {
				tRequest.Add(REQUEST_ERROR, tWWW.error);
			}
			
			tWWW.Dispose();
			tWWW = null;
			
			// 送到解析当中
			RgDataDecode.DecodeHttp(tUMain, tRequest);
		}
		
		//--------------------------------
		// 缓存的WWW信息结构体
		//--------------------------------
		public class WWWInfo {
			public WWW www;
			public Dictionary<object, object> info;
			
			public WWWInfo(WWW _www, Dictionary<object, object> _info) {
				www = _www;
				info = _info;
			}
		}
	}
}
