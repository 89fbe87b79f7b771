/*
 * Holds the nested record types Ts and Ls that DNetSkillTree uses for its two lists. The class has
 * no fields of its own, and CombineNet ignores its input.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;


namespace com.rg.VeldeTor
{
    public class RDSkillTree : RD
    {


        public class Ts
        {
            public int i;
            public int f;
            public int p;
            public List<Ls> ls;                             
        }
        public class Ls
        {
            public int l;                                                                                   
            public int f;
        }




        public RDSkillTree()
        {
        }


        public override void CombineNet(DNet _data)
        {
        }
    }
}
