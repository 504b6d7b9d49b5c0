/*
 * Flags for keeping object identity: All is Objects|Arrays, so 1|2 gives 3.
 */
using System;

namespace Newtonsoft.Json
{
	[Flags]
	public enum PreserveReferencesHandling
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3
	}
}
