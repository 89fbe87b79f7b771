// Stand-in for the Android side (the phone's Java activity): a sign-in, billing and sharing stand-in and no more.
// It answers the calls of BaseAndroid/JPAndroid: calls with a return value get a plain value (device id,
// version code, ...); the others are answered, as the phone does, by messages to the GameObject "VeldeTor"
// one frame later (AndroidActivityHost). The version check passes; sign-in gives this phone's user (made at
// its first sign-in, kept in the persistent folder) whose server entry's address is StandIn.ServerAddress; payment
// always answers cancelled (unpaid); a share answers posted.
using System;
using System.IO;

namespace UnityEngine
{
	internal class AndroidActivity : AndroidJavaObject
	{
		public static readonly AndroidActivity inst = new AndroidActivity();

		// the sign-in's user name and server entry; the phone's user id is kept in this file of the persistent folder
		const string USER_FILE = "standin-user.txt";
		const string USER_NAME = "player";
		const string SERVER_ID = "1";
		const string SERVER_NAME = "Server 1";
		const string VERSION_CODE = "20";
		const string CHANNEL_NAME = "standin";
		const string CHANNEL_ID = "1";
		// the game's separator between a result code and its message (TheSDK.SPLIT_FLAG)
		const string SPLIT_FLAG = "sytaro";

		AndroidActivity() : base("com.unity3d.player.UnityPlayerActivity")
		{
		}

		internal override object Answer(string _methodName, object[] _args)
		{
			if (_methodName == "runOnUiThread")
			{
				((AndroidJavaRunnable)_args[0])();
				return null;
			}
			Debug.Log("[Android stand-in] " + _methodName + "(" + string.Join(", ", Array.ConvertAll(_args, _a => "" + _a)) + ")");
			switch (_methodName)
			{
				// sign-in
				case "VerifiCationZalmeviaInfo":
					AndroidActivityHost.Send("ZalvaliaCheckVersionResult", "0");
					break;
				case "LoginInfo":
					AndroidActivityHost.Get().mSdkUid = UserId();
					AndroidActivityHost.Get().mCk = Guid.NewGuid().ToString("N");
					AndroidActivityHost.Send("ZalvaliaLoginSucc", UserAndServer());
					break;
				case "ZalmeviaChangeServiceAction":
					AndroidActivityHost.Send("ZalvaliaChangeServerSucc", UserAndServer());
					break;
				case "VerifyLoginInfo":
					AndroidActivityHost.Send("ServiceLoginCallback", "0");
					break;
				case "ZalmeviaSwitchAccountAction":
					// the SDK logs the user out to switch accounts; the game restarts and signs in again
					AndroidActivityHost.Get().SignOut();
					AndroidActivityHost.Send("EfLogout", string.Empty);
					break;
				case "SDKLogout":
					// BaseAndroid.Logout has already restarted the game itself: no answer
					AndroidActivityHost.Get().SignOut();
					break;
				// billing: never paid
				case "SDKPay":
					AndroidActivityHost.Send("PayCallback", "-1" + SPLIT_FLAG + "cancel");
					break;
				case "ZalmeviaPayAction":
					AndroidActivityHost.Send("ZalvaliaPayCallback", string.Empty);
					break;
				// sharing is not billing: a share is posted
				case "ZalmeviaFbShareAction":
					AndroidActivityHost.Send("EfShareCallbackTw", "1");
					break;
				case "SDKExitApp":
					// no exit dialog on this side: the game shows its own
					AndroidActivityHost.Send("ExitCallback", "2");
					break;
				// plain values
				case "getSDKUid":
					AndroidActivityHost tHost = AndroidActivityHost.Get(false);
					return tHost != null ? tHost.mSdkUid : string.Empty;
				case "SDKGetDeviceID":
					return SystemInfo.deviceUniqueIdentifier;
				case "GetOSVersionName":
					return SystemInfo.operatingSystem;
				case "SDKGetVersionCode":
					return VERSION_CODE;
				case "GetElmeroBI":
					return CHANNEL_NAME;
				case "GetElmeroPlat":
					return CHANNEL_ID;
				case "SDKGetIDFA":
				case "GetSimOperatorInfo":
				case "GetImei":
				case "SDKGetGiftCode":
				case "SDKGetPhpMemberFile":
				case "SDKGetNoticeUrl":
				case "SDKGetBaseResUrl":
					return string.Empty;
				case "getPackageManager":
					return new AndroidJavaObject("android.content.pm.PackageManager");
			}
			return null;
		}

		// this phone's user: a new id at the first sign-in, the same one at each sign-in after it
		static string UserId()
		{
			string tFile = Path.Combine(StandIn.PersistentDataPath, USER_FILE);
			if (!File.Exists(tFile))
			{
				Directory.CreateDirectory(StandIn.PersistentDataPath);
				File.WriteAllText(tFile, (10001 + (Guid.NewGuid().GetHashCode() & 0x3FFFFFFF)).ToString());
			}
			return File.ReadAllText(tFile).Trim();
		}

		// "uid|name|ck-serverid|servername|address", as BaseAndroid.ZalvaliaLoginSucc splits it
		static string UserAndServer()
		{
			AndroidActivityHost tHost = AndroidActivityHost.Get();
			if (string.IsNullOrEmpty(tHost.mCk))
				tHost.mCk = Guid.NewGuid().ToString("N");
			return UserId() + "|" + USER_NAME + "|" + tHost.mCk + "-" + SERVER_ID + "|" + SERVER_NAME + "|" + StandIn.ServerAddress;
		}
	}
}
