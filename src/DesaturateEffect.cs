using UnityEngine;

namespace com.rg.VeldeTor
{
	// 场景相机的去色效果 (战斗失败时变灰), RgTweenDesaturateEffect 渐变这些参数; 这里只保存参数
	public class DesaturateEffect : MonoBehaviour
	{
		public Shader shader;
		public Texture textureRamp;
		public float desaturateAmount;
		public float rampOffsetR;
		public float rampOffsetG;
		public float rampOffsetB;
	}
}
