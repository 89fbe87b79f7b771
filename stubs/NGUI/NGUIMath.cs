// Stand-in for the NGUI UI kit: NGUIMath, RealTime and NGUITools (plain arithmetic and the camera look-up).
using UnityEngine;

public static class NGUIMath
{
	// 0xRRGGBBAA to a colour.
	public static Color HexToColor(uint _val)
	{
		return new Color(((_val >> 24) & 0xFF) / 255f, ((_val >> 16) & 0xFF) / 255f, ((_val >> 8) & 0xFF) / 255f, (_val & 0xFF) / 255f);
	}

	// How far a spring of this strength closes the gap in deltaTime (frame-rate independent, per millisecond).
	public static float SpringLerp(float _strength, float _deltaTime)
	{
		if (_deltaTime > 1f) _deltaTime = 1f;
		int ms = Mathf.RoundToInt(_deltaTime * 1000f);
		return 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * _strength), ms);
	}

	public static Vector3 SpringLerp(Vector3 _from, Vector3 _to, float _strength, float _deltaTime)
	{
		return Vector3.Lerp(_from, _to, SpringLerp(_strength, _deltaTime));
	}

	// A screen position to a position in relativeTo's space, through the camera that draws its layer.
	public static Vector2 ScreenToPixels(Vector2 _pos, Transform _relativeTo)
	{
		Camera tCam = NGUITools.FindCameraForLayer(_relativeTo.gameObject.layer);
		if (tCam == null) return _pos;
		Vector3 p = _relativeTo.InverseTransformPoint(tCam.ScreenPointToRay(new Vector3(_pos.x, _pos.y, 0f)).origin);
		return new Vector2(p.x, p.y);
	}
}

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

public static class NGUITools
{
	// The first event camera that draws the layer.
	public static Camera FindCameraForLayer(int _layer)
	{
		foreach (UICamera c in UICamera.list)
		{
			Camera tCam = c != null ? c.cachedCamera : null;
			if (tCam != null && (tCam.cullingMask & (1 << _layer)) != 0) return tCam;
		}
		return null;
	}
}
