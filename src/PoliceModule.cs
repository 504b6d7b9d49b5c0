using UnityEngine;

/// <summary>
/// Moves a police car with its siren closer behind the player while the pickup is carried, and
/// hides it otherwise.
/// </summary>
public class PoliceModule : MonoBehaviour {
	
    /// <summary>
    /// How far behind the player the police car will be starting.
    /// </summary>
	public int StartPositionBehind = 100;

    /// <summary>
    /// How far behind the player the police car will end up when the time runs out.
    /// </summary>
	public int EndPositionBehind = 3;
	
	// Use this for initialization
	void Start () {
		Reset();
	}

	// Update is called once per frame
    void Update()
    {
        // Also keeps running on a Failed screen, so the chase stays visible after a loss.
        if (GameManager.I.inGame || Menu.Instance.ActiveMenuScreen.name.IndexOf("Failed") > -1)
        {
            if (ParkingChecker.I.IsPickedUp())
            {

                // Audio being on serves as the flag for whether the car is currently shown.
                if (!GetComponent<AudioSource>().enabled)
                {
                    GetComponent<AudioSource>().enabled = true;
                    foreach (Transform child in transform)
                    {
                        child.gameObject.SetActive(true);
                    }
                }
                var startPos = ReferenceManager.I.player.transform.position - ReferenceManager.I.player.transform.forward * StartPositionBehind;
                var endPos = ReferenceManager.I.player.transform.position - ReferenceManager.I.player.transform.forward * EndPositionBehind;
                // Fraction of the level time used: 0 at the start and 1 when time runs out.
                // Example: 30 s left of 120 gives 0.75. Lerp clamps it to the 0 to 1 range.
                var t = (1 - MinuteCounter.I.GetLeftTime() / MinuteCounter.I.GetLevelData().TimeToComplete);								
                transform.position = Vector3.Lerp(startPos, endPos, t);
                // Turns the car one full turn per second in place.
                transform.RotateAround(transform.position, transform.up, 360 * Time.deltaTime);
            }
            else
            {
                Reset();
            }
        }
        else
        {
            if (GetComponent<AudioSource>().enabled)
            {
                Reset();
            }
        }
    }
	public void Reset()
	{
		GetComponent<AudioSource>().enabled = false;
        // Parks the car behind the pickup spot at the starting distance until the chase starts
        // again.
        transform.position = TargetPickupSpot.I.transform.position - TargetPickupSpot.I.transform.forward * StartPositionBehind;
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
	}
}
