using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 宠物合成配方 (petfuse)
	public class DNetFuse
	{
		public List<RDYuShenTan.FTs> ts;
	}
}
