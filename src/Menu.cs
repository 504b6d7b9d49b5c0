using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Root of the menu system: finds child screens, draws the background and the active screens, and
/// switches the screen that is shown.
/// </summary>
public class Menu : MonoBehaviour
{
    /// <summary>
    /// All layouts use a 1280x720 virtual canvas that is scaled uniformly to fit the real screen.
    /// </summary>
    public const float VirtualWidth = 1280;
    public const float VirtualHeight = 720;

    /// <summary>
    /// This is the menu data style loaded from file, it is a scriptable object
    /// </summary>
    [SerializeField]
    [Tooltip("This is the menu data style loaded from file, it is a scriptable object")]
    public UGMenuEditorData MenuStyle;

    public MenuScreen ActiveMenuScreen;

    [HideInInspector]
    public MenuScreen[] MenuScreens = new MenuScreen[0];

    [HideInInspector]
    public bool Loading;

    public static Menu Instance;

    public List<MenuScreen> DisabledOnMenuScene;

    /// <summary>
    /// Uses the smaller axis ratio so the canvas always fits. At 1024x768 the scale is min(0.8,
    /// 1.067) = 0.8.
    /// </summary>
    public static float getScale()
    {
        return Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);
    }

    /// <summary>
    /// Each Get*Matrix method scales by getScale and places the 1280x720 canvas inside the unused
    /// space. At 1024x768 with scale 0.8 the canvas is 1024x576, which leaves 192 px of vertical
    /// slack.
    /// </summary>
    public static Matrix4x4 GetTopCenterMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = (Screen.width - VirtualWidth * scale) / 2f;
        // A top anchor uses no vertical offset.
        float offsetY = 0.0f;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetTopLeftMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = 0;
        float offsetY = 0.0f;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetTopRightMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = Screen.width - VirtualWidth * scale;
        float offsetY = 0.0f;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetMiddleCenterMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = (Screen.width - VirtualWidth * scale) / 2f;
        // Centering takes half of the slack. At 1024x768 that is (768-576)/2 = 96.
        float offsetY = (Screen.height - VirtualHeight * scale) / 2f;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetMiddleLeftMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = 0;
        float offsetY = (Screen.height - VirtualHeight * scale) / 2f;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetMiddleRightMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = Screen.width - VirtualWidth * scale;
        float offsetY = (Screen.height - VirtualHeight * scale) / 2f;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetBottomCenterMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = (Screen.width - VirtualWidth * scale) / 2f;
        // A bottom anchor moves the canvas by all of the vertical slack, 192 at 1024x768.
        float offsetY = Screen.height - VirtualHeight * scale;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetBottomLeftMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = 0;
        float offsetY =  Screen.height - VirtualHeight * scale;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetBottomRightMatrix()
    {
        // get a scale factor that applies uniformly to everything
        float scale = Mathf.Min(Screen.width / VirtualWidth, Screen.height / VirtualHeight);

        // figure out how much horizontal and vertical space is left over by this scaling
        float offsetX = Screen.width - VirtualWidth * scale;
        float offsetY = Screen.height - VirtualHeight * scale;

        // Build a matrix that first scales 
        return Matrix4x4.TRS(new Vector3(offsetX, offsetY, 0), Quaternion.identity, new Vector3(scale, scale, 1));
    }

    public static Matrix4x4 GetMatrix(MenuAlignment position)
    {
        switch (position)
        {
            case MenuAlignment.TopCenter:
                return GetTopCenterMatrix();
            case MenuAlignment.TopLeft:
                return GetTopLeftMatrix();
            case MenuAlignment.TopRight:
                return GetTopRightMatrix();
            case MenuAlignment.MiddleCenter:
                return GetMiddleCenterMatrix();
            case MenuAlignment.MiddleLeft:
                return GetMiddleLeftMatrix();
            case MenuAlignment.MiddleRight:
                return GetMiddleRightMatrix();
            case MenuAlignment.BottomCenter:
                return GetBottomCenterMatrix();
            case MenuAlignment.BottomLeft:
                return GetBottomLeftMatrix();
            case MenuAlignment.BottomRight:
                return GetBottomRightMatrix();
            // An alignment that is not listed gets the unscaled identity matrix.
            default:
                return Matrix4x4.identity;
        }
    }

    /// <summary>
    /// Returns the previous GUI.matrix so the caller can restore it after drawing, as
    /// MenuScreen.Draw does.
    /// </summary>
    public static Matrix4x4 SetMatrix(MenuAlignment position)
    {
        Matrix4x4 tmpMatrix = GUI.matrix;
        GUI.matrix = GetMatrix(position);
        return tmpMatrix;
    }

    private void Awake()
    {
        Instance = this;
    }


    /// <summary>
    /// This runs in Start so that every MenuScreen has run Awake and collected its controls before
    /// Init.
    /// </summary>
    private void Start()
    {
        MenuScreens = GetComponentsInChildren<MenuScreen>();

        // A missing MenuStyle is only logged. Control Init and OnGUI still read MenuStyle
        // afterwards.
        if (MenuStyle == null)
        {
            Debug.LogError("No menu data defined!");
        }
        else
        {
            MenuStyle.Load(); // Loads UI controls data
        }



        // Scene 1 is treated as the menu scene. Screens listed in DisabledOnMenuScene are disabled
        // there and enabled in every other scene.
        bool menuScene = Application.loadedLevel == 1;
        foreach (var menuScreen in MenuScreens)
        {
            menuScreen.Init();

            if (DisabledOnMenuScene.Contains(menuScreen))
            {
                menuScreen.gameObject.SetActive(!menuScene);
            }
        }

        // The menu scene opens on "Main"; any other scene opens on "Levels".
        Activate(menuScene ? "Main" : "Levels");
    }

    public void OnGUI()
    {
        // The background is drawn when no screen is active or when the active screen asks for it.
        if (ActiveMenuScreen == null || ActiveMenuScreen.ShowBackground)
        {
            var oldMatrix = GUI.matrix;
            // The background is drawn with the identity matrix so it fills the real screen rather
            // than the virtual canvas; the old matrix is restored afterwards.
            GUI.matrix = Matrix4x4.identity;

            if (MenuStyle.Background != null && MenuStyle.DisplayBackground)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MenuStyle.Background, MenuStyle.BackgroundScaleMode);
            }

            GUI.matrix = oldMatrix;
        }

        // Every screen flagged Active is drawn, not only ActiveMenuScreen.
        foreach (var menuScreen in MenuScreens)
        {
            if (menuScreen.Active)
            {
                menuScreen.Draw();
            }
        }
    }

    /// <summary>
    /// Screens are looked up by GameObject name and the first match wins. An unknown name is logged
    /// and leaves the current screen as it is.
    /// </summary>
    public void Activate(string name)
    {
        MenuScreen nextScreen = null;
        foreach (var screen in MenuScreens)
        {
            if (screen.name.Equals(name))
            {
                nextScreen = screen;
                break;
            }
        }

        if (nextScreen == null)
        {
            Debug.LogError("No menu screen found with name " + name + ".");
            return;
        }

        // The old screen is hidden before the new one is shown, because Show fires the new
        // screen's listeners.
        if (ActiveMenuScreen != null)
        {
            ActiveMenuScreen.Hide();
        }

        ActiveMenuScreen = nextScreen;
        ActiveMenuScreen.Show();

        AnalyticsManager.I.OnMenu();
    }

    /// <summary>
    /// Hides every screen and leaves none active, so only the background is drawn.
    /// </summary>
    public void DeactivateAll()
    {
        foreach (var screen in MenuScreens)
        {
            screen.Hide();
        }
        ActiveMenuScreen = null;
    }

    public static Rect TransformRect(Rect rect, MenuAlignment position)
    {
        return TransformRect(GetMatrix(position), rect);
    }

    /// <summary>
    /// Both corners are mapped through the same matrix; the size is the distance between them.
    /// </summary>
    public static Rect TransformRect(Matrix4x4 m, Rect rect)
    {
        Vector2 pos = TransformPoint(m, rect.position);
        Vector2 size = TransformPoint(m, rect.position + rect.size) - pos;
        return new Rect(pos.x, pos.y, size.x, size.y);
    }

    public static Vector2 TransformPoint(Matrix4x4 m, Vector2 point)
    {
        return m.MultiplyPoint(point);
    }
}
