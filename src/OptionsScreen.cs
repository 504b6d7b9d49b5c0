using UnityEngine;

public class OptionsScreen : MenuScreen
{
	bool wasInGame;
	
    [HideInInspector]
    string backMenu = "Main";
	
	public void ActivateMenu(){
        // Toggle() does not call OnToggle, so this syncs the button of the screen being left
        // without calling back into ActivateMenu.
        Menu.Instance.ActiveMenuScreen.GetComponentInChildren<OptionsButton>().Toggle(true);

		// Read before Activate(name) so it names the screen being left.
		backMenu = Menu.Instance.ActiveMenuScreen.name;
        Menu.Instance.Activate(name);
		
		// inGame is cleared while options are open and restored by ReturnMenu; with no GameManager
		// it counts as false.
		if (GameManager.I != null) {
			wasInGame = GameManager.I.inGame;
			GameManager.I.inGame = false;
		}
		else 
			wasInGame = false;
    }
	
    public void ReturnMenu(){
        Menu.Instance.Activate(backMenu);
        Menu.Instance.ActiveMenuScreen.GetComponentInChildren<OptionsButton>().Toggle(false);
		
		if (GameManager.I != null) {
			GameManager.I.inGame = wasInGame;
		}
    }
}
