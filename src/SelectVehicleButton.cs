/*
 * Opens vehicle selection on click. At Start it hides itself in scene index 3 when selection is
 * disabled.
 */
using UnityEngine;

public class SelectVehicleButton : MenuButton 
{
	public void Start()
    {
        if(Application.loadedLevel == 3 && ALRORIOSingleton<VehicleSelection>.I.Disabled)
            gameObject.SetActive(false);
    }
    
    public override void OnClick ()
    {
		ALRORIOSingleton<VehicleSelection>.I.ShowVehicleSelection();
	}
}
