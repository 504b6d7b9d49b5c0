/*
 * Holds references to the selected vehicle's CarController, Player and ScoreSystem, which other
 * code reads through ReferenceManager.I. On Start it disables the driving controls, fills the
 * references at once and again one second later. RefreshRefrences must be called again whenever
 * the selected vehicle changes, as P_Levels.DoLoadSelectedLevel does before resetting the score.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Car;

public class ReferenceManager : ALRORIOSingleton<ReferenceManager>
{

    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public CarController carControl;
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public Player player;
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public ScoreSystem scoreSystem;

    public void Start()
    {
        PedalaGas.I.enabled = false;
        PedalaRikverc.I.enabled = false;
        SteeringWheel.I.enabled = false;
        ControlCursorLeft.I.enabled = false;
        ControlCursorRight.I.enabled = false;
        
        StartCoroutine(WaitToGetReferences());
        // The immediate call fills the references this frame; the coroutine started above repeats
        // it after one second, picking up any vehicle selected in between.
        RefreshRefrences();
    }   

	/// <summary>
	/// Waits to get references.
	/// </summary>
	/// <returns>The to get references.</returns>
    private IEnumerator WaitToGetReferences()
    {
        yield return new WaitForSeconds(1f);
        RefreshRefrences();
    }

	/// <summary>
	/// Refreshes the references to the selected vehicle's car controller, player and score system.
	/// </summary>
    public void RefreshRefrences()
    {
        // All three lookups read the current SelectedVehicle; a field becomes null if that vehicle
        // lacks the component.
        carControl = VehicleSelection.I.SelectedVehicle.GetComponent<CarController>();
        player = VehicleSelection.I.SelectedVehicle.GetComponent<Player>();
        scoreSystem = VehicleSelection.I.SelectedVehicle.GetComponent<ScoreSystem>();
    }
}
