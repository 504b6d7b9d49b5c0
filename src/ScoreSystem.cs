using UnityEngine;

/// <summary>
/// Score system keeps track of your score for the round and saves the best score per level.
/// </summary>
public class ScoreSystem : MonoBehaviour {
	
    /// <summary>
    /// The round score.
    /// </summary>
    [Tooltip("This is the score you hve gotten for the round")]
	public int roundScore;
    
	/// <summary>
	/// The total score.
	/// </summary>
	[Tooltip("This is the total score at the end of the round")]
	public int totalScore;
	
	/// <summary>
	/// The time left.
	/// </summary>
	[Tooltip("This is the time left for the score work out")]
	private float timeLeft;
	
	/// <summary>
	/// The time taken.
	/// </summary>
	public float timeTaken;
	
	/// <summary>
	/// The new score.
	/// </summary>
	private float newScore; 			
	
	/// <summary>
	/// The starting score in the game, reduced by the time you took for the round in the ScoreWorkOutNew function
	/// </summary>
	public float startingScore = 10000;	
	
    /// <summary>
    /// This resets your score to 0
    /// </summary>
	public void ResetScore()
	{	
		roundScore = 0;
		startingScore = 10000;
	}
	
	/// <summary>
	/// This adds score by a set amount score generated from coins etc
	/// </summary>
	/// <param name="amount">Amount.</param>
	public void AddScore(int amount)
	{
		roundScore += amount;
	}
	
    /// <summary>
    /// This decreases your score by a set amount score generated from hitting an object or something
    /// </summary>
    /// <param name="amount">Amount.</param>
	public void LoseScore(int amount)
	{			
		roundScore -= amount;
	}
	
    /// <summary>
    /// This works out your score from the time taken for the round
    /// </summary>
	public void ScoreWorkOutNew()
	{
		timeTaken = MinuteCounter.I.GetScoreTime();

        // Example: 60 s taken with a factor of 12 gives 10000 − 720 = 9280. Random.Range on ints
        // excludes 15, so the factor runs from 10 to 14. The result can fall below zero.
        totalScore = (int)startingScore - ((int)timeTaken * Random.Range(10, 15));		
        CalculateEndOfRoundScore(totalScore);		
	}
	
	/// <summary>
	/// Calculates the end of round score.
	/// </summary>
	/// <param name="amount">Amount.</param>
	public void CalculateEndOfRoundScore(int amount)
	{
		// Adds onto coin and damage points, so ResetScore must run before each round or the scores
		// carry over.
		roundScore += amount;
		
        // The first win of a level saves its score; later wins keep the better one.
        if (!PlayerPrefs.HasKey("LevelGui " + P_Levels.I.CurrentLevelNum)
            || PlayerPrefs.GetInt("LevelGui " + P_Levels.I.CurrentLevelNum) < roundScore)
        {
            PlayerPrefs.SetInt("LevelGui " + P_Levels.I.CurrentLevelNum, roundScore);
        }
	}
}
