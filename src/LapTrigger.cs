/*
 * Passes every collider that enters this trigger, unfiltered, to RacingManager.PlayerLap.
 */
using UnityEngine;

public class LapTrigger : MonoBehaviour {

	void OnTriggerEnter( Collider other )
	{
		RacingManager.Instance.PlayerLap( other );
	}
}
