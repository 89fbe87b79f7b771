/*
 * DNet payload holding a list of Tech entries, each carrying a single integer id.
 */
using System.Collections.Generic;
namespace com.rg.VeldeTor
{
	public class  DNetTech : DNet
	{
        public List < Tech >	ts  ;
        public DNetTech()
		{
		}

        public  class Tech
        {
           public int id;                                                       //技能位_天赋书格子数据库索引
        }
	}
}
