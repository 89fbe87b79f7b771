using UnityEngine;

namespace com.rg.VeldeTor
{
	public partial class UWinUnderCity : UWin
	{
		/// <summary>当前城市的通关宝箱 (f 为 2 时已开启), 点击提示状态</summary>
		private void AddAwardBox()
		{
			mAwardBoxCont = UtilG.Destory(mAwardBoxCont);
			if (mThisCity == null)
			{
				return;
			}
			mAwardBoxCont = RgCreator.CreateContainer(mWinUnderCity, "mAwardBoxCont", 200, 247, 6);
			bool tOpen = mThisCity.f == "2";
			string tName = tOpen ? "baoxiang_open" : "baoxiang_close";
			RgTexture tBox = RgCreator.CreateTexture(mAwardBoxCont, "externalNGUI/Textures/" + tName, tName, 0, -20, 0, UIWidget.Pivot.Bottom);
			tBox.SetScale(0.45f);
			tBox.GetEventLis().onClick += (GameObject _obj) =>
			{
				UWinTool.ShowTextPrompt(mWinUnderCity, Lang.inst().Get(2, tOpen ? 481 : 482), 10);
			};
		}
	}
}
