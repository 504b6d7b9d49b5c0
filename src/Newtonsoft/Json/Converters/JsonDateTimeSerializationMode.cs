/*
 * Four ways to treat a DateTime's kind: local, UTC, unspecified or round-trip.
 */
namespace Newtonsoft.Json.Converters
{
	public enum JsonDateTimeSerializationMode
	{
		Local,
		Utc,
		Unspecified,
		RoundtripKind

	}
}
