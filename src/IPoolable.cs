/// <summary>
/// Interface for objects that will use a pool to share and recycle their instances
/// to avoid runtime-instantiating.
/// </summary>
public interface IPoolable {
	/// <summary>
	/// Called to hand the instance back for reuse.
	/// </summary>
	void Pool();
}
