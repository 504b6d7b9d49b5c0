/*
 * Null values are either written and read, or skipped.
 */
namespace Newtonsoft.Json
{
	public enum NullValueHandling
	{
		Include,
		Ignore
	}
}
