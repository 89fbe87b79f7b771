/*
 * Network payload with two ranking lists, one for PT and one for hurt, where each row holds a
 * name, a value and that value's rank.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class DNetptRanking : DNet
	{
		public List<PtRanking> ts;
        public List<PtHurtRanking> hs;
		
		public class PtRanking
		{
			public string name;   //名字
			public int PT;         //自己当前的PT值
			public int ranking;    //自己当前的PT排名
		}

        public class PtHurtRanking
		{
			public string name;   //名字
            public int hurt;         //自己当前的hurt值
            public int hrank;    //自己当前的hurt排名
		}
	}
}
