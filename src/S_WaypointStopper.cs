using UnityEngine;
using System.Collections;

public class S_WaypointStopper : MonoBehaviour {

    void OnTriggerEnter()
    {
        StopAllCoroutines();
        StartCoroutine(Stoper());
    }

    /// <summary>
    /// Stops the parent's waypoint collider for 5 seconds. Each trigger stops the earlier
    /// coroutine, so the 5 seconds count from the last one.
    /// </summary>
    IEnumerator Stoper()
    {
        s_Waypoints wp = transform.parent.gameObject.GetComponent<s_Waypoints>();
        wp.StopCollider(true);
        yield return new WaitForSeconds(5f);
        wp.StopCollider(false);
    }
}
