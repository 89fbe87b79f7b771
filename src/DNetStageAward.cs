/*
 * DNet payload holding only a list of nested Ts records, each made of five integer fields.
 */
using System.Collections.Generic;
namespace com.rg.VeldeTor
{
    public class DNetStageAward : DNet
    {
        public List <Ts> ts ;
        
        public DNetStageAward()
        {

        }
        
        public class Ts
        {
            public int i;  
            public int t;  
            public int g;  
            public int n;  
            public int f;
        }
    }
}
