using UnityEngine;

/// <summary>
/// Shares the game on Facebook and records the post, which hides the main menu's button.
/// </summary>
public class GameFacebookManager : ALRORIOSingleton<GameFacebookManager>
{
	public void Post()
	{
		LinkManager.I.ClickedFaceBook();
		PlayerPrefs.SetInt(PlayerPrefsKeys.FacebookShare, 1);
		PlayerPrefs.Save();
	}
}
