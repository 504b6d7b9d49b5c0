using UnityEngine;

namespace ALRORIOCommon
{
}

/// <summary>
/// Base of the game's single-instance components: I is the instance that woke, else one found in
/// the scene; a destroyed instance counts as none.
/// </summary>
public class ALRORIOSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	private Transform thisT;

	public static T I
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
			}
			return instance;
		}
	}

	/// <summary>
	/// The cached transform.
	/// </summary>
	public Transform ThisT
	{
		get
		{
			if (thisT == null)
			{
				thisT = transform;
			}
			return thisT;
		}
	}

	protected virtual void Awake()
	{
		instance = this as T;
	}
}
