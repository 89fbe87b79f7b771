/*
 * Holds magic shop state. RDMagicShop keeps a refresh count, a timer and lists of products and
 * unlock entries. RDMagicProduct exposes its raw rune, unit and reel fields as converted objects
 * through getters.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	/// <summary>
	/// 商店信息
	/// </summary>
	public class RDMagicShop
	{
        public int time;                       // 已刷新的次数
		public List<RDMagicProduct>	magicProductList
				= new List<RDMagicProduct>();
        public int g;                          // 距离下次恢复时间
		
		public List<RDUnlock>			unlockList
				= new List<RDUnlock>();

	}
	
    public class RDMagicProduct
    {
        public int i;						//uid
        public int kind;					//商品类型
        public int flag;					//玩家购买状态   0未购买    1已购买
        public int costsilver;				//消耗银币
		public int ctype;                     // 消耗类型
		public DNetRune crb;			        // 符石	
		public DNetUnit ccb;	                // 伙伴

		public int num;                       // 玩家购买该商品的次数
		public int reel;					//玩家卷添加
		
		/// <summary>
		/// Calls RDRune.Create on every read; returns null when crb is null.
		/// </summary>
		public RDRune rdcrb{
			get{
				RDRune item = null;
				if (this.crb != null) {
					item = RDRune.Create<RDRune>(this.crb);									
				}
				return item;
			}
		}
		
		/// <summary>
		/// Same pattern for the unit: null when ccb is null.
		/// </summary>
		public RDUnit rdccb{
			get{
				RDUnit item = null;
				if (this.ccb != null) {
					item = RDUnit.Create<RDUnit>(this.ccb);
				}
				return item;
			}
		}
		public RDItem reelIconItem{
			get{
				RDItem item = null;
				// A reel of 0 gives null; any other id goes through RDItem.GetById and may also
				// come back null.
				if(this.reel !=0){
					item = RDItem.GetById(this.reel);	
				}
				return item;				
			}			
		}
	}

    /// <summary>
    /// 解锁
    /// </summary>
    public class RDUnlock {
        public int g;
        public int s;
    }
}
