using UnityEngine;
using System.Collections;

public class FinalScoreScreen : ALRORIOSingleton<FinalScoreScreen>
{
	private MenuText scoreLabel;
	
	public void UpdateGUI()
	{
		// The label is looked up once, on the first call.
		if (scoreLabel == null)
			scoreLabel = gameObject.GetComponent<MenuText>();

		StartCoroutine(CR_ShowFinalScore());
	}
	
	IEnumerator CR_ShowFinalScore()
	{
		float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.totalScore;
		float current = 0;
	
		// The count stops once less than 1 is left; a zero or negative total goes straight to the
		// final label.
		while (amount >= 1)
		{
			yield return new WaitForEndOfFrame();
			
			// Each frame moves 2% of the remainder. For example, 1000 shows 020 and then 040
			// (39.6).
			float add = amount * 0.02f;
			current += add;
			amount -= add;
			
			string postGameLabelNewText = current.ToString("000");
			if (postGameLabelNewText != scoreLabel.Text)
			{
		
				scoreLabel.Text = postGameLabelNewText;
			}
		}
		
		// Ends on roundScore, formatted to at least three digits.
		scoreLabel.Text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.roundScore.ToString("000");
	}
}
