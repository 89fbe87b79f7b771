/*
 * Serializable team record: an id, a position index and its units.
 */
using System;
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	[Serializable]
	public class LSTeam
	{
		public int id;

		public List<RDUnit> monsterList = new List<RDUnit>();

		public int posIndex;
	}
}
