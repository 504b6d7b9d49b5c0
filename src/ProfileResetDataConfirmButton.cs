/*
 * Confirm button that resets levels through the id manager and then opens Main; ReturnMenu
 * activates backMenu and writes wasInGame back when a game manager exists.
 */
using UnityEngine;

public class ProfileResetDataConfirmButton : MenuButton {

    [HideInInspector]
    string backMenu = "Main";

	
	bool wasInGame;
	
	
	void Update () {
	}
	public override void OnClick ()
	{
	    IdNetManager.I.ResetLevels();
		this.Menu.Activate("Main");
	}
	
    public void ReturnMenu(){
        this.Menu.Activate(backMenu);
		
		if (GameManager.I != null) {
			GameManager.I.inGame = wasInGame;
		}
    }
	}
