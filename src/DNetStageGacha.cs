/***************************
	扭蛋网络数据结构类
***************************/
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class DNetStageGacha : DNet
	{
		public int gachaid;				// 扭蛋唯一标识ID
		public int userstage;			// 用户第几次抽取完整序列
		public int etime;				// 下次免费抽取倒计时
		public int istake;				// 是否领取到终极奖励
		public int start;				// 开始日期
		public int end;					// 结束日期
		
		public List<PetId> cts;			// 配置列表
		
		// 阶段序列
		public List<StageConts> sts;
		public class StageConts {
			public int seq;				// 第几次抽取    0的时候表示 终极奖励
			public int count;			// 第几次抽取的次数
			public int oldprice;		// 原始价格
			public int realprice;		// 实际价格
			public int times;			// 倒计时
			// 该轮奖励
			public List<StageRts> rts;	// 数据库用抬头缩写，因为会做key的拼接，所以字段长度不宜太长
		}
		public class StageRts {
			public int type;
			public int iid;
			public int num;
		}
	}

	public class DNetPlusGacha : DNet
	{
		public int gachaid;				// 扭蛋唯一标识ID
		public int once;				// 单次价格
		public int ten;					// 十次价格
		public int etime;				// 下次免费抽取倒计时
		public int start;				// 开始日期
		public int end;					// 结束日期
		
		// 补充抽奖序列
		public List<ExtraAward> rts;
		public class ExtraAward {
			public int seq;				// 第几次抽取    0的时候表示 终极奖励
			public int type;			// 补充奖励file_id
			public int iid;				// 补充奖励iid
			public int num;				// 补充数量(可能是显示数量)
			public int count;			// 限量(0:不限)
			public int rest;			// 余量(0:不限)
		}
	}
}
