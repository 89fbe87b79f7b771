/***************************
	扭蛋网络数据结构类
***************************/
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// Seven string fields plus three lists of id/count pairs; the string contents are not parsed
	/// here.
	/// </summary>
	public class DNetgrlist : DNet
	{
		public String g;
		public String s;
		public String p;
		public String h;
		public String pvp;
		public String frd;
		public String strenstone;
		public List<GrListPet> pet;
		public List<GrListRune> rune;
		public List<GrListGood> item;
	}
	
	/// <summary>
	/// The three row types below differ only in the name of their id field.
	/// </summary>
	public class GrListPet{			
		public int cid;
		public int count;
	}	
	
	public class GrListGood{
		public int iid;
		public int count;
	}	
	
	public class GrListRune{		
		public int rid;	
		public int count;				
	}		
}
