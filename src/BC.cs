/// <summary>
/// Held by GameManager's two round fields; nothing calls it.
/// </summary>
public class BC
{
}
