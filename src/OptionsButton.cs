/*
 * Options toggle: turning it on opens the options screen found under its grandparent, and turning
 * it off returns from that screen.
 */
using UnityEngine;

public class OptionsButton : MenuToggle {
	public override void OnToggle (bool toggled)
	{
		OptionsScreen screen = transform.parent.parent.GetComponentInChildren<OptionsScreen>();
		
		if (toggled)	screen.ActivateMenu();
		else			screen.ReturnMenu();
	}
}
