/// <summary>
/// Plays the door-open sound, then activates the screen named by MenuScreenName.
/// </summary>
public class MainMenuChangeMenuScreenButton : MenuButton
{
    public string MenuScreenName;

    public override void OnClick()
    {
        SoundManager.Instance.PlayDoorOpen();
        Menu.Activate(MenuScreenName);
    }
}
