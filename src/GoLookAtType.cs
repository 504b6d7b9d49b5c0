/// <summary>
/// Go lookat types.
/// </summary>
public enum GoLookAtType 
{
	/// <summary>
	/// None is 0, the default for unset fields.
	/// </summary>
	None, 
	NextPathNode, 
	TargetTransform
}
