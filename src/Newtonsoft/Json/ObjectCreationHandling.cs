/*
 * Deserializing either reuses existing objects, replaces them, or picks between these
 * automatically.
 */
namespace Newtonsoft.Json
{
	public enum ObjectCreationHandling
	{
		Auto,
		Reuse,
		Replace
	}
}
