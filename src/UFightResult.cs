using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 战斗结算界面: 胜负, 本场奖励 (Dt.dReceive), 出战单位, 借用好友宠物时可加好友, 任务宝箱奖励, 返回
	public class UFightResult : RgContainer
	{
		public UMain mRt;
		private RgContainer mCont;
		private RgContainer mTaskBoxCont;
		private RgContainer mFriendCont;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			bool tWin = Dt.inst.isWinOrLoser != World.Result.Lose;	// 扫荡 (没打) 也算胜利
			mCont = UtilG.Destory(mCont);
			mCont = RgCreator.CreateContainer(this, "mFightResultCont", 0f, 0f, 0, 0f);
			mCont.SetPanel(false).depth = 5;
			UtilUI.CreateCoverLayer(mCont, 0xaau);

			RgCreator.CreateSprite(mCont, "externalNGUI/Atlas/Text/Text", tWin ? "shengli_2" : "shibai_2", 0f, 250f, 6, UIWidget.Pivot.Center, 0f);
			RgSprite tBg = RgCreator.CreateSprite(mCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0f, -10f, 2, UIWidget.Pivot.Center, 0f);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(700f, 420f);

			// 奖励
			RDReceive tReceive = Dt.inst.dReceive;
			if (tWin && tReceive != null) {
				float tX = -260f;
				AddReward("gem_icon", tReceive.g, ref tX);
				AddReward("silver_icon", tReceive.s, ref tX);
				AddReward("crystal_icon", tReceive.p, ref tX);
				AddReward("start_icon", tReceive.h, ref tX);
				AddReward("icon_fight", tReceive.pvp, ref tX);
				AddReward("exp_icon", Dt.inst.dGetpt, ref tX);
				// 掉落: 精华和道具
				foreach (RDEssence tEss in tReceive.essence) {
					AddDrop(tEss.id, tEss.num, ref tX);
				}
				foreach (RDItem tItem in tReceive.item) {
					AddDrop(tItem.id, tItem.count, ref tX);
				}
			}

			// 出战单位, 借来的好友宠物可以加好友
			List<RDUnit> tTeam = Dt.inst.chooseFightResultTeamer;
			float tUnitX = -(tTeam.Count - 1) * 55f;
			foreach (RDUnit tUnit in tTeam) {
				UtilIcon.GetUnitIconImage(tUnit, mCont, tUnitX, 0f, 6, 0.8f, 0, null, null, false);
				if (tUnit.isFrd) {
					AddFriendBtn(tUnit, tUnitX);
				}
				tUnitX += 110f;
			}

			RgSprite tBtn = RgCreator.CreateSprite(mCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, -170f, 6, UIWidget.Pivot.Center, 0f);
			RgCreator.CreateSprite(mCont, "externalNGUI/Atlas/Text/Text", "fanhui", 0f, -170f, 7, UIWidget.Pivot.Center, 0f);
			tBtn.GetEventLis(true, true, null).onClick += OnReturn;
			UtilUI.SetWinScaleEffect(mCont);
			// 竞技场胜利: 奖励界面 (排名和积分的变化, pvp 1)
			if (tWin && (Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVP || Dt.inst.mapOrCity == Cf.MapOrCityEnum.PVPB)) {
				mRt.UpdateWinFightResultAward();
			}
		}

		private void AddReward(string _icon, int _count, ref float _x)
		{
			if (_count <= 0) {
				return;
			}
			RgSprite tIcon = RgCreator.CreateSprite(mCont, "externalNGUI/Atlas/Base/Base", _icon, _x, 120f, 6, UIWidget.Pivot.Center, 0f);
			tIcon.SetScale(0.7f);
			RgCreator.CreateText(mCont, "NGUI/Font/num", _count.ToString(), _x + 30f, 120f, 6, 25, UIWidget.Pivot.Left);
			_x += 130f;
		}

		private void AddDrop(int _id, int _count, ref float _x)
		{
			RDItem tItem = new RDItem();
			tItem.id = _id;
			UtilIcon.GetItemIcon(mCont, tItem, _x, 120f, 6, true, 0.5f, true);
			RgCreator.CreateText(mCont, "NGUI/Font/num", _count.ToString(), _x + 30f, 120f, 6, 25, UIWidget.Pivot.Left);
			_x += 130f;
		}

		private void AddFriendBtn(RDUnit _unit, float _x)
		{
			foreach (RDFriend.RDFriendpet tPet in Dt.inst.dFriendPet) {
				if (tPet.unit == null || tPet.unit.id != _unit.id) {
					continue;
				}
				string tUid = tPet.uid;
				mFriendCont = UtilG.Destory(mFriendCont);
				mFriendCont = RgCreator.CreateContainer(mCont, "mFriendCont", _x, -80f, 6, 0f);
				RgSprite tBtn = RgCreator.CreateSprite(mFriendCont, "externalNGUI/Atlas/Base/Base", "bg_3", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
				tBtn.SetScale(0.7f);
				RgCreator.CreateText(mFriendCont, tPet.name, 0f, 0f, 2, 18, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);
				tBtn.GetEventLis(true, true, null).onClick += delegate (GameObject _go) {
					RgNetwork.SendHttp(mRt, "action", "&key=l1&fid=" + tUid, 0);
				};
				return;
			}
		}

		// 加好友请求成功 (RgDataGet.SetActionL1)
		public void AddFriendSuccess()
		{
			mFriendCont = UtilG.Destory(mFriendCont);
			UWinTool.ShowTextPrompt(this, Lang.inst().Get(2, 50));
		}

		// 任务宝箱奖励 (RDItem / RDRune / RDUnit)
		public void TaskBoxData(List<object> _list)
		{
			mTaskBoxCont = UtilG.Destory(mTaskBoxCont);
			mTaskBoxCont = UtilUI.CreateLookMail(this, _list, 0f, 0f, null, null);
		}

		private void OnReturn(GameObject _go)
		{
			UMain tRt = mRt;
			tRt.RemoveFightResult();
			if (World.instance == null || World.instance.policyCenterWe == null) {
				tRt.UpdateWinSelectLevels();	// 扫荡结果: 没有进战斗场景, 回到选关
				return;
			}
			// 新手引导的第一场战斗: 离开结算即完成, 回到主城接着高级召唤 (同 UMain.InitHomeUI)
			bool tGuide = Cf.IS_GUIDE && Cf.GUIDE_STEP == Cf.GuideStep.Step_four_one;
			if (tGuide)
			{
				UGuide.Done(tRt, Cf.GuideStep.Step_four_one);
				Cf.GUIDE_STEP = Cf.GuideStep.Step_three;
				Cf.GUIDE_STEP_IDX = 1;
			}
			Sound.instance.RemoveFightResult();
			Cf.HOMEMENU_TYPE = Cf.BuildEnum.Undefined;
			ULoading.BeginLoadScene(RDScene.Home);
			tRt.uLoading.ifError = true;
			World.instance.Reset();
			tRt.RemoveUFight();
			tRt.RemoveUMenu();
			if (!tGuide && (Dt.inst.mapOrCity == Cf.MapOrCityEnum.Map || Dt.inst.mapOrCity == Cf.MapOrCityEnum.City)) {
				tRt.RemoveInitial();
				tRt.UpdateWorldMap();
			} else {
				tRt.UpdateInitial(false);
			}
		}
	}
}
