using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 活动公告 (home 的 activitynews)
	public class DNetActivityNews : DNet
	{
		public List<NewsItem> ts;

		public class NewsItem
		{
			public int id;
			public string title;
			public string des;
			public string time;
			public string url;
			public int button;
		}
	}
}
