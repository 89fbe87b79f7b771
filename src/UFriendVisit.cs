using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// The bar shown while visiting a friend's home (EHomeScene.friendHome): the friend's units
	/// (UWinPet shows Dt.dFriendHome) and the way back to the own town and to the window the visit
	/// started from (Cf.RETURN_TYPE).
	/// </summary>
	public class UFriendVisit : RgContainer
	{
		public UMain mRt;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			RgContainer tBar = RgCreator.CreateContainer(this, "mVisitBar", 0, 280, 1);
			tBar.RegulateAdapter(UIWidget.Pivot.Top);
			RgSprite tBg = RgCreator.CreateSprite(tBar, "externalNGUI/Atlas/Base/Base", "panel_bg_18", 0, 0, 0);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetWH(600, 50);
			int tNum = Dt.inst.dFriendHome != null ? Dt.inst.dFriendHome.ts.Count : 0;
			RgCreator.CreateText(tBar, Lang.inst().Get(2, 217) + " " + tNum, -200, 0, 2, 20, UIWidget.Pivot.Left);

			RgSprite tPet = RgCreator.CreateSprite(this, "externalNGUI/Atlas/Base/Base", "home_btn_shishen", -380, -250, 2);
			tPet.RegulateAdapter(UIWidget.Pivot.BottomLeft);
			tPet.GetEventLis().onClick += PetClick;

			RgSprite tBack = RgCreator.CreateSprite(this, "externalNGUI/Atlas/Base/Base", "close_btn", 430, 280, 2);
			tBack.RegulateAdapter(UIWidget.Pivot.TopRight);
			tBack.GetEventLis().onClick += BackClick;
		}

		void PetClick(GameObject _go)
		{
			mRt.RemoveFriendVisit();
			mRt.UpdateUBg();
			mRt.UpdateWinPet();
		}

		/// <summary>回自己的主城</summary>
		void BackClick(GameObject _go)
		{
			EHomeScene.friendHome = false;
			mRt.RemoveFriendVisit();
			UWinChat.OtherUIActive(true, mRt);
			ULoading.BeginLoadScene(RDScene.Home);
			mRt.uLoading.ifError = false;
			if (Cf.RETURN_TYPE == Cf.ReturnEntranceType.WinChart)
			{
				mRt.UpdateWinChat();
			}
			else
			{
				mRt.UpdateUWinFriend();
			}
		}
	}
}
