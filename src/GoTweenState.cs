/// <summary>
/// Go tween state.
/// </summary>
public enum GoTweenState 
{ 
	/// <summary>
	/// Running is 0, the default for unset fields.
	/// </summary>
	Running, 
	Paused, 
	Complete, 
	Destroyed 
}
