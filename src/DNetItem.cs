/*
 * Network item record with an id and a count, which RDItem.CombineNet joins with config data.
 */
namespace com.rg.VeldeTor
{
	//道具类
	public class DNetItem : DNet {
		public int id;                //唯一ID
		public	int	count;
	}
	
}
