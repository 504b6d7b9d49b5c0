/*
 * During play, draws a three-layer health bar: a background, a fill cut to the current share of
 * health, and an overlay on top.
 */
using UnityEngine;

public class HealthBar : MenuMultiTexture 
{
	public float percentage;

	public override void Draw ()
	{ 
        // Nothing is drawn outside a game or when the bar is hidden.
        if(!ALRORIOSingleton<GameManager>.I.inGame || !ALRORIOSingleton<GameManager>.I.ShowHealthBar)
            return;
        
		GUI.DrawTexture(Position, Textures[0]);
		
		float totalHealth = ALRORIOSingleton<GameManager>.I.PlayerHealth;
		float currentHealth = ALRORIOSingleton<ReferenceManager>.I.player.CurrentHealth();
        
		Rect percentageOfHealth = new Rect (Position);
		// Width is scaled by current over total health and truncated, e.g. 200 wide at 30 of 100
		// gives 60.
		percentageOfHealth.width = (int)(percentageOfHealth.width * currentHealth / totalHealth);
		
		GUI.DrawTexture(percentageOfHealth, Textures[1], ScaleMode.ScaleAndCrop);
		GUI.DrawTexture(Position, Textures[2]);
	}
}
