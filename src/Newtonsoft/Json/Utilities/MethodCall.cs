namespace Newtonsoft.Json.Utilities
{
	/// <summary>
	/// Provides methods to get and set values.
	/// </summary>
	internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
