/*
 * Mail summary copied from a DNetMail: CombineNet takes the two counters and reuses the payload's
 * ts list as list.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class RDMail : RD
	{		
		public int fn;                // 未读
		public int gn;                // 邮件
		public List<Award> list;   // 抽将获得的伙伴
		
		public override void CombineNet(DNet _data){
			if(_data == null){
				return;
			}
			DNetMail umob = (DNetMail)_data;		
			this.fn = umob.fn;
			this.gn = umob.gn;
			// This assigns the same list object, so a change to one shows in the other.
			this.list = umob.ts;
		}
		
		public class Award {
			public int id;              // 邮件Id
			public int flag;            // 是否读取0未读 1已读
			public String title;        // 邮件标题
			public int num;             // 邮件是否有奖励 0.没有
			public String day;          // 邮件时间
			public int cid;             // 伙伴Id
			public int headid;			 // 头像Id
		}
	}
}
