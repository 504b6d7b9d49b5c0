using UnityEngine;

public class IdNetLogOffButton : MenuButton {

    /// <summary>
    /// Logs off through IdNetManager; no screen change happens here.
    /// </summary>
    public override void OnClick()
    {
        IdNetManager.I.LogOff();
    }
}
