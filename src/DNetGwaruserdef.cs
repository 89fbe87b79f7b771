/*
 * Two network payloads that wrap per-user guild war result rows nested in RDGuildDefense.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetGwaruserdek : DNet
    {
        public List<RDGuildDefense.GwaruserdefTS> ts;
    }

    public class DNetGwaruserdef : DNet
    {
        public List<RDGuildDefense.GwaruserdekTS> ts;
    }
}
