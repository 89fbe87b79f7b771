/*
 * Network payload holding a user count and weekly reward rows grouped by ranking range.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetGwarweekawd : DNet
    {
        public int usernum;
        public List<RDGwardek.gwarweekawdTS> ts;
    }
}
