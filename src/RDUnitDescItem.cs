/*
 * Plain holder for one kind's descriptive text; every field except kindId is a string, and
 * RDUnitDesc.GetUnitDesc fills all of them from one config_base_desc row.
 */
namespace com.rg.VeldeTor
{
	public class RDUnitDescItem
	{
		public int kindId;

		public string name;

		public string desc;

		public string eName;

		public string jName;

		public string birth;

		public string constellation;

		public string blood;

		public string eye;

		public string hair;

		public string height;

		public string idol;

		public string fear;

		public string introduction;

		public string resume1;

		public string resume2;

		public string resume3;

		public string evaluate1;

		public string evaluate2;

		public string evaluate3;

		public string evaluate4;

		public string evaluate5;
	}
}
