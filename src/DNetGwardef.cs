/*
 * Network payload holding a list of RDGwardek.gs rows, the same row type DNetGwardek uses.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{

    public class DNetGwardef : DNet
    {
        public List<RDGwardek.gs> gs;
    }
}
