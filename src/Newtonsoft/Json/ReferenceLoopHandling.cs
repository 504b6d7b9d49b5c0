/*
 * What to do when an object refers back to itself: fail, skip it, or write it.
 */
namespace Newtonsoft.Json
{
	public enum ReferenceLoopHandling
	{
		Error,
		Ignore,
		Serialize
	}
}
