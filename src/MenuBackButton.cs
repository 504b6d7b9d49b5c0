/*
 * Sends the player back from a screen, trying in order a sibling exit button, an OptionsScreen on
 * the parent, PreviousMenuScreen, and finally "Main".
 */
using UnityEngine;

public class MenuBackButton : MenuButton
{
	public MenuScreen PreviousMenuScreen;

	public override void OnClick()
	{
		if (transform.parent.GetComponentInChildren<MenuExitButton>() != null) 
		{
			transform.parent.GetComponentInChildren<MenuExitButton>().ReturnMenu();
		}
		else if (transform.parent.GetComponent<OptionsScreen>() != null) 
		{
			transform.parent.GetComponent<OptionsScreen>().ReturnMenu();
		}
		else if (PreviousMenuScreen != null)
		{
			// The enclosing screen is turned off before the target screen is activated.
			this.gameObject.GetComponentInParent<MenuScreen>().Active = false;
			Menu.Activate(PreviousMenuScreen.name);
		}
		else
		{
			this.gameObject.GetComponentInParent<MenuScreen>().Active = false;
			Menu.Activate("Main");
		}
	}

}
