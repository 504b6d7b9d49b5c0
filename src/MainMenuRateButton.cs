/// <summary>
/// The click handler is empty, so clicking this button does nothing.
/// </summary>
public class MainMenuRateButton : MenuButton
{
    public override void OnClick()
    {
        
    }
}
