/*
 * Network payload carrying a list of per-player contribution rows (RDGwardek.gwarcontTS).
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetGwarcont : DNet
    {
        public List<RDGwardek.gwarcontTS> ts;
    }
}
