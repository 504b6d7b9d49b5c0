/*
 * A click asks the vehicle selection singleton to move to the next vehicle.
 */
using UnityEngine;

public class VehicleNext : MenuButton
{
	public override void OnClick()
	{
		ALRORIOSingleton<VehicleSelection>.I.SelectNextVehicle();
    }
}
