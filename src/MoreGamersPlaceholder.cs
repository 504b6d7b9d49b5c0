/*
 * Banner button: showing it asks the ad manager to load a banner, and drawing does nothing until
 * the listener holds a texture. A click plays a sound, logs an analytics event and opens the
 * listener's link, but not while the menu is loading.
 */
using UnityEngine;

public class MoreGamersPlaceholder : MenuButton {
	public override void Show ()
	{
		AdManager.I.LoadMoreGamersBanner ();
	}
	public override void Draw ()
	{
		if (MoreGamersListener.Instance.m_bannerTexture == null) return;

		Style.normal.background = MoreGamersListener.Instance.m_bannerTexture;
		Style.active.background = MoreGamersListener.Instance.m_bannerTexture;

		OnDraw();
		if (GUI.Button(Position, Text, Style) && !Menu.Loading) {
			SoundManager.Instance.PlayClick();
			OnClick();
		}
	}
	public override void OnClick ()
	{
		AnalyticsManager.I.MoreGamersEvent("clicked");

		Application.OpenURL (MoreGamersListener.Instance.m_URLToOpen);
	}
}
