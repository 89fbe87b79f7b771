using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 解析服务端回复: JSON -> RgModel -> 检查状态 -> 按 ac (ac=action 时按 key) 交给 RgDataGet.Set*
	public static class RgDataDecode
	{
		public delegate void Handler(UMain _uMain, RgModel _data, int _actionCode);

		// 会话失效 (RgNetwork.CSErrorCode)
		private const int STATUS_SESSION = (int)RgNetwork.CSErrorCode.Error_301;

		// 回复处理表: ac, 或 ac=action 时的 key. 不在表里的 (w1 f9 v1 skilltrees ...) 只做通用处理.
		private static readonly Dictionary<string, Handler> mHandlers = new Dictionary<string, Handler>
		{
			// 网关 / 账号 / 登录 / 主城
			{ "getGateway", RgDataGet.SetGateway },
			{ "server", RgDataGet.SetServerList },
			{ "updev", RgDataGet.SetDevToken },
			{ "movedev", RgDataGet.SetMoveDevToken },
			{ "giveupbydevice", RgDataGet.SetDeleteAccount },
			{ "login", RgDataGet.SetLogin },
			{ "getName", RgDataGet.SetReName },
			{ "home", RgDataGet.SetHome },
			{ "guide", RgDataGet.SetGuide },
			{ "a2", RgDataGet.SetReName },
			{ "a3", RgDataGet.SetDeviceMoveCode },
			{ "h3", RgDataGet.SetReplaceHead },
			{ "h5", RgDataGet.SetSelectLevesOrCity },
			{ "h6", RgDataGet.SetExchangeAward },
			{ "h8", RgDataGet.SetActionH8 },
			{ "v2", RgDataGet.SetActionV2 },
			// 建筑
			{ "b1", RgDataGet.SetActionB1 },
			{ "b2", RgDataGet.SetActionB2 },
			{ "b3", RgDataGet.SetLvUpResult },
			{ "b4", RgDataGet.SetBuyPetBoxSuc },
			// 召唤 / 扭蛋
			{ "summon", RgDataGet.SetSummon },
			{ "c1", RgDataGet.SetSummon },
			{ "rankgacha", RgDataGet.SetSummonRankGacha },
			{ "fevergacha", RgDataGet.SetSummonFevergacha },
			{ "stagegacha", RgDataGet.SetSummonStepRiser },
			{ "plusgacha", RgDataGet.SetSummonTreasure },
			{ "u1", RgDataGet.SetSummonGachaAward },
			{ "u2", RgDataGet.SetSummonGachaAward },
			{ "u3", RgDataGet.SetSummonGachaAward },
			{ "u4", RgDataGet.SetSummonGachaAward },
			{ "pub", RgDataGet.SetTavern },
			{ "h2", RgDataGet.SetTavern },
			// 宠物 / 符文 / 精华
			{ "d1", RgDataGet.SetActionD1 },
			{ "d2", RgDataGet.SetActionD2 },
			{ "d3", RgDataGet.SetActionD3 },
			{ "e1", RgDataGet.SetPetStrength },
			{ "e2", SetEvolveOrStrength },
			{ "i1", RgDataGet.SetRuneSet },
			{ "i2", RgDataGet.SetRuneRemove },
			{ "i3", RgDataGet.SetRuneSale },
			{ "i4", RgDataGet.SetRuneStrength },
			{ "image", RgDataGet.SetImage },
			{ "essence", RgDataGet.SetCompound },
			{ "h1", RgDataGet.SetCompound },
			{ "petfuse", RgDataGet.SetPetFuse },
			{ "r1", RgDataGet.SetPetFuse },
			{ "convert", RgDataGet.SetPetResolve },
			{ "r2", RgDataGet.SetPetResolve },
			{ "r3", RgDataGet.SetPetResolve },
			{ "r4", RgDataGet.SetPetResolve },
			{ "n1", RgDataGet.SetActionN1 },
			// 关卡 / 战斗
			{ "map", RgDataGet.SetMap },
			{ "friendpet", RgDataGet.SetFriendpet },
			{ "f3", RgDataGet.SetActionF3 },
			{ "f4", RgDataGet.SetActionF4 },
			{ "f7", RgDataGet.SetActionF7 },
			{ "f1", RgDataGet.SetFightResult },
			{ "f2", RgDataGet.SetFightResult },
			{ "f6", RgDataGet.SetFightResult },
			{ "f8", RgDataGet.SetFightResult },
			{ "g1", RgDataGet.SetFightResult },
			{ "g4", RgDataGet.SetFightResult },
			{ "g5", RgDataGet.SetFightResult },
			// 竞技场
			{ "pvp", RgDataGet.SetPVP },
			{ "pvpsys", RgDataGet.SetPVPSys },
			{ "fdefence", RgDataGet.SetFriendDef },
			{ "g2", RgDataGet.SetUpdatePVPUser },
			{ "g6", RgDataGet.SetActionG6 },
			{ "g7", RgDataGet.SetActionG7 },
			{ "g8", RgDataGet.SetActionG8 },
			{ "g9", RgDataGet.SetActionG8 },
			{ "g10", RgDataGet.SetActionG8 },
			// 试炼塔
			{ "tower", RgDataGet.SetShilianta },
			{ "stageaward", RgDataGet.SetShilianta },
			{ "towerank", RgDataGet.SetShilianta },
			{ "matchaward", RgDataGet.SetShilianta },
			{ "towertips", RgDataGet.SetShilianta },
			{ "q1", RgDataGet.SetShilianta },
			{ "q2", RgDataGet.SetShilianta },
			// 魔神
			{ "ghost", RgDataGet.SetGhostCome },
			{ "t1", RgDataGet.SetGhostCome },
			{ "t3", RgDataGet.SetGhostCome },
			{ "t2", RgDataGet.SetGhostDrop },
			{ "t4", RgDataGet.SetActionT4 },
			{ "t5", RgDataGet.SetActionT5 },
			{ "t6", RgDataGet.SetActionT6 },
			{ "gmap", RgDataGet.SetMapMoShenIcon },
			{ "ptRanking", RgDataGet.SetGhostPtRanking },
			{ "rankreward", RgDataGet.SetGhostAwardRanking },
			// 商店
			{ "honorshop", RgDataGet.SetHonorShop },
			{ "j4", RgDataGet.SetActionJ4 },
			{ "j5", RgDataGet.SetActionJ5 },
			{ "j6", RgDataGet.SetActionJ6 },
			{ "magicshop", RgDataGet.SetMagicshop },
			{ "j1", RgDataGet.SetMagicshop },
			{ "j2", RgDataGet.SetMagicshop },
			{ "j3", RgDataGet.SetMagicshop },
			// 任务 / 邮件 / 聊天
			{ "task", RgDataGet.SetAllTask },
			{ "k1", RgDataGet.SetTask },
			{ "k2", RgDataGet.SetTask },
			{ "k3", RgDataGet.SetTask },
			{ "w2", RgDataGet.SetActionW2 },
			{ "mail", RgDataGet.SetMail },
			{ "k4", RgDataGet.SetMail },
			{ "k5", RgDataGet.SetMail },
			{ "k7", RgDataGet.SetTextMail },
			{ "k8", RgDataGet.SetTextMail },
			{ "scroll", RgDataGet.SetScroll },
			{ "h4", RgDataGet.SetSetChat },
			{ "running", RgDataGet.SetRunning },
			// 好友
			{ "friendlist", RgDataGet.SetFriendlist },
			{ "friendinvite", RgDataGet.SetFriendinvite },
			{ "friendadd", RgDataGet.SetFriendadd },
			{ "fhome", RgDataGet.SetFriendHome },
			{ "l1", RgDataGet.SetActionL1 },
			{ "l2", RgDataGet.SetActionL2 },
			{ "l3", RgDataGet.SetActionL3 },
			{ "l4", RgDataGet.SetActionL4 },
			{ "l5", RgDataGet.SetActionL5 },
			{ "l6", RgDataGet.SetActionL6 },
			{ "l7", RgDataGet.SetActionL7 },
			// 公会 / 公会战
			{ "ctb", RgDataGet.SetCtb },
			{ "searchguild", RgDataGet.SetSearchguild },
			{ "m2", RgDataGet.SetSearchguild },
			{ "m4", RgDataGet.SetSearchguild },
			{ "m5", RgDataGet.SetSearchguild },
			{ "guildshop", RgDataGet.SetGuildShop },
			{ "m13", RgDataGet.SetGuildShop },
			{ "guild", RgDataGet.SetGuildData },
			{ "m3", RgDataGet.SetGuildData },
			{ "guserslist", RgDataGet.SetGuserslist },
			{ "m6", RgDataGet.SetGuserslist },
			{ "m7", RgDataGet.SetGuserslist },
			{ "m8", RgDataGet.SetGuserslist },
			{ "m10", RgDataGet.SetGuserslist },
			{ "m11", RgDataGet.SetGuserslist },
			{ "gapply", RgDataGet.SetGApply },
			{ "m14", RgDataGet.SetGApply },
			{ "m1", RgDataGet.SetActionM1 },
			{ "m9", RgDataGet.SetActionM9 },
			{ "m12", RgDataGet.SetActionM12 },
			{ "m15", RgDataGet.SetActionM15 },
			{ "guildwar", RgDataGet.SetGuildWarMap },
			{ "gdefense", RgDataGet.SetGDefense },
			{ "gwaruserdek", RgDataGet.SetGDefense },
			{ "gwaruserdef", RgDataGet.SetGDefense },
			{ "s1", RgDataGet.SetGDefense },
			{ "gwarusers", RgDataGet.SetWarMember },
			{ "s2", RgDataGet.SetActionS2 },
			{ "s3", RgDataGet.SetActionS3 },
			{ "s4", RgDataGet.SetActionS4 },
			{ "s5", RgDataGet.SetActionS5 },
			{ "s6", RgDataGet.SetActionS6 },
			{ "gwardek", RgDataGet.SetGfMessage },
			{ "gwardef", RgDataGet.SetGfMessage },
			{ "gwarrecord", RgDataGet.SetGfMessage },
			{ "gwarcont", RgDataGet.SetGfMessage },
			{ "guildranking", RgDataGet.SetGfMessage },
			{ "gwarweekawd", RgDataGet.SetGfMessage },
			// 活动
			{ "signin", RgDataGet.SetSignin },
			{ "o8", RgDataGet.SetActionO8 },
			{ "plutus", RgDataGet.SetZhaocaimao },
			{ "o1", RgDataGet.SetZhaocaimao },
			{ "online", RgDataGet.SetOnline },
			{ "o2", RgDataGet.SetOnline },
			{ "timing", RgDataGet.SetTiming },
			{ "o3", RgDataGet.SetTiming },
			{ "levelup", RgDataGet.SetActLevelup },
			{ "o4", RgDataGet.SetActLevelup },
			{ "dayline", RgDataGet.SetActLiBao },
			{ "o5", RgDataGet.SetActLiBao },
			{ "growth", RgDataGet.SetActivityGrowth },
			{ "o10", RgDataGet.SetActivityGrowth },
			{ "o11", RgDataGet.SetActivityGrowth },
			{ "firstpaybag", RgDataGet.SetFirstPayBag },
			{ "o12", RgDataGet.SetFirstPayBag },
			{ "o13", RgDataGet.SetActionO13 },
			{ "o14", RgDataGet.SetActionO14 },
			{ "o15", RgDataGet.SetActionO15 },
			{ "paycard", RgDataGet.SetPayCard },
			{ "share", RgDataGet.SetShare },
			{ "o16", RgDataGet.SetShare },
			{ "saleact", RgDataGet.SetSaleact },
			{ "dailypay", RgDataGet.SetDailypay },
			{ "o17", RgDataGet.SetDailypay },
			{ "paygoldrank", RgDataGet.SetPaygoldrank },
			{ "discountshop", RgDataGet.SetDiscountshop },
			{ "o18", RgDataGet.SetActionO18 },
			// 充值
			{ "payratio", RgDataGet.SetPayratio },
			{ "payQuery", RgDataGet.SetPayratio },
			{ "p2", RgDataGet.SetPayratio },
			{ "p4", RgDataGet.SetPayratioForAndroid },
		};

		// e2 由进化界面和强化界面都会发送
		private static void SetEvolveOrStrength(UMain _uMain, RgModel _data, int _actionCode)
		{
			if (_uMain.uWinPetEvolution != null)
			{
				RgDataGet.SetPetEvolve(_uMain, _data, _actionCode);
			}
			else
			{
				RgDataGet.SetPetStrength(_uMain, _data, _actionCode);
			}
		}

		// "&a=1&key=b1&c=2" 中取 _name 的值
		private static string GetParam(string _param, string _name)
		{
			foreach (string tPair in _param.Split('&'))
			{
				int tIdx = tPair.IndexOf('=');
				if (tIdx > 0 && tPair.Substring(0, tIdx) == _name)
				{
					return tPair.Substring(tIdx + 1);
				}
			}
			return string.Empty;
		}

		public static void DecodeHttp(UMain _uMain, Dictionary<object, object> _request)
		{
			string tAc = (string)_request[RgNetwork.REQUEST_AC];
			string tParam = _request.ContainsKey(RgNetwork.REQUEST_PARAM) ? (string)_request[RgNetwork.REQUEST_PARAM] : string.Empty;
			int tActionCode = (int)_request[RgNetwork.REQUEST_ACTTION_CODE];
			string tKey = GetParam(tParam ?? string.Empty, RgNetwork.REQUEST_KEY);
			string tName = (tAc == "action") ? tKey : tAc;

			Handler tHandler;
			mHandlers.TryGetValue(tName, out tHandler);

			// 网络错误
			if (_request.ContainsKey(RgNetwork.REQUEST_ERROR))
			{
				UtilG.LogWarning("请求失败 ac=" + tAc + " key=" + tKey + " error=" + _request[RgNetwork.REQUEST_ERROR]);
				Retry(_uMain, tAc, tParam, tActionCode, tHandler);
				return;
			}

			RgModel tModel = null;
			string tText = _request.ContainsKey(RgNetwork.REQUEST_DATA) ? (string)_request[RgNetwork.REQUEST_DATA] : null;
			try
			{
				if (!string.IsNullOrEmpty(tText))
				{
					tModel = LitJson.JsonMapper.ToObject<RgModel>(tText);
				}
			}
			catch (Exception e)
			{
				UtilG.LogError("回复解析失败 ac=" + tAc + " key=" + tKey + ": " + e.Message);
			}
			if (tModel == null)
			{
				// 网关回复可以为空; 其它请求提示错误
				if (tAc == "getGateway")
				{
					RgDataGet.SetGateway(_uMain, null, tActionCode);
				}
				else if (_uMain != null)
				{
					ShowError(_uMain, "-1");
				}
				return;
			}
			if (tModel.key == null)
			{
				tModel.key = tKey;
			}

			// 服务端报错: 提示并停止
			if (tModel.STATUS == STATUS_SESSION)
			{
				tModel.er = STATUS_SESSION.ToString();
			}
			if (!string.IsNullOrEmpty(tModel.er))
			{
				if (_uMain != null)
				{
					ShowError(_uMain, tModel.er);
				}
				return;
			}

			if (tHandler != null)
			{
				tHandler(_uMain, tModel, tActionCode);
			}
			else
			{
				UtilG.Log("回复没有处理方法 ac=" + tAc + " key=" + tKey);
			}
			// 符文/召唤任务框 (guidearea1/2) 可以随任何回复 (主城, 召唤, 装符文) 来: 按 h8 的处理方法更新
			if (_uMain != null && tName != "h8" && (tModel.guidearea1 != null || tModel.guidearea2 != null))
			{
				RgDataGet.SetActionH8(_uMain, new RgModel() { guidearea1 = tModel.guidearea1, guidearea2 = tModel.guidearea2 }, tActionCode);
			}
			// 每个回复里的 cub 都刷新玩家信息 (在处理方法之后, 处理方法要比较新旧 cub)
			if (_uMain != null)
			{
				RgDataGet.SetPreProcess(_uMain, tModel, tActionCode);
			}
		}

		private static void ShowError(UMain _uMain, string _er)
		{
			if (_uMain.uNetwork == null)
			{
				_uMain.AddNetwork();
			}
			RgDataGet.SetNetworkError(_uMain, new RgModel() { er = _er }, 0);
		}

		// 网络不通: 网关直接继续, 有处理方法的请求稍后重发, 其余放弃
		private static void Retry(UMain _uMain, string _ac, string _param, int _actionCode, Handler _handler)
		{
			if (_ac == "getGateway")
			{
				RgDataGet.SetGateway(_uMain, null, _actionCode);
				return;
			}
			// 轮询的请求 (scroll running towertips) 下次自然会再发
			if (_handler == null || _uMain == null || _ac == "scroll" || _ac == "running" || _ac == "towertips")
			{
				return;
			}
			// SendHttpInteral 会再加一次 rksdkid
			int tIdx = _param.LastIndexOf("&rksdkid=");
			string tParam = tIdx >= 0 ? _param.Substring(0, tIdx) : _param;
			if (_uMain.uNetwork == null)
			{
				_uMain.AddNetwork();
			}
			_uMain.uNetwork.NetworkReconnection2(() =>
			{
				RgNetwork.SendHttp(_uMain, _ac, tParam, _actionCode);
			}, 3f);
		}
	}
}
