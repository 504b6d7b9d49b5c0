using UnityEngine;

/// <summary>
/// Base class for drawable menu parts. Position is given in virtual 1280x720 coordinates for the
/// chosen Alignment.
/// </summary>
public abstract class MenuControl : MonoBehaviour
{
    [Header("Positioning")]
    public MenuAlignment Alignment;
    public Rect Position;
    public abstract void Draw();

    /// <summary>
    /// Multiples the color of the menu(Diffuse) with the color of the control
    /// </summary>
    public Color Accent = Color.white;

    [HideInInspector]
    public GUIStyle Style = new GUIStyle();

    /// <summary>
    /// Reads Menu.MenuStyle, so Menu.Instance and its MenuStyle must be set before Init runs.
    /// </summary>
    public virtual void Init()
    {
        Style.alignment = TextAnchor.MiddleCenter;
        Style.font = Menu.MenuStyle.Font;
    }

    /// <summary>
    /// Always resolves to the static Menu.Instance.
    /// </summary>
    protected Menu Menu
    {
        get { return global::Menu.Instance; }
    }

    public virtual void Show()
    {

    }

    public virtual void Hide()
    {

    }
}
