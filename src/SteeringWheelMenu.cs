using UnityEngine;

/// <summary>
/// Inherits MenuTexture but draws nothing; it only carries steering settings and exposes them
/// through I.
/// </summary>
public class SteeringWheelMenu : MenuTexture { 
    public static SteeringWheelMenu I;

    public float maximumAngle = 500.0f;
    public Vector2 deltaPivot = Vector2.zero;
    public float wheelFreeSpeed = 200.0f;
    public bool alphaWhenNotPressed = true;
    public float alphaWhenNotPressedValue = 0.65f;
    public float alphaWhenPressedValue = 1.0f;

    /// <summary>
    /// The last instance to run Awake becomes I.
    /// </summary>
    public void Awake() {
        SteeringWheelMenu.I = this;
    }

    public override void Draw() {
    }
}
