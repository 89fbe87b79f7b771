using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 资源列表 cf.txt / first.txt: { "dic": { "<分组>": [ {n,p,v,m,t,d}, ... ] } }
	public class AssetConfig
	{
		public static string RES_UIATLAS { get { return "uiatlas"; } }
		public static string RES_UITEXTURE { get { return "uitexture"; } }
		public static string RES_MODEL { get { return "model"; } }
		public static string RES_SCENE { get { return "scene"; } }
		public static string RES_LIGHTMAP { get { return "lightmap"; } }
		public static string RES_SOUND { get { return "sound"; } }
		public static string RES_HOME_BUILDING { get { return "homebuilding"; } }
		public static string RES_PARTICLE { get { return "particle"; } }

		public Dictionary<string, List<Item>> dic = new Dictionary<string, List<Item>>();

		// n 名称 ('/' 写成 '&'), p 相对路径, v 缓存版本, m 文件MD5, t 种类, d 1 前台 2 后台下载
		public class Item
		{
			public string n;
			public string p;
			public int v;
			public string m;
			public AssetType t;
			public int d;
		}
	}
}
