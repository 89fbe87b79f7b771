using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 好友相关的服务端数据 (friendlist / friendinvite / friendadd / friendpet)
	public class RDFriend
	{
		// 一个好友/申请者
		[Serializable]
		public class Ts
		{
			public string id;
			public string name;
			public int lv;
			public int headid;
			public string ltime;
			public int point;
			public int flag;
		}

		public class RDFriendlist
		{
			public int maxfri;
			public List<Ts> ts;
		}

		public class RDFriendinvite
		{
			public int invi;
			public List<Ts> ts;
		}

		// 搜索结果(ts)与推荐(fs)
		public class RDFriendadd
		{
			public List<Ts> ts;
			public List<Ts> fs;
		}

		// 可借用的好友宠物
		public class RDFriendpet
		{
			public string uid;
			public string name;
			public int flag;
			public DNetUnit pet;

			private RDUnit mUnit;
			public RDUnit unit
			{
				get
				{
					if (mUnit == null && pet != null)
					{
						mUnit = RD.Create<RDUnit>(pet);
					}
					return mUnit;
				}
			}
		}
	}
}
