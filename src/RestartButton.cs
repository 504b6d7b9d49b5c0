/*
 * Plays a door sound on every click, but restarts only while a game runs.
 */
using UnityEngine;

public class RestartButton : MenuButton
{
	public override void OnClick()
	{
        SoundManager.Instance.PlayDoorOpen();
        
		if (!ALRORIOSingleton<GameManager>.I.inGame)
			return;
         
        ALRORIOSingleton<GameManager>.I.RestartGame();
	}
}
