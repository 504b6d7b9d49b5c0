/*
 * A singleton whose colided flag becomes true on the first trigger entry of any collider. Nothing
 * in this class clears the flag again.
 */
using UnityEngine;

public class TrailerColisionDetection : ALRORIOSingleton<TrailerColisionDetection>
{
    public bool colided = false;

	void Start()
    {
	
	}
	
	void Update()
    {
	
	}

	void OnTriggerEnter(Collider other)
    {
        colided = true;
	}
}
