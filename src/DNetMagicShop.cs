using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// 神兽商店
	/// </summary>
	public class DNetMagicShop {
        /// <summary>
        /// 距离下次恢复时间
        /// </summary>
        public int g;
        public int time;
		public List<RDMagicProduct> ts;
		public List<RDUnlock> fs;
	}
}
