using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only the first four nodes are read: start, two controls and end.
/// </summary>
public class GoSplineCubicBezierSolver : AbstractGoSplineSolver
{
	public GoSplineCubicBezierSolver( List<Vector3> nodes )
	{
		_nodes = nodes;
	}


	public override void closePath()
	{}


	/// <summary>
	/// gets the point on the path for a given 0-1 ratio
	/// </summary>
	/// <returns>The point.</returns>
	/// <param name="t">T.</param>
	public override Vector3 getPoint( float t )
	{
		// t = 0 gives node 0 and t = 1 gives node 3; the control nodes are only pulled toward.
		var u = 1 - t;
		return u * u * u * _nodes[0] + 3 * u * u * t * _nodes[1] + 3 * u * t * t * _nodes[2] + t * t * t * _nodes[3];
	}


	public override void drawGizmos()
	{
		var oldColor = Gizmos.color;
		Gizmos.color = Color.red;
		Gizmos.DrawLine( _nodes[0], _nodes[1] );
		Gizmos.DrawLine( _nodes[2], _nodes[3] );
		Gizmos.color = oldColor;
	}
}
