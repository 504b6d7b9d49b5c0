/*
 * A click commits the vehicle at the current index as selected, then refreshes references. Each
 * frame, the label shows Selected or Select for the vehicle at that index.
 */
using UnityEngine;

public class VehicleSelect : VehicleNext 
{
	public override void OnClick()
	{
		ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle = ALRORIOSingleton<VehicleSelection>.I.PlayableVehicles[ALRORIOSingleton<VehicleSelection>.I.currentVehicleIndex];
		CheckIfVehicleIsAlreadySelected();
        ALRORIOSingleton<ReferenceManager>.I.RefreshRefrences();
	}

	public void LateUpdate()
    {
        // Skips the label update while no VehicleSelection instance exists.
        if(ALRORIOSingleton<VehicleSelection>.I == null)
            return;
        
        GameObject vehicle = ALRORIOSingleton<VehicleSelection>.I.PlayableVehicles[ALRORIOSingleton<VehicleSelection>.I.currentVehicleIndex];
    
        if(ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle == vehicle)
        {
            Text = "Selected";
        }
        else
        {
            Text = "Select";
        }
    } 

    public void CheckIfVehicleIsAlreadySelected()
    {
        // When selection is disabled, the choice is still stored but SelectVehicle is skipped.
        if(ALRORIOSingleton<VehicleSelection>.I.Disabled)
            return;
        
        ALRORIOSingleton<VehicleSelection>.I.SelectVehicle();

    }   
}
