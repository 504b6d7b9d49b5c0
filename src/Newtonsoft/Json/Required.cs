/*
 * Whether a member is optional, must appear with null allowed, or must appear non-null.
 */
namespace Newtonsoft.Json
{
	public enum Required
	{
		Default,
		AllowNull,
		Always
	}
}
