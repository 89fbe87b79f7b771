/*
 * Provides the SDK layer on desktop with fixed values. Channel, SDK uid and URLs are constants,
 * and the device id comes from UnityEngine.SystemInfo. Mail, store review and URL opening go
 * through System.Diagnostics.Process.Start, which hands the URI to the operating system's
 * registered handler.
 */
using System;
using UnityEngine;
using com.rg.VeldeTor;
public class BasePC : TheSDK
{
	
	
	/// <summary>
	/// GetGiftCode returns this value until ClearGiftCode empties it. Nothing in this class sets it
	/// again afterwards.
	/// </summary>
	string mGiftCode = "niu1000";
	
	public BasePC():base(){
	}
	public override string getGatewayUrl()
	{
		string v1 = "203.0.113.20";
		string v2 = "http://" + v1 + "/rgzhonger/gp_member/getfrdversion.php";
		return v2;
	}
	public override string getPhpMemberFile()
	{
		string getNewVersionUrl =  "http://203.0.113.10/beta/rghoscard/jp_ver/60_member/member.php";
		return getNewVersionUrl;
	}
	public override string getBaseResUrl()
	{
		string v1 = "file://" + Cf.APP_DATAPath + "/RgRes/AssetBundle/" + Cf.GetPlatFlag() + "/";
		v1 = "http://203.0.113.10/beta/rghoscard/Res/JP/" + Cf.GetPlatFlag() + "/";
		// The result ends with the platform flag and a slash, so callers can append file names
		// directly.
		v1 = "http://cdn.game.example/Res/OB/" + Cf.GetPlatFlag() + "/";
		return v1;
	}
	public override string getUskPwdUrl()
	{
		string v1 = "http://cdn.game.example/Res/Pwd/" + Cf.GetPlatFlag() + "/";
		return v1;
	}
	public override string systemVersion {
		get { return SystemInfo.operatingSystem; }
		set {}
	}
	
	public override string GetChannelName()
	{
		return "jp_googleplay";
	}
	public override string GetChannelID()
	{
		return "1";
	}
	public override string GetDeviceId()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
	
	public override string GetSDKUid(){
		return "pc-10086";
	}
	
	public override void SetGoToEmail()
	{
		string v1 = Dt.inst.dCub.n;
		string v2 = Dt.inst.dServerName;
		string v3 =SystemInfo.deviceName;
		string v5 = TheSDK.instance.getVersionShow();
		// %0d%0a is an already percent-encoded CR LF, so each field starts on its own line in the
		// mail body. %25 decodes to a literal percent sign around the world name.
		string v9 = "%0d%0a";
		string to = "support@mail.example";
		string subject = "式神物語Androidお問い合わせ";
		string body = "" 
			+ "お問い合わせありがとうございます。"+v9
				+"■お客様情報:  "+EscapeMailValue(v1)+v9
				+"■ご利用のワールド  %25"+EscapeMailValue(v2)+"%25"+v9
				+"■お問い合わせ内容をご記入ください。"+v9+ v9
				+"◆問題が発生した日時:  "+v9
				+"◆ご使用の機種名:  "+EscapeMailValue(v3)+v9
				+"◆OSのバージョン:  "+EscapeMailValue(SystemInfo.operatingSystem)+v9
				+"◆アプリバージョン:  "+EscapeMailValue(v5)+v9+ v9
				+"◆現象が発生した操作や状況:  "+v9
				+"◆エラーメッセージの内容:  "+v9 + v9+ v9;
		string mailToString="mailto:" + to + "?Subject=" + subject + "&Body=" + body + "";
		System.Diagnostics.Process.Start(mailToString);
	}
	private static string EscapeMailValue(string value)
	{
		// Null becomes an empty string first, because Uri.EscapeDataString throws
		// ArgumentNullException on null.
		return Uri.EscapeDataString(value ?? String.Empty);
	}
	public override void SetGoToMarket()
	{
		System.Diagnostics.Process.Start("ms-windows-store:REVIEW?PFN=com.example.game");
		
	}
	public override string GetGiftCode()
	{
		return mGiftCode;
	}
	public override void ClearGiftCode()
	{
		// Once cleared, GetGiftCode returns an empty string for the rest of this instance's life.
		mGiftCode = String.Empty;
	}
	public override void OnOpenUrl(string url)
	{
		System.Diagnostics.Process.Start(url);
	}
	public override void ZalvaliaLogin ()
	{
	}
}
