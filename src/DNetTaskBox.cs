/*
 * DNet payload of five integers plus lists of units, runes, essences and items.
 * RDTaskBox.CombineNet copies the integers and converts each list.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class DNetTaskBox : DNet
    {
        public int g ;
        public int s;
        public int p;
        public int h;
        public int pvp;

        public List<DNetUnit> pet ;
        public List<DNetRune> rune ;
        public List<DNetEssence> essence ;
        public List<DNetItem> item;


        public DNetTaskBox ()
        {
        }

    }
}
