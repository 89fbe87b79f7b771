/*
 * Plain data holder for one board record: text fields, an hid value, and code, url and version
 * values for ipa and apk.
 */
namespace com.rg.VeldeTor
{
	public class NoticeConfig
	{
		public RDBoard board;
		public class RDBoard {
			#region 属性
			public string top;
			public string mes;
			public string url;
			public int hid;
			public int ipacode;
			public string ipaurl;
			public string ipaver;
			public int apkcode;
			public string apkurl;
			public string apkver;
			#endregion
		}
	}
}
