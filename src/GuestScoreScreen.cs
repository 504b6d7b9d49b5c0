using UnityEngine;
using System.Collections;

public class GuestScoreScreen : ALRORIOSingleton<GuestScoreScreen>
{
	private MenuText scoreLabel;

	////////////////////////////////////////////////////////////////////////////////

	public void UpdateGUI()
	{
		if (scoreLabel == null)
		{
			scoreLabel = gameObject.GetComponent<MenuText>();
		}

		StartCoroutine (CR_ShowFinalScore ());
	}
	
	private IEnumerator CR_ShowFinalScore()
	{
		float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.totalScore;
		float current = 0f;

		// Each frame moves 2% of what is left, so the count slows as it nears the total; with a
		// total of 100, the first frame adds 2 and the next 1.96. It stops once less than 1 is left.
		while(amount >= 1)
		{
			yield return new WaitForEndOfFrame ();

			float add = amount*0.02f;
			current += add;
			amount -= add;

			string postGameLabelNewText = current.ToString("000");
			// Assigns the label only when the rounded text changes.
			if(postGameLabelNewText != scoreLabel.Text)
			{
				scoreLabel.Text = postGameLabelNewText;
			}
		}
		// The count-up runs toward totalScore, but the label ends on roundScore.
		scoreLabel.Text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.roundScore.ToString("000");
	}
	
}
