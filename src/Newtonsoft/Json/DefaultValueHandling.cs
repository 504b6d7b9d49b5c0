/*
 * Flags for default values: IgnoreAndPopulate is Ignore|Populate, so 1|2 gives 3.
 */
using System;

namespace Newtonsoft.Json
{
	[Flags]
	public enum DefaultValueHandling
	{
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3
	}
}
