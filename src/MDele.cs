/*
 * Declares callback delegate types with no argument, a bool, float, GameObject, object, params
 * array, RgAsset.Ref, RgResult, or RgResult with params, plus one returning IEnumerator.
 */
using UnityEngine;
using System.Collections;

namespace com.rg.VeldeTor
{
	public class MDele
	{
		public delegate void MCallback();
		public delegate void MCallbackBoolean (bool _bool);
		public delegate void MCallbackFloat (float _float);
		public delegate void MCallbackGo (GameObject _go);
		public delegate void MCallbackObj (object _obj);
		public delegate void MCallbackParams (params object[] _params);
		public delegate void MCallbackRef(RgAsset.Ref _ref);
		public delegate void MCallbackResult (RgResult _result);
		public delegate void MCallbackResultParams (RgResult _result, params object[] _params);
		public delegate IEnumerator MCallbackReturnIEnumerator ();
	}
}
