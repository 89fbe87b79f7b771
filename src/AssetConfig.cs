using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 资源列表 cf.txt / first.txt: { "dic": { "<分组>": [ {n,p,v,m,t,d}, ... ] } }
	public class AssetConfig
	{
		public const string RES_UIATLAS = "uiatlas";
		public const string RES_UITEXTURE = "uitexture";
		public const string RES_MODEL = "model";
		public const string RES_SCENE = "scene";
		public const string RES_LIGHTMAP = "lightmap";
		public const string RES_SOUND = "sound";
		public const string RES_HOME_BUILDING = "homebuilding";
		public const string RES_PARTICLE = "particle";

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
