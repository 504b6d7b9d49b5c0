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
	
	/// <summary>
	/// The saved control type (wheel by default) sets this toggle and, when it is this toggle's type,
	/// the on-screen driving controls.
	/// </summary>
	void LoadState(){
		int controlType = PlayerPrefs.GetInt (PlayerPrefsKeys.ControlType, 0);
		Toggle (controlType == ControlType ());
		if (controlType != ControlType ()) return;

		// Both pedals always; the wheel for wheel, the cursor buttons for cursor, neither for tilt.
		SetControlEnabled (PedalaGas.I, true);
		SetControlEnabled (PedalaRikverc.I, true);
		SetControlEnabled (SteeringWheel.I, controlType == 0);
		SetControlEnabled (ControlCursorLeft.I, controlType == 2);
		SetControlEnabled (ControlCursorRight.I, controlType == 2);
	}

	// wheel 0, tilt 1, cursor 2
	int ControlType(){
		if (this is ControlerTiltToggle) return 1;
		if (this is ControlerCursorToggle) return 2;
		return 0;
	}

	// The HUD's controls exist only where a game is played.
	static void SetControlEnabled(Behaviour control, bool on){
		if (control != null) control.enabled = on;
	}

	public override void OnToggle (bool toggled)
	{
		// Switching a control off is undone at once, so only picking another control changes
		// anything.
		if (toggled == false){
			Toggle (true);
			return;
		}
		
		PlayerPrefs.SetInt (PlayerPrefsKeys.ControlType, ControlType ());
		PlayerPrefs.Save ();

		// Each shared instance is null-checked, so any control can be absent from the scene.
		if (ControlerWheelToggle.I != null) ControlerWheelToggle.I.LoadState ();
		if (ControlerTiltToggle.I != null) ControlerTiltToggle.I.LoadState ();
		if (ControlerCursorToggle.I != null) ControlerCursorToggle.I.LoadState ();
	}
}
