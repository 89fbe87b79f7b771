/*
 * Data holder with two int and two double fields, no behavior.
 */
namespace com.rg.VeldeTor
{
	public class MCsb
	{
		public int g;
		public double gt;
		public int s;
		public double st;
	}
}
