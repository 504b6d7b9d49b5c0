/*
 * Only in a game: plays a door sound, stops the game and opens Levels.
 */
using UnityEngine;

public class LevelsButton : MenuButton
{
	public override void OnClick()
	{
		if (!ALRORIOSingleton<GameManager>.I.inGame)
			return;
        
        SoundManager.Instance.PlayDoorOpen();
        
		ALRORIOSingleton<GameManager>.I.StopGame();
		Menu.Activate("Levels");
	}
}
