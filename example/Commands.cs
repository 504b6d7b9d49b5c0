using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's commands, one a line: they feed the engine's input and run its frames. Used by the
/// console program and by the tests. The game's own lines (logs, sounds, URLs) go to Console.Out.
/// </summary>
public class Commands
{
	static readonly string[] IntKeys =
	{
		"sound", "control_type", "garage_selected", "facebook", "twitter", "global_score",
		"LocalCurrentLevelGui", "OnlineCurrentLevelGui", "LevelGui 0", "LevelGui 1", "LevelGui 2",
		"level_0_OLD", "level_1_OLD", "level_2_OLD",
	};

	readonly TextWriter output;
	// Held touches and the game time at which each is released.
	readonly List<KeyValuePair<Vector2, float>> touches = new List<KeyValuePair<Vector2, float>>();

	public Commands(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>
	/// Runs one command line; false when the program should end (quit, or the game quit).
	/// </summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return !Engine.QuitRequested;
		}
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				case "quit":
					return false;
				case "frames":
					Frames(int.Parse(words[1]));
					break;
				case "wait":
					Wait(Num(words[1]));
					break;
				case "screen":
					foreach (DrawnItem item in Engine.Drawn)
					{
						output.WriteLine(item.ToString().Replace("\n", "\\n"));
					}
					break;
				case "click":
					Click(words, rest);
					break;
				case "touch":
					Vector2 point = new Vector2(Num(words[1]), Num(words[2]));
					Engine.Touches.Add(point);
					touches.Add(new KeyValuePair<Vector2, float>(point, Time.time + Num(words[3])));
					break;
				case "key":
					Engine.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
					Frames(1);
					break;
				case "tilt":
					Input.acceleration = new Vector3(Num(words[1]), 0, 0);
					break;
				case "type":
					Engine.Type(rest);
					Frames(1);
					break;
				case "move":
					Move(words);
					break;
				case "collide":
					Find(words[1]).SendMessage("OnCollisionEnter", new Collision(Find(words[2]), Vector3.forward * Num(words[3])));
					break;
				case "trigger":
					Collider other = Find(words[2]).GetComponent<Collider>();
					if (other == null)
					{
						throw new ArgumentException(words[2] + " has no collider");
					}
					Find(words[1]).SendMessage("OnTriggerEnter", other);
					break;
				case "where":
					Where(rest);
					break;
				case "prefs":
					Prefs();
					break;
				default:
					output.WriteLine("? " + words[0] + ": unknown command");
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			output.WriteLine("? " + line.Trim() + ": " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
		}
		catch (Exception e)
		{
			// As Unity does, a fault in the game's code is reported and play goes on.
			output.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
		}
		return !Engine.QuitRequested;
	}

	/// <summary>
	/// Runs n frames, releasing the touches that are due before each.
	/// </summary>
	public void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++)
		{
			for (int t = touches.Count - 1; t >= 0; t--)
			{
				if (touches[t].Value <= Time.time + 0.0001f)
				{
					Engine.Touches.Remove(touches[t].Key);
					touches.RemoveAt(t);
				}
			}
			Engine.Frame();
		}
	}

	// Frames until that much game time has passed (with a bound, should time stand still).
	void Wait(float seconds)
	{
		float end = Time.time + seconds;
		for (int guard = (int)(seconds * 300) + 10; Time.time + 0.0001f < end && guard > 0 && !Engine.QuitRequested; guard--)
		{
			Frames(1);
		}
	}

	void Click(string[] words, string text)
	{
		if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			Engine.Click(new Vector2(x, y));
			Frames(1);
			return;
		}
		// The exact text first, else the first control whose text starts with it ("Profile: Guest").
		DrawnItem found = Engine.Drawn.Find(d => IsControl(d) && d.Text == text)
			?? Engine.Drawn.Find(d => IsControl(d) && d.Text != null && text.Length > 0 && d.Text.StartsWith(text));
		if (found == null)
		{
			output.WriteLine("? click " + text + ": nothing drawn with that text");
			return;
		}
		Engine.Click(found.Rect.center);
		Frames(1);
	}

	static bool IsControl(DrawnItem item)
	{
		return item.Kind == "Button" || item.Kind == "Toggle";
	}

	void Move(string[] words)
	{
		GameObject go = Find(words[1]);
		go.transform.position = new Vector3(Num(words[2]), Num(words[3]), Num(words[4]));
		Rigidbody body = go.GetComponent<Rigidbody>();
		if (body != null)
		{
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
		}
	}

	void Where(string name)
	{
		Transform t = Find(name).transform;
		Renderer shown = t.GetComponent<Renderer>();
		Collider collider = t.GetComponent<Collider>();
		output.WriteLine(name + " at (" + F(t.position.x) + ", " + F(t.position.y) + ", " + F(t.position.z) + ") y "
			+ F(t.eulerAngles.y) + (t.gameObject.activeInHierarchy ? " active" : " inactive") + (shown != null && !shown.enabled ? " hidden" : "")
			+ (collider != null && !collider.enabled ? " collider off" : ""));
	}

	void Prefs()
	{
		foreach (string key in IntKeys)
		{
			if (PlayerPrefs.HasKey(key))
			{
				output.WriteLine(key + " = " + PlayerPrefs.GetInt(key));
			}
		}
		foreach (string key in new[] { "nickname", "value" })
		{
			if (PlayerPrefs.HasKey(key))
			{
				output.WriteLine(key + " = " + PlayerPrefs.GetString(key));
			}
		}
	}

	// An active object by name, else an inactive one under an active object.
	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go != null)
		{
			return go;
		}
		foreach (GameObject root in (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			foreach (Transform child in root.GetComponentsInChildren<Transform>(true))
			{
				if (child.name == name)
				{
					return child.gameObject;
				}
			}
		}
		throw new ArgumentException("no object " + name);
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string F(float f)
	{
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
