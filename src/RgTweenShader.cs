using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	// Tweens one float property of a list of materials (e.g. "_AlphaTweenFactor").
	public class RgTweenShader : UITweener
	{
		public float from;
		public float to;
		public string property;
		public List<Material> materials;

		protected override void OnUpdate(float _factor, bool _isFinished)
		{
			float tValue = Mathf.Lerp(from, to, _factor);
			if (materials == null) return;
			foreach (Material tMat in materials)
				if (tMat != null) tMat.SetFloat(property, tValue);
		}

		public static RgTweenShader Begin(GameObject _go, float _duration, List<Material> _materials, string _property, float _to, UITweener.Style _style)
		{
			RgTweenShader tTween = UITweener.Begin<RgTweenShader>(_go, _duration);
			tTween.materials = _materials;
			tTween.property = _property;
			tTween.from = _materials != null && _materials.Count > 0 && _materials[0] != null ? _materials[0].GetFloat(_property) : 0f;
			tTween.to = _to;
			tTween.style = _style;
			if (_duration <= 0f)
			{
				tTween.Sample(1f, true);
				tTween.enabled = false;
			}
			return tTween;
		}
	}
}
