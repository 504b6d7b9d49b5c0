/*
 * Clicking delegates to LinkManager's MoreGames and does nothing else.
 */
using UnityEngine;

public class MenuMoreGamesButton : MenuButton
{
    public override void OnClick()
    {
        LinkManager.I.MoreGames();
    }
}
