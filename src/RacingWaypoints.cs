/*
 * Declares no members of its own; all of its behaviour comes from ImlMapEditorPiece.
 */
using UnityEngine;

public class RacingWaypoints : ImlMapEditorPiece 
{
}
