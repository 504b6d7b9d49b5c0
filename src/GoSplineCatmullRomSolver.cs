using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Catmull-Rom spline: the first and last nodes are only control points, and the curve runs from
/// node 1 to node Count-2, so getPoint needs at least four nodes.
/// </summary>
public class GoSplineCatmullRomSolver : AbstractGoSplineSolver
{
	public GoSplineCatmullRomSolver( List<Vector3> nodes )
	{
		_nodes = nodes;
	}


	/// <summary>
	/// Swaps the two end control nodes for new ones built around node 0, so the curve loops back to
	/// its start.
	/// </summary>
	public override void closePath()
	{
		// remove the original start and ending controls
		_nodes.RemoveAt( 0 );
		_nodes.RemoveAt( _nodes.Count - 1 );

		// if the first and last nodes match then the curve is closed and needs no help
		if( _nodes[0] != _nodes[_nodes.Count - 1] )
			_nodes.Add( _nodes[0] );

		// calculate the distance from node 0 to node 1 and from node 0 to the second to last node
		var distanceFrom0to1 = Vector3.Distance( _nodes[0], _nodes[1] );
		var distanceFrom0toNminus1 = Vector3.Distance( _nodes[0], _nodes[_nodes.Count - 2] );

		// calculate the ratio of distance0to1 to the distance 0 to 1 (this is most definitely wrong
		var distanceRatio = distanceFrom0toNminus1 / Vector3.Distance( _nodes[1], _nodes[0] );
		var controlNoden = _nodes[0] + ( ( _nodes[1] - _nodes[0] ) * distanceRatio );

		// do the last -1 to last node now
		var distanceRatio2Nminus1 = distanceFrom0to1 / Vector3.Distance( _nodes[_nodes.Count - 2], _nodes[0] );
		var controlNodeMinus1 = _nodes[0] + ( ( _nodes[_nodes.Count - 2] - _nodes[0] ) * distanceRatio2Nminus1 );

		// add the two control nodes back in
		_nodes.Insert( 0, controlNodeMinus1 );
		_nodes.Add( controlNoden );
	}


	/// <summary>
	/// gets the point on the path for a given 0-1 ratio
	/// </summary>
	/// <returns>The point.</returns>
	/// <param name="t">T.</param>
	public override Vector3 getPoint( float t )
	{
		// For example, 6 nodes give 3 sections, and t = 0.5 lands in section 1 with u = 0.5. The
		// Min keeps t = 1 in the last section with u = 1, so d never reads past the list.
		var numSections = _nodes.Count - 3;
		var currentNode = Mathf.Min( Mathf.FloorToInt( t * numSections ), numSections - 1 );
		var u = t * numSections - currentNode;

		var a = _nodes[currentNode];
		var b = _nodes[currentNode + 1];
		var c = _nodes[currentNode + 2];
		var d = _nodes[currentNode + 3];
		
		// At u = 0 this gives b, and at u = 1 it gives c, so each section joins the next.
		return .5f * ( ( -a + 3f * b - 3f * c + d ) * ( u * u * u ) + ( 2f * a - 5f * b + 4f * c - d ) * ( u * u ) + ( -a + c ) * u + 2f * b );
	}


	public override void drawGizmos()
	{
		// nothing to do if not at least 2 nodes
		if( _nodes.Count < 2 )
			return;

		// control lines are even lighter and to the end caps for closed paths
		var oldColor = Gizmos.color;
		Gizmos.color = new Color( 1f, 1f, 1f, 0.3f );
		Gizmos.DrawLine( _nodes[0], _nodes[1] );
		Gizmos.DrawLine( _nodes[_nodes.Count - 1], _nodes[_nodes.Count - 2] );
		Gizmos.color = oldColor;
	}
}
