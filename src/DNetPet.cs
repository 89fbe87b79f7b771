using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 服务端宠物列表 (pet)
	public class DNetPet : DNet
	{
		public int slot;
		public List<DNetUnit> ts;
	}
}
