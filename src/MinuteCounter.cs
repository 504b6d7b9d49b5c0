using UnityEngine;

/// <summary>
/// The level timer on the HUD's time label: counts the time left down and the time taken up, and
/// fails the level when the time runs out.
/// </summary>
public class MinuteCounter : ALRORIOSingleton<MinuteCounter>
{
	private LevelData levelData;
	private float leftTime;
	private float scoreTime;
	private float analyticsStartTime;

	public void StartTimer(LevelData data)
	{
		levelData = data;
		leftTime = data.TimeToComplete;
		scoreTime = 0;
		ShowTime();
	}

	void Update()
	{
		if (levelData == null || !ALRORIOSingleton<GameManager>.I.inGame)
		{
			return;
		}

		leftTime -= Time.deltaTime;
		scoreTime += Time.deltaTime;
		if (leftTime <= 0)
		{
			leftTime = 0;
			ShowTime();
			enabled = false;
			ALRORIOSingleton<GameManager>.I.OnFail();
			return;
		}
		ShowTime();
	}

	// m:ss, rounded up, so the label reads 0:00 only when the time is out
	void ShowTime()
	{
		int seconds = Mathf.CeilToInt(leftTime);
		GetComponent<MenuText>().Text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}

	public float GetLeftTime()
	{
		return leftTime;
	}

	/// <summary>
	/// Seconds taken in the level, penalties included.
	/// </summary>
	public float GetScoreTime()
	{
		return scoreTime;
	}

	public LevelData GetLevelData()
	{
		return levelData;
	}

	/// <summary>
	/// A bump costs GameManager's BumpingTime: it comes off the time left and onto the time taken.
	/// </summary>
	public void AddPenalty()
	{
		float penalty = ALRORIOSingleton<GameManager>.I.BumpingTime;
		leftTime -= penalty;
		scoreTime += penalty;
		ShowTime();
	}

	public void ResetAnalyticsTimer()
	{
		analyticsStartTime = Time.time;
	}

	/// <summary>
	/// Seconds of play since ResetAnalyticsTimer, for the analytics events.
	/// </summary>
	public float GetAnalyticsTime()
	{
		return Time.time - analyticsStartTime;
	}
}
