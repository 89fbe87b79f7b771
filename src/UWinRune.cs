using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Rune management beside UWinPet's rune tab: the six rune slots of the selected unit, the rune
	/// bag (filtered by slot, curRuneStyle 0 = all) and a board per rune to equip, remove, sell or
	/// strengthen it (action i1 / i2 / i3 / i4; replies SetRuneSet / Remove / Sale / Strength).
	/// </summary>
	public class UWinRune : RgContainer
	{
		/// <summary>bag filter: 0 all, else RDRune.RuneIdx</summary>
		public static int curRuneStyle = 0;

		public UMain mRt;
		public List<RgContainer> mRuneItemList;
		public int selectRuneId;
		/// <summary>last strengthening succeeded</summary>
		public bool victory;

		RgContainer mWinCont;
		RgContainer mPetCont;
		RgContainer mBagCont;
		RgContainer mBoard;
		RgLabel mBagNum;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			mWinCont = RgCreator.CreateContainer(this, "mWinCont", 230, -20, 1);
			mWinCont.SetPanel(false);
			RgSprite tBg = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "panel_bg_2", 0, 0, 0);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(440, 520);
			mBagNum = RgCreator.CreateText(mWinCont, string.Empty, 180, 235, 2, 18, UIWidget.Pivot.Right);
			UpdatePetRune();
			RuneItemBtn();
		}

		/// <summary>选中的式神 (拜访好友时是好友的)</summary>
		RDUnit GetUnit()
		{
			List<RDUnit> tList = EHomeScene.friendHome ? (Dt.inst.dFriendHome != null ? Dt.inst.dFriendHome.ts : null)
				: (Dt.inst.dPetTest != null ? Dt.inst.dPetTest.unitList : null);
			if (mRt.uWinPet == null || tList == null)
			{
				return null;
			}
			return tList.Find(u => u.id == mRt.uWinPet.selectUnitID);
		}

		/// <summary>选中式神的六个符文槽</summary>
		public void UpdatePetRune()
		{
			mPetCont = UtilG.Destory(mPetCont);
			mPetCont = RgCreator.CreateContainer(mWinCont, "mPetCont", 0, 130, 1);
			RDUnit tUnit = GetUnit();
			for (int i = 1; i <= 6; i++)
			{
				float tAngle = (90f - (i - 1) * 60f) * 0.01745329f;
				float tX = Mathf.Cos(tAngle) * 90f, tY = Mathf.Sin(tAngle) * 90f;
				RDRune tRune = tUnit != null ? tUnit.runeList.Find(r => (int)r.runeIdx == i) : null;
				if (tRune == null)
				{
					RgCreator.CreateSprite(mPetCont, "externalNGUI/Atlas/IconRune/IconRune", "rune_empty_" + i, tX, tY, 1);
					continue;
				}
				UtilIcon.GetRuneItem2(mPetCont, tRune, tX, tY, 1, PetRuneClick, tRune, true, 0, null, true);
			}
		}

		/// <summary>背包里符文的数量</summary>
		public void UpdateBagRuneData()
		{
			mBagNum.Text = (Dt.inst.dRune != null ? Dt.inst.dRune.runeList.Count : 0) + "";
		}

		/// <summary>筛选按钮和符文列表</summary>
		public void RuneItemBtn()
		{
			for (int i = 0; i <= 6; i++)
			{
				RgSprite tBtn = RgCreator.CreateSprite(mWinCont, "externalNGUI/Atlas/Base/Base", "rune_tab_" + i, -180 + i * 60, 10, 2);
				UIEventListener tLis = tBtn.GetEventLis();
				tLis.parameter = i;
				tLis.onClick += (GameObject _go) => { UpdateRuneList((int)RgView.GetListener(_go).parameter); };
			}
			UpdateBagRuneData();
			UpdateRuneList(curRuneStyle);
		}

		/// <summary>背包符文列表 (_style: 0 全部, 否则只列该槽位)</summary>
		public void UpdateRuneList(int _style)
		{
			curRuneStyle = _style;
			mBagCont = UtilG.Destory(mBagCont);
			mBagCont = RgCreator.CreateContainer(mWinCont, "mBagCont", -170, -50, 1);
			mRuneItemList = new List<RgContainer>();
			// 拜访好友: 不列自己的背包
			if (Dt.inst.dRune == null || EHomeScene.friendHome)
			{
				return;
			}
			int tIdx = 0;
			foreach (RDRune tRune in Dt.inst.dRune.runeList)
			{
				if (_style != 0 && (int)tRune.runeIdx != _style)
				{
					continue;
				}
				mRuneItemList.Add(UtilIcon.GetRuneItem2(mBagCont, tRune, (tIdx % 5) * 85, -(tIdx / 5) * 85, 1, BagRuneClick, tRune, true, 0, null, true));
				tIdx++;
			}
		}

		void PetRuneClick(GameObject _go)
		{
			ShowBoard((RDRune)RgView.GetListener(_go).parameter, true);
		}

		void BagRuneClick(GameObject _go)
		{
			ShowBoard((RDRune)RgView.GetListener(_go).parameter, false);
		}

		/// <summary>符文信息板: 装备/卸下, 出售, 强化</summary>
		void ShowBoard(RDRune _rune, bool _onPet)
		{
			RemoveBoard();
			selectRuneId = _rune.id;
			mBoard = RgCreator.CreateContainer(this, "mBoard", 0, 0, 20);
			mBoard.SetPanel(false).depth = 20;
			UtilUI.CreateCoverLayer(mBoard, 0x00000080u).GetEventLis(false, false).onClick += (GameObject _go) => { RemoveBoard(); };
			RgSprite tBg = RgCreator.CreateSprite(mBoard, "externalNGUI/Atlas/Base/Base", "panel_bg_7", 0, 0, 1);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(420, 320);
			tBg.GetCollider();
			UtilIcon.GetRuneItem2(mBoard, _rune, -140, 90, 2, null, null, true, 0, null, true);
			RgCreator.CreateText(mBoard, _rune.name, -80, 110, 3, 24, UIWidget.Pivot.Left);
			RgLabel tDesc = RgCreator.CreateText(mBoard, _rune.desc, -80, 75, 3, 18, UIWidget.Pivot.TopLeft);
			tDesc.SetMaxWidth(260);

			RDUnit tUnit = GetUnit();
			if (EHomeScene.friendHome)
			{
				return;
			}
			if (_onPet)
			{
				AddBoardBtn("xiexia", -130, () => {
					RgNetwork.SendHttp(mRt, "action", "&key=i2&a=" + tUnit.id + "&b=" + _rune.id, 0);
				});
			}
			else
			{
				if (tUnit != null)
				{
					AddBoardBtn("zhuangbei", -130, () => {
						RgNetwork.SendHttp(mRt, "action", "&key=i1&a=" + tUnit.id + "&b=" + _rune.id, 0);
					});
				}
				AddBoardBtn("chushou", 0, () => {
					RgNetwork.SendHttp(mRt, "action", "&key=i3&a=" + _rune.id, _rune.salePrice);
				});
			}
			AddBoardBtn("qianghua", 130, () => {
				RgNetwork.SendHttp(mRt, "action", "&key=i4&a=" + _rune.id + (_onPet ? "&b=" + tUnit.id : string.Empty), 0);
			});
		}

		void AddBoardBtn(string _text, float _x, MDele.MCallback _click)
		{
			RgSprite tBtn = RgCreator.CreateSprite(mBoard, "externalNGUI/Atlas/Base/Base", "bg_3", _x, -110, 2);
			RgCreator.CreateSprite(mBoard, "externalNGUI/Atlas/Text/Text", _text, _x, -110, 3);
			tBtn.GetEventLis().onClick += (GameObject _go) => { _click(); };
		}

		public void RemoveBoard()
		{
			mBoard = UtilG.Destory(mBoard);
		}

		/// <summary>引导: 直接打开式神身上符文的强化</summary>
		public void RuneStrength(RDRune _rune)
		{
			ShowBoard(_rune, true);
		}

		/// <summary>强化成功: 刷新槽位和列表</summary>
		public void Rune()
		{
			UpdatePetRune();
			UpdateBagRuneData();
			UpdateRuneList(curRuneStyle);
		}

		/// <summary>强化结果: 新数据的信息板和成功/失败的提示</summary>
		public void StrengthEffect(RDRune _rune)
		{
			RDUnit tUnit = GetUnit();
			ShowBoard(_rune, tUnit != null && tUnit.runeList.Exists(r => r.id == _rune.id));
			RgSprite tEffect = RgCreator.CreateSprite(mBoard, "externalNGUI/Atlas/Text/Text", victory ? "qianghuachenggong" : "qianghuashibai", 0, 20, 5);
			tEffect.SetScale(0.5f);
			tEffect.SetTweenTowardScale(1f, 0.3f, UITweener.Style.Once);
		}
	}
}
