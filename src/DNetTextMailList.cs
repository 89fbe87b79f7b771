using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// 短信息列表
	/// </summary>
	public class DNetTextMailList : DNet
	{
		public List<DNetTextMailTitle> ts = new List<DNetTextMailTitle>();
	}
	
	/// <summary>
	/// 每个短信息标题
	/// </summary>
	public class DNetTextMailTitle 
	{
		public int id;		// 短信息id
		public string title;// 短信息标题
		public int status;  // 是否已读 1：已读 0：未读
		public string from; // 发信人
	}
	
	/// <summary>
	/// 短信息内容
	/// </summary>
	public class DNetTextMailContent : DNet
	{
		public int id;		  // 短信息id
		public string title;  // 短信息标题
		public string content;// 短信息内容
		public int ctime;	  // 创建时间
		public string from;	  // 发信人
	}
}
