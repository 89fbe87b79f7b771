// Stand-in for the NGUI UI kit: the Tween* classes (position, scale, colour, size, camera FOV, volume).
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;
	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}
	protected override void OnUpdate(float _f, bool _fin) { value = from * (1f - _f) + to * _f; }

	public static TweenPosition Begin(GameObject _go, float _duration, Vector3 _pos) { return Begin(_go, _duration, _pos, false); }

	public static TweenPosition Begin(GameObject _go, float _duration, Vector3 _pos, bool _worldSpace)
	{
		TweenPosition t = Begin<TweenPosition>(_go, _duration);
		t.worldSpace = _worldSpace;
		t.from = t.value;
		t.to = _pos;
		if (_duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
		return t;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float _f, bool _fin) { value = from * (1f - _f) + to * _f; }

	public static TweenScale Begin(GameObject _go, float _duration, Vector3 _scale)
	{
		TweenScale t = Begin<TweenScale>(_go, _duration);
		t.from = t.value;
		t.to = _scale;
		if (_duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
		return t;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	UIWidget mWidget;
	UIWidget widget { get { if (mWidget == null) mWidget = GetComponent<UIWidget>(); return mWidget; } }
	public Color value
	{
		get { return widget != null ? widget.color : Color.white; }
		set { if (widget != null) widget.color = value; }
	}
	protected override void OnUpdate(float _f, bool _fin) { value = Color.Lerp(from, to, _f); }

	public static TweenColor Begin(GameObject _go, float _duration, Color _color)
	{
		TweenColor t = Begin<TweenColor>(_go, _duration);
		t.from = t.value;
		t.to = _color;
		if (_duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
		return t;
	}
}

public class TweenWidth : UITweener
{
	public int from = 100, to = 100;
	UIWidget mWidget;
	UIWidget widget { get { if (mWidget == null) mWidget = GetComponent<UIWidget>(); return mWidget; } }
	public int value { get { return widget != null ? widget.width : 0; } set { if (widget != null) widget.width = value; } }
	protected override void OnUpdate(float _f, bool _fin) { value = Mathf.RoundToInt(from * (1f - _f) + to * _f); }

	public static TweenWidth Begin(UIWidget _widget, float _duration, int _width)
	{
		TweenWidth t = Begin<TweenWidth>(_widget.gameObject, _duration);
		t.from = _widget.width;
		t.to = _width;
		if (_duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
		return t;
	}
}

public class TweenHeight : UITweener
{
	public int from = 100, to = 100;
	UIWidget mWidget;
	UIWidget widget { get { if (mWidget == null) mWidget = GetComponent<UIWidget>(); return mWidget; } }
	public int value { get { return widget != null ? widget.height : 0; } set { if (widget != null) widget.height = value; } }
	protected override void OnUpdate(float _f, bool _fin) { value = Mathf.RoundToInt(from * (1f - _f) + to * _f); }

	public static TweenHeight Begin(UIWidget _widget, float _duration, int _height)
	{
		TweenHeight t = Begin<TweenHeight>(_widget.gameObject, _duration);
		t.from = _widget.height;
		t.to = _height;
		if (_duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
		return t;
	}
}

public class TweenFOV : UITweener
{
	public float from = 45f, to = 45f;
	Camera mCam;
	Camera cam { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }
	public float value { get { return cam != null ? cam.fieldOfView : 0f; } set { if (cam != null) cam.fieldOfView = value; } }
	protected override void OnUpdate(float _f, bool _fin) { value = Mathf.Lerp(from, to, _f); }

	public static TweenFOV Begin(GameObject _go, float _duration, float _to)
	{
		TweenFOV t = Begin<TweenFOV>(_go, _duration);
		t.from = t.value;
		t.to = _to;
		if (_duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
		return t;
	}
}

public class TweenVolume : UITweener
{
	public float from = 1f, to = 1f;
	AudioSource mSource;
	AudioSource audioSource { get { if (mSource == null) mSource = GetComponent<AudioSource>(); return mSource; } }
	public float value { get { return audioSource != null ? audioSource.volume : 0f; } set { if (audioSource != null) audioSource.volume = value; } }
	protected override void OnUpdate(float _f, bool _fin) { value = Mathf.Lerp(from, to, _f); }

	public static TweenVolume Begin(GameObject _go, float _duration, float _targetVolume)
	{
		TweenVolume t = Begin<TweenVolume>(_go, _duration);
		t.from = t.value;
		t.to = _targetVolume;
		if (_duration <= 0f) { t.Sample(1f, true); t.enabled = false; }
		return t;
	}
}
