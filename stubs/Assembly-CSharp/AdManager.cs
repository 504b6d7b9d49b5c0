// Stands in for the ads service (banner and interstitial ads); a plain stand-in: it keeps the
// banner's state and logs what the service would show.
using UnityEngine;

public class AdManager : ALRORIOSingleton<AdManager>
{
	public bool InterstitialOnStartup;
	public bool InterstitialOnWin;
	public bool InterstitialOnFailed;

	bool bannerShown;

	public bool IsInterstitialOnWin()
	{
		return InterstitialOnWin;
	}

	public bool IsInterstitialOnFailed()
	{
		return InterstitialOnFailed;
	}

	public void ShowBanner()
	{
		SetBanner(true);
	}

	public void HideBanner()
	{
		SetBanner(false);
	}

	void SetBanner(bool shown)
	{
		if (bannerShown != shown)
		{
			bannerShown = shown;
			Debug.Log(shown ? "Ad: banner shown" : "Ad: banner hidden");
		}
	}

	public void DisplayInterstitial()
	{
		Debug.Log("Ad: interstitial");
	}

	public void LoadMoreGamersBanner()
	{
		if (MoreGamersListener.Instance != null)
		{
			MoreGamersListener.Instance.LoadBanner();
		}
	}
}
