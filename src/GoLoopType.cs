/// <summary>
/// The GoTween loopType enum type.
/// </summary>
public enum GoLoopType 
{
	/// <summary>
	/// RestartFromBeginning is 0, the default for unset fields.
	/// </summary>
	RestartFromBeginning, 
	PingPong
}
