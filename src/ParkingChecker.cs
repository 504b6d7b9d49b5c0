/*
 * Each frame, checks whether the player's car is parked on the spot the level currently asks for.
 * ResetChecker should run at each level's start: it takes the level's type from P_Levels and
 * clears the pick-up flag. getCurrentSpot picks the spot from that type and flag, and Update ends
 * the pick-up or wins the level.
 */
using UnityEngine;

/// <summary>
/// Sees the player's car parked on the current spot: the pick-up spot first on a pick-up level,
/// then the target spot, which wins the level.
/// </summary>
public class ParkingChecker : ALRORIOSingleton<ParkingChecker>
{
	public enum TypeOfParking
	{
		Parking,
		PickUp,
		Racing
	}

	[HideInInspector]
	public TypeOfParking CurrentParkingRequired;

	[Tooltip("How near the spot's centre the car must stop")]
	public float ParkDistance = 2f;
	[Tooltip("The speed under which the car counts as stopped")]
	public float ParkSpeed = 0.5f;

	private bool pickedUp;

	public void ResetChecker()
	{
		pickedUp = false;
		CurrentParkingRequired = ALRORIOSingleton<P_Levels>.I.GetCurrentLevelData().TypeOfParking;
	}

	public bool IsPickedUp()
	{
		return pickedUp;
	}

	public GameObject getCurrentSpot()
	{
		if (CurrentParkingRequired == TypeOfParking.Racing)
		{
			return null;
		}
		// On a pick-up level the pick-up spot is the current one until it is reached; after that,
		// the target spot is.
		if (CurrentParkingRequired == TypeOfParking.PickUp && !pickedUp)
		{
			return TargetPickupSpot.I.gameObject;
		}
		return TargetSpot.I.gameObject;
	}

	void Update()
	{
		GameObject spot = getCurrentSpot();
		if (spot == null || !ALRORIOSingleton<GameManager>.I.inGame)
		{
			return;
		}

		Transform car = ALRORIOSingleton<ReferenceManager>.I.player.transform;
		// Both must hold: with the defaults, 1.5 away at speed 0.3 counts as parked, but 1.5 away
		// at speed 0.8 does not.
		if (Vector3.Distance(car.position, spot.transform.position) > ParkDistance
		    || car.GetComponent<Rigidbody>().velocity.magnitude > ParkSpeed)
		{
			return;
		}

		if (spot == TargetPickupSpot.I.gameObject)
		{
			// Setting the flag makes getCurrentSpot return the target spot from the next frame, so
			// the pick-up is handled once per level.
			pickedUp = true;
			TargetPickupSpot.I.CheckIfTargetSpotShouldBeTurnedOn(false);
			ALRORIOSingleton<GameManager>.I.StartCoroutine(ALRORIOSingleton<GameManager>.I.OnPickup());
		}
		else
		{
			ALRORIOSingleton<GameManager>.I.OnWin();
		}
	}
}
