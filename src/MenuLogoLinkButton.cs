/*
 * Forwards logo clicks to LinkManager.
 */
using ALRORIOCommon;

public class MenuLogoLinkButton : MenuButton
{
	public override void OnClick()
	{
		LinkManager.I.ClickedLogo();
	}
}
