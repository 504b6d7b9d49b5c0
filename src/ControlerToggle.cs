using UnityEngine;

/// <summary>
/// The control toggles act as a radio group: one stays on.
/// </summary>
public abstract class ControlerToggle : MenuToggle {
	public override void Init ()
	{
		base.Init ();

		LoadState();
	}
	
	void LoadState(){}

	public override void OnToggle (bool toggled)
	{
		// Switching a control off is undone at once, so only picking another control changes
		// anything.
		if (toggled == false){
			Toggle (true);
			return;
		}
		
		// Each shared instance is null-checked, so any control can be absent from the scene.
		if (ControlerWheelToggle.I != null) ControlerWheelToggle.I.LoadState ();
		if (ControlerTiltToggle.I != null) ControlerTiltToggle.I.LoadState ();
		if (ControlerCursorToggle.I != null) ControlerCursorToggle.I.LoadState ();
	}
}
