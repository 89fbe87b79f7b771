/*
 * Network payload holding an integer d and a list of RDGwardek.guildrankingTS rows.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetGuildranking : DNet
    {
        public int d;
        public List<RDGwardek.guildrankingTS> ts;
    }
}
