/*
 * Draws an empty GUI box at Position with the control's Style.
 */
using UnityEngine;

public class MenuBox : MenuTexture
{
    public override void Draw()
    {
        GUI.Box(Position, string.Empty, Style);
    }
}
