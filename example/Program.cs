using System;
using UnityEngine;

/// <summary>
/// The host: sets what the command line asks, registers the scenes, loads "Splash" and runs the
/// commands read from standard input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		bool idnet = true, idnetSample = false;
		for (int i = 0; i < args.Length; i++)
		{
			string value = i + 1 < args.Length ? args[i + 1] : "";
			switch (args[i])
			{
				case "--url": Application.absoluteURL = value; i++; break;
				case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value, true); i++; break;
				case "--screen":
					string[] size = value.Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
					i++;
					break;
				case "--prefs": Engine.PrefsFile = value; i++; break;
				case "--no-idnet": idnet = false; break;
				case "--idnet-sample": idnetSample = true; break;
				default:
					Console.Error.WriteLine("usage: [--url URL] [--platform NAME] [--screen WxH] [--prefs FILE] [--no-idnet] [--idnet-sample]");
					return 2;
			}
		}

		Scenes.Register(idnet, idnetSample);
		Engine.Load("Splash");
		Engine.Frame();

		Commands commands = new Commands(Console.Out);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Piped input is echoed, so that a transcript shows what was asked.
			if (Console.IsInputRedirected)
			{
				Console.WriteLine("> " + line);
			}
			if (!commands.Run(line))
			{
				break;
			}
		}
		// The player writes the prefs when it ends, as Unity does.
		PlayerPrefs.Save();
		return 0;
	}
}
