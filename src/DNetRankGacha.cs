using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// 排行扭蛋 (rankgacha): 与步步高升扭蛋共用 gachaid/etime/start/end/cts
	public class DNetRankGacha : DNetStageGacha
	{
		public int userpt;
		public int clear;
		public List<StageAward> rts;
	}
}
