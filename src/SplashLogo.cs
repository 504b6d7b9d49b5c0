/*
 * Centers a logo of the set size in the virtual menu area at Start and draws it in each GUI pass;
 * any left mouse press reports a click on the loading screen.
 */
using UnityEngine;

public class SplashLogo : MonoBehaviour {
    public Texture2D	Logo;

    Rect Rect;
    public int width = 500;
    public int height = 211;
    void Start(){
        Rect.width = width;
        Rect.height = height;
        Rect.x = (Menu.VirtualWidth - Rect.width) / 2;
        Rect.y = (Menu.VirtualHeight - Rect.height) / 2;
    }
	
    void Update(){
        if (Input.GetMouseButtonDown (0)) {
            LinkManager.I.ClickedLoadingScreen ();
        }

    }
	
	void OnGUI(){
		Menu.SetMatrix(MenuAlignment.MiddleCenter);

		if (Logo != null){
            GUI.DrawTexture(Rect, Logo);
		}
	}
}
