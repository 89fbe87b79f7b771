using UnityEngine;

namespace com.rg.VeldeTor
{
	// 尸体淡出: 停留片刻后模型沉入地面, 结束时回调 (MUnit 在回调里释放单位)
	public class ECorpseFade : MonoBehaviour
	{
		public const float STAY_TIME = 0.5f;
		public const float SINK_TIME = 1.5f;
		private GameObject mModelGo;
		private MDele.MCallback mCallback;
		private float mTime;

		public void Init(Unit _unit, GameObject _modelGo, MDele.MCallback _callback)
		{
			mModelGo = _modelGo;
			mCallback = _callback;
			mTime = 0f;
		}

		void Update()
		{
			mTime += Time.deltaTime;
			if (mModelGo != null && mTime > STAY_TIME) {
				mModelGo.transform.localPosition = mModelGo.transform.localPosition - Vector3.up * Time.deltaTime;
			}
			if (mTime >= STAY_TIME + SINK_TIME && mCallback != null) {
				MDele.MCallback tCallback = mCallback;
				mCallback = null;
				tCallback();
			}
		}
	}
}
