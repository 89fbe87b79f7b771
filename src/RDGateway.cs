/*
 * Holds an online value and three URLs; CombineNet ignores its argument.
 */
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
    public class RDGateway : RD
    {
		public int online;
		public string adurl;
		public string memberurl;
		public string resurl;
		public override void CombineNet(DNet _obj){

		}
    }
}
