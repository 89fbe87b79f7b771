using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	// FEVER 扭蛋 (fevergacha): 与步步高升扭蛋共用 gachaid/etime/start/end/cts
	public class DNetFevergacha : DNetStageGacha
	{
		public int userpt;
		public List<StageAward> rts;
	}
}
