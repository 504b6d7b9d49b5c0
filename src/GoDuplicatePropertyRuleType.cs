/// <summary>
/// The GameObject Goduplicateproperty rule types.
/// </summary>
public enum GoDuplicatePropertyRuleType {
	/// <summary>
	/// None is 0, the default for unset fields.
	/// </summary>
	None,
	RemoveRunningProperty,
	DontAddCurrentProperty
}
