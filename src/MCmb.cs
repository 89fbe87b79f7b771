/*
 * Holds a list of blocks, each with id, star and progress.
 */
using System.Collections.Generic;

namespace com.rg.VeldeTor
{
	public class MCmb
	{
		public List<MCmb.MBlocks> blocks;

		public class MBlocks
		{
			public int id;
			public int star;
			public string progress;
		}

	}
}
