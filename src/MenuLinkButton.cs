/*
 * Opens Link with Application.OpenURL unless Link.IsNullOrEmpty() is true.
 */
using UnityEngine;

public class MenuLinkButton : MenuButton
{
    public string Link;

    public override void OnClick()
    {
        if (!Link.IsNullOrEmpty())
        {
            Application.OpenURL(Link);
        }
    }
}
