/*
 * Plain data holders for the honor shop. RDShopHonor and DNetShopHonor each carry a list of
 * RDHonorShop entries and a list of RDGemShop entries. RDHonorShop resolves its iid to an item or
 * a unit according to kind.
 */
namespace com.rg.VeldeTor
{
    using System.Collections.Generic;
	
	public class RDShopHonor
	{
        public List<RDHonorShop> honorList = new List<RDHonorShop>();
        public List<RDGemShop> gemList = new List<RDGemShop>();
    }

    public class RDHonorShop
    {
        public int id;
        public int kind;
        public int iid;
        public int price;
        public int leftcnt;
        public int cdday;
        public int btime;
        
        /// <summary>
        /// Only kind 1 with a nonzero iid yields an item. The lookup runs on every read and nothing
        /// is cached.
        /// </summary>
        public RDItem item
        {
            get
            {
                RDItem tRD_Item = null;
                if (kind == 1 && iid != 0)
                {
                    tRD_Item = RDItem.GetById(iid);
                }
                return tRD_Item;
            }
        }

        /// <summary>
        /// Non-null only for kind 2, looking iid up with RDUnit.GetBaseByKindId. santanunit does
        /// the same for kind 3, so at most one of the three accessors returns a value for any
        /// entry.
        /// </summary>
        public RDUnit michaelunit
        {
            get
            {
                RDUnit tRD_Unit = null;
                if (kind == 2 && iid != 0)
                {
                    tRD_Unit = RDUnit.GetBaseByKindId(iid);
                }
                return tRD_Unit;
            }
        }

        public RDUnit santanunit
        {
            get
            {
                RDUnit tRD_Unit = null;
                if (kind == 3 && iid != 0)
                {
                    tRD_Unit = RDUnit.GetBaseByKindId(iid);
                }
                return tRD_Unit;
            }
        }

    }

    public class RDGemShop
    {
        public int id;
        public int locked;
        public string limit;
        public int btime;
        public string buy;
    }

    public class DNetShopHonor
    {
        public List<RDHonorShop> ts;
        public List<RDGemShop> gs;
    }
}
