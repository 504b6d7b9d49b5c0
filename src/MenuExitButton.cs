/*
 * A click reports the quit to analytics, then quits the application. ReturnMenu activates Main and
 * copies wasInGame into GameManager's inGame.
 */
using UnityEngine;

public class MenuExitButton : MenuButton
{

    private bool wasInGame = false;
    [HideInInspector]
    string backMenu = "Main";

    private void Update()
    {

    }

    public override void OnClick()
    {
        AnalyticsManager.I.OnApplicationQuit();
        Application.Quit();
    }

    public void ReturnMenu()
    {
        Menu.Activate(backMenu);
        if (GameManager.I != null)
        {
            GameManager.I.inGame = wasInGame;
        }
    }
}
