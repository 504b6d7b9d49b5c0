/*
 * Shows an account screen whose buttons and nickname text depend on whether the IdNet service is
 * enabled and a user is logged in, and lets the player return to the screen they came from.
 * ActivateMenu records the screen that was active and the game's inGame flag, then clears that
 * flag while this screen is open. ReturnMenu gives back both, so it depends on ActivateMenu having
 * run first; otherwise it goes to "Main" and restores false.
 */
using ALRORIOCommon;
using UnityEngine;

public class IdNetPlayMenuScreen : MenuScreen
{
	public MenuButton IdNetLogOffButton;
	public MenuButton IdNetPlayEnabledButton;
	public MenuButton IdNetPlayDisabledButton;
	public MenuButton IdNetLoginButton;
	public MenuButton IdNetRegisterButton;
	public MenuText IdNetNickNameMenuText;

	[HideInInspector]
	private string backMenu = "Main";
	private bool wasInGame;

	public void ActivateMenu()
	{
		// Login controls and account controls are shown as opposite sets, so exactly one set is
		// enabled.
		if (IdNetManager.IsEnabled() && IdNetManager.I.IsLogedIn())
		{
			IdNetPlayDisabledButton.enabled = false;
			IdNetLoginButton.enabled = false;
			IdNetRegisterButton.enabled = false;
			IdNetPlayEnabledButton.enabled = true;
			IdNetLogOffButton.enabled = true;
			IdNetNickNameMenuText.enabled = true;
		}
		else
		{
			IdNetPlayDisabledButton.enabled = true;
			IdNetLoginButton.enabled = true;
			IdNetRegisterButton.enabled = true;
			IdNetPlayEnabledButton.enabled = false;
			IdNetLogOffButton.enabled = false;
			IdNetNickNameMenuText.enabled = false;
		}

		if (PlayerPrefs.HasKey("nickname"))
		{
			IdNetNickNameMenuText.Text = PlayerPrefs.GetString("nickname");
			if (IdNetNickNameMenuText.Text.Length > 2)
			{
				// Drops the first and last character, so a 5-character stored value keeps its
				// characters 1 to 3; a value of 2 or fewer characters is shown unchanged.
				IdNetNickNameMenuText.Text = IdNetNickNameMenuText.Text.Substring(1, IdNetNickNameMenuText.Text.Length - 2);
			}
		}
		else
		{
			IdNetNickNameMenuText.Text = "Guest";
		}

		// Must be read before Activate switches screens, or backMenu would name this screen.
		backMenu = Menu.Instance.ActiveMenuScreen.name;
		Menu.Instance.Activate(name);

		if (GameManager.I != null)
		{
			wasInGame = GameManager.I.inGame;
			GameManager.I.inGame = false;
		}
	}

	public void ReturnMenu()
	{
		Menu.Instance.Activate(backMenu);
		if (GameManager.I != null)
		{
			GameManager.I.inGame = wasInGame;
		}
	}
}
