/*
 * RDSignin takes its fields from a DNetSignin through CombineNet. CombineNet ignores null input,
 * casts the DNet and copies m, d, e, flag and the ts list reference. Ts is the element type both
 * classes share.
 */
namespace com.rg.VeldeTor
{
	using System.Collections.Generic;
	
	public class RDSignin : RD 
	{
		public string m;
		public string d;
        public string e;
        public int flag;
        public List<Ts> ts;

        public override void CombineNet(DNet _data)
		{
			if (_data == null) return;
			
			DNetSignin tData = (DNetSignin)_data;
            this.m = tData.m;
            this.d = tData.d;
            this.e = tData.e;
            this.ts = tData.ts;
            this.flag = tData.flag;
        }

        public class Ts
        {
            public string i;
            public string t;
            public string c;
            public string f;
        }
    }

	public class DNetSignin : DNet
	{
        public string m;
        public string d;
        public string e;
        public int flag;
        public List<RDSignin.Ts> ts;
    }
}
