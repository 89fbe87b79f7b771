/*
 * Supplies the platform's network endpoints, version data and currency by overriding BaseIOS. Each
 * URL starts from a built-in default. The member, notice and resource URLs are then replaced by a
 * non-empty value from Dt.inst.dRDGateway when one is present. The gateway, member and notice URLs
 * are finally replaced by one built from ServerAddress when it is non-empty, so ServerAddress wins
 * over the gateway data.
 */
using System.Runtime.InteropServices;
using System;
using UnityEngine;
using com.rg.VeldeTor;

public class JPIOS : BaseIOS
{
	[DllImport("__Internal")]
	private static extern string SDKGetPhpMemberFile();
	[DllImport("__Internal")]
	private static extern string SDKGetNoticeUrl();
	[DllImport("__Internal")]
	private static extern string SDKGetBaseResUrl();
	[DllImport("__Internal")]
	private static extern string SDKGetVersionCode();

	private string[] mSeverArr = new string[] { "01", "02", "03", "04" };

	
	public override string getGatewayUrl()
	{
		System.Random temp = new System.Random();
		// Next(4) returns 0 to 3; for example, 2 selects "03", which gives the host
		// gate03.publisher.example.
		int index = temp.Next(mSeverArr.Length);
		if (index >= mSeverArr.Length)
		{
			index = temp.Next(mSeverArr.Length - 1);
		}
		string turl = "gate" + mSeverArr[index] + ".publisher.example";
		
		if (ServerAddress != string.Empty)
		{
            turl = ServerAddress;
		}
		string url = "http://" + turl + "/rgzhonger/gp_member/getfrdversion.php";
		
		return url;
	}

	public override string getPhpMemberFile()
	{
		string url = "http://203.0.113.10/rgzhonger/gp_member/member.php";
        if (Dt.inst.dRDGateway != null && !string.IsNullOrEmpty(Dt.inst.dRDGateway.memberurl))
        {
            url = Dt.inst.dRDGateway.memberurl;
        }
		// This check runs after the gateway override, so a non-empty ServerAddress replaces even a
		// gateway-supplied memberurl.
		if (ServerAddress != string.Empty)
		{
			url = "http://" + ServerAddress + "/rgzhonger/gp_member/member.php";
		}
		return url;
	}

	public override string getNoticeUrl()
	{
		string url = "http://203.0.113.10/rgzhonger/manage/game/rg_hero/board_hmt.txt";
        if (Dt.inst.dRDGateway != null && !string.IsNullOrEmpty(Dt.inst.dRDGateway.adurl))
        {
            url = Dt.inst.dRDGateway.adurl;
        }
		if (ServerAddress != string.Empty)
		{
			url = "http://" + ServerAddress + "/rgzhonger/manage/game/rg_hero/board_hmt.txt";
		}
		return url;
	}

	public override string getBaseResUrl()
	{
		System.Random temp = new System.Random();
		// Next(3)+1 yields 1 to 3, so the host is res1, res2 or res3.
		string url = "http://res" + (temp.Next(3) + 1) + ".publisher.example/rgzhonger/Res/";
        if (Dt.inst.dRDGateway != null && !string.IsNullOrEmpty(Dt.inst.dRDGateway.resurl))
        {
            url = Dt.inst.dRDGateway.resurl;
        }
        // The platform flag is appended whether the base came from the default or from the gateway
        // resurl.
        url = url + Cf.GetPlatFlag() + "/";
		return url;
	}

	public override string getUskPwdUrl()
	{
		string url = "http://cdn.studio.example/Res/Pwd/" + Cf.GetPlatFlag() + "/";
		return url;
	}

	public override int getVersionCode()
	{
        int tversion = 20;
        int temptaiwanver = tversion;
        string tstr = SDKGetVersionCode();
        if (!string.IsNullOrEmpty(tstr))
        {
            bool flag = int.TryParse(tstr, out temptaiwanver);
            // A failed TryParse sets the out value to 0, so 20 is restored here; an empty native
            // string also leaves 20.
            if (!flag) { temptaiwanver = tversion; }
        }
        return temptaiwanver;
    }

	public override string getVersionShow()
	{
		return "1.0.0";
	}

	public override string GetCurrencyName()
	{
		return "JPY";
	}
}
