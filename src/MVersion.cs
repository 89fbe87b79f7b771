namespace com.rg.VeldeTor
{
	public class MVersion
	{
		public string b;	// 版本热更新地址
		public string v;	// 最新版本地址
		public int s;		// 强制更新 判断
		public string iu;	// ios 跳转地址
		public string au;	// android  跳转地址
		public string d;	// 描述

		public string i; // catogoy id
		public string u;

		public class Vs
		{
			public string n; // asset 文件名
			public string v; // asset 文件 版本号
		}

		public Vs[] vs;

		public int rt = 60;
		public int st = 60;

		public class Ts
		{
			public string i;
			public string f;
			public string n;
			public string w;
			public string t;
			public string o;

			public string name; // name

			public string lvl = "1";
		}

		public Ts[] ts;
	}
}
