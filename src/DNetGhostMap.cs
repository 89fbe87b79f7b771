using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
		/// <summary>
	/// 王的数据
	/// </summary>
	public class DNetGhostMap:DNet{
		public int map;          // 地图ID
		public int isopen;       // 是否开启 (0.未开启 1.开启, 后端运算出来
		public int gtaskid;      // 王的ID，没有的话为0
		public int ghosttaskid;  // ID，没有的话为0

		public string cards;     // 伙伴cid (1,5,7)空为null(地图打完后)
		public string hurt;      // cid %$cid%|times&avgDmg
		public int time;          // 0为未开启
		public int jxghosttaskid;
		public int isopenjx;
		public int jxtime;//进行额度
		public int isshow;//是否出头像
	}
	


	
	public class DNetGhostDrop:DNet{
		 public string name;  //   掉落物品的名字
        public int type;      // 1.宝石 2.物品 3.皮肤 
        public int iid;       //   掉落物品的ID
         public int num;       //  数量   
		
		
	}
	

	/// <summary>
	/// 王是否开门
	/// </summary>
	public class DNetGhostOpen:DNet{
		public int isopen;
		
	}
}
