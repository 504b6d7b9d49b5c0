/// <summary>
/// The GoTween Debug.Log (Debug Conditional)
/// </summary>
public enum GoLogLevel 
{ 
	/// <summary>
	/// Declared in rising severity.
	/// </summary>
	None, 
	Info, 
	Warn, 
	Error 
}
