/*
 * JSON output is written either on one line or indented.
 */
namespace Newtonsoft.Json
{
	public enum Formatting
	{
		None,
		Indented
	}
}
