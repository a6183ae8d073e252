/*
 * Defines an exception that always carries a fixed message about insufficient free space.
 */
using System;

namespace LorleRel.Records
{
	public class NotEnoughFreeSpaceException : Exception
	{
		public NotEnoughFreeSpaceException()
			: base("Not enough free space")
		{
		}
	}
}
