/*
 * DNet payload with an integer and two lists of RDSkillTree.Ts entries.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetSkillTree : DNet
    {
        public int spoints;
        public List <RDSkillTree.Ts> ts1;
        public List <RDSkillTree.Ts> ts2;
    }
}
