/*
 * Gives IdNetManager this button's menu, then opens its login dialog for this object with
 * "ScoreScreenIdNet".
 */
using ALRORIOCommon;
using UnityEngine;

public class MenuRegisterAndSubmitButton : MenuButton
{
	[Header("Not saved")]
	public string MenuName;

	public override void OnClick()
	{
		IdNetManager.I.Menu = Menu;
		IdNetManager.I.OpenLoginDialog(gameObject, "ScoreScreenIdNet");
	}
}
