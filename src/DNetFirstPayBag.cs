namespace com.rg.VeldeTor
{
	// 首充礼包 (firstpaybag): id 礼包, f 0 未充 1 可领 2 已领
	public class DNetFirstPayBag
	{
		public string id;
		public int f;
	}
}
