/*
 * Groups every MenuControl and AMenuControlListener found under it at Awake, and Init, Draw, Show
 * and Hide fan out to them. Show sets Active, calls Show on each control and fires every listener,
 * so listeners such as the leaderboard reload on each appearance. Hide clears Active and hides the
 * controls but fires nothing. Draw applies the menu accent, then the alignment matrix and accent
 * of each enabled, active control, and restores them after each one.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuScreen : MonoBehaviour
{
    Menu Menu;
    public bool Active;

    [HideInInspector]
    public List<MenuControl> Controls;

    [HideInInspector]
    public List<AMenuControlListener> MenuControlListeners;

    public Font CustomFont;

    [Header("Saved data")]
    public bool ShowBackground = true;

    private void Awake()
    {
        // The owning Menu is on the parent, or failing that on the nearest ancestor.
        Menu = transform.parent.GetComponent<Menu>();

        if (Menu == null)
        {
            Menu = transform.parent.GetComponentInParent<Menu>();
        }

        // Only children present at Awake are collected, so controls added later are never drawn or
        // shown.
        Controls = new List<MenuControl>(transform.GetComponentsInChildren<MenuControl>());
        MenuControlListeners = new List<AMenuControlListener>(transform.GetComponentsInChildren<AMenuControlListener>());
    }

    public void Init()
    {
        foreach (var control in Controls)
        {
            control.Init();

            // CustomFont must be set after control.Init(), because Init assigns the menu font and
            // would overwrite it.
            if (CustomFont != null)
            {
                control.Style.font = CustomFont;
            }
        }
    }

    public void Draw()
    {
        if (!Active) return;
        var oldColor = GUI.color;
        // The control accent multiplies this colour; a white menu accent times a red control
        // accent draws red.
        GUI.color = Menu.MenuStyle.Accent;
        foreach (var control in Controls)
        {
            if (control.enabled && control.gameObject.activeInHierarchy)
            {
                Matrix4x4 oldMatrix = Menu.SetMatrix(control.Alignment);
                var backup = GUI.color;
                GUI.color *= control.Accent;
                // Under MenuStudio each control is re-initialised on every draw, so changes to its
                // fields reach its Style at once.
                if (Menu.Instance is MenuStudio)
                {
                    control.Init();
                    if (CustomFont != null)
                    {
                        control.Style.font = CustomFont;
                    }
                }

                control.Draw();
                GUI.color = backup;
                GUI.matrix = oldMatrix;
            }
        }
        if (Menu.Instance is MenuStudio)
        {
            ((MenuStudio)Menu.Instance).gui();
        }
        GUI.color = oldColor;
    }

    public void Show()
    {
        Active = true;
        foreach (var control in Controls)
        {
            control.Show();
        }

        foreach (var menuControlListener in MenuControlListeners)
        {
            menuControlListener.FireListener();
        }
    }

    public void Hide()
    {
        Active = false;
        foreach (var control in Controls)
        {
            control.Hide();
        }
    }
}
