/*
 * Toggle for control type 1, tilt steering; Awake publishes the instance through I.
 */
using UnityEngine;

public class ControlerTiltToggle : ControlerToggle {

	public static ControlerToggle I;
	public void Awake(){
		I = this;
	}
	
}
