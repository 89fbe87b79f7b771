using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The tutorial overlay that GuideManager drives: a pointing hand with the step's hint over the
	/// window being guided, either blocking the rest of the screen (SetParentObject) or letting
	/// taps through (SetNoCompulsionGuide); a plain input shelter while a scripted move runs
	/// (ShelterGuide); and the guide list from the server (SetGuides).
	/// </summary>
	public class UWinGuide : RgContainer
	{
		const float SHELTER_TIME = 3f;

		public UMain mRt;
		RgContainer mGuideCont;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			UIPanel tPanel = SetPanel(false);
			tPanel.depth = 900;
			tPanel.sortingOrder = 900;
		}

		/// <summary>强制引导: 只能点引导的地方</summary>
		public void SetParentObject(object _obj, Cf.GuideStep _step)
		{
			ShowGuide(_obj, _step, true);
		}

		/// <summary>非强制引导: 点击穿透</summary>
		public void SetNoCompulsionGuide(object _obj)
		{
			ShowGuide(_obj, Cf.GUIDE_STEP, false);
		}

		void ShowGuide(object _obj, Cf.GuideStep _step, bool _block)
		{
			RemoveGuideCont();
			mGuideCont = RgCreator.CreateContainer(this, "mGuideCont", 0, 0, 0);
			if (_block)
			{
				UtilUI.CreateCoverLayer(mGuideCont, 0x0000004Cu).GetCollider();
			}
			RgView tTarget = _obj as RgView;
			Vector3 tPos = tTarget != null && tTarget.tf != null ? tf.InverseTransformPoint(tTarget.tf.position) : Vector3.zero;
			RgSprite tHand = RgCreator.CreateSprite(mGuideCont, "externalNGUI/Atlas/Base/Base", "guide_hand", tPos.x, tPos.y - 60, 2);
			tHand.SetTweenTowardScale(0.85f, 0.5f, UITweener.Style.PingPong);

			object[] tData;
			if (Lang.inst().mGuideData.TryGetValue((int)_step * 10 + 90 + Cf.GUIDE_STEP_IDX, out tData))
			{
				RgSprite tBg = RgCreator.CreateSprite(mGuideCont, "externalNGUI/Atlas/Base/Base", "panel_bg_18", 0, -230, 1);
				tBg.SetStyle(UIBasicSprite.Type.Sliced);
				tBg.SetWH(700, 90);
				RgLabel tText = RgCreator.CreateText(mGuideCont, (string)tData[2], 0, -230, 2, 20);
				tText.SetMaxWidth(660);
			}
			UtilG.Log("UWinGuide step = " + _step + ", idx = " + Cf.GUIDE_STEP_IDX + ", target = " + (tTarget != null ? tTarget.go.name : "" + _obj));
		}

		/// <summary>遮罩: 脚本演出期间屏蔽点击 (之后的引导会替换它)</summary>
		public void ShelterGuide()
		{
			RemoveGuideCont();
			mGuideCont = RgCreator.CreateContainer(this, "mShelterCont", 0, 0, 0);
			RgSprite tCover = UtilUI.CreateCoverLayer(mGuideCont, 0x00000001u);
			tCover.GetCollider();
			RgContainer tCont = mGuideCont;
			tCont.RegisterDelay(() => {
				if (mGuideCont == tCont) RemoveGuideCont();
			}, SHELTER_TIME);
		}

		public void RemoveGuideCont()
		{
			mGuideCont = UtilG.Destory(mGuideCont);
		}

		/// <summary>服务器的引导列表 "id,cond;id,cond"</summary>
		public void SetGuides(string _guides)
		{
			if (Dt.inst.dGuide == null)
			{
				Dt.inst.dGuide = new RDGuide();
			}
			Dt.inst.dGuide.guides = _guides;
			RgDataGet.SetGuideData();
		}
	}
}
