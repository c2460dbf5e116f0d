// Stand-in for ConsoliAds, the ad service (not rebuilt): it prints the ads that would show, and shows
// none while hideAds. Its addresses are the ones the host's scene sets, as the inspector would.
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
	static ConsoliAds _instance;
	public bool hideAds;
	public string supportEmail;
	public string moreFunURL;
	public string rateUsURL;
	bool bannerShown;

	public static ConsoliAds Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ConsoliAds>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The first copy lasts across scene loads; a later one, on the menu's reload, goes.
	/// </summary>
	void Awake()
	{
		if (Instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}
	}

	public void ShowBanner(int place)
	{
		if (!hideAds && !bannerShown)
		{
			bannerShown = true;
			Debug.Log("Ad: banner " + place);
		}
	}

	public void HideBanner()
	{
		if (bannerShown)
		{
			Debug.Log("Ad: banner hidden");
		}
		bannerShown = false;
	}

	public void ShowInterstitial(int place)
	{
		if (!hideAds)
		{
			Debug.Log("Ad: interstitial " + place);
		}
	}

	public string MoreFunURL()
	{
		return moreFunURL;
	}

	public string RateUsURL()
	{
		return rateUsURL;
	}
}
