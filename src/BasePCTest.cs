/*
 * Desktop test configuration in which four of the five URL builders derive from the single base
 * address twIp. getUskPwdUrl uses a fixed CDN path instead. Channel, SDK uid and version code are
 * constants. Mail, store review and URL opening go through System.Diagnostics.Process.Start.
 */
using System;
using UnityEngine;
using com.rg.VeldeTor;
public class BasePCTest: TheSDK
{
	/// <summary>
	/// Base for the gateway, member, notice and resource URLs, so changing it moves all four
	/// together.
	/// </summary>
	string twIp="http://203.0.113.40";
	public BasePCTest():base(){
	}
	public override string getGatewayUrl()
	{
		string v1 = twIp;
		string v2 = v1 + "/rgzhonger/gp_member/getfrdversion.php";
		return v2;
	}
	public override string getPhpMemberFile()
	{
		string getNewVersionUrl =  "http://203.0.113.10/beta/rghoscard/jp/jp_member/member.php";
		getNewVersionUrl = "http://203.0.113.30/rgzhonger/gp_member/member.php";
		getNewVersionUrl = "http://203.0.113.30/rgzhonger/gp_member/member.php";
		getNewVersionUrl = twIp+"/rgzhonger/gp_member/member.php";
		if (Dt.inst.dRDGateway != null &&!String.IsNullOrEmpty(Dt.inst.dRDGateway.memberurl)) {
		}
		return getNewVersionUrl;
	}
	public override string getNoticeUrl()
	{
		string tret = "http://203.0.113.30:8080/rgzhonger/manage/game/rg_hero/board_hmt.txt";
		tret = twIp+"/rgzhonger/manage/game/rg_hero/board_hmt.txt";
		if(Dt.inst.dRDGateway != null && !String.IsNullOrEmpty(Dt.inst.dRDGateway.adurl)){
		}
		return tret;	}

	public override string getBaseResUrl()
	{
		string v1 = "file://" + Cf.APP_DATAPath + "/RgRes/AssetBundle/";
		v1 = twIp+"/rgzhonger/Res/";
		if(Dt.inst.dRDGateway != null && !String.IsNullOrEmpty(Dt.inst.dRDGateway.resurl)){
		}
		// The platform flag and trailing slash are appended after the base is chosen.
		v1 = v1 + Cf.GetPlatFlag() + "/";
		return v1;
	}
	public override string getUskPwdUrl()
	{
		string v1 = "http://cdn.game.example/Res/Pwd/" + Cf.GetPlatFlag() + "/";
		return v1;
	}
	public override string GetSDKUid(){
		return "pc-10086";
	}
	public override string systemVersion {
		get { return SystemInfo.operatingSystem; }
		set {}
	}
	public override int getVersionCode()
	{
		// A fixed version code, with no query to the platform.
		return 20;
	}
	public override string GetChannelName()
	{
		return "jp_appstore";
	}
	public override string GetChannelID()
	{
		return "1";
	}
	public override string GetDeviceId()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
	/// <summary>
	/// Uses the same mail layout as BasePC plus an ID line. Name and server name pass through
	/// Uri.EscapeDataString, with null replaced by an empty string first.
	/// </summary>
	public override void SetGoToEmail()
	{
		string v1 = Dt.inst.dCub.n;
		string v10 = Dt.inst.dCub.i;
		string v2 = Dt.inst.dServerName;
		string v3 =SystemInfo.deviceName;
		string v4 =SystemInfo.operatingSystem;
		string v5 = TheSDK.instance.getVersionShow();
		string v9 = "%0d%0a";
		string to = "support@mail.example";
		string subject = "式神物語Androidお問い合わせ";
		string body = "" 
			+ "お問い合わせありがとうございます。"+v9
				+"■お客様情報:  "+Uri.EscapeDataString(v1 ?? "")+v9
				+"■ID"+v10+v9
				+"■ご利用のワールド  %25"+Uri.EscapeDataString(v2 ?? "")+"%25"+v9
				+"■お問い合わせ内容をご記入ください。"+v9+ v9
				+"◆問題が発生した日時:  "+v9
				+"◆ご使用の機種名:  "+v3+v9
				+"◆OSのバージョン:  "+v4+v9
				+"◆アプリバージョン:  "+v5+v9+ v9
				+"◆現象が発生した操作や状況:  "+v9
				+"◆エラーメッセージの内容:  "+v9 + v9+ v9;
		string mailToString="mailto:" + to + "?Subject=" + subject + "&Body=" + body + "";
		
		// Process.Start hands the mailto URI to the operating system's default mail handler.
		System.Diagnostics.Process.Start(mailToString);
	}
	public override void SetGoToMarket()
	{
		System.Diagnostics.Process.Start("ms-windows-store:REVIEW?PFN=com.example.game");
	}
	public override void OnOpenUrl(string url)
	{
		System.Diagnostics.Process.Start(url);
	}
	public override void ZalvaliaLogin ()
	{
	}
}
