/*
 * Marks an on-screen pad as held while any active touch lies inside it. Init caches the pad's
 * screen rectangle, Update rechecks every touch each frame, and IsPressed returns that frame's
 * result. Draw tints the texture by that state, only during a game.
 */
using UnityEngine;

public abstract class Pedala : MenuTexture
{	
	[Header("Not saved")]
	public bool AlphaWhenNotPressed = true;
	public float AlphaWhenNotPressedValue = 0.65f;
	public float AlphaWhenPressedValue = 1.0f;
	
	private bool BeingHeld;
	private Rect ScreenRect;
	
	////////////////////////////////////////////////////////////////////////////////

	public override void Init()
	{
		base.Init();

		// Update tests touches against this cached rectangle, so Init must run before it.
		ScreenRect = Menu.TransformRect(Position, Alignment);
	}
	
	public bool IsPressed()
	{
		return BeingHeld;
	}
		
	public void Update()
	{	
		bool beingheldthismoment = false;
				
		foreach( Touch t in Input.touches )
		{
		    if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary)
		    {
				// Touch y counts up from the screen bottom while GUI rectangles count down from
				// the top, so y is flipped.
				if(ScreenRect.Contains( new Vector2(t.position.x, Screen.height - t.position.y )))
				{
					beingheldthismoment = true;
					break;
				}
			}
		}
		
		BeingHeld = beingheldthismoment;
	}
		
	////////////////////////////////////////////////////////////////////////////////

	public override void Draw()
	{
		if(!ALRORIOSingleton<GameManager>.I.inGame)
		{
			return;
		}

		Color OldColor = GUI.color;
		Color PedalaThatColor = this.Accent;
		
		if(AlphaWhenNotPressed && !BeingHeld)
		{
			PedalaThatColor.a = AlphaWhenNotPressedValue;
		}
		else
		{
			PedalaThatColor.a = AlphaWhenPressedValue;
		}
	
		GUI.color = PedalaThatColor;
		GUI.DrawTexture(Position, Texture);
				
		// Restoring the saved color keeps this tint off later GUI draws.
		GUI.color = OldColor;
	}
}
