/*
 * Lets a reader or token report its line and position, when it has them.
 */
namespace Newtonsoft.Json
{
	public interface IJsonLineInfo
	{
		bool HasLineInfo();
		int LineNumber { get; }
		int LinePosition { get; }
	}
}
