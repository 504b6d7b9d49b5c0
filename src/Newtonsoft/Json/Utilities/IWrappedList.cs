/*
 * List interface that also exposes the underlying list it wraps.
 */
using System.Collections;

namespace Newtonsoft.Json.Utilities
{
	internal interface IWrappedList : IList
	{
		object UnderlyingList { get; }
	}
}
