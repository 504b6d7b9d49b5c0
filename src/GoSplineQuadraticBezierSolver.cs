using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Uses exactly three nodes: start, control and end.
/// </summary>
public class GoSplineQuadraticBezierSolver : AbstractGoSplineSolver
{
	public GoSplineQuadraticBezierSolver( List<Vector3> nodes )
	{
		_nodes = nodes;
	}


	/// <summary>
	/// helper method to directly calculate the curve length, skipping the subdivision
	/// </summary>
	/// <returns>The bezier length.</returns>
	/// <param name="startPoint">Start point.</param>
	/// <param name="controlPoint">Control point.</param>
	/// <param name="endPoint">End point.</param>
	protected float quadBezierLength( Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint )
	{
		// Curve length in closed form. For example, start (0,0,0), control (1,0,0) and end (2,0,0)
		// give a zero a[1] and a length of 2.
		var a = new Vector3[2];
		a[0] = controlPoint - startPoint;
		a[1] = startPoint - 2 * controlPoint + endPoint;

		float length;
		
		// we need to avoid making a = 0
		if( a[1] != Vector3.zero )
		{
			var a32 = 4 * Vector3.Dot( a[1], a[1] );
			var c2 = 8 * Vector3.Dot( a[0], a[1] );
			var a2 = 4 * Vector3.Dot( a[0], a[0] );
			var q2 = 4 *  a2 * a32 - c2 * c2;
			var a3 = 2 * a32 + c2;
			var u3 = a32 + c2 + a2;
			
			length = ( 0.25f / a32 ) * ( a3 * Mathf.Sqrt( u3 ) - c2 * Mathf.Sqrt( a2 ) ) + ( q2 / ( 8 * Mathf.Pow( a32, 1.5f ) ) ) * ( Mathf.Log( 2 * Mathf.Sqrt( a32 * u3 ) + a3 ) - Mathf.Log( 2 * Mathf.Sqrt( a32 * a2 ) + c2 ) );
		}
		else
		{
			// Straight line: the length is twice the start-to-control distance.
			length = 2 * a[0].magnitude;
		}

		return length;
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
		var u = 1 - t;
		// t = 0 gives node 0 and t = 1 gives node 2; the curve does not pass through node 1.
		return u * u * _nodes[0] + 2 * u * t * _nodes[1] + t * t * _nodes[2];
	}
	
	
	public override void drawGizmos()
	{
		var oldColor = Gizmos.color;
		Gizmos.color = Color.red;
		Gizmos.DrawLine( _nodes[0], _nodes[1] );
		Gizmos.DrawLine( _nodes[1], _nodes[2] );
		Gizmos.color = oldColor;
	}
}
