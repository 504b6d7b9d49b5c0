using UnityEngine;

/// <summary>
/// A piece placed on a level's map with the level editor.
/// </summary>
public class ImlMapEditorPiece : MonoBehaviour
{
}
