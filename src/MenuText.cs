/*
 * Label control. Init copies alignment, offset, colour and size into Style, and Draw prints Text
 * at Position.
 */
using UnityEngine;

public class MenuText : MenuTexture
{
    [Header("Content")]
    public TextAnchor TextAnchor = TextAnchor.MiddleCenter;
    [Multiline]
    public string Text = string.Empty;
    public Color TextColor = Color.black;
    public int TextSize = 36;

    public Vector2 ContentOffset;

    public override void Init()
    {
        base.Init();

        // Overrides the MiddleCenter alignment set by base.Init().
        Style.alignment = TextAnchor;
        Style.contentOffset = ContentOffset;

        Style.normal.textColor = TextColor;
        Style.active.textColor = TextColor;

        Style.fontSize = TextSize;

        // An empty or null Text falls back to the game object's name.
        if (Text == null || Text.Length == 0)
        {
            Text = gameObject.name;
        }
    }

    public override void Draw()
    {
        GUI.Label(Position, Text, Style);
    }
}
