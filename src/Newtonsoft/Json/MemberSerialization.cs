/*
 * Members are serialized unless excluded (opt out) or only when marked (opt in).
 */
namespace Newtonsoft.Json
{
	public enum MemberSerialization
	{
		OptOut,
		OptIn
	}
}
