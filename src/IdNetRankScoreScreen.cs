/*
 * Shows the local player's rank from a received user list. UpdateGUI fetches the label and shows a
 * placeholder, so it must run before ReceiveIdNetUserList replaces the placeholder with a rank.
 */
using UnityEngine;
using System.Collections.Generic;

public class IdNetRankScoreScreen : ALRORIOSingleton<IdNetRankScoreScreen>
{
    private MenuText scoreLabel;
	
    private List<IdNetUser> idNetUsers = null;
    
    public void UpdateGUI()
    {
        if (scoreLabel == null)
            scoreLabel = gameObject.GetComponent<MenuText>();
        
        scoreLabel.Text = "calculating...";
    }
    
    public void ReceiveIdNetUserList(List<IdNetUser> idNetUsers)
    {
        this.idNetUsers = idNetUsers;
        
        var currentNickName = PlayerPrefs.GetString("nickname");
        // Drops the first and last characters of the saved nickname before matching, e.g. a
        // five-character value keeps its middle three.
        if (currentNickName.Length >= 2)
            currentNickName = currentNickName.Substring(1, currentNickName.Length - 2);
        var nickIsInTopList = false;
        foreach (IdNetUser user in idNetUsers)
        {
            if(user.NickName == currentNickName)
            {
                // Position is zero-based, so position 0 among 10 users shows "1 / 10".
                scoreLabel.Text = (user.Position+1) + " / " + idNetUsers.Count;
                nickIsInTopList = true;
                break;
            }
        }
        
        
        // A nickname not found in the list is shown as last place, e.g. "10/10".
        if(!nickIsInTopList)
        {
            scoreLabel.Text = idNetUsers.Count + "/" + idNetUsers.Count;
        }
    }
}
