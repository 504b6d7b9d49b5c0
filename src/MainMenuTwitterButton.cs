/*
 * Skips drawing once the Twitter share pref is positive; clicking posts through
 * GameTwitterManager.
 */
using UnityEngine;

public class MainMenuTwitterButton : MenuButton
{
    public override void OnDraw()
    {
        int posted = PlayerPrefs.GetInt(PlayerPrefsKeys.TwitterShare, 0);
        if (posted > 0)
        {
            return;
        }
        base.OnDraw();
    }

    public override void OnClick()
    {
        GameTwitterManager.I.Post();
    }
}
