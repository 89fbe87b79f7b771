/*
 * Copies the comma-separated id string from a DNetImage; a null argument leaves cids unchanged.
 */
using Mono.Data.Sqlite;

namespace com.rg.VeldeTor
{
	public class RDImage : RD
	{
		public string cids; // 序列号 1,2,3
		
		
		public override void CombineNet(DNet _data){
			if(_data == null){
				return;
			}
			DNetImage data = (DNetImage)_data;
			cids = data.cids;	
		}
	}
}
