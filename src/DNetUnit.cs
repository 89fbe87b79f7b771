/*
 * Serializable record of one unit as flat public fields: integer flags and counts, stats such as
 * lv, hp and atk held as strings, and nested skill, rune and essence data; it has no behavior of
 * its own.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	[Serializable]
	public class DNetUnit : DNet
	{
		public int i;
		public int ki;
		public int star;
		public string spoint;
		public string exp;
		public string skpoint;
		public string sklvl;
		public int skspend;
		public string lv;
		public string hp;
		public string atk;
		public string def;
		public string spd;
		public string crt;
		public string dmg;
		public string hit;
		public string evd;
		public string res;
		public string blood;
		public int leader;
		public int locked;
		public int defence;
		public int guildef;
		public int wake;
		public List<DNetSkill> skills;
		public DNetNRune rune;
		public List<DNetEssence> wakemat;
		public int defenceSort;
		public int passive;
	}
}
