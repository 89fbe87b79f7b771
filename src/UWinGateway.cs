/*
 * Gateway window that requests gateway data over HTTP on Init, then hands over to the notice
 * window when asked.
 */
using UnityEngine;
using com.rg.VeldeTor;
namespace com.rg.VeldeTor
{
	public class UWinGateway : UWin
	{
		public UMain mRt;

		public UWinGateway ()
		{
			
		}

		public override void Init(UMain _uMain){
			mRt = _uMain;
			RgNetwork.SendHttp (UI.instance.uMain, "getGateway", "&channel="+TheSDK.instance.GetChannelName()+"&bv="+TheSDK.instance.getVersionCode(),0);
		}

		public void OpenUWinNotice(){
			// Requires Init to have run first, since mRt is only assigned there.
			mRt.UpdateWinNotice ();
			mRt.RemoveWinGateway ();
		}
	}
}
