/*
 * Runs end-to-end checks of settings, services and helper code: vehicle selection, options kept
 * across a restart, IdNet flows for registered and guest players, link and share buttons, ads, the
 * platform-dependent Exit button and JSON samples. Also checked are spline solvers, interface
 * lookup, copying without the Clone suffix, a bit decoder, rect mapping, the waypoint stopper and
 * menu style loading. Most tests drive the game through the command harness and read its output or
 * PlayerPrefs. Helper tests call the code directly. Win is the level 1 parking move shared by
 * several online flows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;

public class SettingsServicesAndHelpersTests : GameTest
{
	/// <summary>
	/// Parks Car1 on level 1's target, which wins the level.
	/// </summary>
	const string Win = "move Car1 0 0 40";

	[Fact]
	public void VehicleSelectionSavesTheCarAndFollowsIt()
	{
		ToLevels();
		// Opening the vehicle screen activates its camera.
		Assert.Contains("0 active", Run("click Vehicle", "frames 1", "where VehicleSelectionCamera"));
		// Next then Select stores vehicle index 1. After Levels, Car2 replaces Car1 at the origin
		// and the camera rig follows it.
		Run("click Next", "frames 1", "click Select", "frames 1", "click Levels", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("garage_selected"));
		Assert.Contains("inactive", Where("VehicleSelectionCamera"));
		Assert.Contains("inactive", Where("Car1"));
		Assert.Contains("Car2 at (0, 0, 0) y 0 active", Where("Car2"));
		Assert.Contains("CameraRig at (5, 0, 7) y 0 active", Run("move Car2 5 0 7", "frames 1", "where CameraRig"));
	}

	[Fact]
	public void OptionsRememberSoundAndControlTypeAcrossRuns()
	{
		// A unique temp prefs file lets the second Start read what the first one saved.
		// Engine.Reset stands in for quitting the game.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Engine.PrefsFile = file;
		Start();
		Assert.Contains("Sound: Music", Run("wait 2.1"));
		Assert.Contains("Sound: ButtonClick", Run("click Options", "frames 1", "click Sound", "frames 1"));
		// With sound off, picking Cursor and going Back plays nothing.
		Assert.DoesNotContain("Sound:", Run("click Cursor", "frames 1", "click Back", "frames 1"));
		Engine.Reset();
		Engine.PrefsFile = file;
		Start();
		string options = Run("wait 2.1", "click Options", "frames 1", "screen");
		// The saved sound-off setting keeps the menu silent after the restart, and turning it on
		// starts the music.
		Assert.DoesNotContain("Sound:", options);
		Assert.Contains("Toggle \"Sound\" off", options);
		Assert.Contains("Toggle \"Cursor\" on", options);
		Assert.Contains("Toggle \"Wheel\" off", options);
		Assert.Contains("Sound: Music", Run("click Sound", "frames 1"));
		File.Delete(file);
	}

	[Fact]
	public void IdNetRegisteredPlayerIsRankedOnline()
	{
		Start(idnet: true);
		Run("wait 2.1", "click Play", "frames 1", "click Register", "frames 1");
		Assert.Contains("Label \"Player\"", Screen());
		// A registered player's level 1 win ranks "3 / 4" and adds Player to the leaderboard with
		// 10000.
		Run("click Play Online", "frames 3", "click 1", "frames 2", Win, "frames 2", "wait 20");
		Assert.Contains("Label \"3 / 4\"", Screen());
		Assert.Contains("Label \"Player\" (340, 330", Run("click Leaderboard", "frames 1", "screen"));
		Assert.Contains("3. Player 10000", Run("click All Scores"));
		Assert.DoesNotContain("Error:", Out.ToString());
	}

	[Fact]
	public void IdNetGuestSubmitsThenResetsAndLogsOff()
	{
		Start(idnet: true);
		Assert.Contains("Label \"Ace\"", Run("wait 2.1", "click Leaderboard", "frames 1", "screen"));
		Assert.Contains("(log in to be ranked)", Screen());
		Run("click Back", "frames 1", "click Play", "frames 1", "click Play as Guest", "frames 3", "click 1", "frames 2", Win, "frames 2", "wait 20");
		// The guest's Register & Submit shows the rank and saves 10000 as "global_score".
		Assert.Contains("Label \"3 / 4\"", Run("click Register & Submit", "frames 1", "wait 20", "screen"));
		Assert.Equal(10000, PlayerPrefs.GetInt("global_score"));
		Assert.Contains("Label \"Player\"", Run("click Levels", "frames 1", "click Menu", "frames 1", "click Profile", "frames 1", "screen"));
		// Reset Levels, once confirmed, clears "global_score".
		Assert.Contains("id.net: levels reset", Run("click Reset Levels", "frames 1", "click Yes", "frames 1"));
		Assert.False(PlayerPrefs.HasKey("global_score"));
		// Log Off returns the profile to Guest. Login from the play menu then opens the level list
		// in online mode.
		Assert.Contains("Profile: Guest", Run("click Profile", "frames 1", "click Log Off", "frames 1", "screen"));
		Assert.Contains("Select Level", Run("click Play", "frames 1", "click Login", "frames 3", "screen"));
		Assert.True(IdNetManager.I.IsOnlineGame());
	}

	[Fact]
	public void IdNetSamplePanelTalksToTheService()
	{
		Start(idnet: true, idnetSample: true);
		// The sample panel is worked by clicks at fixed coordinates. The key k is stored with
		// value v and read back into the box at y 210.
		Assert.Contains("id.net: signed in as Player", Run("wait 2.1", "click 70 50"));
		Run("click 45 110", "type k", "click 100 110", "type v", "click Submit Key-data", "click 70 170", "type k", "click Retrieve Value", "frames 1");
		Assert.Contains("Box \"v\" (20, 210", Screen());
		// Posting 30000 puts Player first in the score list.
		Assert.Contains("1. Player 30000", Run("click 70 310", "type 30000", "click Post Score", "click 70 370"));
	}

	[Fact]
	public void LinksOpenAndSharesHideTheirButtons()
	{
		Start();
		string opened = Run("wait 2.1", "click More Games", "click Logo", "click Walkthrough", "click More Gamers", "click Facebook", "click Twitter", "frames 1");
		Assert.Contains("Open URL: https://games.example.com/more?ref=localhost", opened);
		Assert.Contains("Open URL: https://studio.example.com/?ref=localhost", opened);
		Assert.Contains("Open URL: https://walkthrough.example.com/parking", opened);
		Assert.Contains("Open URL: https://moregamers.example.com/promo", opened);
		Assert.Contains("Open URL: https://facebook.example.com/parkinggame", opened);
		Assert.Contains("Open URL: https://twitter.example.com/parkinggame", opened);
		string main = Screen();
		Assert.DoesNotContain("Facebook", main);
		Assert.DoesNotContain("Twitter", main);
		// Sharing removes the Facebook and Twitter buttons and saves both flags, so their sum is
		// 2.
		Assert.Equal(2, PlayerPrefs.GetInt("facebook") + PlayerPrefs.GetInt("twitter"));
		Run("click Exit");
		// Exit only requests a quit, which the engine records.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void AdsShowInMenusHideInPlayAndInterstitialsAsSet()
	{
		ToLevels();
		Assert.Contains("Ad: banner shown", Out.ToString());
		// An interstitial appears within 3 seconds of the level list opening.
		Assert.Contains("Ad: interstitial", Run("wait 3"));
		// The banner hides when a level starts and shows again on a win, together with an
		// interstitial.
		Assert.Contains("Ad: banner hidden", Run("click 1", "frames 2"));
		string won = Run(Win, "frames 2");
		Assert.Contains("Ad: banner shown", won);
		Assert.Contains("Ad: interstitial", won);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, false)]
	[InlineData(RuntimePlatform.LinuxPlayer, true)]
	public void ExitShowsOnlyOnListedPlatforms(RuntimePlatform platform, bool shown)
	{
		// The platform must be set before Start, since the Exit button depends on it.
		Application.platform = platform;
		Start();
		Run("wait 2.1");
		Assert.Equal(shown, Screen().Contains("Button \"Exit\""));
	}

	[Fact]
	public void JsonSamplesRoundTrip()
	{
		new JNSimpleObjectSample().Sample();
		new JNBsonSample().Sample();
		// Together the two samples print three non-empty lines: "4", a Base64 string whose decoded
		// bytes contain the object's name, and the name itself.
		string[] lines = Out.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(3, lines.Length);
		Assert.Equal("4", lines[0]);
		Assert.Contains("Simple Object", Encoding.UTF8.GetString(Convert.FromBase64String(lines[1])));
		Assert.Equal("Simple Object", lines[2]);
	}

	[Fact]
	public void SplineSolversGivePointsLoopsAndLength()
	{
		Vector3 a = new Vector3(0, 0, 0), b = new Vector3(0, 4, 0), c = new Vector3(4, 4, 0), d = new Vector3(4, 0, 0);
		GoSplineCubicBezierSolver cubic = new GoSplineCubicBezierSolver(new List<Vector3> { a, b, c, d });
		Near(a, cubic.getPoint(0));
		// The cubic at t = 0.5 is (a + 3b + 3c + d) / 8: x = (12 + 4) / 8 = 2, y = (12 + 12) / 8 =
		// 3.
		Near(new Vector3(2, 3, 0), cubic.getPoint(0.5f));
		Near(d, cubic.getPoint(1));
		SettingsServicesAndHelpersRuleTests.Quad quad = new SettingsServicesAndHelpersRuleTests.Quad(a, b, c);
		// The quadratic at t = 0.5 is (a + 2b + c) / 4: x = 4 / 4 = 1, y = (8 + 4) / 4 = 3.
		Near(new Vector3(1, 3, 0), quad.getPoint(0.5f));
		Near(c, quad.getPoint(1));
		float polyline = 0;
		// A 1000-segment polyline approximates the arc length, and quadBezierLength must match it
		// to 2 decimals.
		for (int i = 0; i < 1000; i++)
		{
			polyline += Vector3.Distance(quad.getPoint(i / 1000f), quad.getPoint((i + 1) / 1000f));
		}
		Assert.Equal(polyline, quad.Length(a, b, c), 2);
		GoSplineCatmullRomSolver loop = new GoSplineCatmullRomSolver(new List<Vector3> { c, a, b, d, c });
		// With c as both end control nodes, the closed loop runs a, b, d and back to a over three
		// equal parameter spans, so t = 2/3 lands on d.
		loop.closePath();
		Near(a, loop.getPoint(0));
		Near(d, loop.getPoint(2 / 3f));
		Near(a, loop.getPoint(1));
		Vector3 early = loop.getPoint(0.1f);
		// b and d mirror each other across the line y = x, so the point at 0.9 is the one at 0.1
		// with x and y swapped.
		Near(new Vector3(early.y, early.x, 0), loop.getPoint(0.9f));
	}

	/// <summary>
	/// No type implements IProbe, so lookups for it find nothing.
	/// </summary>
	interface IProbe
	{
	}

	class Probe : MonoBehaviour, IPoolable
	{
		public void Pool()
		{
		}
	}

	class ProbeToo : Probe
	{
	}

	[Fact]
	public void HelpersFindInterfacesCopyWithoutCloneReadBitsAndMapRects()
	{
		GameObject crate = new GameObject("Crate(Clone)");
		Probe first = crate.AddComponent<Probe>();
		crate.AddComponent<ProbeToo>();
		// GetInterface returns the first matching component, and GetInterfaces finds both Probe
		// and its subclass.
		Assert.Same(first, crate.transform.GetInterface<IPoolable>());
		Assert.Equal(2, crate.transform.GetInterfaces<IPoolable>().Count());
		Assert.Null(crate.transform.GetInterface<IProbe>());
		// Asking for a class instead of an interface returns null or empty and logs one error per
		// call, two here.
		Assert.Null(first.GetInterface<Probe>());
		Assert.Empty(first.GetInterfaces<Probe>());
		Assert.Equal(2, Out.ToString().Split("Error: SettingsServicesAndHelpersTests+Probe: is not an actual interface!").Length - 1);
		// The copy drops the "(Clone)" suffix from the name.
		GameObject copy = Ext.Instantiate(crate);
		Assert.Equal("Crate", copy.name);
		Assert.NotSame(crate, copy);
		// FromInt lists the indices of set bits: 0x80000005 has bits 0, 2 and 31 set, and 0 gives
		// an empty list.
		Assert.Equal(new List<int> { 0, 2, 31 }, crate.AddComponent<GameManager>().FromInt(unchecked((int)0x80000005)));
		Assert.Empty(crate.GetComponent<GameManager>().FromInt(0));
		UnityEngine.Screen.width = 1024;
		UnityEngine.Screen.height = 768;
		Rect play = Menu.TransformRect(new Rect(520, 220, 240, 70), MenuAlignment.MiddleCenter);
		// At 1024x768 the scale is 0.8 with 96 pixels of vertical slack: 520 → 416, 220 × 0.8 + 96
		// = 272, 240 → 192, 70 → 56.
		Assert.Equal("416 272 192 56", string.Format("{0:0.#} {1:0.#} {2:0.#} {3:0.#}", play.x, play.y, play.width, play.height));
	}

	[Fact]
	public void WaypointStopperPausesItsColliderAndTrailerFlagsAHit()
	{
		ToLevels();
		// The stopper turns off the waypoint collider for about 5 seconds: still off at 4.9, back
		// on by 5.1.
		Assert.Contains("collider off", Run("trigger WaypointStopper Car1", "wait 4.9", "where TrafficWaypoint"));
		Assert.DoesNotContain("collider off", Run("wait 0.2", "where TrafficWaypoint"));
		Assert.False(TrailerColisionDetection.I.colided);
		// A trigger between Trailer and Car1 sets the trailer's colided flag.
		Run("trigger Trailer Car1");
		Assert.True(TrailerColisionDetection.I.colided);
	}

	[Fact]
	public void MenuStyleIsLoadedFromItsFile()
	{
		Start();
		Run("wait 2.1");
		// The style loaded from file sets ScaleAndCrop, and the background fills the 1280x720
		// layout.
		Assert.Equal(ScaleMode.ScaleAndCrop, Menu.Instance.MenuStyle.BackgroundScaleMode);
		Assert.Contains("Texture [Background] (0, 0, 1280, 720)", Screen());
		Assert.DoesNotContain("Error:", Out.ToString());
	}
}
