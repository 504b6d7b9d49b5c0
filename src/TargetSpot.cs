/*
 * A singleton that switches its own game object on or off. The coroutine waits one second, then
 * enables the object only when the round score is at least 500; a score of 499 deactivates it.
 */
using UnityEngine;
using System.Collections;

public class TargetSpot : ALRORIOSingleton<TargetSpot>
{
    void Start()
    {

    }
	
	void OnEnable()
	{
	}
    #region initalize
    public void CheckIfTargetSpotShouldBeTurnedOn(bool check)
    {
        Debug.Log("Enabled = :: " + check);
        // Deactivating the object also stops this component's Unity callbacks until the object is
        // reactivated.
        ThisT.gameObject.SetActive ( check );
    }
    #endregion
    #region IEnumerators
    IEnumerator CR_CheckIfWeShouldEnableTargetSpot()
    {
        yield return new WaitForSeconds(1);
        CheckIfTargetSpotShouldBeTurnedOn(ALRORIOSingleton<ReferenceManager>.I.scoreSystem.roundScore >= 500);
    }
    #endregion
}
