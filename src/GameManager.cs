/*
 * Drives the game's round lifecycle and routes each outcome to ads, analytics, sound, menus and
 * scene listeners. StartGame and RestartGame load the selected level, hide the banner and notify
 * listeners; OnWin, OnFail and StopGame end the round, show the banner and notify listeners. On a
 * win or a fail, an interstitial may be shown and a result screen is chosen. The inGame and
 * playerEnabled flags are shared between these calls: PlayerEnabled reads true only while both are
 * set, and Update draws the speed meter only during a round. Listeners are collected again by a
 * full scene scan on every event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Id_UniqueLogin;

using MoreGamers; //the namespace of the ads manager

// everything about the game: game states, game won, game failed,
// level managnement, settings, ui, etc.
public class GameManager : ALRORIOSingleton<GameManager>
{
	/// <summary>
	/// Single-bit layer masks for layers 8 to 15, so they can be OR-ed together; FromInt turns such
	/// a mask back into layer indexes.
	/// </summary>
	public const int LM_NGUI = 1 << 8;
	public const int LM_MAP_FLOOR = 1 << 9;
	public const int LM_PLAYER = 1 << 10;
	public const int LM_VEHICLE = 1 << 11;
	public const int LM_MAP_OBSTACLE = 1 << 12;
	public const int LM_POWER_UP = 1 << 13;
	public const int LM_TARGET_SPOT = 1 << 14;
	public const int LM_PLAYER_BODY = 1 << 15;
	
	private BC _bcEndRoundCheck;
	private BC _bcRoundStart;
	
	
	[Tooltip("This is the label we use within P_Hud\n if this is not on you will find it there")]
	public MenuText SpeedMeterLabel;
	
	public bool ShowFireOnFail = false;
	
	
	//this main game is played or not
	[HideInInspector]
	public bool inGame = false;
	
	
	public bool ShowSpeedMeeter = true;
	
	[Header("Player health")]
	public int PlayerHealth = 300;
	public bool ShowHealthBar = true;
	public bool ShowBumpingText = true;
	public bool AddTimeOnBump = true;
	public float BumpingTime = 10.0f;
	public float DamageHealthFactor = 0.75f;
	public float MinDamage = .1f;
	public float TimeBetweenDamage = 3.0f;

	private bool playerEnabled = false;

	//isPlayerEnabled
	[HideInInspector]
	public bool PlayerEnabled
	{
		get {
			// Clearing inGame, as StopGame, OnWin and OnFail do, makes the player read as disabled
			// even if the backing flag was left true.
			return playerEnabled && inGame;
		}
		set {
			playerEnabled = value;
		}
	}

	
	
	void Start(){
		//disable player, wait countdown
		DisablePlayer();
		
		// The banner is shown at once, while the interstitial comes three seconds later and only
		// when the ad manager has InterstitialOnStartup set.
		StartCoroutine(showInterstitialDelayed());
		
		ALRORIOSingleton<AnalyticsManager>.I.Init();
		
		if (!ShowSpeedMeeter)
		{
			// SpeedMeterLabel must be assigned in the inspector when ShowSpeedMeeter is off, since
			// it is dereferenced here.
			SpeedMeterLabel.gameObject.SetActive(false);
		}
	}
	
	IEnumerator showInterstitialDelayed()
	{
		ALRORIOSingleton<AdManager>.I.ShowBanner();
		
		if (ALRORIOSingleton<AdManager>.I.InterstitialOnStartup)
		{
			yield return new WaitForSeconds(3);
			ALRORIOSingleton<AdManager>.I.DisplayInterstitial();
		}
    }

	/// <summary>
	/// Differs from RestartGame only in the analytics call and in which listener callback runs.
	/// </summary>
	public void StartGame()
	{
		inGame = true;
		
		ALRORIOSingleton<AdManager>.I.HideBanner();
		
		ALRORIOSingleton<P_Levels>.I.DoLoadSelectedLevel();

		ALRORIOSingleton<AnalyticsManager>.I.OnStart();

		foreach (IGameListener gl in AllGameListeners())
		{
			gl.GameStart();
		}
		// Runs after every listener has received GameStart, so the car's damage state is reset
		// last.
		resetDamage();
    }

	public void RestartGame()
	{
		inGame = true;
		
		ALRORIOSingleton<AdManager>.I.HideBanner();
		
		ALRORIOSingleton<P_Levels>.I.DoLoadSelectedLevel();
		
		ALRORIOSingleton<AnalyticsManager>.I.OnRestart();

		foreach (IGameListener gl in AllGameListeners())
		{
			gl.GameRestart();
		}
		resetDamage();
	    }

    void resetDamage()
    {
        var carDamage = ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<CarDamage>();
        // A missing or disabled CarDamage component is skipped, so cars without damage still start
        // normally.
        if (carDamage != null && carDamage.enabled)
        {
            carDamage.DoBounce();
        }
    }

	public void StopGame()
	{
		inGame = false;
		PlayerEnabled = false;

		ALRORIOSingleton<AdManager>.I.ShowBanner();
		
		foreach (IGameListener gl in AllGameListeners())
		{
			gl.GameStopped();
		}
	}


	//finds all game listeners on this scene and returns their list
	List<IGameListener> AllGameListeners()
	{
		List<IGameListener> ret = new List<IGameListener>();
		
		// The scene is scanned on every call and nothing is cached, so cost grows with scene size,
		// and listeners created during a round are reached at the next event.
		GameObject[] lst = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		
		//find all and loop
		foreach (GameObject go in lst) {
			if(!go.activeInHierarchy){continue;}
			IGameListener[] gls = go.GetComponents<IGameListener>();
			foreach (IGameListener gl in gls)
			{
				//skip null and disabled
				if (gl != null && gl.enabled) {
					ret.Add(gl);
				}
			}
		}
		return ret;
	}
	
	private void CalculateUserScore(){
		// Scores are sent only for online IdNet games; the level-score call returns the global
		// score that the next call needs, so their order matters.
		if( IdNetManager.IsEnabled() && IdNetManager.I.IsOnlineGame() ){
			//Send level score from level complete screen
			int globalScore = IdNetManager.I.SendLevelScore( ALRORIOSingleton<P_Levels>.I.CurrentLevelNum, ALRORIOSingleton<ReferenceManager>.I.scoreSystem.totalScore );
			
			//Send global score from level complete screen ( global score must be sent after level score )
			IdNetManager.I.SendGlobalScore( ALRORIOSingleton<P_Levels>.I.CurrentLevelNum, globalScore );
			
			//Send the number of unlocked levels
			int unlockedLevelCount = ALRORIOSingleton<P_Levels>.I.GetUnlockedLevelCount();
			IdNetManager.I.SendUnlockedLevelCount( unlockedLevelCount );
		}
	}

	public void OnWin()
	{
		inGame = false;
		
		ALRORIOSingleton<AdManager>.I.ShowBanner();
		
		if (ALRORIOSingleton<AdManager>.I.IsInterstitialOnWin())
		{
			ALRORIOSingleton<AdManager>.I.DisplayInterstitial();
		}
		
		ALRORIOSingleton<AnalyticsManager>.I.OnLevelWin();

        // The score is worked out before any screen's UpdateGUI runs, so those screens read the
        // new total.
        ALRORIOSingleton<ReferenceManager>.I.scoreSystem.ScoreWorkOutNew();

        // A true result leads to the game-complete screen; otherwise the score screen depends on
        // IdNet: online, enabled but offline (guest), or disabled.
        if (ALRORIOSingleton<P_Levels>.I.OnLevelComplete())
		{
			
			CalculateUserScore();
			SoundManager.Instance.PlayGameCompleted();
			
			ALRORIOSingleton<FinalScoreScreen>.I.UpdateGUI();
			Menu.Instance.Activate("GameCompleteScreen");
		}
		else
		{
			CalculateUserScore();
			SoundManager.Instance.PlayGameWin();
			
			if (IdNetManager.IsEnabled() && IdNetManager.I.IsOnlineGame())
			{
                ALRORIOSingleton<IdNetScoreScreen>.I.UpdateGUI();
                ALRORIOSingleton<IdNetRankScoreScreen>.I.UpdateGUI();
                Menu.Instance.Activate("ScoreScreenIdNet");
			}
			else if (IdNetManager.IsEnabled() && !IdNetManager.I.IsOnlineGame())
			{
                ALRORIOSingleton<GuestScoreScreen>.I.UpdateGUI();
                Menu.Instance.Activate("ScoreScreenGuest");
            }
            else
			{
                ALRORIOSingleton<ScoreScreen>.I.UpdateGUI();
                Menu.Instance.Activate("ScoreScreen");
			}
		}
		
		DisablePlayer();
		ALRORIOSingleton<ParkingChecker>.I.enabled = false;
		
		ALRORIOSingleton<P_Levels>.I.ResetPlayer();

		// Each listener gets GameWon before GameStopped, so win-specific handling runs ahead of
		// generic stop handling.
		foreach (IGameListener gl in AllGameListeners())
		{
			gl.GameWon();
			gl.GameStopped();
		}
	}
	
	public void OnFail()
	{
		inGame = false;
		
		ALRORIOSingleton<AdManager>.I.ShowBanner();
		
		if (ALRORIOSingleton<AdManager>.I.IsInterstitialOnFailed())
			ALRORIOSingleton<AdManager>.I.DisplayInterstitial();
		
		ALRORIOSingleton<AnalyticsManager>.I.OnLevelFailed();
		
		SoundManager.Instance.PlayGameFail();

		ALRORIOSingleton<GameManager>.I.DisablePlayer();
		Menu.Instance.Activate("FailedScreen");

		if (ShowFireOnFail)
		{
			ALRORIOSingleton<ReferenceManager>.I.player.fire.SetActive(true);
		}
		
		//send lose message
		foreach (IGameListener gl in AllGameListeners())
		{
			gl.GameFailed();
			gl.GameStopped();
		}
	}
	
	/// <summary>
	/// This is a coroutine and does nothing unless passed to StartCoroutine. Input is frozen for
	/// one second, and listeners hear GamePickup one second after input returns, two seconds after
	/// the pickup.
	/// </summary>
	public IEnumerator OnPickup()
	{
		DisablePlayer();
		ALRORIOSingleton<AnalyticsManager>.I.OnPickup();
		ALRORIOSingleton<PickupText>.I.ShowPickup();
		SoundManager.Instance.PlayGamePickup();

		yield return new WaitForSeconds(1);

		EnablePlayer();
		
		yield return new WaitForSeconds(1);
		
		//send pickup message
		foreach (IGameListener gl in AllGameListeners())
		{
			gl.GamePickup();
		}

	}
	
	//gets as int. Returns all the indexes where there is an bit set to '1'
	public List<int> FromInt(int num) 
	{
		List<int> ret = new List<int>();
		
		// All 32 bits are tested. For example, FromInt(LM_PLAYER | LM_VEHICLE) = 3072 gives [10,
		// 11], and a negative number also yields 31.
		for (int i = 0; i < 32; i++) 
		{
			if (((num >> i) & 1) == 1)
				ret.Add(i);		
		}
		return ret;
	}
	
	public void DisablePlayer(){
		PlayerEnabled = false;
		
		// The minute counter is paused and resumed together with the player, so time runs only
		// while the player can drive.
		ALRORIOSingleton<MinuteCounter>.I.enabled = false;
	}
	
	public void EnablePlayer(){
		PlayerEnabled = true;
		
		ALRORIOSingleton<MinuteCounter>.I.enabled = true;
	}
	
	public void Update()
	{
		//update speed meter, if enabled
		if (inGame && ShowSpeedMeeter) {
			GameObject player = ALRORIOSingleton<ReferenceManager>.I.player.gameObject;
			// Only the velocity component along the car's facing counts, so sideways sliding adds
			// nothing; Abs shows reversing as a positive speed.
			float forwardSpeed = Vector3.Dot(player.GetComponent<Rigidbody>().velocity, player.transform.forward);
			// 3.6 converts metres per second to km/h, and the int cast truncates: 9.99 m/s gives
			// 35.96, shown as "35 km/h".
			SpeedMeterLabel.Text = ((int)Mathf.Abs(forwardSpeed * 3.6f)).ToString() + " km/h";
		}
		
		
	}
}
