/*
 * Opens IdNetManager's login dialog with this button's parent object and "Levels".
 */
using UnityEngine;

public class IdNetLoginButton : MenuButton {

    public override void OnClick()
    {
        IdNetManager.I.OpenLoginDialog(gameObject.transform.parent.gameObject, "Levels");
        
    }

	
}
