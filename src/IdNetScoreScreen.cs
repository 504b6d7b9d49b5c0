/*
 * After a round, picks a message by comparing the total score with the level's saved best. It then
 * counts the label up from zero and finally sets it to the round score.
 */
using UnityEngine;
using System.Collections;

public class IdNetScoreScreen : ALRORIOSingleton<IdNetScoreScreen>
{
	private MenuText scoreLabel;
	public MenuText descriptionLabel;
	
	/// <summary>
	/// The label is fetched on the first call and reused afterwards.
	/// </summary>
	public void UpdateGUI()
	{
		if (scoreLabel == null)
			scoreLabel = gameObject.GetComponent<MenuText>();
		
		StartCoroutine(CR_ShowFinalScore());
	}
	
	IEnumerator CR_ShowFinalScore()
	{
		float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.totalScore;
		// Reads the stored old score for the current level, with 0 when no key exists.
		var oldLevelScore = PlayerPrefs.GetInt("level_" + ALRORIOSingleton<P_Levels>.I.CurrentLevelNum + "_OLD",0);
		// Only a saved score strictly above the total gets the not-best message, so a tie counts
		// as best.
		if(oldLevelScore > amount)
		{
			descriptionLabel.Text = "Not your best result, total score will not be increased. \nTry again for better score!";
		} else {
			descriptionLabel.Text = "Excelent! This is your best result so far! \nTry again for even better score!";
		}
		float current = 0;
		
		// Each frame moves 2% of the remainder until less than 1 is left. For example, 1000 shows 020
		// and then 040; a total of zero or less skips this loop.
		while (amount >= 1)
		{
			yield return new WaitForEndOfFrame();
			
			float add = amount * 0.02f;
			current += add;
			amount -= add;
			
			string postGameLabelNewText = current.ToString("000");
			if (postGameLabelNewText != scoreLabel.Text)
			{
				
				scoreLabel.Text = postGameLabelNewText;
			}
		}
		
		// The label ends on roundScore, not on the totalScore that was counted up.
		scoreLabel.Text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.roundScore.ToString("000");
	}
}
