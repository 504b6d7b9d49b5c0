using UnityEngine;

/// <summary>
/// Class that manages sounds that that are played as Unity sound effects on specific pre-defined events throughout the game
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    [Header("Menus")]
    public AudioClip ButtonClick;
    public AudioClip DoorOpen;
    public AudioClip DoorClose;
    public AudioClip StartEngine;
    public AudioClip Upgrade;
    public AudioClip Woosh;
    public AudioClip Coin;
    
    [Header("Game Effects")]
    public AudioClip GameWin;
    public AudioClip GameFail;
    public AudioClip GameCompleted;
    public AudioClip GamePickup;
    
    [Header("Racing Semaphore")]
    public AudioClip SemaphoreStart;
    public AudioClip SemaphoreLight;
    public AudioClip SemaphoreGo;
    
    // Sounds volume. Value between 0 and 1.
    public float Volume = 1;

    // Returns true if sounds are on, false otherwise.
    public bool On
    {
        // Any volume above 0 reads as on.
        get { return GetComponent<AudioSource>().volume > 0; }
        set
        {
            // If already set, we can return.
            if ((value? 1f: 0f) == (GetComponent<AudioSource>().volume == 1f? 1f: 0f))
                return;
            
            GetComponent<AudioSource>().volume = value ? 1f: 0f;

            // Saves the new state, and the listener follows it as it does when loaded in Awake.
            AudioListener.volume = value ? 1f : 0f;
            PlayerPrefs.SetInt(PlayerPrefsKeys.Sound, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    void Awake ()
    {
        // The first instance is kept across scene loads; any later copy destroys itself.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject); // Ensures the sounds will stay on when changing scene or restart level.
            // With no saved key the default is 1. This mutes or unmutes all audio, not just this
            // source, which follows it so that On reads the saved state.
            AudioListener.volume = PlayerPrefs.GetInt(PlayerPrefsKeys.Sound,1) > 0 ? 1f : 0f;
            GetComponent<AudioSource>().volume = AudioListener.volume > 0 ? Volume : 0f;
        }
        else
            Destroy(gameObject);
    }

    /// <summary>
    /// PlayOneShot lets clips overlap. They are scaled by the source volume, so turning sounds off
    /// silences them.
    /// </summary>
    public void PlayClick()
    {
        GetComponent<AudioSource>().PlayOneShot(ButtonClick);
    }

    /// <summary>
    /// Plays the give Sound. For main menu posts
    /// </summary>
    public void PlayDoorOpen()
    {
        GetComponent<AudioSource>().PlayOneShot(DoorOpen);
    }
    
    /// <summary>
    /// Plays the give Sound. For main menu posts
    /// </summary>
    public void PlayDoorClose()
    {
        GetComponent<AudioSource>().PlayOneShot(DoorClose);
    }
    
    /// <summary>
    /// Plays the give Sound. For main menu posts
    /// </summary>
    public void PlayStartEngine()
    {
        GetComponent<AudioSource>().PlayOneShot(StartEngine);
    }

    /// <summary>
    /// Plays the give Sound. For main menu posts
    /// </summary>
    public void PlayUpgrade()
    {
        GetComponent<AudioSource>().PlayOneShot(Upgrade);
    }

    /// <summary>
    /// Plays the give Sound. For main menu posts
    /// </summary>
    public void PlayWoosh()
    {
        GetComponent<AudioSource>().PlayOneShot(Woosh);
    }

    /// <summary>
    /// Plays the give Sound. For main menu posts
    /// </summary>
    public void PlayCoin()
    {
        GetComponent<AudioSource>().PlayOneShot(Coin);
    }
    
    public void PlaySemaphoreStart()
    {
        GetComponent<AudioSource>().PlayOneShot(SemaphoreStart);
    }
    
    public void PlaySemaphoreGo()
    {
        GetComponent<AudioSource>().PlayOneShot(SemaphoreGo);
    }
    
    public void PlaySemaphoreLight()
    {
        GetComponent<AudioSource>().PlayOneShot(SemaphoreLight);
    }

    /// <summary>
    /// Sound that plays back when the object that activates it is touched
    /// </summary>
    public void PlayGameWin()
    {
        GetComponent<AudioSource>().PlayOneShot(GameWin);
    }
    
    /// <summary>
    /// Sound that plays back when the object that activates it is touched
    /// </summary>
    public void PlayGameFail()
    {
        GetComponent<AudioSource>().PlayOneShot(GameFail);
    }
    
    /// <summary>
    /// Sound that plays back when the object that activates it is touched
    /// </summary>
    public void PlayGameCompleted()
    {
        GetComponent<AudioSource>().PlayOneShot(GameCompleted);
    }
    
    /// <summary>
    /// Sound that plays back when the object that activates it is touched
    /// </summary>
    public void PlayGamePickup()
    {
        GetComponent<AudioSource>().PlayOneShot(GamePickup);
    }
}
