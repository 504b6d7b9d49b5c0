/*
 * Each frame, after updates, turns this object toward the current parking spot. It shows the first
 * child's renderer only while the spot is farther than HideDistance units, and hides it when there
 * is no spot or no game in progress.
 */
using UnityEngine;

public class LookAtTargetSpot : MonoBehaviour
{
    float distance;
    public int HideDistance = 15;

    void LateUpdate () {

        GameObject spot = ALRORIOSingleton<ParkingChecker>.I.getCurrentSpot();
        if(spot == null || !ALRORIOSingleton<GameManager>.I.inGame)
        {
            transform.GetChild(0).GetComponent<Renderer>().enabled = false;
            return;
        }

        distance = Vector3.Distance(transform.position, spot.transform.position);
        // With HideDistance 15, a spot 20 units away shows the arrow and turns it; a spot 10 units
        // away hides it.
        if(distance > HideDistance)
        {
            transform.GetChild(0).GetComponent<Renderer>().enabled = true;
            transform.LookAt(spot.transform.position);
        }else
        {
            transform.GetChild(0).GetComponent<Renderer>().enabled = false;
        }
	}
}
