using UnityEngine;
using System.Collections;

public class PickupText :ALRORIOSingleton<PickupText>
{
	public void Start ()
	{
		gameObject.GetComponent<MenuText>().enabled = false;
	}
	
	public void ShowPickup ()
	{
		// An earlier count is stopped, so the text shows for three seconds from the last pickup.
		StopAllCoroutines();
		StartCoroutine(pickup());
	}
	
	IEnumerator pickup ()
	{
		gameObject.GetComponent<MenuText>().enabled = true;
		
		yield return new WaitForSeconds(3);
		
		gameObject.GetComponent<MenuText>().enabled = false;
	}
}
