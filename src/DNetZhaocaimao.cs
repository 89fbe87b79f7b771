namespace com.rg.VeldeTor
{
	// 招财猫 (plutus): n 今日次数, l 各次花费 "a,b,...", b 倍率
	public class DNetZhaocaimao
	{
		public string n;
		public string l;
		public int b;
	}
}
