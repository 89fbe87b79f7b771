using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// General helpers: logging, destroying, layers and value conversions.
	public static class UtilG
	{
		public static bool isBoolDebugLog = true;
		const string APK_KEY = "apkVersionCode";
		static string mClipBoard = string.Empty;

		// ------------------------------------------------ logging

		public static void Log(object _msg, params object[] _args)
		{
			if (!isBoolDebugLog) return;
			Debug.Log(Format(_msg, _args));
		}

		public static void LogWarning(object _msg, params object[] _args)
		{
			Debug.LogWarning(Format(_msg, _args));
		}

		public static void LogError(object _msg, params object[] _args)
		{
			Debug.LogError(Format(_msg, _args));
		}

		static string Format(object _msg, object[] _args)
		{
			string tStr = _msg == null ? "null" : _msg.ToString();
			return _args == null || _args.Length == 0 ? tStr : string.Format(tStr, _args);
		}

		// ------------------------------------------------ objects

		// Destroys a view (its GameObject), a GameObject or a component and returns null, for
		// x = x.Destory() or x = UtilG.Destory(x); an extension, so that a null x is fine too.
		public static T Destory<T>(this T _obj) where T : class
		{
			RgView tView = _obj as RgView;
			if ((object)tView != null) tView.OnDestory();
			else if (_obj as UnityEngine.Object != null) UnityEngine.Object.Destroy(_obj as UnityEngine.Object);
			return null;
		}

		// Puts _tf and everything under it on the layer named _layerName.
		public static void SetTreeLayer(this Transform _tf, string _layerName)
		{
			int tLayer = LayerMask.NameToLayer(_layerName);
			if (_tf == null || tLayer < 0) return;
			SetLayer(_tf, tLayer);
		}

		static void SetLayer(Transform _tf, int _layer)
		{
			_tf.gameObject.layer = _layer;
			foreach (Transform tChild in _tf) SetLayer(tChild, _layer);
		}

		public static RgView GetListener(this GameObject _go)
		{
			return RgView.GetListener(_go);
		}

		// A field-by-field copy of _obj (same type).
		public static object Clone(object _obj)
		{
			if (_obj == null) return null;
			MethodInfo tCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			return tCopy.Invoke(_obj, null);
		}

		public static void GC()
		{
			System.GC.Collect();
			Resources.UnloadUnusedAssets();
		}

		// ------------------------------------------------ conversions

		public static int Int(object _value)
		{
			if (_value == null || _value is DBNull) return 0;
			if (_value is Enum) return Convert.ToInt32(_value);
			string tStr = _value as string;
			if (tStr == null) return (int)Convert.ToDouble(_value, CultureInfo.InvariantCulture);
			int tInt;
			if (int.TryParse(tStr.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out tInt)) return tInt;
			return (int)Float(tStr);
		}

		public static float Float(object _value)
		{
			if (_value == null || _value is DBNull) return 0f;
			string tStr = _value as string;
			if (tStr == null) return Convert.ToSingle(_value, CultureInfo.InvariantCulture);
			float tFloat;
			return float.TryParse(tStr.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out tFloat) ? tFloat : 0f;
		}

		// The value rounded to _digits decimals.
		public static float Float(object _value, int _digits)
		{
			return (float)Math.Round(Float(_value), _digits);
		}

		public static int ConvertToInt32(object _value) { return Int(_value); }
		public static float ConvertToFloat(object _value) { return Float(_value); }

		public static string ConvertToString(object _value)
		{
			return _value == null || _value is DBNull ? string.Empty : _value.ToString();
		}

		// True for true, "true" or a number other than 0.
		public static bool ConvertToBool(object _value)
		{
			if (_value is bool) return (bool)_value;
			string tStr = ConvertToString(_value).Trim();
			bool tBool;
			if (bool.TryParse(tStr, out tBool)) return tBool;
			return Float(tStr) != 0f;
		}

		// For columns holding an enum: 1 (or true) is true, anything else false.
		public static bool ConvertToBoolFromEmun(object _value)
		{
			if (_value is bool) return (bool)_value;
			string tStr = ConvertToString(_value).Trim();
			return tStr == "1" || tStr.Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		// The digits of _str, e.g. "s12" gives "12".
		public static string GetNumbers(string _str)
		{
			StringBuilder tSb = new StringBuilder();
			if (_str != null) foreach (char c in _str) if (c >= '0' && c <= '9') tSb.Append(c);
			return tSb.ToString();
		}

		// "x,y,z" (brackets allowed) to a Vector3.
		public static Vector3 GetVector3FromString(string _str)
		{
			string[] tParts = (_str ?? string.Empty).Trim('(', ')', ' ').Split(',');
			float[] tV = new float[3];
			for (int i = 0; i < 3 && i < tParts.Length; i++) tV[i] = Float(tParts[i]);
			return new Vector3(tV[0], tV[1], tV[2]);
		}

		public static DateTime StampToDateTime(int _seconds)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(_seconds);
		}

		public static string Base64Encrypt(string _str)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(_str ?? string.Empty));
		}

		// ------------------------------------------------ device

		public static void WriteAllText(string _path, string _text)
		{
			File.WriteAllText(_path, _text);
		}

		public static void CopyToClipBoard(string _str)
		{
			mClipBoard = _str ?? string.Empty;
		}

		public static string GetClipBoard()
		{
			return mClipBoard;
		}

		// Whether the installed app's version code differs from the one seen last run.
		public static bool ChkApkChanged()
		{
			if (TheSDK.instance == null) return false;
			int tCode = TheSDK.instance.getVersionCode();
			bool tChanged = PlayerPrefs.HasKey(APK_KEY) && PlayerPrefs.GetInt(APK_KEY) != tCode;
			PlayerPrefs.SetInt(APK_KEY, tCode);
			return tChanged;
		}
	}
}
