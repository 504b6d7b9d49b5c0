// Stands in for the MoreGamers cross-promotion ad service: loading its banner gives a blank texture
// and the link of the BannerURL setting, where the service would download both.
using UnityEngine;

namespace MoreGamers
{
}

public class MoreGamersListener : MonoBehaviour
{
	public static MoreGamersListener Instance;

	public string BannerURL;

	[HideInInspector]
	public Texture2D m_bannerTexture;
	[HideInInspector]
	public string m_URLToOpen;

	void Awake()
	{
		Instance = this;
	}

	public void LoadBanner()
	{
		if (m_bannerTexture == null)
		{
			m_bannerTexture = new Texture2D(320, 50);
			m_bannerTexture.name = "MoreGamersBanner";
		}
		m_URLToOpen = BannerURL;
	}
}
