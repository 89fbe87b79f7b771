using UnityEngine;

namespace com.rg.VeldeTor
{
	// Tweens the local euler angles component by component (so a turn of 360 degrees or more
	// spins, which a quaternion tween cannot do).
	public class RgTweenRotation : UITweener
	{
		public Vector3 from;
		public Vector3 to;
		public bool worldSpace;
		Vector3 mValue;

		public Vector3 value
		{
			get { return mValue; }
			set
			{
				mValue = value;
				if (worldSpace) transform.eulerAngles = value; else transform.localEulerAngles = value;
			}
		}

		protected override void OnUpdate(float _factor, bool _isFinished)
		{
			value = Vector3.Lerp(from, to, _factor);
		}

		// Turns _go to the angles _rot in _duration seconds, from where it stands now.
		public static RgTweenRotation Begin(GameObject _go, float _duration, Vector3 _rot, bool _worldSpace)
		{
			RgTweenRotation tOld = _go.GetComponent<RgTweenRotation>();
			RgTweenRotation tTween = UITweener.Begin<RgTweenRotation>(_go, _duration);
			tTween.worldSpace = _worldSpace;
			Vector3 tNow = _worldSpace ? _go.transform.eulerAngles : _go.transform.localEulerAngles;
			tTween.from = tOld != null ? tOld.mValue : new Vector3(Signed(tNow.x), Signed(tNow.y), Signed(tNow.z));
			tTween.mValue = tTween.from;
			tTween.to = _rot;
			if (_duration <= 0f)
			{
				tTween.Sample(1f, true);
				tTween.enabled = false;
			}
			return tTween;
		}

		static float Signed(float _angle)
		{
			return _angle > 180f ? _angle - 360f : _angle;
		}
	}
}
