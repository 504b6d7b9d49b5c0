/*
 * Starts the game through IdNetManager with false, reloads P_Levels data when it exists, then
 * shows Levels in scene 2 or starts MenuLoading elsewhere.
 */
using UnityEngine;

public class IdNetGuestButton : MenuButton
{
    public override void OnClick()
    {
        IdNetManager.I.StartGame(false);

        if (P_Levels.I != null)
        {
            P_Levels.I.LoadLevelsData();
        }
        if(Application.loadedLevel == 2)
        {
            Menu.Activate("Levels");
        }
        else
        {
            MenuLoading.Instance.Load();
        }
    }
}
