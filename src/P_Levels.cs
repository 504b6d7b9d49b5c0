using UnityEngine;

/// <summary>
/// Keeps which levels are unlocked, saved separately under an online key and a local key, and which
/// level is selected to play.
/// </summary>
public class P_Levels : ALRORIOSingleton<P_Levels>
{
	#region Static and Public Attributes
	public const string ONLINE_CURRENT_LEVEL_STRING		= "OnlineCurrentLevelGui";
	public const string LOCAL_CURRENT_LEVEL_STRING		= "LocalCurrentLevelGui";


	[Tooltip("The level table is in P_Levels please attach it here if it is not attached")]
	public Transform _levelTableParent				= null;
    [Tooltip("This is your starting position object that is used by the LEVEL EDITOR for your vehicles starting position on the map, it should be called StartingPosition")]
	public Transform startingPosition;

	[Tooltip("This is the amount of levels the player has played")]
	public int levelsPlayed;
	[Tooltip("This is the amount of levels you have")]
	public int CurrentLevelCnt;
	/// <summary>
	/// Map data the asset that decides what maps are available.
	/// </summary>
	[Tooltip("This is the map data, you would of created it the first time you created a project, find it and place it in here, it is a scriptable object")]
	public ImlLevelEditorData _mapData					= null;
	#endregion

	#region Variables
	/// <summary>
	/// Holds all of the level GUI information.
	/// </summary>
	private LevelGui[] _levelsGui						= null;

	/// <summary>
	/// The main camera.
	/// </summary>
	[Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
	public GameObject mainCamera;
	[Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
	public GameObject vehicleSelectionCamera;

	/// <summary>
	/// The last level played, cached for the highscores.
	/// </summary>
	[Tooltip("This is cached for the Highscores please do not change this variable at all in the inspector")]
	[HideInInspector]
	public int lastLevelPlayed = 1;
	#endregion
  	#region Properties
	
	/// <summary>
	/// Gets or sets the level unlocked count.
	/// </summary>
	/// <value>The level unlocked count.</value>
	public int LevelUnlockedCnt
	{
		get;
		set;
	}
	#endregion
	#region Unity Methods
	private void Start()
	{
		LoadLevelsData();
	}
	#endregion

	/// <summary>
	/// Loads the levels data, connects all the levelGUI's to the proper levels in array
	/// </summary>
	public void LoadLevelsData()
	{
		LevelUnlockedCnt = GetUnlockedLevelCount();
		// Storage defaults to 1, but a stored 0 or negative value would still land here, so level
		// 1 is always playable.
		if (LevelUnlockedCnt < 1)
		{
			LevelUnlockedCnt = 1;		
		}

        // Each child of the level table must carry a LevelGui whose LevelNum runs from 1 to the
        // child count, or the slot index below goes out of range or leaves a gap.
        _levelsGui = new LevelGui[_levelTableParent.childCount];
        for (int i = 0; i < _levelTableParent.childCount; i++)
        {
            Transform trans = _levelTableParent.GetChild(i);
            LevelGui lvlGui = trans.GetComponent<LevelGui>();
            lvlGui.SetLevelNum();
            // Slots by level number rather than child order, so the table children may sit in any
            // order.
            _levelsGui[lvlGui.LevelNum - 1] = lvlGui;
        }
		
		// Starts on the furthest unlocked level; if that is past the last level, it is clamped to
		// the last one.
		CurrentLevelCnt = LevelUnlockedCnt;		
		
		if (OnHighestLevel)
		{ 
            CurrentLevelCnt = _levelsGui.Length;
		}
	}


    /// <summary>
    /// Raises the level complete event.
    /// </summary>
    public bool OnLevelComplete()
    {
        bool done = false;

        // increment your level unlock to the next level
        if(CurrentLevelCnt >= LevelUnlockedCnt)
        {
            int nextLevel = ++LevelUnlockedCnt;
            SetCurrentLevelCount(nextLevel);
        }


        // Example with 5 levels: finishing level 5 makes this 6, OnHighestLevel is true, play
        // wraps to level 1 and the unlocked count goes back to 5. The saved value stays 6.
        CurrentLevelCnt += 1;
        if (OnHighestLevel)
        { 
		    done = true;
            CurrentLevelCnt = 1;
			LevelUnlockedCnt--;

        }

        UpdateAllLevelGui();
        return done;
	}

    /// <summary>
    /// Updates the all level GUI.
    /// This resets the colors on updated based off of if your current level is unlock, so based on if you win you unlock the color changes.
    /// </summary>
    public void UpdateAllLevelGui()
    {
        foreach (LevelGui g in _levelsGui)
        {
            g.UpdateGui();
        }
    }

    /// <summary>
    /// Does the load selected level.
    /// This loads the level, enables the game and resets the player.
    /// </summary>
	public void DoLoadSelectedLevel()
	{			
		levelsPlayed++;

        // The level must be loaded before references are refreshed, so the player, vehicle and
        // camera steps below act on the new level's car.
        _mapData.LoadLevel(CurrentLevelCnt);
		Menu.Instance.Activate("HUD");
		
		ReferenceManager.I.RefreshRefrences();
		ReferenceManager.I.scoreSystem.ResetScore();
		ResetPlayer();
		VehicleSelection.I.PlaceVehicleAtStartingPosition();
		UnitySampleAssets.Cameras.PivotBasedCameraRig.I.SetTarget(VehicleSelection.I.SelectedVehicle.transform);	
		
		ReferenceManager.I.player.ResetHealth();
					
		GameManager.I.EnablePlayer();

		MinuteCounter.I.StartTimer(_mapData.CurrentLevel.LevelData);
		//Analytics
		MinuteCounter.I.ResetAnalyticsTimer();
		
		// Undoes a pause or slow motion left over from a menu, but only when the speed is below
		// normal; a faster speed is kept.
		if (Mathf.Abs(Time.timeScale) < 1)
		{
			Time.timeScale = 1;	
		}
		
		ParkingChecker.I.enabled = true;
		// Set after loading, so the score screens read the level that was actually played.
		lastLevelPlayed = CurrentLevelCnt;
	}

    /// <summary>
    /// Gets the current level data.
    /// </summary>
    /// <returns>The current level data.</returns>
    public LevelData GetCurrentLevelData()
    {
        return _mapData.CurrentLevel.LevelData;
    }

    /// <summary>
    /// Determines if is level unlocked the specified levelNumber.
    /// </summary>
    /// <returns><c>true</c> if is level unlocked the specified levelNumber; otherwise, <c>false</c>.</returns>
	public bool IsLevelUnlocked(int levelNumber)
	{
        // Both branches use the same rule; only saving and loading tell online and local apart.
        if (IdNetManager.IsEnabled() && IdNetManager.I.IsOnlineGame())
        {
            return LevelUnlockedCnt >= levelNumber;
        }
        else
        {
            return LevelUnlockedCnt >= levelNumber;
        }
	}

    /// <summary>
    /// Gets the unlocked level count.
    /// </summary>
    /// <returns>The unlocked level count.</returns>
	public int GetUnlockedLevelCount()
	{
        // Also writes LevelUnlockedCnt as a side effect, so calling it throws away any unsaved
        // change to that count.
        int levelUnlocked;
        if (IdNetManager.IsEnabled() && IdNetManager.I.IsOnlineGame())
        {
            levelUnlocked = PlayerPrefs.GetInt(ONLINE_CURRENT_LEVEL_STRING, 1);
            LevelUnlockedCnt = levelUnlocked;
            return levelUnlocked;
        }
        else
        {
            levelUnlocked = PlayerPrefs.GetInt(LOCAL_CURRENT_LEVEL_STRING, 1);
            LevelUnlockedCnt = levelUnlocked;
            return levelUnlocked;
        }
    }

	/// <summary>
	/// Saves the unlocked level count.
	/// </summary>
	private void SetCurrentLevelCount(int levelUnlockedCount)
	{
        if (IdNetManager.IsEnabled() && IdNetManager.I.IsOnlineGame())
        {
            PlayerPrefs.SetInt(ONLINE_CURRENT_LEVEL_STRING, levelUnlockedCount);
        }
        else
        {
            PlayerPrefs.SetInt(LOCAL_CURRENT_LEVEL_STRING, levelUnlockedCount);
        }
	}

    /// <summary>
    /// Returns the zero-based index of the current level.
    /// </summary>
    public int CurrentLevelNum
	{
		get 
		{
			// Example: level 3 gives 2. ScoreSystem builds its best-score key from this value.
			return 	CurrentLevelCnt - 1;
		}
	}

	/// <summary>
	/// Resets the player.
	/// </summary>
	public void ResetPlayer()
	{
		ReferenceManager.I.player.GetComponent<Rigidbody>().velocity = Vector3.zero;
		ReferenceManager.I.player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

		SteeringWheel.I.ResetWheel();		
		ParkingChecker.I.ResetChecker();
	}

	/// <summary>
	/// This is the total amount of Stars available.
	/// </summary>
	/// <value>All stars available.</value>
	public int AllStarsAvailable
	{
		get
		{
			// Three stars per level, counted from the level table and not from the unlocked count.
			return _levelsGui.Length * 3;
		}
	}
    
    /// <summary>
    /// Gets a value indicating whether we're on highest level.
    /// </summary>
    /// <value><c>true</c> if on highest level; otherwise, <c>false</c>.</value>
	private bool OnHighestLevel
	{
		get
		{
			// True only once the count has gone past the last level, and not while on the last
			// level itself.
			return CurrentLevelCnt > _levelsGui.Length; 
		}
	}
}
