// Stands in for the GoKit tween library's base class of the spline solvers in src/ (GoSpline*Solver).
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractGoSplineSolver
{
	protected List<Vector3> _nodes;

	public abstract void closePath();

	// The point on the path for a 0-1 ratio.
	public abstract Vector3 getPoint(float t);

	public abstract void drawGizmos();
}
