using UnityEngine;
using System.Collections;

public class S_WaypointStopper : MonoBehaviour {

    void OnTriggerEnter()
    {
        StartCoroutine(Stoper());
    }

    /// <summary>
    /// Stops the parent's waypoint collider for 5 seconds. Each trigger starts another coroutine,
    /// so overlapping ones can turn it back on early.
    /// </summary>
    IEnumerator Stoper()
    {
        s_Waypoints wp = transform.parent.gameObject.GetComponent<s_Waypoints>();
        wp.StopCollider(true);
        yield return new WaitForSeconds(5f);
        wp.StopCollider(false);
    }
}
