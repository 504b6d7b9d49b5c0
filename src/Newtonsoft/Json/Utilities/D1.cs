/*
 * Public delegate type that takes no arguments and returns an object.
 */
namespace Newtonsoft.Json.Utilities
{
	public delegate object D1();
}
