using UnityEngine;

/// <summary>
/// A piece placed on a level's map with the level editor; loading the level puts it back in place.
/// </summary>
public class ImlMapEditorPiece : MonoBehaviour
{
	private Vector3 placedPosition;
	private Quaternion placedRotation;

	void Awake()
	{
		placedPosition = transform.position;
		placedRotation = transform.rotation;
	}

	/// <summary>
	/// Back where the level editor placed it, stopped.
	/// </summary>
	public void Place()
	{
		transform.position = placedPosition;
		transform.rotation = placedRotation;
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null)
		{
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
		}
	}
}
