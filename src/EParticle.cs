using UnityEngine;

namespace com.rg.VeldeTor
{
	// 特效物体的寿命与速度: leftTime 到 0 时销毁 (负数为不销毁), effectedByTimeScale 决定是否受暂停与加速影响
	public class EParticle : MonoBehaviour
	{
		public float leftTime = -1f;
		public float speed = 1f;
		private bool mEffectedByTimeScale = true;

		public static EParticle Create(GameObject _go, bool _effectedByTimeScale)
		{
			EParticle tParticle = _go.GetComponent<EParticle>();
			if (tParticle == null) {
				tParticle = _go.AddComponent<EParticle>();
			}
			tParticle.mEffectedByTimeScale = _effectedByTimeScale;
			return tParticle;
		}

		void Update()
		{
			if (leftTime < 0f) {
				return;
			}
			leftTime -= mEffectedByTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
			if (leftTime <= 0f) {
				Destroy(gameObject);
			}
		}
	}
}
