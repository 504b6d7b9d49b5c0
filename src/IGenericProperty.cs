/// <summary>
/// Interface for Generic Properties
/// </summary>
public interface IGenericProperty {
	/// <summary>
	/// Read-only name of the property.
	/// </summary>
	string propertyName { get; }
}
