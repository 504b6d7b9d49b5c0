/// <summary>
/// Two shadowmap modes for light shafts: dynamic or static.
/// </summary>
public enum LightShaftsShadowmapMode
{
	Dynamic,
	Static,
}
