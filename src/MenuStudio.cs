/*
 * Menu subclass with a gridSize field and the empty gui hook that MenuScreen calls.
 */
using UnityEngine;

public class MenuStudio : Menu
{
    public int gridSize = 5;
    public void gui()
    {
    }
}
