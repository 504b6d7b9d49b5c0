// Stands in for the id.net service (sign-in, key/value data, scores and leaderboards); a plain
// stand-in: it signs in its NickName setting at once where the service would show its dialog, and
// keeps what the service would keep (level bests, the leaderboard, key/value data) in memory,
// seeded with the OtherPlayers set in the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Id_UniqueLogin
{
}

public class IdNetManager : ALRORIOSingleton<IdNetManager>
{
	public bool Enabled = true;
	public string NickName = "Player";
	public List<IdNetUser> OtherPlayers = new List<IdNetUser>();

	[HideInInspector]
	public Menu Menu;

	bool online;
	readonly Dictionary<int, int> levelBests = new Dictionary<int, int>();
	readonly List<IdNetUser> board = new List<IdNetUser>();
	readonly Dictionary<string, string> data = new Dictionary<string, string>();

	protected override void Awake()
	{
		// The first copy is kept across scene loads; a later one destroys itself.
		if (I != this)
		{
			Destroy(gameObject);
			return;
		}
		base.Awake();
		DontDestroyOnLoad(gameObject);
		foreach (IdNetUser user in OtherPlayers)
		{
			Post(user.NickName, user.Score, user.Date);
		}
	}

	public static bool IsEnabled()
	{
		return I != null && I.Enabled;
	}

	public bool IsLogedIn()
	{
		return PlayerPrefs.HasKey("nickname");
	}

	public bool IsOnlineGame()
	{
		return online && IsLogedIn();
	}

	public void StartGame(bool online)
	{
		this.online = online;
	}

	public void OpenLoginDialog(GameObject caller, string screen)
	{
		SignIn();
		online = true;
		if (screen == "ScoreScreenIdNet")
		{
			SubmitRound();
		}
		else if (P_Levels.I != null)
		{
			P_Levels.I.LoadLevelsData();
		}
		ShowScreen(screen);
	}

	public void OpenRegisterDialog(GameObject caller)
	{
		Debug.Log("id.net: registered " + NickName);
		SignIn();
		if (caller == null)
		{
			return;
		}
		IdNetPlayMenuScreen playMenu = caller.GetComponent<IdNetPlayMenuScreen>();
		if (playMenu != null)
		{
			playMenu.ActivateMenu();
		}
		else if (caller.GetComponent<MenuScreen>() != null)
		{
			ShowScreen(caller.name);
		}
	}

	public void LogOff()
	{
		PlayerPrefs.DeleteKey("nickname");
		PlayerPrefs.Save();
		online = false;
		Debug.Log("id.net: signed off");
	}

	// Saves the level's previous best for the score screen and returns the sum of the level bests.
	public int SendLevelScore(int level, int score)
	{
		int old;
		levelBests.TryGetValue(level, out old);
		PlayerPrefs.SetInt("level_" + level + "_OLD", old);
		levelBests[level] = Mathf.Max(old, score);
		return levelBests.Values.Sum();
	}

	public void SendGlobalScore(int level, int globalScore)
	{
		PlayerPrefs.SetInt("global_score", globalScore);
		Post(Player(), globalScore, null);
		StartCoroutine(SendRanking());
	}

	// The ranking reaches the rank screen as the service's answer would: later, here at the frame's end,
	// and only while that screen, which asked for it, is the one showing.
	IEnumerator SendRanking()
	{
		yield return new WaitForEndOfFrame();
		if (IdNetRankScoreScreen.I != null && Menu.Instance.ActiveMenuScreen == IdNetRankScoreScreen.I.GetComponentInParent<MenuScreen>())
		{
			IdNetRankScoreScreen.I.ReceiveIdNetUserList(Ranking());
		}
	}

	// The service keeps the count; nothing here reads it.
	public void SendUnlockedLevelCount(int count)
	{
	}

	public void ResetLevels()
	{
		PlayerPrefs.SetInt(P_Levels.ONLINE_CURRENT_LEVEL_STRING, 1);
		PlayerPrefs.DeleteKey("global_score");
		PlayerPrefs.Save();
		levelBests.Clear();
		string player = Player();
		board.RemoveAll(u => u.NickName == player);
		Debug.Log("id.net: levels reset");
		if (P_Levels.I != null)
		{
			P_Levels.I.LoadLevelsData();
		}
	}

	public void LoadLeaderBoardRequest(AMenuControlListener listener)
	{
		listener.ResultListener(Ranking(), false);
	}

	public void OpenLeaderBoardDialog()
	{
		Debug.Log("id.net: leaderboard");
		foreach (IdNetUser user in Ranking())
		{
			Debug.Log((user.Position + 1) + ". " + user.NickName + " " + user.Score);
		}
	}

	// The messages that IDNETSample sends to the "IDNET" object.
	public void login()
	{
		SignIn();
	}

	public void register()
	{
		OpenRegisterDialog(null);
	}

	public void submit(string[] pair)
	{
		data[pair[0]] = pair[1];
	}

	public void retrieve(string key)
	{
		string value;
		PlayerPrefs.SetString("value", data.TryGetValue(key, out value) ? value : "");
	}

	public void remove(string key)
	{
		data.Remove(key);
	}

	public void postscore(int score)
	{
		Post(Player(), score, null);
	}

	public void leaderboard()
	{
		OpenLeaderBoardDialog();
	}

	void SignIn()
	{
		// Stored in quotes, as the service hands the name over; the game strips the first and last character.
		PlayerPrefs.SetString("nickname", "\"" + NickName + "\"");
		PlayerPrefs.Save();
		Debug.Log("id.net: signed in as " + NickName);
	}

	void SubmitRound()
	{
		if (P_Levels.I == null || ReferenceManager.I == null)
		{
			return;
		}
		int level = P_Levels.I.CurrentLevelNum;
		int globalScore = SendLevelScore(level, ReferenceManager.I.scoreSystem.totalScore);
		IdNetScoreScreen.I.UpdateGUI();
		IdNetRankScoreScreen.I.UpdateGUI();
		SendGlobalScore(level, globalScore);
	}

	void ShowScreen(string screen)
	{
		// The levels are in the game's scene: elsewhere it is loaded, as IdNetPlayButton does.
		if (screen == "Levels" && Application.loadedLevel != 2)
		{
			MenuLoading.Instance.Load();
			return;
		}
		Menu menu = Menu != null ? Menu : Menu.Instance;
		if (menu != null)
		{
			menu.Activate(screen);
		}
	}

	string Player()
	{
		string stored = PlayerPrefs.GetString("nickname", "");
		return stored.Length >= 2 ? stored.Substring(1, stored.Length - 2) : NickName;
	}

	void Post(string nickName, int score, string date)
	{
		IdNetUser user = board.Find(u => u.NickName == nickName);
		if (user == null)
		{
			user = new IdNetUser();
			user.NickName = nickName;
			board.Add(user);
		}
		user.Score = score;
		user.Date = date ?? DateTime.Now.ToString("yyyy-MM-dd");
	}

	// The best ten, best first, Position 0, 1, ...
	List<IdNetUser> Ranking()
	{
		List<IdNetUser> ranking = board.OrderByDescending(u => u.Score).Take(10).ToList();
		for (int i = 0; i < ranking.Count; i++)
		{
			ranking[i].Position = i;
		}
		return ranking;
	}
}
