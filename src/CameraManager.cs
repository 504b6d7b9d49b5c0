using UnityEngine;
using UnitySampleAssets.Cameras;

/// <summary>
/// Points the game's camera rig at a target.
/// </summary>
public class CameraManager : ALRORIOSingleton<CameraManager>
{
	public void SetTarget(Transform target)
	{
		PivotBasedCameraRig.I.SetTarget(target);
	}
}
