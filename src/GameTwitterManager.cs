using UnityEngine;

/// <summary>
/// Shares the game on Twitter and records the post, which hides the main menu's button.
/// </summary>
public class GameTwitterManager : ALRORIOSingleton<GameTwitterManager>
{
	public void Post()
	{
		LinkManager.I.ClickedTwitter();
		PlayerPrefs.SetInt(PlayerPrefsKeys.TwitterShare, 1);
		PlayerPrefs.Save();
	}
}
