using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 御神坛: 兑换商品(CTs, convert)与合成配方(FTs, petfuse)
	public class RDYuShenTan
	{
		// 兑换商品
		public class CTs
		{
			public int id;
			public int iid;
			public int kind;
			public int gnum;
			public int nnum;
			public int flag;
		}

		// 合成配方: i = 合成出的 kindId, p = 价格, ns = 需要的宠物
		public class FTs
		{
			public int i;
			public int p;
			public List<NTs> ns;
		}

		// 需要的宠物: kindId / 等级 / 星级
		public class NTs
		{
			public int i;
			public int l;
			public int s;
		}
	}
}
