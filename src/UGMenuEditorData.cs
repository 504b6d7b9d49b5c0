using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The menu's style: accent colour, background and font, filled by Load from its style file.
/// </summary>
public class UGMenuEditorData : ScriptableObject
{
	[Tooltip("The style file, under the game's data folder")]
	public string FileName = "MenuStyle.json";

	public Color Accent = Color.white;
	public Texture2D Background;
	public ScaleMode BackgroundScaleMode = ScaleMode.StretchToFill;
	public bool DisplayBackground = true;
	public Font Font;

	/// <summary>
	/// Fills the settings that the style file names; the others keep their values.
	/// </summary>
	public void Load()
	{
		string path = Path.Combine(Application.dataPath, FileName);
		if (!File.Exists(path))
		{
			Debug.LogError("No menu style file " + path);
			return;
		}
		JsonConvert.PopulateObject(File.ReadAllText(path), this);
	}
}
