// Stand-in for the NGUI UI kit: UITweener, the base of every tween (moves a factor over frames, calls onFinished).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mDuration;
	float mAmountPerDelta = 1000f;
	float mFactor;

	// Factor change per second; its sign is the direction.
	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	void OnDisable() { mStarted = false; }

	void Update()
	{
		float tDelta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float tTime = ignoreTimeScale ? RealTime.time : Time.time;
		if (!mStarted) { mStarted = true; mStartTime = tTime + delay; }
		if (tTime < mStartTime) return;

		mFactor += amountPerDelta * tDelta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else Sample(mFactor, false);
	}

	// Applies the eased factor.
	public void Sample(float _factor, bool _isFinished)
	{
		float v = Mathf.Clamp01(_factor);
		switch (method)
		{
			case Method.EaseIn: v = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - v)); break;
			case Method.EaseOut: v = Mathf.Sin(0.5f * Mathf.PI * v); break;
			case Method.EaseInOut: v = v - Mathf.Sin(v * 2f * Mathf.PI) / (2f * Mathf.PI); break;
			case Method.BounceIn: v = 1f - Bounce(1f - v); break;
			case Method.BounceOut: v = Bounce(v); break;
		}
		OnUpdate(v, _isFinished);
	}

	// A ball dropped from 1 to 0 bouncing three times, as a 0..1 curve.
	static float Bounce(float _v)
	{
		const float k = 7.5625f, d = 2.75f;
		if (_v < 1f / d) return k * _v * _v;
		if (_v < 2f / d) { _v -= 1.5f / d; return k * _v * _v + 0.75f; }
		if (_v < 2.5f / d) { _v -= 2.25f / d; return k * _v * _v + 0.9375f; }
		_v -= 2.625f / d;
		return k * _v * _v + 0.984375f;
	}

	public void Play(bool _forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!_forward) mAmountPerDelta = -mAmountPerDelta;
		if (!enabled) { enabled = true; mStarted = false; }
		Update();
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float _factor, bool _isFinished);

	// Finds the object's tween of this type outside any group (or adds one) and starts it from the beginning.
	public static T Begin<T>(GameObject _go, float _duration, float _delay = 0f) where T : UITweener
	{
		T tComp = null;
		foreach (T c in _go.GetComponents<T>()) if (c.tweenGroup == 0) { tComp = c; break; }
		if (tComp == null) tComp = _go.AddComponent<T>();
		tComp.mStarted = false;
		tComp.duration = _duration;
		tComp.delay = _delay;
		tComp.mFactor = 0f;
		tComp.mAmountPerDelta = Mathf.Abs(tComp.amountPerDelta);
		tComp.style = Style.Once;
		tComp.enabled = true;
		return tComp;
	}
}
