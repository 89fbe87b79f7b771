/*
 * Abstract base window on RgContainer. Init applies the scale effect, CloseWin is an empty hook,
 * and showScale starts at 0.8, tweens to 1.2 after 0.2 s, then to 1 after another 0.2 s.
 */
using UnityEngine;

namespace com.rg.VeldeTor
{
	public abstract class UWin : RgContainer 
	{
		protected UWin()
		{
		}

		public virtual void Init(UMain _uMain) 
		{
			UtilUI.SetWinScaleEffect( this, null );
		}
		
		public virtual void CloseWin(UnityEngine.GameObject _go)
		{
		}

		public virtual void showScale( RgContainer _container )
		{
			_container.SetScale( 0.8f );

			RegisterDelay( ()=>{

				_container.SetTweenTowardScale( 1.2f, 0.2f, UITweener.Style.Once );

				RegisterDelay( ()=>{

					_container.SetTweenTowardScale( 1f, 0.1f, UITweener.Style.Once );

				}, 0.2f );

			}, 0.2f );
		}
    }
}
