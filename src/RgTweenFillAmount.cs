using UnityEngine;

namespace com.rg.VeldeTor
{
	// Tweens the fill amount of the UISprite on its object.
	public class RgTweenFillAmount : UITweener
	{
		public float from;
		public float to;
		UISprite mSprite;

		protected override void OnUpdate(float _factor, bool _isFinished)
		{
			if (mSprite != null) mSprite.fillAmount = Mathf.Lerp(from, to, _factor);
		}

		public static RgTweenFillAmount Begin(GameObject _go, float _duration, float _to)
		{
			RgTweenFillAmount tTween = UITweener.Begin<RgTweenFillAmount>(_go, _duration);
			tTween.mSprite = _go.GetComponent<UISprite>();
			tTween.from = tTween.mSprite != null ? tTween.mSprite.fillAmount : 0f;
			tTween.to = _to;
			if (_duration <= 0f)
			{
				tTween.Sample(1f, true);
				tTween.enabled = false;
			}
			return tTween;
		}
	}
}
