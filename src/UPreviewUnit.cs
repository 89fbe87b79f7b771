using UnityEngine;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Title show: the player's leader unit with its name over a cover; a tap closes it.
	/// </summary>
	public class UPreviewUnit : RgContainer
	{
		public UMain mRt;

		public void Init(UMain _uMain)
		{
			mRt = _uMain;
			SetPanel(false);
			UtilUI.CreateCoverLayer(this, 0x000000B0u).GetEventLis(false, true).onClick += (GameObject _go) => { mRt.RemovePreviewUnit(); };
			RDUnit tUnit = Dt.inst.dPetTest != null ? Dt.inst.dPetTest.unitList.Find(u => u.leader) : null;
			if (tUnit == null)
			{
				return;
			}
			UtilIcon.GetUnitIcon(tUnit, this, 0, 40, 2, 1.5f);
			RgCreator.CreateText(this, tUnit.name, 0, -60, 2, 28);
		}
	}
}
