/*
 * Pedala whose Awake stores this instance in static I, so the last one to wake wins.
 */
using UnityEngine;


public class PedalaGas : Pedala
{
    public static Pedala I = null;
    
    public void Awake ()
    {
        I = this;
    }
}
