using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 充值排行
	public class RDPaygoldrank : RD
	{
		public string btime;
		public string etime;
		public string des;
		public int mypay;
		public int myrank;
		public List<DNetPaygoldrank.Ts> ts = new List<DNetPaygoldrank.Ts>();
		public List<DNetPaygoldrank.Gs> gs = new List<DNetPaygoldrank.Gs>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPaygoldrank tData = (DNetPaygoldrank)_data;
			btime = tData.btime;
			etime = tData.etime;
			des = tData.des;
			mypay = tData.mypay;
			myrank = tData.myrank;
			if (tData.ts != null)
			{
				ts = tData.ts;
			}
			if (tData.gs != null)
			{
				gs = tData.gs;
			}
		}
	}
}
