/*
 * The label shows PreLabelValue plus the stored nickname, or "Guest". Clicking prepares
 * ProfileScreen, then activates the Profile screen.
 */
using UnityEngine;

public class MenuProfileActivateButton : MenuButton {

    public ProfileScreen ProfileScreen;

    public string PreLabelValue = "User: ";
    public int TrimUserValueLenght = 10;

    public override void Draw()
    {
        if (PlayerPrefs.HasKey("nickname"))
        {
            string str = PlayerPrefs.GetString("nickname");
            // Drops the first and last character, so "xBobx" becomes Bob.
            str = str.Substring(1, str.Length - 2);
            // With a limit of 10, a 14-character name keeps 10 characters plus "...".
            if (str.Length > TrimUserValueLenght)
            {
                str = str.Substring(0, TrimUserValueLenght) + "...";
            }
            this.Text = PreLabelValue + str;
        }
        else
        {
            this.Text = PreLabelValue + "Guest";
        }
        OnDraw();
    }

    public override void OnClick()
    {
        ProfileScreen.ActivateMenu();
        Menu.Activate("Profile");
    }

}
