using UnityEngine;

/// <summary>
/// Told by GameManager of each change of the game's state; a listener overrides what it needs.
/// </summary>
public abstract class IGameListener : MonoBehaviour
{
	public virtual void GameStart() {}

	public virtual void GameRestart() {}

	public virtual void GameStopped() {}

	public virtual void GameWon() {}

	public virtual void GameFailed() {}

	public virtual void GamePickup() {}
}
