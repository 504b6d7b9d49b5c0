/*
 * Activates the screen named MenuName; an unknown name only logs an error.
 */
using UnityEngine;

public class MenuActivationButton : MenuButton
{
    [Header("Not saved")]
    public string MenuName;
    public override void OnClick()
    {
        Menu.Activate(MenuName);
    }
}
