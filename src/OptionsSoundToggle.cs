/*
 * Starts from the sound manager's state; each change plays a click, then sets both sound and music
 * to match.
 */
using UnityEngine;

public class OptionsSoundToggle : MenuToggle {
	public override void Init ()
	{
		base.Init ();
		
		Toggle(SoundManager.Instance.On);
	}
	public override void OnToggle (bool toggled)
	{
		if (SoundManager.Instance.On != toggled){
			SoundManager.Instance.PlayClick();
			SoundManager.Instance.On = toggled;
			MusicManager.Instance.On = toggled;
		}
	}
}
