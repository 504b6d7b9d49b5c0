using UnityEngine;

public class PedalaRikverc : Pedala
{
    /// <summary>
    /// Typed as PedalaRikverc, unlike the other pedal handles, which are Pedala.
    /// </summary>
    public static PedalaRikverc I = null;
    
    public void Awake ()
    {
        I = this;
    }
    
    private float x;
    public override void Init()
    {
        base.Init();
        
        x = Position.x;
        ControlTypeChanged();
    }
    
    public void ControlTypeChanged()
    {
    }
}
