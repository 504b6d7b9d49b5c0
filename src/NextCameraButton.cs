/*
 * Switches to the rig's next camera on a click, or each time the C key is pressed.
 */
using UnityEngine;
using UnitySampleAssets.Cameras;

public class NextCameraButton : MenuButton
{
	public override void OnClick()
	{
        
        PivotBasedCameraRig.I.NextCam();
	}
    
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.C))
            PivotBasedCameraRig.I.NextCam();
    }
}
