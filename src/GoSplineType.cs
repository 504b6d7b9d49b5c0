/// <summary>
/// Go spline types.
/// </summary>
public enum GoSplineType 
{ 
	/// <summary>
	/// StraightLine is 0, the default for unset fields.
	/// </summary>
	StraightLine, 
	QuadraticBezier, 
	CubicBezier,
	CatmullRom
}
