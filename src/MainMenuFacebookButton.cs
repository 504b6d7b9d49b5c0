/*
 * Skips all drawing once the Facebook share pref is positive, and otherwise draws normally;
 * clicking posts through GameFacebookManager.
 */
using UnityEngine;

public class MainMenuFacebookButton : MenuButton {
    public override void OnDraw()
    {
        int posted = PlayerPrefs.GetInt(PlayerPrefsKeys.FacebookShare, 0);
        if (posted > 0)
        {
            return;
        }
        base.OnDraw();
    }

    public override void OnClick()
    {
        GameFacebookManager.I.Post();
    }
}
