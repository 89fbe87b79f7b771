using UnityEngine;

namespace com.rg.VeldeTor
{
	// Tweens the alpha of the UIPanel on its object (fades a whole window).
	public class RgTweenUIPanel : UITweener
	{
		public float from;
		public float to;
		UIPanel mPanel;

		protected override void OnUpdate(float _factor, bool _isFinished)
		{
			if (mPanel != null) mPanel.alpha = Mathf.Lerp(from, to, _factor);
		}

		public static RgTweenUIPanel Begin(GameObject _go, float _duration, float _alpha = 0f)
		{
			RgTweenUIPanel tTween = UITweener.Begin<RgTweenUIPanel>(_go, _duration);
			tTween.mPanel = _go.GetComponent<UIPanel>();
			if (tTween.mPanel == null) tTween.mPanel = _go.AddComponent<UIPanel>();
			tTween.from = tTween.mPanel.alpha;
			tTween.to = _alpha;
			if (_duration <= 0f)
			{
				tTween.Sample(1f, true);
				tTween.enabled = false;
			}
			return tTween;
		}
	}
}
