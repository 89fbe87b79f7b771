using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 御神坛兑换 (convert)
	public class DNetConvert
	{
		public int cd;
		public int time;
		public int fgold;
		public int fnum;
		public List<RDYuShenTan.CTs> ts;
	}
}
