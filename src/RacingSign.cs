using UnityEngine;

/// <summary>
/// Shows one chosen texture, controlled by its own show flag instead of the Racing and range
/// checks. ShowSign(2) plays the go sound and any other index plays the light sound.
/// </summary>
public class RacingSign : RacingSemaphore 
{
	private bool show = false;

	public override void Draw()
	{
		if(!show) return;

		GUI.DrawTexture(Position, Textures[Index]);
	}

	public void ShowSign( int i)
	{
		Index = i;
		if(i == 2)
			SoundManager.Instance.PlaySemaphoreGo();
		else
			SoundManager.Instance.PlaySemaphoreLight();
		show = true;
	}

	public void HideSign()
	{
		show = false;
	}
}
