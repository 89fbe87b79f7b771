namespace com.rg.VeldeTor
{
	// 回调结果 (MDele.MCallbackResult)
	public class RgResult
	{
	}
}
