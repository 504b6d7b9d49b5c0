using UnityEngine;
using System.Collections;

/// <summary>
/// Pickup spot shown or hidden depending on the round score.
/// </summary>
public class TargetPickupSpot : ALRORIOSingleton<TargetPickupSpot> {
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	void OnEnable() {
	}
	
	/// <summary>
	/// Checks if target spot should be turned on.
	/// </summary>
	/// <param name="check">If set to <c>true</c> check.</param>
	public void CheckIfTargetSpotShouldBeTurnedOn(bool check)
	{
		Debug.Log("Enabled = :: " + check);
		gameObject.SetActive(check);
	}
	
	/// <summary>
	/// CRs the check if we should enable target spot.
	/// </summary>
	/// <returns>The check if we should enable target spot.</returns>
	private IEnumerator CR_CheckIfWeShouldEnableTargetSpot()
	{
		yield return new WaitForSeconds(1);		
		// The spot is shown only once the round score is at least 500, checked a second after the
		// coroutine starts so the references are set.
		CheckIfTargetSpotShouldBeTurnedOn(ReferenceManager.I.scoreSystem.roundScore >= 500);
	}
}
