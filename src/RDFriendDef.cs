namespace com.rg.VeldeTor
{
	// 查看他人防守阵容 (fdefence): defence = "kindId,kindId,..."
	public class RDFriendDef : RD
	{
		public string defence;

		public class DNetFriendDef : DNet
		{
			public string defence;
		}

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			defence = ((DNetFriendDef)_data).defence;
		}
	}
}
