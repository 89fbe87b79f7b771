/*
 * Fills the container with one black sliced sprite that is 50 units larger than the app screen in
 * each dimension.
 */
using UnityEngine;
using System;

namespace com.rg.VeldeTor
{
	public class UBg : RgContainer 
	{
		public UMain mRt;

		public UBg(){}

		public void Init(UMain _rt)
		{
			mRt = _rt;
			AddStatic();
		}

		void AddStatic()
		{
			RgSprite tBg =  RgCreator.CreateSprite(this, Cf.mBasePr, "bg_white", 0f, 0f, 0);
			tBg.SetStyle(UIBasicSprite.Type.Sliced);
			tBg.SetColor(0x000000FF);
			tBg.SetWH(Cf.screenToAppWidth + 50f, Cf.screenToAppHeight + 50f);
		}
	}
}
