using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	// 酒馆 (pub): 服务端 cd/g/i/num + 奖池配置 config_pub
	public class RDPub : RD
	{
		private static List<RDPubItem> mItemList = null;

		public int cd;
		public int g;
		public int i;
		public int num;
		public List<RDPubItem> list = new List<RDPubItem>();

		// cd 免费倒计时, g 抽奖价格, i 上次抽中的奖池ID, num 免费次数
		public class DNetPub : DNet
		{
			public int cd;
			public int g;
			public int i;
			public int num;
		}

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetPub tData = (DNetPub)_data;
			cd = tData.cd;
			g = tData.g;
			i = tData.i;
			num = tData.num;
			if (mItemList == null)
			{
				mItemList = new List<RDPubItem>();
				SqliteDataReader tReader = DbAccessCommon.Instance().ExecuteQuery("SELECT id, name, desc, atlasName, iconName, cntStr FROM config_pub WHERE id > 0 ORDER BY id");
				while (tReader.Read())
				{
					RDPubItem tItem = new RDPubItem();
					tItem.id = UtilG.ConvertToInt32(tReader["id"]);
					tItem.name = UtilG.ConvertToString(tReader["name"]);
					tItem.desc = UtilG.ConvertToString(tReader["desc"]);
					tItem.atlasName = UtilG.ConvertToString(tReader["atlasName"]);
					tItem.iconName = UtilG.ConvertToString(tReader["iconName"]);
					tItem.cntStr = UtilG.ConvertToString(tReader["cntStr"]);
					mItemList.Add(tItem);
				}
				tReader.Close();
			}
			list = mItemList;
		}
	}
}
