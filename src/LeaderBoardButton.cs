/*
 * Clicking asks IdNetManager to open its leaderboard dialog, nothing more.
 */
using UnityEngine;

public class LeaderBoardButton : MenuButton
{
    public override void OnClick()
    {
        IdNetManager.I.OpenLeaderBoardDialog();
    }

   
}
