/*
 * Profile screen: ActivateMenu shows the saved nickname and enables log-off, or shows Guest and
 * disables log-off. It then records the current screen and in-game flag, switches to itself and
 * clears inGame, and ReturnMenu restores both.
 */
using UnityEngine;

public class ProfileScreen : MenuScreen
{

    [HideInInspector]
    string backMenu = "Main";

	bool wasInGame;
	
	public MenuText UserNameMenu;
	public MenuButton LogOffButton;

    public void ActivateMenu()
	{
	    if (PlayerPrefs.HasKey("nickname"))
		{
			UserNameMenu.Text = PlayerPrefs.GetString("nickname");
			// Drops the first and last characters of the stored nickname, e.g. the 5-character
			// 'abc' with quotes becomes abc; a stored value shorter than two characters makes
			// Substring throw.
			UserNameMenu.Text = UserNameMenu.Text.Substring(1, UserNameMenu.Text.Length-2);
			LogOffButton.enabled = true;
		}
		else
		{
			UserNameMenu.Text = "Guest";
			LogOffButton.enabled = false;
		}

	    // Read before Activate switches screens, so it names the screen to return to.
	    backMenu = Menu.Instance.ActiveMenuScreen.name;
        Menu.Instance.Activate(name);
		
		if (GameManager.I != null) {
			wasInGame = GameManager.I.inGame;
			GameManager.I.inGame = false;
		}
		
    }

    public void ReturnMenu()
	{
        Menu.Instance.Activate(backMenu);
		
		if (GameManager.I != null) {
			GameManager.I.inGame = wasInGame;
		}
    }
}
