/*
 * Menu control that sets its texture as the style background on Init and paints it over Position
 * when drawn.
 */
using UnityEngine;

public class MenuTexture : MenuControl {
	[Header("Background")]
	public Texture2D	Texture;

	public override void Init() {
		base.Init();

		Style.normal.background = Texture;
	}
	public override void Draw(){
		GUI.DrawTexture(
			Position,
			Texture
		);
	}
}
