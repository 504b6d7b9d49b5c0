/// <summary>
/// gotween smoothing types
/// </summary>
public enum GoSmoothingType 
{ 
	/// <summary>
	/// Lerp is 0, the default for unset fields.
	/// </summary>
	Lerp, 
	Slerp
}
