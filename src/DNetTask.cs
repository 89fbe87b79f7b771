/*
 * DNet payload with a count and a list of Task records. RDTask.CombineNet reads these to build its
 * task entries.
 */
using System.Collections.Generic;
namespace com.rg.VeldeTor
{
    public class DNetTask : DNet
    {
        public int cnt;
        public List<Task> ts;

        public DNetTask ()
        {
        }

        public class Task
        {
            public int i;
            public int num;
            public int flag;
        }
    }

}
