// Stands in for the analytics service; a plain stand-in: each event is one log line with the level
// number and, at a level's end, the play time from MinuteCounter's analytics timer.
using System.Globalization;
using UnityEngine;

public class AnalyticsManager : ALRORIOSingleton<AnalyticsManager>
{
	public void Init()
	{
		Send("init", false);
	}

	public void OnStart()
	{
		Send("level_start", false);
	}

	public void OnRestart()
	{
		Send("level_restart", false);
	}

	public void OnLevelWin()
	{
		Send("level_win", true);
	}

	public void OnLevelFailed()
	{
		Send("level_failed", true);
	}

	public void OnPickup()
	{
		Send("pickup", false);
	}

	public void OnMenu()
	{
		Menu menu = Menu.Instance;
		Send("menu " + (menu != null && menu.ActiveMenuScreen != null ? menu.ActiveMenuScreen.name : "-"), false);
	}

	public void OnMoreGamesPressed()
	{
		Send("more_games", false);
	}

	public void OnApplicationQuit()
	{
		Send("quit", false);
	}

	public void MoreGamersEvent(string action)
	{
		Send("more_gamers " + action, false);
	}

	void Send(string eventName, bool withTime)
	{
		string line = "Analytics: " + eventName;
		if (P_Levels.I != null)
		{
			line += " level " + P_Levels.I.CurrentLevelCnt;
		}
		if (withTime && MinuteCounter.I != null)
		{
			line += " time " + MinuteCounter.I.GetAnalyticsTime().ToString("0.0", CultureInfo.InvariantCulture);
		}
		Debug.Log(line);
	}
}
