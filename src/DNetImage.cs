/*
 * Network payload whose only field is a comma-separated id string, which RDImage copies as-is.
 */
namespace com.rg.VeldeTor
{	
	//获取图鉴数据
	public class DNetImage : DNet {
		public string cids; // 序列号 1,2,3
	}	
}
