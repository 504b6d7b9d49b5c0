/*
 * Opens IdNetManager's register dialog, passing this button's parent game object.
 */
using UnityEngine;

public class IdNetRegisterButton : MenuButton {

    public override void OnClick()
    {
        IdNetManager.I.OpenRegisterDialog(gameObject.transform.parent.gameObject);
        
    }

	
}
