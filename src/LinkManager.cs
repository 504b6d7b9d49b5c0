/*
 * Holds the configured links and opens them through OpenLink, which blocks every link when
 * SiteLockURL is non-empty and the current host contains none of its entries. OpenLink also puts
 * the host into any [DOMAIN] placeholder. Start takes the host from the page URL, or uses
 * "localhost" when that URL is empty, and disables HideSiteElement controls on hosts listed in
 * HideSiteHost. On those same hosts, logo and loading-screen clicks do nothing.
 */
using UnityEngine;

//this is a singelton which exposes the variables of hte links we need, all links are hereby defined
public class LinkManager : ALRORIOSingleton<LinkManager>
{
	public string MoreGamesURL;
	public string MoreGamesURLios;
	public string MoreGamesURLandroid;

	public string PreloaderURL;
	public string LogoURL;
	public string LoadingScreenURL;

	public string FaceBookURL;
	public string TwitterURL;

	[Tooltip("This is defined for site lock game where if site on which this game is hosted will not allow links if its different from the one in list")]
	public string[] SiteLockURL;

	public string[] HideSiteHost;
	
	public MenuControl[] HideSiteElement;

	[Tooltip("This is the link that the player will be re-directed too IF the press yes, check code for an example")]
	public string RateURLandroid;
	[Tooltip("This is the link that the player will be re-directed too IF the press yes")]
	public string RateURLios;	

	private string currentURL;
	private string hostName;

	void Start()
	{
		currentURL = Application.absoluteURL;
		Debug.Log("Absoulute URL: " + Application.absoluteURL);
		
		if (currentURL != null && !currentURL.Equals(string.Empty))
		{
			System.Uri myUri;
			// If TryCreate fails, myUri stays null and hostName is left unset; OpenLink tries to
			// resolve it again later.
			System.Uri.TryCreate(Application.absoluteURL, System.UriKind.Absolute, out myUri);
			if(myUri != null && myUri.Host != null)
			{
		    	hostName = myUri.Host;
				Debug.Log("Absoulute HOST: " + hostName);
			}
		}
		else
		{
			hostName = "localhost";
		}

		if (HideSiteHost != null && HideSiteHost.Length > 0)
		{
			foreach(string host in HideSiteHost)
			{
				// Matching is by substring, so an entry "example.com" also matches
				// "games.example.com".
				if (!host.Equals(string.Empty) && hostName.Contains(host))
				{
					if (HideSiteElement != null && HideSiteElement.Length > 0)
					{
						foreach (MenuControl element in HideSiteElement)
						{
							if (element !=null)
							{
								element.enabled = false;
							}
						}
					}
				}
			}
		}
	}
	
	public void ClickedLoadingScreen()
	{
		if (HideSiteHost != null && HideSiteHost.Length > 0)
		{
			foreach(string host in HideSiteHost)
			{
				if (host!=null && !host.Equals(string.Empty) && hostName.Contains(host))
				{
					return;
				}
			}
		}
		
		this.OpenLink(LoadingScreenURL);
	}
	
	

	public void MoreGames()
	{
		ALRORIOSingleton<AnalyticsManager>.I.OnMoreGamesPressed();
		
		this.OpenLink(MoreGamesURL);
	}

	public void OpenLink(string url)
	{
		// Resolves the host lazily here as well, for when Start left it unset.
		if (hostName == null || hostName.Equals(string.Empty))
		{
			System.Uri myUri;
			System.Uri.TryCreate(Application.absoluteURL, System.UriKind.Absolute, out myUri);
			if(myUri != null && myUri.Host != null)
			{
		    	hostName = myUri.Host;
				Debug.Log("Absoulute HOST: " + hostName);
			}
		}

		bool linkValid = false;
		
		if (SiteLockURL != null && SiteLockURL.Length>0)
		{
			foreach(string lockUrl in SiteLockURL)
			{
				// Every entry is checked, and a single match is enough to allow the link.
				if (!lockUrl.Equals(string.Empty) && hostName.Contains(lockUrl))
				{
					linkValid = true;
				}
			}	
		}
		else
		{
			linkValid = true;
		}
				
		if (!linkValid)
			return;		
		
		url = url.Replace("[DOMAIN]", hostName);

		Application.OpenURL(url);

	}	
	
	public void Preloader()
	{	
		this.OpenLink(PreloaderURL);
	}
		
	public void ClickedLogo()
	{
		if (HideSiteHost != null && HideSiteHost.Length > 0)
		{
			foreach(string host in HideSiteHost)
			{
				if (host!=null && !host.Equals(string.Empty) && hostName.Contains(host))
				{
					return;
				}
			}
		}
		
		this.OpenLink(LogoURL);
	}
	
	public void ClickedFaceBook()
	{
		// These social links skip OpenLink, so neither the site lock nor [DOMAIN] applies;
		// instead, listed hosts in the full page URL block them.
		if (Application.absoluteURL.Contains("sponsor-portal.example")
		 || Application.absoluteURL.Contains("https://www.flashgamelicense.com")
		 || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
		{
			//no face book for this sponsor
			return;
		}
		Application.OpenURL(FaceBookURL);
	}
	
	public void ClickedTwitter()
	{
		if (Application.absoluteURL.Contains("sponsor-portal.example")
		 || Application.absoluteURL.Contains("https://www.flashgamelicense.com")
		 || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
		{
			//no twitter for this sponsor.
			return;
		}
		Application.OpenURL(TwitterURL);
	}
}
