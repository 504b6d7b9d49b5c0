using UnityEngine;

namespace UnitySampleAssets.Cameras
{
	/// <summary>
	/// The camera rig: follows its target's position and heading; its children are the cameras,
	/// one active at a time.
	/// </summary>
	public class PivotBasedCameraRig : ALRORIOSingleton<PivotBasedCameraRig>
	{
		public Transform Target;

		public void SetTarget(Transform newTarget)
		{
			Target = newTarget;
		}

		void LateUpdate()
		{
			if (Target == null)
			{
				return;
			}
			transform.position = Target.position;
			transform.rotation = Quaternion.Euler(0, Target.eulerAngles.y, 0);
		}

		/// <summary>
		/// The camera after the active one becomes the only active one, wrapping to the first.
		/// </summary>
		public void NextCam()
		{
			int active = 0;
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.activeSelf)
				{
					active = i;
					break;
				}
			}
			int next = (active + 1) % transform.childCount;
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.SetActive(i == next);
			}
		}
	}
}
