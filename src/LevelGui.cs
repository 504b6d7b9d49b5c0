using UnityEngine;

/// <summary>
/// A level's button in the level table: starts its level when the level is unlocked.
/// </summary>
public class LevelGui : MenuButton
{
	[HideInInspector]
	public int LevelNum;

	public Color LockedAccent = Color.grey;

	private Color unlockedAccent;

	void Awake()
	{
		unlockedAccent = Accent;
	}

	/// <summary>
	/// The level number is the trailing number of the object's name: "Level 3" is level 3.
	/// </summary>
	public void SetLevelNum()
	{
		string[] words = gameObject.name.Split(' ');
		LevelNum = int.Parse(words[words.Length - 1]);
	}

	public void UpdateGui()
	{
		if (ALRORIOSingleton<P_Levels>.I.IsLevelUnlocked(LevelNum))
		{
			Text = LevelNum.ToString();
			Accent = unlockedAccent;
		}
		else
		{
			Text = "Locked";
			Accent = LockedAccent;
		}
	}

	public override void Show()
	{
		UpdateGui();
	}

	public override void OnClick()
	{
		if (!ALRORIOSingleton<P_Levels>.I.IsLevelUnlocked(LevelNum))
		{
			return;
		}
		ALRORIOSingleton<P_Levels>.I.CurrentLevelCnt = LevelNum;
		ALRORIOSingleton<GameManager>.I.StartGame();
	}
}
