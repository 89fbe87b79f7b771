/*
 * Owns one sliced sprite, created hidden and 20 units wider and taller than the screen area;
 * SetCoverColor tints it, and hiding through ShowCover resets the color to the value used at
 * creation.
 */
using UnityEngine;

namespace com.rg.VeldeTor {
	public class UCover : RgContainer{
		#region vars
		private UMain mRt;
		private RgSprite mCover;
		#endregion
		
		#region ui
		public UCover(){
		}
		/// <summary>
		/// Must run before ShowCover, because ShowCover uses mCover without a null check and the
		/// sprite is only created here.
		/// </summary>
		public void Init(UMain _rt){
			
			mRt = _rt;
			
			CreateCover();
			ShowCover(false);
		}
		#endregion
		
		#region internal
		private void CreateCover(){
			mCover = RgCreator.CreateSprite(this, "externalNGUI/Atlas/Base/Base", "bg_white", 0, 0, 0, UIWidget.Pivot.Center);
			mCover.SetStyle(UIBasicSprite.Type.Sliced);
			mCover.SetWH(Cf.screenToAppWidth + 20, Cf.screenToAppHeight + 20);
			mCover.SetColor(0x33);
			mCover.GetCollider();
		}
		public void ShowCover(bool _show){
			if(!_show){
				SetCoverColor(0x33);
			}
			mCover.active = _show;
		}
		public void SetCoverColor(uint _color){
			if(mCover != null){
				mCover.SetColor(_color);
			}
		}
		#endregion
	}
}
