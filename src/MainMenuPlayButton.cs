/*
 * Plays the door sound and routes Play. With IdNet enabled it prepares PlayMenuScreen and shows
 * IdNetPlayMenu; otherwise it shows Levels in scene 2 and starts MenuLoading elsewhere.
 */
using UnityEngine;

public class MainMenuPlayButton : MenuButton {

    public IdNetPlayMenuScreen PlayMenuScreen;

    public override void OnClick()
    {
        SoundManager.Instance.PlayDoorOpen();

        if (Application.loadedLevel == 2)
        {
            if (IdNetManager.IsEnabled())
            {
                // In scene 2 the manager is given this menu to work with.
                IdNetManager.I.Menu = Menu;
                PlayMenuScreen.ActivateMenu();
                Menu.Activate("IdNetPlayMenu");
            }
            else
            {
                Menu.Activate("Levels");
            }
        }
        else if (IdNetManager.IsEnabled())
        {
            // Outside scene 2 the manager's Menu reference is cleared instead.
            IdNetManager.I.Menu = null;
            PlayMenuScreen.ActivateMenu();
            Menu.Activate("IdNetPlayMenu");
        }
        else
        {
            MenuLoading.Instance.Load();
        }
    }
}
