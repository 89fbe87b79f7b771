/*
 * Client-side reward bundle built from a DNetTaskBox payload. CombineNet ignores a null payload
 * and copies the five integers. It then converts each non-null, non-empty payload list element by
 * element through the Create factories, appending the results to lists created with the object.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    public class RDTaskBox : RD
    {
        public int g ;
        public int s;
        public int p;
        public int h;
        public int pvp;

        public List<RDUnit> unitList = new List<RDUnit>();
        public List<RDUnit> addUnitList = new List<RDUnit>();
        public List<RDRune> runeList = new List<RDRune>();
        public List<RDEssence> essence = new List<RDEssence>();
        public List<RDItem> item = new List<RDItem> ();


        public override void CombineNet(DNet _data)
        {
            if (_data == null)
            {
                return;
            }
            DNetTaskBox data = (DNetTaskBox)_data;

            this.g = data.g;
            this.s = data.s;
            this.p = data.p;
            this.h = data.h;
            this.pvp = data.pvp;
            
            // A null or empty payload list leaves the matching local list unchanged. Results are
            // appended, so a second CombineNet on the same instance adds to the earlier entries.
            if ( data.pet  != null && data.pet.Count > 0 )
            {
                foreach (DNetUnit netUnit in data.pet )
                {
                    unitList.Add( RDUnit.Create<RDUnit>(netUnit));                    
                }
            }

            if (data.rune  != null && data.rune.Count > 0)
            {
                foreach (DNetRune netRune   in data.rune)
                {
                    // Runes and essences are built through RDUnit.Create with the target type as
                    // the type argument, while items use RD.Create.
                    this.runeList.Add(RDUnit.Create<RDRune>(netRune));
                }
            }
            
            if ( data.essence  != null && data.essence.Count > 0)
            {
                foreach (DNetEssence netEs in data.essence)
                {
                    this.essence.Add(RDUnit.Create<RDEssence>(netEs));
                }
            }

            if (data.item  != null && data.item.Count > 0 )
            {
                foreach (DNetItem netItem in data.item)
                {
                    item.Add(RD.Create<RDItem>(netItem));
                }
            }
        }
    }
}
