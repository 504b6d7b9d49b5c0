using UnityEngine;

public class IdNetLogOffButton : MenuButton {

    /// <summary>
    /// Logs off through IdNetManager, then shows the play menu again in its signed-out state.
    /// </summary>
    public override void OnClick()
    {
        IdNetManager.I.LogOff();
        GetComponentInParent<IdNetPlayMenuScreen>().ActivateMenu();
    }
}
