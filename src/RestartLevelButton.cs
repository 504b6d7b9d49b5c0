/*
 * Decrements the current level counter, then starts the game.
 */
using UnityEngine;

public class RestartLevelButton : MenuButton
{
    public override void OnClick()
    {
        ALRORIOSingleton<P_Levels>.I.CurrentLevelCnt--;
        ALRORIOSingleton<GameManager>.I.StartGame();

    }
}
