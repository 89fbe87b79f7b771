using System;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// Loads one asset through the game's asset manager for the object it sits on and hands it
	// to the callback (as _params[0]); dropped if the object is gone by then.
	public class EAsyncLoad : MonoBehaviour
	{
		public static EAsyncLoad Create(GameObject _go, string _path, Type _type, MDele.MCallbackParams _callback)
		{
			EAsyncLoad tLoad = _go.AddComponent<EAsyncLoad>();
			RgAsset.Ref tRef = RgAsset.instance.GetRef(_path, _type, AssetType.Particle);
			tRef.autoRgDispose = false;
			tRef.autoSysDispose = true;
			tRef.RegisterListener(RgAsset.ListenerType.End, (RgAsset.Ref _ref) => {
				UnityEngine.Object tAsset = _ref.GetAsset(true);
				_ref.Release();
				if (tLoad == null) return;
				Destroy(tLoad);
				_callback(tAsset);
			});
			tRef.BeginLoad();
			return tLoad;
		}
	}
}
