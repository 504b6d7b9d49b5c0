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
		// Earlier coroutines keep running, so the first to finish hides the text, even if it was
		// shown again since.
		StartCoroutine(pickup());
	}
	
	IEnumerator pickup ()
	{
		gameObject.GetComponent<MenuText>().enabled = true;
		
		yield return new WaitForSeconds(3);
		
		gameObject.GetComponent<MenuText>().enabled = false;
	}
}
