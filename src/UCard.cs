using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// 技能卡牌: 能量够且主人能放时可用; 玩家点一下选中 (预览, 时间暂停), 再点一下打出; AI 直接打出
	public class UCard
	{
		public Skill dSkill;
		public Unit owner;
		public int ownerId;
		public PolicyCardUser policyCardUser;
		public Dictionary<CardWeight.FactorEnum, CardWeight> weightDic = new Dictionary<CardWeight.FactorEnum, CardWeight>();
		public RgContainer parentView;
		public int idxInMenu;

		private RgContainer mView;
		private RgLabel mCostLabel;
		private RgSprite mMask;
		private int mCost = -1;
		private bool mEnabledByPower;
		private bool mSelected;
		private bool mUsed;
		private bool mDead;
		private float mLockedUntil;

		public static UCard Create(PolicyCardUser _policyCardUser, Unit _owner, Skill _skill)
		{
			_skill.unit = _owner;
			return new UCard { policyCardUser = _policyCardUser, owner = _owner, ownerId = _owner.uid, dSkill = _skill };
		}

		private UMenu menu
		{
			get { return UI.instance.uMain != null ? UI.instance.uMain.uMenu : null; }
		}

		private bool ChkEnabled()
		{
			return mEnabledByPower && !mUsed && !mDead && Time.time >= mLockedUntil
				&& owner != null && owner.aUnit.ChkAlive() && dSkill.CheckCanSelected(owner);
		}

		public bool ChkEnabledByAI()
		{
			return ChkEnabled() && dSkill.sub != null && dSkill.sub.GetTargets(true).Count > 0;
		}

		public void UseCardByAI()
		{
			UseCard();
		}

		private void UseCard()
		{
			if (mUsed || mDead || owner == null || !owner.aUnit.ChkAlive()) {
				return;
			}
			mUsed = true;
			policyCardUser.UpdatePower(this);
			owner.aUnit.AddCardSkill(this);
			owner.mUnit.SetCachedCardCont(this, true);
			if (menu != null) {
				menu.UpdateFightSkill(owner.dUnit.rdunit, policyCardUser.campEnum == DCamp.CampEnum.We);
			}
			UpdateView();
		}

		#region 界面
		public void ShowCardView(RgContainer _parent, int _idx)
		{
			parentView = _parent;
			idxInMenu = _idx;
			mView = UtilG.Destory(mView);
			mView = RgCreator.CreateContainer(_parent, "UCard", 0f, 0f, 1, 0f);
			int tId = dSkill.rdSkill.id;
			RgSprite tBg = RgCreator.CreateSprite(mView, "externalNGUI/Atlas/Fight/Fight", "card_bg", 0f, 0f, 1, UIWidget.Pivot.Center, 0f);
			RgTexture tIcon = RgCreator.CreateTexture(mView, "externalNGUI/Textures/Skill/icon_" + tId, "icon_" + tId, 0f, 8f, 2, UIWidget.Pivot.Center);
			tIcon.SetWH(90f, 90f);
			RgCreator.CreateText(mView, owner.dUnit.rdunit.name, 0f, -58f, 3, 18, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);
			mCostLabel = RgCreator.CreateText(mView, string.Empty, -42f, 52f, 3, 22, UIWidget.Pivot.Center, 0f, 0xFAECBBFFu);
			mCost = -1;
			SetShowByPower(dSkill.rdSkill.consumption);
			mMask = RgCreator.CreateSprite(mView, "externalNGUI/Atlas/Fight/Fight", "bg_white", 0f, 0f, 4, UIWidget.Pivot.Center, 0f);
			mMask.SetWH(110f, 140f);
			mMask.SetColor(0x000000AAu);
			tBg.GetEventLis(true, true, null).onClick += OnClick;
			UpdateView();
		}

		private void OnClick(GameObject _go)
		{
			if (!policyCardUser.usable) {
				return;
			}
			if (!ChkEnabled()) {
				if (mSelected) {
					SetSelectedState(false, false);
				}
				return;
			}
			SetSelectedState(!mSelected, mSelected);
		}

		private void UpdateView()
		{
			if (mMask != null && mMask.tf != null) {
				mMask.active = !ChkEnabled();
			}
		}

		public void SetShowByPower(int _cost)
		{
			if (mCostLabel != null && mCostLabel.tf != null && _cost != mCost) {
				mCost = _cost;
				mCostLabel.Text = _cost.ToString();
			}
		}

		public void SetEnabledByPower(bool _enabled, int _idx)
		{
			mEnabledByPower = _enabled;
			UpdateView();
		}

		public void SetLockedWhenSameUnit(float _time)
		{
			mLockedUntil = Time.time + _time;
			UpdateView();
		}

		// 选中时预览技能范围 (时间暂停), 取消选中时 _use 为真则打出
		public void SetSelectedState(bool _selected, bool _use)
		{
			if (_selected != mSelected) {
				mSelected = _selected;
				UMenu tMenu = menu;
				if (_selected) {
					if (policyCardUser.selectedCard != null && policyCardUser.selectedCard != this) {
						policyCardUser.selectedCard.SetSelectedState(false, false);
					}
					policyCardUser.selectedCard = this;
				} else if (policyCardUser.selectedCard == this) {
					policyCardUser.selectedCard = null;
				}
				if (tMenu != null) {
					tMenu.selectedCard = policyCardUser.selectedCard;
					if (parentView != null && parentView.tf != null) {
						tMenu.UpdateCardDesc(this, _selected);
					}
				}
				if (mView != null && mView.tf != null) {
					mView.Y = _selected ? 20f : 0f;
				}
				PolicyCenter.PreviewSkillEffectSelf(owner, _selected, dSkill);
			}
			if (!_selected && _use) {
				UseCard();
			}
		}

		public void DistroyCardView(int _delay, bool _tween)
		{
			if (mSelected) {
				SetSelectedState(false, false);
			}
			mView = UtilG.Destory(mView);
			mCostLabel = null;
			mMask = null;
		}

		public void SetDestoryCardByDeath()
		{
			mDead = true;
			DistroyCardView(0, false);
		}
		#endregion
	}
}
