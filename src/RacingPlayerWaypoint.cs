/*
 * Tags a collider with an Index set in the inspector; RacingAI ignores triggers that carry this
 * component.
 */
using UnityEngine;

public class RacingPlayerWaypoint : MonoBehaviour {
	public int Index;
}
