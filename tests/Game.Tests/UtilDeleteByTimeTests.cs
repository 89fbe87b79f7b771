using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class UtilDeleteByTimeTests {
		[Fact]
		public void DestroysItsObjectOnceTimeRunsOutAndNotBefore() {
			PlayerLoop.Reset();
			Application.targetFrameRate = 10;
			GameObject tGo = new GameObject("bomb");
			tGo.AddComponent<UtilDeleteByTime>().time = 1f;
			for(int i = 0; i < 9; i++) PlayerLoop.Step();
			Assert.True(tGo != null);
			for(int i = 0; i < 3; i++) PlayerLoop.Step();
			Assert.True(tGo == null);
		}
	}
}
