using UnityEngine;

/// <summary>
/// The vehicles the player can drive, the one selected (saved) and the one on show.
/// </summary>
public class VehicleSelection : ALRORIOSingleton<VehicleSelection>
{
	public GameObject[] PlayableVehicles;

	[HideInInspector]
	public int currentVehicleIndex;

	[HideInInspector]
	public GameObject SelectedVehicle;

	[Tooltip("Vehicle selection is off: the saved choice is not changed")]
	public bool Disabled;

	protected override void Awake()
	{
		base.Awake();
		currentVehicleIndex = PlayerPrefs.GetInt(PlayerPrefsKeys.GarageSelectedCar, 0);
		SelectedVehicle = PlayableVehicles[currentVehicleIndex];
	}

	public void ShowVehicleSelection()
	{
		ALRORIOSingleton<P_Levels>.I.vehicleSelectionCamera.SetActive(true);
		ALRORIOSingleton<P_Levels>.I.mainCamera.SetActive(false);
		currentVehicleIndex = System.Array.IndexOf(PlayableVehicles, SelectedVehicle);
		ShowOnly(SelectedVehicle);
		Menu.Instance.Activate("VehicleSelection");
	}

	public void SelectNextVehicle()
	{
		currentVehicleIndex = (currentVehicleIndex + 1) % PlayableVehicles.Length;
		ShowOnly(PlayableVehicles[currentVehicleIndex]);
	}

	/// <summary>
	/// Saves the selected vehicle, which VehicleSelect has just taken from the one on show.
	/// </summary>
	public void SelectVehicle()
	{
		PlayerPrefs.SetInt(PlayerPrefsKeys.GarageSelectedCar, currentVehicleIndex);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only the selected vehicle shows, stopped at the starting position.
	/// </summary>
	public void PlaceVehicleAtStartingPosition()
	{
		ShowOnly(SelectedVehicle);
		Transform start = ALRORIOSingleton<P_Levels>.I.startingPosition;
		SelectedVehicle.transform.position = start.position;
		SelectedVehicle.transform.rotation = start.rotation;
		Rigidbody body = SelectedVehicle.GetComponent<Rigidbody>();
		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
	}

	void ShowOnly(GameObject shown)
	{
		foreach (GameObject vehicle in PlayableVehicles)
		{
			vehicle.SetActive(vehicle == shown);
		}
	}
}
