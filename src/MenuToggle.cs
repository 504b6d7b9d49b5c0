/*
 * Base for menu checkboxes: Draw shows the stored state and calls OnToggle only when a click flips
 * it, while Toggle sets the state without calling OnToggle.
 */
using UnityEngine;

public abstract class MenuToggle : MenuButton {
	bool	toggle;
	
	public abstract void OnToggle(bool toggled);
	
	public void Toggle(bool t){
		toggle = t;
	}
	
	public override void Draw(){
		bool toggled = GUI.Toggle(Position, toggle, Text, Style);
		if (toggle != toggled){
			toggle = toggled;
			OnToggle(toggle);
		}
	}
	
	public override void OnClick(){}
}
