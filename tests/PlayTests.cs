/*
 * PlayTest adds helpers over GameTest: Pos parses an object's position and heading from the where
 * command's text, and Clicks clicks captions in order, letting one frame pass after each. Clean
 * fails a test when the captured output holds error markers. PlayTests uses them to walk the main
 * flows: splash, menu screens, level start, each driving control, winning, pickup and police
 * chase, damage, timeout, in-game buttons and the race countdown. Tests assert on sounds reported
 * in command output, the drawn screen text, positions and PlayerPrefs.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers shared by the play tests and their rule tests.
/// </summary>
public abstract class PlayTest : GameTest
{
	// x, y, z and the heading of an object, from the where command.
	protected float[] Pos(string name)
	{
		// Expects where output such as "(x, y, z) y heading" and captures four numbers. If it does
		// not match, the groups are empty and float.Parse throws.
		Match m = Regex.Match(Where(name), @"\((\S+), (\S+), (\S+)\) y (\S+)");
		float[] p = new float[4];
		for (int i = 0; i < 4; i++)
		{
			// Invariant culture makes the decimal point parse the same on any machine locale.
			p[i] = float.Parse(m.Groups[i + 1].Value, CultureInfo.InvariantCulture);
		}
		return p;
	}

	// Clicks each text and lets the next screen draw.
	protected string Clicks(params string[] texts)
	{
		// The output of every click is concatenated, so callers can assert on the sounds their
		// clicks produced.
		string said = "";
		foreach (string text in texts)
		{
			said += Run("click " + text, "frames 1");
		}
		return said;
	}

	protected void Clean()
	{
		// Checks the whole output captured since the test began, not only the last command's.
		Assert.DoesNotContain("Error:", Out.ToString());
		Assert.DoesNotContain("Exception", Out.ToString());
		Assert.DoesNotContain("? ", Out.ToString());
	}
}

public class PlayTests : PlayTest
{
	[Fact]
	public void SplashOpensItsLinkThenLoadsTheMenu()
	{
		Start();
		Assert.Contains("Texture [Logo]", Screen());
		// A click at 640, 360 while the splash shows opens its link, with the page host appended
		// as ref.
		Assert.Contains("Open URL: https://studio.example.com/splash?ref=localhost", Run("click 640 360"));
		Run("wait 2.1");
		Assert.Contains("Button \"Play\"", Screen());
		Clean();
	}

	[Fact]
	public void MenuScreensSwitchAndReturnAtAnyScreenSize()
	{
		UnityEngine.Screen.width = 1024;
		UnityEngine.Screen.height = 768;
		Start();
		Run("wait 2.1");
		// At 1024x768 the 1280x720 layout scales by 0.8, with 96 pixels of slack top and bottom.
		// The Play rect (520, 220, 240, 70) becomes (416, 272, 192, 56).
		Assert.Contains("Button \"Play\" (416, 272, 192, 56)", Screen());
		// Each pair names a menu button and text its screen must show; Back must return to the
		// main menu title.
		foreach (string[] s in new[] { new[] { "Options", "Toggle \"Sound\"" }, new[] { "Leaderboard", "\"Ace\"" }, new[] { "Profile", "\"Reset Levels\"" } })
		{
			Clicks(s[0]);
			Assert.Contains(s[1], Screen());
			Clicks("Back");
			Assert.Contains("\"Parking Game\"", Screen());
		}
		Clean();
	}

	[Theory]
	[InlineData(false, "\"Select Level\"")]
	[InlineData(true, "\"Play as Guest\"")]
	public void PlayShowsLevelsOrTheIdNetPlayMenu(bool idnet, string shown)
	{
		Start(idnet);
		Run("wait 2.1", "click Play", "frames 3");
		Assert.Contains(shown, Screen());
		// With IdNet on, the guest choice leaves the sign-in menu; without it only frames pass.
		// Menu then Play must show the same first screen again.
		Run(idnet ? "click Play as Guest" : "", "frames 3");
		Clicks("Menu", "Play");
		Assert.Contains(shown, Screen());
		Clean();
	}

	[Fact]
	public void LevelButtonStartsItsLevelAndLockedOnesDoNot()
	{
		ToLevels();
		// A Locked button starts no engine sound and keeps the level list open.
		Assert.DoesNotContain("EngineStart", Clicks("Locked"));
		Assert.Contains("\"Select Level\"", Screen());
		// Starting level 1 plays EngineStart, Transmission and Engine in that order.
		Assert.Matches("Sound: EngineStart\\s+Sound: Transmission\\s+Sound: Engine\\s", Run("click 1", "frames 2"));
		string hud = Screen();
		Assert.Contains("Label \"1:00\"", hud);
		Assert.Contains("Label \"0 km/h\"", hud);
		Assert.Contains("Texture [HealthFill] (20, 20, 300, 30)", hud);
		Assert.Contains("Car1 at (0, 0, 0)", Where("Car1"));
		// The car lights stay inactive at start and turn on within 1.5 seconds.
		Assert.Contains("inactive", Where("Lights"));
		Run("wait 1.5");
		Assert.Contains(" active", Where("Lights"));
		Clean();
	}

	[Theory]
	[InlineData("Wheel", "touch 100 560 1")]
	[InlineData("Cursor", "touch 90 630 1")]
	[InlineData("Tilt", "tilt -0.5")]
	public void PedalAndTheChosenControlDriveAndTurnTheCar(string control, string steer)
	{
		PlayLevel(1);
		Clicks("Options", control, "Back");
		// Each control's steer input runs together with the pedal touch at 1190, 590 for one
		// second. A z above 2 shows forward motion, and a heading of 270–359 shows the car turned.
		Run(steer, "touch 1190 590 1", "wait 1");
		float[] car = Pos("Car1");
		Assert.True(car[2] > 2, "moved forward");
		Assert.InRange(car[3], 270, 359);
		Assert.DoesNotContain("\"0 km/h\"", Screen());
		Clean();
	}

	[Fact]
	public void ParkingWinsSavesBestScoreAndUnlocksNextLevel()
	{
		PlayLevel(1);
		Assert.Contains("Sound: GameWin", Run("move Car1 0 0 40", "frames 2"));
		Run("wait 20");
		// Level 1's best score is read from "LevelGui 0". A quick win scores 9000–10000 and
		// unlocks level 2.
		string score = PlayerPrefs.GetInt("LevelGui 0").ToString();
		Assert.Contains("\"Level Complete\"", Screen());
		Assert.Contains("Label \"" + score + "\" (440, 200", Screen());
		Assert.InRange(int.Parse(score), 9000, 10000);
		Assert.Equal(2, PlayerPrefs.GetInt(P_Levels.LOCAL_CURRENT_LEVEL_STRING));
		Clean();
	}

	[Fact]
	public void PickUpFreezesThenPoliceClosesInThenTargetWins()
	{
		PlayLevel(2);
		// On level 2, (0, 0, 50) is the pickup spot. Reaching it plays the pickup and siren
		// sounds.
		string said = Run("move Car1 0 0 50", "frames 2");
		Assert.Contains("Sound: GamePickup", said);
		Assert.Contains("Sound: Siren", said);
		Assert.Contains("\"Picked up!\"", Screen());
		Run("touch 1190 590 0.8", "wait 0.8");
		// Holding the pedal for 0.8 seconds leaves z at 50, so the pickup holds the car still.
		Assert.Equal(50, Pos("Car1")[2]);
		float police = Pos("PoliceCar")[2];
		Run("wait 10");
		// Over 10 seconds the police car's z must grow by more than 5.
		Assert.True(Pos("PoliceCar")[2] > police + 5, "police closes in");
		Assert.Contains(" active", Where("Lights"));
		// Parking at (-30, 0, 0) then wins level 2.
		Assert.Contains("Sound: GameWin", Run("move Car1 -30 0 0", "frames 2"));
		Clean();
	}

	[Fact]
	public void HardHitCostsHealthAndTimeAndNoHealthFails()
	{
		PlayLevel(1);
		Run("collide Car1 Wall 10", "frames 1");
		string hud = Screen();
		// A hard hit takes health from 300 to 225, takes 10 seconds off the 1:00 timer, and shows
		// the Bump! message.
		Assert.Contains("Texture [HealthFill] (20, 20, 225, 30)", hud);
		Assert.Contains("Label \"0:50\"", hud);
		Assert.Contains("\"Bump! -10 s\"", hud);
		// Waiting 3 seconds lets the next hit count; a 20 hit then empties health, fails the level
		// and activates Fire.
		Run("wait 3");
		Assert.Contains("Sound: GameFail", Run("collide Car1 Wall 20", "frames 1"));
		Assert.Contains("\"Level Failed\"", Screen());
		Assert.Contains(" active", Where("Fire"));
		Clean();
	}

	[Fact]
	public void TimeOutFailsAndTryAgainRestarts()
	{
		PlayLevel(1);
		// The level 1 timer is 60 seconds: no fail at 59.5, a fail by 60.5.
		Assert.DoesNotContain("GameFail", Run("wait 59.5"));
		Assert.Contains("Sound: GameFail", Run("wait 1"));
		Assert.Contains("\"Level Failed\"", Screen());
		Clicks("Try Again");
		Assert.Contains("Label \"1:00\"", Screen());
		Clean();
	}

	[Fact]
	public void InGameButtonsRestartSwitchCameraPointAndLeave()
	{
		PlayLevel(1);
		Run("wait 2", "move Car1 5 0 5");
		// Restart resets the timer and Car1's position and shows the arrow.
		Clicks("Restart");
		Assert.Contains("Label \"1:00\"", Screen());
		Assert.Contains("Car1 at (0, 0, 0)", Where("Car1"));
		Assert.DoesNotContain("hidden", Where("ArrowMesh"));
		// The Camera button activates TopCamera, and key C moves on to HoodCamera.
		Clicks("Camera");
		Assert.Contains(" active", Where("TopCamera"));
		Run("key C");
		Assert.Contains(" active", Where("HoodCamera"));
		Run("move Car1 0 0 30", "frames 1");
		// Reaching the target point hides the arrow.
		Assert.Contains("hidden", Where("ArrowMesh"));
		Clicks("Levels");
		Assert.Contains("\"Select Level\"", Screen());
		Clean();
	}

	[Fact]
	public void RaceCountsDownThenOpponentRacesAndWinsOnLaps()
	{
		PlayLevel(3);
		Assert.Contains("Texture [Light1]", Screen());
		// No go sound by 2.5 seconds and the opponent still at z 0. The go sound plays by 3.1,
		// after the start sound and two light sounds.
		Assert.DoesNotContain("SemaphoreGo", Run("wait 2.5"));
		Assert.Equal(0, Pos("Opponent")[2]);
		Assert.Contains("Sound: SemaphoreGo", Run("wait 0.6"));
		Assert.Matches("SemaphoreStart(.|\n)*SemaphoreLight(.|\n)*SemaphoreLight(.|\n)*SemaphoreGo", Out.ToString());
		Run("wait 1");
		Assert.True(Pos("Opponent")[2] > 1, "opponent drives");
		// The opponent's first LapTrigger pass fails nothing; its second fails the level.
		Assert.DoesNotContain("GameFail", Run("trigger Opponent LapTrigger"));
		Assert.Contains("Sound: GameFail", Run("trigger Opponent LapTrigger", "frames 1"));
		Assert.Contains("\"Level Failed\"", Screen());
		Clean();
	}
}
