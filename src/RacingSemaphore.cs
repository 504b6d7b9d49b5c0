/*
 * Draws a GUI countdown light, showing Textures[Index] at Position only while the required parking
 * type is Racing and Index is in range. ShowSemafor enables drawing at index 0, and HideSemafor
 * disables it and sets Index to -1.
 */
using UnityEngine;

public class RacingSemaphore : MenuMultiTexture 
{
	public float SemaphoreDelay = 1;
	[HideInInspector]
	public int Index;

	public override void Draw()
	{
		if ( ALRORIOSingleton<ParkingChecker>.I.CurrentParkingRequired != ParkingChecker.TypeOfParking.Racing )
			return;
		
		if(Index < 0 || Index >= Textures.Length) return;

		GUI.DrawTexture(Position, Textures[Index]);
	}

	public void ShowSemafor()
	{
		SoundManager.Instance.PlaySemaphoreStart();
		enabled = true;
		Index = 0;
	}

	public void ShowNextLight()
	{
		// With 4 textures, the calls reach indices 1 and 2 with the light sound and index 3 with
		// the go sound.
		if(++Index == Textures.Length-1)
			SoundManager.Instance.PlaySemaphoreGo();
		else
			SoundManager.Instance.PlaySemaphoreLight();
	}

	public void HideSemafor()
	{
		enabled = false;
		Index = -1;
	}
}
