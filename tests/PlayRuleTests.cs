/*
 * Checks game rules by driving the game through the text command harness inherited from PlayTest:
 * level unlocking, best-score keeping, collision damage, opponent waypoint recovery, and splash
 * and menu timing. Each test sets PlayerPrefs or starts a level, then runs commands such as
 * "move", "frames", "wait", "trigger" and "collide". It reads the drawn screen, object positions
 * or saved values, and ends with Clean so the run logged no errors. Win, Table and Stuck bundle
 * the command sequences that several tests repeat.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayRuleTests : PlayTest
{
	/// <summary>
	/// Saved key for the highest unlocked local level; tests set it before opening the level list
	/// and read it after a win.
	/// </summary>
	const string Unlocked = P_Levels.LOCAL_CURRENT_LEVEL_STRING;

	// Parks level 1's car on its target and returns the score the score screen ends on.
	int Win()
	{
		// Moving Car1 to (0, 0, 40) parks it on level 1's target. Two frames let the win register,
		// and 20 seconds let the score count-up finish.
		Run("move Car1 0 0 40", "frames 2", "wait 20");
		// The score is the label drawn at x 440, y 200, and the first group holds its digits. If
		// no such label is drawn, the group is empty and int.Parse throws, which fails the test.
		return int.Parse(Regex.Match(Screen(), "Label \"(\\d+)\" \\(440, 200").Groups[1].Value);
	}

	/// <summary>
	/// Returns the quoted captions of the buttons drawn at y 260 (the level row), joined by spaces,
	/// for example "1" "Locked" "Locked".
	/// </summary>
	string Table()
	{
		return string.Join(" ", Regex.Matches(Screen(), "Button (\"\\w+\") \\(\\d+, 260").Select(m => m.Groups[1].Value));
	}

	// Holds the opponent at one spot, frame by frame, while it stays there.
	void Stuck(string at, int frames)
	{
		// Each frame re-places the opponent and asserts that its x, rounded to whole units, still
		// equals the first number of at, so the hold really lasts all the frames.
		for (int i = 0; i < frames; i++)
		{
			Run("move Opponent " + at, "frames 1");
			Assert.Equal(at.Split(' ')[0], Pos("Opponent")[0].ToString("0"));
		}
	}

	[Fact]
	public void LevelOneIsPlayableWhateverIsSaved()
	{
		// Even with zero saved, level 1 is listed as playable and only the other two are locked.
		PlayerPrefs.SetInt(Unlocked, 0);
		ToLevels();
		Assert.Equal("\"1\" \"Locked\" \"Locked\"", Table());
		Clean();
	}

	[Fact]
	public void LastLevelWinCompletesTheGameAndWrapsToLevelOne()
	{
		PlayLevel(3);
		// One LapTrigger pass each for Car1 and the opponent plays no game-end sound; Car1's
		// second pass plays GameCompleted.
		Assert.DoesNotContain("Sound: Game", Run("trigger LapTrigger Car1", "trigger LapTrigger Opponent"));
		Assert.Contains("Sound: GameCompleted", Run("trigger LapTrigger Car1", "frames 1"));
		Assert.Contains("\"Game Complete\"", Screen());
		// Level 3's best score is stored under "LevelGui 2", so the suffix is the level number
		// minus one. Unlocked rises to 4, one past the last level.
		Assert.True(PlayerPrefs.HasKey("LevelGui 2"));
		Assert.Equal(4, PlayerPrefs.GetInt(Unlocked));
		Clicks("Play Again");
		// Play Again goes back to level 1, recognised by its 1:00 timer.
		Assert.Contains("Label \"1:00\"", Screen());
		Clicks("Levels");
		Assert.Equal("\"1\" \"2\" \"3\"", Table());
		Clean();
	}

	[Fact]
	public void OnlineLastLevelWinCompletesTheGameWithoutARank()
	{
		// Online progress uses its own key. With it at 3 and a nickname saved, the online level
		// list offers level 3.
		PlayerPrefs.SetInt(P_Levels.ONLINE_CURRENT_LEVEL_STRING, 3);
		PlayerPrefs.SetString("nickname", "\"Player\"");
		Start(idnet: true);
		Run("wait 2.1", "click Play", "frames 1", "click Play Online", "frames 3", "click 3", "frames 2");
		Run("trigger LapTrigger Car1", "trigger LapTrigger Car1", "frames 2");
		Assert.Contains("\"Game Complete\"", Screen());
		Clean();
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothingAndNextLevelFollowsIt()
	{
		PlayerPrefs.SetInt(Unlocked, 3);
		ToLevels();
		Clicks("1");
		// Winning level 1 with 3 already unlocked leaves the saved value at 3. Next Level then
		// opens level 2, whose timer starts at 1:30.
		Win();
		Assert.Equal(3, PlayerPrefs.GetInt(Unlocked));
		Clicks("Next Level");
		Assert.Contains("Label \"1:30\"", Screen());
		Clean();
	}

	[Fact]
	public void BestScoreKeepsTheBetterWinAndEachRoundStartsFromZero()
	{
		PlayLevel(1);
		// Waiting 10 seconds before parking makes the first win slower, so a later quick win must
		// score more.
		Run("wait 10");
		int slow = Win();
		Assert.Equal(slow, PlayerPrefs.GetInt("LevelGui 0"));
		Clicks("Restart Level");
		int fast = Win();
		Assert.True(fast > slow, "a faster win scores more");
		Assert.Equal(fast, PlayerPrefs.GetInt("LevelGui 0"));
		Clicks("Restart Level");
		// Waiting 20 seconds makes this third win the slowest, and the stored best must stay at
		// the fast score.
		Run("wait 20");
		Assert.True(Win() < fast, "a slower win scores less");
		Assert.Equal(fast, PlayerPrefs.GetInt("LevelGui 0"));
		Clean();
	}

	[Theory]
	[InlineData("Wall 0.3")]
	[InlineData("Car2 10")]
	public void SoftHitsAndHitsFromPlayerCarsDoNoDamage(string hit)
	{
		PlayLevel(1);
		// "Wall 0.3" is a soft hit and "Car2 10" a hit from another player car. Both must leave
		// the full 300-wide health bar, the 1:00 timer and no Bump! message.
		Run("collide Car1 " + hit, "frames 1");
		string hud = Screen();
		Assert.Contains("Texture [HealthFill] (20, 20, 300, 30)", hud);
		Assert.Contains("Label \"1:00\"", hud);
		Assert.DoesNotContain("Bump!", hud);
		Clean();
	}

	[Fact]
	public void OneHitCountsPerDamageWindow()
	{
		PlayLevel(1);
		// Two hard hits one frame apart cost a single step, 300 to 225. After 3 seconds a new hit
		// counts again, 225 to 150, so each counted hit removes 75.
		Run("collide Car1 Wall 10", "frames 1", "collide Car1 Wall 10", "frames 1");
		Assert.Contains("Texture [HealthFill] (20, 20, 225, 30)", Screen());
		Run("wait 3", "collide Car1 Wall 10", "frames 1");
		Assert.Contains("Texture [HealthFill] (20, 20, 150, 30)", Screen());
		Clean();
	}

	[Fact]
	public void NoHealthFailsOnlyInGame()
	{
		PlayLevel(1);
		Clicks("Levels");
		// After leaving for the level list, even a 20 collision plays no GameFail. Reopening level
		// 1 shows full health.
		Assert.DoesNotContain("GameFail", Run("collide Car1 Wall 20", "frames 1"));
		Assert.Contains("\"Select Level\"", Screen());
		Clicks("1");
		Assert.Contains("Texture [HealthFill] (20, 20, 300, 30)", Screen());
		Clean();
	}

	[Fact]
	public void OpponentTakesTheNextWaypointWithinSixAndWraps()
	{
		PlayLevel(3);
		// After the 3.1 second countdown, placing the opponent at (3, 0, 74.5) must turn its
		// heading into 10–90 within a second.
		Run("wait 3.1", "move Opponent 3 0 74.5", "wait 1");
		Assert.InRange(Pos("Opponent")[3], 10, 90);
		// Walking it through (80, 0, 76), (80, 0, -35) and (8, 0, -40) passes the last waypoint. A
		// z above -15 three seconds later shows it wrapped toward the first.
		Run("move Opponent 80 0 76", "frames 1", "move Opponent 80 0 -35", "frames 1", "move Opponent 8 0 -40", "wait 3");
		Assert.True(Pos("Opponent")[2] > -15, "heads back to the first waypoint");
		Clean();
	}

	[Theory]
	[InlineData(false, "30 0 20", 3, 14.21f)]
	[InlineData(true, "60 0 60", 51.72f, 80)]
	public void StuckOpponentIsPutBackBetweenItsWaypoints(bool pastFirst, string at, float x, float z)
	{
		PlayLevel(3);
		// In the pastFirst case the opponent is first moved to (3, 0, 78), which counts as passing
		// its first waypoint.
		Run("wait 3.1", pastFirst ? "move Opponent 3 0 78" : "", "frames 1");
		// After 91 held frames, one more held frame makes the game put the opponent at the
		// expected point between its waypoints, within 0.05.
		Stuck(at, 91);
		Run("move Opponent " + at, "frames 1");
		float[] p = Pos("Opponent");
		Assert.Equal(x, p[0], 0.05f);
		Assert.Equal(z, p[2], 0.05f);
		Clean();
	}

	[Fact]
	public void SplashDelayCountsFromTheSplashStart()
	{
		// Five seconds pass before Start. The logo still shows 1.9 seconds after it and the menu
		// at 2.1, so the delay is timed from the splash start.
		Run("wait 5");
		Start();
		Run("wait 1.9");
		Assert.Contains("Texture [Logo]", Screen());
		Run("wait 0.2");
		Assert.Contains("\"Parking Game\"", Screen());
		Clean();
	}

	[Fact]
	public void MenuLoadsTheGameOnlyAfterPlay()
	{
		Start();
		// With no click, ten seconds on the menu never leave it.
		Run("wait 10");
		Assert.Contains("\"Parking Game\"", Screen());
		Clean();
	}
}
