using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a racing level: the semaphore's countdown, the start of the computer cars, and the laps that
/// decide the race.
/// </summary>
public class RacingManager : IGameListener
{
	public static RacingManager Instance;

	public int Laps = 2;

	[Tooltip("A computer car that stays this near one place is stuck")]
	public float ResetDistanceTreshold = 0.1f;
	[Tooltip("Seconds a computer car may be stuck before it is put back on its track")]
	public float ResetTimeout = 3;

	public RacingSemaphore Semaphore;

	private int playerLaps;
	private int oponentLaps;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The waypoints of the computer cars: the RacingWaypoints piece on the loaded map.
	/// </summary>
	public Transform GetOponentWaypoints()
	{
		return ALRORIOSingleton<P_Levels>.I._mapData.CurrentLevel.Map.GetComponentInChildren<RacingWaypoints>().transform;
	}

	public override void GameStart()
	{
		if (ALRORIOSingleton<P_Levels>.I.GetCurrentLevelData().TypeOfParking != ParkingChecker.TypeOfParking.Racing)
		{
			return;
		}
		playerLaps = 0;
		oponentLaps = 0;
		StopAllCoroutines();
		StartCoroutine(Countdown());
	}

	public override void GameRestart()
	{
		GameStart();
	}

	public override void GameStopped()
	{
		StopAllCoroutines();
		Semaphore.HideSemafor();
	}

	IEnumerator Countdown()
	{
		ALRORIOSingleton<GameManager>.I.DisablePlayer();
		Semaphore.ShowSemafor();
		while (Semaphore.Index < Semaphore.Textures.Length - 1)
		{
			yield return new WaitForSeconds(Semaphore.SemaphoreDelay);
			Semaphore.ShowNextLight();
		}

		foreach (RacingAI ai in FindObjectsOfType(typeof(RacingAI)))
		{
			ai.RacingStart();
		}
		ALRORIOSingleton<GameManager>.I.EnablePlayer();

		yield return new WaitForSeconds(Semaphore.SemaphoreDelay);
		Semaphore.HideSemafor();
	}

	/// <summary>
	/// A lap of the player's car; other cars' colliders are ignored. The last lap wins.
	/// </summary>
	public void PlayerLap(Collider other)
	{
		if (!ALRORIOSingleton<GameManager>.I.inGame || other.GetComponentInParent<Player>() != ALRORIOSingleton<ReferenceManager>.I.player)
		{
			return;
		}
		if (++playerLaps >= Laps)
		{
			ALRORIOSingleton<GameManager>.I.OnWin();
		}
	}

	/// <summary>
	/// A lap of a computer car; when it finishes first, the level fails.
	/// </summary>
	public void OponentLap(RacingAI oponent)
	{
		if (!ALRORIOSingleton<GameManager>.I.inGame)
		{
			return;
		}
		if (++oponentLaps >= Laps)
		{
			ALRORIOSingleton<GameManager>.I.OnFail();
		}
	}
}
