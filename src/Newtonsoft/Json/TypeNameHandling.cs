/*
 * Flags for writing type names; All is Objects|Arrays (1|2 gives 3), while Auto is the separate
 * flag 4.
 */
using System;

namespace Newtonsoft.Json
{
	[Flags]
	public enum TypeNameHandling
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		Auto = 4,
		All = 3
	}
}
