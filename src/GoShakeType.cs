using System;


/// <summary>
/// <para>GoTween shake types. If you desire multiple shakes use bitwise flags.</para>
/// Example: GoShakeType.Position | GoShakeType.Rotation
/// </summary>
[Flags]
public enum GoShakeType 
{
	/// <summary>
	/// Powers of two so kinds combine: Position | Eulers is 5.
	/// </summary>
	Position = 1,
	Scale = 2,
	Eulers = 4
}
