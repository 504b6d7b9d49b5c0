using System;
using UnityEngine;

/// <summary>
/// What a level asks of the player: the kind of level, its time and its start and spot positions.
/// </summary>
[Serializable]
public class LevelData
{
	public ParkingChecker.TypeOfParking TypeOfParking;

	[Tooltip("Seconds the player has to finish the level")]
	public float TimeToComplete = 60;

	[Tooltip("The computer car's full throttle on a racing level")]
	public float RacingOponentHandicap = 1;

	public Vector3 StartPosition;
	[Tooltip("The car's heading at the start, in degrees around y")]
	public float StartAngle;

	public Vector3 TargetSpotPosition;
	public Vector3 PickupSpotPosition;
}
