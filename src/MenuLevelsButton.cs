/*
 * Opens the Levels menu and puts the vehicle back at its starting position.
 */
using UnityEngine;

public class MenuLevelsButton : MenuButton
{
	public override void OnClick()
	{
		Menu.Activate("Levels");
		ALRORIOSingleton<VehicleSelection>.I.PlaceVehicleAtStartingPosition();
	}
}
