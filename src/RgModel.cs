using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 服务端回复 (JSON, LitJson 按字段名映射). 字段名即 JSON 的键.
	public class RgModel
	{
		// 状态与错误
		public int STATUS;
		public string er;
		public string rs;
		public string stat;
		public string key;

		// 网关 / 账号 / 登录
		public RDGateway frdversion;
		public MVersion version;
		public string devicetoken;
		public string rguid;
		public string rgusk;
		public int rgtype;
		public string sguid;
		public string sgusk;
		public int sgtype;
		public string sgtag;
		public int needuseragree;
		public string n;
		public string nickname;

		// 玩家
		public MCub cub;
		public MCsb csb;
		public MCtb ctb;
		public MCbb cbb;
		public int lv;
		public int yn;

		// 主城 (home) 与通用
		public RDNMap.DNetMap map;
		public DNetPet pet;
		public RDWitchwish.DNetWitchwish witchwish;
		public DNetSummon summon;
		public DNetActivityNews activitynews;
		public DNetGhostOpen gdata;
		public RDNEssence.DNetNEssence essence;
		public DNetNRune rune;
		public RDPub.DNetPub pub;
		public RDBuild.DNetBuild build;
		public DNetGuide guide;
		public DNetBag bag;
		public DNetSignin signin;
		public DNetReceive receive;
		public DNetTaskBox taskbox;
		public string mcid;
		public string overnum;
		public string guidearea1;
		public string guidearea2;

		// 战斗
		public string tg;
		public int getpt;
		public double rate;
		public string pkskey;
		public DNetCleanOut cleanout;
		public DNetPvpPet pvppet;

		// 竞技场
		public RDPVP.DNetPVP pvp;
		public RDPVPUser.DNetPVPUser pvpuser;
		public RDPVPRank.DNetPVPRank pvprank;
		public RDPVPSys.DNetPVPSys pvpsys;
		public RDFriendDef.DNetFriendDef fdefence;

		// 好友
		public RDFriend.RDFriendlist friendlist;
		public RDFriend.RDFriendinvite friendinvite;
		public RDFriend.RDFriendadd friendadd;
		public List<RDFriend.RDFriendpet> friendpet;
		public RDFriendHome.DNetFriendHome fhome;

		// 商店
		public DNetShopHonor honorshop;
		public DNetMagicShop magicshop;

		// 邮件 / 任务 / 聊天
		public DNetMail mail;
		public DNetTextMailList mlist;
		public DNetTextMailContent mcontent;
		public DNetAllTask task;
		public DNetTask daily;
		public DNetTask challenge;
		public DNetTask honor;
		public DNetScroll scroll;
		public DNetRunning running;
		public DNetImage image;

		// 充值
		public DNetPayradio payratio;
		public Palipay palipay;

		// 活动
		public DNetOnline online;
		public DNetTiming timing;
		public DNetLevelup levelup;
		public DNetLevelup dayline;
		public DNetActivityGrowth growth;
		public DNetFirstPayBag firstpaybag;
		public DNetMonthCard paycard;
		public DNetShare share;
		public DNetZhaocaimao plutus;
		public DNetSaleact saleact;
		public DNetDailypay dailypay;
		public DNetPaygoldrank paygoldrank;
		public DNetDiscountshop discountshop;

		// 宠物合成 / 兑换
		public DNetConvert convert;
		public DNetFuse petfuse;

		// 试炼塔
		public DNetTower tower;
		public DNetStageAward stageaward;
		public DNetTowerank towerank;
		public DNetMatchaward matchaward;
		public string towertips;

		// 魔神
		public DNetGhost ghost;
		public DNetGhostMap gmap;
		public DNetptRanking ptRanking;
		public DNetRankReward rankreward;
		public DNetPackage package;

		// 召唤活动
		public DNetRankGacha rankgacha;
		public DNetFevergacha fevergacha;
		public DNetStageGacha stagegacha;
		public DNetPlusGacha plusgacha;
		public DNetgrlist grlist;

		// 公会 / 公会战
		public DNetGuild guild;
		public DNetGuild glist;
		public DNetGuild guserslist;
		public DNetGuildApply gapply;
		public DNetGuildSearch searchguild;
		public DNetGuildShop guildshop;
		public DNetGuildDefense gdefense;
		public DNetGwaruserdek gwaruserdek;
		public DNetGwaruserdef gwaruserdef;
		public RDGuildWar.DNetGuildWar guildwar;
		public RDGuildWarMember.DNetGuildWarMember gwarusers;
		public DNetGwardek gwardek;
		public DNetGwardek gwardef;
		public DNetGwarrecord gwarrecord;
		public DNetGwarcont gwarcont;
		public DNetGuildranking guildranking;
		public DNetGwarweekawd gwarweekawd;
		public DNetGuildpkres guildpkres;

		// 支付订单: o 订单号, d 商品, i 币种/交易号, p 金额, s 商品ID, c 标志
		public class Palipay
		{
			public string o;
			public string d;
			public string i;
			public string p;
			public string s;
			public int c;
		}
	}
}
