using UnityEngine;

/// <summary>
/// A waypoint whose collider S_WaypointStopper switches off for a while.
/// </summary>
public class s_Waypoints : MonoBehaviour
{
	public void StopCollider(bool stop)
	{
		GetComponent<Collider>().enabled = !stop;
	}
}
