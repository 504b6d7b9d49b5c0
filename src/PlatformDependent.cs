/*
 * Deactivates its game object at Awake unless the running platform is listed; in the editor,
 * listing Android also keeps the object active.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformDependent : MonoBehaviour 
{
	public const RuntimePlatform EditorEmulatedPlatform = RuntimePlatform.Android;

	public List<RuntimePlatform> Platforms = new List<RuntimePlatform>();

	void Awake () 
	{
		if (Application.isEditor && Platforms.Contains(EditorEmulatedPlatform)) return;

		if( !Platforms.Contains( Application.platform ) )
			gameObject.SetActive( false );
	}
}
