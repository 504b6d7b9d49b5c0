/*
 * Switches from the selection camera back to the main camera and opens Levels. It then resets the
 * chosen vehicle to its start and makes the camera follow it.
 */
using UnityEngine;

public class VehicleLevels : MenuButton 
{
	public override void OnClick ()
	{
        ALRORIOSingleton<P_Levels>.I.mainCamera.SetActive(true);
        ALRORIOSingleton<P_Levels>.I.vehicleSelectionCamera.SetActive(false);
		Menu.Activate("Levels");
		ALRORIOSingleton<VehicleSelection>.I.PlaceVehicleAtStartingPosition();
		ALRORIOSingleton<CameraManager>.I.SetTarget(ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.transform);
	}
}
