using UnityEngine;

namespace com.rg.VeldeTor
{
	// Takes the finger-gesture messages sent to a 3D object and hands them on.
	public class EEventListener : MonoBehaviour
	{
		public delegate void TapDelegate(TapGesture _gesture, EEventListener _listener);

		public TapDelegate onTap;

		public static EEventListener Get(GameObject _go)
		{
			EEventListener tLis = _go.GetComponent<EEventListener>();
			if (tLis == null) tLis = _go.AddComponent<EEventListener>();
			return tLis;
		}

		void OnTap(TapGesture _gesture)
		{
			if (onTap != null) onTap(_gesture, this);
		}
	}
}
