/*
 * Hides the enclosing screen, then opens the guest leaderboard when IdNet is enabled but nobody is
 * logged in, and the regular leaderboard otherwise.
 */
using UnityEngine;

public class IdNetLeaderboardButton : MenuButton
{
    public override void OnClick()
    {
        transform.GetComponentInParent<MenuScreen>().Active = false;
        if (IdNetManager.IsEnabled() && !IdNetManager.I.IsLogedIn())
        {
            Menu.Activate("IdNetLeaderBoardGuest");
        }
        else
        {
            Menu.Activate("IdNetLeaderBoard");
        }
    }

   
}
