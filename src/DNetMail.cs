/*
 * Network mail summary with two counters and a list of RDMail.Award entries that RDMail takes
 * over.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 获取邮件
	public class DNetMail : DNet {
		public int fn;                // 未读
		public int gn;                // 邮件
		public List<RDMail.Award> ts;   // 抽将获得的伙伴
	}
}
