/*
 * Builds a defense lineup from a DNetGuildDefense payload: CombineNet copies the player fields and
 * then merges the payload's unit list into unitList. Null entries become placeholder units with id
 * 999999. Every other entry goes through RD.Create<RDUnit>; it replaces an existing unit whose id
 * equals the entry's i, or else it is appended. CombineNet does not clear unitList, so a second
 * call merges the new payload into the units already held.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
    // 防守阵容
    public class RDGuildDefense : RD
    {
		public string u;        // 用户标识
		public string n;        // 昵称
		public int i;			// 头像ID
		public int l;			// 等级

		public int s;          // 是否是接口自动分配

        public List<RDUnit> unitList = new List<RDUnit>();

        public RDGuildDefense()
        {
        }

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
                return;

            DNetGuildDefense dao_Com = (DNetGuildDefense)_data;

            u = dao_Com.u;
            n = dao_Com.n;
            i = dao_Com.i;
            l = dao_Com.l;

            s = dao_Com.s;
            if (dao_Com.ts == null)
                return;
            foreach (DNetUnit cur in dao_Com.ts)
            {
                if (cur == null)
                {
                    // ccb为null的time用999999填充
                    RDUnit tmpUnit1 = new RDUnit();
                    // Placeholders are appended without the duplicate check, so several null
                    // entries give several 999999 units.
                    tmpUnit1.id = 999999;
                    unitList.Add(tmpUnit1);
                    continue;
                }

                // The unit is built before the search so that the replacement and the append use
                // the same converted object.
                RDUnit tmpUnit = RD.Create<RDUnit>(cur);
				bool isfind = false;
				// The loop variable i hides the field i inside this loop.
				for(int i=0;i < unitList.Count; i++)
				{
					RDUnit dt = unitList[i];
					if(dt.id == cur.i)
					{
						isfind = true;
						unitList[i] = tmpUnit;
						break;
					}
				}
				if(!isfind)
				{
                	unitList.Add(tmpUnit);
				}

            }

            UtilG.Log("加载完毕");
        }

        public class Ts
        {
            public int h;
            public RDUnit ccb;
        }

        public class GwaruserdekTS
        {
            public string udekname;
            public int udekimg;
            public int udeklvl;
            public string gdekname;
            public int dekres;
            public int score;
        }

        public class GwaruserdefTS
        {
            public string udefname;
            public int udefimg;
            public int udeflvl;
            public string gdefname;
            public int dekres;
            public int score;
        }
    }

    public class DNetGuildDefense : DNet
    {
        public string u;        // 用户标识
        public string n;        // 昵称
        public int i;			// 头像ID
        public int l;			// 等级
        public int s;          // 是否是接口自动分配
        public List<DNetUnit> ts;

    }
}
