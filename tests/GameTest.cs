using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean and plays the example's scenes with the example's commands, as a player
/// would; what the game prints and what the commands print both land in Out.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Out = new StringWriter();
	protected readonly Commands Commands;
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		Console.SetOut(Out);
		Commands = new Commands(Out);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>
	/// Registers the scenes and loads the splash, as the example's start does.
	/// </summary>
	protected void Start(bool idnet = false, bool idnetSample = false)
	{
		Scenes.Register(idnet, idnetSample);
		Engine.Load("Splash");
		Engine.Frame();
	}

	/// <summary>
	/// Runs the command lines and returns what they printed.
	/// </summary>
	protected string Run(params string[] lines)
	{
		return Said(() =>
		{
			foreach (string line in lines)
			{
				Commands.Run(line);
			}
		});
	}

	/// <summary>
	/// What the last frame drew, one item a line.
	/// </summary>
	protected string Screen()
	{
		return Run("screen");
	}

	protected string Where(string name)
	{
		return Run("where " + name);
	}

	/// <summary>
	/// What the call printed.
	/// </summary>
	protected string Said(Action act)
	{
		int from = Out.GetStringBuilder().Length;
		act();
		return Out.ToString().Substring(from);
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual);
	}

	/// <summary>
	/// From the start to the Game scene's Levels screen (without id.net).
	/// </summary>
	protected void ToLevels()
	{
		Start();
		Run("wait 2.1", "click Play", "frames 3");
	}

	/// <summary>
	/// Starts a level from the Levels screen; later levels are unlocked first.
	/// </summary>
	protected void PlayLevel(int level)
	{
		PlayerPrefs.SetInt(P_Levels.LOCAL_CURRENT_LEVEL_STRING, level);
		ToLevels();
		Run("click " + level, "frames 2");
	}
}
