/*
 * Abstract control base that only adds a Textures array.
 */
using UnityEngine;

public abstract class MenuMultiTexture : MenuControl
{
    [Header("Visuals")]

    public Texture2D[] Textures;
}
