/*
 * Base for immediate-mode menu buttons: Init copies the inspector settings into Style, and each
 * Draw calls OnClick when the button is pressed.
 */
using UnityEngine;

public abstract class MenuButton : MenuControl
{
	#region Serialized Inspector variables

	public Vector2 ContentOffset;

	[Header("Background")]
	public Texture2D Background;
	public Texture2D BackgroundTap;

	#endregion


	public abstract void OnClick();

	[Header("Content")]
	public TextAnchor TextAnchor = TextAnchor.MiddleCenter;

	[Multiline]
	public string Text = string.Empty;

	public Color TextColor = Color.black;

	public int TextSize = 36;

	#region Init

	public override void Init()
	{
		base.Init();
		Style.alignment = TextAnchor;

		Style.contentOffset = ContentOffset;

		Style.normal.textColor = TextColor;
		Style.active.textColor = TextColor;

		Style.fontSize = TextSize;

		Style.normal.background = Background;
		// With no tap texture, the pressed state reuses the normal background.
		if (BackgroundTap == null)
		{
			Style.active.background = Background;
		}
		else
		{
			Style.active.background = BackgroundTap;
		}
		// The on state shows the same background as the pressed state.
		Style.onNormal.background = Style.active.background;
	}

	#endregion


	public override void Draw()
	{
		OnDraw();
	}

	public virtual void OnDraw()
	{
		// A press while the menu is loading is ignored, with no click sound.
		if (GUI.Button(Position, Text, Style) && !Menu.Loading)
		{
			SoundManager.Instance.PlayClick();
			OnClick();
		}
	}
}
