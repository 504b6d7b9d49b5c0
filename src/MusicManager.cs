using UnityEngine;

public class MusicManager : MonoBehaviour
{
	public static MusicManager Instance;
	
	// Volume of music that will be set to the background music when music is on.
	public float Volume = 1;
	
	/// <summary>
	/// Setting true restores Volume, so with Volume 0 this still reads false.
	/// </summary>
	public bool On
	{
		get { return GetComponent<AudioSource>().volume > 0; }
		set { GetComponent<AudioSource>().volume = value ? Volume : 0; }
	}

	void Awake ()
	{
		Instance = this;
		GetComponent<AudioSource>().volume = Volume;
	}
}
