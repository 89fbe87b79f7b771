/*
 * Client-side summon state filled from a DNetSummon payload. CombineNet returns without changes on
 * null, and otherwise copies every field across. The three lists are assigned by reference, so
 * this object and the payload share the same list instances.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    [Serializable]
    public class RDSummon : RD
    {
        public int timejesu;
        public string lvjesu;
        public int numjesu;
        public int costgold;
        public string lvgold;

        public int numgold;
        
        /// <summary>
        /// 剩余免费次数
        /// </summary>
        public int numfrd;
        /// <summary>
        /// 付费单次召唤消耗
        /// </summary>
        public int costfrd;
        /// <summary>
        /// 高级召唤等级
        /// </summary>
        public string lvfrd;

        public int ngold;

        public List<SummonBookPart> book;
        public List<SummonBookScroll> scroll;

        public  List<SummonGacha> gacha;

        public RDSummon()
        { 
           
        }

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
            {
                return;
            }
            // The cast throws InvalidCastException if a different DNet subtype is passed.
            DNetSummon data = (DNetSummon)_data;

            costgold = data.costgold;
            lvgold = data.lvgold;
            numgold = data.numgold;
            
            numfrd = data.numfrd;
            costfrd = data.costfrd;
            lvfrd = data.lvfrd;

            timejesu = data.timejesu;
            lvjesu = data.lvjesu;
            numjesu = data.numjesu;

            ngold = data.ngold;
            book = data.book;
            scroll = data.scroll;
            gacha = data.gacha;
        }
    }
}
