/*
 * Clicking only activates the menu screen named ProfileLogOff.
 */
using UnityEngine;

public class IdNetResetLevelsButton : MenuButton {

    public override void OnClick()
    {
        Menu.Activate("ProfileLogOff");

        
    }

}
