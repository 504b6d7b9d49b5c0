/*
 * Hides its MenuText at Start, and shows it for three seconds each time ShowPenalty runs.
 */
using UnityEngine;
using System.Collections;

public class PenaltyText :ALRORIOSingleton<PenaltyText>
{
    public void Start ()
    {
        gameObject.GetComponent<MenuText>().enabled = false;
    }
    
    public void ShowPenalty ()
    {
        // Stopping the running count restarts the three seconds from the newest penalty.
        StopAllCoroutines();

        StartCoroutine(penalty());
    }

    IEnumerator penalty ()
    {
        gameObject.GetComponent<MenuText>().enabled = true;

        //Text of penalty added and seconds removed from timer.
        yield return new WaitForSeconds(3);

        gameObject.GetComponent<MenuText>().enabled = false;
    }
	
}
