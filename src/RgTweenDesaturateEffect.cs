using UnityEngine;

namespace com.rg.VeldeTor
{
	// Tweens the camera's DesaturateEffect (amount and the three ramp offsets).
	public class RgTweenDesaturateEffect : UITweener
	{
		public Vector4 from;
		public Vector4 to;
		DesaturateEffect mEffect;

		protected override void OnUpdate(float _factor, bool _isFinished)
		{
			if (mEffect == null) return;
			Vector4 tValue = Vector4.Lerp(from, to, _factor);
			mEffect.desaturateAmount = tValue.x;
			mEffect.rampOffsetR = tValue.y;
			mEffect.rampOffsetG = tValue.z;
			mEffect.rampOffsetB = tValue.w;
		}

		public static RgTweenDesaturateEffect Begin(GameObject _go, float _duration, float _amount, float _r, float _g, float _b)
		{
			RgTweenDesaturateEffect tTween = UITweener.Begin<RgTweenDesaturateEffect>(_go, _duration);
			tTween.mEffect = _go.GetComponent<DesaturateEffect>();
			if (tTween.mEffect != null)
				tTween.from = new Vector4(tTween.mEffect.desaturateAmount, tTween.mEffect.rampOffsetR, tTween.mEffect.rampOffsetG, tTween.mEffect.rampOffsetB);
			tTween.to = new Vector4(_amount, _r, _g, _b);
			if (_duration <= 0f)
			{
				tTween.Sample(1f, true);
				tTween.enabled = false;
			}
			return tTween;
		}
	}
}
