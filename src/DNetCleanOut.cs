using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 扫荡结果 (cleanout): 每次战斗的收获
	public class DNetCleanOut
	{
		public List<Ts> ts;

		public class Ts
		{
			public DNetReceive receive;
			public string mcid;
		}
	}
}
