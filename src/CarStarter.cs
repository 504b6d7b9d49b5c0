/*
 * Ties a car's engine sound and lights to the game lifecycle events. Starting first resets
 * everything to the stopped state. A coroutine then plays the engine-start clip, unmutes the
 * engine and transmission sources, waits for the clip's length, and only then activates the
 * "Lights" child. Stopping cancels that coroutine, mutes both sources and hides the lights.
 * Restarting behaves exactly like starting, and the two public flags choose which of the sound and
 * light parts run.
 */
using UnityEngine;
using System.Collections;

public class CarStarter : IGameListener
{
	public bool StartMotor = true;
	public bool TurnLightsOn = true;

	public void Start()
	{
		// Puts the car into the silent, dark state at scene load, before any game start arrives.
		GameStopped();
	}

	public override void GameStart() 
	{
		// Calling GameStopped first cancels any start coroutine still running, so repeated starts
		// never overlap.
		GameStopped();
		StartCoroutine(StartCar());
	}

	public override void GameRestart()
	{
		GameStart();
	}

	public IEnumerator StartCar()
	{
		if(StartMotor)
		{	
			Transform audio = transform.FindChild("Audio");
			if(audio!=null)
			{
				Transform motorstart = audio.FindChild("EngineStart");
				if(motorstart!=null && motorstart.GetComponent<AudioSource>()!=null)	
				{
					motorstart.GetComponent<AudioSource>().Play();
					audio.FindChild("Transmission").GetComponent<AudioSource>().mute = false;
					audio.FindChild("Engine").GetComponent<AudioSource>().mute = false;
					// The lights wait for the whole engine-start clip. If the Audio or EngineStart
					// child is missing, nothing is yielded and the lights come on at once.
					yield return new WaitForSeconds(motorstart.GetComponent<AudioSource>().clip.length);
				}else
				{
					Debug.LogError("No Audio/EngineStart audio source found!!");
				}
			}else
			{
				Debug.LogError("No Audio audio source found!!");
			}
		}

		if(TurnLightsOn)
		{
			Transform lights = transform.FindChild("Lights");
			if(lights!=null)
			{
				lights.gameObject.SetActive(true);
			}else
			{
				Debug.LogError("No Lights game object found!!");
			}
		}
	}

	public override void GameStopped()
	{
		StopAllCoroutines();
		if(StartMotor)
		{	
			Transform audio = transform.FindChild("Audio");
			if(audio!=null)
			{
				audio.FindChild("Transmission").GetComponent<AudioSource>().mute = true;
				audio.FindChild("Engine").GetComponent<AudioSource>().mute = true;
			}
		}

		if(TurnLightsOn)
		{
			Transform lights = transform.FindChild("Lights");
			if(lights!=null)
			{
				lights.gameObject.SetActive(false);
			}
		}
	}
}
