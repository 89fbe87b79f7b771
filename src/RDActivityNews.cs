using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 活动公告
	public class RDActivityNews : RD
	{
		public List<DNetActivityNews.NewsItem> ts = new List<DNetActivityNews.NewsItem>();

		public override void CombineNet(DNet _data)
		{
			if (_data == null)
			{
				return;
			}
			DNetActivityNews tData = (DNetActivityNews)_data;
			if (tData.ts != null)
			{
				ts = tData.ts;
			}
		}
	}
}
