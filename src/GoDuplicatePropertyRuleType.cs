/// <summary>
/// Go duplicate property rule types.
/// </summary>
public enum GoDuplicatePropertyRuleType {
	/// <summary>
	/// None is 0, the default for unset fields.
	/// </summary>
	None,
	RemoveRunningProperty,
	DontAddCurrentProperty
}
