/*
 * Chooses the network endpoints for this Android build. The gateway host is drawn at random from
 * four numbered names. Member, notice and resource URLs start from built-in defaults and can be
 * replaced by Dt.inst.dRDGateway values. For gateway, member and notice, a non-empty inherited
 * ServerAddress replaces everything.
 */
using System;
using UnityEngine;
using com.rg.VeldeTor;

public class JPAndroid:BaseAndroid
{
	#region 主体网关

	string AdIp = "http://203.0.113.30";
	string HkIp = "http://203.0.113.20";
	
	private string AdDomain="http://203.0.113.20";
	private string HongKongIp="http://203.0.113.20";
	private string CDNDomain="http://cdn.game.example/cdn";
	/// <summary>
	/// Host-name suffixes for getGatewayUrl, which picks one per call, so repeated calls may return
	/// different hosts.
	/// </summary>
	private string[] mSeverArr=new String[]{"01","02","03","04"};


	#endregion

	public JPAndroid():base(){
	}

	public override string getGatewayUrl()
	{
		System.Random trd = new System.Random();
		// Next(4) returns 0 to 3, so each of the four suffixes can be picked. For example, index 2
		// selects "03".
		int index = trd.Next(mSeverArr.Length);
		if (index >= mSeverArr.Length) {
			index = trd.Next(mSeverArr.Length-1);
		}
		
		string ttmpIp = "game"+mSeverArr[index]+".gateway.example";
		// Once login has set ServerAddress, that host replaces the randomly chosen one.
		if (ServerAddress != String.Empty) {
			ttmpIp = ServerAddress;
		}
		string v2 = "http://" + ttmpIp + "/rgzhonger/gp_member/getfrdversion.php";
		return v2;
	}
	public override string getPhpMemberFile()
	{
		string getNewVersionUrl =  "http://203.0.113.10/beta/rghoscard/jp/jp_member/member.php";
		getNewVersionUrl = HongKongIp+"/rgzhonger/gp_member/member.php";
		if (Dt.inst.dRDGateway != null &&!String.IsNullOrEmpty(Dt.inst.dRDGateway.memberurl)) {
			getNewVersionUrl=Dt.inst.dRDGateway.memberurl;
		}
		// ServerAddress is checked last, so it overrides the memberurl from dRDGateway.
		if (ServerAddress != String.Empty) {
			getNewVersionUrl = "http://" + ServerAddress + "/rgzhonger/gp_member/member.php";
		}
		return getNewVersionUrl;
	}

	public override string getNoticeUrl()
	{
		string tret = AdDomain+"/rgzhonger/manage/game/rg_hero/board_hmt.txt";
		tret = HongKongIp+":8080/rgzhonger/manage/game/rg_hero/board_hmt.txt";
		if(Dt.inst.dRDGateway != null && !String.IsNullOrEmpty(Dt.inst.dRDGateway.adurl)){
			tret = Dt.inst.dRDGateway.adurl;
		}
		if (ServerAddress != String.Empty) {
			tret = "http://" + ServerAddress + "/rgzhonger/manage/game/rg_hero/board_hmt.txt";
		}
		return tret;
	}

	public override string getBaseResUrl()
	{
		string v1 = AdDomain+"/rgzhonger/Res/";
		v1 = "http://203.0.113.20/rgzhonger/Res/";
		if(Dt.inst.dRDGateway != null && !String.IsNullOrEmpty(Dt.inst.dRDGateway.resurl)){
			// A resurl override needs a trailing slash, since the platform flag is appended
			// directly.
			v1 = Dt.inst.dRDGateway.resurl;
		}
		v1 = v1 + Cf.GetPlatFlag() + "/";
		return v1;
	}
	public override string getUskPwdUrl()
	{
		string v1 = "http://cdn.game.example/Res/Pwd/" + Cf.GetPlatFlag() + "/";
		return v1;
	}
	public override int getVersionCode()
	{
		int v1 = 20;
		int v2 = v1;
		string v3 = SDKGetVersionCode();
		// Parses the native version string, and an empty or non-numeric value falls back to 20.
		// For example, "35" gives 35 and "abc" gives 20.
		if (!String.IsNullOrEmpty(v3) && int.TryParse(v3, out v2))
		{
			return v2;
		}
		return v1;
	}
	//string ver show
	public override string getVersionShow(){
		return "1.0.0";
	}
	#region ev to rg
	public override string GetCurrencyName(){
		return "JPY";
	}
	#endregion ev to rg
}
