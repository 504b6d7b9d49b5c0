/*
 * Dictionary interface that also exposes the underlying dictionary it wraps.
 */
using System.Collections;

namespace Newtonsoft.Json.Utilities
{
	internal interface IWrappedDictionary : IDictionary
	{
		object UnderlyingDictionary { get; }
	}
}
