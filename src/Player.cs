/*
 * Tracks player health from collisions. Hits by anything not tagged Player or Floor, with a
 * squared relative speed of at least GameManager.MinDamage, cost health and can add a time penalty
 * and penalty text. Each such hit then blocks further damage for TimeBetweenDamage seconds. Health
 * is an int that starts at 0 until ResetHealth loads GameManager.PlayerHealth.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{
	[HideInInspector]
	public Vector3 startingPos;
	[HideInInspector]
	public Quaternion startingRot;

	private int MPlayerHealth;
	private bool _canBeHit = true;

	public GameObject fire;

	void Start()
	{
		startingPos = transform.position;
		startingRot = transform.rotation;	
	}

	public int CurrentHealth()
	{	
		return MPlayerHealth;
	}

	public void OnCollisionEnter( Collision hit )
	{
		if(hit.gameObject.tag == "Player" || hit.gameObject.tag == "Floor")
			return;

		if(hit.relativeVelocity.sqrMagnitude >= ALRORIOSingleton<GameManager>.I.MinDamage)
		{
			if(_canBeHit)
			{
				_canBeHit = false;

				// Worked example: a relative velocity of magnitude 5 gives sqrMagnitude 25, and
				// with a factor of 2 the player loses 50 health. The cast truncates any fraction.
				MPlayerHealth -= (int) (hit.relativeVelocity.sqrMagnitude * ALRORIOSingleton<GameManager>.I.DamageHealthFactor);

				if (ALRORIOSingleton<GameManager>.I.AddTimeOnBump)
					ALRORIOSingleton<MinuteCounter>.I.AddPenalty();
				
				if (ALRORIOSingleton<GameManager>.I.ShowBumpingText)
					ALRORIOSingleton<PenaltyText>.I.ShowPenalty();
				
				StartCoroutine(ResetCanBeHit());
			}
		}

		// This check runs on every non-ignored collision, not only damaging ones. A PlayerHealth
		// setting of 0 or less turns failing off entirely.
		if(ALRORIOSingleton<GameManager>.I.PlayerHealth > 0 && MPlayerHealth <= 0)
		{
			if(ALRORIOSingleton<GameManager>.I.inGame)
            {
				ALRORIOSingleton<GameManager>.I.OnFail();
            }
		}

	}
    #region IEnumerators
    public IEnumerator ResetCanBeHit()
	{
		yield return new WaitForSeconds(ALRORIOSingleton<GameManager>.I.TimeBetweenDamage);
		_canBeHit = true;
	}
    #endregion
    public void ResetHealth()
	{
        _canBeHit = true;
        MPlayerHealth = ALRORIOSingleton<GameManager>.I.PlayerHealth;
		if (fire != null)	
			fire.SetActive(false);
	}

}
