/// <summary>
/// Go tween update type.
/// You can choose which of the available options to have a tween updated by.
/// </summary>
public enum GoUpdateType 
{ 
	/// <summary>
	/// Update is 0, the default for unset fields.
	/// </summary>
	Update, 
	LateUpdate, 
	FixedUpdate, 
	TimeScaleIndependentUpdate 
}
