using System;
using UnityEngine;

/// <summary>
/// One level: its data and the map of pieces placed for it.
/// </summary>
[Serializable]
public class ImlLevel
{
	public LevelData LevelData;
	public GameObject Map;
}

/// <summary>
/// The levels made with the level editor, and the one that is loaded.
/// </summary>
public class ImlLevelEditorData : ScriptableObject
{
	public ImlLevel[] Levels;

	[HideInInspector]
	public ImlLevel CurrentLevel;

	/// <summary>
	/// Loads the level with this 1-based number: only its map shows, the start and the spots move
	/// to its positions.
	/// </summary>
	public void LoadLevel(int levelNumber)
	{
		CurrentLevel = Levels[levelNumber - 1];
		foreach (ImlLevel level in Levels)
		{
			if (level.Map != null)
			{
				level.Map.SetActive(level == CurrentLevel);
			}
		}
		foreach (ImlMapEditorPiece piece in CurrentLevel.Map.GetComponentsInChildren<ImlMapEditorPiece>())
		{
			piece.Place();
		}

		LevelData data = CurrentLevel.LevelData;
		Transform start = ALRORIOSingleton<P_Levels>.I.startingPosition;
		start.position = data.StartPosition;
		start.rotation = Quaternion.Euler(0, data.StartAngle, 0);

		TargetSpot.I.transform.position = data.TargetSpotPosition;
		TargetSpot.I.CheckIfTargetSpotShouldBeTurnedOn(data.TypeOfParking != ParkingChecker.TypeOfParking.Racing);
		TargetPickupSpot.I.transform.position = data.PickupSpotPosition;
		TargetPickupSpot.I.CheckIfTargetSpotShouldBeTurnedOn(data.TypeOfParking == ParkingChecker.TypeOfParking.PickUp);
	}
}
