namespace com.rg.VeldeTor
{
	// Request names (the ac of RgNetwork.SendHttp) used by the limited-time activity screen.
	public class Http
	{
		public const string action = "action";
		public const string saleact = "saleact";
		public const string dailypay = "dailypay";
		public const string paygoldrank = "paygoldrank";
		public const string discountshop = "discountshop";
	}
}
