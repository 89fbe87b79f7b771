using System;

namespace com.rg.VeldeTor
{
	// 竞技场总览 (pvp)
	[Serializable]
	public class RDPVP : RD
	{
		public int point;
		public int rank;
		public int star;
		public RDPVPUser pvpuser;
		public RDPVPRecord pvprecord;
		public RDPVPRank pvprank;
		public RDPVPSys pvpsys;

		public class DNetPVP : DNet
		{
			public int point;
			public int rank;
			public int star;
			public RDPVPUser.DNetPVPUser pvpuser;
			public RDPVPRecord.DNetPVPRecord pvprecord;
			public RDPVPRank.DNetPVPRank pvprank;
			public RDPVPSys.DNetPVPSys pvpsys;
		}

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPVP tData = (DNetPVP)_data;
			point = tData.point;
			rank = tData.rank;
			star = tData.star;
			pvpuser = RD.Create<RDPVPUser>(tData.pvpuser);
			pvprecord = RD.Create<RDPVPRecord>(tData.pvprecord);
			pvprank = RD.Create<RDPVPRank>(tData.pvprank);
			pvpsys = RD.Create<RDPVPSys>(tData.pvpsys);
		}
	}
}
