/*
 * Keeps a leaderboard screen filled. When the screen is shown, FireListener sets the global score
 * and every row to "-" and asks IdNetManager for the board, passing itself so that ResultListener
 * gets the answer. Only a List<IdNetUser> result is used; null or any other value leaves the
 * dashes in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IdNetLeaderBoardListener : AMenuControlListener 
{
    /// <summary>
    /// One row's text controls; this listener never writes the Position text.
    /// </summary>
    [Serializable]
    public class IdNetLeaderBoardGuiElement
    {
        public MenuText Position;
        public MenuText Name;
        public MenuText Score;
        public MenuText Time;
    }

    public MenuText GlobalScore;
    
    public IdNetLeaderBoardGuiElement[] IdNetLeaderBoardGuiElements;

    public override void FireListener()
    {
        if (GlobalScore != null)
        {
            GlobalScore.Text = "-";
        }
        foreach (IdNetLeaderBoardGuiElement element in IdNetLeaderBoardGuiElements)
        {
            element.Name.Text = "-";
            element.Score.Text = "-";
            element.Time.Text = "-";
        }

        IdNetManager.I.LoadLeaderBoardRequest(this);
    }

    public override void ResultListener(object result, bool failed)
    {
        if (result != null && result is List<IdNetUser>)
        {
            // The global score comes from local PlayerPrefs, defaulting to 0, not from the result.
            int score = PlayerPrefs.GetInt("global_score", 0);
            if (GlobalScore != null)
            {
                GlobalScore.Text = score.ToString();
            }
            List<IdNetUser> rankingList = (List<IdNetUser>)result;

            foreach (IdNetLeaderBoardGuiElement element in IdNetLeaderBoardGuiElements)
            {
                element.Name.Text = "-";
                element.Score.Text = "-";
                element.Time.Text = "-";
            }

            // At most ten users are read; a shorter list stops at the break.
            for (int i = 0; i < 10; i++)
            {
                if (rankingList.Count > i)
                {
                    IdNetUser user = rankingList[i];
                    // The row comes from user.Position, not from i, so each Position must be a
                    // valid index into the row array.
                    IdNetLeaderBoardGuiElements[user.Position].Name.Text = user.NickName;
                    IdNetLeaderBoardGuiElements[user.Position].Score.Text = user.Score.ToString();
                    IdNetLeaderBoardGuiElements[user.Position].Time.Text = user.Date;
                }
                else
                {
                    break;
                }
            }
        }
    }
}
