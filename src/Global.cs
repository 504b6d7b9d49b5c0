/*
 * Holds one shared constant, a speed factor of 3.2.
 */
using UnityEngine;

public class Global
{
    public const float SpeedFactor = 3.2f;
}
