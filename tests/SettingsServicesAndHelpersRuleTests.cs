/*
 * Checks smaller rules, mostly by adding components to new GameObjects and calling them directly,
 * and otherwise through the command harness. Covered areas are site-locked links, menu scaling,
 * leaderboard and rank labels, score count-up, Catmull-Rom and quadratic spline solvers, control
 * toggles and menu returns. Label, User and Links are factories that set up the components under
 * test. Said collects the output an action writes, so link tests can look for "Open URL" lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SettingsServicesAndHelpersRuleTests : GameTest
{
	/// <summary>
	/// Link template; tests expect [DOMAIN] to be replaced by the page host.
	/// </summary>
	const string More = "https://more.example.com/?ref=[DOMAIN]";

	static MenuText Label(string text)
	{
		MenuText label = new GameObject(text).AddComponent<MenuText>();
		label.Text = text;
		return label;
	}

	static IdNetUser User(string name, int position)
	{
		IdNetUser user = new IdNetUser();
		user.NickName = name;
		user.Position = position;
		// Score is 100 minus position, so position 0 scores 100 and position 1 scores 99.
		user.Score = 100 - position;
		user.Date = "d";
		return user;
	}

	static LinkManager Links(string url, MenuControl hidden, params string[] siteLock)
	{
		// The page URL is set before the component exists. The frame then lets it run its
		// start-up, which reads the site lock and disables controls on hidden hosts.
		Application.absoluteURL = url;
		LinkManager links = new GameObject("Links").AddComponent<LinkManager>();
		links.SiteLockURL = siteLock;
		links.HideSiteHost = new[] { "", "hidden.example.org" };
		links.HideSiteElement = new[] { hidden };
		links.LogoURL = "https://logo.example.com/";
		links.LoadingScreenURL = "https://splash.example.com/";
		links.FaceBookURL = "https://fb.example.com/";
		Engine.Frame();
		return links;
	}

	[Theory]
	[InlineData("http://www.example.com/g", true, "https://more.example.com/?ref=www.example.com", true)]
	[InlineData("http://evil.net/g", true, null, true)]
	[InlineData("http://evil.net/g", false, "https://more.example.com/?ref=evil.net", true)]
	[InlineData("http://sponsor-portal.example/g", true, null, false)]
	public void SiteLockOpensLinksOnlyOnHostsContainingAnEntry(string url, bool locked, string opened, bool facebook)
	{
		// Locked hosts containing "example.com" open the link; evil.net opens only with an empty
		// lock list. On sponsor-portal.example neither link opens. On evil.net the Facebook link
		// opens even when locked.
		LinkManager links = Links(url, null, locked ? new[] { "", "localhost", "example.com" } : new string[0]);
		string more = Said(() => links.OpenLink(More));
		if (opened == null)
		{
			Assert.DoesNotContain("Open URL", more);
		}
		else
		{
			Assert.Contains("Open URL: " + opened, more);
		}
		Assert.Equal(facebook, Said(links.ClickedFaceBook).Contains("Open URL: https://fb.example.com/"));
	}

	[Fact]
	public void HiddenHostBlocksLogoAndLoadingLinksAndDisablesItsControls()
	{
		MenuText logo = Label("Logo");
		// A host ending in hidden.example.org disables the logo label and blocks the logo and
		// loading-screen links. OpenLink still opens, with that host as ref.
		LinkManager links = Links("http://games.hidden.example.org/", logo, "example.org");
		Assert.False(logo.enabled);
		Assert.DoesNotContain("Open URL", Said(() =>
		{
			links.ClickedLogo();
			links.ClickedLoadingScreen();
		}));
		Assert.Contains("Open URL: https://more.example.com/?ref=games.hidden.example.org", Said(() => links.OpenLink(More)));
	}

	[Theory]
	[InlineData(MenuAlignment.TopLeft, 0, 0)]
	[InlineData(MenuAlignment.TopCenter, 0.5f, 0)]
	[InlineData(MenuAlignment.TopRight, 1, 0)]
	[InlineData(MenuAlignment.MiddleLeft, 0, 0.5f)]
	[InlineData(MenuAlignment.MiddleCenter, 0.5f, 0.5f)]
	[InlineData(MenuAlignment.MiddleRight, 1, 0.5f)]
	[InlineData(MenuAlignment.BottomLeft, 0, 1)]
	[InlineData(MenuAlignment.BottomCenter, 0.5f, 1)]
	[InlineData(MenuAlignment.BottomRight, 1, 1)]
	[InlineData((MenuAlignment)99, -1, -1)]
	public void MatrixScalesTheCanvasAndPutsItInTheSlack(MenuAlignment alignment, float x, float y)
	{
		// At 1024x768 the scale is 1024/1280 = 0.8 and the vertical slack is 768 - 576 = 192, so
		// (100, 100) maps to (80, 80 + 192y).
		bool known = x >= 0;
		UnityEngine.Screen.width = 1024;
		UnityEngine.Screen.height = 768;
		Assert.Equal(known ? new Vector3(80, 80 + 192 * y, 0).ToString() : "(100.0, 100.0, 0.0)", Point(alignment));
		// At 1600x720 the scale is 1 and the horizontal slack is 320, giving (100 + 320x, 100).
		// The unknown alignment 99 leaves the point at (100, 100).
		UnityEngine.Screen.width = 1600;
		UnityEngine.Screen.height = 720;
		Assert.Equal(known ? new Vector3(100 + 320 * x, 100, 0).ToString() : "(100.0, 100.0, 0.0)", Point(alignment));
	}

	static string Point(MenuAlignment alignment)
	{
		return Menu.GetMatrix(alignment).MultiplyPoint(new Vector3(100, 100, 0)).ToString();
	}

	[Fact]
	public void LeaderboardRowsFollowPositionAndOtherResultsAreIgnored()
	{
		IdNetLeaderBoardListener board = new GameObject("Board").AddComponent<IdNetLeaderBoardListener>();
		board.GlobalScore = Label("x");
		board.IdNetLeaderBoardGuiElements = new IdNetLeaderBoardListener.IdNetLeaderBoardGuiElement[3];
		for (int i = 0; i < 3; i++)
		{
			board.IdNetLeaderBoardGuiElements[i] = new IdNetLeaderBoardListener.IdNetLeaderBoardGuiElement
			{
				Position = Label("" + i), Name = Label("x"), Score = Label("x"), Time = Label("x"),
			};
		}
		// A result that is not a user list changes no row.
		board.ResultListener("not a ranking", false);
		Assert.Equal("x x x 0", Row(board, 0));
		// Rows follow Position, not list order, so Ace at 0 comes first. Rows past the list show
		// "-". GlobalScore shows "0".
		board.ResultListener(new List<IdNetUser> { User("Bolt", 1), User("Ace", 0) }, false);
		Assert.Equal("0", board.GlobalScore.Text);
		Assert.Equal("Ace 100 d 0", Row(board, 0));
		Assert.Equal("Bolt 99 d 1", Row(board, 1));
		Assert.Equal("- - - 2", Row(board, 2));
	}

	static string Row(IdNetLeaderBoardListener board, int i)
	{
		IdNetLeaderBoardListener.IdNetLeaderBoardGuiElement row = board.IdNetLeaderBoardGuiElements[i];
		return row.Name.Text + " " + row.Score.Text + " " + row.Time.Text + " " + row.Position.Text;
	}

	[Theory]
	[InlineData("\"Bolt\"", "2 / 3")]
	[InlineData("\"Zed\"", "3/3")]
	public void RankShowsThePlaceOrLastWhenNotListed(string nickname, string rank)
	{
		GameObject car = new GameObject("Car");
		new GameObject("References").AddComponent<ReferenceManager>().scoreSystem = car.AddComponent<ScoreSystem>();
		MenuText label = car.AddComponent<MenuText>();
		IdNetRankScoreScreen screen = car.AddComponent<IdNetRankScoreScreen>();
		// Before any user list arrives the label reads "calculating...".
		screen.UpdateGUI();
		Assert.Equal("calculating...", label.Text);
		PlayerPrefs.SetString("nickname", nickname);
		// A listed nickname shows place + 1 over the count; Bolt at 1 of 3 shows "2 / 3". An
		// unlisted one shows last place, written "3/3".
		screen.ReceiveIdNetUserList(new List<IdNetUser> { User("Ace", 0), User("Bolt", 1), User("Cruiser", 2) });
		Assert.Equal(rank, label.Text);
	}

	[Theory]
	[InlineData(typeof(ScoreScreen))]
	[InlineData(typeof(GuestScoreScreen))]
	[InlineData(typeof(IdNetScoreScreen))]
	[InlineData(typeof(FinalScoreScreen))]
	public void ScoreCountEndsOnTheRoundScore(Type type)
	{
		GameObject car = new GameObject("Car");
		ScoreSystem score = car.AddComponent<ScoreSystem>();
		new GameObject("References").AddComponent<ReferenceManager>().scoreSystem = score;
		new GameObject("Levels").AddComponent<P_Levels>();
		// The round score 1100 differs from the total 1000, so the test can tell which one the
		// count-up ends on.
		score.totalScore = 1000;
		score.roundScore = 1100;
		MenuText label = car.AddComponent<MenuText>();
		Component screen = car.AddComponent(type);
		// The null-conditional call sets descriptionLabel only on types that declare that field.
		type.GetField("descriptionLabel")?.SetValue(screen, Label("-"));
		type.GetMethod("UpdateGUI").Invoke(screen, null);
		// 400 frames let the count-up reach its end.
		Commands.Frames(400);
		Assert.Equal("1100", label.Text);
	}

	[Fact]
	public void CatmullRomRunsFromSecondToNextToLastNodeAndClosesOnce()
	{
		Vector3 a = new Vector3(0, 0, 0), b = new Vector3(0, 4, 0), c = new Vector3(4, 4, 0), d = new Vector3(4, 0, 0);
		// The first and last nodes only shape the curve. t = 0 lands on the second node, 1 on the
		// next-to-last, and 0.5 on the middle node b.
		GoSplineCatmullRomSolver open = new GoSplineCatmullRomSolver(new List<Vector3> { d, a, b, c, d });
		Near(a, open.getPoint(0));
		Near(b, open.getPoint(0.5f));
		Near(c, open.getPoint(1));
		GoSplineCatmullRomSolver closed = new GoSplineCatmullRomSolver(new List<Vector3> { d, a, b, a, d });
		// With a, b, a between the end nodes, closePath returns the curve to a at t = 1.
		closed.closePath();
		Near(a, closed.getPoint(0));
		Near(b, closed.getPoint(0.5f));
		Near(a, closed.getPoint(1));
	}

	// Reaches the protected length of the quadratic solver.
	public class Quad : GoSplineQuadraticBezierSolver
	{
		public Quad(params Vector3[] nodes) : base(nodes.ToList())
		{
		}

		/// <summary>
		/// Exposes the protected quadBezierLength for tests.
		/// </summary>
		public float Length(Vector3 a, Vector3 b, Vector3 c)
		{
			return quadBezierLength(a, b, c);
		}
	}

	[Fact]
	public void QuadraticLengthOfAStraightCurveIsItsSpan()
	{
		// Collinear control points make the curve a straight span of 6, checked to 4 decimals.
		Assert.Equal(6f, new Quad().Length(Vector3.zero, new Vector3(0, 3, 0), new Vector3(0, 6, 0)), 4);
	}

	[Theory]
	[InlineData("Cursor", 2, true)]
	public void ControlTogglesActAsARadioGroupAndSetTheHud(string pick, int type, bool cursor)
	{
		PlayLevel(1);
		// The Wheel toggle starts on with no "control_type" saved.
		Assert.Contains("Toggle \"Wheel\" on", Run("click Options", "frames 1", "click Wheel", "frames 1", "screen"));
		Assert.False(PlayerPrefs.HasKey("control_type"));
		string options = Run("click " + pick, "frames 1", "screen");
		// Exactly one of the three control toggles stays on after the pick. Cursor saves 2.
		Assert.Single(Regex.Matches(options, "Toggle \"(Wheel|Tilt|Cursor)\" on"));
		Assert.Contains("Toggle \"" + pick + "\" on", options);
		Assert.Equal(type, PlayerPrefs.GetInt("control_type"));
		string hud = Run("click Back", "frames 1", "screen");
		// Gas and Reverse always show and the wheel never does. Left and Right show only for
		// Cursor.
		Assert.Contains("[Gas]", hud);
		Assert.Contains("[Reverse]", hud);
		Assert.DoesNotContain("[Wheel]", hud);
		Assert.Equal(cursor, hud.Contains("[Left]"));
		Assert.Equal(cursor, hud.Contains("[Right]"));
	}

	[Fact]
	public void OptionsReturnsToTheGameMenuWithItsToggleOff()
	{
		ToLevels();
		// Options opened from the game menu returns there with the Options toggle off, and
		// clicking it again reopens options.
		Run("click Menu", "frames 1", "click Options", "frames 1", "click Back", "frames 1");
		Assert.Contains("Toggle \"Options\" off", Screen());
		Assert.Contains("Toggle \"Sound\"", Run("click Options", "frames 1", "screen"));
	}

	[Fact]
	public void SignOutShowsThePlayMenuSignedOutAndBackStillLeavesIt()
	{
		Start(idnet: true);
		// After Register and Sign Out, the play menu offers Login without Play Online. Back still
		// reaches the main menu.
		Run("wait 2.1", "click Play", "frames 1", "click Register", "frames 1", "click Sign Out", "frames 1");
		string menu = Screen();
		Assert.Contains("Button \"Login\"", menu);
		Assert.DoesNotContain("Play Online", menu);
		Assert.Contains("\"Parking Game\"", Run("click Back", "frames 1", "screen"));
	}
}
