/*
 * Network payload carrying guild war record rows, each with guild name, counts, report time and
 * ranking score.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetGwarrecord : DNet
    {
        public List<RDGwardek.gwarrecordTS> ts;
    }
}
