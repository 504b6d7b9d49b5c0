/*
 * Singleton loader. Load sets ShowLoad and hides every menu screen. After that, each OnGUI pass
 * shows the streaming progress of SceneToLoad and loads the scene once progress reaches 100%.
 * Before Load, OnGUI draws nothing, and once the scene is loaded, downloaded stays true.
 */
using UnityEngine;

public class MenuLoading : MonoBehaviour
{
    public static MenuLoading Instance;

    public string SceneToLoad;
    public Rect Rect;

    public GUIStyle Style;
    private bool downloaded = false;
    bool ShowLoad = false;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second instance destroys its whole game object, so the first one stays Instance.
            Destroy(gameObject);
        }
    }

    void OnGUI()
    {
        if (!downloaded)
        {
            // Progress is 0 to 1 and is scaled to a percentage, so 0.42 shows "Downloading: 42%".
            float progressValue = Application.GetStreamProgressForLevel(SceneToLoad) * 100;
            if (progressValue < 100.0f)
            {
                if (ShowLoad)
                {
                    Menu.SetMatrix(MenuAlignment.MiddleCenter);
                    GUI.Label(Rect, "Downloading: " + progressValue.ToString("#00") + "%", Style);
                }
                return;
            }
            else
            {
                if (ShowLoad)
                {
                    downloaded = true;
                    Application.LoadLevel(SceneToLoad);
                }
                else
                {
                    return;
                }
            }
        }
    }

    public void Load()
    {
        ShowLoad = true;
        Menu.Instance.DeactivateAll();
    }
}
