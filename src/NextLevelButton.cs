using UnityEngine;

public class NextLevelButton : MenuButton 
{
	/// <summary>
	/// Starts the game without lowering the level counter, unlike RestartLevelButton.
	/// </summary>
	public override void OnClick()
	{
		// we want to enable the player and the control pad
			ALRORIOSingleton<GameManager>.I.StartGame();
	}
}
